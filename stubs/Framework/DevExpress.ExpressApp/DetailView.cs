// Stand-in for the application framework: DevExpress.ExpressApp.DetailView, only the members the module calls.
namespace DevExpress.ExpressApp {
	// One object shown by the view items of the model's Items, laid out after the model's Layout.
	public class DetailView : CompositeView {
		object currentObject;
		ViewEditMode viewEditMode = ViewEditMode.Edit;
		internal DetailView(IModelDetailView model, IObjectSpace objectSpace, object obj, XafApplication application, bool isRoot)
			: base(model, objectSpace, application, isRoot) {
			foreach(IModelViewItem itemModel in model.Items) {
				ViewItem item = application.EditorFactory.CreateDetailViewEditor(false, itemModel, ObjectTypeInfo.Type, application, objectSpace);
				if(item is ISupportViewEditMode supportViewEditMode) supportViewEditMode.ViewEditMode = viewEditMode;
				AddItem(item);
			}
			SetCurrentObject(obj);
		}
		public new IModelDetailView Model { get { return (IModelDetailView)base.Model; } }
		public override object CurrentObject { get { return currentObject; } }
		// The property editors show the members of the new object.
		internal void SetCurrentObject(object obj) {
			currentObject = obj;
			foreach(PropertyEditor editor in GetItems<PropertyEditor>()) editor.CurrentObject = obj;
		}
		public ViewEditMode ViewEditMode {
			get { return viewEditMode; }
			set {
				if(viewEditMode == value) return;
				viewEditMode = value;
				foreach(ISupportViewEditMode item in GetItems<ISupportViewEditMode>()) item.ViewEditMode = value;
				ViewEditModeChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		public event EventHandler ViewEditModeChanged;
		protected override object CreateControlsCore() {
			LayoutManager layoutManager = Application.CreateLayoutManager(false);
			if(layoutManager is ISupportViewEditMode supportViewEditMode) supportViewEditMode.ViewEditMode = viewEditMode;
			return layoutManager.LayoutControls((IModelNode)Model.Layout, new ViewItemsCollection(Items));
		}
	}
}
