// Stand-in for the application framework: DevExpress.ExpressApp.Security.SecurityModule, only the members the module calls.
namespace DevExpress.ExpressApp.Security {
	public class SecurityModule : ModuleBase {
		protected override ModuleTypeList GetRequiredModuleTypesCore() { return new ModuleTypeList(); }
		protected override IEnumerable<Type> GetDeclaredControllerTypes() { return Type.EmptyTypes; }
		protected override IEnumerable<Type> GetRegularTypes() { return Type.EmptyTypes; }
		public override IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) { return ModuleUpdater.EmptyModuleUpdaters; }
	}
}
