/*
 * Shows an enum property as a lookup in edit mode, and in view mode as a label, an image or both,
 * chosen by the model's VariantShowItem value. Values, captions and images come from an
 * EnumDescriptor, and each caption goes through the CustomizeLocalizedValue event before it is
 * used. In view mode a calculated client property is registered whose getter switches on the
 * current enum value and returns an object with img and text fields, and the view control binds to
 * those fields. CreateViewModeControlCore and ReadViewModeValueCore read the same setting, so the
 * layout one builds matches the casts the other makes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Controls;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileEnumPropertyEditor : MobilePropertyEditor, ISupportLocalizationCustomization{
        EnumDescriptor descriptor;
        Type enumType;
        public MobileEnumPropertyEditor(Type objectType, IModelMemberViewItem model) :
            base(objectType, model) {
            descriptor = new EnumDescriptor(MemberInfo.MemberType);
            enumType = MemberInfo.MemberType;
        }
        /// <summary>
        /// Produces one lookup item per descriptor value, in descriptor order, with the localized
        /// caption as Title and the raw enum value as Value; the edit-mode Lookup reads these
        /// through its "title" and "value" expressions.
        /// </summary>
        LookupItem[] GetValues() {
            List<LookupItem> lookupItemList = new List<LookupItem>();
            foreach(object value in descriptor.Values) {
                LocalizeEnumValueEventArgs args = new LocalizeEnumValueEventArgs(enumType, value, descriptor.GetCaption(value));
                OnCustomizeLocalization(args);
                lookupItemList.Add(new LookupItem() { Title = args.LocalizedValue, Value = value });
            }
            return lookupItemList.ToArray();
        }

        /// <summary>
        /// Builds a client method that takes the property as a parameter bound to the current
        /// object, then switches on that bound value with one case per enum value, each case
        /// returning an {img, text} literal.
        /// </summary>
        Method CreateRuleGetter() {
            LogicVariable variable = new LogicVariable() { Name = PropertyName, Parameter = true };
            LogicParameter param = new LogicParameter() { Name = PropertyName, ValueExpr = BindToCurrentObjectProperty() };
            List<LogicCase> cases = new List<LogicCase>();
            foreach(object val in descriptor.Values) {
                String imageName = descriptor.GetImageInfo(val).ImageName;
                LocalizeEnumValueEventArgs args = new LocalizeEnumValueEventArgs(enumType, val, descriptor.GetCaption(val));
                OnCustomizeLocalization(args);
                String localizedValue = args.LocalizedValue;
                LogicEvent @event = new LogicEvent() {
                    Flow = LogicEventFlow.Return,
                    ReturnExpr = String.Format(
                        @"{{img:'{0}', text:'{1}'}}",
                        ImageHelper.GetImageBase64(imageName),
                        System.Web.HttpUtility.JavaScriptStringEncode(localizedValue))
                };
                // Case labels are the enum's integer values: a member with value 2 gives case 2,
                // and a null value gives a case labelled null. Unboxing to int works only for
                // enums whose underlying type is int.
                LogicCase @case = new LogicCase() { ValueExpr = val == null ? "null" : ((int)val).ToString(), Calls = new LogicCall[] { @event } };
                cases.Add(@case);
            }
            LogicSwitch switchCall = new LogicSwitch();
            switchCall.Cases = cases.ToArray();
            switchCall.Expr = BindToCurrentObjectProperty();
            Logic logic = new Logic();
            logic.Variables = new LogicVariable[] { variable };
            logic.Calls = new LogicCall[] { switchCall };
            return new Method() { Logic = logic, Parameters = new LogicParameter[] { param } };
        }
        /// <summary>
        /// Inside list rows that have a view model manager, the binding goes through the model path
        /// "CurrentObject.&lt;name&gt;"; in every other case it binds straight to the window's data
        /// property.
        /// </summary>
        protected internal override String BindToCurrentObjectProperty(String propertyName, Object propertyValue) {
            if(this.BindingMode == MobilePropertyEditorBindingMode.ListRowItem && viewModelManager != null) {
                return viewModelManager.BindToModel("CurrentObject." + propertyName, propertyValue);
            }
            else {
                return WindowManager.BindToDataProperty(propertyName);
            }
        }
        protected override void ReadViewModeValueCore() {
            // The calculated property's name is the property's client identifier with "DataSource"
            // appended, and the bindings below add ".img" or ".text" to it.
            String propertyName = PropertyName.ToClientIdentifier() + "DataSource";
            CalculatedField field = RegisterProperty(propertyName);
            field.Getter = CreateRuleGetter();
            // The casts depend on CreateViewModeControlCore having built the control for the same
            // setting: an Image, a StackPanel with the Label at index 0 and the Image at index 1,
            // or a Label.
            switch(Model.GetValue<ActionItemPaintStyle>("VariantShowItem")) {
                case ActionItemPaintStyle.Image:
                    ((Image)Control).Src = BindToProperty(String.Format("{0}.img", propertyName));
                    break;
                case ActionItemPaintStyle.CaptionAndImage:
                    ((Label)((StackPanel)Control).Components[0]).Text = BindToProperty(String.Format("{0}.text", propertyName));
                    ((Image)((StackPanel)Control).Components[1]).Src = BindToProperty(String.Format("{0}.img", propertyName));
                    break;
                default:
                    ((Label)Control).Text = BindToProperty(String.Format("{0}.text", propertyName));
                    break;
            }
        }
        protected override object CreateViewModeControlCore() {
            switch(Model.GetValue<ActionItemPaintStyle>("VariantShowItem")) {
                case ActionItemPaintStyle.Image:
                    Image image = new Image();
                    image.Style["margin"] = "0px";
                    image.Style["width"] = "auto";
                    image.Style["height"] = "auto";
                    return image;
                case ActionItemPaintStyle.CaptionAndImage:
                    // Label and image each start from a copy of the shared style, so one element's
                    // changes do not reach the other. The 3px right margin on the label and 3px
                    // left margin on the image space the two apart.
                    Dictionary<string, string> commonStyle = new Dictionary<string, string>() { { "fontWeight", "inherit" }, { "color", "inherit" }, { "fontSize", "inherit" } };
                    Dictionary<string, string> labelStyle = new Dictionary<string, string>(commonStyle);
                    labelStyle["marginRight"] = "3px";
                    labelStyle["padding"] = "0px";
                    labelStyle["width"] = "auto";
                    Dictionary<string, string> imageStyle = new Dictionary<string, string>(commonStyle);
                    imageStyle["margin"] = "0px 0px 0px 3px";
                    imageStyle["width"] = "auto";
                    imageStyle["height"] = "auto";
                    StackPanel layout = new StackPanel() { Orientation = "horizontal", Components = new List<Component>() { new Label() { Style = labelStyle }, new Image() { Style = imageStyle } } };
                    return layout;
                default:
                    Label label = new Label();
                    label.Style["padding"] = "0px";
                    return label;
            }
        }
        protected override Component CreateEditModeControlCore() {
            return new Lookup() {
                CloseOnOutsideClick = true, DisplayExpression = "title", ValueExpression = "value", DataSource = GetValues(),
                ReadOnly = ViewEditMode == ViewEditMode.View
            };
        }
        #region ISupportLocalizationCustomization
        
        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        /// <summary>
        /// Handlers may replace LocalizedValue; with no handler attached, the descriptor's caption
        /// is used unchanged.
        /// </summary>
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null)
                CustomizeLocalizedValue(this, args);
        }
        #endregion
    }
}
