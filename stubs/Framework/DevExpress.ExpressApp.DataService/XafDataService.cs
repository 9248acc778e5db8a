// Stand-in for the application framework: DevExpress.ExpressApp.DataService.XafDataService, only the members the module calls.
namespace DevExpress.ExpressApp.DataService {
	public class XafDataService<T> : IServiceProvider where T : XafApplication {
		public XafDataService() { }
		public object GetService(Type serviceType) { throw new NotImplementedException("issue 7"); }
		public XafDataService(T application) { }
		public T Application { get; set; }
		public static T CreateApplication() { throw new NotImplementedException(); }
		protected virtual void HandleException(HandleExceptionArgs args) { }
	}
}
