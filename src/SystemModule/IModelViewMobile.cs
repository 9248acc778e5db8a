/*
 * Model extension flag for whether a view is visible on mobile; it is off by default.
 */
using System.ComponentModel;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public interface IModelViewMobile {
        [DefaultValue(false)]
        bool MobileVisible { get; set; }
    }
}
