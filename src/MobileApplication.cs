/*
 * Hosts an application for mobile clients that works from serialized state rather than live
 * sessions, and it has two main paths. GetClientApplicationModel logs on with builder parameters,
 * builds the client application config and lets event handlers replace it. ProcessRequest takes a
 * nested view-model dictionary from the client and rebuilds its windows, views and current
 * objects. It then restores their state, runs the clicked action and returns the new state. One
 * model manager is shared by all instances through a static lock, and the manager objects made in
 * the constructor are disposed in DisposeCore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.Layout;
using DevExpress.ExpressApp.Mobile.Model;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model.NodeGenerators;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Utils;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Base.General;
using DevExpress.Persistent.Base.ReportsV2;
using DevExpress.Persistent.Validation;
using DevExpress.ExpressApp.Xpo;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

namespace DevExpress.ExpressApp.Mobile {
    [ToolboxBitmap(typeof(MobileApplication), "Resources.Toolbox_MobileApplication.ico")]
    [ToolboxItemFilter("Xaf.Platform.Mobile")]
    public class MobileApplication : XafApplication {
        /// <summary>
        /// Runs once per process before the type is first used, so the mobile master store and the
        /// CompositeView.MaxRecursionDepth value of -1 apply to every instance.
        /// </summary>
        static MobileApplication() {
            ModelMultipleMasterStore.Instance = new MobileModelMultipleMasterStore();
            CompositeView.MaxRecursionDepth = -1;
        }
        /// <summary>
        /// Static lock object that serializes creation of sharedModelManager across all instances
        /// and threads.
        /// </summary>
        private static readonly object sharedAppLocker = new object();
        /// <summary>
        /// Static, so the first instance to create a model manager supplies it to every later
        /// instance in the process.
        /// </summary>
        private static ApplicationModelManager sharedModelManager;
        internal readonly JsonSerializationHelper jsonSerializationHelper = new JsonSerializationHelper();
        /// <summary>
        /// Delay in milliseconds that OnLogonFailed sleeps after a rejected logon; 1000 means one
        /// second, and zero or a negative value turns the delay off.
        /// </summary>
        private int unsuccessfulRequestDelay = 1000;
        private DataStoreManager dataStoreManager;
        private readonly FunctionsManager functionsManager;
        private WindowManager windowManager;
        private Window mainWindow;
        private GlobalModelManager globalModelManager;
        /// <summary>
        /// True only while GetClientApplicationModel is building the config; OnCustomizeLanguage
        /// reads it to pick which handlers run.
        /// </summary>
        private bool clientApplicationCreating;
        private bool showAllNavigationGroupsAsFlatList;
        /// <summary>
        /// Static, so once one instance marks compatibility as checked, the IsCompatibilityChecked
        /// property reports true for all instances.
        /// </summary>
        private static bool isCompatibilityChecked = false;
        /// <summary>
        /// Keyed by script name; registering a name that already exists replaces its script instead
        /// of adding a second one.
        /// </summary>
        private LightDictionary<string, string> startUpScripts = new LightDictionary<string, string>();
        private LightDictionary<string, string> beforeSendRequestScripts = new LightDictionary<string, string>();
        private HashSet<DevExtremeModule> additionalDevExtremeModules = new HashSet<DevExtremeModule>();
        /// <summary>
        /// Creates the managers that DisposeCore later releases and sets this platform's defaults:
        /// the database is never updated from here and controllers are created in optimized mode.
        /// </summary>
        public MobileApplication() {
            AdditionalPhoneGapPlugins = new List<string>();
            dataStoreManager = new DataStoreManager(this);
            functionsManager = new FunctionsManager(this);
            windowManager = new WindowManager(this);
            globalModelManager = new GlobalModelManager();
            // Registered under a name, so a caller can replace this default by registering another
            // script as DisableCORSError.
            RegisterClientScriptOnApplicationStart("DisableCORSError", "AppPlayer.Utils.showError.CORS = false");
            CheckCompatibilityType = CheckCompatibilityType.ModuleInfo; 
			DatabaseUpdateMode = DatabaseUpdateMode.Never;
            OptimizedControllersCreation = true;
        }
        protected override bool IsCompatibilityChecked {
            get { return isCompatibilityChecked; }
            set { isCompatibilityChecked = value; }
        }
        protected override LayoutManager CreateLayoutManagerCore(bool simple) {
            return new MobileLayoutManager();
        }
        /// <summary>
        /// Left empty, so no per-user model differences are loaded on top of the shared model.
        /// </summary>
        protected override void LoadUserDifferences() {
        }
        /// <summary>
        /// Logs on, builds the client config for the given service URL and then passes it through
        /// two events in turn. Each event may swap in a new config, and a null from a handler keeps
        /// the previous one.
        /// </summary>
        public MobileModel.ApplicationConfig GetClientApplicationModel(string serviceUrl) {
            Tracing.Tracer.LogText("Starting Mobile application building.");
            // Builder parameters must be in place before Logon runs, so an overridden
            // SetLogonParametersForUIBuilder fills them here when the security system asks for
            // logon parameters.
            if (SecuritySystem.Instance != null && SecuritySystem.Instance.NeedLogonParameters) {
                SetLogonParametersForUIBuilder(SecuritySystem.LogonParameters);
            }
            try {
                Logon();
            }
            catch (Exception e) {
                // Any logon failure becomes an InvalidOperationException whose message points to
                // the override that must supply valid parameters.
                throw new InvalidOperationException("Ensure that the MobileApplication.SetLogonParametersForUIBuilder method is overridden in your " + GetType().Name + " class and valid logon parameters are specified in it. The current error: " + e.Message);
            }

            // Raised before InitializeLanguage so OnCustomizeLanguage routes language
            // customization to the base class during the build; the finally block clears it even
            // if building throws.
            clientApplicationCreating = true;
            MobileModel.ApplicationConfig result;
            try {
                InitializeLanguage();
                result = new MobileModelBuilder(this).Build(serviceUrl);
                if (CustomizeApplicationConfig != null) {
                    CustomizeApplicationConfigEventArgs args = new CustomizeApplicationConfigEventArgs { ApplicationConfig = result };
                    CustomizeApplicationConfig(this, args);
                    if (args.ApplicationConfig != null) {
                        result = args.ApplicationConfig;
                    }
                }
                // Runs after CustomizeApplicationConfig, so its handlers see the config as that
                // event left it.
                if (ApplicationConfigCustomized != null) {
                    CustomizeApplicationConfigEventArgs args = new CustomizeApplicationConfigEventArgs { ApplicationConfig = result };
                    ApplicationConfigCustomized(this, args);
                    if (args.ApplicationConfig != null) {
                        result = args.ApplicationConfig;
                    }
                }
            }
            finally {
                clientApplicationCreating = false;
            }
            Tracing.Tracer.LogText("Mobile application built.");
            return result;
        }
        protected override SettingsStorage CreateLogonParameterStoreCore() {
            return new SettingsStorageOnCookies(ApplicationName);
        }
        /// <summary>
        /// Default does nothing; override it to fill the logon parameters that
        /// GetClientApplicationModel uses when it builds the UI.
        /// </summary>
        protected virtual void SetLogonParametersForUIBuilder(object logonParameters) {}
        protected override bool IsSharedModel {
            get { return true; }
        }
        /// <summary>
        /// Type info is loaded only while no shared model manager exists, since later instances
        /// reuse the first one's model.
        /// </summary>
        protected override bool CanLoadTypesInfo() {
            return base.CanLoadTypesInfo() && (!IsSharedModel || (sharedModelManager == null));
        }
        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the manager exists,
        /// and the inner test stops a second thread that waited on the lock from building another.
        /// HasMultipleMasters is set before the manager is stored, so other instances never receive
        /// it without that flag.
        /// </summary>
        protected override ApplicationModelManager CreateModelManager(IEnumerable<Type> boModelTypes) {
            if (IsSharedModel) {
                if (sharedModelManager == null) {
                    lock (sharedAppLocker) {
                        if (sharedModelManager == null) {
                            ApplicationModelManager modelManager = base.CreateModelManager(boModelTypes);
                            ((IUnchangeableModelProvider)modelManager).GetUnchangeableModel().HasMultipleMasters = true;
                            sharedModelManager = modelManager;
                        }
                    }
                }
                return sharedModelManager;
            }
            return base.CreateModelManager(boModelTypes);
        }
        protected override ShowViewStrategyBase CreateShowViewStrategy() {
            return new ShowViewStrategy(this);
        }
        /// <summary>
        /// Every property collection source is made to allow both adding and removing items,
        /// whatever the base class chose.
        /// </summary>
        protected override PropertyCollectionSource CreatePropertyCollectionSourceCore(IObjectSpace objectSpace, Type masterObjectType, object masterObject, IMemberInfo memberInfo, CollectionSourceDataAccessMode dataAccessMode, CollectionSourceMode mode) {
            var result = base.CreatePropertyCollectionSourceCore(objectSpace, masterObjectType, masterObject, memberInfo, dataAccessMode, mode);
            result.SetAllowAdd(true);
            result.SetAllowRemove(true);
            return result;
        }
        protected override IFrameTemplate CreateDefaultTemplate(TemplateContext context) {
            return new Templates.MobileFrameTemplateFactory(jsonSerializationHelper).CreateTemplate(context);
        }

        protected override Window CreateWindowCore(TemplateContext context, ICollection<Controller> controllers, bool isMain, bool activateControllersImmediately) {
            var result = new MobileWindow(this, context, controllers, isMain, activateControllersImmediately);
            return result;
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
        Obsolete("Instead, call the Tracing.Initialize method and pass your trace log path to it in the Application_Start method located in the Global.asax.cs (Global.asax.vb) file, before the MobileApplication instance is created.")]
        protected override string GetTraceLogDirectory() {
            return PathHelper.GetApplicationFolder();
        }

        /// <summary>
        /// Returns null when the security system needs no logon parameters; otherwise it returns
        /// the base class's logon popup action.
        /// </summary>
        public PopupWindowShowAction GetLogonAction() {
            if (SecuritySystem.Instance.NeedLogonParameters) {
                return base.CreateLogonAction();
            }
            return null;
        }
        protected internal TemplateContext CalculateContext(TemplateContext context, string viewID) {
            return base.CalculateContext(context, viewID);
        }
        /// <summary>
        /// Walks RootViewModel links into a stack. For {A, RootViewModel: {B, RootViewModel: {}}},
        /// A is pushed and then B, and the empty dictionary stops the walk. Popping therefore
        /// yields B first and A last, so the outermost root is rebuilt before the windows nested on
        /// it.
        /// </summary>
        protected internal static Stack<IDictionary<string, object>> DeserializeViewModels(IDictionary<string, object> viewModel) {
            Stack<IDictionary<string, object>> result = new Stack<IDictionary<string, object>>();
            AddToStack(result, viewModel);
            return result;
        }
        static void AddToStack(Stack<IDictionary<string, object>> windowsStack, IDictionary<string, object> viewModel) {
            windowsStack.Push(viewModel);
            if (viewModel.ContainsKey("RootViewModel")) {
                IDictionary<string, object> rootViewModel = viewModel["RootViewModel"] as IDictionary<string, object>;
                if (rootViewModel != null && rootViewModel.Count > 0) {
                    AddToStack(windowsStack, rootViewModel);
                }
            }
        }

        /// <summary>
        /// Reads state from the last window in the strategy's window list and creates its controls
        /// first if it has no template yet. GlobalModel is added only when the global model holds
        /// at least one value.
        /// </summary>
        protected internal IDictionary<string, object> GetModelsState() {
            Dictionary<string, object> result = new Dictionary<string, object>();
            MobileWindow mobileWindow = ShowViewStrategy.Windows.Last();
            if (mobileWindow.Template == null) {
                mobileWindow.CreateControls();
            }
            MobileWindowTemplate template = (MobileWindowTemplate)mobileWindow.Template;
            result.Add("ViewModel", template.GetViewModelState());
            if (globalModelManager.Values.Count > 0) {
                result.Add("GlobalModel", globalModelManager.Values);
            }
            return result;
        }

        /// <summary>
        /// Exposes the same millisecond delay that OnLogonFailed uses.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal int UnauthorizedRequestDelay {
            get { return unsuccessfulRequestDelay; }
            set { unsuccessfulRequestDelay = value; }
        }
        /// <summary>
        /// Sleeps only when the base handler returns false, the delay is positive, and the
        /// parameters are standard logon parameters with a non-empty user name. A failure with no
        /// user name returns without waiting.
        /// </summary>
        protected override bool OnLogonFailed(object logonParameters, Exception e) {
            bool result = base.OnLogonFailed(logonParameters, e);
            if (!result && unsuccessfulRequestDelay > 0) {
                AuthenticationStandardLogonParameters param = logonParameters as AuthenticationStandardLogonParameters;
                if (param != null && !string.IsNullOrEmpty(param.UserName)) {
                    Thread.Sleep(unsuccessfulRequestDelay);
                }
            }
            return result;
        }
        /// <summary>
        /// Hidden from the designer; it only passes through to the base property.
        /// </summary>
        [Browsable(false)]
        public new int MaxLogonAttemptCount {
            get {
                return base.MaxLogonAttemptCount;
            }
            set {
                base.MaxLogonAttemptCount = value;
            }
        }
        /// <summary>
        /// Rebuilds the client's window stack from the innermost root outward. For each popped view
        /// model it creates or reuses the active window, restores its state and runs any clicked
        /// action, and then it returns the state of the last window. Object spaces opened to load
        /// current objects are kept in a list and disposed in the finally block, even when
        /// processing throws.
        /// </summary>
        public IDictionary<string, object> ProcessRequest(IDictionary<string, object> windowState) {
            Stack<IDictionary<string, object>> viewModels = DeserializeViewModels(windowState);
            bool mainWindowCreated = false;
            List<IDisposable> disposeObjectSpaces = new List<IDisposable>();
            try {
                while (viewModels.Count > 0) {
                    IDictionary<string, object> viewModel = viewModels.Pop();
                    // Only the first popped model finds no active window; later models use the
                    // window that the previous ShowView or action made active.
                    if (ShowViewStrategy.CurrentActiveWindow == null) {
                        ShowViewParameters viewParameters = null;
                        object name;
                        if (viewModel.TryGetValue("name", out name)) {
                            WindowShortcut shortcut = WindowShortcut.FromString((string)name);
                            // A shortcut for the logon detail view rebuilds the logon window
                            // instead of creating the main window.
                            if (SecuritySystem.LogonParameters != null && shortcut.ViewId == FindDetailViewId(SecuritySystem.LogonParameters, null)) {
                                viewParameters = WindowManager.CreateLogonActionShowViewParameters();
                            }
                            else {
                                CreateMainWindow();
                                object currentObject = null;
                                // The view found by the shortcut is treated as an object view so
                                // its class type info can be read.
                                ITypeInfo typeInfo = ((IModelObjectView)FindModelView(shortcut.ViewId)).ModelClass.TypeInfo;
                                // A CurrentObject dictionary is turned back into a persistent
                                // object by its key, using a new object space that is disposed
                                // when the request ends.
                                if (viewModel.ContainsKey("CurrentObject") && viewModel["CurrentObject"] is IDictionary<string, object>) {
                                    IObjectSpace objectSpace = CreateObjectSpace(typeInfo.Type);
                                    disposeObjectSpaces.Add(objectSpace);
                                    currentObject = GlobalModelManager.GetObjectByKey(objectSpace, typeInfo, (IDictionary<string, object>)viewModel["CurrentObject"]);
                                }
                                viewParameters = WindowManager.CreateShowViewParametersFromShortcut(shortcut, currentObject);
                            }
                            ShowViewStrategy.ShowView(viewParameters, new ShowViewSource(null, null));
                        }
                        else {
                            // A view model with no name still needs a main window, but no view is
                            // shown.
                            CreateMainWindow();
                        }
                    }
                    // Main window controls are created once per request, before the first active
                    // window's controls.
                    if (!mainWindowCreated && MainWindow != null) {
                        ((MobileWindow)MainWindow).CreateControls();
                        mainWindowCreated = true;
                    }
                    MobileWindow curWindow = ShowViewStrategy.CurrentActiveWindow;
                    curWindow.CreateControls();
                    ((MobileWindowTemplate)curWindow.Template).RestoreViewModelState(viewModel);
                    FindAndExecuteAction(viewModel);
                }
                return GetModelsState();
            }
            finally {
                // Disposal goes through SafeExecutor for each object space collected during the
                // request.
                SafeExecutor safeExecutor = new SafeExecutor(this);
                foreach (IDisposable disposeObjectSpace in disposeObjectSpaces) {
                    safeExecutor.Dispose(disposeObjectSpace);
                }
                disposeObjectSpaces.Clear();
                disposeObjectSpaces = null;
            }
        }

        /// <summary>
        /// Does nothing unless the model has ClickedActionId. The action is looked up among the
        /// current active window's controllers, and each action kind receives its parameter in its
        /// own form.
        /// </summary>
        void FindAndExecuteAction(IDictionary<string, object> viewModel) {
            MobileWindow window = ShowViewStrategy.CurrentActiveWindow;
            ActionBase action = null;
            if (viewModel.ContainsKey("ClickedActionId")) {
                action = FindAction(window.Controllers.Values, (string)viewModel["ClickedActionId"]);
                object parameterValue = null;
                if (viewModel.ContainsKey("ClickedActionParameter")) {
                    parameterValue = viewModel["ClickedActionParameter"];
                }
                if (action is SingleChoiceAction) {
                    ChoiceActionItem item;
                    var singleChoice = action as SingleChoiceAction;
                    // With no parameter the helper's default item is used; otherwise the parameter
                    // is a dictionary whose idPath entry locates the item.
                    if (parameterValue == null) {
                        SingleChoiceActionHelper helper = new SingleChoiceActionHelper(singleChoice);
                        item = helper.FindDefaultItem();
                    }
                    else {
                        string idPath = (string)((IDictionary<string, object>)parameterValue)["idPath"];
                        item = singleChoice.FindItemByIdPath(idPath);
                    }
                    singleChoice.DoExecute(item);
                }
                // The raw parameter is converted to the action's value type; for example the
                // string "5" becomes the integer 5 when ValueType is Int32.
                if (action is ParametrizedAction) {
                    ((ParametrizedAction)action).DoExecute(Convert.ChangeType(parameterValue, ((ParametrizedAction)action).ValueType));
                }
                if (action is SimpleAction) {
                    ((SimpleAction)action).DoExecute();
                }
                // A popup action does not run directly; it shows a new view built from the action
                // by WindowManager.
                if (action is PopupWindowShowAction) {
                    ShowViewStrategy.ShowView(WindowManager.CreatePopupActionShowViewParameters((PopupWindowShowAction)action), new ShowViewSource(null, null));
                }
                // When no controller owns the id, popup editors inside a detail view are checked,
                // and each editor whose ActionId matches opens its popup.
                if (action == null) {
                    if (window.View is DetailView) {
                        foreach (IPopupWindowShowActionEditor editor in ((DetailView)window.View).Items
                            .Where(item => item is IPopupWindowShowActionEditor)) {
                            if (editor.ActionId == (string)viewModel["ClickedActionId"]) {
                                editor.ShowPopupWindow();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses a file store named Model in the application folder, and falls back to the base
        /// store when the folder path is null or empty.
        /// </summary>
        protected override ModelDifferenceStore CreateModelDifferenceStoreCore() {
            string srcLocation = DevExpress.Persistent.Base.PathHelper.GetApplicationFolder();
            if (!string.IsNullOrEmpty(srcLocation)) {
                return new FileModelStore(srcLocation, "Model");
            }
            return base.CreateModelDifferenceStoreCore();
        }

        /// <summary>
        /// Moves the first XPObjectSpaceProvider to the front and keeps the rest in order: [A, X,
        /// B] becomes [X, A, B]. A list with no such provider is unchanged.
        /// </summary>
        protected internal static void SortXPObjectSpaceProviderIsFirst(List<IObjectSpaceProvider> providers) {
            var xpProvider = providers.Where(provider => provider is XPObjectSpaceProvider).FirstOrDefault();
            if (xpProvider != null) {
                providers.Remove(xpProvider);
                providers.Insert(0, xpProvider);
            }
        }
        /// <summary>
        /// The reordering runs after the base check on every call.
        /// </summary>
        protected override void CheckCompatibilityCore() {
            base.CheckCompatibilityCore();
            SortXPObjectSpaceProviderIsFirst(objectSpaceProviders);
        }
        /// <summary>
        /// Returns the first action whose Id matches, in controller order and then action order, or
        /// null when none matches.
        /// </summary>
        public static ActionBase FindAction(IEnumerable<Controller> controllers, string actionId) {
            foreach (Controller controller in controllers) {
                foreach (ActionBase action in controller.Actions) {
                    if (action.Id == actionId) {
                        return action;
                    }
                }
            }
            return null;
        }
        protected override LogonController CreateLogonController() {
            return CreateController<MobileLogonController>();
        }
        /// <summary>
        /// Adds three mobile controllers after the base logon window controllers.
        /// </summary>
        protected override List<Controller> CreateLogonWindowControllers() {
            List<Controller> controllers = base.CreateLogonWindowControllers();
            controllers.Add(new MobileCloseWindowController());
            controllers.Add(new MobileWindowTemplateController());
            controllers.Add(new MobileCurrentObjectParameterController());
            return controllers;
        }
        /// <summary>
        /// Once setup is complete the shared model no longer collects custom members, which affects
        /// every instance that shares it.
        /// </summary>
        protected override void OnSetupComplete() {
            base.OnSetupComplete();
            EnsureShowViewStrategy();
            InitializeLanguage();

            if (sharedModelManager != null) {
                sharedModelManager.NeedCollectCustomMembersFromModel = false;
            }
        }
        /// <summary>
        /// Nested object spaces are never used, whatever the frame, target window or type.
        /// </summary>
        protected override bool UseNestedObjectSpace(Frame sourceFrame, TargetWindow targetWindow, Type objectType) {
            return false;
        }
        /// <summary>
        /// The logoff events and the security logoff run only if the user is still logged on after
        /// the base LogOff.
        /// </summary>
        public override void LogOff() {
            base.LogOff();
            if (IsLoggedOn) {
                LoggingOffEventArgs args = new LoggingOffEventArgs(SecuritySystem.LogonParameters, false);
                OnLoggingOff(args);
                Security.Logoff();
                OnLoggedOff();
            }
        }
        /// <summary>
        /// Each call creates a new main window, replaces the stored one and appends it to the
        /// strategy's window list.
        /// </summary>
        public Window CreateMainWindow() {
            mainWindow = CreateWindow(TemplateContext.ApplicationWindow, null, true, true);
            ShowViewStrategy.Windows.Add((MobileWindow)mainWindow);
            return mainWindow;
        }
        /// <summary>
        /// Only traces the exception; override this method to react to it in other ways.
        /// </summary>
        public virtual void HandleException(Exception exception) {
            Tracing.Tracer.LogError(exception);
        }
        /// <summary>
        /// Handlers may replace the document; a null document from a handler keeps the current one.
        /// </summary>
        internal XDocument RaiseCustomizePhoneGapConfig(XDocument phoneGapConfig) {
            XDocument result = phoneGapConfig;
            if (CustomizePhoneGapConfig != null) {
                CustomizePhoneGapConfigEventArgs args = new CustomizePhoneGapConfigEventArgs { PhoneGapConfig = result };
                CustomizePhoneGapConfig(this, args);
                if (args.PhoneGapConfig != null) result = args.PhoneGapConfig;
            }
            return result;
        }
        /// <summary>
        /// Lets handlers rewrite a named resource's bytes; null contents keep the original bytes.
        /// </summary>
        internal byte[] RaiseModifyMobileResource(string name, byte[] contents) {
            byte[] result = contents;
            if (ModifyMobileResource != null) {
                ModifyMobileResourceEventArgs args = new ModifyMobileResourceEventArgs { Name = name, Contents = contents };
                ModifyMobileResource(this, args);
                if (args.Contents != null) result = args.Contents;
            }
            return result;
        }
        /// <summary>
        /// Starts from an empty mapping, so with no handlers the result is empty rather than null.
        /// </summary>
        internal Dictionary<string, string> RaiseCustomizeResourcesHandlerFileDownloaderMappings() {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (CustomizeResourcesHandlerFileDownloaderMappings != null) {
                ResourcesHandlerFileDownloaderMappingsEventArgs args = new ResourcesHandlerFileDownloaderMappingsEventArgs { Mappings = result };
                CustomizeResourcesHandlerFileDownloaderMappings(this, args);
                if (args.Mappings != null) result = args.Mappings;
            }
            return result;
        }
        public void RegisterClientScriptOnApplicationStart(string scriptName, string script) {
            startUpScripts[scriptName] = script;
        }
        public void RegisterClientScriptBeforeSendRequest(string scriptName, string script) {
            beforeSendRequestScripts[scriptName] = script;
        }
        protected internal IDictionary<string, string> ClientScriptsOnApplicationStart {
            get {
                return startUpScripts;
            }
        }
        protected internal IDictionary<string, string> ClientScriptsBeforeSendRequest {
            get {
                return beforeSendRequestScripts;
            }
        }
        [Browsable(false)]
        public DataStoreManager DataStoreManager {
            get { return dataStoreManager; }
        }
        [Browsable(false)]
        public FunctionsManager FunctionsManager {
            get { return functionsManager; }
        }
        [Browsable(false)]
        public WindowManager WindowManager {
            get { return windowManager; }
        }
        /// <summary>
        /// Returns the window stored by CreateMainWindow, or null before the first call.
        /// </summary>
        public override Window MainWindow {
            get { return mainWindow; }
        }
        /// <summary>
        /// Casts the base strategy to the mobile type that the request code relies on for Windows
        /// and CurrentActiveWindow.
        /// </summary>
        [Browsable(false)]
        public new ShowViewStrategy ShowViewStrategy {
            get { return (ShowViewStrategy)base.ShowViewStrategy; }
            set { base.ShowViewStrategy = (ShowViewStrategyBase)value; }
        }
        [Browsable(false)]
        public GlobalModelManager GlobalModelManager {
            get { return globalModelManager; }
        }
        [Browsable(false)]
        public HashSet<DevExtremeModule> AdditionalDevExtremeModules {
            get { return additionalDevExtremeModules; }
            protected set { additionalDevExtremeModules = value; }
        }
        [Browsable(false)]
        public bool ClientApplicationCreating {
            get { return clientApplicationCreating; }
            protected set { clientApplicationCreating = value; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowAllNavigationGroupsAsFlatList {
            get { return showAllNavigationGroupsAsFlatList; }
            protected set { showAllNavigationGroupsAsFlatList = value; }
        }
        [Browsable(false)]
        public List<string> AdditionalPhoneGapPlugins {
            get;
            private set;
        }
        public new event EventHandler<CustomizeApplicationConfigEventArgs> CustomizeApplicationConfig;
        public event EventHandler<CustomizePhoneGapConfigEventArgs> CustomizePhoneGapConfig;
        public event EventHandler<ModifyMobileResourceEventArgs> ModifyMobileResource;
        public event EventHandler<ResourcesHandlerFileDownloaderMappingsEventArgs> CustomizeResourcesHandlerFileDownloaderMappings;
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event EventHandler<CustomizeLanguageEventArgs> InternalCustomizeLanguage;
        /// <summary>
        /// While the client config is being built, the base handling runs. At other times only
        /// InternalCustomizeLanguage handlers are called, and nothing happens when there are none.
        /// </summary>
        protected override void OnCustomizeLanguage(CustomizeLanguageEventArgs args) {
            if(ClientApplicationCreating) {
                base.OnCustomizeLanguage(args);
                return;
            }
            if (InternalCustomizeLanguage != null) {
                InternalCustomizeLanguage(this, args);
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event EventHandler<CustomizeApplicationConfigEventArgs> ApplicationConfigCustomized;
        /// <summary>
        /// Disposes the window manager, main window and data store manager through SafeExecutor
        /// after base cleanup, and nulls each field so a repeated call skips it.
        /// </summary>
        protected override void DisposeCore() {
            base.DisposeCore();
            SafeExecutor executor = new SafeExecutor(this);
            if (windowManager != null) {
                executor.Dispose(windowManager);
                windowManager = null;
            }
            if(mainWindow != null) {
                executor.Dispose(mainWindow);
                mainWindow = null;
            }
            if (dataStoreManager != null) {
                executor.Dispose(dataStoreManager);
                dataStoreManager = null;
            }
        }
    }
}
