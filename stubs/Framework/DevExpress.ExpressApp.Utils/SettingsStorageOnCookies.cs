// Stand-in for the application framework: DevExpress.ExpressApp.Utils.SettingsStorageOnCookies, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class SettingsStorageOnCookies : SettingsStorage {
		public SettingsStorageOnCookies(string name) { }
	}
}
