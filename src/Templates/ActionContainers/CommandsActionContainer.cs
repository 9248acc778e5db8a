/*
 * Provides a recursive item-count check used by the component factory, and a container that holds
 * one MobileSimpleActionContainer per category for a given mobile container id. CreateControls
 * makes one ActionComponentFactory per call and gathers controls from every container that can
 * create them into a full-width StackPanel.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Templates.ActionContainers;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
	public static class ChoiceActionItemCollectionExtensions {
		/// <summary>
		/// Recurses through single-item chains. For example, one item with two children gives true,
		/// one item with one childless child gives false, and an empty collection gives false.
		/// </summary>
		public static bool HasMoreThanOneItem(this ChoiceActionItemCollection itemCollection) {
			bool result = itemCollection.Count > 1;
			if(itemCollection.Count == 1) {
				result = itemCollection[0].Items.HasMoreThanOneItem();
			}
			return result;
		}
	}
	public class CommandsActionContainer {
		private ActionContainerCollection actionHolders = new ActionContainerCollection();
		public CommandsActionContainer(string mobileContainerId, params string[] categories) {
			foreach(string category in categories) {
				actionHolders.TryAdd(new MobileSimpleActionContainer(category, mobileContainerId));
			}
		}
		/// <summary>
		/// commands starts empty and is filled by the containers; containers that cannot create
		/// controls add nothing.
		/// </summary>
		public Component CreateControls(ViewModelManager viewModel, out List<Command> commands) {
			ActionComponentFactory componentFactory = new ActionComponentFactory(viewModel);
			List<Component> components = new List<Component>();
			commands = new List<Command>();
			foreach(IActionContainer actionContainer in (List<IActionContainer>)actionHolders) {
				if(actionContainer is IMobileActionContainerControlsCreator) {
					components.AddRange(((IMobileActionContainerControlsCreator)actionContainer).CreateControls(viewModel, componentFactory, commands));
				}
			}
			return new StackPanel() {
				Components = components,
				Style = new Dictionary<string, string>() {
				{ "width", "100%" }
			}
			};
		}
		public IList<IActionContainer> GetActionContainers() {
			return actionHolders;
		}
	}
}
