// Stand-in for the application framework: DevExpress.Data.Filtering.Helpers.ExpressionEvaluatorCore, evaluates criteria (constant ones, or against an object's members).
using System.Globalization;
using System.Reflection;
namespace DevExpress.Data.Filtering.Helpers {
	public class ExpressionEvaluatorCore : IClientCriteriaVisitor<object> {
		readonly bool caseSensitive;
		object contextObject;
		public ExpressionEvaluatorCore(bool caseSensitive) {
			this.caseSensitive = caseSensitive;
		}
		public object Evaluate(object contextObject, CriteriaOperator criteria) {
			this.contextObject = contextObject;
			return Process(criteria);
		}
		// Whether the object satisfies the criteria; no criteria fits every object.
		public bool Fit(object contextObject, CriteriaOperator criteria) {
			return ReferenceEquals(criteria, null) || IsTrue(Evaluate(contextObject, criteria));
		}
		object Process(CriteriaOperator op) { return ReferenceEquals(op, null) ? null : op.Accept(this); }
		static bool IsTrue(object value) { return value is bool && (bool)value; }
		/// <summary>
		/// Aggregates, such as a collection's Count, are not computed: this stub throws, while the
		/// framework's evaluator computes them over the collection property.
		/// </summary>
		public object Visit(AggregateOperand theOperator) { throw new NotSupportedException("Aggregates are not evaluated by this stand-in."); }
		public object Visit(JoinOperand theOperator) { throw new NotSupportedException("Joins are not evaluated by this stand-in."); }
		public object Visit(OperandValue theOperator) { return theOperator.Value; }
		// A member path ("Department.Name") read from the context object; a null on the way gives null.
		public object Visit(OperandProperty theOperator) {
			object value = contextObject;
			foreach(string name in theOperator.PropertyName.Split('.')) {
				if(value == null) return null;
				if(name == "This" || name == "@This") continue;
				PropertyInfo property = value.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
				if(property == null) throw new InvalidOperationException(string.Format("The type '{0}' has no member '{1}'.", value.GetType().FullName, name));
				value = property.GetValue(value);
			}
			return value;
		}
		public object Visit(BetweenOperator theOperator) {
			object test = Process(theOperator.TestExpression);
			return Compare(test, Process(theOperator.BeginExpression)) >= 0 && Compare(test, Process(theOperator.EndExpression)) <= 0;
		}
		public object Visit(BinaryOperator theOperator) {
			object left = Process(theOperator.LeftOperand);
			object right = Process(theOperator.RightOperand);
			switch(theOperator.OperatorType) {
				case BinaryOperatorType.Equal: return AreEqual(left, right);
				case BinaryOperatorType.NotEqual: return !AreEqual(left, right);
			}
			// Only comparisons are handled here. Arithmetic, bitwise and Like operator types fall
			// through to the last branch and give a bool (left <= right), whereas the framework's
			// evaluator gives the sum, product or match result.
			if(left == null || right == null) return false;
			int result = Compare(left, right);
			switch(theOperator.OperatorType) {
				case BinaryOperatorType.Greater: return result > 0;
				case BinaryOperatorType.Less: return result < 0;
				case BinaryOperatorType.GreaterOrEqual: return result >= 0;
				default: return result <= 0;
			}
		}
		public object Visit(GroupOperator theOperator) {
			return theOperator.OperatorType == GroupOperatorType.And
				? theOperator.Operands.All(op => IsTrue(Process(op)))
				: theOperator.Operands.Any(op => IsTrue(Process(op)));
		}
		public object Visit(InOperator theOperator) {
			object left = Process(theOperator.LeftOperand);
			return theOperator.Operands.Any(op => AreEqual(left, Process(op)));
		}
		/// <summary>
		/// Every unary type but IsNull is taken as Not in this stub, so Minus on 5 gives true. The
		/// framework's evaluator negates the number, keeps it or inverts its bits.
		/// </summary>
		public object Visit(UnaryOperator theOperator) {
			object operand = Process(theOperator.Operand);
			return theOperator.OperatorType == UnaryOperatorType.IsNull ? operand == null : !IsTrue(operand);
		}
		bool AreEqual(object left, object right) {
			if(left == null || right == null) return left == null && right == null;
			return IsComparable(left, right) ? Compare(left, right) == 0 : Equals(left, right);
		}
		static bool IsNumber(object value) {
			if(value is Enum) return true;
			TypeCode code = Convert.GetTypeCode(value);
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
		bool IsComparable(object left, object right) {
			return IsNumber(left) && IsNumber(right) || left is string || right is string || left.GetType() == right.GetType() && left is IComparable;
		}
		// Numbers (and enums) compare by value, a Guid with its text form by parsing the text, other values with text as text (an enum by its name), text by the case sensitivity.
		int Compare(object left, object right) {
			if(left == null || right == null) return left == null ? (right == null ? 0 : -1) : 1;
			if(left is string && !(right is string)) return -Compare(right, left);
			if(right is string) {
				if(left is Guid && Guid.TryParse((string)right, out Guid guid)) right = guid;
				else if(!(left is string)) left = Convert.ToString(left, CultureInfo.InvariantCulture);
			}
			if(left is string) return string.Compare((string)left, (string)right, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
			if(IsNumber(left) && IsNumber(right)) {
				if(left is double || left is float || right is double || right is float) return Convert.ToDouble(left).CompareTo(Convert.ToDouble(right));
				return Convert.ToDecimal(left).CompareTo(Convert.ToDecimal(right));
			}
			return ((IComparable)left).CompareTo(right);
		}
		/// <summary>
		/// Convert.ToString turns a null operand into an empty string, so Len, Upper, Lower and
		/// Trim give 0 or an empty string for null in this stub, where the framework's evaluator
		/// gives null.
		/// </summary>
		string Text(CriteriaOperator op) { return Convert.ToString(Process(op), CultureInfo.InvariantCulture); }
		public object Visit(FunctionOperator theOperator) {
			CriteriaOperatorCollection operands = theOperator.Operands;
			DateTime today = DateTime.Today;
			DateTime thisWeek = today.AddDays(-(((int)today.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
			StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			switch(theOperator.OperatorType) {
				case FunctionOperatorType.LocalDateTimeThisYear: return new DateTime(today.Year, 1, 1);
				case FunctionOperatorType.LocalDateTimeThisMonth: return new DateTime(today.Year, today.Month, 1);
				case FunctionOperatorType.LocalDateTimeLastWeek: return thisWeek.AddDays(-7);
				case FunctionOperatorType.LocalDateTimeThisWeek: return thisWeek;
				case FunctionOperatorType.LocalDateTimeYesterday: return today.AddDays(-1);
				case FunctionOperatorType.LocalDateTimeToday: return today;
				case FunctionOperatorType.LocalDateTimeNow: return DateTime.Now;
				case FunctionOperatorType.LocalDateTimeTomorrow: return today.AddDays(1);
				case FunctionOperatorType.LocalDateTimeDayAfterTomorrow: return today.AddDays(2);
				case FunctionOperatorType.LocalDateTimeNextWeek: return thisWeek.AddDays(7);
				case FunctionOperatorType.LocalDateTimeTwoWeeksAway: return thisWeek.AddDays(14);
				case FunctionOperatorType.LocalDateTimeNextMonth: return new DateTime(today.Year, today.Month, 1).AddMonths(1);
				case FunctionOperatorType.LocalDateTimeNextYear: return new DateTime(today.Year + 1, 1, 1);
				case FunctionOperatorType.Now: return DateTime.Now;
				case FunctionOperatorType.UtcNow: return DateTime.UtcNow;
				case FunctionOperatorType.Today: return today;
				case FunctionOperatorType.IsNull: return operands.Count == 1 ? Process(operands[0]) == null : Process(operands[0]) ?? Process(operands[1]);
				case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(Text(operands[0]));
				case FunctionOperatorType.Trim: return Text(operands[0])?.Trim();
				case FunctionOperatorType.Len: return Text(operands[0])?.Length;
				case FunctionOperatorType.Upper: return Text(operands[0])?.ToUpperInvariant();
				case FunctionOperatorType.Lower: return Text(operands[0])?.ToLowerInvariant();
				case FunctionOperatorType.ToStr: return Text(operands[0]);
				case FunctionOperatorType.Concat: return string.Concat(operands.Select(Text));
				case FunctionOperatorType.Replace: return Text(operands[0])?.Replace(Text(operands[1]), Text(operands[2]));
				case FunctionOperatorType.Substring:
					string source = Text(operands[0]);
					int startIndex = Convert.ToInt32(Process(operands[1]));
					return operands.Count > 2 ? source?.Substring(startIndex, Convert.ToInt32(Process(operands[2]))) : source?.Substring(startIndex);
				case FunctionOperatorType.StartsWith: return Text(operands[0])?.StartsWith(Text(operands[1]), comparison) ?? false;
				case FunctionOperatorType.EndsWith: return Text(operands[0])?.EndsWith(Text(operands[1]), comparison) ?? false;
				case FunctionOperatorType.Contains: return Text(operands[0])?.IndexOf(Text(operands[1]), comparison) >= 0;
				case FunctionOperatorType.GetDate: return ((DateTime)Process(operands[0])).Date;
				case FunctionOperatorType.GetYear: return ((DateTime)Process(operands[0])).Year;
				case FunctionOperatorType.GetMonth: return ((DateTime)Process(operands[0])).Month;
				case FunctionOperatorType.GetDay: return ((DateTime)Process(operands[0])).Day;
				case FunctionOperatorType.AddDays: return ((DateTime)Process(operands[0])).AddDays(Convert.ToDouble(Process(operands[1])));
				case FunctionOperatorType.AddMonths: return ((DateTime)Process(operands[0])).AddMonths(Convert.ToInt32(Process(operands[1])));
				case FunctionOperatorType.AddYears: return ((DateTime)Process(operands[0])).AddYears(Convert.ToInt32(Process(operands[1])));
				case FunctionOperatorType.Abs: return Math.Abs(Convert.ToDecimal(Process(operands[0])));
				case FunctionOperatorType.Round: return Math.Round(Convert.ToDecimal(Process(operands[0])), operands.Count > 1 ? Convert.ToInt32(Process(operands[1])) : 0);
				case FunctionOperatorType.Custom:
					string name = Text(operands[0]);
					ICustomFunctionOperator function = CriteriaOperator.GetCustomFunction(name);
					if(function == null) throw new InvalidOperationException(string.Format("The custom function '{0}' is not registered.", name));
					return function.Evaluate(operands.Skip(1).Select(Process).ToArray());
				default: throw new NotSupportedException(string.Format("The function '{0}' is not evaluated by this stand-in.", theOperator.OperatorType));
			}
		}
	}
}
