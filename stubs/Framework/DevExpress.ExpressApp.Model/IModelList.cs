// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelList, a model node listing child nodes.
namespace DevExpress.ExpressApp.Model {
	public interface IModelList<T> : IEnumerable<T> {
		int Count { get; }
	}
}
