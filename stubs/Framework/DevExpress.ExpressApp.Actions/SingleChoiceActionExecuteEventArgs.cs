// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SingleChoiceActionExecuteEventArgs, the item a single-choice action runs with.
namespace DevExpress.ExpressApp.Actions {
	public class SingleChoiceActionExecuteEventArgs : ActionBaseEventArgs {
		public SingleChoiceActionExecuteEventArgs(ActionBase action, ChoiceActionItem selectedChoiceActionItem) : base(action) {
			SelectedChoiceActionItem = selectedChoiceActionItem;
		}
		public ChoiceActionItem SelectedChoiceActionItem { get; }
	}
}
