/*
 * Fills the About detail view for AboutInfo objects. On activation the AboutInfo singleton is
 * initialized with the current application, and its text and logo image name are copied into the
 * view's AboutText and Logo items.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    using System.Security.Principal;
    using global::DevExpress.ExpressApp;
    using global::DevExpress.ExpressApp.Actions;
    using global::DevExpress.ExpressApp.Editors;
    using global::DevExpress.ExpressApp.Mobile.Editors;
    using global::DevExpress.ExpressApp.Mobile.Model;
    using global::DevExpress.ExpressApp.Model;
    using global::DevExpress.ExpressApp.SystemModule;
    using global::DevExpress.Xpo;
    using global::DevExpress.ExpressApp.Localization;
    using DevExpress.ExpressApp.Security;
    using DevExpress.ExpressApp.Xpo;

    public class MobileAboutInfoController : ViewController<DetailView> {
        public MobileAboutInfoController() {
            TargetObjectType = typeof(AboutInfo);
        }
        protected override void OnActivated() {
            base.OnActivated();
            AboutInfo.Instance.Init(Application);
            // FindItem combined with as and a null check skips an item that is missing or of
            // another type, so views without these items still activate.
            StaticText staticText = View.FindItem("AboutText") as StaticText;
            if(staticText != null) {
                staticText.Text = AboutInfo.Instance.AboutInfoString;
            }
            StaticImage staticImage = View.FindItem("Logo") as StaticImage;
            if(staticImage != null) {
                staticImage.ImageName = AboutInfo.Instance.LogoImageName;
            }
        }
    }
}
