// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.IUnchangeableModelProvider, gives the generated (shared) model.
namespace DevExpress.ExpressApp.Model.Core {
	public interface IUnchangeableModelProvider {
		ModelApplicationBase GetUnchangeableModel();
	}
}
