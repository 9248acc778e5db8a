// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ShowNavigationItemController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// ShowNavigationItem (main window): one item per navigation item of the model (groups hold their items; Data = the
	// item's ViewShortcut; the startup item is the selected one); running an item shows its view.
	public class ShowNavigationItemController : WindowController {
		public ShowNavigationItemController() {
			TargetWindowType = WindowType.Main;
			ShowNavigationItemAction = new SingleChoiceAction(this, "ShowNavigationItem", PredefinedCategory.OpenObject) { Caption = "Navigation" };
			ShowNavigationItemAction.Execute += ShowNavigationItemAction_Execute;
		}
		public SingleChoiceAction ShowNavigationItemAction { get; }
		protected override void OnActivated() {
			base.OnActivated();
			IModelRootNavigationItems navigation = Application.Model.NavigationItems;
			ShowNavigationItemAction.BeginUpdate();
			try {
				ShowNavigationItemAction.Items.Clear();
				AddItems(ShowNavigationItemAction.Items, navigation.Items, navigation.StartupNavigationItem);
			}
			finally {
				ShowNavigationItemAction.EndUpdate();
			}
		}
		void AddItems(ChoiceActionItemCollection items, IModelNavigationItems nodes, IModelNavigationItem startupNode) {
			foreach(IModelNavigationItem node in nodes) {
				// This stub builds each shortcut from the view id alone, with a null object key,
				// so the detail-view branch below finds no object; the framework's controller also
				// passes on the navigation item's object key.
				ChoiceActionItem item = new ChoiceActionItem(node.Id, node.Caption, node.View == null ? null : new ViewShortcut(node.View.Id, null));
				items.Add(item);
				if(startupNode != null && node.Id == startupNode.Id) {
					ShowNavigationItemAction.SelectedItem = item;
				}
				AddItems(item.Items, node.Items, startupNode);
			}
		}
		void ShowNavigationItemAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e) {
			ViewShortcut shortcut = e.SelectedChoiceActionItem?.Data as ViewShortcut;
			IModelObjectView model = shortcut == null ? null : Application.FindModelView(shortcut.ViewId) as IModelObjectView;
			if(model == null) {
				return;
			}
			Type objectType = model.ModelClass.TypeInfo.Type;
			IObjectSpace objectSpace = Application.CreateObjectSpace(objectType);
			if(model is IModelListView) {
				IModelListView listModel = (IModelListView)model;
				CollectionSourceBase collectionSource = Application.CreateCollectionSource(objectSpace, objectType, listModel.Id, listModel.DataAccessMode, Application.DefaultCollectionSourceMode);
				e.ShowViewParameters.CreatedView = Application.CreateListView(listModel, collectionSource, true);
			}
			else {
				object obj = string.IsNullOrEmpty(shortcut.ObjectKey) ? null : objectSpace.GetObjectByKey(objectType, shortcut.ObjectKey);
				e.ShowViewParameters.CreatedView = Application.CreateDetailView(objectSpace, (IModelDetailView)model, true, obj);
			}
			e.ShowViewParameters.Context = TemplateContext.ApplicationWindow;
		}
	}
}
