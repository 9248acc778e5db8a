// Stand-in for the application framework: DevExpress.ExpressApp.Model.StaticVerticalAlign, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public enum StaticVerticalAlign {
		NotSet,
	}
}
