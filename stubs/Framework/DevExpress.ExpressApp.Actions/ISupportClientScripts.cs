// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ISupportClientScripts, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public interface ISupportClientScripts {
		object Data { get; }
	}
}
