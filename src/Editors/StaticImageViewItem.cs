/*
 * Shows a static image item as an Image control whose source is the model image encoded as base64,
 * with all margins at zero and automatic width and height.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public class StaticImageViewItem : StaticImage {
        public StaticImageViewItem(IModelStaticImage model, Type objectType)
            : base(model, objectType) {
        }
        protected override object CreateControlCore() {
            return new Image { Src = ImageHelper.GetImageBase64(ImageName), Style = new Dictionary<string, string> { { "marginTop", "0px" }, { "marginBottom", "0px" }, { "marginLeft", "0px" }, { "marginRight", "0px" }, { "width", "auto" }, { "height", "auto" } } };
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
