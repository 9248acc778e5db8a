/*
 * Mirrors a mobile window's closed state into its client view model. While the controller is
 * active it listens to the window's Closed event and writes the window's IsClosed value into a
 * registered view-model property.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    using DevExpress.ExpressApp.Mobile.MobileModel;
    using System;

    public class MobileCloseWindowController : WindowController {
        protected override void OnActivated() {
            base.OnActivated();
            ((MobileWindow)Window).Closed += new EventHandler<EventArgs>(MobileCloseWindowController_Closed);
        }
        private void MobileCloseWindowController_Closed(object sender, EventArgs e) {
            var viewModelManager = ((MobileWindow)Frame).ViewModelManager;
            ModelProperty property = viewModelManager.RegisterProperty("IsClosed");
            viewModelManager.UpdatePropertyValue(property.Name, ((MobileWindow)Frame).IsClosed);
        }
        protected override void OnDeactivated() {
            // Unsubscribing with a newly created delegate works because delegates with the same
            // target and method compare equal.
            base.OnDeactivated();
            ((MobileWindow)Window).Closed -= new EventHandler<EventArgs>(MobileCloseWindowController_Closed);
        }
    }
}
