// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.ServiceAction: a service action, the method of the service that runs it.
using System.Reflection;

namespace System.Data.Services.Providers {
	public class ServiceAction {
		public ServiceAction(string name, MethodInfo method) {
			Name = name;
			Method = method;
		}
		public string Name { get; }
		public MethodInfo Method { get; }
	}
}
