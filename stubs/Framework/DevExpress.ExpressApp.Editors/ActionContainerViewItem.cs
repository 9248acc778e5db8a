// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ActionContainerViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public abstract class ActionContainerViewItem : ViewItem {
		protected ActionContainerViewItem(IModelActionContainerViewItem model, Type objectType) : base(objectType, (model as IModelViewItem)?.Id) { }
		public abstract ReadOnlyCollection<ActionBase> Actions { get; }
		public abstract void BeginUpdate();
		public abstract void EndUpdate();
		public abstract string ContainerId { get; set; }
		public virtual void Register(ActionBase action) { }
	}
}
