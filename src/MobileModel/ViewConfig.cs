/*
 * Describes one view of the mobile client as a keyed bag of values inherited from TitledComponent.
 * Each property reads through TryGetValue and writes through the indexer under one string key, and
 * that key is the same text as its JsonProperty name, so a key must be changed in the getter, the
 * setter and the attribute together. The constructor tags the object with the type "view" and
 * starts the command and model lists empty, leaving the other properties unassigned. The OnLoad,
 * OnShow, OnShowing, OnHide and OnDispose entries are typed as object, so they accept any value.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class ViewConfig : TitledComponent, IComponentsHolder {
        /// <summary>
        /// Only Commands and Model get fresh lists here; Components, DataSources, Params, Platforms
        /// and Functions are left unassigned, so their getters return whatever TryGetValue yields
        /// for a key that was never set.
        /// </summary>
        public ViewConfig() {
            Type = "view";
            Commands = new List<Command>();
            Model = new List<ModelProperty>();
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "navigationTitle")]
        public string NavigationTitle {
            get { return TryGetValue<string>("navigationTitle"); }
            set { this["navigationTitle"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "refreshWhenShown")]
        public bool RefreshWhenShown {
            get { return TryGetValue<bool>("refreshWhenShown"); }
            set { this["refreshWhenShown"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "pane")]
        public string Pane {
            get { return TryGetValue<string>("pane"); }
            set { this["pane"] = value; }
        }
        /// <summary>
        /// The setter replaces the whole list stored under "components" rather than merging items
        /// into the existing one.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "components")]
        public List<Component> Components {
            get { return TryGetValue<List<Component>>("components"); }
            set { this["components"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "layout")]
        public Layout Layout {
            get { return TryGetValue<Layout>("layout"); }
            set { this["layout"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "model")]
        public List<ModelProperty> Model {
            get { return TryGetValue<List<ModelProperty>>("model"); }
            set { this["model"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "dataSources")]
        public List<DataSource> DataSources {
            get { return TryGetValue<List<DataSource>>("dataSources"); }
            set { this["dataSources"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "params")]
        public List<Parameter> Params {
            get { return TryGetValue<List<Parameter>>("params"); }
            set { this["params"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "commands")]
        public List<Command> Commands {
            get { return TryGetValue<List<Command>>("commands"); }
            set { this["commands"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "platforms")]
        public List<Platform> Platforms {
            get { return TryGetValue<List<Platform>>("platforms"); }
            set { this["platforms"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "functions")]
        public List<ModelFunction> Functions {
            get { return TryGetValue<List<ModelFunction>>("functions"); }
            set { this["functions"] = value; }
        }
        /// <summary>
        /// OnLoad and the four handler entries after it store any object, so what is serialized for
        /// them depends on the type the caller assigns.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "onLoad")]
        public object OnLoad {
            get { return TryGetValue<object>("onLoad"); }
            set { this["onLoad"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "onShow")]
        public object OnShow {
            get { return TryGetValue<object>("onShow"); }
            set { this["onShow"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "onShowing")]
        public object OnShowing {
            get { return TryGetValue<object>("onShowing"); }
            set { this["onShowing"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "onHide")]
        public object OnHide {
            get { return TryGetValue<object>("onHide"); }
            set { this["onHide"] = value; }
        }
        [Newtonsoft.Json.JsonProperty(PropertyName = "onDispose")]
        public object OnDispose {
            get { return TryGetValue<object>("onDispose"); }
            set { this["onDispose"] = value; }
        }
    }
}
