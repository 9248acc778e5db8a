// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelLayoutItem, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelLayoutItem {
		Size MinSize { get; }
		Size MaxSize { get; }
	}
}
