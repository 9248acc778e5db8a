/*
 * Shows each requested view in a new mobile window and keeps every shown window in a list. That
 * list supplies the current active window and drives disposal. ShowViewCore builds the window
 * through CreateWindow and then registers it with ShowWindow; CreateWindow alone does not track
 * it. Disposing the strategy disposes the tracked windows newest first and empties the list.
 */
using DevExpress.ExpressApp.Actions;
using System.Collections.Generic;
using System;
using DevExpress.ExpressApp.Model;
using System.Linq;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Mobile {
    public class ShowViewStrategy : ShowViewStrategyBase {
        /// <summary>
        /// Windows in the order ShowWindow added them; closed windows remain in the list.
        /// </summary>
        private List<MobileWindow> windows = new List<MobileWindow>();

        #region ShowViewStrategyBase Members
        public ShowViewStrategy(XafApplication application) : base(application) { }

        private void ShowViewInMobileWindow(ShowViewParameters parameters) {
            MobileWindow mobileWindow = CreateWindow(parameters);
            ShowWindow(mobileWindow);
        }
        protected override void ShowViewCore(ShowViewParameters parameters, ShowViewSource showViewSource) {
            ShowViewInMobileWindow(parameters);
        }

        protected override void ShowViewFromCommonView(ShowViewParameters parameters, ShowViewSource showViewSource) {
            throw new NotImplementedException();
        }

        protected override void ShowViewFromLookupView(ShowViewParameters parameters, ShowViewSource showViewSource) {
            throw new NotImplementedException();
        }

        protected override void ShowViewFromNestedView(ShowViewParameters parameters, ShowViewSource showViewSource) {
            throw new NotImplementedException();
        }

        protected override void ShowViewInCurrentWindow(ShowViewParameters parameters, ShowViewSource showViewSource) {
            throw new NotImplementedException();
        }

        protected override void ShowViewInModalWindow(ShowViewParameters parameters, ShowViewSource sourceFrame) {
            throw new NotImplementedException();
        }

        protected override Window ShowViewInNewWindow(ShowViewParameters parameters, ShowViewSource showViewSource) {
            throw new NotImplementedException();
        }

        protected override void ShowViewInPopupWindowCore(View view, Action okDelegate, Action cancelDelegate, string okButtonCaption, string cancelButtonCaption) {
            throw new NotImplementedException();
        }
        public MobileWindow CreateWindow(ShowViewParameters parameters) {
            // Application must be a MobileApplication returning a MobileWindow, or the casts
            // throw. The window gets the context that MobileApplication computes from the
            // parameters, the requested controllers and the created view. SetView then attaches
            // that same view to the frame.
            MobileWindow mobileWindow = (MobileWindow)Application.CreateWindow(
                ((MobileApplication)Application).CalculateContext(parameters.Context, null),
                                parameters.Controllers.ToArray(),
                                parameters.CreateAllControllers,
                                false,
                                parameters.CreatedView);
            ((Frame)mobileWindow).SetView(parameters.CreatedView);
            return mobileWindow;
        }

        public MobileWindow CurrentActiveWindow {
            // The latest-added window that is not closed, or null when the list is empty or every
            // window is closed.
            get { return windows.Where((window) => !window.IsClosed).LastOrDefault(); }
        }

        public List<MobileWindow> Windows {
            get { return windows; }
        }

        public override void Dispose() {
            base.Dispose();
            // Windows are disposed newest first through a SafeExecutor, iterating over a copy of
            // the list. The list is cleared afterwards.
            SafeExecutor disposeExecutor = new SafeExecutor(this);
            MobileWindow[] mobileWindows = windows.ToArray();
            for (int i = mobileWindows.Length - 1; i >= 0; i--) {
                disposeExecutor.Dispose(mobileWindows[i]);
            }
            windows.Clear();
        }

        protected override void ShowMessageCore(MessageOptions options) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only records the window here; CurrentActiveWindow and Dispose both read this list.
        /// </summary>
        public void ShowWindow(MobileWindow mobileWindow) {
            windows.Add(mobileWindow);
        }

        #endregion
    }
}
