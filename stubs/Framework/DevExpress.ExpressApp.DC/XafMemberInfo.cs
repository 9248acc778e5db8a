// Stand-in for the application framework: DevExpress.ExpressApp.DC.XafMemberInfo, a property of a business class (or a dotted path of them) described by reflection.
namespace DevExpress.ExpressApp.DC {
	internal class XafMemberInfo : IMemberInfo {
		readonly System.Reflection.PropertyInfo property;
		readonly IList<IMemberInfo> path;
		internal XafMemberInfo(TypeInfo owner, System.Reflection.PropertyInfo property) {
			TypeOwner = owner;
			this.property = property;
			path = new List<IMemberInfo> { this };
		}
		internal XafMemberInfo(TypeInfo owner, IList<IMemberInfo> path) {
			TypeOwner = owner;
			this.path = path;
		}
		TypeInfo TypeOwner { get; }
		IMemberInfo Last { get { return path[path.Count - 1]; } }
		public ITypeInfo Owner { get { return TypeOwner; } }
		public string Name { get { return property != null ? property.Name : string.Join(".", path.Select(m => m.Name)); } }
		public string DisplayName {
			get {
				if(property == null) {
					return Last.DisplayName;
				}
				DisplayNameAttribute attribute = FindAttribute<DisplayNameAttribute>();
				return attribute != null ? attribute.DisplayName : System.Text.RegularExpressions.Regex.Replace(Name, "(?<=[a-z0-9])(?=[A-Z])", " ");
			}
		}
		public Type MemberType { get { return property != null ? property.PropertyType : Last.MemberType; } }
		public ITypeInfo MemberTypeInfo { get { return TypeOwner.TypesInfo.FindInfo(MemberType); } }
		public bool IsKey { get { return property != null && property.IsDefined(typeof(KeyAttribute), true); } }
		public bool IsReadOnly { get { return property != null ? property.GetSetMethod() == null : Last.IsReadOnly; } }
		// Persistent unless marked [NonPersistent] or a get-only (computed or collection) member of a persistent class.
		public bool IsPersistent {
			get {
				if(property == null) {
					return path.All(m => m.IsPersistent);
				}
				return TypeOwner.IsPersistent && !IsReadOnly && !property.IsDefined(typeof(NonPersistentAttribute), true);
			}
		}
		public bool IsVisible {
			get {
				BrowsableAttribute attribute = FindAttribute<BrowsableAttribute>();
				return attribute == null || attribute.Browsable;
			}
		}
		// A collection marked [Association], or a reference whose class holds such a collection of the owner's class.
		public bool IsAssociation {
			get { return FindAttribute<AssociationAttribute>() != null || (property != null && !IsList && AssociatedMemberInfo != null); }
		}
		// The other side of an association: the reference typed as the owner in the element class of a collection, or the association collection of owner elements in the referenced class.
		public IMemberInfo AssociatedMemberInfo {
			get {
				if(property == null) {
					return null;
				}
				if(IsList) {
					return FindAttribute<AssociationAttribute>() == null ? null : ListElementTypeInfo.Members.FirstOrDefault(m => !m.IsList && m.MemberType.IsAssignableFrom(Owner.Type));
				}
				return MemberTypeInfo.Members.FirstOrDefault(m => m.IsList && m.FindAttribute<AssociationAttribute>() != null && m.ListElementTypeInfo.Type.IsAssignableFrom(Owner.Type));
			}
		}
		Type ListElementType {
			get {
				Type type = MemberType;
				if(type == typeof(string) || type.IsArray) {
					return null;
				}
				Type list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? type
					: type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
				return list?.GetGenericArguments()[0];
			}
		}
		public bool IsList { get { return ListElementType != null; } }
		// No alias attribute exists among the persistence attributes, so no member is calculated by an alias.
		public bool IsAliased { get { return false; } }
		public ITypeInfo ListElementTypeInfo { get { return TypeOwner.TypesInfo.FindInfo(ListElementType); } }
		public IList<IMemberInfo> GetPath() {
			return path;
		}
		public object GetValue(object obj) {
			if(property == null) {
				foreach(IMemberInfo member in path) {
					obj = obj == null ? null : member.GetValue(obj);
				}
				return obj;
			}
			return obj == null ? null : property.GetValue(obj, null);
		}
		public void SetValue(object obj, object value) {
			if(property == null) {
				for(int i = 0; i < path.Count - 1 && obj != null; i++) {
					obj = path[i].GetValue(obj);
				}
				if(obj != null) {
					Last.SetValue(obj, value);
				}
				return;
			}
			property.SetValue(obj, value, null);
		}
		public T FindAttribute<T>() where T : Attribute {
			if(property == null) {
				return Last.FindAttribute<T>();
			}
			return (T)property.GetCustomAttributes(typeof(T), true).FirstOrDefault();
		}
		public override string ToString() {
			return Name;
		}
	}
}
