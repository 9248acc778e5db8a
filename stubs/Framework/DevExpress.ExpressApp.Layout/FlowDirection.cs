// Stand-in for the application framework: DevExpress.ExpressApp.Layout.FlowDirection, only the members the module calls.
namespace DevExpress.ExpressApp.Layout {
	public enum FlowDirection {
		Horizontal,
		Vertical,
	}
}
