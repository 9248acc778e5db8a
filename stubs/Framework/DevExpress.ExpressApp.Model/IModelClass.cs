// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelClass, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelClass {
		ITypeInfo TypeInfo { get; }
		IModelDetailView DefaultDetailView { get; }
		string ObjectCaptionFormat { get; }
	}
}
