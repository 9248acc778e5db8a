/*
 * Shows a model's static text as a Label with no padding and Encode turned off.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Editors;
using System.Drawing;
using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public class StaticTextViewItem : StaticText {
        public StaticTextViewItem(IModelStaticText model, Type objectType)
            : base(model, objectType) {
        }

        protected override Color BackColor {
            get {
                throw new NotImplementedException();
            }
            set {
            }
        }
        protected override Color FontColor {
            get {
                throw new NotImplementedException();
            }
            set {
            }
        }
        protected override FontStyle FontStyle {
            get {
                throw new NotImplementedException();
            }
            set {
            }
        }
        protected override void ResetBackColor() {
        }
        protected override void ResetFontColor() {
        }
        protected override void ResetFontStyle() {
        }
        /// <summary>
        /// Text is placed in the label as given, because Encode is false.
        /// </summary>
        protected override object CreateControlCore() {
            Label control = new Label();
            control.Text = Text;
            control.Encode = false;
            control.Style["padding"] = "0px";
            return control;
        }
        /// <summary>
        /// Hides the base Control with a dictionary cast, which throws if base.Control holds a
        /// non-null value of another type.
        /// </summary>
        public new Dictionary<string, object> Control {
            get {
                return (Dictionary<string, object>)base.Control;
            }
        }
    }
}
