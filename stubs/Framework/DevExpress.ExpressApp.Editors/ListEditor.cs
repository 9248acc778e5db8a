// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ListEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// Shows the objects of a list view's collection source in a control.
	public abstract class ListEditor : IDisposable {
		object control, dataSource;
		protected ListEditor(IModelListView model) {
			Model = model;
			ObjectTypeInfo = model?.ModelClass?.TypeInfo;
			ObjectType = ObjectTypeInfo?.Type;
		}
		public Type ObjectType { get; }
		public ITypeInfo ObjectTypeInfo { get; }
		public IModelListView Model { get; }
		public object Control { get { return control; } }
		internal void CreateControls() {
			control = CreateControlsCore();
			AssignDataSourceToControl(dataSource);
		}
		internal void BreakLinksToControls() { control = null; }
		// The collection the editor shows; the control gets it once it exists.
		internal object DataSource {
			get { return dataSource; }
			set {
				dataSource = value;
				if(control != null) AssignDataSourceToControl(value);
			}
		}
		protected abstract void AssignDataSourceToControl(object dataSource);
		protected abstract object CreateControlsCore();
		public abstract IList GetSelectedObjects();
		public abstract void Refresh();
		public abstract SelectionType SelectionType { get; }
		public virtual IContextMenuTemplate ContextMenuTemplate { get { return null; } }
		public virtual void Dispose() {
			control = null;
			dataSource = null;
		}
		protected void OnSelectionChanged() { SelectionChanged?.Invoke(this, EventArgs.Empty); }
		public event EventHandler SelectionChanged;
	}
}
