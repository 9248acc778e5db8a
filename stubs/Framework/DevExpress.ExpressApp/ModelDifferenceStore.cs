// Stand-in for the application framework: DevExpress.ExpressApp.ModelDifferenceStore, model differences applied over the generated model (none in this base store).
namespace DevExpress.ExpressApp {
	public class ModelDifferenceStore {
		public virtual void Load(ModelApplicationBase model) { }
	}
}
