// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ApplicationModelManager, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public class ApplicationModelManager {
		public bool NeedCollectCustomMembersFromModel { get; set; }
	}
}
