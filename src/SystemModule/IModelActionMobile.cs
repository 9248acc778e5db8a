/*
 * Model extension that gives an action a mobile ActionKind.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public interface IModelActionMobile {
        ActionKind Kind { get; set; }
    }
}
