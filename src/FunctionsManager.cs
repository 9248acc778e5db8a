/*
 * Builds the client-side Method objects that describe what runs when an action is executed in the
 * mobile client. GetPredefinedMethod(action) asks GetPredefinedCalls for the call list and wraps
 * it in a Logic with the fixed result, error and actionParameter variables. It then raises
 * CustomizeMethod so subscribers can change or replace the method before it is returned. The call
 * list comes from the action's controller when that controller implements IActionLogicProvider.
 * Otherwise it is assembled from the action parameter, the action's registered client scripts, or
 * a fallback server-processing script, while AddToMethod and GetMethodFromJScript reuse the same
 * LogicEval wrapping for raw script strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.SystemModule;
using System.Collections.ObjectModel;

namespace DevExpress.ExpressApp.Mobile {
    public class FunctionsManager {

        private MobileApplication application;
        public FunctionsManager(MobileApplication application) {
            this.application = application;
        }
        
        /// <summary>
        /// The result is whatever the CustomizeMethod handlers leave in args.PredefinedMethod, so a
        /// subscriber can swap the method entirely. When no client application is being created,
        /// the inner call list is null and so is the method's Calls.
        /// </summary>
        public Method GetPredefinedMethod(ActionBase action, object getActionParameterScript = null) {
            Method method = GetPredefinedMethod(GetPredefinedCalls(action, getActionParameterScript));
            CustomizeMethodEventArgs args = new CustomizeMethodEventArgs(method, action);
            OnCustomizeMethod(args);
            return args.PredefinedMethod;
            
        }

        /// <summary>
        /// Every method built here declares the same three variables, and only actionParameter is a
        /// parameter, so scripts such as those set up in GetPredefinedCalls can read it by that
        /// name.
        /// </summary>
        public static Method GetPredefinedMethod(params LogicCall[] calls) {
            return new Method() {
                Logic = new Logic() {
                    Variables = new LogicVariable[] { 
                        new LogicVariable() { Name = "result", Parameter = false },
                        new LogicVariable() { Name = "error", Parameter = false },
                        new LogicVariable() { Name = "actionParameter", Parameter = true },
                    },
                    Calls = calls
                }
            };
        }


        public LogicCall[] GetPredefinedCalls(ActionBase action, object getActionParameterScript = null) {

            // Outside client application creation no logic is produced, and callers receive null
            // rather than an empty array.
            if (!application.ClientApplicationCreating) {
                return null;
            }
            ICollection<LogicCall> calls = null;
            IActionLogicProvider logicProvider = action.Controller as IActionLogicProvider;
            if (logicProvider != null) {
                // A non-null controller-supplied list is used as is, and none of the default steps
                // below run.
                calls = logicProvider.GetClientExecuteLogic(action, getActionParameterScript);
            }
            if (calls == null) {
                calls = new Collection<LogicCall>();
                if (getActionParameterScript != null) {
                    string serializedActionParameterScript;
                    // A string is taken as script text verbatim, while any other object is
                    // serialized to JSON first, so an anonymous object becomes a JSON object
                    // literal assigned to actionParameter.
                    if (getActionParameterScript is string) {
                        serializedActionParameterScript = (string)getActionParameterScript;
                    }
                    else {
                        serializedActionParameterScript = JsonSerializationHelper.Serialize(getActionParameterScript, null);
                    }
                    // This assignment is added before any script call, so the scripts appended
                    // below can already read actionParameter.
                    calls.Add(new LogicSetValue() { LeftExpr = "actionParameter", ValueExpr = serializedActionParameterScript });
                }
                // Only popup actions with no registered client script get the navigation script.
                // Once it is registered, later calls see a non-null script dictionary and skip
                // this block.
                if (action.GetClientScriptOnExecute() == null && action is PopupWindowShowAction) {
                    ShowViewParameters showParameters = application.WindowManager.CreatePopupActionShowViewParameters((PopupWindowShowAction)action);
                    if (showParameters != null) {
                        // The popup window is created on the server here so its Id can be embedded
                        // in the navigateToView call, which passes the clicked action and
                        // actionParameter through RootViewModel.
                        string viewId = application.WindowManager.CreateWindow(showParameters).Id;
                        action.RegisterClientScriptOnExecute("NavigateToViewScript", string.Format(@"$functions.navigateToView('{0}', 
                                {{ 
                                  RootViewModel: {1}
                                }});", viewId, GetRootViewModelParameterString(action.Id, "actionParameter")));
                    }
                }
                // The dictionary is read again after the possible registration above, so a newly
                // added navigation script is included.
                Dictionary<string, string> scripts = action.GetClientScriptOnExecute();
                if (scripts != null) {
                    AddToCalls(calls, scripts.Values);
                }
                else {
                    // With no client scripts at all, the action falls back to a single eval of its
                    // server-processing script.
                    calls.Add(new LogicEval() { Expr = action.GetProcessActionOnServerScript() });
                }
            }
            return calls.ToArray();
        }
        
        /// <summary>
        /// Wraps the object-literal text from GetRootViewModelParameterString as a logic parameter
        /// named RootViewModel.
        /// </summary>
        public static LogicParameter CreateRootViewModelParameter(string actionId, string parameter) {
            return new LogicParameter() {
                Name = "RootViewModel",
                ValueExpr = GetRootViewModelParameterString(actionId, parameter)
            };
        }
        /// <summary>
        /// Produces JavaScript object-literal source rather than a value. Braces are doubled for
        /// string.Format, the $model fields are copied from the current view model, actionId is
        /// quoted, and parameter is inserted unquoted so it is evaluated as an expression, e.g.
        /// "actionParameter" yields ClickedActionParameter: actionParameter.
        /// </summary>
        public static string GetRootViewModelParameterString(string actionId, string parameter) {
            return string.Format(@"{{
                                                       name : $model.name,
                                                       CurrentObject : $model.CurrentObject,
                                                       ClickedActionId: '{0}',
                                                       ClickedActionParameter: {1},
                                                       SelectedItems: $model.SelectedItems,
                                                       SelectedObjects: $model.SelectedObjects,
                                                       RootViewModel: $model.RootViewModel
                                                   }}", actionId, parameter);
        }
        

        /// <summary>
        /// Backing delegate for CustomizeMethod; handlers are combined into and removed from it by
        /// the explicit accessors below.
        /// </summary>
        EventHandler<CustomizeMethodEventArgs> onCustomizeMethod;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public event EventHandler<CustomizeMethodEventArgs> CustomizeMethod {
            add {
                onCustomizeMethod = (EventHandler<CustomizeMethodEventArgs>)Delegate.Combine(onCustomizeMethod, value);
            }
            remove {
                onCustomizeMethod = (EventHandler<CustomizeMethodEventArgs>)Delegate.Remove(onCustomizeMethod, value);
            }
        }
        /// <summary>
        /// Handlers run synchronously in subscription order, and they all see the same args object.
        /// </summary>
        internal virtual void OnCustomizeMethod(CustomizeMethodEventArgs args) {
            if (onCustomizeMethod != null) {
                onCustomizeMethod(this, args);
            }
        }
        /// <summary>
        /// Fills in any missing Method, Logic or Calls so it can append. Each script becomes its
        /// own LogicEval after the existing calls, and the same, possibly newly created, method
        /// instance is returned.
        /// </summary>
        public static Method AddToMethod(Method method, IEnumerable<string> scripts) {
            if (method == null) {
                method = new Method();
            }
            if (method.Logic == null) {
                method.Logic = new Logic();
            }
            if (method.Logic.Calls == null) {
                method.Logic.Calls = new LogicCall[0];
            }
            List<LogicCall> calls = new List<LogicCall>(method.Logic.Calls);
            AddToCalls(calls, scripts);
            method.Logic.Calls = calls.ToArray();
            return method;
        }

	    private static void AddToCalls(ICollection<LogicCall> calls, IEnumerable<string> scripts) {
            foreach (string script in scripts) {
                calls.Add(new LogicEval() { Expr = script });
            }
	    }
        /// <summary>
        /// The whole function body becomes one eval call inside the standard three-variable method;
        /// CustomizeMethod is not raised on this path.
        /// </summary>
        internal static Method GetMethodFromJScript(string jsFunctionBody) {
            return GetPredefinedMethod(new LogicCall[] { new LogicEval() { Expr = jsFunctionBody } });
        }
    }
}
