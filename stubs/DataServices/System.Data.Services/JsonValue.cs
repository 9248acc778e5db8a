// Stand-in for the OData server library (WCF Data Services 5.x): primitive values in OData v3 verbose JSON and in URL keys.
using System.Globalization;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace System.Data.Services {
	internal static class JsonValue {
		static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		public static JToken ToJson(object value) {
			if(value == null) {
				return JValue.CreateNull();
			}
			if(value is Enum) {
				return new JValue(Convert.ToInt64(value));
			}
			if(value is DateTime) {
				DateTime date = (DateTime)value;
				long ms = (long)(DateTime.SpecifyKind(date, DateTimeKind.Utc) - epoch).TotalMilliseconds;
				// Serialized this way the slashes are not escaped, so this stub writes
				// "/Date(ms)/"; the library's verbose JSON writes "\/Date(ms)\/".
				return new JValue("/Date(" + ms.ToString(CultureInfo.InvariantCulture) + ")/");
			}
			if(value is decimal || value is long || value is ulong) {
				return new JValue(Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			if(value is Guid) {
				return new JValue(value.ToString());
			}
			if(value is TimeSpan) {
				return new JValue(XmlConvert.ToString((TimeSpan)value));
			}
			if(value is byte[]) {
				return new JValue(Convert.ToBase64String((byte[])value));
			}
			return JToken.FromObject(value);
		}
		public static object FromJson(JToken token, Type type) {
			if(token == null || token.Type == JTokenType.Null) {
				return null;
			}
			type = Nullable.GetUnderlyingType(type) ?? type;
			string text = token.ToString();
			if(type == typeof(string)) {
				return text;
			}
			if(type == typeof(DateTime)) {
				if(text.StartsWith("/Date(")) {
					string ms = text.Substring(6, text.IndexOf(')') - 6);
					int offset = ms.IndexOfAny(new[] { '+', '-' }, 1);
					return epoch.AddMilliseconds(long.Parse(offset > 0 ? ms.Substring(0, offset) : ms, CultureInfo.InvariantCulture));
				}
				return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
			}
			if(type == typeof(Guid)) {
				return Guid.Parse(text);
			}
			if(type == typeof(TimeSpan)) {
				return XmlConvert.ToTimeSpan(text);
			}
			if(type == typeof(byte[])) {
				return Convert.FromBase64String(text);
			}
			if(type.IsEnum) {
				return token.Type == JTokenType.Integer ? Enum.ToObject(type, (long)token) : Enum.Parse(type, text);
			}
			return Convert.ChangeType(token.Type == JTokenType.String ? (object)text : ((JValue)token).Value, type, CultureInfo.InvariantCulture);
		}
		// A key as it is written in a URL: guid'...', 'text', 5, 5L.
		public static string FormatKey(object key) {
			if(key is Guid) {
				return "guid'" + key + "'";
			}
			if(key is string) {
				return "'" + ((string)key).Replace("'", "''") + "'";
			}
			if(key is long) {
				return key + "L";
			}
			return Convert.ToString(key, CultureInfo.InvariantCulture);
		}
	}
}
