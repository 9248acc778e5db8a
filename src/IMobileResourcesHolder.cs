/*
 * Supplies the relative path string under which an implementer keeps its mobile resources.
 */
namespace DevExpress.ExpressApp.Mobile
{
    public interface IMobileResourcesHolder {
        string GetMobileResourcesRelativePath();
    }
}
