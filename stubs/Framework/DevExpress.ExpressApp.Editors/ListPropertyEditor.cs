// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ListPropertyEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// Shows a collection member of the current object as a nested list view in its own frame.
	public abstract class ListPropertyEditor : PropertyEditor {
		XafApplication application;
		IObjectSpace objectSpace;
		protected ListPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }
		public void Setup(IObjectSpace objectSpace, XafApplication application) {
			this.objectSpace = objectSpace;
			this.application = application;
		}
		public Frame Frame { get; private set; }
		protected virtual Frame CreateFrame(ListView listView) {
			return application.CreateNestedFrame(listView);
		}
		// The nested list view of the member (the model item's view, else the element class's list view).
		protected virtual ListView CreateListView() {
			IModelListView listViewModel = Model.View as IModelListView
				?? application.FindModelView(application.FindListViewId(MemberInfo.ListElementTypeInfo.Type)) as IModelListView;
			CollectionSourceBase collectionSource = application.CreatePropertyCollectionSource(objectSpace, ObjectTypeInfo.Type, CurrentObject, MemberInfo,
				listViewModel.DataAccessMode, application.DefaultCollectionSourceMode);
			return application.CreateListView(listViewModel, collectionSource, false);
		}
		protected override object CreateControlCore() {
			ListView listView = CreateListView();
			Frame = CreateFrame(listView);
			Frame.SetView(listView);
			Frame.CreateTemplate();
			return Frame.Template;
		}
		protected override object GetControlValueCore() { return PropertyValue; }
		protected override void ReadValueCore() { }
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			if(disposing && Frame != null) {
				Frame.Dispose();
				Frame = null;
			}
		}
	}
}
