/*
 * Converts mobile model objects to and from JSON with Newtonsoft.Json, and uses
 * JavaScriptSerializer for untyped dictionaries. Typed deserialization goes through
 * DeserializationContractResolver, which attaches creation converters to dictionary-based
 * component types and to LogicCall types. Each converter loads the JSON object, reads its "type"
 * or "_type" discriminator to choose a concrete class, and then populates that instance from the
 * same JSON. JSRawValue and JSConverter let serialization write a value verbatim, without quotes,
 * for script output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using System.IO;
using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.Services  {
    public class JsonSerializationHelper {
        /// <summary>
        /// A static setting shared by every Serialize call in the process; changing it affects all
        /// later output.
        /// </summary>
        public static Formatting Formatting = Formatting.None;
        /// <summary>
        /// One resolver per helper instance, so Newtonsoft.Json can reuse the contracts it builds
        /// across calls on the same helper.
        /// </summary>
        DeserializationContractResolver deserializationContractResolver = new DeserializationContractResolver();
        
        public static string Serialize(object obj, IContractResolver contractResolver = null) {
            if (contractResolver == null)
                contractResolver = new DefaultContractResolver() { IgnoreSerializableInterface = true };
            // DefaultValueHandling.Ignore leaves out members that equal their type's default, such
            // as a MaxLength of 0 or a ReadOnly of false. ReferenceLoopHandling.Ignore skips a
            // reference that would loop back to an object being serialized, instead of throwing.
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj, Formatting,
                new Newtonsoft.Json.JsonSerializerSettings() {
                    DefaultValueHandling = DefaultValueHandling.Ignore,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = contractResolver
                }
            );
        }
        /// <summary>
        /// Uses a plain serializer without DeserializationContractResolver, so components and logic
        /// calls are not mapped to their concrete classes here. The reader detects the encoding
        /// from the bytes.
        /// </summary>
        public T DeserializeByteArray<T>(Byte[] byteArray) {
            MemoryStream ms = new MemoryStream(byteArray);
            StreamReader sr = new StreamReader(ms);
            var jsonTextReader = new JsonTextReader(sr);
            var serializer = new Newtonsoft.Json.JsonSerializer();
            return serializer.Deserialize<T>(jsonTextReader);
        }
        /// <summary>
        /// The JSON is written through StreamWriter's default UTF-8 encoding.
        /// </summary>
        public byte[] SerializeToByteArray(object obj) {
            MemoryStream ms = new MemoryStream();
            StreamWriter sw = new StreamWriter(ms);
            var textWriter = new JsonTextWriter(sw);
            var serializer = new Newtonsoft.Json.JsonSerializer();
            serializer.Serialize(textWriter, obj);
            // Each writer layer is flushed from the outermost inward before ToArray; without this,
            // buffered text would be missing from the returned bytes.
            textWriter.Flush();
            sw.Flush();
            ms.Flush();
            return ms.ToArray();
        }
        /// <summary>
        /// The only method that uses DeserializationContractResolver, so this is the path that
        /// rebuilds typed components and logic steps from their discriminators.
        /// </summary>
        public T Deserialize<T>(string obj) {
            return JsonConvert.DeserializeObject<T>(obj, 
                new JsonSerializerSettings() { ContractResolver = deserializationContractResolver});
        }
        /// <summary>
        /// Returns JavaScriptSerializer's generic result. The top-level JSON must be an object,
        /// because an array or a scalar would fail the cast.
        /// </summary>
        public static IDictionary<string, object> Deserialize(string obj) {
            var serializer = new JavaScriptSerializer();
            return (IDictionary<string, object>)serializer.DeserializeObject(obj);
        }
    }
    public class DeserializationContractResolver : DefaultContractResolver {
        /// <summary>
        /// Types derived from Dictionary&lt;string, object&gt; would normally get a dictionary
        /// contract, which ignores the converter set below. Forcing an object contract lets
        /// ComponentsCreationConverter handle them.
        /// </summary>
        protected override JsonContract CreateContract(Type objectType) {
            if (typeof(Dictionary<string, object>).IsAssignableFrom(objectType)) {
                return CreateObjectContract(objectType);
            }
            return base.CreateContract(objectType);
        }
        protected override JsonObjectContract CreateObjectContract(Type objectType) {
            JsonObjectContract objectContract = base.CreateObjectContract(objectType);
            // Both checks run, so a type that matched both would end up with the LogicCall
            // converter because it is assigned second.
            if (typeof(Dictionary<string,object>).IsAssignableFrom(objectType)) {
                objectContract.Converter = new ComponentsCreationConverter();
            }
            if (typeof(LogicCall).IsAssignableFrom(objectType)) {
                objectContract.Converter = new LogicCallsCreationConverter();
            }
            return objectContract;
        }
    }
    public abstract class MobileCreationConverter<T> : CustomCreationConverter<T> {
        public abstract T Create(Type objectType, JObject obj);
        /// <summary>
        /// The fallback when no discriminator matches: it creates the declared type through its
        /// parameterless constructor.
        /// </summary>
        public override T Create(Type objectType) {
            return (T)Activator.CreateInstance(objectType);
        }
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            // The whole object is loaded first so that the discriminator can be read before any
            // instance exists, wherever it appears in the JSON.
            JObject jObject = JObject.Load(reader);
            T result = Create(objectType, jObject);
            // Populate reads the same JObject again into the chosen instance, so the remaining
            // properties are filled in using the concrete class's members.
            serializer.Populate(jObject.CreateReader(), result);
            return result;
        }
    }
    public class LogicCallsCreationConverter : MobileCreationConverter<LogicCall> {
        public override LogicCall Create(Type objectType, JObject obj) {
            // A missing "_type" gives null, which matches no case and falls through to the
            // declared type.
            string callType = (string)obj.Property("_type");
            switch (callType) {
                case "Delete":
                    return new LogicDelete();
                case "Eval":
                    return new LogicEval();
                case "Event":
                    return new LogicEvent(); 
                case "Call":
                    return new LogicFunctionCall();
                case "GetCurrentLocation":
                    return new LogicGetCurrentLocation();
                case "Login":
                    return new LogicLogin();
                case "Loop":
                    return new LogicLoop();
                case "NavigateBack":
                    return new LogicNavigateBack();
                case "NavigateToView":
                    return new LogicNavigateToView();
                case "ResetObject":
                    return new LogicResetObject();
                case "Save":
                    return new LogicSave();
                case "SendRequest":
                    return new LogicSendRequest();
                case "SetValue":
                    return new LogicSetValue();
                case "ShowAlert":
                    return new LogicShowAlert();
                case "ShowConfirmDialog":
                    return new LogicShowConfirmationDialog();
                case "Switch":
                    return new LogicSwitch();
            }
            return Create(objectType);
        }
    }
    public class ComponentsCreationConverter : MobileCreationConverter<Dictionary<string, object>> {
        /// <summary>
        /// A missing "type" falls back to the declared type, but any unrecognized type name throws.
        /// </summary>
        public override Dictionary<string, object> Create(Type objectType, JObject obj) {
            string viewType = (string)obj.Property("type");
            if (viewType != null)
                switch (viewType) {
                    case "actionsheet":
                        return new ActionSheet();
                    case "button":
                        return new Button();
                    case "colorpicker":
                        return new ColorPicker();
                    case "datebox":
                        return new DateBox();
                    case "fieldset":
                        return new Fieldset();
                    case "fileimage":
                        return new FileImage();
                    case "form":
                        return new Form();
                    case "image":
                        return new Image();
                    case "input":
                        return new Input();
                    case "label":
                        return new Label();
                    case "link":
                        return new LinkComponent();
                    case "list":
                        return new List();
                    case "lookup":
                        return new Lookup();
                    case "numberbox":
                        return new NumberBox();
                    case "passbox":
                        return new Passbox();
                    case "row":
                        return new Row();
                    case "scrollview":
                        return new ScrollView();
                    case "stackPanel":
                        return new StackPanel();
                    case "switch":
                        return new Switch();
                    case "textarea":
                        return new TextArea();

                    default:
                        // For example, a "slider" component would stop deserialization here
                        // instead of being created as a plain dictionary.
                        throw new ApplicationException(string.Format("The Component type '{0}' is not supported!", viewType));

                }
            return Create(objectType);
        }

    }
    [JsonConverter(typeof(JSConverter))]
    public struct JSRawValue {
        public readonly string Value;

        public JSRawValue(string value) {
            this.Value = value;
        }
        public override string ToString() {
            // A default-constructed value has a null Value, and this returns an empty string for
            // it.
            return Value == null ? "" : Value.ToString();
        }
        public static readonly JSRawValue Undefined = new JSRawValue("undefined");
        public static readonly JSRawValue Null = new JSRawValue("null");
    }
    public class JSConverter : JsonConverter {
        public override bool CanConvert(Type objectType) {
            return objectType == typeof(JSRawValue);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            // The type is write-only: any attempt to read a JSRawValue from JSON throws.
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            // WriteRawValue copies the text unchanged, so Value has to be a complete, valid script
            // expression on its own.
            writer.WriteRawValue(((JSRawValue)value).Value);
        }
    }
}
