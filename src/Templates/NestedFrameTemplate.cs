/*
 * Acts as a frame template for nested mobile frames: a StackPanel with no action containers, since
 * DefaultContainer is null and GetContainers returns a new empty list on each call, whose Id is
 * copied from the model of the view it is given.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp.Mobile.Templates {
    public class NestedFrameTemplate : DevExpress.ExpressApp.Mobile.MobileModel.StackPanel, IFrameTemplate {
        public NestedFrameTemplate() {
        }
        public IActionContainer DefaultContainer {
            get { return null; }
        }

        public ICollection<IActionContainer> GetContainers() {
            return new List<IActionContainer>();
        }

        public void SetView(View view) {
            // A null view leaves the Id unchanged.
            if (view != null) {
                Id = view.Model.Id;
            }
        }
    }
}
