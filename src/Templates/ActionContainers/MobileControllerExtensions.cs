/*
 * Lets code attach client-side hide conditions to an action, storing them per action in one
 * process-wide helper. Conditions are kept as strings in the order added. Any caller can read them
 * back later through GetVisibleConditions.
 */
using DevExpress.ExpressApp.Actions;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {

    public static class MobileControllerExtensions {
        /// <summary>
        /// Appends the condition to the action's list. Duplicate conditions are kept as separate
        /// entries.
        /// </summary>
        public static void AddClientHideCondition(this ActionBase action, string condition) {
            MobileControllerExtensionsHelper.Instance.AddVisibleCondition(action, condition);
        }
    }

    public class MobileControllerExtensionsHelper {
        private static MobileControllerExtensionsHelper instance;
        private static readonly object instanceLocker = new object();

        /// <summary>
        /// Keyed by action instance. Entries are never removed, so each action's conditions stay
        /// for the helper's lifetime.
        /// </summary>
        private Dictionary<ActionBase, List<string>> actionsVisibleConditions = new Dictionary<ActionBase, List<string>>();

        public void AddVisibleCondition(ActionBase action, string condition) {
            lock (actionsVisibleConditions) {
                List<string> items;
                if (!actionsVisibleConditions.TryGetValue(action, out items)) {
                    items = new List<string>();
                    actionsVisibleConditions[action] = items;
                }
                items.Add(condition);
            }
        }

        /// <summary>
        /// An action with no conditions gets a new empty list that is not stored, so adding to it
        /// has no effect.
        /// </summary>
        public List<string> GetVisibleConditions(ActionBase action) {
            List<string> result;
            lock (actionsVisibleConditions) {
                if (!actionsVisibleConditions.TryGetValue(action, out result)) {
                    result = new List<string>();
                }
            }
            return result;
        }

        /// <summary>
        /// Created lazily on first access and then reused.
        /// </summary>
        public static MobileControllerExtensionsHelper Instance {
            get {
                lock (instanceLocker) {
                    if (instance == null) {
                        instance = new MobileControllerExtensionsHelper();
                    }
                    return instance;
                }
            }
        }
    }

}
