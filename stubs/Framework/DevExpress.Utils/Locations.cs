// Stand-in for the application framework: DevExpress.Utils.Locations, only the members the module calls.
namespace DevExpress.Utils {
	public enum Locations {
		Top,
		Left,
		Right,
	}
}
