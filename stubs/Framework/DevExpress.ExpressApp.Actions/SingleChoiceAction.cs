// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SingleChoiceAction, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	// An action run with one of its (possibly nested) items; ItemsChanged is held back between BeginUpdate and EndUpdate.
	public class SingleChoiceAction : ActionBase {
		int updateCount;
		bool itemsChangedPending;
		public SingleChoiceAction(Controller owner, string id, PredefinedCategory category) : this(owner, id, category.ToString()) { }
		public SingleChoiceAction(Controller owner, string id, string category) : base(owner, id, category) {
			Items = new ChoiceActionItemCollection();
			Items.Changed += (s, e) => OnItemsChanged();
			ItemType = SingleChoiceActionItemType.ItemIsOperation;
		}
		public ChoiceActionItemCollection Items { get; }
		public ChoiceActionItem SelectedItem { get; set; }
		public SingleChoiceActionItemType ItemType { get; set; }
		public bool IsHierarchical() {
			return Items.Any(item => item.Items.Count > 0);
		}
		public ChoiceActionItem FindItemByIdPath(string idPath) {
			ChoiceActionItem result = null;
			ChoiceActionItemCollection items = Items;
			foreach(string id in (idPath ?? "").Split('/')) {
				result = items.Find(id);
				if(result == null) {
					return null;
				}
				items = result.Items;
			}
			return result;
		}
		public void DoExecute(ChoiceActionItem selectedItem) {
			if(ItemType == SingleChoiceActionItemType.ItemIsMode) {
				SelectedItem = selectedItem;
			}
			ExecuteCore(args => Execute?.Invoke(this, (SingleChoiceActionExecuteEventArgs)args), new SingleChoiceActionExecuteEventArgs(this, selectedItem));
		}
		public event EventHandler<SingleChoiceActionExecuteEventArgs> Execute;
		public event EventHandler<ItemsChangedEventArgs> ItemsChanged;
		void OnItemsChanged() {
			if(updateCount > 0) {
				itemsChangedPending = true;
				return;
			}
			// This stub raises ItemsChanged with no details of the change, unlike the framework,
			// whose ItemsChangedEventArgs lists each changed item and the kind of change.
			ItemsChanged?.Invoke(this, new ItemsChangedEventArgs());
		}
		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() {
			if(--updateCount == 0 && itemsChangedPending) {
				itemsChangedPending = false;
				OnItemsChanged();
			}
		}
	}
}
