// Stand-in for the application framework: DevExpress.ExpressApp.DataService.NonBindableActionAttribute, only the members the module calls.
namespace DevExpress.ExpressApp.DataService {
	public class NonBindableActionAttribute : Attribute {
		public NonBindableActionAttribute() { }
	}
}
