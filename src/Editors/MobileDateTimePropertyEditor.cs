/*
 * Edits and displays a date-time property on the mobile client. In edit mode a DateBox is set up
 * from the mobile edit mask, whose name picks the picker type. In view mode a calculated field
 * formats the bound value on the client with the mobile display format, and the model's
 * VariantShowItem setting chooses a plain label, a clock icon beside a label, or only a clock
 * icon. UpdateFormatting fills both format strings from the mobile model unless they were already
 * set, and the control value is compared to the property value without milliseconds so that a
 * round trip through the client is not seen as a change.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Mobile.SystemModule;
using Newtonsoft.Json;
using DevExpress.Utils;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Templates;
using System.Dynamic;
namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileDateTimePropertyEditor : MobilePropertyEditor
    {
        private string displayFormatMobile;
        private string editMaskMobile;
        public MobileDateTimePropertyEditor(Type objectType, IModelMemberViewItem model)
			: base(objectType, model) {
        }
        public override bool CanFormatPropertyValue {
            get { return true; }
        }
        /// <summary>
        /// EditMaskMobile is used both as the display format and, through GetDateFormattingType, to
        /// choose the picker type; it must be non-null here because the mask is lowercased.
        /// </summary>
        protected override Component CreateEditModeControlCore() {
            return new DateBox() { DisplayFormat = EditMaskMobile, Format = GetDateFormattingType(EditMaskMobile), Style = new Dictionary<string, string> { { "width", "100%" } } };
        }
        /// <summary>
        /// Matches the lowercased mask against known format names; for example "ShortTime" becomes
        /// "shorttime" and yields "time", "MonthAndYear" yields "date", and any unrecognized mask
        /// yields "datetime".
        /// </summary>
        private string GetDateFormattingType(string mask) {
            string lower = mask.ToLowerInvariant();
            switch(lower) {
                case "shorttime":
                case "longtime":
                    return "time";
                case "shortdate":
                case "longdate":
                case "monthandday":
                case "monthandyear":
                    return "date";
                case "longdatelongtime":
                case "shortdateshorttime":
                case "datetime-local":
                    return "datetime";
                default:
                    return "datetime";
            }
        }
        /// <summary>
        /// Inside a list row that has a view model manager, the value is read from the row's
        /// CurrentObject in the view model; otherwise it is bound straight to the data property
        /// through the window manager.
        /// </summary>
        protected internal override string BindToCurrentObjectProperty(string propertyName, object propertyValue) {
            if(BindingMode == MobilePropertyEditorBindingMode.ListRowItem && viewModelManager != null) {
                return viewModelManager.BindToModel("CurrentObject." + propertyName, propertyValue);
            }
            return WindowManager.BindToDataProperty(propertyName);
        }
        protected override void ReadViewModeValueCore() {
            // The calculated field name is derived from the property name, e.g. "format" followed
            // by its client identifier, so each date property on a view gets its own formatted
            // field.
            CalculatedField formatted = RegisterProperty("format" + PropertyName.ToClientIdentifier());
            // The format is embedded in a single-quoted JavaScript string literal, so quotes are
            // escaped; for example d 'of' MMMM becomes d \'of\' MMMM. DisplayFormatMobile must be
            // set before this point or Replace throws.
            string displayFormat = DisplayFormatMobile.Replace("'", @"\'");
            // The trailing || null turns an empty or falsy formatting result into null on the
            // client.
            formatted.Getter = "return DevExpress.localization.date.format(" + BindToCurrentObjectProperty() + ",'" + displayFormat + "')||null";
            // The case chosen here must match the control built by CreateViewModeControlCore,
            // because the casts assume that control's shape.
            switch(Model.GetValue<ActionItemPaintStyle>("VariantShowItem")) {
                case ActionItemPaintStyle.Image:
                    ((Label)((StackPanel)Control).Components[1]).Text = BindToProperty(formatted.Name);
                    break;
                case ActionItemPaintStyle.CaptionAndImage:
                    // The CaptionAndImage control is just the clock image, which has no text to
                    // bind.
                    break;
                default:
                    ((Label)Control).Text = BindToProperty(formatted.Name);
                    break;
            }

        }
        protected override object CreateViewModeControlCore() {
            // The CaptionAndImage style shows only the clock icon, the Image style shows the icon
            // followed by the formatted text, and every other style shows a padding-free label.
            switch(Model.GetValue<ActionItemPaintStyle>("VariantShowItem")) {
                case ActionItemPaintStyle.CaptionAndImage:
                    Image image = new Image();
                    image.Style["margin"] = "0px";
                    image.Style["width"] = "auto";
                    image.Style["height"] = "auto";
                    image.Src = ImageHelper.GetImageBase64("Clock_Image");
                    return image;
                case ActionItemPaintStyle.Image:
                    Dictionary<string, string> labelStyle = new Dictionary<string, string>{
                        {  "fontWeight" , "inherit" },
                        {  "color" , "inherit" },
                        {  "fontSize" , "inherit" }
                    };
                    // The panel styles start as copies of labelStyle so they inherit font weight,
                    // colour and size from the surrounding row, then add their own spacing and
                    // sizing.
                    Dictionary<string, string> panelLabelStyle = new Dictionary<string, string>(labelStyle);
                    panelLabelStyle["marginLeft"] = "3px";
                    panelLabelStyle["padding"] = "0px";
                    panelLabelStyle["width"] = "auto";

                    Dictionary<string, string> panelImageStyle = new Dictionary<string, string>(labelStyle);
                    panelImageStyle["margin"] = "0px 3px 0px 0px";
                    panelImageStyle["width"] = "auto";
                    panelImageStyle["height"] = "auto";
                    StackPanel panel = new StackPanel() {
                        Orientation = "horizontal",
                        Components = new List<Component>() {
                            new Image() { Style = panelImageStyle, Src = ImageHelper.GetImageBase64("Clock_Image") }, 
                            new Label() { Style = panelLabelStyle }
                        }
                    };

                    return panel;
                default:
                    Label label = new Label();
                    label.Style["padding"] = "0px";
                    return label;
            }
        }
        /// <summary>
        /// Drops the millisecond part and converts to UTC; for example 10:00:00.250 local and
        /// 10:00:00.000 local both reduce to the same UTC instant. The argument must be a boxed
        /// DateTime or the cast throws.
        /// </summary>
        private static DateTime RemoveMilliseconds(object controlValue) {
            DateTime date = (DateTime)controlValue;
            return date.AddMilliseconds(-date.Millisecond).ToUniversalTime();
        }
        /// <summary>
        /// When the client returns a value equal to the property value except for milliseconds, the
        /// original property value is kept, so an unchanged date is not written back with its
        /// milliseconds lost.
        /// </summary>
        protected override object GetControlValueCore() {
            object controlValue = base.GetControlValueCore();
            if(controlValue != null && PropertyValue != null && RemoveMilliseconds(controlValue) == RemoveMilliseconds(PropertyValue)) {
                controlValue = PropertyValue;
            }
            return controlValue;
        }

        protected override void UpdateFormatting() {
            base.UpdateFormatting();
            if(CanFormatPropertyValue) {
                // Only null fields are filled from the model, so a format assigned through
                // DisplayFormatMobile or EditMaskMobile before this runs takes precedence.
                if(displayFormatMobile == null) {
                    displayFormatMobile = ((IModelCommonMemberViewItemMobile)Model).DisplayFormatMobile;
                }
                if(editMaskMobile == null) {
                    editMaskMobile = ((IModelCommonMemberViewItemMobile)Model).EditMaskMobile;
                }
            }
        }
        public string DisplayFormatMobile{
            get{ return displayFormatMobile;}
            set{ displayFormatMobile = value;}
        }
        public string EditMaskMobile {
            get { return editMaskMobile; }
            set { editMaskMobile = value; }
        }
    }
}
