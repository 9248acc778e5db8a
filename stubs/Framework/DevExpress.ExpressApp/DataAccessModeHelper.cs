// Stand-in for the application framework: DevExpress.ExpressApp.DataAccessModeHelper, only the members the module calls.
namespace DevExpress.ExpressApp {
	public static class DataAccessModeHelper {
		public static void RegisterEditorSupportedModes(Type editorType, IList<CollectionSourceDataAccessMode> modes) { }
	}
}
