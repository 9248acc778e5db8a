// Stand-in for the application framework: DevExpress.Persistent.Base.PredefinedCategory, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public enum PredefinedCategory {
		Edit,
		Save,
		Close,
		Export,
		Reports,
		RecordEdit,
		RecordsNavigation,
		Filters,
		View,
		ObjectsCreation,
		Options,
		Menu,
		UndoRedo,
		Print,
		Unspecified,
		OpenObject,
	}
}
