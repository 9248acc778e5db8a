// Stand-in for the application framework's persistence layer: DevExpress.Xpo.AssociationAttribute, marks business classes and members for the object store.
namespace DevExpress.Xpo {
	public class AssociationAttribute : Attribute {
	}
}
