/*
 * Model extension that adds a paint style setting for mobile view items, defaulting to
 * ActionItemPaintStyle.Default.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public interface IModelViewItemMobile {
        [DefaultValue(ActionItemPaintStyle.Default)]
        ActionItemPaintStyle VariantShowItem { get; set; }
    }
}
