// Stand-in for the application framework: DevExpress.ExpressApp.ModuleList, an application's modules (after Setup, with the modules they require first).
namespace DevExpress.ExpressApp {
	public class ModuleList : IEnumerable<ModuleBase> {
		readonly List<ModuleBase> modules = new List<ModuleBase>();
		public void Add(ModuleBase module) { modules.Add(module); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public IEnumerator<ModuleBase> GetEnumerator() { return modules.ToList().GetEnumerator(); }
		// Each module after the modules it requires (made from their types when the list does not hold one yet).
		internal void AddRequiredModules() {
			List<ModuleBase> ordered = new List<ModuleBase>();
			foreach(ModuleBase module in modules.ToList()) {
				AddWithRequired(module, ordered);
			}
			modules.Clear();
			modules.AddRange(ordered);
		}
		void AddWithRequired(ModuleBase module, List<ModuleBase> ordered) {
			if(ordered.Contains(module)) {
				return;
			}
			foreach(Type requiredType in module.RequiredModuleTypes) {
				ModuleBase required = ordered.FirstOrDefault(m => m.GetType() == requiredType) ?? modules.FirstOrDefault(m => m.GetType() == requiredType) ?? (ModuleBase)Activator.CreateInstance(requiredType);
				AddWithRequired(required, ordered);
			}
			ordered.Add(module);
		}
	}
}
