/*
 * Model extension that adds mobile display format and edit mask strings to member view items.
 */
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public interface IModelCommonMemberViewItemMobile {
        string DisplayFormatMobile { get; set; }
        string EditMaskMobile { get; set; }
    }
}
