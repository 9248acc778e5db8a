/*
 * Builds one list row by creating a property editor for each column of a list view model and
 * laying those editors out with the model's mobile row layout. Setup with the object space and
 * application must run first, because it stores the application and fills the item collection;
 * Setup with the view model then wires each editor to the view model and to the row's localization
 * event. Caption translation requests raised by the editors, or by the layout manager while it
 * lays out, are relayed through this item's own CustomizeLocalizedValue event.
 */
using System;
using System.Runtime.CompilerServices;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.Persistent.Base;
namespace DevExpress.ExpressApp.Mobile.Editors {
    public class ListRowViewItem : ViewItem, IComplexViewItem, IViewModelAware, ISupportLocalizationCustomization {
        /// <summary>
        /// Set only by the first Setup overload; CreateControlCore dereferences it, so that Setup
        /// must run before the control is created.
        /// </summary>
        private MobileApplication application;
        private IModelListView model;
        private ViewItemsCollection items;
        public ListRowViewItem(IModelListView model, Type objectType)
            : base(objectType, "ListRowViewItem") {
            this.model = model;
            items = new ViewItemsCollection();
        }
        /// <summary>
        /// The localization handler stays attached to the layout manager only while LayoutControls
        /// runs, so captions produced during layout reach this item's subscribers and the handler
        /// does not outlive the call.
        /// </summary>
        protected override object CreateControlCore() {
            LayoutManager layoutManager = application.CreateLayoutManager(true);
            if (layoutManager is ISupportLocalizationCustomization) {
                ((ISupportLocalizationCustomization)layoutManager).CustomizeLocalizedValue += new EventHandler<LocalizeValueEventArgs>(ListRowViewItem_CustomizeLocalization);
            }
            // The model must also implement IModelListViewMobile or this cast throws; the row
            // layout from that interface arranges the editors collected in items.
            Component result = (Component)layoutManager.LayoutControls(((IModelListViewMobile)model).RowLayout, items);
            if (layoutManager is ISupportLocalizationCustomization) {
                ((ISupportLocalizationCustomization)layoutManager).CustomizeLocalizedValue -= new EventHandler<LocalizeValueEventArgs>(ListRowViewItem_CustomizeLocalization);
            }
            return result;
        }
        /// <summary>
        /// Adds one detail-view editor per model column, in column order, to the shared items
        /// collection; calling it twice would add a second set of editors.
        /// </summary>
        public void Setup(IObjectSpace objectSpace, XafApplication application) {
            this.application = (MobileApplication)application;
            foreach (IModelColumn column in model.Columns) {
                items.Add(application.EditorFactory.CreateDetailViewEditor(false, column, ObjectType, application, objectSpace));
            }
        }
        public ViewItemsCollection Items {
            get { return items; }
        }
        /// <summary>
        /// Handlers are detached before the items are disposed, so disposed editors no longer hold
        /// a reference back to this row; SafeExecutor disposes each item in turn before the
        /// collection is emptied.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                UnsubscribeLocalizationRequest();
                SafeExecutor executor = new SafeExecutor(this);
                foreach (ViewItem viewItem in items) {
                    executor.Dispose(viewItem);
                }
                items.Clear();
            }
        }
        /// <summary>
        /// Runs over the editors created by the first Setup, so an empty collection leaves nothing
        /// wired.
        /// </summary>
        public void Setup(ViewModelManager viewModel) {
            foreach (ViewItem viewItem in items) {
                if (viewItem is ISupportLocalizationCustomization) {
                    ((ISupportLocalizationCustomization)viewItem).CustomizeLocalizedValue += new EventHandler<LocalizeValueEventArgs>(ListRowViewItem_CustomizeLocalization);
                }
                ViewModelAwareHelper.SetupViewItemModel(viewItem, viewModel);
                MobilePropertyEditor propertyEditor = viewItem as MobilePropertyEditor;
                if (propertyEditor != null) {
                    // Marks the editor as a list row cell, which editors such as the date editor
                    // check to bind through the view model's CurrentObject path.
                    propertyEditor.BindingMode = MobilePropertyEditorBindingMode.ListRowItem;
                }
            }
        }
        private void UnsubscribeLocalizationRequest() {
            foreach (ViewItem viewItem in items) {
                if (viewItem is ISupportLocalizationCustomization) {
                    ((ISupportLocalizationCustomization)viewItem).CustomizeLocalizedValue -= new EventHandler<LocalizeValueEventArgs>(ListRowViewItem_CustomizeLocalization);
                }
            }
        }
        /// <summary>
        /// Forwards a child editor's or the layout manager's request unchanged, but subscribers see
        /// this row as the sender.
        /// </summary>
        private void ListRowViewItem_CustomizeLocalization(object sender, LocalizeValueEventArgs e) {
            OnCustomizeLocalization(e);
        }
        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }

    }
}
