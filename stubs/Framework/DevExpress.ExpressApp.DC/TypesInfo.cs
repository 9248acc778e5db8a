// Stand-in for the application framework: the types info behind XafTypesInfo.Instance, type infos made by reflection on first request.
namespace DevExpress.ExpressApp.DC {
	internal class TypesInfo : ITypesInfo {
		readonly Dictionary<Type, TypeInfo> types = new Dictionary<Type, TypeInfo>();
		public ITypeInfo FindTypeInfo(Type type) {
			return FindInfo(type);
		}
		internal TypeInfo FindInfo(Type type) {
			if(type == null) {
				return null;
			}
			lock(types) {
				if(!types.TryGetValue(type, out TypeInfo result)) {
					result = new TypeInfo(this, type);
					types.Add(type, result);
				}
				return result;
			}
		}
		public ITypeInfo FindTypeInfo(string typeName) {
			if(string.IsNullOrEmpty(typeName)) {
				return null;
			}
			lock(types) {
				TypeInfo known = types.Values.FirstOrDefault(t => t.FullName == typeName);
				if(known != null) {
					return known;
				}
			}
			Type type = Type.GetType(typeName) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
			return FindInfo(type);
		}
		// A business class a module exports: it and its bases become known, so Descendants finds it.
		internal TypeInfo RegisterEntity(Type type) {
			TypeInfo result = FindInfo(type);
			result.IsDomainComponent = true;
			for(Type baseType = type.BaseType; baseType != null && baseType != typeof(object); baseType = baseType.BaseType) {
				FindInfo(baseType);
			}
			return result;
		}
		internal IList<TypeInfo> KnownTypes {
			get { lock(types) { return types.Values.ToList(); } }
		}
	}
}
