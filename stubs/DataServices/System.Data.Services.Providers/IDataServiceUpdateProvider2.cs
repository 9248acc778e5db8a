// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.IDataServiceUpdateProvider2, only the members the module calls.
namespace System.Data.Services.Providers {
	public interface IDataServiceUpdateProvider2 : IUpdatable {
	}
}
