// Stand-in for the application framework: DevExpress.Xpo.XpoMetadata, the data service's metadata provider: one entity set and entity type per persistent class of the types info.
namespace DevExpress.Xpo {
	// Entity sets and types are named by the class's full name as a client identifier ('.' -> '_'), in the "XafDataService"
	// namespace; members: the key, visible persistent members of simple types, references and collections of persistent classes.
	public class XpoMetadata : IDataServiceMetadataProvider {
		readonly ITypesInfo typesInfo;
		readonly Dictionary<Type, ResourceType> resourceTypes = new Dictionary<Type, ResourceType>();
		public XpoMetadata(ITypesInfo typesInfo) {
			this.typesInfo = typesInfo;
		}
		const string ContainerNamespace = "XafDataService";
		IEnumerable<ResourceType> PersistentTypes {
			get { return ((TypesInfo)typesInfo).KnownTypes.Where(t => t.IsPersistent && !t.Type.IsGenericTypeDefinition).Select(t => GetResourceType(t.Type)).ToList(); }
		}
		public IEnumerable<ResourceSet> ResourceSets {
			get { return PersistentTypes.Select(t => new ResourceSet(t.Name, t)).ToList(); }
		}
		public bool TryResolveResourceSet(string name, out ResourceSet resourceSet) {
			ResourceType resourceType;
			resourceSet = TryResolveResourceType(name, out resourceType) ? new ResourceSet(resourceType.Name, resourceType) : null;
			return resourceSet != null;
		}
		// name: the type's client identifier, with or without the namespace.
		public bool TryResolveResourceType(string name, out ResourceType resourceType) {
			resourceType = PersistentTypes.FirstOrDefault(t => t.Name == name || t.FullName == name);
			return resourceType != null;
		}
		static string ToClientIdentifier(string name) {
			name = name.Replace('.', '_').Replace(" ", "_").TrimStart('@').Replace('-', '_').Replace('/', '_');
			return name.Length > 0 && char.IsDigit(name[0]) ? "_" + name : name;
		}
		static bool IsSimple(Type type) {
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
				|| type == typeof(Guid) || type == typeof(TimeSpan) || type == typeof(byte[]);
		}
		public ResourceType GetResourceType(Type type) {
			lock(resourceTypes) {
				ResourceType result;
				if(resourceTypes.TryGetValue(type, out result)) {
					return result;
				}
				ITypeInfo typeInfo = typesInfo.FindTypeInfo(type);
				ResourceType baseType = typeInfo.Base != null && typeInfo.Base.IsPersistent ? GetResourceType(typeInfo.Base.Type) : null;
				result = new ResourceType(type, baseType, ContainerNamespace, ToClientIdentifier(type.FullName));
				resourceTypes.Add(type, result);
				foreach(IMemberInfo member in typeInfo.Members) {
					if(member.IsKey) {
						result.AddProperty(new ResourceProperty(member.Name, ResourcePropertyKind.Primitive | ResourcePropertyKind.Key, member.MemberType, null));
					}
					else if(member.IsList && member.ListElementTypeInfo != null && member.ListElementTypeInfo.IsPersistent) {
						result.AddProperty(new ResourceProperty(member.Name, ResourcePropertyKind.ResourceSetReference, member.ListElementTypeInfo.Type, GetResourceType(member.ListElementTypeInfo.Type)));
					}
					else if(member.IsPersistent && member.MemberTypeInfo != null && member.MemberTypeInfo.IsPersistent) {
						result.AddProperty(new ResourceProperty(member.Name, ResourcePropertyKind.ResourceReference, member.MemberType, GetResourceType(member.MemberType)));
					}
					else if(member.IsPersistent && member.IsVisible && IsSimple(member.MemberType)) {
						result.AddProperty(new ResourceProperty(member.Name, ResourcePropertyKind.Primitive, member.MemberType, null));
					}
				}
				return result;
			}
		}
	}
}
