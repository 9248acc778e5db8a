// Stand-in for the application framework's persistence layer: DevExpress.Xpo.KeyAttribute, marks the key member of a persistent class.
namespace DevExpress.Xpo {
	[AttributeUsage(AttributeTargets.Property, Inherited = true)]
	public class KeyAttribute : Attribute {
	}
}
