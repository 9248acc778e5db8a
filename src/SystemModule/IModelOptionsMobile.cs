/*
 * Model extension that adds a mobile data access mode option under Behavior, defaulting to Server.
 * RefreshProperties.All asks a property grid to refresh every property when this value changes.
 */
using System.ComponentModel;
using System.Linq;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public interface IModelOptionsMobile {
        [Category("Behavior")]
        [DXDescriptionAttribute("DevExpress.ExpressApp.Model.IModelOptions,DataAccessMode")]
        [DefaultValue(CollectionSourceDataAccessMode.Server)]
        [TypeConverter(typeof(DataAccessModeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        CollectionSourceDataAccessMode DataAccessMode { get; set; }
    }
}
