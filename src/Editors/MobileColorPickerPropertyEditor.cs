/*
 * Edits an integer-valued color property with a ColorPicker that works on '#rrggbb' strings. Both
 * view and edit modes build the same picker and differ only in ReadOnly. Reading the value
 * registers a calculated field whose client-side getter and setter are JavaScript snippets that
 * convert between the stored integer and the hex string, and the control's Value is bound to that
 * field. The tooltip placeholder passes through CustomizeLocalizedValue so handlers can replace
 * it.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using System;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public class MobileColorPickerPropertyEditor : MobilePropertyEditor, ISupportLocalizationCustomization {
        public MobileColorPickerPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model) {
        }
        protected override Component CreateEditModeControlCore() {
            return CreateColorEdit(true);
        }
        protected override object CreateViewModeControlCore() {
            return CreateColorEdit(false);
        }

        /// <summary>
        /// View mode reuses the edit-mode binding, so both modes show the same converted hex
        /// string.
        /// </summary>
        protected override void ReadViewModeValueCore() {
            ReadEditModeValueCore();
        }

        protected override void ReadEditModeValueCore() {
            // The field name is "format" plus the client identifier of the property name, so each
            // color property on a view gets its own converter field.
            CalculatedField editorStateField = RegisterProperty("format" + PropertyName.ToClientIdentifier());

            string bindPropertyName = BindToCurrentObjectProperty();
            editorStateField.Getter = GetFunctionBody(bindPropertyName);
            editorStateField.Setter = SetFunctionBody(bindPropertyName);

            ((MobileModel.Editor)Control).Value = BindToProperty(editorStateField.Name);
        }

        /// <summary>
        /// The hex branch prefixes '0xff' (opaque alpha) to the six digits, and '&amp;' turns the
        /// string into a signed 32-bit number. Example: '#00ff00' gives '0xff00ff00', then
        /// -16711936. JavaScript masks a shift count to five bits, so '&gt;&gt; 32' shifts by zero
        /// and keeps that value.
        /// </summary>
        private string SetFunctionBody(string bindPropertyName) {
            return $@"(function(){{
                                    if($model.CurrentObject && {bindPropertyName} != 'undefined'){{
                                        if($value.includes('#')){{ //convert from RGB to int
                                            {bindPropertyName} = ('0xff' + $value.slice(1) & 0xffffffff) >> 32;
                                        }}else{{
                                            if($value.includes('rgba')){{ //convert from RGBA to ARGB int
                                                
                                            }}
                                        }}
                                    }}
                                }})();";
        }

        /// <summary>
        /// '&gt;&gt;&gt;0' reads the integer as unsigned and slice(-6) keeps only the RGB digits,
        /// dropping alpha. Example: -16711936 becomes 4278255360, then 'ff00ff00', then '#00ff00'.
        /// </summary>
        private string GetFunctionBody(string bindPropertyName) {
            return $@"return (function(){{
                                    if($model.CurrentObject && {bindPropertyName}){{
                                        return '#'+(({bindPropertyName})>>>0).toString(16).slice(-6);
                                    }}
                                }})();";
        }

        protected virtual ColorPicker CreateColorEdit(bool allowEdit) {
            ColorPicker control = new ColorPicker();
            
            control.MaxLength = Model.MaxLength;

            // The 'as' cast passes null as the node when Model is not a ModelNode.
            LocalizeModelValueEventArgs placeHolderArgs = new LocalizeModelValueEventArgs("ToolTip", Model.ToolTip, Model as DevExpress.ExpressApp.Model.Core.ModelNode);
            OnCustomizeLocalizedValue(placeHolderArgs);

            control.Placeholder = placeHolderArgs.LocalizedValue;

            // Style needs no null check here because the Component constructor always creates it.
            control.Style["width"] = "100%";

            control.ReadOnly = !allowEdit;

            return control;
        }
        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }

    }
}
