/*
 * Model extension that gives registered property editors default mobile display format and edit
 * mask strings.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule
{
    public interface IModelRegisteredPropertyEditorMobile
    {
        string DefaultDisplayFormatMobile { get; set; }
        string DefaultEditMaskMobile { get; set; }
    }
}
