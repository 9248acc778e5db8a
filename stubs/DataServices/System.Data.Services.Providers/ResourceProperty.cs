// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.Providers.ResourceProperty: a served member of an entity type.
namespace System.Data.Services.Providers {
	public class ResourceProperty {
		// type: the member's CLR type (a collection's item type); resourceType: the entity type a navigation property leads to.
		public ResourceProperty(string name, ResourcePropertyKind kind, Type type, ResourceType resourceType) {
			Name = name;
			Kind = kind;
			Type = type;
			ResourceType = resourceType;
		}
		public string Name { get; }
		public ResourcePropertyKind Kind { get; }
		public Type Type { get; }
		public ResourceType ResourceType { get; }
		public bool IsNavigation { get { return (Kind & (ResourcePropertyKind.ResourceReference | ResourcePropertyKind.ResourceSetReference)) != 0; } }
	}
}
