// Stand-in for the application framework: DevExpress.ExpressApp.PropertyCollectionSource, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class PropertyCollectionSource : CollectionSourceBase {
		public IMemberInfo MemberInfo { get; set; }
		public Type MasterObjectType { get; set; }
		public object MasterObject { get; set; }
		public void SetAllowAdd(bool allowAdd) { }
		public void SetAllowRemove(bool allowRemove) { }
	}
}
