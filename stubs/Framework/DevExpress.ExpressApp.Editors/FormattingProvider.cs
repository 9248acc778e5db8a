// Stand-in for the application framework: DevExpress.ExpressApp.Editors.FormattingProvider, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public abstract class FormattingProvider {
		protected virtual string GetDisplayFormatCore(Type type) { throw new NotImplementedException(); }
		public static void SetInstance(FormattingProvider instance) { }
		public static string GetDisplayFormat(Type type) { throw new NotImplementedException(); }
		protected FormattingProvider() { }
	}
}
