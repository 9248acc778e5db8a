// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.NewObjectViewController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// New: one item per creatable class of the view (the view's class and its descendants, Data = the type);
	// running an item creates the object in a new object space and shows its detail view in edit mode.
	public class NewObjectViewController : ViewController {
		public NewObjectViewController() {
			NewObjectAction = new SingleChoiceAction(this, "New", PredefinedCategory.ObjectsCreation) { Caption = "New", ImageName = "MenuBar_New" };
			NewObjectAction.Execute += NewObjectAction_Execute;
		}
		public SingleChoiceAction NewObjectAction { get; }
		protected override void OnActivated() {
			base.OnActivated();
			UpdateActionState();
		}
		protected virtual void UpdateActionState() {
			NewObjectAction.Active["IsPersistent"] = View.ObjectTypeInfo != null && View.ObjectTypeInfo.IsPersistent;
		}
		protected IList<ChoiceActionItem> CollectDescendantItems() {
			List<ChoiceActionItem> items = new List<ChoiceActionItem>();
			if(View.ObjectTypeInfo != null) {
				foreach(ITypeInfo typeInfo in new[] { View.ObjectTypeInfo }.Concat(View.ObjectTypeInfo.Descendants)) {
					if(!typeInfo.Type.IsAbstract && typeInfo.IsPersistent) {
						items.Add(new ChoiceActionItem(typeInfo.FullName, typeInfo.Name, typeInfo.Type));
					}
				}
			}
			return items;
		}
		void NewObjectAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e) {
			Type objectType = (Type)(e.SelectedChoiceActionItem?.Data ?? View.ObjectTypeInfo.Type);
			IObjectSpace objectSpace = Application.CreateObjectSpace(objectType);
			object obj = objectSpace.CreateObject(objectType);
			DetailView detailView = Application.CreateDetailView(objectSpace, (IModelDetailView)Application.FindModelView(Application.FindDetailViewId(objectType)), true, obj);
			detailView.ViewEditMode = ViewEditMode.Edit;
			e.ShowViewParameters.CreatedView = detailView;
			e.ShowViewParameters.Context = TemplateContext.ApplicationWindow;
		}
	}
}
