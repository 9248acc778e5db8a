// Stand-in for the application framework: DevExpress.ExpressApp.Editors.IEditorsFactory, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public interface IEditorsFactory {
		ViewItem CreateDetailViewEditor(bool needProtectedContent, IModelViewItem modelViewItem, Type objectType, XafApplication application, IObjectSpace objectSpace);
	}
}
