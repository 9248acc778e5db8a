// Stand-in for the application framework's persistence layer: DevExpress.Xpo.NonPersistentAttribute, marks a class or member the object store does not keep.
namespace DevExpress.Xpo {
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = true)]
	public class NonPersistentAttribute : Attribute {
	}
}
