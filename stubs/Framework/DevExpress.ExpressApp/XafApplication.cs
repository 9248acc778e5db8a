// Stand-in for the application framework: DevExpress.ExpressApp.XafApplication, only the members the module calls.
namespace DevExpress.ExpressApp {
	public abstract partial class XafApplication : IDisposable {
		public virtual void Dispose() { }
		protected List<IObjectSpaceProvider> objectSpaceProviders;
		protected virtual LayoutManager CreateLayoutManagerCore(bool simple) { throw new NotImplementedException(); }
		protected virtual SettingsStorage CreateLogonParameterStoreCore() { throw new NotImplementedException(); }
		protected abstract ShowViewStrategyBase CreateShowViewStrategy();
		protected virtual PropertyCollectionSource CreatePropertyCollectionSourceCore(IObjectSpace objectSpace, Type masterObjectType, object masterObject, IMemberInfo memberInfo, CollectionSourceDataAccessMode dataAccessMode, CollectionSourceMode mode) { throw new NotImplementedException(); }
		protected abstract IFrameTemplate CreateDefaultTemplate(TemplateContext context);
		protected virtual Window CreateWindowCore(TemplateContext context, ICollection<Controller> controllers, bool isMain, bool activateControllersImmediately) { throw new NotImplementedException(); }
		protected virtual string GetTraceLogDirectory() { throw new NotImplementedException(); }
		protected TemplateContext CalculateContext(TemplateContext context, string viewID) { throw new NotImplementedException(); }
		public ShowViewStrategyBase ShowViewStrategy { get; set; }
		public string FindDetailViewId(object obj, View sourceView) { throw new NotImplementedException(); }
		public string FindDetailViewId(Type objectType) { throw new NotImplementedException(); }
		public IModelView FindModelView(string viewId) { throw new NotImplementedException(); }
		public IObjectSpace CreateObjectSpace() { throw new NotImplementedException(); }
		public IObjectSpace CreateObjectSpace(Type objectType) { throw new NotImplementedException(); }
		public virtual Window MainWindow { get; set; }
		public T CreateController<T>() where T : Controller, new() { throw new NotImplementedException(); }
		protected void EnsureShowViewStrategy() { }
		protected virtual bool UseNestedObjectSpace(Frame sourceFrame, TargetWindow targetWindow, Type objectType) { throw new NotImplementedException(); }
		public Window CreateWindow(TemplateContext context, ICollection<Controller> controllers, bool isMain, bool activateControllersImmediately) { throw new NotImplementedException(); }
		public Window CreateWindow(TemplateContext context, ICollection<Controller> controllers, bool isMain, bool activateControllersImmediately, View view) { throw new NotImplementedException(); }
		public event EventHandler CustomizeApplicationConfig;
		protected virtual void DisposeCore() { }
		public IEditorsFactory EditorFactory { get; set; }
		public CollectionSourceBase CreateCollectionSource(IObjectSpace objectSpace, Type objectType, string listViewID, CollectionSourceDataAccessMode dataAccessMode, CollectionSourceMode mode) { throw new NotImplementedException(); }
		public CollectionSourceMode DefaultCollectionSourceMode { get; set; }
		public ListView CreateListView(IModelListView modelListView, CollectionSourceBase collectionSource, bool isRoot) { throw new NotImplementedException(); }
		public DetailView CreateDetailView(IObjectSpace objectSpace, IModelDetailView modelDetailView, bool isRoot, object obj) { throw new NotImplementedException(); }
		public bool OptimizedControllersCreation { get; set; }
		public LayoutManager CreateLayoutManager(bool simple) { throw new NotImplementedException(); }
		protected XafApplication() { }
	}
}
