// Stand-in for the application framework: DevExpress.ExpressApp.Model.StaticHorizontalAlign, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public enum StaticHorizontalAlign {
		NotSet,
	}
}
