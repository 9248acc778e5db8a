// Stand-in for the application framework: DevExpress.ExpressApp.DC.DomainLogicAttribute, marks a static class computing members of a model interface (Get_<Property>(node) and methods taking the node first).
namespace DevExpress.ExpressApp.DC {
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class DomainLogicAttribute : Attribute {
		public DomainLogicAttribute(Type interfaceType) { InterfaceType = interfaceType; }
		public Type InterfaceType { get; }
	}
}
