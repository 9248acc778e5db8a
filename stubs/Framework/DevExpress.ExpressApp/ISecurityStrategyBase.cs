// Stand-in for the application framework: DevExpress.ExpressApp.ISecurityStrategyBase, only the members the module calls.
namespace DevExpress.ExpressApp {
	public interface ISecurityStrategyBase {
		bool NeedLogonParameters { get; }
		void Logoff();
	}
}
