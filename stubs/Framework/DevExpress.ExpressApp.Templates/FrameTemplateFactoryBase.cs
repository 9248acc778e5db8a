// Stand-in for the application framework: DevExpress.ExpressApp.Templates.FrameTemplateFactoryBase, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public abstract class FrameTemplateFactoryBase {
		public IFrameTemplate CreateTemplate(TemplateContext context) { throw new NotImplementedException(); }
		protected abstract IFrameTemplate CreateApplicationWindowTemplate();
		protected abstract IFrameTemplate CreateLookupControlTemplate();
		protected abstract IFrameTemplate CreateLookupWindowTemplate();
		protected abstract IFrameTemplate CreateNestedFrameTemplate();
		protected abstract IFrameTemplate CreatePopupWindowTemplate();
		protected abstract IFrameTemplate CreateViewTemplate();
		protected FrameTemplateFactoryBase() { }
	}
}
