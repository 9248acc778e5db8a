/*
 * Passes a ViewModelManager to every IViewModelAware item of a composite view, and to the list
 * editor inside each list-editor item; other views and items are skipped.
 */
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp.Mobile {
    public class ViewModelAwareHelper {
        public ViewModelAwareHelper() { }
        public static void SetupViewItemModel(object windowDependent, ViewModelManager viewModelManager) {
            var viewModelAware = windowDependent as IViewModelAware;
            if (viewModelAware != null) {
                viewModelAware.Setup(viewModelManager);
            }
        }
        public static void Setup(View view, ViewModelManager viewModelManager) {
            CompositeView temp = view as CompositeView;

            if (temp != null) {
                foreach (ViewItem item in temp.Items) {
                    SetupViewItemModel(item, viewModelManager);
                    // The list editor is checked separately, so it receives the manager even when
                    // it implements IViewModelAware apart from its item.
                    if (item is ListEditorViewItem) {
                        SetupViewItemModel((item as ListEditorViewItem).ListEditor, viewModelManager);
                    }
                }
            }
        }
    }
}
