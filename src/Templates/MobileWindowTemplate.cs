/*
 * Renders a view as a mobile client screen description. Actions are gathered in five container
 * groups (header commands, editor commands, header actions, popup actions, navigation), and one
 * ViewModelManager is shared by these containers and by the view's controls. SetView must come
 * before CreateControls, or no view control is built. CreateControls assembles the component tree
 * and then copies everything registered in the manager into the serialized Commands, DataSources,
 * Params, Model and Functions. View-model state round-trips through GetViewModelState and
 * RestoreViewModelState, with the "name" entry carrying the view shortcut that becomes the
 * template Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.Templates.ActionContainers;
using DevExpress.ExpressApp.Mobile.MobileModel;
using Window = DevExpress.ExpressApp.Window;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Templates;
using DevExpress.Utils;
using DevExpress.Xpo;
using Newtonsoft.Json;
using DevExpress.ExpressApp.Mobile.JsonConverters;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Mobile.SystemModule;

namespace DevExpress.ExpressApp.Mobile.Templates {
    public class MobileWindowTemplate : ViewConfig, IWindowTemplate, ILookupPopupFrameTemplate {
        protected View view;
        private ActionContainers.CommandsActionContainer headerCommandsContainer;
        private ActionContainers.CommandsActionContainer editorCommandsContainer;
        private ComponentActionContainer headerActionsContainer;
        private ComponentActionContainer popupActionsContainer;
        private ActionContainers.NavigationActionsContainer navigationActionsContainer;

        /// <summary>
        /// Shared registry: the containers and the view's controls add parameters, properties and
        /// data sources here during CreateControls.
        /// </summary>
        private ViewModelManager viewModelManager = new ViewModelManager();

        /// <summary>
        /// Scripts are keyed by name, so registering the same name again replaces that script
        /// instead of adding a second copy.
        /// </summary>
        private LightDictionary<string, string> onLoadScripts = new LightDictionary<string, string>();
        private LightDictionary<string, string> onShowScripts = new LightDictionary<string, string>();
        private LightDictionary<string, string> onHideScripts = new LightDictionary<string, string>();
        private LightDictionary<string, string> onDisposeScripts = new LightDictionary<string, string>();

        public MobileWindowTemplate() {
            // Header commands cover the listed action categories. DefaultContainer returns the
            // last container this object produces.
            headerCommandsContainer = new ActionContainers.CommandsActionContainer("header", "Link", PredefinedCategory.Edit.ToString(), PredefinedCategory.Save.ToString(),
                PredefinedCategory.Close.ToString(), PredefinedCategory.Export.ToString(), PredefinedCategory.Reports.ToString(),
                PredefinedCategory.RecordEdit.ToString(), PredefinedCategory.RecordsNavigation.ToString(), PredefinedCategory.Filters.ToString(),
                PredefinedCategory.View.ToString(), PredefinedCategory.ObjectsCreation.ToString(), PredefinedCategory.Options.ToString(),
                PredefinedCategory.Menu.ToString(), PredefinedCategory.UndoRedo.ToString(),
                "Diagnostic", PredefinedCategory.Print.ToString(), PredefinedCategory.Unspecified.ToString());
            headerActionsContainer = new ComponentActionContainer("HeaderActions");
            editorCommandsContainer = new ActionContainers.CommandsActionContainer("", "ListView");
            popupActionsContainer = new ComponentActionContainer("PopupActions");
            navigationActionsContainer = new ActionContainers.NavigationActionsContainer(PredefinedCategory.OpenObject.ToString());
            // RootViewModel starts as null. ActionsActivity is registered with the "*" observable,
            // and ActionConfirmationMessages is registered as a model property.
            viewModelManager.RegisterParameter("RootViewModel").DefaultValue = null;
            viewModelManager.RegisterProperty("ActionsActivity").Observables.Add("*");
            viewModelManager.RegisterProperty("ActionConfirmationMessages");
        }
        public void SetView(View view) {
            this.view = view;
        }
        /// <summary>
        /// List views also get a DataSourceUrl parameter. The view is wired to this manager before
        /// its controls are built. Controls that already exist are unlinked and then recreated, so
        /// the returned control is always a fresh one.
        /// </summary>
        private Component EnsureViewControl(View view) {
            if (view is ListView) {
                viewModelManager.RegisterParameter("DataSourceUrl").DefaultValue = null;
            }
            ViewModelAwareHelper.Setup(view, viewModelManager);
            if (view.IsControlCreated) {
                view.BreakLinksToControls();
            }
            view.CreateControls();
            return (Component)view.Control;
        }
        /// <summary>
        /// The returned object is this template, with Components rebuilt from scratch. With no view
        /// set, only the command, header and popup panels are produced.
        /// </summary>
        public object CreateControls() {
            Component viewControl = null;
            if (view != null) {
                this.Pane = "detail";
                var contextActionsMenu = new ContextActionsMenu(this, editorCommandsContainer.GetActionContainers().ToArray());
                contextActionsMenu.CreateControls(view);
                viewControl = EnsureViewControl(view);
            }

            // Each panel gets its own copy of these style dictionaries, so panels never share one
            // mutable instance.
            var commandStyle = new Dictionary<string, string> { { "width", "100%" }, };
            var commandsPanelStyle = new Dictionary<string, string>(commandStyle);
            commandsPanelStyle.Add("paddingTop", "10px");

            List<Command> commands;
            // The commands produced here are appended to Commands only at the end, after the whole
            // tree exists.
            var commandsStackPanel = (StackPanel)headerCommandsContainer.CreateControls(viewModelManager, out commands);

            Components = new List<Component>();
            // An empty panel is skipped entirely rather than rendered as an empty wrapper.
            if (commandsStackPanel.Components.Count > 0) {
                Components.Add(new StackPanel() {
                    Style = new Dictionary<string, string>(commandsPanelStyle),
                    Components = new List<Component> { commandsStackPanel }
                });
            }

            var headerPanel = (StackPanel)(headerActionsContainer.CreateControls(viewModelManager));
            if (headerPanel.Components.Count > 0) {
                Components.Add(new StackPanel() {
                    Style = new Dictionary<string, string>(commandStyle),
                    Components = new List<Component> { headerPanel }
                });
            }

            var popupPanel = (StackPanel)popupActionsContainer.CreateControls(viewModelManager);

            // Detail views are wrapped in a scroll view that ends with a spacer whose bottom
            // margin is the popup action count times 52, e.g. 3 actions gives "156px". This lets
            // the last content scroll clear of the popup panel pinned over the bottom edge.
            if (viewControl != null && view is DetailView) {
                viewControl = new ScrollView() {
                    Style = new Dictionary<string, string>() { { "width", "100%" } },
                    Id = "mainScrollView",
                    Components = new List<Component>() { 
                        viewControl,
                        new StackPanel(){ Style = new Dictionary<string, string>(){
                            {"marginBottom", (popupPanel.Components.Count * 52) + "px"} //52 is the value in px of popupPanel component height.
                        } }
                    }
                };
                // Only detail views get RefreshWhenShown.
                RefreshWhenShown = true;
            }

            if (viewControl != null) {
                Components.Add(viewControl);
            }
            // Absolute positioning at left, right and bottom 0 keeps popup actions fixed to the
            // bottom of the screen.
            if (popupPanel.Components.Count > 0) {
                Components.Add(new StackPanel() { 
                    Components = new List<Component> { popupPanel },
                    Style = new Dictionary<string, string>() {
                        { "position", "absolute" },
                        { "left", "0px" },
                        { "right", "0px" },
                        { "bottom", "0px" }
                    }
                });
            }

            // These copies must run after every CreateControls call above, because the containers
            // and the view register their entries in the manager while building. Copying earlier
            // would miss those entries.
            this.Commands.AddRange(commands);
            navigationActionsContainer.CreateControls();
            this.DataSources = viewModelManager.DataSources.Values.ToList();
            // The type checks are exact: Params gets only Parameter instances, and Model gets only
            // plain ModelProperty instances, so a Parameter never lands in both lists.
            this.Params = viewModelManager.Properties.Values.Where(prop => prop.GetType()==typeof(Parameter)).Cast<Parameter>().ToList();
            this.Model.AddRange(viewModelManager.Properties.Values.Where(prop => prop.GetType() == typeof(ModelProperty)).ToList());
            this.Functions = viewModelManager.Functions.Values.ToList();
            return this;
        }
        /// <summary>
        /// The template Id is taken from the "name" entry, which GetViewModelState fills with the
        /// view shortcut.
        /// </summary>
        public void RestoreViewModelState(IDictionary<string, object> viewModel) {
            Id = viewModel.TryGetValue<string>("name");
            viewModelManager.RestoreState(viewModel);
        }
        /// <summary>
        /// When no view is set, the state has no "name" entry.
        /// </summary>
        public IDictionary<string, object> GetViewModelState() {
            var viewModelState = viewModelManager.GetState();
            if (view != null) {
                viewModelState["name"] = view.CreateViewShortcut();
            }
            return viewModelState;
        }

        /// <summary>
        /// Every registration rebuilds OnLoad from all scripts registered so far, not just the new
        /// one. The same pattern applies to OnShow, OnHide and OnDispose.
        /// </summary>
        public void RegisterClientScriptOnLoad(string scriptName, string script) {
            onLoadScripts[scriptName] = script;
            this.OnLoad = FunctionsManager.AddToMethod(null, onLoadScripts.Values);
        }

        public void RegisterClientScriptOnShow(string scriptName, string script) {
            onShowScripts[scriptName] = script;
            this.OnShow = FunctionsManager.AddToMethod(null, onShowScripts.Values);
        }

        public void RegisterClientScriptOnHide(string scriptName, string script) {
            onHideScripts[scriptName] = script;
            this.OnHide = FunctionsManager.AddToMethod(null, onHideScripts.Values);
        }

        public void RegisterClientScriptOnDispose(string scriptName, string script) {
            onDisposeScripts[scriptName] = script;
            this.OnDispose = FunctionsManager.AddToMethod(null, onDisposeScripts.Values);
        }
        /// <summary>
        /// Any access throws. JsonIgnore keeps the serializer from reading it.
        /// </summary>
        [JsonIgnore]
        public bool IsSizeable {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        public void SetCaption(string caption) {
            this.Title = caption;
        }
        /// <summary>
        /// Status messages are discarded.
        /// </summary>
        public void SetStatus(System.Collections.Generic.ICollection<string> statusMessages) {
        }

        [JsonIgnore]
        public IActionContainer DefaultContainer {
            // Throws if the header commands container yields no containers, because Last() is
            // used.
            get { return headerCommandsContainer.GetActionContainers().Last(); }
        }
        /// <summary>
        /// Order: header command containers, editor command containers, then the header, popup and
        /// navigation containers.
        /// </summary>
        public ICollection<IActionContainer> GetContainers() {
            List<IActionContainer> result = new List<IActionContainer>();
            result.AddRange(headerCommandsContainer.GetActionContainers());
            result.AddRange(editorCommandsContainer.GetActionContainers());
            result.Add(headerActionsContainer);
            result.Add(popupActionsContainer);
            result.Add(navigationActionsContainer);
            return result;
        }

        /// <summary>
        /// Search is not available: focusing does nothing, IsSearchEnabled always reads false and
        /// ignores writes, and the start string is dropped.
        /// </summary>
        public void FocusFindEditor() {
        }

        [JsonIgnore]
        public bool IsSearchEnabled {
            get {
                return false;
            }
            set {
            }
        }
        public void SetStartSearchString(string searchString) {
        }

        /// <summary>
        /// Excluded from JSON so the manager itself is not serialized with the template.
        /// </summary>
        [JsonIgnore]
        public ViewModelManager ViewModelManager {
            get { return viewModelManager; }
        }
    }
}

namespace DevExpress.ExpressApp.Mobile {
    /// <summary>
    /// Binding strings address the client view model under "$model.". Data sources are stored by id
    /// alongside the inherited property registry.
    /// </summary>
    public class ViewModelManager : GlobalModelManager {
        public ViewModelManager() {
            DataSources = new Dictionary<string, DataSource>();
        }
        /// <summary>
        /// For example, "ActionsActivity" becomes "$model.ActionsActivity".
        /// </summary>
        protected override string CreateBindingString(string propertyPath) {

            return "$model." + propertyPath;
        }

        /// <summary>
        /// Registering an id a second time returns the first DataSource, and the new store is
        /// ignored.
        /// </summary>
        public DataSource RegisterDataSource(string id, object store) {
            if (!DataSources.ContainsKey(id)) {
                var dataSource = new DataSource() { Id = id, Store = store };
                DataSources.Add(id, dataSource);
            }

            return DataSources[id];
        }

        /// <summary>
        /// Re-registering a name returns the existing entry. That entry must be a Parameter,
        /// because the result is cast to Parameter.
        /// </summary>
        public Parameter RegisterParameter(string name, DataStore dataStore = null) {
            if (name.Contains('.')) {
                throw new ArgumentException("Name shouldn't contain dots.");
            }
            ModelProperty modelProperty;
            if (!Properties.TryGetValue(name, out modelProperty)) {
                modelProperty = new Parameter() { Name = name };
                Properties.Add(name, modelProperty);
            } 
            // A given dataStore sets the parameter's Type to its Id, replacing any earlier type. A
            // null dataStore leaves the type unchanged.
            if(dataStore != null) {
                modelProperty.Type = dataStore.Id;
            }
            return (Parameter)modelProperty;

        }

        /// <summary>
        /// Uses the same "$model." prefix as property bindings, e.g. "Orders" gives
        /// "$model.Orders".
        /// </summary>
        public string BindToDataSource(string dataSourceId) {
            return "$model." + dataSourceId;
        }

        /// <summary>
        /// Keyed by data source id. Filled only through RegisterDataSource.
        /// </summary>
        public Dictionary<string, DataSource> DataSources { get; private set; }

    }
}
