/*
 * Stores named client scripts for an action in a dictionary inside its Data bag. It also builds
 * the script that sends an action's execution to the server.
 */
using DevExpress.ExpressApp.Actions;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Actions
{
	public static class ActionBaseExtensions
	{
		const string ClientScriptOnExecuteKey = "ClientScriptOnExecute";
		/// <summary>
		/// Creates the script dictionary on first use. Registering an existing script name replaces
		/// its script.
		/// </summary>
		public static void RegisterClientScriptOnExecute(this ActionBase action, string scriptName, string script)
		{
			if(!action.Data.ContainsKey(ClientScriptOnExecuteKey))
			{
				action.Data.Add(ClientScriptOnExecuteKey, new Dictionary<string, string>());
			}
			Dictionary<string, string> clientScriptOnExecute = (Dictionary<string, string>)action.Data[ClientScriptOnExecuteKey];
			clientScriptOnExecute[scriptName] = script;
		}
		/// <summary>
		/// Returns null when no script has been registered for the action.
		/// </summary>
		public static Dictionary<string, string> GetClientScriptOnExecute(this ActionBase action)
		{
			object value = null;
			action.Data.TryGetValue(ClientScriptOnExecuteKey, out value);
			return (Dictionary<string, string>)value;
		}
        public static string GetProcessActionOnServerScript(this ActionBase action)
        {
            // The doubled braces come out as literal braces around a JavaScript object literal.
            // The action Id is inserted as a quoted string.
            return string.Format("$global.updateModel({{ actionId: '{0}', actionParameter: actionParameter, model: $model  }});", action.Id);
        }
	}

}
