/*
 * Translates a DevExpress criteria tree into nested object arrays that a JavaScript client can use
 * as a filter. Process is the entry point: it returns null for a null node and otherwise lets the
 * node call back into the matching Visit overload. Each Visit returns either a leaf or an array of
 * leaves and sub-arrays. Leaves are property names, JSRawValue literals or serialized function
 * text. In, Between and some functions are first rewritten into simpler operators, or evaluated on
 * the server, before translation. Joins, aggregates and unlisted functions throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Data.Linq;
using DevExpress.Xpo.DB;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Mobile.Services;
using System.Globalization;
using DevExpress.Data.WcfLinq.Helpers;
using System.ServiceModel;
using Newtonsoft.Json.Linq;

namespace DevExpress.ExpressApp.Mobile {
	/// <summary>
	/// Converts one criteria node per Visit call and holds no state beyond the object type. So a
	/// single instance can process several criteria one after another.
	/// </summary>
	public class CriteriaToJSArrayProcessor : IClientCriteriaVisitor<object> {
		/// <summary>
		/// Wraps the serialized criteria text of a value in a JavaScript constructor call. The
		/// result is emitted as raw script rather than as a quoted string.
		/// </summary>
		const string EdmLiteralFormatString = "new DevExpress.data.EdmLiteral(\"{0}\")";
		const string ThisOperationIsNotSupportedMessage = "This operation is not supported!";
		/// <summary>
		/// The type passed to every CriteriaToString the processor creates, for serializing values
		/// and functions.
		/// </summary>
		private Type objectType;
		/// <summary>
		/// Runs the function on the server at translation time and then emits its result like any
		/// other constant value. For example, Today becomes the literal of the current date rather
		/// than a call the client must run.
		/// </summary>
		private object EvaluateFunctionOperatorConstant(DevExpress.Data.Filtering.FunctionOperator theOperator) {
			ExpressionEvaluatorCore evaluator = new ExpressionEvaluatorCore(true);
			return Process(new OperandValue(theOperator.Accept(evaluator)));
		}
		public CriteriaToJSArrayProcessor(Type objectType) {
			this.objectType = objectType;
		}
		public object Visit(DevExpress.Data.Filtering.JoinOperand theOperand) {
			throw new NotSupportedException(ThisOperationIsNotSupportedMessage);
		}
		/// <summary>
		/// Produces a three-element array: left side, operator text, right side. For example, [Age]
		/// &gt; 5 gives the property name "Age", the text GetBasicOperatorString returns for
		/// Greater, and the JSRawValue literal for 5.
		/// </summary>
		public object Visit(DevExpress.Data.Filtering.BinaryOperator theOperator) {
			string operation = CriteriaToBasicStyleParameterlessProcessor.GetBasicOperatorString(theOperator.OperatorType);
			return new object[] { Process(theOperator.LeftOperand), operation, Process(theOperator.RightOperand) };
		}
		/// <summary>
		/// Rewrites "X In (a, b)" as "X = a Or X = b" and translates that group. An In with no
		/// operands gives an empty array.
		/// </summary>
		public object Visit(DevExpress.Data.Filtering.InOperator theOperator) {
			GroupOperator rewrite = new GroupOperator();
			rewrite.OperatorType = GroupOperatorType.Or;
			foreach(CriteriaOperator op in theOperator.Operands) {
				rewrite.Operands.Add(new BinaryOperator(theOperator.LeftOperand, op, BinaryOperatorType.Equal));
			}
			return Visit(rewrite);
		}
		public object Visit(DevExpress.Data.Filtering.OperandValue theOperand) {
			// Covers both a null node and a node whose value is null, so a null constant becomes
			// the script token null and not an EdmLiteral.
			if(object.ReferenceEquals(theOperand, null) || theOperand.Value == null) {
                return new JSRawValue("null");
			}
			// Non-null values are serialized as criteria text and placed inside the EdmLiteral
			// constructor. Invariant culture keeps the formatting independent of the server
			// locale.
			string str = new CriteriaToString(objectType).Process(theOperand);
            return new JSRawValue(string.Format(CultureInfo.InvariantCulture, EdmLiteralFormatString, str));
		}
		public object Visit(DevExpress.Data.Filtering.OperandProperty theOperand) {
			// A property reference becomes its plain name string, which the client reads as a
			// field path.
			return theOperand.PropertyName;
		}
		public object Visit(DevExpress.Data.Filtering.FunctionOperator theOperator) {
			switch(theOperator.OperatorType) {
				case FunctionOperatorType.LocalDateTimeThisYear:
				case FunctionOperatorType.LocalDateTimeThisMonth:
				case FunctionOperatorType.LocalDateTimeLastWeek:
				case FunctionOperatorType.LocalDateTimeThisWeek:
				case FunctionOperatorType.LocalDateTimeYesterday:
				case FunctionOperatorType.LocalDateTimeToday:
				case FunctionOperatorType.LocalDateTimeNow:
				case FunctionOperatorType.LocalDateTimeTomorrow:
				case FunctionOperatorType.LocalDateTimeDayAfterTomorrow:
				case FunctionOperatorType.LocalDateTimeNextWeek:
				case FunctionOperatorType.LocalDateTimeTwoWeeksAway:
				case FunctionOperatorType.LocalDateTimeNextMonth:
				case FunctionOperatorType.LocalDateTimeNextYear:
                case FunctionOperatorType.Now:
                case FunctionOperatorType.UtcNow:
                case FunctionOperatorType.Today:
                    return EvaluateFunctionOperatorConstant(theOperator);
                case FunctionOperatorType.IsNullOrEmpty:
                case FunctionOperatorType.Trim:
                case FunctionOperatorType.Len:
                case FunctionOperatorType.Substring:
                case FunctionOperatorType.Upper:
                case FunctionOperatorType.Lower:
                case FunctionOperatorType.Concat:
                case FunctionOperatorType.Ascii:
                case FunctionOperatorType.Char:
                case FunctionOperatorType.ToStr:
                case FunctionOperatorType.Replace:
                case FunctionOperatorType.Reverse:
                case FunctionOperatorType.Insert:
                case FunctionOperatorType.CharIndex:
                case FunctionOperatorType.Remove:
                case FunctionOperatorType.Abs:
				case FunctionOperatorType.Sqr:
                case FunctionOperatorType.Cos:
                case FunctionOperatorType.Sin:
                case FunctionOperatorType.Atn:
                case FunctionOperatorType.Exp:
                case FunctionOperatorType.Log:
                case FunctionOperatorType.Rnd:
                case FunctionOperatorType.Tan:
                case FunctionOperatorType.Power:
                case FunctionOperatorType.Sign:
                case FunctionOperatorType.Round:
                case FunctionOperatorType.Ceiling:
                case FunctionOperatorType.Floor:
                case FunctionOperatorType.Max:
                case FunctionOperatorType.Min:
                case FunctionOperatorType.Acos:
                case FunctionOperatorType.Asin:
                case FunctionOperatorType.Atn2:
				case FunctionOperatorType.BigMul:
                case FunctionOperatorType.Cosh:
                case FunctionOperatorType.Log10:
                case FunctionOperatorType.Sinh:
                case FunctionOperatorType.Tanh:
                case FunctionOperatorType.PadLeft:
                case FunctionOperatorType.PadRight:
                case FunctionOperatorType.ToInt:
                case FunctionOperatorType.ToLong:
                case FunctionOperatorType.ToFloat:
                case FunctionOperatorType.ToDouble:
                case FunctionOperatorType.ToDecimal:
                case FunctionOperatorType.IsThisWeek:
                case FunctionOperatorType.IsThisMonth:
                case FunctionOperatorType.IsThisYear:
                case FunctionOperatorType.DateDiffTick:
                case FunctionOperatorType.DateDiffSecond:
                case FunctionOperatorType.DateDiffMilliSecond:
                case FunctionOperatorType.DateDiffMinute:
                case FunctionOperatorType.DateDiffHour:
                case FunctionOperatorType.DateDiffDay:
                case FunctionOperatorType.DateDiffMonth:
                case FunctionOperatorType.DateDiffYear:
				case FunctionOperatorType.GetDate:
                case FunctionOperatorType.GetMilliSecond:
                case FunctionOperatorType.GetSecond:
                case FunctionOperatorType.GetMinute:
                case FunctionOperatorType.GetHour:
                case FunctionOperatorType.GetDay:
                case FunctionOperatorType.GetMonth:
                case FunctionOperatorType.GetYear:
                case FunctionOperatorType.GetDayOfWeek:
                case FunctionOperatorType.GetDayOfYear:
                case FunctionOperatorType.GetTimeOfDay:
                case FunctionOperatorType.AddTimeSpan:
                case FunctionOperatorType.AddTicks:
				case FunctionOperatorType.AddMilliSeconds:
				case FunctionOperatorType.AddSeconds:
				case FunctionOperatorType.AddMinutes:
				case FunctionOperatorType.AddHours:
				case FunctionOperatorType.AddDays:
                case FunctionOperatorType.AddMonths:
                case FunctionOperatorType.AddYears:
                    // These functions are passed to the client as serialized criteria text, but
                    // only when every argument is a constant or a property. A nested expression,
                    // such as Len(Upper([Name])), throws NotSupportedException.
                    if(theOperator.Operands.All(o => o is OperandValue || o is OperandProperty)) {
                        CriteriaToString serializer = new CriteriaToString(objectType);
                        return serializer.Process(theOperator);
                    } else {
                        throw new NotSupportedException(ThisOperationIsNotSupportedMessage);
                    }
                case FunctionOperatorType.Custom: {
						// Every operand must be an OperandValue, or the cast throws. The first
						// value is the custom function's name and the rest are its arguments. The
						// function is evaluated on the server, and only its result is emitted as a
						// literal.
						List<object> parameters = theOperator.Operands.Select(o => ((OperandValue)o).Value).ToList();
						string name = parameters[0].ToString();
						parameters.RemoveAt(0);
						ICustomFunctionOperator customOperator = CriteriaOperator.GetCustomFunction(name);
						return Process(new OperandValue(customOperator.Evaluate(parameters.ToArray())));
					}
				case FunctionOperatorType.StartsWith:
				case FunctionOperatorType.EndsWith:
				case FunctionOperatorType.Contains:
					// Any argument count other than two yields null instead of an array.
					if(theOperator.Operands.Count != 2) {
						return null;
					} else {
						object memberName = Process(theOperator.Operands[0]);
						// The operation text is the enum name in lower case. For example,
						// StartsWith becomes "startswith" and produces [member, "startswith",
						// value].
						string comparisonType = theOperator.OperatorType.ToString().ToLower();
						object parameter = Process(theOperator.Operands[1]);
						return new object[] { memberName, comparisonType, parameter };
					}
				case FunctionOperatorType.IsNull:
					if(theOperator.Operands.Count != 1) {
						return null;
					} else {
						// Function-style IsNull with exactly one operand becomes an equality test
						// against the raw null token. Any other count yields null.
						object memberName = Process(theOperator.Operands[0]);
                        return new object[] { memberName, "=", new JSRawValue("null") };
					}
				default:
					throw new NotSupportedException(ThisOperationIsNotSupportedMessage);
			}
		}
		/// <summary>
		/// Places the lower-cased group operator text between consecutive operands. Three operands
		/// therefore give five entries: A, op, B, op, C. A null operand adds a null element, and an
		/// empty group gives an empty array.
		/// </summary>
		public object Visit(DevExpress.Data.Filtering.GroupOperator theOperator) {
			List<object> result = new List<object>();
			foreach(CriteriaOperator op in theOperator.Operands) {
				if(result.Count > 0) {
					result.Add(CriteriaToBasicStyleParameterlessProcessor.GetBasicOperatorString(theOperator.OperatorType).ToLower());
				}
				result.Add(Process(op));
			}
			return result.ToArray();
		}
		public object Visit(DevExpress.Data.Filtering.UnaryOperator theOperator) {
			switch(theOperator.OperatorType) {
				case UnaryOperatorType.Not:
					// Negation is a two-element array with "!" first.
					return new object[] { "!", Process(theOperator.Operand) };
				case UnaryOperatorType.IsNull:
                    return new object[] { Process(theOperator.Operand), "=", new JSRawValue("null") };
				// Unary operators other than Not and IsNull translate to null rather than
				// throwing.
				default:
					return null;
			}
		}
		/// <summary>
		/// Rewrites "X Between(a, b)" as "X &gt;= a And X &lt;= b". The test expression is
		/// therefore translated twice, once on each side.
		/// </summary>
		public object Visit(DevExpress.Data.Filtering.BetweenOperator theOperator) {
			GroupOperator builder = new GroupOperator();
			builder.OperatorType = GroupOperatorType.And;
			builder.Operands.Add(new BinaryOperator(theOperator.TestExpression, theOperator.BeginExpression, BinaryOperatorType.GreaterOrEqual));
			builder.Operands.Add(new BinaryOperator(theOperator.TestExpression, theOperator.EndExpression, BinaryOperatorType.LessOrEqual));
			return Process(builder);
		}
		public object Visit(DevExpress.Data.Filtering.AggregateOperand theOperand) {
			throw new NotSupportedException(ThisOperationIsNotSupportedMessage);
		}
		/// <summary>
		/// Returns null for a null operator, so Visit overloads can pass optional operands straight
		/// through.
		/// </summary>
		public object Process(CriteriaOperator theOperator) {
			if(object.ReferenceEquals(theOperator, null)) {
				return null;
			}
			return theOperator.Accept(this);
		}
	}
}
