// Stand-in for the application framework: DevExpress.ExpressApp.ModuleList, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class ModuleList : IEnumerable<ModuleBase> {
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public IEnumerator<ModuleBase> GetEnumerator() { throw new NotImplementedException(); }
	}
}
