/*
 * Translates XAF criteria into filters for the mobile client, either as an OData filter string or
 * as a JavaScript array structure. Each public entry point clones the criteria and runs this
 * visitor over the copy, rewriting it in place. Reference properties are redirected to their key
 * member, their values are replaced by the referenced object's key, enum values become integers,
 * and many functions are evaluated now into constants. The rewritten tree then goes to
 * CriteriaToString or CriteriaToJSArrayProcessor. With criteriaForClient set, parameters,
 * evaluated functions and custom functions are rejected, and the string form escapes single
 * quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Utils;
using DevExpress.Data.WcfLinq.Helpers;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Base.Tracing;

namespace DevExpress.ExpressApp.Mobile {
    /// <summary>
    /// Instances are created only by the static entry points, one per conversion, because
    /// currentMemberInfo carries state from property visits into the value visits that follow.
    /// </summary>
    public class ODataCriteriaVisitor : ClientCriteriaVisitorBase {
        private Type objectType;
        /// <summary>
        /// Member found by the most recent Visit(OperandProperty); Visit(OperandValue) reads it to
        /// bring a value into the form that member expects.
        /// </summary>
        private IMemberInfo currentMemberInfo;
        /// <summary>
        /// When true, the result is meant for client script, so parameter references and
        /// server-evaluated functions are refused and single quotes are escaped.
        /// </summary>
        private bool criteriaForClient;
        private ODataCriteriaVisitor(Type objectType, bool criteriaForClient) {
            // A type is required because property visits look up member metadata for it.
            Guard.ArgumentNotNull(objectType, "objectType");
            this.objectType = objectType;
            this.criteriaForClient = criteriaForClient;
        }
        public static string ConvertToODataString(CriteriaOperator criteriaOperator, Type objectType, bool criteriaForClient = false) {
            ODataCriteriaVisitor visitor = new ODataCriteriaVisitor(objectType, criteriaForClient);
            // The visit overwrites property names and operand values inside the tree it walks, so
            // cloning leaves the caller's criteria unchanged.
            var clonedCriterion = CriteriaOperator.Clone(criteriaOperator);
            return visitor.ConvertToODataString(clonedCriterion);
        }
        public static object ConvertToJSArray(CriteriaOperator criteriaOperator, Type objectType, bool criteriaForClient = false) {
            ODataCriteriaVisitor visitor = new ODataCriteriaVisitor(objectType, criteriaForClient);
            var clonedCriterion = CriteriaOperator.Clone(criteriaOperator);
            return visitor.ConvertToJSArray(clonedCriterion);
        }
        protected override CriteriaOperator Visit(OperandValue operand) {
            string strValue = operand.Value as string;
            // Strings starting with @ are treated as parameter references, which client-side
            // criteria cannot carry.
            if (criteriaForClient && strValue != null && strValue.StartsWith("@")) {
                throw new InvalidOperationException("Cannot use parameters in the client's criteries");
            }
            if (currentMemberInfo != null) {
                // The current member refers to an object with a key member, so the value is
                // replaced by that object's key. This matches the property path that
                // Visit(OperandProperty) extended with the key name.
                if (currentMemberInfo.MemberTypeInfo.KeyMember != null) {
                    operand.Value = currentMemberInfo.MemberTypeInfo.KeyMember.GetValue(operand.Value);
                } else if (currentMemberInfo.MemberType.IsEnum) {
                    // For an enum member, the value's text is parsed as that enum and stored as an
                    // integer; for example, a string naming an enum member becomes that member's
                    // integer value.
                    operand.Value = (int)Enum.Parse(currentMemberInfo.MemberType, operand.Value.ToString());
                }
            }
            // Any enum value still left, whatever the member, is sent as its integer.
            if (operand.Value is Enum) {
                operand.Value = (int)operand.Value;
            }
            return operand;
        }
        private object ConvertToJSArray(CriteriaOperator criteriaOperator) {
            try {
                // Process runs this visitor and returns the rewritten tree; a null result gives an
                // empty string instead of an array.
                criteriaOperator = Process(criteriaOperator);
                if (object.ReferenceEquals(criteriaOperator, null)) {
                    return string.Empty;
                }
                var toJSArrayProcessor = new CriteriaToJSArrayProcessor(objectType);
                object result = toJSArrayProcessor.Process(criteriaOperator);
                return result;
            }
            catch (Exception ex) {
                // Any failure, including the rejections thrown by this visitor, is logged through
                // Tracer and rethrown as an InvalidOperationException that quotes the criteria
                // text and keeps the original as inner exception. The quoted text is the rewritten
                // tree if Process already finished.
                string criteriaNameForException = object.ReferenceEquals(criteriaOperator, null) ? "null" : criteriaOperator.ToString();
                string exceptionText = string.Format("Cannot convert the following criteria: '{0}'. InnerException: {1}", criteriaNameForException, ex.Message);
                Tracer.LogError(exceptionText);
                throw new InvalidOperationException(exceptionText, ex);
            }
        }
        private string ConvertToODataString(CriteriaOperator criteriaOperator) {
            try {
                criteriaOperator = Process(criteriaOperator);
                if (object.ReferenceEquals(criteriaOperator, null)) {
                    return string.Empty;
                }
                var stringProcessor = new CriteriaToString(objectType ?? typeof(object));
                string result = stringProcessor.Process(criteriaOperator);
                // Every ' becomes \' so the string can be embedded inside a single-quoted script
                // literal.
                if (criteriaForClient) {
                    result = result.Replace("'", "\\'");
                }
                return result;
            }
            catch (Exception ex) {
                string criteriaNameForException = object.ReferenceEquals(criteriaOperator, null) ? "null" : criteriaOperator.ToString();
                string exceptionText = string.Format("Cannot convert the following criteria: '{0}'. InnerException: {1}", criteriaNameForException, ex.Message);
                Tracer.LogError(exceptionText);
                throw new InvalidOperationException(exceptionText, ex);
            }
        }
        protected override CriteriaOperator Visit(OperandProperty operand) {
            // If the object type has no XAF type info, the property passes to the base visitor
            // unchanged.
            ITypeInfo typeInfo = XafTypesInfo.Instance.FindTypeInfo(objectType);
            if (typeInfo != null) {
                currentMemberInfo = typeInfo.FindMember(operand.PropertyName);
                string exMessage = null;
                // Unknown members, collection members, and members that are neither persistent nor
                // aliased are rejected. The found member's description is appended to the message
                // when one exists.
                if (currentMemberInfo == null) {
                    exMessage = string.Format("Cannot find the member '{0}' of type '{1}", operand.PropertyName, typeInfo);
                } else if (currentMemberInfo.IsList) {
                    exMessage = "Collections properties are not supported in criteria.";
                } else if (!currentMemberInfo.IsPersistent && !currentMemberInfo.IsAliased) {
                    exMessage = "Cannot use non-persistent properties in criteria.";
                }
                if (!string.IsNullOrEmpty(exMessage)) {
                    if (currentMemberInfo != null) {
                        exMessage += " Additional information: " + currentMemberInfo.ToString();
                    }
                    throw new InvalidOperationException(exMessage);
                }
                // A reference property is redirected to the referenced type's key; for example, a
                // property Owner whose type has key member Oid becomes Owner.Oid.
                if (currentMemberInfo.MemberTypeInfo.KeyMember != null) {
                    operand.PropertyName = operand.PropertyName + "." + currentMemberInfo.MemberTypeInfo.KeyMember.Name;
                }
            }
            return base.Visit(operand);
        }
        private void ThrowIfCriteriaForClient(FunctionOperator theOperator) {
            if (criteriaForClient) {
                throw new InvalidOperationException(string.Format("Cannot use '{0}' function in the client's criteries", theOperator.OperatorType));
            }
        }
        /// <summary>
        /// Functions in the first group are computed during conversion and replaced by a constant.
        /// Custom functions are looked up by name and evaluated the same way. Every other function
        /// is left to the base visitor.
        /// </summary>
        protected override CriteriaOperator Visit(FunctionOperator theOperator) {
            FunctionOperatorType operatorType = theOperator.OperatorType;
            switch (operatorType) {
                case FunctionOperatorType.Ascii:
                case FunctionOperatorType.Char:
                case FunctionOperatorType.ToStr:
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
                // These numeric operator types are handled exactly like the named cases above.
                case (FunctionOperatorType)85:
                case (FunctionOperatorType)86:
                case (FunctionOperatorType)87:
                case (FunctionOperatorType)106:
                case (FunctionOperatorType)107:
                case (FunctionOperatorType)108:
                case (FunctionOperatorType)109:
                case (FunctionOperatorType)110:
                case (FunctionOperatorType)111:
                case (FunctionOperatorType)112:
                case (FunctionOperatorType)113:
                case (FunctionOperatorType)114:
                case (FunctionOperatorType)115:
                case (FunctionOperatorType)122:
                case (FunctionOperatorType)123:
                case (FunctionOperatorType)124:
                case (FunctionOperatorType)125:
                case (FunctionOperatorType)126:
                case (FunctionOperatorType)127:
                case (FunctionOperatorType)128:
                case (FunctionOperatorType)129:
                case (FunctionOperatorType)130:
                case (FunctionOperatorType)131:
                case (FunctionOperatorType)132:
                case (FunctionOperatorType)133:
                case (FunctionOperatorType)134:
                case (FunctionOperatorType)135:
                case (FunctionOperatorType)136:
                    ThrowIfCriteriaForClient(theOperator);
                    // The call is evaluated once, here, so the converted filter carries only its
                    // result; a LocalDateTime function, for example, becomes a fixed date value.
                    ExpressionEvaluatorCore evaluator = new ExpressionEvaluatorCore(true);
                    return new OperandValue(theOperator.Accept<object>(evaluator));
                case FunctionOperatorType.Custom:
                    ThrowIfCriteriaForClient(theOperator);
                    // Every operand must already be an OperandValue, or the cast throws. The first
                    // operand holds the registered custom function's name, and the rest are passed
                    // to Evaluate as its arguments.
                    List<object> parameters = theOperator.Operands.Select((o) => ((OperandValue)o).Value).ToList();
                    string customFunctionName = parameters[0].ToString();
                    parameters.RemoveAt(0);
                    var customFunction = CriteriaOperator.GetCustomFunction(customFunctionName);
                    return new OperandValue(customFunction.Evaluate(parameters.ToArray()));
                default:
                    return base.Visit(theOperator);
            }
        }
    }
}
