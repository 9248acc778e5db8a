namespace DevExpress.ExpressApp.Mobile.SystemModule {
    using DevExpress.ExpressApp.Mobile.MobileModel;

    /// <summary>
    /// A controller that adds some static properties to the GlobalModelManager part of the Mobile Client View-Model Format (application-wide data).
    /// </summary>
    public class MobileGlobalModelManagerController : WindowController {
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileGlobalModelManagerController"/> class that targets the main window.
        /// </summary>
        public MobileGlobalModelManagerController() {
            TargetWindowType = WindowType.Main;
        }
        protected override void OnActivated() {
            base.OnActivated();
            GlobalModelManager globalModelManager = ((MobileApplication)Application).GlobalModelManager;
            globalModelManager.RegisterProperty(new ModelProperty { Name = "ServiceUrl", Persistent = true, Type = "string" });
            globalModelManager.RegisterProperty(new ModelProperty { Name = "authenticated", Persistent = true, Type = "boolean" });
            globalModelManager.RegisterProperty(new ModelProperty { Name = "Authorization", Persistent = true, Type = "string" });
            globalModelManager.RegisterProperty(new ModelProperty { Name = "refreshViewOnLoad", Type = "boolean" });
        }
    }
}
