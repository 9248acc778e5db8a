// Stand-in for the application framework: DevExpress.ExpressApp.MessageOptions, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class MessageOptions {
	}
}
