/*
 * Builds the caption shown for a mobile window as a client-side data binding rather than fixed
 * text. For a list view it registers an optional caption parameter, falling back to the localized
 * view caption. For a detail view it turns the class's object caption format into JavaScript that
 * reads the current client object. It falls back to the localized caption when the format yields
 * nothing. Each localized caption first passes through the CustomizeLocalizedValue event so
 * subscribers can replace it.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public class MobileWindowTemplateController : WindowTemplateController, ISupportLocalizationCustomization {
        /// <summary>
        /// Builds the text for one placeholder of the object caption format as a fragment that
        /// closes a single-quoted JavaScript string, concatenates a null-checked value and reopens
        /// the string. The fragment only works when the result is later placed inside quotes, as
        /// the detail-view getter does.
        /// </summary>
        private void ObjectFormatter_CustomGetValue(object sender, CustomGetValueEventArgs e) {
            string path = e.Object + "." + e.MemberPath;
            ITypeInfo typeInfo = ((Frame)Window).View.ObjectTypeInfo;
            if (typeInfo != null) {
                IMemberInfo memberInfo = typeInfo.FindMember(e.MemberPath);
                if (memberInfo != null) {
                    ITypeInfo memberTypeInfo = memberInfo.MemberTypeInfo;
                    if (memberTypeInfo.DefaultMember != null) {
                        // If the member's type has a default member, that member is shown. For
                        // example, object "$model.CurrentObject", member path "Customer" and
                        // default member "Name" give
                        // '+(($model.CurrentObject.Customer&&$model.CurrentObject.Customer.Name)?$model.CurrentObject.Customer.Name:
                        // '')+'.
                        e.Value = string.Format("'+(({0}&&{0}.{1})?{0}.{1}: '')+'", path, memberTypeInfo.DefaultMember.Name);
                        e.Handled = true;
                        return;
                    }
                }
            }
            // Used when the view has no type info, the member is not found or its type has no
            // default member. A falsy value becomes an empty string instead of "undefined" or
            // "null".
            e.Value = string.Format("'+(({0})?{0}: '')+'", path);
            e.Handled = true;
        }
        /// <summary>
        /// Only list and detail views get a caption here. Any other view returns a SplitString
        /// whose FirstPart is an empty string, and the base caption is used only when the window
        /// has no view.
        /// </summary>
        protected override DevExpress.ExpressApp.Utils.SplitString GetWindowCaption(string formText) {
            View view = ((Frame)Window).View;
            if(view != null) {
                string captionPart = "";
                if(view is ListView) {
                    LocalizeValueEventArgs captionArgs = new LocalizeModelValueEventArgs("Caption", view.Caption, (DevExpress.ExpressApp.Model.Core.ModelNode)view.Model);
                    OnCustomizeLocalizedValue(captionArgs);
                    ViewModelManager manager = ((MobileWindow)Window).ViewModelManager;
                    // The ListViewCaption parameter defaults to null, so the getter below shows
                    // the localized caption until the client supplies a value.
                    ModelProperty parameter = manager.RegisterParameter("ListViewCaption", null);
                    parameter.DefaultValue = null;
                    ModelProperty captionProperty = manager.RegisterProperty("ListViewCaptionData");
                    captionProperty.Getter = string.Format("if($model.ListViewCaption != null) {{ return $model.ListViewCaption; }} return '{0}' ", System.Web.HttpUtility.JavaScriptStringEncode(captionArgs.LocalizedValue));
                    captionPart = manager.BindToModel(captionProperty.Name);
                }
                if(view is DetailView) {
                    ViewModelManager manager = ((MobileWindow)Window).ViewModelManager;
                    IModelClass modelClass = view.Model.Application.BOModel.GetClass(view.ObjectTypeInfo.Type);
                    // The handler is attached to the static event only around this one Format call
                    // and removed right after. Other ObjectFormatter uses therefore keep their
                    // usual output.
                    ObjectFormatter.CustomGetValue += new EventHandler<CustomGetValueEventArgs>(ObjectFormatter_CustomGetValue);
                    string objectCaption = string.Format(new ObjectFormatter(), modelClass.ObjectCaptionFormat, "$model.CurrentObject");
                    ObjectFormatter.CustomGetValue -= new EventHandler<CustomGetValueEventArgs>(ObjectFormatter_CustomGetValue);
                    LocalizeValueEventArgs defaultCaptionArgs = new LocalizeModelValueEventArgs("Caption", view.Caption, (DevExpress.ExpressApp.Model.Core.ModelNode)view.Model);
                    OnCustomizeLocalizedValue(defaultCaptionArgs);
                    if(!string.IsNullOrEmpty(objectCaption)) {
                        ModelProperty captionProperty = manager.RegisterProperty("CaptionView");
                        // The generated getter returns the formatted object caption when a current
                        // object exists and the caption is non-empty. Otherwise it returns the
                        // localized view caption.
                        captionProperty.Getter = string.Format("if($model.CurrentObject) {{ var result = '{0}'; if(result) return result; }} return '{1}' ", objectCaption, System.Web.HttpUtility.JavaScriptStringEncode(defaultCaptionArgs.LocalizedValue));
                        captionPart = manager.BindToModel(captionProperty.Name);
                    }
                    else {
                        // With an empty format result, no client property is registered and the
                        // plain localized caption is used directly.
                        captionPart = defaultCaptionArgs.LocalizedValue;
                    }
                }
                return new DevExpress.ExpressApp.Utils.SplitString() { FirstPart = captionPart };
            }
            return base.GetWindowCaption(formText);
        }
        #region ISupportLocalizationCustomization Members

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }

        #endregion
    }
}
