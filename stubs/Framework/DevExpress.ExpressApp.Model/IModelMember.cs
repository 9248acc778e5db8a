// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelMember, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelMember : IModelNode {
		IMemberInfo MemberInfo { get; }
	}
}
