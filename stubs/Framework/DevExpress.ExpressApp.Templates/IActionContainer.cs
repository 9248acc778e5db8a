// Stand-in for the application framework: DevExpress.ExpressApp.Templates.IActionContainer, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public interface IActionContainer : IDisposable {
		string ContainerId { get; }
		ReadOnlyCollection<ActionBase> Actions { get; }
		void Register(ActionBase action);
	}
}
