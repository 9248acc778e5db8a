// Stand-in for the application framework: DevExpress.ExpressApp.Editors.StaticText, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public abstract class StaticText : ViewItem {
		protected StaticText(IModelStaticText model, Type objectType) : base(objectType, model.Id) {
			Model = model;
			Text = model.Text;
			IsCaptionVisible = false;
		}
		protected abstract Color BackColor { get; set; }
		protected abstract Color FontColor { get; set; }
		protected abstract FontStyle FontStyle { get; set; }
		protected abstract void ResetBackColor();
		protected abstract void ResetFontColor();
		protected abstract void ResetFontStyle();
		public string Text { get; set; }
		public IModelStaticText Model { get; }
	}
}
