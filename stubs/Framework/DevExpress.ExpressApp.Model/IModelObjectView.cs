// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelObjectView, a view of objects of a business class.
namespace DevExpress.ExpressApp.Model {
	public interface IModelObjectView : IModelView {
		IModelClass ModelClass { get; set; }
	}
}
