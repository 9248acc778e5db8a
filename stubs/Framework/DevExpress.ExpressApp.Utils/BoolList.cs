// Stand-in for the application framework: DevExpress.ExpressApp.Utils.BoolList, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class BoolList {
		public bool this[string key] { get { throw new NotImplementedException(); } set { } }
		public void SetItemValue(string key, bool value) { }
		public bool ResultValue { get; set; }
		public static implicit operator bool(BoolList list) { throw new NotImplementedException(); }
	}
}
