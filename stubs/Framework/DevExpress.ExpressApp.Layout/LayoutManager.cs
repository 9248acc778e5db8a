// Stand-in for the application framework: DevExpress.ExpressApp.Layout.LayoutManager, only the members the module calls.
namespace DevExpress.ExpressApp.Layout {
	// Arranges a view's items after its model layout; the derived manager builds the container.
	public abstract class LayoutManager {
		protected abstract object GetContainerCore();
		public IModelNode LayoutInfo { get; private set; }
		public ViewItemsCollection Items { get; private set; }
		protected virtual string CustomizeItemCaption(ViewItem viewItem) { return viewItem.Caption; }
		/// <summary>
		/// In this stub LayoutControls only stores the layout node and items and returns
		/// GetContainerCore(); it lays out no items and raises neither event, unlike the
		/// framework's layout managers.
		/// </summary>
		public virtual object LayoutControls(IModelNode layoutInfo, ViewItemsCollection detailViewItems) {
			LayoutInfo = layoutInfo;
			Items = detailViewItems;
			return GetContainerCore();
		}
		protected void InitializeLayoutOptions(IModelViewLayout layoutInfo) { LayoutInfo = (IModelNode)layoutInfo; }
		protected void OnLayoutCreated() { LayoutCreated?.Invoke(this, EventArgs.Empty); }
		public event EventHandler LayoutCreated;
		protected void OnMarkRequiredFieldCaption(MarkRequiredFieldCaptionEventArgs args) { MarkRequiredFieldCaption?.Invoke(this, args); }
		public event EventHandler<MarkRequiredFieldCaptionEventArgs> MarkRequiredFieldCaption;
		protected string BuildItemCaption(ViewItem item, bool needMarkRequiredField, string requiredFieldMark) {
			string caption = CustomizeItemCaption(item);
			return needMarkRequiredField ? caption + requiredFieldMark : caption;
		}
		protected string EnsureCaptionColon(string caption) {
			return string.IsNullOrEmpty(caption) || caption.EndsWith(":") ? caption : caption + ":";
		}
		protected LayoutManager() { }
	}
}
