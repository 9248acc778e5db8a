/*
 * Keeps a registry of named global model properties and script functions, plus the current values
 * bound to them, and turns dotted property paths into "$global." binding strings. A property must
 * be registered before BindToModel or UpdatePropertyValue is called: they look up the first path
 * segment and throw if it is unknown. Values are stored either directly under that name or one
 * level down in a nested dictionary. GetState and RestoreState copy and merge the Values
 * dictionary, and RestoreState raises ViewModelRestored afterwards. The static helpers find a
 * persistent object from a dictionary of property values by its type's key member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.DC;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.ComponentModel;
using DevExpress.ExpressApp.Mobile.MobileModel;
using Newtonsoft.Json.Converters;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.Utils;
using System.Web.Script.Serialization;

namespace DevExpress.ExpressApp.Mobile {
    public class GlobalModelManager {
        /// <summary>
        /// All three dictionaries start empty, so every property and function has to be registered
        /// before it is used.
        /// </summary>
        public GlobalModelManager() {
            Properties = new Dictionary<string, ModelProperty>();
            Functions = new Dictionary<string, ModelFunction>();
            Values = new Dictionary<string, object>();
        }

        /// <summary>
        /// Looks up only the top-level name, never a dotted path. This throws
        /// InvalidOperationException instead of returning null, so callers that bind to an
        /// unregistered name fail here.
        /// </summary>
        ModelProperty GetProperty(string actualPropertyName) {
            ModelProperty result;
            if (!Properties.TryGetValue(actualPropertyName, out result)) {
                throw new InvalidOperationException("Model Properties should be registered before usage");
            }
            return result;
        }
        public ModelProperty RegisterProperty(ModelProperty modelProperty) {
            // Dots are reserved as the path separator in GetActualProperty, so a dotted name could
            // never be found again by a path lookup.
            if (modelProperty.Name.Contains('.')) {
                throw new ArgumentException("Name shouldn't contain dots.");
            }
            // If the name is already registered, the incoming instance is discarded and the one
            // registered first is returned. Callers should therefore use the return value rather
            // than their own instance.
            if (!Properties.ContainsKey(modelProperty.Name)) {
                Properties.Add(modelProperty.Name, modelProperty);
            }
            return Properties[modelProperty.Name];
        }
        public ModelProperty RegisterProperty(string name) {
            // Registers a property that is typed "Object" and has an empty-string default. If the
            // name already exists, the existing registration wins.
            var newProperty = new ModelProperty() {
                Name = name,
                DefaultValue = "",
                Type = "Object"
            };
            return RegisterProperty(newProperty);
        }
        /// <summary>
        /// Registering an existing name returns the stored function unchanged, so a second call
        /// with a different script or parameter list has no effect.
        /// </summary>
        public ModelFunction RegisterFunction(string name, string script, ICollection<string> parameters = null) {
            ModelFunction result;
            if (!Functions.TryGetValue(name, out result)) {
                result = new ModelFunction();
                result.Name = name;
                // Wraps the script in an Eval step followed by an Event step that returns the
                // expression "result", so the script is expected to assign its output to a
                // variable named result.
                result.Function = FunctionsManager.GetPredefinedMethod(new LogicEval() { Expr = script }, new LogicEvent() { Flow = LogicEventFlow.Return, ReturnExpr = "result" });
                if (parameters != null) {
                    // The parameters are appended after any variables the predefined method
                    // already declares. Each one is flagged as a parameter, and the array is then
                    // replaced as a whole.
                    var variables = new List<LogicVariable>(result.Function.Logic.Variables);
                    foreach (var parameterName in parameters)
                        variables.Add(new LogicVariable() { Name = parameterName, Parameter = true });
                    result.Function.Logic.Variables = variables.ToArray();
                }
                Functions.Add(name, result);
            }
            return result;
        }
        ModelProperty GetActualProperty(string propertyPath, out string childProperty) {
            // Splits on the first dot only. For example, "user.address.city" gives the property
            // "user" and the child key "address.city".
            var strings = propertyPath.Split(new[] { '.' }, 2);
            var actualPropertyName = strings.FirstOrDefault();
            childProperty = null;
            if (strings.Length > 1)
                childProperty = strings[1];
            return GetProperty(actualPropertyName);
        }
        /// <summary>
        /// The lookup exists only to reject unregistered names, which throw inside GetProperty. The
        /// returned binding string keeps the full path, so "user.name" becomes "$global.user.name".
        /// </summary>
        public string BindToModel(string propertyPath) {
            string childProperty;
            Guard.ArgumentNotNull(GetActualProperty(propertyPath, out childProperty), "propertyPath");
            return CreateBindingString(propertyPath);
        }

        public string BindToModel(string propertyPath, object value) {
            string childProperty;
            var actualProperty = GetActualProperty(propertyPath, out childProperty);

            // Only one level of nesting is stored. For "user.address.city" with "Paris",
            // Values["user"] becomes a dictionary that holds the single key "address.city", not a
            // chain of dictionaries.
            if (childProperty != null) {
                var branch = DictionaryHelper.TryGetValue<IDictionary<string, object>>(Values, actualProperty.Name);
                // When "user" has no branch yet, a new dictionary is created. Writing it back
                // afterwards also replaces a scalar that was stored under that name before.
                if (branch == null)
                    branch = new Dictionary<string, object>();
                branch[childProperty] = value;
                Values[actualProperty.Name] = branch;
            }
            else {
                // A plain path overwrites the whole entry, including any branch dictionary built
                // earlier by dotted binds.
                Values[actualProperty.Name] = value;
            }
            return BindToModel(propertyPath);
        }

        public void UpdatePropertyValue(string propertyPath, object value) {
            BindToModel(propertyPath, value);
        }
        /// <summary>
        /// Override to change the binding prefix. Both BindToModel overloads build their result
        /// through this method.
        /// </summary>
        protected virtual string CreateBindingString(string propertyPath) {
            return "$global." + propertyPath;
        }
        /// <summary>
        /// Merges newValues into values key by key and leaves keys that appear only in values
        /// untouched. Where both sides hold a dictionary it merges recursively; otherwise the new
        /// value is copied in.
        /// </summary>
        void RestoreDictionaryRecursively(IDictionary<string, object> values, IDictionary<string, object> newValues) {
            foreach (var newValuesKey in newValues.Keys) {
                // If the existing entry is a dictionary but the incoming value is not, the
                // existing branch is kept and the incoming scalar is ignored.
                if (values.ContainsKey(newValuesKey) && values[newValuesKey] is IDictionary<string, object>) {
                    if (newValues.ContainsKey(newValuesKey) && newValues[newValuesKey] is IDictionary<string, object>) {
                        RestoreDictionaryRecursively((IDictionary<string, object>)values[newValuesKey], (IDictionary<string, object>)newValues[newValuesKey]);
                    }
                }
                else if (newValues.ContainsKey(newValuesKey) && newValues[newValuesKey] is IDictionary<string, object>) {
                    // The incoming branch is copied one level deep before it is stored, so later
                    // edits to the top level of this branch do not change the caller's dictionary.
                    values[newValuesKey] = new Dictionary<string, object>((IDictionary<string, object>)newValues[newValuesKey]);
                }
                else {
                    values[newValuesKey] = newValues[newValuesKey];
                }
            }
        }

        /// <summary>
        /// Returns a shallow copy: the top-level entries can be changed independently, but nested
        /// branch dictionaries are shared with Values.
        /// </summary>
        protected internal IDictionary<string, object> GetState() {
            return new Dictionary<string, object>(Values);
        }
        /// <summary>
        /// A null view model skips the merge but still raises ViewModelRestored, so subscribers are
        /// notified on every call.
        /// </summary>
        protected internal void RestoreState(IDictionary<string, object> viewModel) {
            if (viewModel != null) {
                RestoreDictionaryRecursively(Values, viewModel);
            }
            OnViewModelRestored();
        }
        protected virtual void OnViewModelRestored() {
            if (ViewModelRestored != null)
                ViewModelRestored(this, EventArgs.Empty);
        }
        /// <summary>
        /// Returns null when the type has no key member or no usable key value, and otherwise asks
        /// the object space for the object with that key.
        /// </summary>
        protected internal static object GetObjectByKey(IObjectSpace objectSpace, ITypeInfo objectTypeInfo, IDictionary<string, object> currentObjectProperties) {
            var keyMember = objectTypeInfo.KeyMember;
            if (keyMember != null) {
                var keyValue = GetCurrentPropertyValue(objectSpace, keyMember, currentObjectProperties);
                if (keyValue != null)
                    return objectSpace.GetObjectByKey(objectTypeInfo.Type, keyValue);
            }
            return null;
        }
        /// <summary>
        /// Returns null when the member is missing or null in the dictionary. A persistent member
        /// type is expected to arrive as a nested dictionary of that object's own values, so
        /// resolving it recurses into GetObjectByKey, for example when the key is itself a
        /// reference to another object.
        /// </summary>
        static object GetCurrentPropertyValue(IObjectSpace objectSpace, IMemberInfo memberInfo, IDictionary<string, object> currentObjectProperties) {
            string memberName = memberInfo.Name;
            if (currentObjectProperties.ContainsKey(memberName) && currentObjectProperties[memberName] != null) {
                if (memberInfo.MemberTypeInfo.IsPersistent) {
                    return GetObjectByKey(objectSpace, memberInfo.MemberTypeInfo, (IDictionary<string, object>)currentObjectProperties[memberName]);
                } else if (currentObjectProperties[memberName].GetType().IsAssignableFrom(memberInfo.MemberType)) {
                    return Convert.ChangeType(currentObjectProperties[memberName], memberInfo.MemberType);
                } else {
                    // Otherwise the value is turned into a string and parsed with the member
                    // type's TypeConverter using invariant culture. Any conversion failure is
                    // swallowed and gives null.
                    try {
                        TypeConverter converter = TypeDescriptor.GetConverter(memberInfo.MemberType);
                        return converter.ConvertFromInvariantString(currentObjectProperties[memberInfo.Name].ToString());
                    }
                    catch {
                        return null;
                    }
                }
            }
            return null;
        }

        public Dictionary<string, ModelProperty> Properties { get; private set; }
        public Dictionary<string, ModelFunction> Functions { get; private set; }
        /// <summary>
        /// Holds the top-level bound values keyed by property name. A dotted bind stores its entry
        /// here as a nested dictionary.
        /// </summary>
        public IDictionary<string, object> Values { get; protected set; }
        public event EventHandler<EventArgs> ViewModelRestored;


    }
}
