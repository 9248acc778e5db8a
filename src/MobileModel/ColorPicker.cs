/*
 * A color picker editor whose only difference from the base Editor is its "colorpicker" type tag.
 */
using System;
using Newtonsoft.Json;
using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class ColorPicker : Editor {
        public ColorPicker()
            : base() {
            Type = "colorpicker";
        }
    }
}
