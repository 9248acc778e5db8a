// Stand-in for the application framework: DevExpress.ExpressApp.Controller, only the members the module calls.
namespace DevExpress.ExpressApp {
	// Lifecycle (the frame side calls these): set Application, then SetFrame(frame); a frame showing a view calls
	// SetView(view) (ViewController). The controller is active while every Active condition is true (the frame and,
	// for a ViewController, a view of its target type/object type are assigned); turning active runs OnActivated,
	// turning inactive runs OnDeactivated. The actions of an inactive controller are inactive too.
	public abstract class Controller {
		readonly List<ActionBase> actions = new List<ActionBase>();
		bool activated;
		protected Controller() {
			Active = new BoolList();
			Active["FrameAssigned"] = false;
			Active.Changed += (s, e) => UpdateActivation();
		}
		public XafApplication Application { get; internal set; }
		public IEnumerable<ActionBase> Actions { get { return actions; } }
		internal void RegisterAction(ActionBase action) {
			actions.Add(action);
			action.Active["ControllerActive"] = activated;
		}
		public BoolList Active { get; }
		public Frame Frame { get; private set; }
		internal void SetFrame(Frame frame) {
			Active["FrameAssigned"] = false;
			Frame = frame;
			if(frame != null) {
				UpdateFrameConditions(frame);
				Active["FrameAssigned"] = true;
			}
		}
		internal virtual void UpdateFrameConditions(Frame frame) { }
		internal virtual void SetView(View view) { }
		void UpdateActivation() {
			bool active = Active.ResultValue;
			if(active == activated) {
				return;
			}
			activated = active;
			foreach(ActionBase action in actions) {
				action.Active["ControllerActive"] = active;
			}
			if(active) {
				OnActivated();
			}
			else {
				OnDeactivated();
			}
		}
		protected virtual void OnActivated() { }
		protected virtual void OnDeactivated() { }
	}
}
