// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.HandleExceptionArgs, only the members the module calls.
namespace System.Data.Services {
	// What DataService<T>.HandleException receives; the error body is written from Exception and InstanceAnnotations afterwards.
	public class HandleExceptionArgs {
		readonly List<ODataInstanceAnnotation> instanceAnnotations = new List<ODataInstanceAnnotation>();
		internal HandleExceptionArgs(Exception exception) {
			Exception = exception;
		}
		public Exception Exception { get; set; }
		public ICollection<ODataInstanceAnnotation> InstanceAnnotations { get { return instanceAnnotations; } }
	}
}
