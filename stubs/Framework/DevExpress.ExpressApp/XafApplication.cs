// Stand-in for the application framework: DevExpress.ExpressApp.XafApplication, only the members the module calls.
namespace DevExpress.ExpressApp {
	// The application at run time: object spaces from objectSpaceProviders (the application adds its providers in
	// its constructor), collection sources, list/detail views, windows with their controllers and templates.
	public abstract partial class XafApplication : IDisposable {
		Window mainWindow;
		IEditorsFactory editorFactory;
		bool disposed;
		protected List<IObjectSpaceProvider> objectSpaceProviders = new List<IObjectSpaceProvider>();
		protected XafApplication() { }
		public void Dispose() {
			if(disposed) return;
			disposed = true;
			DisposeCore();
		}
		protected virtual void DisposeCore() {
			if(ShowViewStrategy != null) ShowViewStrategy.Dispose();
		}
		#region object spaces and collection sources
		/// <summary>
		/// objectType is ignored in this stub, so the first provider always serves; the framework's
		/// class picks the provider that handles the object type when the application has several.
		/// </summary>
		IObjectSpaceProvider GetObjectSpaceProvider(Type objectType) {
			if(objectSpaceProviders.Count == 0) throw new InvalidOperationException("The application has no object space provider: add one to objectSpaceProviders in its constructor.");
			return objectSpaceProviders[0];
		}
		public IObjectSpace CreateObjectSpace() { return GetObjectSpaceProvider(null).CreateObjectSpace(); }
		public IObjectSpace CreateObjectSpace(Type objectType) { return GetObjectSpaceProvider(objectType).CreateObjectSpace(); }
		public CollectionSourceMode DefaultCollectionSourceMode { get; set; }
		// The objects of objectType; the list view's model Criteria filter them.
		public CollectionSourceBase CreateCollectionSource(IObjectSpace objectSpace, Type objectType, string listViewID, CollectionSourceDataAccessMode dataAccessMode, CollectionSourceMode mode) {
			// dataAccessMode and mode are ignored here, as they are in
			// CreatePropertyCollectionSourceCore; the framework passes them on to the collection
			// source it creates.
			var result = new CollectionSource(objectSpace, objectType);
			var listViewModel = string.IsNullOrEmpty(listViewID) ? null : FindModelView(listViewID) as IModelListView;
			if(listViewModel != null && !string.IsNullOrEmpty(listViewModel.Criteria)) {
				result.Criteria[ListViewCriteriaName] = objectSpace.ParseCriteria(listViewModel.Criteria);
			}
			return result;
		}
		internal const string ListViewCriteriaName = "Filter";
		internal PropertyCollectionSource CreatePropertyCollectionSource(IObjectSpace objectSpace, Type masterObjectType, object masterObject, IMemberInfo memberInfo, CollectionSourceDataAccessMode dataAccessMode, CollectionSourceMode mode) {
			return CreatePropertyCollectionSourceCore(objectSpace, masterObjectType, masterObject, memberInfo, dataAccessMode, mode);
		}
		protected virtual PropertyCollectionSource CreatePropertyCollectionSourceCore(IObjectSpace objectSpace, Type masterObjectType, object masterObject, IMemberInfo memberInfo, CollectionSourceDataAccessMode dataAccessMode, CollectionSourceMode mode) {
			return new PropertyCollectionSource(objectSpace, masterObjectType, masterObject, memberInfo);
		}
		protected virtual bool UseNestedObjectSpace(Frame sourceFrame, TargetWindow targetWindow, Type objectType) { return true; }
		#endregion
		#region views
		public IModelView FindModelView(string viewId) { return Model.Views[viewId]; }
		public string FindDetailViewId(Type objectType) { return Model.BOModel.GetClass(objectType)?.DefaultDetailView?.Id; }
		public string FindDetailViewId(object obj, View sourceView) { return obj == null ? null : FindDetailViewId(obj.GetType()); }
		internal string FindListViewId(Type objectType) { return Model.BOModel.GetClass(objectType)?.DefaultListView?.Id; }
		public IEditorsFactory EditorFactory {
			get { return editorFactory ?? (editorFactory = new EditorsFactory(EditorDescriptorsFactory)); }
			set { editorFactory = value; }
		}
		public ListView CreateListView(IModelListView modelListView, CollectionSourceBase collectionSource, bool isRoot) {
			ListEditor editor = (ListEditor)Activator.CreateInstance(EditorDescriptorsFactory.FindListEditorType(modelListView.ModelClass.TypeInfo.Type), modelListView);
			if(editor is IComplexListEditor complexListEditor) complexListEditor.Setup(collectionSource, this);
			return new ListView(modelListView, collectionSource, editor, this, isRoot);
		}
		public DetailView CreateDetailView(IObjectSpace objectSpace, IModelDetailView modelDetailView, bool isRoot, object obj) {
			return new DetailView(modelDetailView, objectSpace, obj, this, isRoot);
		}
		public LayoutManager CreateLayoutManager(bool simple) { return CreateLayoutManagerCore(simple); }
		protected virtual LayoutManager CreateLayoutManagerCore(bool simple) { throw new InvalidOperationException("The application creates no layout manager: override CreateLayoutManagerCore."); }
		#endregion
		#region windows, frames, templates and controllers
		public ShowViewStrategyBase ShowViewStrategy { get; set; }
		protected abstract ShowViewStrategyBase CreateShowViewStrategy();
		protected void EnsureShowViewStrategy() {
			if(ShowViewStrategy == null) ShowViewStrategy = CreateShowViewStrategy();
		}
		public virtual Window MainWindow { get { return mainWindow; } }
		// The context's template, made by the application.
		internal IFrameTemplate CreateTemplate(TemplateContext context) { return CreateDefaultTemplate(context); }
		protected abstract IFrameTemplate CreateDefaultTemplate(TemplateContext context);
		protected TemplateContext CalculateContext(TemplateContext context, string viewID) { return context ?? TemplateContext.ApplicationWindow; }
		public Window CreateWindow(TemplateContext context, ICollection<Controller> controllers, bool createAllControllers, bool isMain) {
			return CreateWindow(context, controllers, createAllControllers, isMain, null);
		}
		// The passed controllers, plus (createAllControllers) one of each controller type of the modules.
		public Window CreateWindow(TemplateContext context, ICollection<Controller> controllers, bool createAllControllers, bool isMain, View view) {
			var windowControllers = new List<Controller>();
			if(controllers != null) windowControllers.AddRange(controllers);
			if(createAllControllers) windowControllers.AddRange(CreateControllers());
			Window result = CreateWindowCore(context, windowControllers, isMain, true);
			if(isMain) mainWindow = result;
			if(view != null) result.SetView(view);
			return result;
		}
		protected virtual Window CreateWindowCore(TemplateContext context, ICollection<Controller> controllers, bool isMain, bool activateControllersImmediately) {
			return new Window(this, context, controllers, isMain, activateControllersImmediately);
		}
		internal Frame CreateNestedFrame(View view) {
			var result = new Frame(this, TemplateContext.NestedFrame, CreateControllers());
			result.ActivateControllers();
			result.SetView(view);
			return result;
		}
		List<Controller> CreateControllers() {
			var result = new List<Controller>();
			foreach(Type type in ControllerTypes) {
				if(!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null) result.Add(CreateController(type));
			}
			return result;
		}
		Controller CreateController(Type type) {
			var result = (Controller)Activator.CreateInstance(type);
			result.Application = this;
			return result;
		}
		public T CreateController<T>() where T : Controller, new() { return (T)CreateController(typeof(T)); }
		public bool OptimizedControllersCreation { get; set; }
		#endregion
		protected virtual SettingsStorage CreateLogonParameterStoreCore() { return new SettingsStorage(); }
		[Obsolete("Trace log files are not written here; read the log through Tracer.GetLastEntriesAsString.")]
		protected virtual string GetTraceLogDirectory() { return PathHelper.GetApplicationFolder(); }
		public event EventHandler CustomizeApplicationConfig;
	}
}
