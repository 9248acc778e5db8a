/*
 * Edits a reference property through a full-width button that opens a popup detail view of the
 * referenced object. While the client application is being created, CreateEditModeControlCore
 * builds the popup window once and wires the button's click script to navigate to it.
 * CreateShowViewParameters creates a PopupWindowShowAction whose handler builds the detail view in
 * Edit mode. On the server, GetControlValueCore reopens the popup, restores its view model from
 * the client value, commits the popup's object space, removes the window and returns the edited
 * object from this editor's object space.
 */
using System;
using System.Collections.Generic;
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
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.Utils;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Controls;
using DevExpress.ExpressApp.Model.Core;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileObjectPropertyEditor : MobileObjectPropertyEditorBase, ISupportLocalizationCustomization, IPopupWindowShowActionEditor {
        public MobileObjectPropertyEditor(Type objectType, IModelMemberViewItem model) 
            : base(objectType, model) {
        }
        protected override string GetDisplayMember() {
            // With no display member, an empty string is returned instead of dereferencing null.
            if(helper.DisplayMember == null) {
                return string.Empty;
            }
            return helper.DisplayMember.Name;
        }
        void showObjectAction_CustomizePopupWindowParams(object sender, CustomizePopupWindowParamsEventArgs args) {
            // The model's view id is used when a view is set, and the same id drives both the
            // detail view and the calculated context.
            String viewId = Model.View != null ? Model.View.Id : "";
            DetailView detailView = ObjectEditorHelper.CreateDetailView(Application, ObjectSpace, PropertyValue, MemberInfo.MemberType, AllowEdit, viewId);
            // The popup's detail view is always put in Edit mode after it is created.
            detailView.ViewEditMode = DevExpress.ExpressApp.Editors.ViewEditMode.Edit;
            args.View = detailView;
            args.Context = Application.CalculateContext(null, viewId);
        }
        protected override object GetControlValueCore() {
            // ShowPopupWindow must run first so that CurrentActiveWindow is the popup; its
            // controls are then created before the client state is restored into its template.
            ShowPopupWindow();
            MobileWindow mobileWindow = Application.ShowViewStrategy.CurrentActiveWindow;
            mobileWindow.CreateControls();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            IDictionary<string, object> currentObjectDictionary = this.GetViewModelControlValue() as IDictionary<string, object>;
            parameters.Add("CurrentObject", currentObjectDictionary);

            ((MobileWindowTemplate)mobileWindow.Template).RestoreViewModelState(parameters);
            // The popup's changes are committed before the window is removed, and GetObject
            // returns the same object as loaded in this editor's object space.
            mobileWindow.View.ObjectSpace.CommitChanges();
            Application.ShowViewStrategy.Windows.Remove(mobileWindow);
            return ObjectSpace.GetObject(mobileWindow.View.CurrentObject);
        }
        protected override Component CreateEditModeControlCore() {
            LocalizeModelValueEventArgs args = new LocalizeModelValueEventArgs("Caption", Caption, Model as ModelNode);
            OnCustomizeLocalizedValue(args);
            Button button = new Button() { Text = args.LocalizedValue, Style = new Dictionary<string, string> { { "width", "100%" } } }; ;
            
            // The popup window and the click script are created only while the client application
            // is being built; at any other time the button has no OnClick.
            if (Application.ClientApplicationCreating) {
                ShowViewParameters svp = CreateShowViewParameters();
                MobileWindow mobileWindow = Application.WindowManager.CreateWindow(svp);
                ((Parameter)mobileWindow.ViewModelManager.Properties["CurrentObjectEdit"]).Shared = true;
                mobileWindow.ViewModelManager.Properties["CurrentObject"].Observables.Clear();
                // The script navigates to the popup window by its id, passes the current object's
                // bound property as CurrentObjectEdit and the root view model parameter keyed by
                // ActionId.
                button.OnClick = FunctionsManager.GetMethodFromJScript(String.Format(
                                    @"$functions.navigateToView('{0}', {{ 
                                       CurrentObjectEdit: {1},
                                       RootViewModel: {2}
                                   }});", mobileWindow.Id, BindToCurrentObjectProperty(), FunctionsManager.GetRootViewModelParameterString(ActionId, "null")));
            }
            return button;
        }
        ShowViewParameters CreateShowViewParameters() {
            // Every call creates a new action and subscribes the handler, so each popup gets its
            // own freshly built detail view.
            PopupWindowShowAction showAction = new PopupWindowShowAction(null, "ShowObject", "");
            showAction.CustomizePopupWindowParams += showObjectAction_CustomizePopupWindowParams;
            return Application.WindowManager.CreatePopupActionShowViewParameters(showAction);
        }
        protected override ObjectEditorHelperBase CreateHelper() {
            return new ObjectEditorHelper(MemberInfo.MemberTypeInfo, Model);
        }
        public DevExpress.ExpressApp.Editors.ObjectEditorHelper Helper {
            get {
                return (DevExpress.ExpressApp.Editors.ObjectEditorHelper)helper;
            }
        }

#region IPopupWindowShowActionEditor Members

        public void ShowPopupWindow() {
            Application.ShowViewStrategy.ShowView(CreateShowViewParameters(), new ShowViewSource(null, null));
        }

#endregion
        /// <summary>
        /// The action id is the property name, and it keys the root view model parameter in the
        /// click script.
        /// </summary>
        public string ActionId {
            get {
                return PropertyName;
            }
        }
        #region ISupportLocalizationCustomization Members

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null)
                CustomizeLocalizedValue(this, args);
        }
        #endregion
    }
}
