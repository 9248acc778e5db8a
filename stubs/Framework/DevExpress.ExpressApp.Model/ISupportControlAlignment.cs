// Stand-in for the application framework: DevExpress.ExpressApp.Model.ISupportControlAlignment, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface ISupportControlAlignment {
		StaticHorizontalAlign HorizontalAlign { get; }
		StaticVerticalAlign VerticalAlign { get; }
	}
}
