// Stand-in for the application framework: DevExpress.ExpressApp.Frame, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class Frame : IDisposable {
		public virtual void Dispose() { }
		public View View { get; set; }
		public IFrameTemplate Template { get; set; }
		public event EventHandler TemplateChanged;
		public event EventHandler TemplateViewChanged;
		public TemplateContext Context { get; set; }
		public T GetController<T>() where T : Controller { throw new NotImplementedException(); }
		public void SetView(View view) { }
		public void CreateTemplate() { }
		public LightDictionary<Type, Controller> Controllers { get; set; }
	}
}
