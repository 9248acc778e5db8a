// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelLayoutGroup, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelLayoutGroup : IModelViewLayoutElement, IModelList<IModelViewLayoutElement> {
		FlowDirection Direction { get; }
		Locations CaptionLocation { get; }
		bool? ShowCaption { get; }
		string Caption { get; }
	}
}
