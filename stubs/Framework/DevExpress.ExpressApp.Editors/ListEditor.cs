// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ListEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public abstract class ListEditor {
		protected ListEditor(IModelListView model) { }
		public Type ObjectType { get; set; }
		public ITypeInfo ObjectTypeInfo { get; set; }
		public IModelListView Model { get; set; }
		public object Control { get; set; }
		protected abstract void AssignDataSourceToControl(object dataSource);
		protected abstract object CreateControlsCore();
		public abstract IList GetSelectedObjects();
		public abstract void Refresh();
		public abstract SelectionType SelectionType { get; }
		public virtual IContextMenuTemplate ContextMenuTemplate { get; set; }
		public virtual void Dispose() { }
		protected void OnSelectionChanged() { }
	}
}
