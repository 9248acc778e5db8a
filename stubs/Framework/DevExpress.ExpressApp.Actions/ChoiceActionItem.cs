// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ChoiceActionItem, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	// An item of a single-choice action; items nest, and an item is found by the path of ids from the top ("a/b").
	public class ChoiceActionItem : ISupportClientScripts {
		readonly Dictionary<string, object> clientScriptsData = new Dictionary<string, object>();
		public ChoiceActionItem(string id, string caption, object data) {
			Id = id;
			Caption = caption;
			Data = data;
			Items = new ChoiceActionItemCollection(this);
			Active = new BoolList();
			Enabled = new BoolList();
		}
		public string Id { get; set; }
		public string Caption { get; set; }
		public object Data { get; set; }
		object ISupportClientScripts.Data { get { return clientScriptsData; } }
		public ChoiceActionItemCollection Items { get; }
		public ChoiceActionItem ParentItem { get; internal set; }
		public string ImageName { get; set; }
		public BoolList Active { get; }
		public BoolList Enabled { get; }
		public string GetIdPath() {
			return ParentItem == null ? Id : ParentItem.GetIdPath() + "/" + Id;
		}
	}
}
