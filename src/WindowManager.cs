/*
 * Builds every window of the mobile client while the client application is being created.
 * CreateWindows makes a logon window if security needs logon parameters. For each mobile-visible,
 * non-dashboard view it then makes one View-mode and one Edit-mode window. Windows are stored by
 * their view shortcut: the first window per shortcut is kept and has its controls created, and
 * later ones are queued for disposal. A second cache maps "viewId$Mode" keys to window ids, so
 * repeated requests reuse one window. Windows made through application.CreateWindow register
 * themselves once their template view changes.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;
using System;
using System.Linq;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates.ActionContainers;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Mobile.SystemModule;

namespace DevExpress.ExpressApp.Mobile {
    public class WindowManager : IDisposable {
        private MobileApplication application;
        private MobileWindow loginWindow;
        /// <summary>
        /// Window id (view shortcut) to the kept window.
        /// </summary>
        private Dictionary<string, MobileWindow> createdWindows = new Dictionary<string, MobileWindow>();
        /// <summary>
        /// Windows that lost to an already registered window with the same id. They are released in
        /// Dispose.
        /// </summary>
        private List<IDisposable> objectsToDispose = new List<IDisposable>();
        /// <summary>
        /// Maps a WindowShortcut string to the id of the window created for it.
        /// </summary>
        private Dictionary<string, string> createdWindowsId = new Dictionary<string, string>();

        public const string RootViewModelKey = "RootViewModel";

        public WindowManager(MobileApplication application) {
            this.application = application;
        }

        public Window CreateWindow(TemplateContext context, ICollection<Controller> controllers, bool createAllControllers, bool isMain, View view) {
            var window = (MobileWindow)application.CreateWindow(context, controllers, createAllControllers, isMain, view);
            // The window is registered later, when its template view changes, because registration
            // needs the view to build the id.
            window.TemplateViewChanged += Window_TemplateViewChanged;
            
            return window;
        }

        private void Window_TemplateViewChanged(object sender, EventArgs e) {
            var window = (MobileWindow)sender;
            // Unsubscribing first means each window is registered at most once, however often the
            // event fires.
            window.TemplateViewChanged -= Window_TemplateViewChanged;
            if (window.Template != null) {
                AddToCreatedWindows(window);
            }
        }

        /// <summary>
        /// The key for a view "V" in Edit mode is "V$Edit". A second call with the same view and
        /// mode returns the cached id without building another window.
        /// </summary>
        public string CreateWindow(DevExpress.ExpressApp.Model.IModelView modelView, ViewEditMode viewEditMode) {
            var windowShortcut = new WindowShortcut(modelView.Id, viewEditMode).ToString();
            string windowId;
            if (!createdWindowsId.TryGetValue(windowShortcut, out windowId)) {
                windowId = CreateWindow(CreateShowViewParameters(modelView, viewEditMode)).Id;
                createdWindowsId[windowShortcut] = windowId;
            }
            return windowId;
        }
        /// <summary>
        /// The id is the view shortcut. If a window with that id already exists, the new one is not
        /// added or rendered but queued for disposal. The returned id then refers to the earlier
        /// window.
        /// </summary>
        private string AddToCreatedWindows(MobileWindow window) {
            var windowId = window.View.CreateViewShortcut();
            window.Id = windowId;
            if (!createdWindows.ContainsKey(windowId)) {
                createdWindows.Add(window.Id, window);
                window.CreateControls();
                Tracing.Tracer.LogText("{0} window created successfully.", windowId);
            } else {
                objectsToDispose.Add(window);
            }
            return windowId;
        }
        /// <summary>
        /// Only allowed while the client application is being built.
        /// </summary>
        public MobileWindow CreateWindow(ShowViewParameters parameters) {
            if (!application.ClientApplicationCreating)
                throw new InvalidOperationException("WindowManager.CreateWindow used only for building mobile application. Use XafApplication.CreateWindow() to create windows in runtime");
            var window = (MobileWindow)application.ShowViewStrategy.CreateWindow(parameters);
            var windowId = AddToCreatedWindows(window);
            // Returns the stored window, which is the earlier one when the new window duplicated
            // an existing id.
            return createdWindows[windowId];
        }
        /// <param name="currentObject">used only to specify currentObject on detailview shortcut navigation</param>
        public ShowViewParameters CreateShowViewParameters(IModelView modelView, ViewEditMode viewEditMode, object currentObject = null) {
            if (modelView is IModelListView)
                return CreateListShowViewParameters((IModelListView)modelView);
            if (modelView is IModelDetailView)
                return CreateDetailShowViewParameters((IModelDetailView)modelView, viewEditMode, currentObject: currentObject);
            return null;
        }
        public ShowViewParameters CreateShowViewParametersFromShortcut(WindowShortcut windowShortcut, object currentObject = null) {
            IModelView modelView = application.FindModelView(windowShortcut.ViewId);
            return CreateShowViewParameters(modelView, windowShortcut.ViewEditMode, currentObject);
        }
        /// <summary>
        /// Without a given collection source, a new object space and collection source are created
        /// for the view's class. The isRoot flag passed on is false only for a
        /// PropertyCollectionSource.
        /// </summary>
        ShowViewParameters CreateListShowViewParameters(IModelListView modelView, CollectionSourceBase collectionSource = null) {
            if (collectionSource == null) {
                collectionSource = application.CreateCollectionSource(application.CreateObjectSpace(), modelView.ModelClass.TypeInfo.Type, modelView.Id, modelView.DataAccessMode, application.DefaultCollectionSourceMode);
            }
            View view = application.CreateListView(modelView, collectionSource, !(collectionSource is PropertyCollectionSource));
            ShowViewParameters result = new ShowViewParameters(view);
            return result;
        }

        /// <summary>
        /// currentObject is brought into the new object space through GetObject before the detail
        /// view is created.
        /// </summary>
        ShowViewParameters CreateDetailShowViewParameters(IModelDetailView modelView, ViewEditMode viewEditMode, bool isRoot = true, object currentObject = null) {
            IObjectSpace objectSpace = application.CreateObjectSpace(modelView.ModelClass.TypeInfo.Type);
            DetailView view = application.CreateDetailView(objectSpace, modelView, isRoot, objectSpace.GetObject(currentObject));
            view.ViewEditMode = viewEditMode;
            return new ShowViewParameters(view) { Context = TemplateContext.ApplicationWindow };
        }
        /// <summary>
        /// Returns null when the action supplies no view. Detail views are forced into Edit mode.
        /// The dialog controller and each controller it holds are added to the window.
        /// </summary>
        public ShowViewParameters CreatePopupActionShowViewParameters(PopupWindowShowAction action) {
            CustomizePopupWindowParamsEventArgs e = action.GetPopupWindowParams();
            if (e.View == null) {
                return null;
            }
            if (e.View is DetailView) {
                ((DetailView)e.View).ViewEditMode = ViewEditMode.Edit;
            }
            ShowViewParameters result = new ShowViewParameters(e.View);
            result.Context = application.CalculateContext(e.Context, e.View.Id);
            result.Controllers.Add(e.DialogController);

            result.Controllers.AddRange(e.DialogController.Controllers);
            return result;
        }
        public ShowViewParameters CreateLogonActionShowViewParameters() {
            var action = application.GetLogonAction();
            var result = CreatePopupActionShowViewParameters(action);
            // The logon window gets only the controllers added above, not the full set.
            result.CreateAllControllers = false;
            return result;
        }

        public ICollection<MobileWindow> CreateWindows() {
            // The logon window is created first, so the loop can skip the view it uses.
            if (SecuritySystem.Instance != null && SecuritySystem.Instance.NeedLogonParameters) {
                var logonParameters = CreateLogonActionShowViewParameters();
                this.loginWindow = CreateWindow(logonParameters);
            }
            foreach (var viewPair in application.Model.Views) {
                if (((IModelViewMobile)viewPair).MobileVisible) {
                    if (loginWindow == null || viewPair.Id != loginWindow.View.Id) {
                        if (!(viewPair is IModelDashboardView)) {
                            CreateWindow(viewPair, ViewEditMode.View);
                            CreateWindow(viewPair, ViewEditMode.Edit);
                        }
                    }
                }
            }
            // This is the live value collection of the dictionary, not a copy.
            return createdWindows.Values;
        }

        /// <summary>
        /// Provides a predefined string value to be bound (Razor or binding expression) to the object property.
        /// </summary>
        /// <param name="propertyName">Model object property name.</param>
        public static string BindToDataProperty(string propertyName) {
            // For example, "Name" gives "$data.Name". View-model bindings use "$model." instead.
            return "$data." + propertyName;
        }

        /// <summary>
        /// Objects are disposed in this order: duplicate windows, registered windows in reverse
        /// enumeration order, then the logon window. Failures go through the SafeExecutor, whose
        /// ThrowExceptionIfAny runs only after every object has been attempted.
        /// </summary>
        public void Dispose() {
            var safeExecutor = new SafeExecutor(this);
            // Iterates a copy, so the list can be cleared afterwards without touching the loop.
            foreach (IDisposable obj in new List<IDisposable>(objectsToDispose)) {
                safeExecutor.Dispose(obj);
            }
            objectsToDispose.Clear();
            MobileWindow[] windows = createdWindows.Values.ToArray();
            for (int i = windows.Length - 1; i >= 0; i--) {
                safeExecutor.Dispose(windows[i]);
            }
            createdWindows.Clear();
            if (loginWindow != null) {
                safeExecutor.Dispose(loginWindow);
                loginWindow = null;
            }
            safeExecutor.ThrowExceptionIfAny();
        }
        public MobileWindow LoginWindow {
            get { return loginWindow; }
        }
        public Dictionary<string, MobileWindow> CreatedWindows {
            get { return createdWindows; }
        }
    }
}
