// Stand-in for the application framework: DevExpress.ExpressApp.View, only the members the module calls.
namespace DevExpress.ExpressApp {
	public abstract class View {
		public string Id { get; set; }
		public string Caption { get; set; }
		public IModelView Model { get; set; }
		public ITypeInfo ObjectTypeInfo { get; set; }
		public object CurrentObject { get; set; }
		public IObjectSpace ObjectSpace { get; set; }
		public BoolList AllowEdit { get; set; }
		public void Close() { }
		public object Control { get; set; }
		public bool IsControlCreated { get; set; }
		public void BreakLinksToControls() { }
		public void CreateControls() { ControlsCreated?.Invoke(this, EventArgs.Empty); }
		// Raised at the end of CreateControls; ViewController.OnViewControlsCreated follows it.
		public event EventHandler ControlsCreated;
		public event EventHandler ControlsCreating;
	}
}
