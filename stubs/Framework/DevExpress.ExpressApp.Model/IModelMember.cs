// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelMember, a member of a business class.
namespace DevExpress.ExpressApp.Model {
	public interface IModelMember : IModelNode {
		string Id { get; }
		string Name { get; }
		string Caption { get; set; }
		IMemberInfo MemberInfo { get; }
	}
}
