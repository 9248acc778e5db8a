// Stand-in for the application framework: DevExpress.Data.WcfLinq.Helpers.CriteriaToString, criteria as an OData v3 $filter expression (member paths with '/', typed literals).
using System.Globalization;
namespace DevExpress.Data.WcfLinq.Helpers {
	public class CriteriaToString : IClientCriteriaVisitor<string> {
		public CriteriaToString(Type objectType) { }
		public string Process(CriteriaOperator op) {
			return ReferenceEquals(op, null) ? string.Empty : op.Accept(this);
		}
		string Operand(CriteriaOperator op) {
			string text = Process(op);
			return op is GroupOperator || op is InOperator || op is BetweenOperator || op is UnaryOperator ? "(" + text + ")" : text;
		}
		string Call(string name, IEnumerable<CriteriaOperator> operands) {
			return name + "(" + string.Join(",", operands.Select(Process)) + ")";
		}
		string IClientCriteriaVisitor<string>.Visit(OperandProperty theOperand) { return theOperand.PropertyName.Replace('.', '/'); }
		string IClientCriteriaVisitor<string>.Visit(AggregateOperand theOperand) { throw new NotSupportedException("Aggregates have no OData filter form."); }
		string IClientCriteriaVisitor<string>.Visit(JoinOperand theOperand) { throw new NotSupportedException("Joins have no OData filter form."); }
		string ICriteriaVisitor<string>.Visit(BinaryOperator theOperator) {
			string[] operators = { "eq", "ne", "gt", "lt", "le", "ge" };
			return Operand(theOperator.LeftOperand) + " " + operators[(int)theOperator.OperatorType] + " " + Operand(theOperator.RightOperand);
		}
		string ICriteriaVisitor<string>.Visit(UnaryOperator theOperator) {
			return theOperator.OperatorType == UnaryOperatorType.Not ? "not " + Operand(theOperator.Operand) : Operand(theOperator.Operand) + " eq null";
		}
		string ICriteriaVisitor<string>.Visit(InOperator theOperator) {
			string left = Operand(theOperator.LeftOperand);
			return string.Join(" or ", theOperator.Operands.Select(op => left + " eq " + Operand(op)));
		}
		string ICriteriaVisitor<string>.Visit(BetweenOperator theOperator) {
			string test = Operand(theOperator.TestExpression);
			return test + " ge " + Operand(theOperator.BeginExpression) + " and " + test + " le " + Operand(theOperator.EndExpression);
		}
		string ICriteriaVisitor<string>.Visit(GroupOperator theOperator) {
			string separator = theOperator.OperatorType == GroupOperatorType.And ? " and " : " or ";
			return string.Join(separator, theOperator.Operands.Select(Operand));
		}
		string ICriteriaVisitor<string>.Visit(FunctionOperator theOperator) {
			CriteriaOperatorCollection operands = theOperator.Operands;
			switch(theOperator.OperatorType) {
				case FunctionOperatorType.StartsWith: return Call("startswith", operands);
				case FunctionOperatorType.EndsWith: return Call("endswith", operands);
				case FunctionOperatorType.Contains: return Call("substringof", new[] { operands[1], operands[0] });
				case FunctionOperatorType.IsNull: return Operand(operands[0]) + " eq null";
				case FunctionOperatorType.IsNullOrEmpty: return "(" + Operand(operands[0]) + " eq null or " + Operand(operands[0]) + " eq '')";
				case FunctionOperatorType.Upper: return Call("toupper", operands);
				case FunctionOperatorType.Lower: return Call("tolower", operands);
				case FunctionOperatorType.Trim: return Call("trim", operands);
				case FunctionOperatorType.Len: return Call("length", operands);
				case FunctionOperatorType.Substring: return Call("substring", operands);
				case FunctionOperatorType.Concat: return Call("concat", operands);
				case FunctionOperatorType.Replace: return Call("replace", operands);
				case FunctionOperatorType.CharIndex: return Call("indexof", new[] { operands[1], operands[0] });
				case FunctionOperatorType.Round: return Call("round", operands);
				case FunctionOperatorType.Floor: return Call("floor", operands);
				case FunctionOperatorType.Ceiling: return Call("ceiling", operands);
				case FunctionOperatorType.GetYear: return Call("year", operands);
				case FunctionOperatorType.GetMonth: return Call("month", operands);
				case FunctionOperatorType.GetDay: return Call("day", operands);
				case FunctionOperatorType.GetHour: return Call("hour", operands);
				case FunctionOperatorType.GetMinute: return Call("minute", operands);
				case FunctionOperatorType.GetSecond: return Call("second", operands);
				default: throw new NotSupportedException(string.Format("The function '{0}' has no OData filter form.", theOperator.OperatorType));
			}
		}
		// OData v3 literals: null, 'text', true, 12, 12L, 1.5M, 1.5d, 1.5f, datetime'2024-01-31T00:00:00', guid'...'; enums by their number.
		string ICriteriaVisitor<string>.Visit(OperandValue theOperand) {
			CultureInfo invariant = CultureInfo.InvariantCulture;
			switch(theOperand.Value) {
				case null: return "null";
				case string s: return "'" + s.Replace("'", "''") + "'";
				case char c: return "'" + (c == '\'' ? "''" : c.ToString()) + "'";
				case bool b: return b ? "true" : "false";
				case Enum e: return Convert.ToInt64(e).ToString(invariant);
				case long l: return l.ToString(invariant) + "L";
				case decimal m: return m.ToString(invariant) + "M";
				case double d: return d.ToString("R", invariant) + "d";
				case float f: return f.ToString("R", invariant) + "f";
				case DateTime dt: return "datetime'" + dt.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF", invariant).TrimEnd('.') + "'";
				case Guid g: return "guid'" + g + "'";
				case IConvertible n when n.GetTypeCode() >= TypeCode.SByte && n.GetTypeCode() <= TypeCode.UInt64: return n.ToString(invariant);
				default: throw new NotSupportedException(string.Format("A value of the type '{0}' has no OData literal.", theOperand.Value.GetType().FullName));
			}
		}
	}
}
