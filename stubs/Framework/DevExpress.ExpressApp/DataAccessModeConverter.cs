// Stand-in for the application framework: DevExpress.ExpressApp.DataAccessModeConverter, converts data access modes of the model to and from text.
namespace DevExpress.ExpressApp {
	public class DataAccessModeConverter : EnumConverter {
		public DataAccessModeConverter() : base(typeof(CollectionSourceDataAccessMode)) { }
	}
}
