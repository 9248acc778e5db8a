// Stand-in for the application framework's persistence layer: DevExpress.Xpo.AssociationAttribute, marks a collection (or reference) as one side of an association the object store keeps in step.
namespace DevExpress.Xpo {
	[AttributeUsage(AttributeTargets.Property, Inherited = true)]
	public class AssociationAttribute : Attribute {
		public AssociationAttribute() { }
		public AssociationAttribute(string name) { Name = name; }
		public string Name { get; }
	}
}
