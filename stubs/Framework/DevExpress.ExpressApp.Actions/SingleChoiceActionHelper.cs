// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SingleChoiceActionHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class SingleChoiceActionHelper {
		public SingleChoiceActionHelper(SingleChoiceAction action) { }
		public ChoiceActionItem FindDefaultItem() { throw new NotImplementedException(); }
	}
}
