// Stand-in for the application framework: DevExpress.ExpressApp.ViewController, only the members the module calls.
namespace DevExpress.ExpressApp {
	// Active for a view of TargetViewType whose object type is TargetObjectType or derives from it.
	public class ViewController : Controller {
		public ViewController() {
			Active["ViewAssigned"] = false;
		}
		public View View { get; private set; }
		public IObjectSpace ObjectSpace { get { return View?.ObjectSpace; } }
		// Runs once the view's controls exist (the view raises ControlsCreated).
		protected virtual void OnViewControlsCreated() { }
		public Type TargetObjectType { get; set; }
		public ViewType TargetViewType { get; set; }
		internal virtual bool IsTargetView(View view) {
			bool typeFits = TargetViewType == ViewType.Any
				|| (TargetViewType == ViewType.ListView && view is ListView)
				|| (TargetViewType == ViewType.DetailView && view is DetailView);
			Type objectType = view.ObjectTypeInfo?.Type;
			return typeFits && (TargetObjectType == null || (objectType != null && TargetObjectType.IsAssignableFrom(objectType)));
		}
		internal override void SetView(View view) {
			Active["ViewAssigned"] = false;
			if(View != null) {
				View.ControlsCreated -= View_ControlsCreated;
			}
			View = view;
			if(view != null) {
				view.ControlsCreated += View_ControlsCreated;
				Active["TargetView"] = IsTargetView(view);
				Active["ViewAssigned"] = true;
			}
		}
		void View_ControlsCreated(object sender, EventArgs e) {
			if(Active) {
				OnViewControlsCreated();
			}
		}
	}
	public class ViewController<ViewType> : ViewController where ViewType : View {
		public new ViewType View { get { return base.View as ViewType; } }
		internal override bool IsTargetView(View view) {
			return view is ViewType && base.IsTargetView(view);
		}
		public ViewController() { }
	}
}
