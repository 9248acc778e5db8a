// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.IUnchangeableModelProvider, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public interface IUnchangeableModelProvider {
		ModelApplicationBase GetUnchangeableModel();
	}
}
