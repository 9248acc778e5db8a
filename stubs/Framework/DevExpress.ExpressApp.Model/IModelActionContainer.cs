// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelActionContainer, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelActionContainer {
		string Id { get; }
	}
}
