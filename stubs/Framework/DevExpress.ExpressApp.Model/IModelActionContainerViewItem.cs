// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelActionContainerViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelActionContainerViewItem : IModelViewItem {
		IModelActionContainer ActionContainer { get; set; }
	}
}
