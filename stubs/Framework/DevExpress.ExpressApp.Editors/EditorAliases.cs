// Stand-in for the application framework: DevExpress.ExpressApp.Editors.EditorAliases, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public static class EditorAliases {
		public const string StringPropertyEditor = "StringPropertyEditor";
		public const string TimeSpanPropertyEditor = "TimeSpanPropertyEditor";
		public const string ImagePropertyEditor = "ImagePropertyEditor";
		public const string EnumPropertyEditor = "EnumPropertyEditor";
		public const string ColorPropertyEditor = "ColorPropertyEditor";
		public const string IntegerPropertyEditor = "IntegerPropertyEditor";
		public const string BytePropertyEditor = "BytePropertyEditor";
		public const string BooleanPropertyEditor = "BooleanPropertyEditor";
		public const string DecimalPropertyEditor = "DecimalPropertyEditor";
		public const string TypePropertyEditor = "TypePropertyEditor";
		public const string VisibleInReportsTypePropertyEditor = "VisibleInReportsTypePropertyEditor";
		public const string FloatPropertyEditor = "FloatPropertyEditor";
		public const string DefaultPropertyEditor = "DefaultPropertyEditor";
		public const string DoublePropertyEditor = "DoublePropertyEditor";
		public const string ByteArrayPropertyEditor = "ByteArrayPropertyEditor";
		public const string DateTimePropertyEditor = "DateTimePropertyEditor";
		public const string CriteriaPropertyEditor = "CriteriaPropertyEditor";
		public const string PopupCriteriaPropertyEditor = "PopupCriteriaPropertyEditor";
	}
}
