// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SingleChoiceAction, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class SingleChoiceAction : ActionBase {
		public ChoiceActionItemCollection Items { get; set; }
		public ChoiceActionItem SelectedItem { get; set; }
		public SingleChoiceActionItemType ItemType { get; set; }
		public bool IsHierarchical() { throw new NotImplementedException(); }
		public ChoiceActionItem FindItemByIdPath(string idPath) { throw new NotImplementedException(); }
		public void DoExecute(ChoiceActionItem selectedItem) { }
		public event EventHandler<ItemsChangedEventArgs> ItemsChanged;
		public void BeginUpdate() { }
		public void EndUpdate() { }
	}
}
