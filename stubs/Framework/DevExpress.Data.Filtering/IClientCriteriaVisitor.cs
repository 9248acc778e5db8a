// Stand-in for the application framework: DevExpress.Data.Filtering.IClientCriteriaVisitor, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public interface IClientCriteriaVisitor<T> : ICriteriaVisitor<T> {
		T Visit(OperandProperty theOperand);
		T Visit(AggregateOperand theOperand);
		T Visit(JoinOperand theOperand);
	}
}
