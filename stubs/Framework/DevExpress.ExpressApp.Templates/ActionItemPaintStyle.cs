// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ActionItemPaintStyle, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public enum ActionItemPaintStyle {
		Default,
		Caption,
		Image,
		CaptionAndImage,
	}
}
