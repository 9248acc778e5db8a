// Stand-in for the application framework: DevExpress.Persistent.Base.DataSourcePropertyIsNullMode, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public enum DataSourcePropertyIsNullMode {
		CustomCriteria,
	}
}
