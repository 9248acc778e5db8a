// Stand-in for the application framework: DevExpress.ExpressApp.Editors.FormattingProvider, the display format of a member type (the instance set last answers).
namespace DevExpress.ExpressApp.Editors {
	public abstract class FormattingProvider {
		static FormattingProvider instance;
		// Without an instance set, no type has a display format.
		protected virtual string GetDisplayFormatCore(Type type) { return string.Empty; }
		public static void SetInstance(FormattingProvider instance) { FormattingProvider.instance = instance; }
		public static string GetDisplayFormat(Type type) { return instance != null ? instance.GetDisplayFormatCore(type) : string.Empty; }
		protected FormattingProvider() { }
	}
}
