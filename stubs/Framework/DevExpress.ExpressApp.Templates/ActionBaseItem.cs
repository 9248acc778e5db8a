// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ActionBaseItem, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public abstract class ActionBaseItem {
		protected ActionBaseItem(ActionBase action) { }
		public ActionBase Action { get; set; }
		protected abstract void SetCaption(string caption);
		protected abstract void SetConfirmationMessage(string message);
		protected abstract void SetImage(ImageInfo imageInfo);
		protected abstract void SetShortcut(string shortcutString);
		protected abstract void SetToolTip(string toolTip);
		protected abstract void SetEnabled(bool enabled);
		protected abstract void SetVisible(bool visible);
		protected void SynchronizeWithAction() { }
	}
}
