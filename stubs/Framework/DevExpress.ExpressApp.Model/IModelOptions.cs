// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelOptions, the application's options.
namespace DevExpress.ExpressApp.Model {
	public interface IModelOptions : IModelNode {
	}
}
