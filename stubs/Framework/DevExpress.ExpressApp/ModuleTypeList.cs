// Stand-in for the application framework: DevExpress.ExpressApp.ModuleTypeList, the types of the modules a module requires.
namespace DevExpress.ExpressApp {
	public class ModuleTypeList : IEnumerable<Type> {
		readonly List<Type> types;
		public ModuleTypeList(params Type[] types) { this.types = types.ToList(); }
		public IEnumerator<Type> GetEnumerator() { return types.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
