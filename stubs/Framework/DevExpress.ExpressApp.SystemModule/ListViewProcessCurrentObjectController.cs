// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ListViewProcessCurrentObjectController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// ListViewShowObject: opens the detail view of the list view's selected object.
	public class ListViewProcessCurrentObjectController : ViewController {
		public ListViewProcessCurrentObjectController() {
			TargetViewType = ViewType.ListView;
			ProcessCurrentObjectAction = new SimpleAction(this, "ListViewShowObject", "ListView") { Caption = "Open" };
			ProcessCurrentObjectAction.Execute += ProcessCurrentObjectAction_Execute;
		}
		public SimpleAction ProcessCurrentObjectAction { get; }
		void ProcessCurrentObjectAction_Execute(object sender, SimpleActionExecuteEventArgs e) {
			object current = e.CurrentObject;
			if(current == null) {
				return;
			}
			// Unlike the framework's controller, this stub raises no CustomProcessSelectedItem
			// event, so no handler can take over or cancel opening the object.
			IModelDetailView model = ((ListView)View).Model.DetailView
				?? (IModelDetailView)Application.FindModelView(Application.FindDetailViewId(current.GetType()));
			IObjectSpace objectSpace = Application.CreateObjectSpace(current.GetType());
			e.ShowViewParameters.CreatedView = Application.CreateDetailView(objectSpace, model, true, objectSpace.GetObject(current));
			e.ShowViewParameters.Context = TemplateContext.ApplicationWindow;
		}
	}
}
