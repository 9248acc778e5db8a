// Stand-in for the application framework: DevExpress.ExpressApp.Templates.FrameTemplateFactoryBase, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	// Creates the template of a template context.
	public abstract class FrameTemplateFactoryBase {
		public IFrameTemplate CreateTemplate(TemplateContext context) {
			if(context == null || context == TemplateContext.ApplicationWindow) return CreateApplicationWindowTemplate();
			if(context == TemplateContext.PopupWindow) return CreatePopupWindowTemplate();
			if(context == TemplateContext.LookupWindow) return CreateLookupWindowTemplate();
			if(context == TemplateContext.NestedFrame) return CreateNestedFrameTemplate();
			// Unlike the framework, this stub never calls CreateLookupControlTemplate: a
			// LookupControl context gets the view template.
			return CreateViewTemplate();
		}
		protected abstract IFrameTemplate CreateApplicationWindowTemplate();
		protected abstract IFrameTemplate CreateLookupControlTemplate();
		protected abstract IFrameTemplate CreateLookupWindowTemplate();
		protected abstract IFrameTemplate CreateNestedFrameTemplate();
		protected abstract IFrameTemplate CreatePopupWindowTemplate();
		protected abstract IFrameTemplate CreateViewTemplate();
		protected FrameTemplateFactoryBase() { }
	}
}
