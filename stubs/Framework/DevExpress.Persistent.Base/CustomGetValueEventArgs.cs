// Stand-in for the application framework: DevExpress.Persistent.Base.CustomGetValueEventArgs, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public class CustomGetValueEventArgs : EventArgs {
		public object Object { get; set; }
		public string MemberPath { get; set; }
		public object Value { get; set; }
		public bool Handled { get; set; }
	}
}
