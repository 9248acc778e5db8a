// Stand-in for the application framework: DevExpress.ExpressApp.Utils.SettingsStorage, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class SettingsStorage {
	}
}
