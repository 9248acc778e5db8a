// Stand-in for the application framework: DevExpress.Persistent.Base.LookupEditorMode, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public enum LookupEditorMode {
		AllItemsWithSearch,
	}
}
