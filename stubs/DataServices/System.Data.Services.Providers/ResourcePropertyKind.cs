// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.ResourcePropertyKind.
namespace System.Data.Services.Providers {
	[Flags]
	public enum ResourcePropertyKind {
		Primitive = 1,
		Key = 2,
		ResourceReference = 8,
		ResourceSetReference = 16
	}
}
