// Stand-in for the application framework: DevExpress.ExpressApp.DataAccessModeConverter, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class DataAccessModeConverter : TypeConverter {
	}
}
