// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.IUpdatable, only the members the module and the data service call.
namespace System.Data.Services {
	public interface IUpdatable {
		object CreateResource(string containerName, string fullTypeName);
		void SetValue(object targetResource, string propertyName, object propertyValue);
		object GetValue(object targetResource, string propertyName);
		void DeleteResource(object targetResource);
		void SaveChanges();
	}
}
