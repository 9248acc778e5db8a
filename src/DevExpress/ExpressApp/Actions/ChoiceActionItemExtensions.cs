/*
 * Stores and reads one object under the key "ActionParameterData" in a choice item's Data, viewed
 * as a string-to-object dictionary.
 */
using DevExpress.ExpressApp.Actions;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Actions
{
    public static class ChoiceActionItemExtensions
    {
        public static void SetClientScriptOnExecuteActionParameterData(this ChoiceActionItem actionItem, object data)
        {
            ((IDictionary<string, object>)((ISupportClientScripts)actionItem).Data)["ActionParameterData"] = data;
        }
        public static object GetClientScriptOnExecuteActionParameterData(this ChoiceActionItem actionItem)
        {
            object value = null;
            ((IDictionary<string, object>)((ISupportClientScripts)actionItem).Data).TryGetValue("ActionParameterData", out value);
            // Returns null when nothing was stored.
            return value;
        }
    }
}
