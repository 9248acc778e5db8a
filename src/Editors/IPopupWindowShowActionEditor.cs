/*
 * Editor contract for opening a popup window for the action named by ActionId.
 */
namespace DevExpress.ExpressApp.Mobile.Editors
{
    public interface IPopupWindowShowActionEditor
    {
        void ShowPopupWindow();
        string ActionId { get; }
    }
}
