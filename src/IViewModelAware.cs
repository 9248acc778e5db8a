/*
 * Hands an object a ViewModelManager through Setup so it can configure itself.
 */
namespace DevExpress.ExpressApp.Mobile {
    public interface IViewModelAware {
        void Setup(ViewModelManager viewModel);
    }
}
