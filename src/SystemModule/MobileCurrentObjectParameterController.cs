/*
 * Sets up the client view model's CurrentObject for each view. When the frame's template changes,
 * RegisterCurrentObjectProperty creates the CurrentObject property and, for detail views, backs it
 * with the CurrentObjectEdit and CurrentObjectNew parameters. Once view controls exist, the
 * object's key and an IsNewCurrentObject flag are pushed into the view model.
 * MobileDataExpandController reads the CurrentObjectEdit parameter registered here.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    using System;
    using System.Security.Principal;
    using DevExpress.ExpressApp;
    using DevExpress.ExpressApp.Actions;
    using DevExpress.ExpressApp.DC;
    using DevExpress.ExpressApp.Editors;
    using DevExpress.ExpressApp.Mobile.Editors;
    using DevExpress.ExpressApp.Mobile.Model;
    using DevExpress.ExpressApp.Model;
    using DevExpress.ExpressApp.SystemModule;
    using DevExpress.ExpressApp.Xpo;
    using DevExpress.ExpressApp.DC.Xpo;
    using DevExpress.Xpo;
    using DevExpress.ExpressApp.Localization;
    using System.Linq;
    using DevExpress.ExpressApp.Mobile.MobileModel;
    using DevExpress.ExpressApp.Xpo.Model;
    using DevExpress.ExpressApp.Templates;
    using DevExpress.ExpressApp.Mobile.Templates;

    public class MobileCurrentObjectParameterController : ViewController {
        protected internal ModelProperty RegisterCurrentObjectProperty(ViewModelManager viewModelManager, ITypeInfo typeInfo, MobileApplication application) {
            ModelProperty objectModel = viewModelManager.RegisterProperty("CurrentObject");
            // The check keeps a single * entry when this runs again for the same view model, for
            // example on a later template change.
            if(!objectModel.Observables.Contains("*")) {
                objectModel.Observables.Add("*");
            }
            if(application != null && Frame.View is DetailView) {
                DataStore dataStore = null;
                // Only persistent types get a global OData data store; for other types
                // CurrentObjectEdit is registered with a null store.
                if(typeInfo.IsPersistent) {
                    dataStore = application.DataStoreManager.CreateGlobalODataStore(typeInfo);
                }
                Parameter currentObjectEditModel = viewModelManager.RegisterParameter("CurrentObjectEdit", dataStore);
                currentObjectEditModel.DefaultValue = null;
                Parameter currentObjectNewModel = viewModelManager.RegisterParameter("CurrentObjectNew", null);
                currentObjectNewModel.DefaultValue = null;
                // The getter prefers the loaded object and falls back to CurrentObjectNew. The
                // setter deep-merges a value into an existing current object and otherwise stores
                // it in CurrentObjectNew. With nothing loaded, assigning a value puts it into
                // CurrentObjectNew, which the getter then returns.
                objectModel.Getter = @"if(!!$model.CurrentObjectEdit) { return $model.CurrentObjectEdit; } else { return $model.CurrentObjectNew; }";
                objectModel.Setter = @"if(!!$model.CurrentObject) {  $.extend(true, $model.CurrentObject, $value); } else { $model.CurrentObjectNew = $value;  }";
            }
            return objectModel;
        }
        private void Frame_TemplateChanged(object sender, EventArgs e) {
            if(Frame.Template != null && Frame.View != null) {
                RegisterCurrentObjectProperty(((MobileWindowTemplate)Frame.Template).ViewModelManager, Frame.View.ObjectTypeInfo, (MobileApplication)Application);
            }
        }
        protected override void OnViewControlsCreated() {
            base.OnViewControlsCreated();
            MobileWindow window = (MobileWindow)Frame;
            // For an existing persisted object whose type has a key member, the key value is
            // written to CurrentObject.<key name>.
            if(View.CurrentObject != null && !ObjectSpace.IsNewObject(View.CurrentObject) && View.ObjectTypeInfo.KeyMember != null) {
                window.ViewModelManager.UpdatePropertyValue("CurrentObject." + View.ObjectTypeInfo.KeyMember.Name, ObjectSpace.GetKeyValue(View.CurrentObject));
            }
            // Null, new and non-persistent objects all count as new, so an already saved object of
            // a non-persistent type is reported as new.
            var isNewCurrentObject = View.CurrentObject == null || ObjectSpace.IsNewObject(View.CurrentObject) || !View.ObjectTypeInfo.IsPersistent;
            window.ViewModelManager.RegisterProperty("IsNewCurrentObject");
            window.ViewModelManager.UpdatePropertyValue("IsNewCurrentObject", isNewCurrentObject);
        }
        protected override void OnActivated() {
            base.OnActivated();
            Frame.TemplateChanged += Frame_TemplateChanged;
        }
        protected override void OnDeactivated() {
            base.OnDeactivated();
            Frame.TemplateChanged -= Frame_TemplateChanged;
        }
    }
}
