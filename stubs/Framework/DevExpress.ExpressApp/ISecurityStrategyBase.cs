// Stand-in for the application framework: DevExpress.ExpressApp.ISecurityStrategyBase, only the members the module calls.
namespace DevExpress.ExpressApp {
	public interface ISecurityStrategyBase {
		bool NeedLogonParameters { get; }
		object LogonParameters { get; }
		// Checks LogonParameters against the user objects of the object space; throws when they do not fit.
		void Logon(IObjectSpace objectSpace);
		void Logoff();
	}
}
