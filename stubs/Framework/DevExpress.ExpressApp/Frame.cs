// Stand-in for the application framework: DevExpress.ExpressApp.Frame, only the members the module calls.
namespace DevExpress.ExpressApp {
	// Shows a view with its controllers; its template (CreateTemplate) gets the controllers' actions by container id.
	public class Frame : IDisposable {
		readonly LightDictionary<Type, Controller> controllers = new LightDictionary<Type, Controller>();
		bool disposed;
		internal Frame(XafApplication application, TemplateContext context, IEnumerable<Controller> controllers) {
			Application = application;
			Context = context;
			if(controllers != null) {
				foreach(Controller controller in controllers) {
					if(!this.controllers.ContainsKey(controller.GetType())) this.controllers[controller.GetType()] = controller;
				}
			}
		}
		// The controllers join the frame (and activate) once the frame is complete.
		internal void ActivateControllers() {
			foreach(Controller controller in controllers.Values) {
				if(controller.Application == null) controller.Application = Application;
				controller.SetFrame(this);
			}
		}
		internal XafApplication Application { get; }
		public View View { get; private set; }
		public IFrameTemplate Template { get; private set; }
		public event EventHandler TemplateChanged;
		public event EventHandler TemplateViewChanged;
		public TemplateContext Context { get; }
		public LightDictionary<Type, Controller> Controllers { get { return controllers; } }
		public T GetController<T>() where T : Controller { return controllers.Values.OfType<T>().FirstOrDefault(); }
		public void SetView(View view) {
			if(View == view) return;
			if(View != null) View.Closed -= View_Closed;
			View = view;
			if(view != null) {
				view.Closed += View_Closed;
				if(view is CompositeView compositeView) RegisterActions(compositeView.GetItems<ActionContainerViewItem>().Select(item => new KeyValuePair<string, Action<ActionBase>>(item.ContainerId, item.Register)));
			}
			foreach(Controller controller in controllers.Values) controller.SetView(view);
			if(Template != null) {
				Template.SetView(view);
				TemplateViewChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		void View_Closed(object sender, EventArgs e) { OnViewClosed(); }
		internal virtual void OnViewClosed() { }
		// The application's template for Context, filled with the actions of the controllers by container id.
		public void CreateTemplate() {
			Template = Application.CreateTemplate(Context);
			RegisterActions(Template.GetContainers().Select(container => new KeyValuePair<string, Action<ActionBase>>(container.ContainerId, container.Register)));
			TemplateChanged?.Invoke(this, EventArgs.Empty);
			Template.SetView(View);
			if(View != null) TemplateViewChanged?.Invoke(this, EventArgs.Empty);
		}
		// An action goes to every container whose id is its category.
		void RegisterActions(IEnumerable<KeyValuePair<string, Action<ActionBase>>> containers) {
			foreach(var container in containers.ToList()) {
				foreach(Controller controller in controllers.Values) {
					foreach(ActionBase action in controller.Actions) {
						if(action.Category == container.Key) container.Value(action);
					}
				}
			}
		}
		public virtual void Dispose() {
			if(disposed) return;
			disposed = true;
			foreach(Controller controller in controllers.Values) controller.SetFrame(null);
			var executor = new SafeExecutor(this);
			if(Template != null) {
				foreach(IActionContainer container in Template.GetContainers()) executor.Dispose(container);
			}
			if(View != null) executor.Dispose(View);
		}
	}
}
