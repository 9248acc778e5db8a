// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ActionItemPaintStyleMerger, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public static class ActionItemPaintStyleMerger {
		public static ActionItemPaintStyle Merge(ActionItemPaintStyle defaultStyle, ActionItemPaintStyle style) {
			return style == ActionItemPaintStyle.Default ? defaultStyle : style;
		}
	}
}
