// Stand-in for the application framework: namespaces the module imports from which it uses no type.
namespace DevExpress.Data.Linq { internal class NamespaceMarker { } }
namespace DevExpress.ExpressApp.Core { internal class NamespaceMarker { } }
namespace DevExpress.ExpressApp.DC.Xpo { internal class NamespaceMarker { } }
namespace DevExpress.ExpressApp.Editors.Helpers { internal class NamespaceMarker { } }
namespace DevExpress.ExpressApp.Localization { internal class NamespaceMarker { } }
namespace DevExpress.ExpressApp.Services { internal class NamespaceMarker { } }
namespace DevExpress.ExpressApp.Xpo.Model { internal class NamespaceMarker { } }
namespace DevExpress.ExpressApp.Utils.Design { internal class NamespaceMarker { } }
namespace DevExpress.Persistent.Base.General { internal class NamespaceMarker { } }
namespace DevExpress.Persistent.Base.ReportsV2 { internal class NamespaceMarker { } }
