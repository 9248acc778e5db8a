// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.IDataServiceQueryProvider, only the members the data service calls.
namespace System.Data.Services.Providers {
	public interface IDataServiceQueryProvider {
		// The objects of an entity set, those of derived types included.
		IQueryable GetQueryRootForResourceSet(ResourceSet resourceSet);
		ResourceType GetResourceType(object target);
	}
}
