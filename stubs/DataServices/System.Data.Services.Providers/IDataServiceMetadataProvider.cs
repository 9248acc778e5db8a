// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.IDataServiceMetadataProvider, the members the module and the data service call.
namespace System.Data.Services.Providers {
	// The entity sets and types a data service serves.
	public interface IDataServiceMetadataProvider {
		IEnumerable<ResourceSet> ResourceSets { get; }
		bool TryResolveResourceSet(string name, out ResourceSet resourceSet);
		bool TryResolveResourceType(string name, out ResourceType resourceType);
	}
}
