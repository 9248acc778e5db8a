// Stand-in for the application framework: DevExpress.Data.Filtering.Helpers.ClientCriteriaVisitorBase, a visitor that rebuilds (clones) criteria; descendants replace single nodes.
namespace DevExpress.Data.Filtering.Helpers {
	public abstract class ClientCriteriaVisitorBase : IClientCriteriaVisitor<CriteriaOperator> {
		protected ClientCriteriaVisitorBase() { }
		protected CriteriaOperator Process(CriteriaOperator input) {
			return ReferenceEquals(input, null) ? null : input.Accept(this);
		}
		protected virtual CriteriaOperator Visit(OperandValue theOperand) { return new OperandValue(theOperand.Value); }
		protected virtual CriteriaOperator Visit(OperandProperty theOperand) { return new OperandProperty(theOperand.PropertyName); }
		protected virtual CriteriaOperator Visit(FunctionOperator theOperator) {
			return new FunctionOperator(theOperator.OperatorType, theOperator.Operands.Select(Process).ToList());
		}
		protected virtual CriteriaOperator Visit(BinaryOperator theOperator) {
			return new BinaryOperator(Process(theOperator.LeftOperand), Process(theOperator.RightOperand), theOperator.OperatorType);
		}
		protected virtual CriteriaOperator Visit(UnaryOperator theOperator) {
			CriteriaOperator operand = Process(theOperator.Operand);
			return ReferenceEquals(operand, null) ? null : new UnaryOperator(theOperator.OperatorType, operand);
		}
		protected virtual CriteriaOperator Visit(InOperator theOperator) {
			return new InOperator(Process(theOperator.LeftOperand), theOperator.Operands.Select(Process).ToList());
		}
		protected virtual CriteriaOperator Visit(BetweenOperator theOperator) {
			return new BetweenOperator(Process(theOperator.TestExpression), Process(theOperator.BeginExpression), Process(theOperator.EndExpression));
		}
		// A group drops operands that became null; an empty group is null and a single operand stands for itself.
		protected virtual CriteriaOperator Visit(GroupOperator theOperator) {
			GroupOperator result = new GroupOperator() { OperatorType = theOperator.OperatorType };
			result.Operands.AddRange(theOperator.Operands.Select(Process).Where(op => !ReferenceEquals(op, null)));
			return result.Operands.Count == 0 ? null : result.Operands.Count == 1 ? result.Operands[0] : result;
		}
		protected virtual CriteriaOperator Visit(AggregateOperand theOperand) { return theOperand; }
		protected virtual CriteriaOperator Visit(JoinOperand theOperand) { return theOperand; }
		CriteriaOperator ICriteriaVisitor<CriteriaOperator>.Visit(BetweenOperator theOperator) { return Visit(theOperator); }
		CriteriaOperator ICriteriaVisitor<CriteriaOperator>.Visit(BinaryOperator theOperator) { return Visit(theOperator); }
		CriteriaOperator ICriteriaVisitor<CriteriaOperator>.Visit(UnaryOperator theOperator) { return Visit(theOperator); }
		CriteriaOperator ICriteriaVisitor<CriteriaOperator>.Visit(InOperator theOperator) { return Visit(theOperator); }
		CriteriaOperator ICriteriaVisitor<CriteriaOperator>.Visit(GroupOperator theOperator) { return Visit(theOperator); }
		CriteriaOperator ICriteriaVisitor<CriteriaOperator>.Visit(OperandValue theOperand) { return Visit(theOperand); }
		CriteriaOperator ICriteriaVisitor<CriteriaOperator>.Visit(FunctionOperator theOperator) { return Visit(theOperator); }
		CriteriaOperator IClientCriteriaVisitor<CriteriaOperator>.Visit(OperandProperty theOperand) { return Visit(theOperand); }
		CriteriaOperator IClientCriteriaVisitor<CriteriaOperator>.Visit(AggregateOperand theOperand) { return Visit(theOperand); }
		CriteriaOperator IClientCriteriaVisitor<CriteriaOperator>.Visit(JoinOperand theOperand) { return Visit(theOperand); }
	}
}
