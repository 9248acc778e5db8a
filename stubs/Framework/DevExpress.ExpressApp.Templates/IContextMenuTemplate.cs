// Stand-in for the application framework: DevExpress.ExpressApp.Templates.IContextMenuTemplate, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public interface IContextMenuTemplate : IDisposable {
		event EventHandler<BoundItemCreatingEventArgs> BoundItemCreating;
		void CreateActionItems(IFrameTemplate parent, ListView context, ICollection<IActionContainer> contextContainers);
	}
}
