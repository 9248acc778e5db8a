// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelLayoutViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelLayoutViewItem : IModelViewLayoutElement {
		IModelViewItem ViewItem { get; }
		bool? ShowCaption { get; set; }
	}
}
