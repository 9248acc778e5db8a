// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelClass, a business class (id = the type's full name).
namespace DevExpress.ExpressApp.Model {
	public interface IModelClass : IModelNode {
		string Id { get; }
		string Caption { get; set; }
		ITypeInfo TypeInfo { get; }
		IModelList<IModelMember> OwnMembers { get; }
		IModelListView DefaultListView { get; }
		IModelDetailView DefaultDetailView { get; }
		[DefaultValue("")]
		string ObjectCaptionFormat { get; set; }
	}
}
