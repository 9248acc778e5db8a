// Stand-in for the application framework: DevExpress.ExpressApp.Editors.LocalizedClassInfoTypeConverter, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public class LocalizedClassInfoTypeConverter : TypeConverter {
		public LocalizedClassInfoTypeConverter() { }
	}
}
