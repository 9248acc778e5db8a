// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ActionBase, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	// An action of a controller: placed into the template's action containers by Category, run by DoExecute of the
	// concrete action, which raises Executing, the action's Execute event and Executed; an exception thrown there
	// reaches the caller wrapped in ActionExecutionException. A view the handler puts into ShowViewParameters is shown.
	// Execution does not look at Active/Enabled: those drive what the client shows (the client may still send e.g. Save).
	public abstract class ActionBase {
		XafApplication application;
		string caption;
		protected ActionBase(Controller owner, string id, string category) {
			Id = id;
			Category = category;
			Controller = owner;
			Data = new Dictionary<string, object>();
			Active = new BoolList();
			Enabled = new BoolList();
			owner?.RegisterAction(this);
		}
		protected ActionBase(Controller owner, string id, PredefinedCategory category) : this(owner, id, category.ToString()) { }
		public string Id { get; }
		public string Category { get; set; }
		public IDictionary<string, object> Data { get; }
		public Controller Controller { get; }
		public XafApplication Application {
			get { return application ?? Controller?.Application; }
			internal set { application = value; }
		}
		public string Caption {
			get { return caption ?? Id; }
			set { caption = value; }
		}
		public string ImageName { get; set; }
		public string ConfirmationMessage { get; set; }
		public string GetFormattedConfirmationMessage() { return ConfirmationMessage; }
		// The action's node in the application model (Kind and the other extensions the modules add).
		public IModelAction Model { get { return ((ModelApplicationBase)Application?.Model)?.GetAction(Id); } }
		public BoolList Active { get; }
		public BoolList Enabled { get; }
		public ActionItemPaintStyle PaintStyle { get; set; }
		public string ToolTip { get; set; }
		public string ShortCaption { get; set; }
		public event EventHandler<CustomizeControlEventArgs> CustomizeControl;
		public void RaiseCustomizeControl(object control) {
			CustomizeControl?.Invoke(this, new CustomizeControlEventArgs(control));
		}
		public event EventHandler<CancelEventArgs> Executing;
		public event EventHandler<ActionBaseEventArgs> Executed;
		// The objects the action works on: the list view's selection or the detail view's current object.
		internal IList GetSelectedObjects() {
			View view = (Controller?.Frame)?.View;
			if(view is ListView) {
				return ((ListView)view).Editor?.GetSelectedObjects() ?? new object[0];
			}
			return view?.CurrentObject != null ? new[] { view.CurrentObject } : new object[0];
		}
		protected void ExecuteCore(Action<ActionBaseEventArgs> raiseExecute, ActionBaseEventArgs args) {
			CancelEventArgs executing = new CancelEventArgs();
			Executing?.Invoke(this, executing);
			if(executing.Cancel) {
				return;
			}
			try {
				raiseExecute(args);
				if(args.ShowViewParameters.CreatedView != null) {
					Application.ShowViewStrategy.ShowView(args.ShowViewParameters, new ShowViewSource(Controller?.Frame, this));
				}
			}
			catch(ActionExecutionException) {
				throw;
			}
			catch(Exception e) {
				throw new ActionExecutionException(this, e);
			}
			Executed?.Invoke(this, args);
		}
	}
}
