// Stand-in for the application framework: DevExpress.ExpressApp.Editors.PropertyEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// Shows and edits one member (PropertyName, a path such as "Customer.Name" too) of the current object.
	public abstract class PropertyEditor : ViewItem {
		object currentObject;
		protected PropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model.Id) {
			Model = model;
			PropertyName = model.PropertyName;
			ObjectTypeInfo = XafTypesInfo.Instance.FindTypeInfo(objectType);
			MemberInfo = ObjectTypeInfo.FindMember(PropertyName);
			Caption = model.Caption;
			ImmediatePostData = model.ImmediatePostData;
			IsPassword = MemberInfo != null && MemberInfo.FindAttribute<PasswordPropertyTextAttribute>()?.Password == true;
			AllowEdit = new BoolList();
			AllowEdit["ModelAllowEdit"] = model.AllowEdit;
			AllowEdit["MemberIsNotReadOnly"] = MemberInfo != null && !MemberInfo.IsReadOnly;
			AllowEdit.Changed += (s, e) => { if(Control != null) RefreshReadOnly(); };
			UpdateFormatting();
		}
		public IModelMemberViewItem Model { get; }
		public IMemberInfo MemberInfo { get; }
		public string PropertyName { get; }
		public ITypeInfo ObjectTypeInfo { get; }
		public object PropertyValue { get { return currentObject == null || MemberInfo == null ? null : MemberInfo.GetValue(currentObject); } }
		// Setting the object reads its value into the control.
		public object CurrentObject {
			get { return currentObject; }
			internal set {
				currentObject = value;
				ReadValue();
			}
		}
		public BoolList AllowEdit { get; }
		public bool ImmediatePostData { get; }
		public bool IsPassword { get; }
		public void ReadValue() {
			if(Control != null) ReadValueCore();
		}
		// Stores the control's value into the current object's member.
		public void WriteValue() {
			if(currentObject != null && MemberInfo != null) MemberInfo.SetValue(currentObject, GetControlValueCore());
		}
		protected void OnControlValueChanged() { ControlValueChanged?.Invoke(this, EventArgs.Empty); }
		public event EventHandler ControlValueChanged;
		protected abstract object GetControlValueCore();
		protected abstract void ReadValueCore();
		// Brings the control's read-only state in line with AllowEdit; the client components take it when built.
		protected virtual void RefreshReadOnly() { }
		protected override void OnControlCreated() {
			base.OnControlCreated();
			RefreshReadOnly();
			ReadValue();
		}
		public event EventHandler VisibilityChanged;
		// Takes the display format/edit mask; the formats live in the model here.
		protected virtual void UpdateFormatting() { }
		public virtual bool CanFormatPropertyValue { get { return false; } }
		protected Type GetUnderlyingType() {
			Type type = MemberInfo.MemberType;
			return Nullable.GetUnderlyingType(type) ?? type;
		}
	}
}
