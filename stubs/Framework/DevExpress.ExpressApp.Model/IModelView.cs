// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelView, a view.
namespace DevExpress.ExpressApp.Model {
	public interface IModelView : IModelNode {
		string Id { get; }
		string Caption { get; set; }
	}
}
