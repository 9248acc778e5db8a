// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ActionContainerViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// A view item that shows the actions of its container id (the frame registers them).
	public abstract class ActionContainerViewItem : ViewItem {
		protected ActionContainerViewItem(IModelActionContainerViewItem model, Type objectType) : base(objectType, model.Id) {
			IsCaptionVisible = false;
		}
		public abstract ReadOnlyCollection<ActionBase> Actions { get; }
		public abstract void BeginUpdate();
		public abstract void EndUpdate();
		public abstract string ContainerId { get; set; }
		// The derived container keeps the action; the base only checks it.
		public virtual void Register(ActionBase action) {
			if(action == null) throw new ArgumentNullException(nameof(action));
		}
	}
}
