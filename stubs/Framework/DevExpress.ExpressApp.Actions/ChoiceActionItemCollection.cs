// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ChoiceActionItemCollection, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class ChoiceActionItemCollection : IEnumerable<ChoiceActionItem> {
		public int Count { get; set; }
		public ChoiceActionItem this[int index] { get { throw new NotImplementedException(); } set { } }
		public void Clear() { }
		public void AddRange(IEnumerable<ChoiceActionItem> items) { }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public IEnumerator<ChoiceActionItem> GetEnumerator() { throw new NotImplementedException(); }
	}
}
