// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ListEditorNames, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public static class ListEditorNames {
		public const string GridListEditor = "GridListEditor";
	}
}
