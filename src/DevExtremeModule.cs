/*
 * Enumerates DevExtreme modules by name; Viz is its only value.
 */
namespace DevExpress.ExpressApp.Mobile {
	public enum DevExtremeModule {
		Viz
	}
}
