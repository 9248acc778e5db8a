/*
 * Shows a collection property on a mobile detail view as a full-width button, or as an empty label
 * when the list's element type is not persistent. While the client application is being generated,
 * the button's click navigates to a popup window that hosts the nested list view. That navigation
 * passes the property's deferred URI on the current object as the data source URL, along with the
 * localized caption. Setup(IObjectSpace, XafApplication) must run before any control or frame is
 * created, because each of those steps dereferences the stored application. ShowPopupWindow
 * creates the frame lazily and reuses it afterwards.
 */
using System;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Utils;
using System.Collections.Generic;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Mobile.Localization;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileLinkToListPropertyEditor : ListPropertyEditor, IComplexViewItem, IViewModelAware, ISupportLocalizationCustomization, IPopupWindowShowActionEditor
    {
        /// <summary>
        /// Set only by Setup(IObjectSpace, XafApplication). CreateFrame, CreateControlCore and
        /// ShowPopupWindow dereference it, so it must be set before any of them run.
        /// </summary>
        private MobileApplication application;
        private ViewModelManager viewModel;
        public MobileLinkToListPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        protected override Frame CreateFrame(ListView listView)
        {
            // Wraps the nested list view in a window for the popup template context;
            // CreateControlCore later reads that window's Id as the navigation target.
            return application.WindowManager.CreateWindow(TemplateContext.PopupWindow, null, true, false, listView);
        }

        protected override object CreateControlCore()
        {
            // Only a persistent element type gets a button with navigation; any other type falls
            // through to an empty Label.
            if (MemberInfo.ListElementTypeInfo.IsPersistent)
            {
                // The caption passes through CustomizeLocalizedValue first. Its result is used
                // both as the button text and as the caption of the popup list view.
                LocalizeModelValueEventArgs e = new LocalizeModelValueEventArgs("Caption", Caption, Model as DevExpress.ExpressApp.Model.Core.ModelNode);
                OnCustomizeLocalizedValue(e);
                Button button = new Button()
                {
                    Text = e.LocalizedValue,
                    Icon = "edit",
                    Style = new Dictionary<string, string>() { 
                        { "width", "100%" },
                            { "height", "36px" },
                            { "margin", "0px" } }
                };
                MobileWindow frame;
                // Outside client-application generation, the frame is not built and the button
                // gets no OnClick.
                if(application.ClientApplicationCreating)
                {
                    // Builds the nested list view and, through CreateFrame, the Frame; the cast on
                    // the next line relies on CreateFrame returning a MobileWindow.
                    base.CreateControlCore();
                    frame = (MobileWindow)Frame;
                    // For a property named Orders, the DataSourceUrl binding becomes
                    // CurrentObject.Orders.__deferred.uri. JavaScriptStringEncode escapes quotes
                    // in the caption so it stays valid inside its single-quoted literal.
                    button.OnClick = FunctionsManager.GetPredefinedMethod(new LogicCall[]{
                        new LogicNavigateToView(){
                            // Single quotes make the client treat the frame id as a string
                            // literal; for Id "X" the expression is 'X'.
                            ViewIdExpr = "'" + frame.Id + "'",
                            ViewParameters = new LogicParameter[]{
                                FunctionsManager.CreateRootViewModelParameter(ActionId, "null"),
                                new LogicParameter(){
                                    Name = "DataSourceUrl",
                                    ValueExpr = viewModel.BindToModel("CurrentObject." + PropertyName + ".__deferred.uri")
                                },
                                new LogicParameter(){
                                    Name = "ListViewCaption",
                                    ValueExpr = "'" + System.Web.HttpUtility.JavaScriptStringEncode(e.LocalizedValue) + "'"
                                }}
                        }}
                    );
                }

                // Wraps the button in a stack panel stretched to full width so the button fills
                // the row.
                StackPanel stackPanel = new StackPanel()
                {
                    Components = new List<Component>() { button }
                };
                stackPanel.Style["width"] = "100%";
                return stackPanel;
            }
            return new MobileModel.Label();
        }

        public void Setup(IObjectSpace objectSpace, XafApplication application)
        {
            base.Setup(objectSpace, application);
            // The cast throws InvalidCastException for an application that is not a
            // MobileApplication.
            this.application = (MobileApplication)application;
        }

        public void Setup(ViewModelManager viewModel)
        {
            // CreateControlCore uses this manager to build its bindings, so this must be set
            // before control creation.
            this.viewModel = viewModel;
        }

        public ViewModelManager ViewModelManager
        {
            get
            {
                return viewModel;
            }
        }

        public Dictionary<string, object> Control
        {
            get
            {
                return (Dictionary<string, object>)base.Control;
            }
        }

        public void ShowPopupWindow()
        {
            // The first call builds the nested view and frame; later calls reuse the existing
            // Frame.
            if(Frame == null)
            {
                base.CreateControlCore();
            }
           
            application.ShowViewStrategy.ShowWindow((MobileWindow)Frame);
        }

        /// <summary>
        /// The property name is the action id, which CreateControlCore passes to
        /// CreateRootViewModelParameter.
        /// </summary>
        public string ActionId
        {
            get { return PropertyName; }
        }

        protected override ListView CreateListView()
        {
            return base.CreateListView();
        }


        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        /// <summary>
        /// Raised from CreateControlCore before the caption is used; handlers can replace
        /// LocalizedValue to change the button text and the popup caption.
        /// </summary>
        protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args)
        {
            if (CustomizeLocalizedValue != null)
            {
                CustomizeLocalizedValue(this, args);
            }
        }
    }
}
