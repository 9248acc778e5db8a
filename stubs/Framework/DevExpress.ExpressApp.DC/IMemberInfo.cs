// Stand-in for the application framework: DevExpress.ExpressApp.DC.IMemberInfo, only the members the module calls.
namespace DevExpress.ExpressApp.DC {
	public interface IMemberInfo {
		string Name { get; }
		Type MemberType { get; }
		ITypeInfo MemberTypeInfo { get; }
		bool IsPersistent { get; }
		bool IsAssociation { get; }
		bool IsList { get; }
		bool IsAliased { get; }
		ITypeInfo ListElementTypeInfo { get; }
		IList<IMemberInfo> GetPath();
		object GetValue(object obj);
		T FindAttribute<T>() where T : Attribute;
	}
}
