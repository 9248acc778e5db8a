// Stand-in for the application framework: the criteria-language text of criteria (CriteriaOperator.ToString), which CriteriaParser reads back.
using System.Globalization;
namespace DevExpress.Data.Filtering {
	internal class CriteriaWriter : IClientCriteriaVisitor<string> {
		public static string Write(CriteriaOperator op) {
			return ReferenceEquals(op, null) ? string.Empty : op.Accept(new CriteriaWriter());
		}
		// Operands of comparisons are wrapped in parentheses unless they are values, properties or functions.
		string Operand(CriteriaOperator op) {
			if(ReferenceEquals(op, null)) return "null";
			string text = op.Accept(this);
			return op is OperandValue || op is OperandProperty || op is FunctionOperator ? text : "(" + text + ")";
		}
		string Nested(CriteriaOperator op) {
			string text = op.Accept(this);
			return op is GroupOperator ? "(" + text + ")" : text;
		}
		string List(IEnumerable<CriteriaOperator> operands) {
			return string.Join(", ", operands.Select(Operand));
		}
		public string Visit(BinaryOperator theOperator) {
			return Operand(theOperator.LeftOperand) + " " + CriteriaToBasicStyleParameterlessProcessor.GetBasicOperatorString(theOperator.OperatorType) + " " + Operand(theOperator.RightOperand);
		}
		public string Visit(UnaryOperator theOperator) {
			return theOperator.OperatorType == UnaryOperatorType.Not ? "Not " + Nested(theOperator.Operand) : Operand(theOperator.Operand) + " Is Null";
		}
		public string Visit(InOperator theOperator) {
			return Operand(theOperator.LeftOperand) + " In (" + List(theOperator.Operands) + ")";
		}
		public string Visit(BetweenOperator theOperator) {
			return Operand(theOperator.TestExpression) + " Between(" + List(new[] { theOperator.BeginExpression, theOperator.EndExpression }) + ")";
		}
		public string Visit(GroupOperator theOperator) {
			string separator = " " + CriteriaToBasicStyleParameterlessProcessor.GetBasicOperatorString(theOperator.OperatorType) + " ";
			return string.Join(separator, theOperator.Operands.Where(op => !ReferenceEquals(op, null)).Select(Nested));
		}
		public string Visit(FunctionOperator theOperator) {
			if(theOperator.OperatorType == FunctionOperatorType.Custom) {
				return ((OperandValue)theOperator.Operands[0]).Value + "(" + List(theOperator.Operands.Skip(1)) + ")";
			}
			return theOperator.OperatorType + "(" + List(theOperator.Operands) + ")";
		}
		public string Visit(OperandProperty theOperand) { return "[" + theOperand.PropertyName + "]"; }
		public string Visit(OperandValue theOperand) { return FormatValue(theOperand.Value); }
		/// <summary>
		/// This stub throws for aggregates, whereas DevExpress ToString writes them in the criteria
		/// language, for example [Orders][[Amount] &gt; 5].Count().
		/// </summary>
		public string Visit(AggregateOperand theOperand) { throw new NotSupportedException("Aggregates are not written by this stand-in."); }
		/// <summary>
		/// This stub throws for joins, whereas DevExpress ToString writes them in the criteria
		/// language with the [&lt;Type&gt;] form.
		/// </summary>
		public string Visit(JoinOperand theOperand) { throw new NotSupportedException("Joins are not written by this stand-in."); }
		// Literals: 'text', 12, 12L, 1.5m, 1.5 (double), 1.5f, True, #2024-01-31#, {guid}, #Namespace.EnumType.Member#; other values are written as a ? parameter.
		public static string FormatValue(object value) {
			switch(value) {
				case null: return "null";
				case string s: return "'" + s.Replace("'", "''") + "'";
				case char c: return "'" + (c == '\'' ? "''" : c.ToString()) + "'";
				case bool b: return b ? "True" : "False";
				case Enum e: return "#" + e.GetType().FullName + "." + e + "#";
				case long l: return l.ToString(CultureInfo.InvariantCulture) + "L";
				case decimal m: return m.ToString(CultureInfo.InvariantCulture) + "m";
				case float f: return f.ToString("R", CultureInfo.InvariantCulture) + "f";
				case double d:
					string text = d.ToString("R", CultureInfo.InvariantCulture);
					return text.IndexOfAny(new[] { '.', 'E' }) < 0 ? text + ".0" : text;
				case DateTime dt: return "#" + dt.ToString(dt.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture).TrimEnd('.') + "#";
				case Guid g: return "{" + g + "}";
				case IConvertible n when n.GetTypeCode() >= TypeCode.SByte && n.GetTypeCode() <= TypeCode.UInt64: return n.ToString(CultureInfo.InvariantCulture);
				default: return "?";
			}
		}
	}
}
