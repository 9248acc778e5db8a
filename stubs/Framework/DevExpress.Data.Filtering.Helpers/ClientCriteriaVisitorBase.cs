// Stand-in for the application framework: DevExpress.Data.Filtering.Helpers.ClientCriteriaVisitorBase, only the members the module calls.
namespace DevExpress.Data.Filtering.Helpers {
	public abstract class ClientCriteriaVisitorBase {
		protected virtual CriteriaOperator Visit(OperandValue theOperand) { throw new NotImplementedException(); }
		protected virtual CriteriaOperator Visit(OperandProperty theOperand) { throw new NotImplementedException(); }
		protected virtual CriteriaOperator Visit(FunctionOperator theOperator) { throw new NotImplementedException(); }
		protected CriteriaOperator Process(CriteriaOperator input) { throw new NotImplementedException(); }
		protected ClientCriteriaVisitorBase() { }
	}
}
