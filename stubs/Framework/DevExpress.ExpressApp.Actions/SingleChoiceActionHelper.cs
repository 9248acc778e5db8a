// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SingleChoiceActionHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class SingleChoiceActionHelper {
		readonly SingleChoiceAction action;
		public SingleChoiceActionHelper(SingleChoiceAction action) { this.action = action; }
		// The item a click without a chosen item runs: the selected item, else the first active and enabled leaf item.
		public ChoiceActionItem FindDefaultItem() {
			return action.SelectedItem ?? FindFirstLeaf(action.Items);
		}
		static ChoiceActionItem FindFirstLeaf(ChoiceActionItemCollection items) {
			foreach(ChoiceActionItem item in items) {
				if(item.Active && item.Enabled) {
					ChoiceActionItem result = item.Items.Count > 0 ? FindFirstLeaf(item.Items) : item;
					if(result != null) {
						return result;
					}
				}
			}
			return null;
		}
	}
}
