// Stand-in for the application framework: DevExpress.ExpressApp.DC.DomainLogicAttribute, only the members the module calls.
namespace DevExpress.ExpressApp.DC {
	public class DomainLogicAttribute : Attribute {
		public DomainLogicAttribute(Type interfaceType) { }
	}
}
