/*
 * Lists what a mobile property editor binds to: view model, list row, list group or static.
 */
namespace DevExpress.ExpressApp.Mobile.Editors {
    public enum MobilePropertyEditorBindingMode {
        ViewModel,
        ListRowItem,
        ListGroupItem,
        Static
    }
}
