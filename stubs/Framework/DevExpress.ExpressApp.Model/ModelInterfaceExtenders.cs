// Stand-in for the application framework: DevExpress.ExpressApp.Model.ModelInterfaceExtenders, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public class ModelInterfaceExtenders {
		public void Add<TExtendedInterface, TInterfaceExtender>() { }
	}
}
