// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ActionBase, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public abstract class ActionBase {
		public string Id { get; set; }
		public IDictionary<string, object> Data { get; set; }
		public Controller Controller { get; set; }
		public XafApplication Application { get; set; }
		public string Caption { get; set; }
		public string ImageName { get; set; }
		public string ConfirmationMessage { get; set; }
		public string GetFormattedConfirmationMessage() { throw new NotImplementedException(); }
		public IModelAction Model { get; set; }
		public BoolList Active { get; set; }
		public BoolList Enabled { get; set; }
		public ActionItemPaintStyle PaintStyle { get; set; }
		public string ToolTip { get; set; }
		public string ShortCaption { get; set; }
		public void RaiseCustomizeControl(object control) { }
	}
}
