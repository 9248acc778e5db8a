/*
 * Exposes a MobileApplication instance through a single read-only property.
 */
namespace DevExpress.ExpressApp.Mobile {
    public interface IMobileApplicationHolder {
        MobileApplication MobileApplication { get; }
    }
}
