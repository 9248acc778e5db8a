// Stand-in for the application framework: DevExpress.ExpressApp.Editors.StaticImage, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public abstract class StaticImage : ViewItem {
		protected StaticImage(IModelStaticImage model, Type objectType) : base(objectType, model.Id) {
			ImageName = model.ImageName;
			IsCaptionVisible = false;
		}
		public string ImageName { get; set; }
	}
}
