/*
 * A Window subclass that builds its template's controls on demand, passes an Id on to the template
 * and tracks closing. Most members cast Template to MobileWindowTemplate and delegate to it, so
 * they fail if the template is missing or of another type. Id may be set before the template
 * exists; the value is kept and pushed to the template once TemplateChanged fires.
 */
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.Persistent.Base;
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile {
    public class MobileWindow : Window {

        private bool isClosed;
        private string id;
        public MobileWindow(XafApplication application, TemplateContext context, ICollection<Controller> controllers, bool isMain, bool activateControllersImmediately)
            : base(application, context, controllers, isMain, activateControllersImmediately) {
        }

        /// <summary>
        /// Creates the template first if there is none, so this works before any template is
        /// assigned. The controls themselves come from the template.
        /// </summary>
        public Object CreateControls() {
            if(Template == null) {
                CreateTemplate();
            }
            return ((MobileWindowTemplate)Template).CreateControls();
        }

        /// <summary>
        /// Unsubscribes itself before copying Id, so a later template replacement does not get the
        /// Id through this handler.
        /// </summary>
        private void MobileWindow_TemplateChanged(object sender, EventArgs e) {
            TemplateChanged -= new EventHandler(MobileWindow_TemplateChanged);
            SetTemplateId();
        }

        private void SetTemplateId() {
            ((MobileWindowTemplate)Template).Id = Id;
        }

        /// <summary>
        /// Marks the window closed and raises Closed before base.Close runs, so handlers already
        /// see IsClosed true. isClosed is never reset, even if the base call returns false.
        /// </summary>
        public override bool Close(bool isForceRefresh) {
            isClosed = true;
            if(Closed != null) {
                Closed.Invoke(this, EventArgs.Empty);
            }
            return base.Close(isForceRefresh);
        }

        /// <summary>
        /// Needs an existing MobileWindowTemplate; it fails if Template is null or of another type.
        /// </summary>
        public ViewModelManager ViewModelManager {
            get { return ((MobileWindowTemplate)Template).ViewModelManager; }
        }

        public string Id {
            get { return id; }
            set {
                this.id = value;
                if(Template != null) {
                    SetTemplateId();
                }
                else {
                    // With no template yet, the Id is applied when TemplateChanged fires. Each
                    // such set adds another subscription.
                    TemplateChanged += new EventHandler(MobileWindow_TemplateChanged);
                }
            }
        }

        public bool IsClosed {
            get { return isClosed; }
        }

        public event EventHandler<EventArgs> Closed;

        /// <summary>
        /// These obsolete wrappers forward to the template and need it to exist.
        /// </summary>
        [Obsolete("Use MobileWindowTemplate.RegisterClientScriptOnLoad instead.")]
        public void RegisterClientScriptOnLoad(string scriptName, string script) {
            ((MobileWindowTemplate)Template).RegisterClientScriptOnLoad(scriptName, script);
        }
        [Obsolete("Use MobileWindowTemplate.RegisterClientScriptOnShow instead.")]
        public void RegisterClientScriptOnShow(string scriptName, string script) {
            ((MobileWindowTemplate)Template).RegisterClientScriptOnShow(scriptName, script);
        }
        [Obsolete("Use MobileWindowTemplate.RegisterClientScriptOnHide instead.")]
        public void RegisterClientScriptOnHide(string scriptName, string script) {
            ((MobileWindowTemplate)Template).RegisterClientScriptOnHide(scriptName, script);
        }
        [Obsolete("Use MobileWindowTemplate.RegisterClientScriptOnDispose instead.")]
        public void RegisterClientScriptOnDispose(string scriptName, string script) {
            ((MobileWindowTemplate)Template).RegisterClientScriptOnDispose(scriptName, script);
        }
    }
}
