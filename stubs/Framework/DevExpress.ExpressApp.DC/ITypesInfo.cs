// Stand-in for the application framework: DevExpress.ExpressApp.DC.ITypesInfo, only the members the module calls.
namespace DevExpress.ExpressApp.DC {
	public interface ITypesInfo {
		ITypeInfo FindTypeInfo(Type type);
		ITypeInfo FindTypeInfo(string typeName);
	}
}
