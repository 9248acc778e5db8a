/*
 * Shows a numeric property as a number box with spin buttons. Min and Max are read through
 * reflection from the public static MinValue and MaxValue fields of the property's underlying
 * type.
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
using DevExpress.ExpressApp.Utils.Design;
using DevExpress.ExpressApp.Localization;
using System.Reflection;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileNumberPropertyEditor : MobilePropertyEditor {
        public MobileNumberPropertyEditor(Type objectType, IModelMemberViewItem model) :
            base(objectType, model) {
        }

        protected override Component CreateEditModeControlCore() {
            NumberBox numberBox = new NumberBox() {
                ShowSpinButtons = true			
            };

            Type t = GetUnderlyingType();
            // For a static field the argument to GetValue is ignored. For int this gives a range
            // of -2147483648 to 2147483647, and the underlying type must declare both fields, as
            // the built-in numeric types do.
            numberBox.Max = t.GetField("MaxValue").GetValue(0);
            numberBox.Min = t.GetField("MinValue").GetValue(0);
            return numberBox;
        }
    }
}
