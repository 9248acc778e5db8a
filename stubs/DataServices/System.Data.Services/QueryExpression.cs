// Stand-in for the OData server library (WCF Data Services 5.x): the OData v3 query expression language ($filter, $orderby, key literals), parsed and evaluated against the objects.
using System.Globalization;
using System.Text;
using System.Xml;

namespace System.Data.Services {
	// Parses an expression into a function of the object it is evaluated on.
	internal class QueryExpression {
		readonly string text;
		readonly Func<object, string, object> getValue;
		int pos;
		QueryExpression(string text, Func<object, string, object> getValue) {
			this.text = text;
			this.getValue = getValue;
		}
		public static Func<object, object> Parse(string text, Func<object, string, object> getValue) {
			var parser = new QueryExpression(text, getValue);
			Func<object, object> result = parser.ParseOr();
			parser.SkipSpaces();
			if(parser.pos < text.Length) {
				throw parser.Error();
			}
			return result;
		}
		// $orderby: "a desc, b" -> (key, descending) pairs.
		public static List<Tuple<Func<object, object>, bool>> ParseOrderBy(string text, Func<object, string, object> getValue) {
			var parser = new QueryExpression(text, getValue);
			var result = new List<Tuple<Func<object, object>, bool>>();
			do {
				Func<object, object> key = parser.ParseOr();
				bool descending = parser.TryKeyword("desc");
				if(!descending) {
					parser.TryKeyword("asc");
				}
				result.Add(Tuple.Create(key, descending));
			} while(parser.TryChar(','));
			parser.SkipSpaces();
			if(parser.pos < text.Length) {
				throw parser.Error();
			}
			return result;
		}
		// A literal such as guid'...', 'text', 5 or 5L (a key in a URL).
		public static object ParseLiteral(string text) {
			return Parse(text, (o, name) => { throw new DataServiceException(400, "Syntax error in the key '" + text + "'."); })(null);
		}
		Exception Error() {
			return new DataServiceException(400, "Syntax error at position " + pos + " in '" + text + "'.");
		}
		void SkipSpaces() {
			while(pos < text.Length && char.IsWhiteSpace(text[pos])) {
				pos++;
			}
		}
		bool TryChar(char c) {
			SkipSpaces();
			if(pos < text.Length && text[pos] == c) {
				pos++;
				return true;
			}
			return false;
		}
		void Expect(char c) {
			if(!TryChar(c)) {
				throw Error();
			}
		}
		string PeekWord() {
			SkipSpaces();
			int end = pos;
			while(end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_' || text[end] == '.' || text[end] == '$')) {
				end++;
			}
			return text.Substring(pos, end - pos);
		}
		bool TryKeyword(string keyword) {
			string word = PeekWord();
			if(word == keyword) {
				pos += word.Length;
				return true;
			}
			return false;
		}
		Func<object, object> ParseOr() {
			Func<object, object> left = ParseAnd();
			while(TryKeyword("or")) {
				Func<object, object> l = left, r = ParseAnd();
				left = o => IsTrue(l(o)) || IsTrue(r(o));
			}
			return left;
		}
		Func<object, object> ParseAnd() {
			Func<object, object> left = ParseNot();
			while(TryKeyword("and")) {
				Func<object, object> l = left, r = ParseNot();
				left = o => IsTrue(l(o)) && IsTrue(r(o));
			}
			return left;
		}
		Func<object, object> ParseNot() {
			if(TryKeyword("not")) {
				Func<object, object> operand = ParseNot();
				return o => !IsTrue(operand(o));
			}
			return ParseComparison();
		}
		Func<object, object> ParseComparison() {
			Func<object, object> left = ParseAdditive();
			string op = PeekWord();
			Func<int, bool> test = null;
			switch(op) {
				case "eq": return Comparison(left, op, (a, b) => AreEqual(a, b));
				case "ne": return Comparison(left, op, (a, b) => !AreEqual(a, b));
				case "gt": test = c => c > 0; break;
				case "ge": test = c => c >= 0; break;
				case "lt": test = c => c < 0; break;
				case "le": test = c => c <= 0; break;
				default: return left;
			}
			return Comparison(left, op, (a, b) => a != null && b != null && test(Compare(a, b)));
		}
		Func<object, object> Comparison(Func<object, object> left, string op, Func<object, object, bool> test) {
			pos += op.Length;
			Func<object, object> right = ParseAdditive();
			return o => test(left(o), right(o));
		}
		Func<object, object> ParseAdditive() {
			Func<object, object> left = ParseMultiplicative();
			while(true) {
				string op = PeekWord();
				if(op != "add" && op != "sub") {
					return left;
				}
				pos += op.Length;
				Func<object, object> l = left, r = ParseMultiplicative();
				left = o => Arithmetic(op, l(o), r(o));
			}
		}
		Func<object, object> ParseMultiplicative() {
			Func<object, object> left = ParseUnary();
			while(true) {
				string op = PeekWord();
				if(op != "mul" && op != "div" && op != "mod") {
					return left;
				}
				pos += op.Length;
				Func<object, object> l = left, r = ParseUnary();
				left = o => Arithmetic(op, l(o), r(o));
			}
		}
		Func<object, object> ParseUnary() {
			SkipSpaces();
			if(pos < text.Length && text[pos] == '-' && !(pos + 1 < text.Length && char.IsDigit(text[pos + 1]))) {
				pos++;
				Func<object, object> operand = ParseUnary();
				return o => Arithmetic("sub", 0, operand(o));
			}
			return ParsePrimary();
		}
		Func<object, object> ParsePrimary() {
			SkipSpaces();
			if(pos >= text.Length) {
				throw Error();
			}
			char c = text[pos];
			if(c == '(') {
				pos++;
				Func<object, object> inner = ParseOr();
				Expect(')');
				return inner;
			}
			if(c == '\'') {
				string s = ReadQuoted();
				return o => s;
			}
			if(char.IsDigit(c) || c == '-') {
				object number = ReadNumber();
				return o => number;
			}
			string word = PeekWord();
			if(word.Length == 0) {
				throw Error();
			}
			pos += word.Length;
			if(pos < text.Length && text[pos] == '\'') {
				object value = TypedLiteral(word, ReadQuoted());
				return o => value;
			}
			switch(word) {
				case "null": return o => null;
				case "true": return o => true;
				case "false": return o => false;
			}
			if(TryChar('(')) {
				var args = new List<Func<object, object>>();
				if(!TryChar(')')) {
					do {
						args.Add(ParseOr());
					} while(TryChar(','));
					Expect(')');
				}
				return Function(word, args);
			}
			var path = new List<string> { word };
			while(pos < text.Length && text[pos] == '/') {
				pos++;
				path.Add(PeekWord());
				pos += path[path.Count - 1].Length;
			}
			return o => {
				object value = o;
				foreach(string name in path) {
					if(value == null) {
						return null;
					}
					value = getValue(value, name);
				}
				return value;
			};
		}
		string ReadQuoted() {
			var sb = new StringBuilder();
			pos++;
			while(true) {
				if(pos >= text.Length) {
					throw Error();
				}
				if(text[pos] == '\'') {
					if(pos + 1 < text.Length && text[pos + 1] == '\'') {
						sb.Append('\'');
						pos += 2;
						continue;
					}
					pos++;
					return sb.ToString();
				}
				sb.Append(text[pos++]);
			}
		}
		object ReadNumber() {
			int start = pos;
			if(text[pos] == '-') {
				pos++;
			}
			while(pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.' || text[pos] == 'E' || text[pos] == 'e'
				|| ((text[pos] == '+' || text[pos] == '-') && (text[pos - 1] == 'E' || text[pos - 1] == 'e')))) {
				pos++;
			}
			string number = text.Substring(start, pos - start);
			char suffix = pos < text.Length ? char.ToUpperInvariant(text[pos]) : ' ';
			CultureInfo ci = CultureInfo.InvariantCulture;
			switch(suffix) {
				case 'L': pos++; return long.Parse(number, ci);
				case 'M': pos++; return decimal.Parse(number, NumberStyles.Float, ci);
				case 'D': pos++; return double.Parse(number, ci);
				case 'F': pos++; return float.Parse(number, ci);
			}
			if(number.IndexOfAny(new[] { '.', 'E', 'e' }) >= 0) {
				return decimal.Parse(number, NumberStyles.Float, ci);
			}
			long value = long.Parse(number, ci);
			return value >= int.MinValue && value <= int.MaxValue ? (object)(int)value : value;
		}
		static object TypedLiteral(string type, string value) {
			switch(type.ToLowerInvariant()) {
				case "guid": return Guid.Parse(value);
				case "datetime": return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
				case "datetimeoffset": return XmlConvert.ToDateTimeOffset(value);
				case "time": return XmlConvert.ToTimeSpan(value);
				case "x":
				case "binary": return Enumerable.Range(0, value.Length / 2).Select(i => Convert.ToByte(value.Substring(i * 2, 2), 16)).ToArray();
			}
			throw new DataServiceException(400, "Unknown literal type '" + type + "'.");
		}
		static Func<object, object> Function(string name, List<Func<object, object>> args) {
			Func<object, object> a = args.Count > 0 ? args[0] : null, b = args.Count > 1 ? args[1] : null, c = args.Count > 2 ? args[2] : null;
			switch(name) {
				case "substringof": return o => { string s = b(o) as string, p = a(o) as string; return s != null && p != null && s.Contains(p); };
				case "startswith": return o => { string s = a(o) as string, p = b(o) as string; return s != null && p != null && s.StartsWith(p, StringComparison.Ordinal); };
				case "endswith": return o => { string s = a(o) as string, p = b(o) as string; return s != null && p != null && s.EndsWith(p, StringComparison.Ordinal); };
				case "indexof": return o => { string s = a(o) as string, p = b(o) as string; return s == null || p == null ? null : (object)s.IndexOf(p, StringComparison.Ordinal); };
				case "length": return o => (a(o) as string)?.Length;
				case "tolower": return o => (a(o) as string)?.ToLowerInvariant();
				case "toupper": return o => (a(o) as string)?.ToUpperInvariant();
				case "trim": return o => (a(o) as string)?.Trim();
				case "concat": return o => string.Concat(a(o), b(o));
				case "replace": return o => (a(o) as string)?.Replace((string)b(o), (string)c(o));
				case "substring": return o => {
					string s = a(o) as string;
					if(s == null) {
						return null;
					}
					int start = Math.Min(Convert.ToInt32(b(o)), s.Length);
					return c == null ? s.Substring(start) : s.Substring(start, Math.Min(Convert.ToInt32(c(o)), s.Length - start));
				};
				case "year": return o => Date(a(o))?.Year;
				case "month": return o => Date(a(o))?.Month;
				case "day": return o => Date(a(o))?.Day;
				case "hour": return o => Date(a(o))?.Hour;
				case "minute": return o => Date(a(o))?.Minute;
				case "second": return o => Date(a(o))?.Second;
				case "round": return o => a(o) == null ? null : (object)Math.Round(Convert.ToDecimal(a(o)), MidpointRounding.AwayFromZero);
				case "floor": return o => a(o) == null ? null : (object)Math.Floor(Convert.ToDecimal(a(o)));
				case "ceiling": return o => a(o) == null ? null : (object)Math.Ceiling(Convert.ToDecimal(a(o)));
			}
			throw new DataServiceException(400, "Unknown function '" + name + "'.");
		}
		static DateTime? Date(object value) {
			if(value is DateTimeOffset) {
				return ((DateTimeOffset)value).DateTime;
			}
			return value as DateTime?;
		}
		public static bool IsTrue(object value) {
			return value is bool && (bool)value;
		}
		static bool IsNumber(object value) {
			return value is int || value is long || value is short || value is byte || value is sbyte || value is uint || value is ulong || value is ushort
				|| value is decimal || value is double || value is float || value is Enum;
		}
		static object Arithmetic(string op, object left, object right) {
			if(left == null || right == null) {
				return null;
			}
			if(left is double || left is float || right is double || right is float) {
				double l = Convert.ToDouble(left), r = Convert.ToDouble(right);
				switch(op) {
					case "add": return l + r;
					case "sub": return l - r;
					case "mul": return l * r;
					case "div": return l / r;
					default: return l % r;
				}
			}
			// Integer operands are computed as decimals here, so 5 div 2 gives 2.5 and 7 add 1
			// gives a decimal 8. The OData v3 service keeps the promoted integer type, so 5 div 2
			// gives 2 there.
			decimal x = Convert.ToDecimal(left), y = Convert.ToDecimal(right);
			switch(op) {
				case "add": return x + y;
				case "sub": return x - y;
				case "mul": return x * y;
				case "div": return x / y;
				default: return x % y;
			}
		}
		public static bool AreEqual(object left, object right) {
			if(left == null || right == null) {
				return left == null && right == null;
			}
			return Compare(left, right) == 0;
		}
		// Orders values of the same kind (numbers of any type, enums as numbers, text, dates, guids); null first.
		public static int Compare(object left, object right) {
			if(left == null || right == null) {
				return left == null ? (right == null ? 0 : -1) : 1;
			}
			if(IsNumber(left) && IsNumber(right)) {
				if(left is double || left is float || right is double || right is float) {
					return Convert.ToDouble(left).CompareTo(Convert.ToDouble(right));
				}
				return Convert.ToDecimal(left).CompareTo(Convert.ToDecimal(right));
			}
			if(left is string && right is string) {
				return string.CompareOrdinal((string)left, (string)right);
			}
			if(left is Guid && right is string || left is string && right is Guid) {
				return string.Compare(left.ToString(), right.ToString(), StringComparison.OrdinalIgnoreCase);
			}
			if(left is DateTimeOffset) {
				left = ((DateTimeOffset)left).UtcDateTime;
			}
			if(right is DateTimeOffset) {
				right = ((DateTimeOffset)right).UtcDateTime;
			}
			if(left.GetType() == right.GetType() && left is IComparable) {
				return ((IComparable)left).CompareTo(right);
			}
			return Equals(left, right) ? 0 : string.CompareOrdinal(left.ToString(), right.ToString());
		}
	}
}
