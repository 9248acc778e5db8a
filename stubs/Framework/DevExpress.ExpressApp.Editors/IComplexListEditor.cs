// Stand-in for the application framework: DevExpress.ExpressApp.Editors.IComplexListEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public interface IComplexListEditor {
		void Setup(CollectionSourceBase collectionSource, XafApplication application);
	}
}
