/*
 * Builds the mobile navigation control from a window template and checks that it is usable.
 * GetNavigation takes the template's first NavigationActionsContainer and has it create the
 * Navigation. ValidateNavigation then rejects navigation with no items or no default view by
 * throwing UserFriendlyException.
 */
using System.Linq;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.Mobile.Templates.ActionContainers;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Templates;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Mobile{
    public class NavigationManager{
        
        /// <summary>
        /// If the template has no NavigationActionsContainer, FirstOrDefault yields null and the
        /// CreateControls call throws NullReferenceException.
        /// </summary>
        public static Navigation GetNavigation(MobileWindowTemplate template) {
            var navigationContainer = (NavigationActionsContainer)template.GetContainers()
                .Where(c => c is NavigationActionsContainer).FirstOrDefault();
            Navigation mobileNavigation = navigationContainer.CreateControls();
            return mobileNavigation;
        }

        /// <summary>
        /// The item count is checked first, so an empty navigation reports the missing items rather
        /// than the missing default view.
        /// </summary>
        public static void ValidateNavigation(Navigation mobileNavigation) {
            if (mobileNavigation.Items.Count == 0) {
                throw new UserFriendlyException(string.Format("At least one navigation item should be specified under '{0}' navigation group node. Make sure you don't use navigation groups.", NavigationItemAttribute.DefaultGroupName));
            }
            if (mobileNavigation.DefaultView == null) {
                throw new UserFriendlyException(string.Format("Specify the StartupNavigationItem property for the NavigationItems node in the Model Editor so that this item is located under '{0}' navigation group, because other groups are not yet supported.", NavigationItemAttribute.DefaultGroupName));
            }
        }
    }
}
