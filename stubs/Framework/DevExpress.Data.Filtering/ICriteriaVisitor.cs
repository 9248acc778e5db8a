// Stand-in for the application framework: DevExpress.Data.Filtering.ICriteriaVisitor, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public interface ICriteriaVisitor<T> {
		T Visit(BetweenOperator theOperator);
		T Visit(BinaryOperator theOperator);
		T Visit(UnaryOperator theOperator);
		T Visit(InOperator theOperator);
		T Visit(GroupOperator theOperator);
		T Visit(OperandValue theOperand);
		T Visit(FunctionOperator theOperator);
	}
}
