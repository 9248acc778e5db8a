// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ObjectEditorHelperBase, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// What an editor of a reference needs to know about the referenced class.
	public class ObjectEditorHelperBase {
		public ObjectEditorHelperBase(ITypeInfo lookupObjectTypeInfo, IModelMemberViewItem viewItemModel) {
			LookupObjectTypeInfo = lookupObjectTypeInfo;
			Model = viewItemModel;
		}
		// The model item's LookupProperty, else the class's default member.
		public IMemberInfo DisplayMember {
			get {
				IMemberInfo result = string.IsNullOrEmpty(Model.LookupProperty) ? null : LookupObjectTypeInfo.FindMember(Model.LookupProperty);
				return result ?? LookupObjectTypeInfo.DefaultMember;
			}
		}
		public ITypeInfo LookupObjectTypeInfo { get; }
		public IModelMemberViewItem Model { get; }
	}
}
