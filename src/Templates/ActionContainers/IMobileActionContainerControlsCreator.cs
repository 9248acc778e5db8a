/*
 * Builds mobile components for a list of commands from a view model and an action component
 * factory. The two attributes hide the interface from IntelliSense and property grids.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public interface IMobileActionContainerControlsCreator {
        List<MobileModel.Component> CreateControls(ViewModelManager viewModel, ActionComponentFactory actionComponentFactory, List<Command> commands);
    }
}
