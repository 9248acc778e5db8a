// Stand-in for the application framework: DevExpress.ExpressApp.Editors.EditorDescriptorsFactory, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public class EditorDescriptorsFactory {
		public void RegisterListEditor(string alias, Type elementType, Type editorType, bool isDefaultEditor) { }
		public void RegisterViewItem(Type modelViewItemType, Type viewItemType, bool isDefault) { }
		public void RegisterPropertyEditor(string alias, Type elementType, Type editorType, bool isDefaultEditor) { }
		public void RegisterPropertyEditorAlias(string alias, Type elementType, bool hasCompatibleDelegate) { }
	}
}
