// Stand-in for the application framework's persistence layer: DevExpress.Xpo.NonPersistentAttribute, marks business classes and members for the object store.
namespace DevExpress.Xpo {
	public class NonPersistentAttribute : Attribute {
	}
}
