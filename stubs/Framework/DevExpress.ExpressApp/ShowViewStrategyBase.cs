// Stand-in for the application framework: DevExpress.ExpressApp.ShowViewStrategyBase, only the members the module calls.
namespace DevExpress.ExpressApp {
	// How the application shows views; the derived strategy does it in ShowViewCore.
	public abstract class ShowViewStrategyBase : IDisposable {
		protected ShowViewStrategyBase(XafApplication application) { Application = application; }
		public XafApplication Application { get; }
		public void ShowView(ShowViewParameters parameters, ShowViewSource showViewSource) {
			if(parameters == null) throw new ArgumentNullException(nameof(parameters));
			if(parameters.CreatedView == null) throw new ArgumentException("ShowViewParameters.CreatedView is not set.", nameof(parameters));
			ShowViewCore(parameters, showViewSource ?? new ShowViewSource(null, null));
		}
		/// <summary>
		/// ShowViewCore is abstract in this stub, so no code here calls the ShowViewFrom and
		/// ShowViewIn methods below, whereas the framework's strategy routes a view to them by its
		/// source frame.
		/// </summary>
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
