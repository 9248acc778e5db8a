// Stand-in for the application framework: DevExpress.Persistent.Base.CustomGetValueEventArgs, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public class CustomGetValueEventArgs : EventArgs {
		public CustomGetValueEventArgs(object obj, string memberPath) { Object = obj; MemberPath = memberPath; }
		public object Object { get; }
		public string MemberPath { get; }
		public object Value { get; set; }
		public bool Handled { get; set; }
	}
}
