// Stand-in for the application framework: the criteria-language parser behind CriteriaOperator.Parse (property paths, comparisons, And/Or/Not, Is Null, In, Between, functions, literals, ? parameters).
using System.Globalization;
using System.Text;
namespace DevExpress.Data.Filtering {
	internal class CriteriaParser {
		readonly string text;
		readonly object[] parameters;
		int pos;
		int parameterIndex;
		CriteriaParser(string text, object[] parameters) {
			this.text = text;
			this.parameters = parameters ?? new object[0];
		}
		public static CriteriaOperator Parse(string text, object[] parameters) {
			if(string.IsNullOrWhiteSpace(text)) return null;
			CriteriaParser parser = new CriteriaParser(text, parameters);
			CriteriaOperator result = parser.ParseOr();
			parser.SkipSpaces();
			if(parser.pos < text.Length) throw parser.Error("Unexpected text");
			return result;
		}
		Exception Error(string message) {
			return new FormatException(string.Format("{0} at position {1} of the criteria '{2}'.", message, pos, text));
		}
		void SkipSpaces() {
			while(pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
		}
		// Consumes a symbol or a keyword (case-insensitive, not followed by an identifier character).
		bool Accept(string token) {
			SkipSpaces();
			if(string.Compare(text, pos, token, 0, token.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
			if(char.IsLetter(token[0]) && pos + token.Length < text.Length && IsIdentifierChar(text[pos + token.Length])) return false;
			pos += token.Length;
			return true;
		}
		void Expect(string token) {
			if(!Accept(token)) throw Error("'" + token + "' expected");
		}
		static bool IsIdentifierChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '@' || c == '^'; }
		CriteriaOperator ParseOr() {
			CriteriaOperator first = ParseAnd();
			return ParseGroupTail(first, GroupOperatorType.Or, "Or", "||", ParseAnd);
		}
		CriteriaOperator ParseAnd() {
			CriteriaOperator first = ParseNot();
			return ParseGroupTail(first, GroupOperatorType.And, "And", "&&", ParseNot);
		}
		CriteriaOperator ParseGroupTail(CriteriaOperator first, GroupOperatorType type, string word, string symbol, Func<CriteriaOperator> next) {
			GroupOperator group = null;
			while(Accept(word) || Accept(symbol)) {
				if(group == null) {
					group = new GroupOperator() { OperatorType = type };
					group.Operands.Add(first);
				}
				group.Operands.Add(next());
			}
			return group ?? first;
		}
		CriteriaOperator ParseNot() {
			if(Accept("Not") || AcceptBang()) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
			return ParseComparison();
		}
		bool AcceptBang() {
			SkipSpaces();
			if(pos < text.Length && text[pos] == '!' && (pos + 1 >= text.Length || text[pos + 1] != '=')) {
				pos++;
				return true;
			}
			return false;
		}
		CriteriaOperator ParseComparison() {
			CriteriaOperator left = ParsePrimary();
			if(Accept("Is")) {
				bool not = Accept("Not");
				Expect("Null");
				CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
				return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
			}
			int start = pos;
			bool negate = Accept("Not");
			if(Accept("In")) {
				CriteriaOperator inOperator = new InOperator(left, ParseList());
				return negate ? new UnaryOperator(UnaryOperatorType.Not, inOperator) : inOperator;
			}
			if(negate) {
				pos = start;
				return left;
			}
			if(Accept("Between")) {
				List<CriteriaOperator> bounds = ParseList();
				if(bounds.Count != 2) throw Error("Between needs two bounds");
				return new BetweenOperator(left, bounds[0], bounds[1]);
			}
			string[] symbols = { "<>", "!=", "<=", ">=", "==", "=", "<", ">" };
			BinaryOperatorType[] types = { BinaryOperatorType.NotEqual, BinaryOperatorType.NotEqual, BinaryOperatorType.LessOrEqual, BinaryOperatorType.GreaterOrEqual,
				BinaryOperatorType.Equal, BinaryOperatorType.Equal, BinaryOperatorType.Less, BinaryOperatorType.Greater };
			for(int i = 0; i < symbols.Length; i++) {
				// The right operand is read by ParsePrimary, and this stub has no arithmetic
				// level, so text such as [Price] * [Qty] > 10 stops after [Price] and Parse throws
				// a FormatException on the leftover text; DevExpress parses +, -, *, / and % into
				// arithmetic operators.
				if(Accept(symbols[i])) return new BinaryOperator(left, ParsePrimary(), types[i]);
			}
			return left;
		}
		List<CriteriaOperator> ParseList() {
			Expect("(");
			List<CriteriaOperator> result = new List<CriteriaOperator>();
			if(Accept(")")) return result;
			do {
				result.Add(ParseOr());
			} while(Accept(","));
			Expect(")");
			return result;
		}
		CriteriaOperator ParsePrimary() {
			SkipSpaces();
			if(pos >= text.Length) throw Error("Operand expected");
			char c = text[pos];
			if(c == '(') {
				pos++;
				CriteriaOperator inner = ParseOr();
				Expect(")");
				return inner;
			}
			// In this stub a bracketed name always becomes a plain property path, so collection
			// syntax such as [Orders][[Amount] > 5].Count() or a [<Type>] join does not parse.
			// DevExpress parses both into aggregate and join operands.
			if(c == '[') {
				int end = text.IndexOf(']', pos);
				if(end < 0) throw Error("']' expected");
				string name = text.Substring(pos + 1, end - pos - 1);
				pos = end + 1;
				return new OperandProperty(name);
			}
			if(c == '\'') return new OperandValue(ReadString());
			if(c == '#') return new OperandValue(ReadHashLiteral());
			if(c == '{') {
				int end = text.IndexOf('}', pos);
				if(end < 0) throw Error("'}' expected");
				Guid guid = Guid.Parse(text.Substring(pos + 1, end - pos - 1));
				pos = end + 1;
				return new OperandValue(guid);
			}
			if(c == '?') {
				pos++;
				return new OperandValue(parameterIndex < parameters.Length ? parameters[parameterIndex++] : null);
			}
			if(char.IsDigit(c) || (c == '-' || c == '.') && pos + 1 < text.Length && (char.IsDigit(text[pos + 1]) || text[pos + 1] == '.')) return new OperandValue(ReadNumber());
			if(!IsIdentifierChar(c)) throw Error("Operand expected");
			int start = pos;
			while(pos < text.Length && IsIdentifierChar(text[pos])) pos++;
			string identifier = text.Substring(start, pos - start);
			if(Accept("(")) {
				pos--;
				return CreateFunction(identifier, ParseList());
			}
			switch(identifier.ToLowerInvariant()) {
				case "null": return new OperandValue(null);
				case "true": return new OperandValue(true);
				case "false": return new OperandValue(false);
				default: return new OperandProperty(identifier);
			}
		}
		static CriteriaOperator CreateFunction(string name, List<CriteriaOperator> operands) {
			FunctionOperatorType type;
			if(Enum.TryParse(name, true, out type) && type != FunctionOperatorType.Custom && !char.IsDigit(name[0])) {
				return new FunctionOperator(type, operands);
			}
			operands.Insert(0, new OperandValue(name));
			return new FunctionOperator(FunctionOperatorType.Custom, operands);
		}
		string ReadString() {
			StringBuilder result = new StringBuilder();
			pos++;
			while(true) {
				if(pos >= text.Length) throw Error("Unterminated string");
				if(text[pos] == '\'') {
					if(pos + 1 < text.Length && text[pos + 1] == '\'') {
						result.Append('\'');
						pos += 2;
						continue;
					}
					pos++;
					return result.ToString();
				}
				result.Append(text[pos++]);
			}
		}
		// #2024-01-31#, #2024-01-31 10:30:00# or an enum value #Namespace.EnumType.Member#.
		object ReadHashLiteral() {
			int end = text.IndexOf('#', pos + 1);
			if(end < 0) throw Error("'#' expected");
			string content = text.Substring(pos + 1, end - pos - 1).Trim();
			pos = end + 1;
			if(content.Length > 0 && char.IsDigit(content[0])) {
				return DateTime.Parse(content, CultureInfo.InvariantCulture);
			}
			int dot = content.LastIndexOf('.');
			string typeName = dot > 0 ? content.Substring(0, dot) : content;
			Type enumType = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null && t.IsEnum);
			if(enumType == null) throw Error("Unknown enumeration '" + typeName + "'");
			return Enum.Parse(enumType, content.Substring(dot + 1));
		}
		object ReadNumber() {
			int start = pos;
			if(text[pos] == '-') pos++;
			while(pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
			if(pos < text.Length && (text[pos] == 'e' || text[pos] == 'E')) {
				pos++;
				if(pos < text.Length && (text[pos] == '+' || text[pos] == '-')) pos++;
				while(pos < text.Length && char.IsDigit(text[pos])) pos++;
			}
			string number = text.Substring(start, pos - start);
			char suffix = pos < text.Length ? char.ToLowerInvariant(text[pos]) : '\0';
			if(suffix == 'm' || suffix == 'l' || suffix == 'f' || suffix == 'd') pos++;
			CultureInfo invariant = CultureInfo.InvariantCulture;
			switch(suffix) {
				case 'm': return decimal.Parse(number, NumberStyles.Float, invariant);
				case 'l': return long.Parse(number, invariant);
				case 'f': return float.Parse(number, invariant);
				case 'd': return double.Parse(number, invariant);
			}
			if(number.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0) return double.Parse(number, invariant);
			int intValue;
			return int.TryParse(number, NumberStyles.AllowLeadingSign, invariant, out intValue) ? (object)intValue : long.Parse(number, invariant);
		}
	}
}
