/*
 * Adds a mobile display format and edit mask to a model member, both hidden from property grids by
 * Browsable(false).
 */
using System.ComponentModel;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public interface IModelMemberMobile {
        [Browsable(false)]
        string DisplayFormatMobile { get; set; }
        [Browsable(false)]
        string EditMaskMobile { get; set; }
    }
}
