// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ISupportUpdate, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public interface ISupportUpdate {
		void BeginUpdate();
		void EndUpdate();
	}
}
