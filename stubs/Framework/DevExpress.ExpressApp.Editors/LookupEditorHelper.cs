// Stand-in for the application framework: DevExpress.ExpressApp.Editors.LookupEditorHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// The list of objects a lookup editor offers: the referenced class's list view, filtered by the model
	// item's DataSourceCriteria.
	public class LookupEditorHelper : ObjectEditorHelperBase {
		readonly XafApplication application;
		readonly IObjectSpace objectSpace;
		public LookupEditorHelper(XafApplication application, IObjectSpace objectSpace, ITypeInfo lookupObjectTypeInfo, IModelMemberViewItem viewItemModel)
			: base(lookupObjectTypeInfo, viewItemModel) {
			this.application = application;
			this.objectSpace = objectSpace;
			EditorMode = viewItemModel.LookupEditorMode;
		}
		public LookupEditorMode EditorMode { get; set; }
		/// <summary>
		/// This stub filters the lookup list only by DataSourceCriteria; the XAF helper also
		/// applies the model's DataSourceProperty and DataSourceCriteriaProperty.
		/// </summary>
		public void ReloadCollectionSource(CollectionSourceBase collectionSource, object editingObject) {
			string criteria = Model.DataSourceCriteria;
			if(!string.IsNullOrEmpty(criteria)) {
				collectionSource.Criteria["DataSourceCriteria"] = new CriteriaWrapper(LookupObjectTypeInfo.Type, criteria, editingObject).CriteriaOperator;
			}
		}
		public ListView CreateListView(object editingObject) {
			ListView result = CreateEmptyListView(LookupObjectTypeInfo.Type);
			ReloadCollectionSource(result.CollectionSource, editingObject);
			return result;
		}
		public ListView CreateEmptyListView(Type objectType) {
			var listViewModel = (IModelListView)application.FindModelView(application.FindListViewId(objectType));
			CollectionSourceBase collectionSource = application.CreateCollectionSource(objectSpace, objectType, listViewModel.Id, listViewModel.DataAccessMode, application.DefaultCollectionSourceMode);
			return application.CreateListView(listViewModel, collectionSource, false);
		}
	}
}
