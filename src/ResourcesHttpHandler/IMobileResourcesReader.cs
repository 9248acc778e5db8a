/*
 * Reads a named resource as bytes once Setup has supplied the application holder. The bool result
 * reports success.
 */
namespace DevExpress.ExpressApp.Mobile.ResourcesHttpHandler {
    public interface IMobileResourcesReader {
        void Setup(IMobileApplicationHolder applicationHolder);
        bool TryReadResource(string resourceName, out byte[] contents);
    }
}
