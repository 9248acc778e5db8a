// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ObjectEditorHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public class ObjectEditorHelper : ObjectEditorHelperBase {
		public ObjectEditorHelper(ITypeInfo lookupObjectTypeInfo, IModelMemberViewItem viewItemModel) { }
		public static DetailView CreateDetailView(XafApplication application, IObjectSpace objectSpace, object obj, Type objectType, bool isReadOnly, string viewId) { throw new NotImplementedException(); }
	}
}
