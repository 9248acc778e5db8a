// Stand-in for the application framework: DevExpress.ExpressApp.Layout.MarkRequiredFieldCaptionEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp.Layout {
	public class MarkRequiredFieldCaptionEventArgs : EventArgs {
		public MarkRequiredFieldCaptionEventArgs(ViewItem viewItem, bool needMarkRequiredField) {
			ViewItem = viewItem;
			NeedMarkRequiredField = needMarkRequiredField;
		}
		public ViewItem ViewItem { get; }
		public bool NeedMarkRequiredField { get; set; }
		public string RequiredFieldMark { get; set; } = "*";
	}
}
