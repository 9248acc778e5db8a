// Stand-in for the application framework: DevExpress.ExpressApp.Editors.IControlOrderProvider, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public interface IControlOrderProvider {
		int GetIndexByObject(object obj);
		object GetObjectByIndex(int index);
		IList GetOrderedObjects();
	}
}
