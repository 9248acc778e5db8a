// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.ResourceSet: an entity set.
namespace System.Data.Services.Providers {
	public class ResourceSet {
		public ResourceSet(string name, ResourceType elementType) {
			Name = name;
			ResourceType = elementType;
		}
		public string Name { get; }
		public ResourceType ResourceType { get; }
	}
}
