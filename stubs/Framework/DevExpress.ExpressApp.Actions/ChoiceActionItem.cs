// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ChoiceActionItem, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class ChoiceActionItem {
		public string Id { get; set; }
		public string Caption { get; set; }
		public object Data { get; set; }
		public ChoiceActionItemCollection Items { get; set; }
		public string ImageName { get; set; }
		public BoolList Active { get; set; }
		public BoolList Enabled { get; set; }
		public string GetIdPath() { throw new NotImplementedException(); }
	}
}
