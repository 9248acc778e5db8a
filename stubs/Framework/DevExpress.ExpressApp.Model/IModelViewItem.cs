// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewItem, an item of a view.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewItem : IModelNode {
		string Id { get; }
		string Caption { get; set; }
	}
}
