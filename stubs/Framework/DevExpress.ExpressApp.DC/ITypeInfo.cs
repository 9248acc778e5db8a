// Stand-in for the application framework: DevExpress.ExpressApp.DC.ITypeInfo, only the members the module calls.
namespace DevExpress.ExpressApp.DC {
	public interface ITypeInfo {
		Type Type { get; }
		string Name { get; }
		string FullName { get; }
		ITypeInfo Base { get; }
		bool IsPersistent { get; }
		IMemberInfo KeyMember { get; }
		IMemberInfo DefaultMember { get; }
		IEnumerable<IMemberInfo> Members { get; }
		IMemberInfo FindMember(string name);
		T FindAttribute<T>() where T : Attribute;
		IEnumerable<ITypeInfo> Descendants { get; }
	}
}
