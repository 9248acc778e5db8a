// Stand-in for the application framework: DevExpress.ExpressApp.View, only the members the module calls.
namespace DevExpress.ExpressApp {
	// A view of the model (Id, Caption) over objects of an object space; CreateControls builds its control.
	public abstract class View : IDisposable {
		protected View(IModelView model, IObjectSpace objectSpace, XafApplication application, bool isRoot) {
			Model = model;
			ObjectSpace = objectSpace;
			Application = application;
			IsRoot = isRoot;
			AllowEdit = new BoolList();
		}
		public string Id { get { return Model.Id; } }
		public string Caption { get { return Model.Caption; } }
		public IModelView Model { get; }
		public ITypeInfo ObjectTypeInfo { get { return (Model as IModelObjectView)?.ModelClass?.TypeInfo; } }
		public abstract object CurrentObject { get; }
		public IObjectSpace ObjectSpace { get; }
		internal XafApplication Application { get; }
		internal bool IsRoot { get; }
		public BoolList AllowEdit { get; }
		public bool IsDisposed { get; private set; }
		// Closing a view closes the window that shows it.
		public void Close() {
			Closing?.Invoke(this, EventArgs.Empty);
			Closed?.Invoke(this, EventArgs.Empty);
		}
		public event EventHandler Closing;
		public event EventHandler Closed;
		public object Control { get; private set; }
		public bool IsControlCreated { get { return Control != null; } }
		public virtual void BreakLinksToControls() { Control = null; }
		public void CreateControls() {
			ControlsCreating?.Invoke(this, EventArgs.Empty);
			Control = CreateControlsCore();
			ControlsCreated?.Invoke(this, EventArgs.Empty);
		}
		protected abstract object CreateControlsCore();
		public event EventHandler ControlsCreating;
		// Raised at the end of CreateControls; ViewController.OnViewControlsCreated follows it.
		public event EventHandler ControlsCreated;
		public void Dispose() {
			if(IsDisposed) return;
			IsDisposed = true;
			DisposeCore();
			if(IsRoot && ObjectSpace != null) ObjectSpace.Dispose();
		}
		protected virtual void DisposeCore() { Control = null; }
	}
}
