// Stand-in for the application framework: DevExpress.ExpressApp.DC.ITypeInfo, only the members the module calls.
namespace DevExpress.ExpressApp.DC {
	public interface ITypeInfo {
		Type Type { get; }
		bool IsPersistent { get; }
		IMemberInfo KeyMember { get; }
		IMemberInfo FindMember(string name);
		T FindAttribute<T>() where T : Attribute;
		string FullName { get; }
		IEnumerable<ITypeInfo> Descendants { get; }
		IMemberInfo DefaultMember { get; }
	}
}
