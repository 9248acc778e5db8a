/*
 * Visual kinds an action can take: normal, default, back, danger or success.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public enum ActionKind {
        Normal,
        Default,
        Back,
        Danger,
        Success
    }
}
