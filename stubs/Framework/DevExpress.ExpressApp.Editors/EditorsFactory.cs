// Stand-in for the application framework: DevExpress.ExpressApp.Editors.EditorsFactory, the application's editor factory.
namespace DevExpress.ExpressApp.Editors {
	// Creates the view item of a model item: a member's property editor of the item's PropertyEditorType, other
	// items (static text/image, action containers) of the view item type registered for their model interface.
	public class EditorsFactory : IEditorsFactory {
		readonly EditorDescriptorsFactory descriptors;
		public EditorsFactory(EditorDescriptorsFactory descriptors) { this.descriptors = descriptors; }
		// No member is protected from the user here, so needProtectedContent changes nothing.
		public ViewItem CreateDetailViewEditor(bool needProtectedContent, IModelViewItem modelViewItem, Type objectType, XafApplication application, IObjectSpace objectSpace) {
			ViewItem result;
			if(modelViewItem is IModelMemberViewItem memberViewItem) {
				result = (ViewItem)Activator.CreateInstance(memberViewItem.PropertyEditorType, objectType, memberViewItem);
			}
			else {
				result = (ViewItem)Activator.CreateInstance(descriptors.FindViewItemType(modelViewItem), modelViewItem, objectType);
			}
			if(result is IComplexViewItem complexViewItem) complexViewItem.Setup(objectSpace, application);
			return result;
		}
	}
}
