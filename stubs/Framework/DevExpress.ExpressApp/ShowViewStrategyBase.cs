// Stand-in for the application framework: DevExpress.ExpressApp.ShowViewStrategyBase, only the members the module calls.
namespace DevExpress.ExpressApp {
	public abstract class ShowViewStrategyBase {
		protected ShowViewStrategyBase(XafApplication application) { }
		public XafApplication Application { get; set; }
		public void ShowView(ShowViewParameters parameters, ShowViewSource showViewSource) { }
		protected abstract void ShowViewCore(ShowViewParameters parameters, ShowViewSource showViewSource);
		protected abstract void ShowViewFromCommonView(ShowViewParameters parameters, ShowViewSource showViewSource);
		protected abstract void ShowViewFromLookupView(ShowViewParameters parameters, ShowViewSource showViewSource);
		protected abstract void ShowViewFromNestedView(ShowViewParameters parameters, ShowViewSource showViewSource);
		protected abstract void ShowViewInCurrentWindow(ShowViewParameters parameters, ShowViewSource showViewSource);
		protected abstract void ShowViewInModalWindow(ShowViewParameters parameters, ShowViewSource showViewSource);
		protected abstract Window ShowViewInNewWindow(ShowViewParameters parameters, ShowViewSource showViewSource);
		protected abstract void ShowViewInPopupWindowCore(View view, Action okDelegate, Action cancelDelegate, string okButtonCaption, string cancelButtonCaption);
		protected abstract void ShowMessageCore(MessageOptions options);
		public virtual void Dispose() { }
	}
}
