// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ObjectEditorHelperBase, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public class ObjectEditorHelperBase {
		public IMemberInfo DisplayMember { get; set; }
		public ITypeInfo LookupObjectTypeInfo { get; set; }
		public IModelMemberViewItem Model { get; set; }
	}
}
