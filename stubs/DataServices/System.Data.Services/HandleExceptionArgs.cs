// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.HandleExceptionArgs, only the members the module calls.
namespace System.Data.Services {
	public class HandleExceptionArgs {
		public Exception Exception { get; set; }
		public ICollection<ODataInstanceAnnotation> InstanceAnnotations { get; set; }
	}
}
