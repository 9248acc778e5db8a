// Stand-in for the application framework: DevExpress.ExpressApp.ViewShortcut, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class ViewShortcut {
		public ViewShortcut(string viewId, string objectKey) { }
		public string ViewId { get; set; }
		public string ObjectClassName { get; set; }
		public string ObjectKey { get; set; }
		public string this[string key] { get { throw new NotImplementedException(); } set { } }
		public override string ToString() { throw new NotImplementedException(); }
	}
}
