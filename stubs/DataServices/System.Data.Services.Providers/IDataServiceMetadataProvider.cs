// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.IDataServiceMetadataProvider, only the members the module calls.
namespace System.Data.Services.Providers {
	// The entity sets and types a data service serves.
	public interface IDataServiceMetadataProvider {
		string ContainerNamespace { get; }
		IEnumerable<ResourceSet> ResourceSets { get; }
		bool TryResolveResourceSet(string name, out ResourceSet resourceSet);
		bool TryResolveResourceType(string name, out ResourceType resourceType);
	}
}
