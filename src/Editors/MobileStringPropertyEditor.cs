/*
 * Edits a string property as a password box, a multi-line text area or a single-line input, and
 * shows it in view mode as a label computed on the client. The input gets the model's max length
 * and the localized tooltip as its placeholder.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Core;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Templates;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Controls;
using DevExpress.Utils;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public class MobileStringPropertyEditor : MobilePropertyEditor, ISupportLocalizationCustomization {
        public MobileStringPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model) {
        }
        protected override DevExpress.ExpressApp.Mobile.MobileModel.Component CreateEditModeControlCore() {
            Input input;
            // Password takes priority over row count; for example, RowCount 3 without a password
            // flag gives a 105px-high TextArea, and RowCount 1 gives a plain Input.
            if(IsPassword) {
                input = new Passbox();
            }
            else if (Model.RowCount > 1) {
                input = new TextArea();
                input.Style["height"] = "105px";
            }
            else {
                input = new Input();
            }
            input.MaxLength = Model.MaxLength;
            LocalizeModelValueEventArgs args = new LocalizeModelValueEventArgs("ToolTip", Model.ToolTip, Model as ModelNode);
            OnCustomizeLocalizedValue(args);
            input.Placeholder = args.LocalizedValue;
            input.Style["width"] = "100%";
            return input;
        }
        /// <summary>
        /// The label text is an "=" client expression. Reading the property inside try/catch means
        /// a failed read passes an undefined value to $global.replaceRn rather than raising a
        /// script error.
        /// </summary>
        protected override void ReadViewModeValueCore() {
            ((Label)Control).Text = String.Format(
                    @"=(function() {{ 
                var propertyVal; 
                try {{
                  propertyVal = {0};
                }} 
                catch(err) {{ }} 
                return $global.replaceRn({{ value: propertyVal }}); }}) ()", BindToCurrentObjectProperty());
        }
        #region ISupportLocalizationCustomization Members

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null)
                CustomizeLocalizedValue(this, args);
        }

        #endregion
    }
}
