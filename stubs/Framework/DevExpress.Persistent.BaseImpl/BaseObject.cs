// Stand-in for the application framework: DevExpress.Persistent.BaseImpl.BaseObject, the persistent base class of business classes (Guid key Oid).
namespace DevExpress.Persistent.BaseImpl {
	public abstract class BaseObject {
		[Key]
		public Guid Oid { get; set; } = Guid.NewGuid();
	}
}
