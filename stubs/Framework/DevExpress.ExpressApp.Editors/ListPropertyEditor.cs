// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ListPropertyEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public abstract class ListPropertyEditor : PropertyEditor {
		protected ListPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }
		protected virtual Frame CreateFrame(ListView listView) { throw new NotImplementedException(); }
		protected override object CreateControlCore() { throw new NotImplementedException(); }
		public Frame Frame { get; set; }
		public void Setup(IObjectSpace objectSpace, XafApplication application) { }
		protected virtual ListView CreateListView() { throw new NotImplementedException(); }
		protected override object GetControlValueCore() { throw new NotImplementedException(); }
		protected override void ReadValueCore() { }
	}
}
