// Stand-in for the application framework: DevExpress.Data.Filtering.Helpers.ExpressionEvaluatorCore, only the members the module calls.
namespace DevExpress.Data.Filtering.Helpers {
	public class ExpressionEvaluatorCore : IClientCriteriaVisitor<object> {
		public ExpressionEvaluatorCore(bool caseSensitive) { }
		public object Visit(AggregateOperand theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(JoinOperand theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(OperandProperty theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(BetweenOperator theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(BinaryOperator theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(FunctionOperator theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(GroupOperator theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(InOperator theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(OperandValue theOperator) { throw new NotImplementedException("issue 4"); }
		public object Visit(UnaryOperator theOperator) { throw new NotImplementedException("issue 4"); }

	}
}
