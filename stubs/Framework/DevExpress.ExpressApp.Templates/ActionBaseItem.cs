// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ActionBaseItem, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	// The control of one action in a template; SynchronizeWithAction passes the action's state to it.
	public abstract class ActionBaseItem {
		protected ActionBaseItem(ActionBase action) { Action = action; }
		public ActionBase Action { get; }
		protected abstract void SetCaption(string caption);
		protected abstract void SetConfirmationMessage(string message);
		protected abstract void SetImage(ImageInfo imageInfo);
		protected abstract void SetShortcut(string shortcutString);
		protected abstract void SetToolTip(string toolTip);
		protected abstract void SetEnabled(bool enabled);
		protected abstract void SetVisible(bool visible);
		protected void SynchronizeWithAction() {
			SetCaption(Action.Caption);
			SetImage(string.IsNullOrEmpty(Action.ImageName) ? null : ImageLoader.Instance.GetLargeImageInfo(Action.ImageName));
			SetConfirmationMessage(Action.GetFormattedConfirmationMessage());
			SetToolTip(Action.ToolTip);
			SetEnabled(Action.Enabled);
			SetVisible(Action.Active);
		}
	}
}
