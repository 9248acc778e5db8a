// Stand-in for the application framework: DevExpress.ExpressApp.PropertyCollectionSource, the source of a nested list view: a master object's collection member.
namespace DevExpress.ExpressApp {
	public class PropertyCollectionSource : CollectionSourceBase {
		public PropertyCollectionSource(IObjectSpace objectSpace, Type masterObjectType, object masterObject, IMemberInfo memberInfo)
			: base(objectSpace, memberInfo.ListElementTypeInfo.Type) {
			MasterObjectType = masterObjectType;
			MasterObject = masterObject;
			MemberInfo = memberInfo;
		}
		public IMemberInfo MemberInfo { get; }
		public Type MasterObjectType { get; }
		public object MasterObject { get; }
		public bool AllowAdd { get; private set; }
		public bool AllowRemove { get; private set; }
		public void SetAllowAdd(bool allowAdd) { AllowAdd = allowAdd; }
		public void SetAllowRemove(bool allowRemove) { AllowRemove = allowRemove; }
	}
}
