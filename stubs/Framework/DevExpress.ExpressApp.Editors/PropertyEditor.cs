// Stand-in for the application framework: DevExpress.ExpressApp.Editors.PropertyEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public abstract class PropertyEditor : ViewItem {
		protected PropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model?.Id) { }
		public IModelMemberViewItem Model { get; set; }
		public IMemberInfo MemberInfo { get; set; }
		public string PropertyName { get; set; }
		public object PropertyValue { get; set; }
		public object CurrentObject { get; set; }
		public BoolList AllowEdit { get; set; }
		public void WriteValue() { }
		protected void OnControlValueChanged() { }
		protected abstract object GetControlValueCore();
		protected abstract void ReadValueCore();
		protected virtual void RefreshReadOnly() { }
		public bool ImmediatePostData { get; set; }
		public event EventHandler VisibilityChanged;
		protected virtual void UpdateFormatting() { }
		public virtual bool CanFormatPropertyValue { get; set; }
		public ITypeInfo ObjectTypeInfo { get; set; }
		protected Type GetUnderlyingType() { throw new NotImplementedException(); }
		public bool IsPassword { get; set; }
	}
}
