// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelStaticImage, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelStaticImage : IModelViewItem {
		string ImageName { get; set; }
	}
}
