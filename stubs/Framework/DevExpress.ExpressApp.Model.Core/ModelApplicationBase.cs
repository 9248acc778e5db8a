// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelApplicationBase, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public class ModelApplicationBase {
		public bool HasMultipleMasters { get; set; }
	}
}
