/*
 * Model extension for the text style of a layout element. Font size and weight are strings,
 * defaulting to "14px" and "400", and font color is a Color.
 */
using DevExpress.ExpressApp.Model;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.ExpressApp.Mobile.SystemModule
{
    public interface IModelLayoutElementStyle
    {
		[DefaultValue("14px")]
		string FontSize { get; set; }

		[DefaultValue("400")]
		string FontWeight { get; set; }

		Color FontColor { get; set; }
    }
}
