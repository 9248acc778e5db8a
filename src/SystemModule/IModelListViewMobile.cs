/*
 * Model extension that exposes a read-only row layout for mobile list views.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public interface IModelListViewMobile {
        IModelListViewRowLayout RowLayout { get; }
    }
}
