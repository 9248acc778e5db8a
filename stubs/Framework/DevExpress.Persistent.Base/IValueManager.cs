// Stand-in for the application framework: DevExpress.Persistent.Base.IValueManager, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public interface IValueManager<T> {
		T Value { get; set; }
	}
}
