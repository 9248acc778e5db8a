// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelTabbedGroup, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelTabbedGroup : IModelViewLayoutElement, IModelList<IModelViewLayoutElement> {
		Locations CaptionLocation { get; }
	}
}
