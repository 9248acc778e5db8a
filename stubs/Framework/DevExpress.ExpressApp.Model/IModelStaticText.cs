// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelStaticText, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelStaticText : IModelViewItem {
		string Text { get; set; }
	}
}
