// Stand-in for the application framework: DevExpress.ExpressApp.Editors.LookupEditorHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public class LookupEditorHelper : ObjectEditorHelperBase {
		public LookupEditorHelper(XafApplication application, IObjectSpace objectSpace, ITypeInfo lookupObjectTypeInfo, IModelMemberViewItem viewItemModel) { }
		public LookupEditorMode EditorMode { get; set; }
		public void ReloadCollectionSource(CollectionSourceBase collectionSource, object editingObject) { }
		public ListView CreateListView(object editingObject) { throw new NotImplementedException(); }
		public ListView CreateEmptyListView(Type objectType) { throw new NotImplementedException(); }
	}
}
