// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public abstract class ViewItem : IDisposable {
		public virtual void Dispose() { }
		protected ViewItem(Type objectType, string id) { }
		protected abstract object CreateControlCore();
		public object Control { get; set; }
		public void CreateControl() { }
		public Type ObjectType { get; set; }
		public string Id { get; set; }
		public string Caption { get; set; }
		public bool IsCaptionVisible { get; set; }
		public CompositeView View { get; set; }
		protected virtual void Dispose(bool disposing) { }
		protected virtual void OnControlCreated() { }
	}
}
