// Stand-in for the application framework: DevExpress.Persistent.Validation.ValidationException, only the members the module calls.
namespace DevExpress.Persistent.Validation {
	public class ValidationException : Exception {
	}
}
