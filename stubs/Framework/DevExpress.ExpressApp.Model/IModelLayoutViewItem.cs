// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelLayoutViewItem, a layout element showing a view item (ViewItem: the view's item with the same id unless set).
namespace DevExpress.ExpressApp.Model {
	public interface IModelLayoutViewItem : IModelViewLayoutElement {
		IModelViewItem ViewItem { get; set; }
		bool? ShowCaption { get; set; }
	}
}
