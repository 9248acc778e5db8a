// Stand-in for the application framework: DevExpress.Data.WcfLinq.Helpers.CriteriaToString, only the members the module calls.
namespace DevExpress.Data.WcfLinq.Helpers {
	public class CriteriaToString {
		public CriteriaToString(Type objectType) { }
		public string Process(CriteriaOperator op) { throw new NotImplementedException(); }
	}
}
