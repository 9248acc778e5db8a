// Stand-in for the application framework: DevExpress.ExpressApp.Layout.LayoutManager, only the members the module calls.
namespace DevExpress.ExpressApp.Layout {
	public abstract class LayoutManager {
		protected abstract object GetContainerCore();
		protected virtual string CustomizeItemCaption(ViewItem viewItem) { throw new NotImplementedException(); }
		public virtual object LayoutControls(IModelNode layoutInfo, ViewItemsCollection detailViewItems) { throw new NotImplementedException(); }
		protected void InitializeLayoutOptions(IModelViewLayout layoutInfo) { }
		protected void OnLayoutCreated() { }
		protected void OnMarkRequiredFieldCaption(MarkRequiredFieldCaptionEventArgs args) { }
		protected string BuildItemCaption(ViewItem item, bool needMarkRequiredField, string requiredFieldMark) { throw new NotImplementedException(); }
		protected string EnsureCaptionColon(string caption) { throw new NotImplementedException(); }
		protected LayoutManager() { }
	}
}
