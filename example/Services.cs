using DevExpress.ExpressApp.Mobile.Services;

namespace Example {
    // The classes MetadataService.svc and DataService.svc name (Mono's .svc handler cannot resolve a generic type name).
    public class MetadataService : MobileMetadataService<ExampleApplication> {
    }
    public class DataService : MobileDataService<ExampleApplication> {
    }
}
