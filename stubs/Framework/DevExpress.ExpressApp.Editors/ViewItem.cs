// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// An item of a composite view; CreateControl makes its control (here a client component).
	public abstract class ViewItem : IDisposable {
		object control;
		protected ViewItem(Type objectType, string id) {
			ObjectType = objectType;
			Id = id;
		}
		protected abstract object CreateControlCore();
		public object Control { get { return control; } }
		public void CreateControl() {
			control = CreateControlCore();
			OnControlCreated();
		}
		internal virtual void BreakLinksToControls() { control = null; }
		public Type ObjectType { get; }
		public string Id { get; }
		public string Caption { get; protected internal set; }
		public bool IsCaptionVisible { get; protected internal set; } = true;
		public CompositeView View { get; internal set; }
		public void Dispose() {
			Dispose(true);
		}
		protected virtual void Dispose(bool disposing) {
			if(disposing) control = null;
		}
		protected virtual void OnControlCreated() { }
	}
}
