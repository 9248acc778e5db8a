// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.AboutInfo, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class AboutInfo {
		public static AboutInfo Instance { get; set; }
		public void Init(XafApplication application) { }
		public string AboutInfoString { get; set; }
		public string LogoImageName { get; set; }
	}
}
