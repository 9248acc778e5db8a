// Stand-in for the application framework: DevExpress.ExpressApp.TemplateContext, only the members the module calls.
namespace DevExpress.ExpressApp {
	// A named kind of template; contexts with the same name are equal.
	public class TemplateContext {
		public static readonly TemplateContext ApplicationWindow = new TemplateContext("ApplicationWindow");
		public static readonly TemplateContext PopupWindow = new TemplateContext("PopupWindow");
		public static readonly TemplateContext LookupWindow = new TemplateContext("LookupWindow");
		internal static readonly TemplateContext NestedFrame = new TemplateContext("NestedFrame");
		readonly string name;
		public TemplateContext(string name) { this.name = name; }
		public override bool Equals(object obj) { return obj is TemplateContext other && other.name == name; }
		public override int GetHashCode() { return name == null ? 0 : name.GetHashCode(); }
		public static bool operator ==(TemplateContext a, TemplateContext b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
		public static bool operator !=(TemplateContext a, TemplateContext b) { return !(a == b); }
		public override string ToString() { return name; }
	}
}
