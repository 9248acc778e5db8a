// Namespaces that files of the module import and that hold no type of their own.
namespace DevExpress.ExpressApp.Mobile.Model { }
namespace DevExpress.ExpressApp.Mobile.Components { }
namespace DevExpress.ExpressApp.Mobile.Controls { }
namespace DevExpress.ExpressApp.Mobile.Editors.Components { }
namespace DevExpress.ExpressApp.Mobile.JsonConverters { }
namespace DevExpress.ExpressApp.Mobile.Utils { }
