// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.FilterController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// The full-text search of a list view.
	public class FilterController : ViewController<ListView> {
		public FilterController() {
			FullTextFilterAction = new ParametrizedAction(this, "FullTextSearch", PredefinedCategory.Filters, typeof(string)) { Caption = "Search", NullValuePrompt = "Type keywords here..." };
		}
		public ActionBase FullTextFilterAction { get; }
	}
}
