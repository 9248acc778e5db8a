/*
 * Provides the base class for mobile property editors, whose controls are dictionary-based
 * components bound to client data. Depending on BindingMode, values are bound through a
 * ViewModelManager under "CurrentObject." or through WindowManager data paths.
 * Setup(ViewModelManager) must run before view-model bindings work, and UpdateEditorState runs
 * again after control creation. Values posted back by the client are read from the view model's
 * CurrentObject dictionary and converted to the member type. When the view model is restored, they
 * are written back to the object.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.Persistent.Base;
using System.ComponentModel;
using System.Globalization;
using DevExpress.ExpressApp.DataService;

namespace DevExpress.ExpressApp.Mobile.Editors {
	public abstract class MobilePropertyEditor : PropertyEditor, IComplexViewItem, ISupportViewEditMode, IViewModelAware, ICalculatedFieldsProvider {
		protected ViewModelManager viewModelManager;
		private IObjectSpace objectSpace;
		private MobileApplication application;

		public MobilePropertyEditor(Type objectType, IModelMemberViewItem model)
			: base(objectType, model) {
			this.BindingMode = MobilePropertyEditorBindingMode.ViewModel;
		}
		/// <summary>
		/// Runs after the view model is restored, and pushes the client value into the business
		/// object when editing is allowed. The change notification fires only when the value
		/// actually changed.
		/// </summary>
		void ViewModelManager_ViewModelRestored(object sender, EventArgs e) {
			if(CurrentObject == null) {
				return;
			}
			if(Control != null && AllowEdit) {
				object oldValue = PropertyValue;
				WriteValue();
				object newValue = PropertyValue;
				if(!object.Equals(oldValue, newValue)) {
					OnControlValueChanged();
				}
			}
		}
		/// <summary>
		/// Looks up this property in the view model's "CurrentObject" dictionary. It returns null
		/// when that dictionary or the property entry is missing.
		/// </summary>
		protected object GetViewModelControlValue() {
			IDictionary<string, object> values = viewModelManager.Values.TryGetValue<IDictionary<string, object>>("CurrentObject");
			if(values != null) {
				if(values.ContainsKey(PropertyName)) {
					return values[PropertyName];
				}
			}
			return null;
		}
		protected object ConvertTo(object result, Type type) {
			if(result == null) {
				return null;
			}
			// Direct conversion is used when the target type is assignable to the runtime type of
			// the value. Other cases are parsed from text below.
			if(result.GetType().IsAssignableFrom(type)) {
				result = Convert.ChangeType(result, type);
			} else {
				// Any conversion error is swallowed, and the original unconverted value is
				// returned.
				try {
					if(typeof(DateTime).IsAssignableFrom(type)) {
						DateTime value = DateTime.MinValue;
						// A date string that fails to parse stays a string. A successful parse is
						// stored as UTC.
						if(DateTime.TryParse(result.ToString(), out value)) {
							result = value.ToUniversalTime();
						}
					} else if(typeof(Type).IsAssignableFrom(type)) {
						return ReflectionHelper.GetType(result as string);
					} else {
						TypeConverter converter = TypeDescriptor.GetConverter(type);
						// Other types go through their TypeConverter using invariant text. For
						// example, "12" becomes the int 12.
						result = converter.ConvertFromInvariantString(Convert.ToString(result, CultureInfo.InvariantCulture));
					}
				} catch {
				}
			}
			return result;
		}
		protected override object GetControlValueCore() {
			return ConvertTo(GetViewModelControlValue(), MemberInfo.MemberType);
		}
		protected override object CreateControlCore() {
			// In edit mode, Editor controls are made read-only whenever editing is not allowed.
			// View mode uses a label instead.
			if(ViewEditMode == ViewEditMode.Edit) {
				MobileModel.Component control = CreateEditModeControlCore();
				MobileModel.Editor editorControl = control as Editor;
				if(editorControl != null) {
					editorControl.ReadOnly = !AllowEdit;
				}
				return control;
			}
			return CreateViewModeControlCore();
		}
		protected override void OnControlCreated() {
			base.OnControlCreated();
			UpdateEditorState();
		}
		/// <summary>
		/// Called both after control creation and after Setup, because either may happen first. It
		/// acts only once both the Editor control and the manager exist. It then binds the
		/// control's readOnly to a view-model property named "&lt;client id&gt;_ReadOnly", which
		/// defaults to !AllowEdit.
		/// </summary>
		private void UpdateEditorState() {
			Editor editorControl = Control as Editor;
			if(editorControl != null && viewModelManager != null) {
				ModelProperty property = viewModelManager.RegisterProperty(MobileStringExtensions.ToClientIdentifier(Id) + "_ReadOnly");
				property.DefaultValue = !AllowEdit;
				editorControl["readOnly"] = viewModelManager.BindToModel(property.Name);
			}
		}
		protected virtual object CreateViewModeControlCore() {
			return new Label() {
				Style = new Dictionary<string, string>() { { "width", "100%" }, { "wordBreak", "break-all" }, { "padding", "0px" } }
			};
		}
		protected abstract MobileModel.Component CreateEditModeControlCore();
		protected override void ReadValueCore() {
			if(ViewEditMode == ViewEditMode.View) {
				ReadViewModeValueCore();
			}
			// View mode assumes the control is a Label, and that cast throws otherwise. Edit mode
			// skips reading when no control exists yet.
			if(ViewEditMode == ViewEditMode.Edit && Control != null) {
				ReadEditModeValueCore();
			}
		}
		protected virtual void ReadViewModeValueCore() {
			((Label)Control).Text = BindToCurrentObjectProperty();
		}
		protected virtual void ReadEditModeValueCore() {
			string formattedValue = BindToCurrentObjectProperty();
			Editor editorControl = Control as Editor;
			if(editorControl != null) {
				editorControl.Value = formattedValue;
			}
		}
		public ViewEditMode ViewEditMode { get; set; }
		public string BindToCurrentObjectProperty() {
			return BindToCurrentObjectProperty(PropertyName, PropertyValue);
		}
		/// <summary>
		/// ViewModel mode needs a manager, and otherwise falls back to a data path. ListGroupItem
		/// binds into the first item of the group data, "items[0]."; any other mode binds to the
		/// plain property name.
		/// </summary>
		protected internal virtual string BindToCurrentObjectProperty(string propertyName, object propertyValue) {
			if(BindingMode == MobilePropertyEditorBindingMode.ViewModel && viewModelManager != null) {
				return viewModelManager.BindToModel("CurrentObject." + propertyName, propertyValue);
			} else {
				if(BindingMode == MobilePropertyEditorBindingMode.ListGroupItem) {
					return WindowManager.BindToDataProperty(@"items[0]." + propertyName);
				} else {
					return WindowManager.BindToDataProperty(propertyName);
				}
			}
		}
		
		private List<CalculatedField> calculatedFields = new List<CalculatedField>();
		/// <summary>
		/// With a view-model binding, the field is registered in the manager. Otherwise it is kept
		/// in this editor's own list, which GetCalculatedFields returns.
		/// </summary>
		public CalculatedField RegisterProperty(string name) {
			CalculatedField calculatedField;
			if(BindingMode == MobilePropertyEditorBindingMode.ViewModel && viewModelManager != null) {
				calculatedField = viewModelManager.RegisterProperty(name);
            } else {
				calculatedField = new CalculatedField();
				calculatedField.Name = name;
				calculatedFields.Add(calculatedField);
			}
			return calculatedField;
		}
		public string BindToProperty(string name) {
			if(BindingMode == MobilePropertyEditorBindingMode.ViewModel && viewModelManager != null) {
				return viewModelManager.BindToModel(name);
			} else {
				if(BindingMode == MobilePropertyEditorBindingMode.ListGroupItem) {
					return WindowManager.BindToDataProperty(@"items[0]." + name);
				} else {
					return WindowManager.BindToDataProperty(name);
				}
			}
		}
		public List<CalculatedField> GetCalculatedFields() {
			return calculatedFields;
		}
		public ViewModelManager ViewModelManager {
			get { return viewModelManager; }
		}
		/// <summary>
		/// Detaches the handler from the previous manager, so a repeated Setup does not leave the
		/// editor subscribed to two managers.
		/// </summary>
		public void Setup(ViewModelManager viewModel) {
			if(viewModelManager != null) {
				viewModelManager.ViewModelRestored -= ViewModelManager_ViewModelRestored;
			}
			viewModelManager = viewModel;
			viewModelManager.ViewModelRestored += ViewModelManager_ViewModelRestored;
			UpdateEditorState();
		}
		public MobileApplication Application {
			get { return application; }
		}
		public IObjectSpace ObjectSpace {
			get { return objectSpace; }
		}
		public virtual void Setup(IObjectSpace objectSpace, XafApplication application) {
			// Throws InvalidCastException when the application is not a MobileApplication.
			this.application = (MobileApplication)application;
			this.objectSpace = objectSpace;
		}
		public MobilePropertyEditorBindingMode BindingMode { get; set; }
		public Dictionary<string, object> Control {
			// Exposes the base control as a string-keyed dictionary. The cast throws if the
			// control is of another type.
			get { return (Dictionary<string, object>)base.Control; }
		}
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			// Detaches the event handler so the manager no longer holds a reference to this
			// disposed editor.
			if(viewModelManager != null) {
				viewModelManager.ViewModelRestored -= ViewModelManager_ViewModelRestored;
			}
		}
	}
}
