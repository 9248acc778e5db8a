/*
 * Configures an XAF module for mobile applications. The constructor sets process-wide data access
 * defaults. The overrides name the required modules, add a list view generator updater, and map
 * editor aliases and value types to mobile property and list editors. They also list the module's
 * controllers and regular types and attach mobile model interfaces to existing ones. Setup, for a
 * MobileApplication only, subscribes to the application config event so that a "xafmobile" client
 * module is added to the config, and initializes a resources patcher.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Utils;
using DevExpress.Persistent.Validation;
using DevExpress.Utils;
using System;
using System.Linq;
using DevExpress.ExpressApp.Model.NodeGenerators;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Updating;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    [ToolboxTabName("DX.17.2: XAF Modules")]
    [ToolboxBitmap(typeof(MobileApplication), "Resources.Toolbox_Module_System_Mobile.ico")]
    [ToolboxItemFilter("Xaf.Platform.Mobile")]
    [Description("Overrides Controllers from the SystemModule and supplies additional basic Controllers that are specific for Mobile XAF applications.")]
    public sealed class SystemMobileModule : ModuleBase {
        public SystemMobileModule() {
            // This assigns a static member, so every nested list view generated in the process
            // after this module is created defaults to server mode, not only the views of this
            // module.
            ModelViewsNodesGenerator.NestedListViewDefaultDataAccessMode = DevExpress.ExpressApp.CollectionSourceDataAccessMode.ServerMode;
            // MobileListEditor is declared to support exactly two access modes, ServerMode and
            // Client, matching the nested list view default set just above.
            DataAccessModeHelper.RegisterEditorSupportedModes(typeof(MobileListEditor), new List<CollectionSourceDataAccessMode> { CollectionSourceDataAccessMode.ServerMode, CollectionSourceDataAccessMode.Client });
        }
        /// <summary>
        /// SystemModule and SecurityModule are required, so they are loaded alongside this module.
        /// </summary>
        protected override ModuleTypeList GetRequiredModuleTypesCore() {
            return new ModuleTypeList(
                typeof(DevExpress.ExpressApp.SystemModule.SystemModule), typeof(DevExpress.ExpressApp.Security.SecurityModule));
        }
        public override void AddGeneratorUpdaters(DevExpress.ExpressApp.Model.Core.ModelNodesGeneratorUpdaters updaters) {
            base.AddGeneratorUpdaters(updaters);
            // The base updaters are added first, then the mobile list view generator updater.
            updaters.Add(new MobileModelListViewNodesGeneratorUpdater());
        }
        protected override void RegisterEditorDescriptors(DevExpress.ExpressApp.Editors.EditorDescriptorsFactory editorDescriptorsFactory) {
            base.RegisterEditorDescriptors(editorDescriptorsFactory);
            // Any list view asking for the GridListEditor name with any object type gets
            // MobileListEditor instead.
            editorDescriptorsFactory.RegisterListEditor(DevExpress.ExpressApp.Editors.ListEditorNames.GridListEditor, typeof(object), typeof(MobileListEditor), true);
            editorDescriptorsFactory.RegisterViewItem(typeof(DevExpress.ExpressApp.Model.IModelStaticText), typeof(StaticTextViewItem), true);
            editorDescriptorsFactory.RegisterViewItem(typeof(DevExpress.ExpressApp.Model.IModelStaticImage), typeof(StaticImageViewItem), true);
            editorDescriptorsFactory.RegisterViewItem(typeof(DevExpress.ExpressApp.Model.IModelActionContainerViewItem), typeof(MobileActionContainerViewItem), true);
            // Both the non-generic IEnumerable and the open generic IEnumerable<> are registered
            // under "ListProperty", so typed and untyped collection properties resolve to the same
            // link-to-list editor.
            editorDescriptorsFactory.RegisterPropertyEditor("ListProperty", typeof(System.Collections.IEnumerable), typeof(MobileLinkToListPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor("ListProperty", typeof(IEnumerable<>), typeof(MobileLinkToListPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.StringPropertyEditor, typeof(string), typeof(MobileStringPropertyEditor), true);
            // TimeSpan has no dedicated mobile editor and is edited as a string.
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.TimeSpanPropertyEditor, typeof(TimeSpan), typeof(MobileStringPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.ImagePropertyEditor, typeof(System.Drawing.Image), typeof(MobileImagePropertyEditor), true);
            // Byte[] is mapped twice: to MobileImagePropertyEditor under the image alias with the
            // flag false, and to MobileStringPropertyEditor under ByteArrayPropertyEditor with the
            // flag true.
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.ImagePropertyEditor, typeof(Byte[]), typeof(MobileImagePropertyEditor), false);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.EnumPropertyEditor, typeof(Enum), typeof(MobileEnumPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.ColorPropertyEditor, typeof(Color), typeof(MobileColorPickerPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.IntegerPropertyEditor, typeof(Int16), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.IntegerPropertyEditor, typeof(Int32), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.IntegerPropertyEditor, typeof(UInt16), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.IntegerPropertyEditor, typeof(UInt32), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.IntegerPropertyEditor, typeof(Int64), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.IntegerPropertyEditor, typeof(UInt64), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.BytePropertyEditor, typeof(Byte), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.BooleanPropertyEditor, typeof(Boolean), typeof(MobileBooleanPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.DecimalPropertyEditor, typeof(decimal), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.TypePropertyEditor, typeof(Type), typeof(MobileTypePropertyEditor), true);
            // Type is also mapped twice: MobileTypePropertyEditor under TypePropertyEditor with
            // true, and MobileVisibleInReportsTypePropertyEditor under
            // VisibleInReportsTypePropertyEditor with false.
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.VisibleInReportsTypePropertyEditor, typeof(Type), typeof(MobileVisibleInReportsTypePropertyEditor), false);
            editorDescriptorsFactory.RegisterPropertyEditor("LookupProperty", typeof(object), typeof(MobileLookupPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.FloatPropertyEditor, typeof(Single), typeof(MobileNumberPropertyEditor), true);
            // The DefaultPropertyEditor alias for object maps to the string editor; Criteria,
            // PopupCriteria and CheckedListBoxEditor do the same for string.
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.DefaultPropertyEditor, typeof(object), typeof(MobileStringPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.DoublePropertyEditor, typeof(Double), typeof(MobileNumberPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor("ObjectProperty", typeof(object), typeof(MobileObjectPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.ByteArrayPropertyEditor, typeof(byte[]), typeof(MobileStringPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.DateTimePropertyEditor, typeof(DateTime), typeof(MobileDateTimePropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor("ProtectedContent", typeof(object), typeof(MobileProtectedContentPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.CriteriaPropertyEditor, typeof(string), typeof(MobileStringPropertyEditor), true);
            editorDescriptorsFactory.RegisterPropertyEditor(EditorAliases.PopupCriteriaPropertyEditor, typeof(string), typeof(MobileStringPropertyEditor), true);
            // The CheckedListBoxEditor alias is registered for string before the editor is
            // registered under it.
            editorDescriptorsFactory.RegisterPropertyEditorAlias("CheckedListBoxEditor", typeof(string), false);
            editorDescriptorsFactory.RegisterPropertyEditor("CheckedListBoxEditor", typeof(string), typeof(MobileStringPropertyEditor), true);
        }
        /// <summary>
        /// Every controller listed here is mobile-specific and is declared by this module.
        /// </summary>
        protected override IEnumerable<Type> GetDeclaredControllerTypes() {
            return new Type[]{
                typeof(MobileModificationsController),
                typeof(MobileNewObjectViewController),
                typeof(MobileDeleteObjectsViewController),
                typeof(MobileListViewProcessCurrentObjectController),
                typeof(MobileLogonController),
                typeof(MobileFilterController),
                typeof(MobileLogoffController),
                typeof(MobileAboutInfoController),
                typeof(MobileListViewRefreshController),
                typeof(MobileLinkUnlinkController),
                typeof(MobileResetViewSettingsController),
                typeof(MobileDataExpandController),
                typeof(MobileSelectionModeController),
                typeof(MobileObjectMethodActionsViewController),
                typeof(MobileCloseWindowController),
                typeof(MobileCurrentObjectParameterController),
                typeof(MobileRecordsNavigationController),
                typeof(MobileWindowTemplateController),
                typeof(MobilePropertyEditorImmediatePostDataController),
                typeof(MobileGlobalModelManagerController)
            };
        }
        /// <summary>
        /// No database update work is done: the empty updater set is returned whatever the object
        /// space or stored version.
        /// </summary>
        public override IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) {
            return DevExpress.ExpressApp.Updating.ModuleUpdater.EmptyModuleUpdaters;
        }
        /// <summary>
        /// ModelMemberMobileLogic is listed here; its DomainLogic attribute names
        /// IModelMemberMobile, which ExtendModelInterfaces attaches to IModelMember.
        /// </summary>
        protected override IEnumerable<Type> GetRegularTypes() {
            return new List<Type>(){
                typeof(IModelListViewRowLayout),
                typeof(ModelMemberMobileLogic)
            };
        }
        /// <summary>
        /// Each Add pairs a base model interface with a mobile interface whose members then appear
        /// on that node type; the base extenders are added first.
        /// </summary>
        public override void ExtendModelInterfaces(DevExpress.ExpressApp.Model.ModelInterfaceExtenders extenders) {
            base.ExtendModelInterfaces(extenders);
            extenders.Add<DevExpress.ExpressApp.Model.IModelView, IModelViewMobile>();
            extenders.Add<DevExpress.ExpressApp.Model.IModelListView, IModelListViewMobile>();
            extenders.Add<DevExpress.ExpressApp.Model.IModelViewLayoutElement, IModelLayoutElementStyle>();
            extenders.Add<DevExpress.ExpressApp.Model.IModelAction, IModelActionMobile>();
            extenders.Add<DevExpress.ExpressApp.Model.IModelMemberViewItem, IModelViewItemMobile>();
            extenders.Add<DevExpress.ExpressApp.Model.IModelCommonMemberViewItem, IModelCommonMemberViewItemMobile>();
            extenders.Add<DevExpress.ExpressApp.Model.IModelOptions, IModelOptionsMobile>();
            extenders.Add<DevExpress.ExpressApp.Editors.IModelRegisteredPropertyEditor, IModelRegisteredPropertyEditorMobile>();
            // This extension carries DisplayFormatMobile and EditMaskMobile, whose defaults come
            // from ModelMemberMobileLogic.
            extenders.Add<DevExpress.ExpressApp.Model.IModelMember, IModelMemberMobile>();
        }
        public override void Setup(XafApplication application) {
            base.Setup(application);
            // The as-cast yields null for non-mobile applications, so they receive only the base
            // setup.
            MobileApplication mobileApplication = application as MobileApplication;
            if (mobileApplication != null) {
                // Each time the application raises CustomizeApplicationConfig, the handler below
                // appends a client module to the config.
                mobileApplication.CustomizeApplicationConfig += mobileApplication_CustomizeApplicationConfig;
                // The patcher is created and initialized once per Setup call and is not kept in a
                // field.
                MobileResourcesPatcher patcher = new MobileResourcesPatcher(mobileApplication);
                patcher.Init();
            }
        }
        /// <summary>
        /// Builds a client module named "xafmobile" with CreateOnRun set to true and appends it to
        /// the event's application config modules.
        /// </summary>
        void mobileApplication_CustomizeApplicationConfig(object sender, CustomizeApplicationConfigEventArgs e) {
           var mobileModule = new DevExpress.ExpressApp.Mobile.MobileModel.MobileModule() {
               Name = "xafmobile",
               CreateOnRun = true,
           };
            e.ApplicationConfig.Modules.Add(mobileModule);
        }
    }
}
