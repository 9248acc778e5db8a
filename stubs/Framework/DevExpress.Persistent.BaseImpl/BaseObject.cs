// Stand-in for the application framework: DevExpress.Persistent.BaseImpl.BaseObject, the persistent base class of business classes (Guid key Oid).
namespace DevExpress.Persistent.BaseImpl {
	public abstract class BaseObject {
		[Key]
		public Guid Oid { get; set; } = Guid.NewGuid();
		// Called for a new or changed object while its object space commits, before anything is stored.
		protected internal virtual void OnSaving() { }
	}
}
