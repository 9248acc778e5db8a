// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewItems, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewItems {
		IModelViewItem this[string id] { get; }
	}
}
