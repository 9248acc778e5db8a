// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelLayoutGroup, a group of layout elements.
namespace DevExpress.ExpressApp.Model {
	public interface IModelLayoutGroup : IModelViewLayoutElement, IModelList<IModelViewLayoutElement> {
		[DefaultValue(FlowDirection.Vertical)]
		FlowDirection Direction { get; set; }
		Locations CaptionLocation { get; set; }
		bool? ShowCaption { get; set; }
		string Caption { get; set; }
	}
}
