// Stand-in for the application framework: DevExpress.Persistent.Base.CriteriaWrapper, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public class CriteriaWrapper {
		public CriteriaWrapper(Type objectType, string criteria, object masterObject) { }
		public CriteriaOperator CriteriaOperator { get; set; }
	}
}
