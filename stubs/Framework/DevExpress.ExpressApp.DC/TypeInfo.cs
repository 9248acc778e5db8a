// Stand-in for the application framework: DevExpress.ExpressApp.DC.TypeInfo, a class described by reflection (persistence after the Xpo attributes).
namespace DevExpress.ExpressApp.DC {
	internal class TypeInfo : ITypeInfo {
		readonly TypesInfo typesInfo;
		List<IMemberInfo> members;
		readonly Dictionary<string, IMemberInfo> paths = new Dictionary<string, IMemberInfo>();
		internal TypeInfo(TypesInfo typesInfo, Type type) {
			this.typesInfo = typesInfo;
			Type = type;
		}
		internal TypesInfo TypesInfo { get { return typesInfo; } }
		public Type Type { get; }
		public string Name { get { return Type.Name; } }
		public string FullName { get { return Type.FullName; } }
		// Exported by a module as a business class.
		internal bool IsDomainComponent { get; set; }
		public ITypeInfo Base {
			get { return Type.BaseType == null || Type.BaseType == typeof(object) ? null : typesInfo.FindInfo(Type.BaseType); }
		}
		public bool IsPersistent {
			get {
				if(!Type.IsClass || Type.IsDefined(typeof(NonPersistentAttribute), false)) {
					return false;
				}
				return typeof(BaseObject).IsAssignableFrom(Type) || KeyMember != null;
			}
		}
		public IEnumerable<IMemberInfo> Members {
			get {
				lock(paths) {
					if(members == null) {
						members = Type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
							.Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
							.GroupBy(p => p.Name).Select(g => g.First())
							.Select(p => (IMemberInfo)new XafMemberInfo(this, p)).ToList();
					}
					return members;
				}
			}
		}
		public IMemberInfo KeyMember {
			get { return Members.FirstOrDefault(m => m.IsKey); }
		}
		public IMemberInfo DefaultMember {
			get {
				DefaultPropertyAttribute attribute = FindAttribute<DefaultPropertyAttribute>();
				if(attribute != null) {
					return FindMember(attribute.Name);
				}
				return new[] { "Name", "FullName", "Title", "Caption" }.Select(name => FindMember(name)).FirstOrDefault(m => m != null && m.MemberType == typeof(string));
			}
		}
		public IMemberInfo FindMember(string name) {
			if(string.IsNullOrEmpty(name)) {
				return null;
			}
			if(!name.Contains(".")) {
				return Members.FirstOrDefault(m => m.Name == name);
			}
			lock(paths) {
				if(paths.TryGetValue(name, out IMemberInfo known)) {
					return known;
				}
			}
			List<IMemberInfo> path = new List<IMemberInfo>();
			ITypeInfo owner = this;
			foreach(string part in name.Split('.')) {
				IMemberInfo member = owner?.FindMember(part);
				if(member == null) {
					return null;
				}
				path.Add(member);
				owner = member.IsList ? member.ListElementTypeInfo : member.MemberTypeInfo;
			}
			IMemberInfo result = new XafMemberInfo(this, path);
			lock(paths) {
				paths[name] = result;
			}
			return result;
		}
		public T FindAttribute<T>() where T : Attribute {
			return (T)Type.GetCustomAttributes(typeof(T), true).FirstOrDefault();
		}
		public IEnumerable<ITypeInfo> Descendants {
			get { return typesInfo.KnownTypes.Where(t => t.Type != Type && Type.IsAssignableFrom(t.Type)).ToList(); }
		}
		public override string ToString() {
			return FullName;
		}
	}
}
