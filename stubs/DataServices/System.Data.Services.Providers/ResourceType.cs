// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.ResourceType: an entity type served for a CLR class.
namespace System.Data.Services.Providers {
	public class ResourceType {
		readonly List<ResourceProperty> properties = new List<ResourceProperty>();
		public ResourceType(Type instanceType, ResourceType baseType, string namespaceName, string name) {
			InstanceType = instanceType;
			BaseType = baseType;
			Namespace = namespaceName;
			Name = name;
		}
		public Type InstanceType { get; }
		public ResourceType BaseType { get; }
		public string Namespace { get; }
		public string Name { get; }
		public string FullName { get { return Namespace + "." + Name; } }
		/// <summary>
		/// In this stub this holds only the properties added to this type; the library's Properties
		/// also includes those of base types.
		/// </summary>
		public IList<ResourceProperty> Properties { get { return properties; } }
		public ResourceProperty KeyProperty { get { return properties.FirstOrDefault(p => (p.Kind & ResourcePropertyKind.Key) != 0); } }
		public void AddProperty(ResourceProperty property) { properties.Add(property); }
		public ResourceProperty FindProperty(string name) { return properties.FirstOrDefault(p => p.Name == name); }
	}
}
