/*
 * Makes immediate-post-data editors on editable detail views trigger a client model update. Each
 * such editor gets a watcher property whose getter copies the editor's current value into a shared
 * old-values object. The getter calls $global.updateModel when that object's JSON changes, and the
 * watcher is bound in an on-show script.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    using System;
    using DevExpress.ExpressApp;

    using DevExpress.ExpressApp.Mobile.MobileModel;
    using DevExpress.ExpressApp.Mobile.Templates;
    using DevExpress.ExpressApp.Mobile.Editors;
    using DevExpress.Xpo;
	using Newtonsoft.Json.Linq;
    using DevExpress.ExpressApp.Editors;

    public class MobilePropertyEditorImmediatePostDataController : ViewController<DetailView> {
        protected override void OnActivated() {
            base.OnActivated();
        }
        protected override void OnViewControlsCreated() {
            base.OnViewControlsCreated();
            // Only edit-mode views get watchers. The old-values object starts empty and is shared
            // by all watchers of the view.
            if(View.GetViewEditMode() == ViewEditMode.Edit) {
                var window = (MobileWindow)Frame;
                var viewModelManager = window.ViewModelManager;
                var oldValuesModelProperty = viewModelManager.RegisterProperty("CurrentObject_OldImmediatePostDataPropertiesValues");
                oldValuesModelProperty.DefaultValue = new JObject();
                var propertyEditors = View.GetItems<MobilePropertyEditor>();
                foreach(var propertyEditor in propertyEditors) {
                    if(propertyEditor.ImmediatePostData) {
                        var immediatePostDataModelProperty = window.ViewModelManager.RegisterProperty("CurrentObject_" + propertyEditor.PropertyName.ToClientIdentifier() + "ImmediatePostDataWatcher");
                        ((MobileWindowTemplate)window.Template).RegisterClientScriptOnShow("Initialize" + immediatePostDataModelProperty.Name, viewModelManager.BindToModel(immediatePostDataModelProperty.Name));
                        string lastPartOfPropertyPath = null;
                        // For reference properties the key member name is appended, so only the
                        // key is recorded. When the type has no key member, String.Format inserts
                        // an empty string for the null argument and the whole value is stored.
                        if(propertyEditor.MemberInfo.MemberTypeInfo.KeyMember != null) {
                            lastPartOfPropertyPath = "." + propertyEditor.MemberInfo.MemberTypeInfo.KeyMember.Name;
                        }
                        // The getter snapshots the old values as JSON, records the current value,
                        // and posts only if the JSON changed and $model.isUpdateCompleted is true.
                        // For example, a reference property stored with key 5 that becomes 7 after
                        // a new choice changes the string, and updateModel runs.
                        immediatePostDataModelProperty.Getter = FunctionsManager.GetMethodFromJScript(String.Format(@"
                                var oldValuesPropertyString = JSON.stringify({3});
                                if(!!{0}) {{
                                    if(typeof {0}.{1} === 'object' && !!{0}.{1}){{
                                        {3}['{1}'] = {0}.{1}{2};
                                    }}
                                    else{{
                                        {3}['{1}'] = {0}.{1};
                                    }}
                                }}
                                if(JSON.stringify({3}) !== oldValuesPropertyString && $model.isUpdateCompleted) {{
                                   $global.updateModel({{ model: $model }}); 
                                }}", viewModelManager.BindToModel("CurrentObject"), propertyEditor.PropertyName, lastPartOfPropertyPath, viewModelManager.BindToModel(oldValuesModelProperty.Name)));
                    }
                }
            }
        }
    }
}
