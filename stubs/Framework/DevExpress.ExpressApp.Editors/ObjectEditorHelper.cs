// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ObjectEditorHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public class ObjectEditorHelper : ObjectEditorHelperBase {
		public ObjectEditorHelper(ITypeInfo lookupObjectTypeInfo, IModelMemberViewItem viewItemModel) : base(lookupObjectTypeInfo, viewItemModel) { }
		// The detail view (viewId, else the class's) of the referenced object, editable when allowEdit.
		public static DetailView CreateDetailView(XafApplication application, IObjectSpace objectSpace, object obj, Type objectType, bool allowEdit, string viewId) {
			if(string.IsNullOrEmpty(viewId)) viewId = application.FindDetailViewId(objectType);
			DetailView result = application.CreateDetailView(objectSpace, (IModelDetailView)application.FindModelView(viewId), false, obj == null ? null : objectSpace.GetObject(obj));
			result.AllowEdit["ObjectEditorAllowEdit"] = allowEdit;
			return result;
		}
	}
}
