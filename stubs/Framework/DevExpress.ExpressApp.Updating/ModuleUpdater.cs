// Stand-in for the application framework: DevExpress.ExpressApp.Updating.ModuleUpdater, only the members the module calls.
namespace DevExpress.ExpressApp.Updating {
	public class ModuleUpdater {
		public static IEnumerable<ModuleUpdater> EmptyModuleUpdaters { get; set; }
	}
}
