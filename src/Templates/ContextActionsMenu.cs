/*
 * Fills the context menu template of a list view's editor with action items built from the given
 * frame template and action containers; any other view, or a list view that has no editor or no
 * context menu template, is left unchanged.
 */
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp.Mobile.Templates {
    public class ContextActionsMenu {
        private readonly IFrameTemplate template;
        private readonly IActionContainer[] actionContainers;
        public ContextActionsMenu(IFrameTemplate template, IActionContainer[] actionContainers) {
            this.template = template;
            this.actionContainers = actionContainers;
        }
        public void CreateControls(View view) {
            ListView listView = view as ListView;
            if(listView != null && listView.Editor != null && listView.Editor.ContextMenuTemplate != null) {
                listView.Editor.ContextMenuTemplate.CreateActionItems(template, listView, actionContainers);
            }
        }
    }
}
