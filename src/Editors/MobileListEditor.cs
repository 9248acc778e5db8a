/*
 * Builds the mobile List component for a list view, with row and group templates taken from a
 * ListRowViewItem and a ListGroupViewItem. It registers client-side view-model properties for
 * selection. Changes to these properties are pushed back to the server after a short delay, and
 * the grouped selection is flattened. Once the view model is restored, the selected key
 * dictionaries are resolved into business objects in the collection source's object space. The
 * list is bound to a data source built from the collection source, with sorting, calculated fields
 * and grouping applied. Setup(ViewModelManager) must run before CreateControlsCore, and
 * Setup(CollectionSourceBase, XafApplication) must run before the data source is assigned.
 * Localization events from both child items are re-raised from the editor.
 */
using System;
using System.Collections;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Editors;
using System.Collections.Generic;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Templates;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.DC.Xpo;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Mobile.Localization;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileListEditor : ListEditor, IComplexListEditor, IViewModelAware, IControlOrderProvider, ISupportLocalizationCustomization
    {
        private CollectionSourceBase collectionSource;
        private MobileApplication application;
        private ListComponentContextMenu contextMenu;
        /// <summary>
        /// Starts empty; RestoreSelectedObjects replaces it as a whole rather than editing it in
        /// place.
        /// </summary>
        private IList selectedObjects = new ArrayList();
        private ViewModelManager viewModelManager;
        private ListRowViewItem rowItem;
        private ListGroupViewItem groupItem;
        /// <summary>
        /// Rebuilt every time AssignDataSourceToControl passes its guard.
        /// </summary>
        private MobileModel.DataSource modelDataSource;

        public MobileListEditor() : this(null) { }
        public MobileListEditor(IModelListView model) : base(model)
        {
            contextMenu = new ListComponentContextMenu();
            // The row and group items are built from the same list view model and object type, so
            // both describe the same records.
            rowItem = new ListRowViewItem(model, ObjectType);
            groupItem = new ListGroupViewItem(model, ObjectType);
            // Forwarding both child events means a single subscriber on the editor also customizes
            // the row and group captions.
            rowItem.CustomizeLocalizedValue += item_CustomizeLocalization;
            groupItem.CustomizeLocalizedValue += item_CustomizeLocalization;
        }

        void item_CustomizeLocalization(object sender, LocalizeValueEventArgs e)
        {
            OnCustomizeLocalization(e);
        }

        
        /// <summary>
        /// Each item must be a key dictionary, or the foreach cast throws. Keys that match no
        /// object in the object space are dropped, so three selected items with one deleted record
        /// give a selection of two. SelectionChanged is raised even when nothing changed.
        /// </summary>
        private void RestoreSelectedObjects(IEnumerable<object> selectedItems)
        {
            ArrayList restoredObjects = new ArrayList();
            foreach (IDictionary<string, object> item in selectedItems)
            {
                object selectedObject = GlobalModelManager.GetObjectByKey(collectionSource.ObjectSpace, ObjectTypeInfo, item);
                if (selectedObject != null)
                {
                    restoredObjects.Add(selectedObject);
                }
            }
            selectedObjects = restoredObjects;
            OnSelectionChanged();
        }

        void ViewModelManager_ViewModelRestored(object sender, EventArgs e)
        {
            IEnumerable<object> selectedItems = DictionaryHelper.TryGetValue<IEnumerable<object>>(viewModelManager.Values, "SelectedObjects");
            // Restoring is skipped when the view model has no SelectedObjects entry, or when the
            // control has not been created yet.
            if (selectedItems != null && Control != null)
            {
                RestoreSelectedObjects(selectedItems);
            }
        }

        /// <summary>
        /// Row items that provide calculated fields contribute them first, followed by the group
        /// item's fields. AddRange appends, so the fields accumulate in the given data source.
        /// </summary>
        private void AssignCalculatedFields(MobileModel.DataSource modelDataSource)
        {
            foreach (var item in rowItem.Items)
            {
                ICalculatedFieldsProvider calculatedFieldsProvider = item as ICalculatedFieldsProvider;
                if (calculatedFieldsProvider != null)
                {
                    List<MobileModel.CalculatedField> calculatedFields = calculatedFieldsProvider.GetCalculatedFields();
                    if (calculatedFields != null)
                    {
                        modelDataSource.CalculatedFields.AddRange(calculatedFields);
                    }
                }
            }
            List<CalculatedField> groupCalcFields = groupItem.GetCalculatedFields();
            if (groupCalcFields != null)
            {
                modelDataSource.CalculatedFields.AddRange(groupItem.GetCalculatedFields());
            }
        }

        private void AssignGrouping(MobileModel.DataSource modelDataSource)
        {
            modelDataSource.Group = groupItem.GroupBy;
        }
        protected override void AssignDataSourceToControl(object dataSource)
        {
            // The guard needs both a List control and a collection source.
            // Setup(CollectionSourceBase, XafApplication) and CreateControlsCore must therefore
            // have run first.
            if (Control is MobileModel.List && collectionSource != null)
            {
                // Picks up the DataSourceUrl navigation parameter that
                // MobileLinkToListPropertyEditor passes, so a nested list reads from the
                // property's deferred URI.
                string source = viewModelManager.BindToDataSource("DataSourceUrl");
                modelDataSource = MobileListEditorsHelper.CreateDataSource(collectionSource, "listViewDataSource", application, viewModelManager, source);
                // Sort, calculated fields and grouping are set on the data source before the List
                // is bound to its id.
                MobileListEditorsHelper.AssignSort(modelDataSource, Model);
                AssignCalculatedFields(modelDataSource);
                AssignGrouping(modelDataSource);
                ((MobileModel.List)Control).DataSource = viewModelManager.BindToDataSource(modelDataSource.Id);
            }
        }

        protected override object CreateControlsCore()
        {
            // _SelectedItems is the client-side backing field behind the SelectedItems getter and
            // setter.
            viewModelManager.RegisterProperty("_SelectedItems");
            ModelProperty selectedItems = viewModelManager.RegisterProperty("SelectedItems");
            selectedItems.Getter = "return $model._SelectedItems";
            // The setter restarts an 800 ms timer on each change. Three quick selection clicks
            // therefore send a single updateModel call, 800 ms after the last click.
            selectedItems.Setter = @"if($model._SelectedItems != $value) { 
                                        $model._SelectedItems = $value;
                                        if(window.selectionTimeoutId !='undefined' || window.selectionTimeoutId != null) {
                                            window.clearTimeout(window.selectionTimeoutId);
                                        }
                                        window.selectionTimeoutId = window.setTimeout(function(){ 
                                            $global.updateModel({ model: $model });
                                            window.selectionTimeoutId = null;
                                        }, 800);
                                    }";
            ModelProperty selectedObjects = viewModelManager.RegisterProperty("SelectedObjects");
            // When the list is grouped, selected entries that are group objects are flattened into
            // their items, and other entries are kept as they are. For example, [{items:[a,b]}, c]
            // becomes [a,b,c]. ViewModelManager_ViewModelRestored reads this flattened list.
            selectedObjects.Getter = @"if(!!$model.IsGrouped) { 
                                           if (Array.isArray($model.SelectedItems)){
                                               var selectedItemAllGroups= new Array();
                                               $model.SelectedItems.forEach(function(groupWithSelectedItem) {
                                                    selectedItemAllGroups = groupWithSelectedItem.items ? selectedItemAllGroups.concat(groupWithSelectedItem.items) : selectedItemAllGroups.concat(groupWithSelectedItem);
                                               });
                                               return selectedItemAllGroups
                                           }                                            
                                       }
                                       return $model.SelectedItems";

            // Selection controls are shown and bound to SelectedItems; delete controls start
            // hidden and use slide-to-delete mode.
            List list = new List()
            {
                Id = Model.Id,
                DeleteControlsMode = "slideItem",
                ShowDeleteControls = false,
                EditEnabled = true,
                ShowSelectionControls = true,
                SelectedItems = viewModelManager.BindToModel(selectedItems.Name),
                PullRefreshEnabled = true,
                Style = new Dictionary<string, string>() { 
                    { "width", "100%" }, 
                        { "height", "100%" }
                }
            };
            // IsGrouped is always registered, but the List's Grouped flag is bound to it only when
            // a group column exists.
            ModelProperty isGrouped = viewModelManager.RegisterProperty("IsGrouped");
            if (groupItem.GroupColumn != null)
            {
                list.Grouped = viewModelManager.BindToModel(isGrouped.Name, true);
                // The group template is created only when a group column exists, so an ungrouped
                // list has no GroupComponents.
                groupItem.CreateControl();
                list.GroupComponents = new List<Component>() { groupItem.Control as Component };
            }
            rowItem.CreateControl();
            Component control = rowItem.Control as Component;
            // If the row item's control is not a Component, the list is left without an item
            // template.
            if (control != null)
            {
                list.ItemComponents = new List<Component>() { control };
            }
            // The context menu adds its own controls onto the list after the templates are in
            // place.
            contextMenu.CreateControls(list);
            return list;
        }
        public override IList GetSelectedObjects()
        {
            // Returns the live list held by the editor, which the next restore replaces.
            return selectedObjects;
        }
        public override void Refresh()
        {
        }

        public override SelectionType SelectionType
        {
            get { return SelectionType.MultipleSelection; }
        }

        public void Setup(CollectionSourceBase collectionSource, XafApplication application)
        {
            // Casts throw for an application that is not a MobileApplication. With no collection
            // source, both child items receive a null object space.
            this.collectionSource = collectionSource;
            this.application = (MobileApplication)application;
            contextMenu.Application = (MobileApplication)application;
            rowItem.Setup(collectionSource != null ? collectionSource.ObjectSpace : null, application);
            groupItem.Setup(collectionSource != null ? collectionSource.ObjectSpace : null, application);
        }

        public void Setup(ViewModelManager viewModel)
        {
            viewModelManager = viewModel;
            // The handler is detached again in Dispose, so the manager keeps no reference to a
            // disposed editor.
            viewModelManager.ViewModelRestored += ViewModelManager_ViewModelRestored;
            rowItem.Setup(viewModel);
            groupItem.Setup(viewModel);
        }

        public override IContextMenuTemplate ContextMenuTemplate
        {
            get { return contextMenu; }
        }
        public ListRowViewItem RowItem
        {
            get { return rowItem; }
        }

        public ListGroupViewItem GroupItem
        {
            get { return groupItem; }
        }

        public Dictionary<string, object> Control
        {
            get { return (Dictionary<string, object>)base.Control; }
        }


        public override void Dispose()
        {
            // The base editor is disposed first, then each child item through a SafeExecutor. Each
            // child is nulled afterwards so a second Dispose call skips it.
            base.Dispose();
            if (rowItem != null)
            {
                SafeExecutor safeExecutor = new SafeExecutor(this);
                safeExecutor.Dispose(rowItem);
                rowItem = null;
            }
            if (groupItem != null)
            {
                SafeExecutor safeExecutor = new SafeExecutor(this);
                safeExecutor.Dispose(groupItem);
                groupItem = null;
            }
            if (viewModelManager != null)
            {
                viewModelManager.ViewModelRestored -= ViewModelManager_ViewModelRestored;
            }
        }

        /// <summary>
        /// IControlOrderProvider answers carry no order: the index is -1 for any object and null
        /// for any index.
        /// </summary>
        public int GetIndexByObject(object obj)
        {
            return -1;
        }

        public object GetObjectByIndex(int index)
        {
            return null;
        }

        public IList GetOrderedObjects()
        {
            // A new empty list is returned on every call.
            return new List<object>();
        }

        #region ISupportLocalizationCustomization Members

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args)
        {
            if (CustomizeLocalizedValue != null)
            {
                CustomizeLocalizedValue(this, args);
            }
        }
        #endregion
    }
}
