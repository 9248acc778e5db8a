// Stand-in for the application framework: DevExpress.ExpressApp.Layout.MarkRequiredFieldCaptionEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp.Layout {
	public class MarkRequiredFieldCaptionEventArgs : EventArgs {
		public MarkRequiredFieldCaptionEventArgs(ViewItem viewItem, bool needMarkRequiredField) { }
		public bool NeedMarkRequiredField { get; set; }
		public string RequiredFieldMark { get; set; }
	}
}
