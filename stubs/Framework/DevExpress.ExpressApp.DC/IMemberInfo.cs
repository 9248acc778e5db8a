// Stand-in for the application framework: DevExpress.ExpressApp.DC.IMemberInfo, only the members the module calls.
namespace DevExpress.ExpressApp.DC {
	public interface IMemberInfo {
		string Name { get; }
		string DisplayName { get; }
		ITypeInfo Owner { get; }
		Type MemberType { get; }
		ITypeInfo MemberTypeInfo { get; }
		bool IsKey { get; }
		bool IsPersistent { get; }
		bool IsReadOnly { get; }
		bool IsVisible { get; }
		bool IsAssociation { get; }
		IMemberInfo AssociatedMemberInfo { get; }
		bool IsList { get; }
		bool IsAliased { get; }
		ITypeInfo ListElementTypeInfo { get; }
		IList<IMemberInfo> GetPath();
		object GetValue(object obj);
		void SetValue(object obj, object value);
		T FindAttribute<T>() where T : Attribute;
	}
}
