// Stand-in for the application framework: DevExpress.ExpressApp.Editors.IComplexViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public interface IComplexViewItem {
		void Setup(IObjectSpace objectSpace, XafApplication application);
	}
}
