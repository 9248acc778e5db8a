/*
 * Adapts the link action for the mobile client. Changes are committed automatically, and an empty
 * lookup-mode list view is built when there is no master object. While the client application is
 * being generated, a navigation script is attached to LinkAction that opens a prepared popup
 * window with the link list's data source URL.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    using DevExpress.ExpressApp.SystemModule;
    using DevExpress.ExpressApp.Templates;
    using DevExpress.ExpressApp.Mobile.Templates;
    using DevExpress.ExpressApp.Mobile.Editors;
    using DevExpress.ExpressApp.Actions;

    public class MobileLinkUnlinkController : LinkUnlinkController {
        public MobileLinkUnlinkController() {
            AutoCommit = true;
        }
        protected override ListView CreateLinkViewCore() {
            // With a lookup helper but no master object, an empty list view of MasterObjectType is
            // created and its collection source is switched to lookup mode. Otherwise the base
            // view is used.
            if(LookUpEditorHelper != null && MasterObject == null ) {
                var editor = LookUpEditorHelper.CreateEmptyListView(MasterObjectType);
                SetLookupMode(editor.CollectionSource as LookupEditPropertyCollectionSource);
                return editor;
            }
            return base.CreateLinkViewCore();
        }

        protected override void OnViewControlsCreated() {
            base.OnViewControlsCreated();
            var application = (MobileApplication)Application;
            // Nothing is registered unless ClientApplicationCreating is true.
            if(application.ClientApplicationCreating) {
                var parameters = application.WindowManager.CreatePopupActionShowViewParameters(LinkAction);
                var collectionSourceBase = ((ListView)parameters.CreatedView).CollectionSource;
                var collectionSource = collectionSourceBase as PropertyCollectionSource;
                if(null != collectionSource) {
                    var viewModelManager = ((MobileWindow)Frame).ViewModelManager;
                    string rootViewModelInModel = viewModelManager.BindToModel("RootViewModel.CurrentObject");
                    string dataSource = MobileListEditorsHelper.CalculatePropertyDataSourceUrl(collectionSource, viewModelManager, rootViewModelInModel);
                    if(parameters != null) {
                        var windowId = application.WindowManager.CreateWindow(parameters).Id;
                        // The script is registered under a fixed key. It passes the popup window
                        // id, the action's root view-model parameter and the computed data source
                        // URL to navigateToView. Doubled braces become literal braces after
                        // string.Format.
                        LinkAction.RegisterClientScriptOnExecute("NavigateToViewScript",
                            string.Format(@"$functions.navigateToView('{0}', 
                                {{ 
                                    RootViewModel: {1}, 
                                    DataSourceUrl: {2}

                                }});", windowId, FunctionsManager.GetRootViewModelParameterString(LinkAction.Id, "actionParameter"), dataSource));
                    }
                }
            }
        }
    }
}
