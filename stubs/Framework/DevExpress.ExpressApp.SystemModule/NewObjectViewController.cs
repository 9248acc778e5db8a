// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.NewObjectViewController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class NewObjectViewController : ViewController {
		public SingleChoiceAction NewObjectAction { get; set; }
		protected virtual void UpdateActionState() { }
		protected IList<ChoiceActionItem> CollectDescendantItems() { throw new NotImplementedException(); }
		public NewObjectViewController() { }
	}
}
