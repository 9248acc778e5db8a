/*
 * Root of the client application configuration, serialized to JSON through the Newtonsoft property
 * names, with one top-level key for each property. It groups data stores, views, navigation, model
 * properties, authorization, platforms, functions, global commands, theme, startup handler and
 * localization. MobileModelBuilder fills it by deserializing a template and then overwriting or
 * appending to selected members.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class ApplicationConfig {
        /// <summary>
        /// Only Modules is initialized here; every other list starts null unless deserialization or
        /// a caller sets it, so code that appends to Functions depends on the template supplying
        /// that list.
        /// </summary>
        public ApplicationConfig() {
            Modules = new List<object>();
        }

        [JsonProperty(PropertyName = "id")] public string Id { get; set; }

        [JsonProperty(PropertyName = "dataStores")] public List<DataStore> DataStores { get; set; }

        [JsonProperty(PropertyName = "views")] public List<ViewConfig> Views { get; set; }

        [JsonProperty(PropertyName = "modules")] public List<object> Modules { get; set; }

        [JsonProperty(PropertyName = "navigation")]
        public Navigation Navigation { get; set; }

        [JsonProperty(PropertyName = "model")] public List<ModelProperty> Model { get; set; }

        [JsonProperty(PropertyName = "params")] public List<Parameter> Params { get; set; }

        [JsonProperty(PropertyName = "authorization")]
        public Authorization Authorization { get; set; }

        [JsonProperty(PropertyName = "platforms")]
        public List<Platform> Platforms { get; set; }

        [JsonProperty(PropertyName = "functions")]
        public List<ModelFunction> Functions { get; set; }

        [JsonProperty(PropertyName = "globalCommands")]
        public List<Command> GlobalCommands { get; set; }

        [JsonProperty(PropertyName = "title")] public string Title { get; set; }

        [JsonProperty(PropertyName = "description")] public string Description { get; set; }

        [JsonProperty(PropertyName = "icon")] public string Icon { get; set; }

        [JsonProperty(PropertyName = "theme")] public Theme Theme { get; set; }

        [JsonProperty(PropertyName = "googleApiKey")] public string GoogleApiKey { get; set; }

        [JsonProperty(PropertyName = "onStarted")] public Method OnStarted { get; set; }

        /// <summary>
        /// A nested map from string keys to inner string-to-string dictionaries; its JSON key keeps
        /// the uppercase spelling given here.
        /// </summary>
        [JsonProperty(PropertyName = "XafLocalization")]
        public Dictionary<String, Dictionary<String, String>> XafLocalization { get; set; }
    }
}
