/*
 * Shows a boolean property as a switch, using the same editable switch for viewing but marked
 * read-only and filled the same way as in edit mode.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using Newtonsoft.Json;
using DevExpress.Utils;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Security;
using System.Dynamic;
namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileBooleanPropertyEditor: MobilePropertyEditor 
    {
        public MobileBooleanPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model) {
        }
        protected override object CreateViewModeControlCore() {
            // View mode reuses the edit-mode Switch rather than building a separate display
            // control, so both modes look identical.
            Editor control = (Editor) CreateEditModeControlCore();
            control.ReadOnly = true;
            return control;
        }
        protected override void ReadViewModeValueCore() {
            ReadEditModeValueCore();
        }
        protected override Component CreateEditModeControlCore() {
            return new Switch();
        }
    }
}
