// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.IUpdatable, only the members the module calls.
namespace System.Data.Services {
	public interface IUpdatable {
		void SetValue(object targetResource, string propertyName, object propertyValue);
		object GetValue(object targetResource, string propertyName);
	}
}
