// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ChoiceActionItemCollection, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	// The items of an action or of a parent item; a change is reported through Changed.
	public class ChoiceActionItemCollection : IEnumerable<ChoiceActionItem> {
		readonly List<ChoiceActionItem> items = new List<ChoiceActionItem>();
		readonly ChoiceActionItem owner;
		internal ChoiceActionItemCollection(ChoiceActionItem owner) { this.owner = owner; }
		public ChoiceActionItemCollection() { }
		internal event EventHandler Changed;
		public int Count { get { return items.Count; } }
		public ChoiceActionItem this[int index] { get { return items[index]; } }
		public ChoiceActionItem Find(string id) { return items.FirstOrDefault(i => i.Id == id); }
		public void Add(ChoiceActionItem item) {
			item.ParentItem = owner;
			item.Items.Changed += Item_Changed;
			items.Add(item);
			OnChanged();
		}
		public void AddRange(IEnumerable<ChoiceActionItem> items) {
			foreach(ChoiceActionItem item in items) {
				Add(item);
			}
		}
		public void Clear() {
			foreach(ChoiceActionItem item in items) {
				item.Items.Changed -= Item_Changed;
			}
			items.Clear();
			OnChanged();
		}
		void Item_Changed(object sender, EventArgs e) { OnChanged(); }
		void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public IEnumerator<ChoiceActionItem> GetEnumerator() { return items.GetEnumerator(); }
	}
}
