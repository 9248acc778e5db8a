// Stand-in for the application framework: DevExpress.Persistent.Validation.ValidationException, only the members the module calls.
namespace DevExpress.Persistent.Validation {
	// Thrown when an object does not pass its validation rules (e.g. while it is saved).
	public class ValidationException : Exception {
		public ValidationException(string message) : base(message) { }
	}
}
