/*
 * String editor for protected content that shows ProtectedContentText in place of the property
 * value, inside the base label in view mode and the base input in edit mode.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Core;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Templates;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.Controls;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileProtectedContentPropertyEditor : MobileStringPropertyEditor, IProtectedContentEditor {
        public MobileProtectedContentPropertyEditor(Type objectType, IModelMemberViewItem model) :
            base(objectType, model) {
        }
        /// <summary>
        /// ReadValueCore does nothing, so the property's real value is never written into the
        /// control.
        /// </summary>
        protected override void ReadValueCore() {
        }

        #region IProtectedContentEditor Members
        protected override object CreateViewModeControlCore() {
            // The base control is reused, so the casts assume the base returns a Label here and an
            // Input below.
            Label label = (Label)base.CreateViewModeControlCore();
            label.Text = ProtectedContentText;
            return label;
        }
        protected override Component CreateEditModeControlCore() {
            Input input = (Input)base.CreateEditModeControlCore();
            input.Value = ProtectedContentText;
            return input;
        }
        /// <summary>
        /// The text is copied into the control when the control is created, so it must be set
        /// before that happens.
        /// </summary>
        public String ProtectedContentText { get; set; }
        #endregion
    }
}
