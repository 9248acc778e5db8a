// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.AboutInfo, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// What an about view shows: the application's title and logo from its model.
	public class AboutInfo {
		public static AboutInfo Instance { get; } = new AboutInfo();
		public void Init(XafApplication application) {
			AboutInfoString = application.Model.Title;
			LogoImageName = application.Model.Logo;
		}
		public string AboutInfoString { get; private set; }
		public string LogoImageName { get; private set; }
	}
}
