// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.IDataServiceActionProvider, only what the data service calls.
namespace System.Data.Services.Providers {
	// Resolves the service actions (POST <service>/<name>) a data service offers.
	public interface IDataServiceActionProvider {
		bool TryResolveServiceAction(string serviceActionName, out ServiceAction serviceAction);
	}
}
