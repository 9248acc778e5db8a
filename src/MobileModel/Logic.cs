/*
 * Defines the serializable parts of client logic. A Logic holds variables and an ordered array of
 * calls. Each LogicCall subclass sets the inherited Type in its constructor to a fixed name such
 * as "Save" or "Switch", and that name tells a JSON reader which kind of call it holds. Calls
 * nest: Loop and each LogicCase carry their own Calls arrays, and Switch adds an Otherwise array,
 * so one Logic can form a tree. Expressions and variable names are kept as plain strings.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
	/// <summary>
	/// The fields are public and stay null until assigned.
	/// </summary>
	public class Logic {
		[JsonProperty(PropertyName = "variables")]
		public LogicVariable[] Variables;
		[JsonProperty(PropertyName = "calls")]
		public LogicCall[] Calls;

	}

	public class LogicCase {
		[JsonProperty(PropertyName = "valueExpr")]
		public string ValueExpr;
		[JsonProperty(PropertyName = "calls")]
		public LogicCall[] Calls;
	}

	public class LogicDelete : LogicCall {
		public LogicDelete() {
			Type = "Delete";
		}
		[JsonProperty(PropertyName = "objectOrKeyExpr")]
		public string ObjectOrKeyExpr;
		[JsonProperty(PropertyName = "storeId")]
		public string StoreId;
		[JsonProperty(PropertyName = "errorVariableName")]
		public string ErrorVariableName;
	}

	public class LogicEval : LogicCall {
		public LogicEval() {
			Type = "Eval";
		}
		[JsonProperty(PropertyName = "expr")]
		public string Expr;
		[JsonProperty(PropertyName = "errorVariableName")]
		public string ErrorVariableName;
	}

	public class LogicEvent : LogicCall {
		public LogicEvent() {
			Type = "Event";
		}
		/// <summary>
		/// DefaultValue(-1) only guides Json.NET's default-value handling and does not set the
		/// field. A new LogicEvent therefore has Flow 0, the same as LogicEventFlow.Return, until
		/// assigned.
		/// </summary>
		[JsonProperty(PropertyName = "flow")]
		[DefaultValue(-1)]
		public int Flow;
		[JsonProperty(PropertyName = "returnExpr")]
		public string ReturnExpr;
	}

	/// <summary>
	/// Integer codes for LogicEvent.Flow. A freshly built event already holds Return's value, 0.
	/// </summary>
	public static class LogicEventFlow {
		public const int Return = 0;
		public const int Set = 1;
	}

	public class LogicFunctionCall : LogicCall {
		public LogicFunctionCall() {
			Type = "Call";
		}
		[JsonProperty(PropertyName = "functionName")]
		public string FunctionName;
		/// <summary>
		/// Each parameter pairs a name with an expression string, in array order.
		/// </summary>
		[JsonProperty(PropertyName = "params")]
		public LogicFunctionParameter[] Params;
		[JsonProperty(PropertyName = "resultVariableName")]
		public string ResultVariableName;
	}

	public class LogicFunctionParameter {
		[JsonProperty(PropertyName = "name")]
		public string Name;
		[JsonProperty(PropertyName = "expr")]
		public string Expr;
	}

	public class LogicLogin : LogicCall {
		public LogicLogin() {
			Type = "Login";
		}
		[JsonProperty(PropertyName = "loginExpr")]
		public string LoginExpr;
		[JsonProperty(PropertyName = "passwordExpr")]
		public string PasswordExpr;
		[JsonProperty(PropertyName = "resultVariableName")]
		public string ResultVariableName;
		[JsonProperty(PropertyName = "errorVariableName")]
		public string ErrorVariableName;
	}

	public class LogicLoop : LogicCall {
		public LogicLoop() {
			Type = "Loop";
		}
		[JsonProperty(PropertyName = "valueExpr")]
		public string ValueExpr;
		[JsonProperty(PropertyName = "calls")]
		public LogicCall[] Calls;
	}

	public class LogicNavigateBack : LogicCall {
		public LogicNavigateBack() {
			Type = "NavigateBack";
		}
	}

	/// <summary>
	/// A target view can be given as ViewId, as ViewIdExpr, or both. This class does not require
	/// that only one is set.
	/// </summary>
	public class LogicNavigateToView : LogicCall {
		public LogicNavigateToView() {
			Type = "NavigateToView";
		}
		[JsonProperty(PropertyName = "viewId")]
		public string ViewId;
		[JsonProperty(PropertyName = "viewIdExpr")]
		public string ViewIdExpr;
		[JsonProperty(PropertyName = "viewParameters")]
		public LogicParameter[] ViewParameters;
		[JsonProperty(PropertyName = "overrideHistory")]
		public bool OverrideHistory;
	}

	public class LogicParameter {
		[JsonProperty(PropertyName = "name")]
		public string Name;
		[JsonProperty(PropertyName = "valueExpr")]
		public string ValueExpr;
	}

	public class LogicResetObject : LogicCall {
		public LogicResetObject() {
			Type = "ResetObject";
		}
		[JsonProperty(PropertyName = "variableName")]
		public string VariableName;
	}

	public class LogicSave : LogicCall {
		public LogicSave() {
			Type = "Save";
		}
		[JsonProperty(PropertyName = "objectExpr")]
		public string ObjectExpr;
		[JsonProperty(PropertyName = "storeId")]
		public string StoreId;
		[JsonProperty(PropertyName = "errorVariableName")]
		public string ErrorVariableName;
	}

	/// <summary>
	/// Timeout is a string rather than a number. Options stays null unless assigned.
	/// </summary>
	public class LogicSendRequest : LogicCall {
		public LogicSendRequest() {
			Type = "SendRequest";
		}
		[JsonProperty(PropertyName = "url")]
		public string Url;
		[JsonProperty(PropertyName = "method")]
		public string Method;
		[JsonProperty(PropertyName = "dataExpr")]
		public string DataExpr;
		[JsonProperty(PropertyName = "variableName")]
		public string VariableName;
		[JsonProperty(PropertyName = "errorVariableName")]
		public string ErrorVariableName;
		[JsonProperty(PropertyName = "cacheResponse")]
		public bool CacheResponse;
		[JsonProperty(PropertyName = "headersExpr")]
		public string HeadersExpr;
		[JsonProperty(PropertyName = "timeout")]
		public string Timeout;
		[JsonProperty(PropertyName = "options")]
		public SendRequestOptions Options;
	}

	/// <summary>
	/// As with LogicEvent.Flow, DefaultValue(true) does not initialize the field. A new
	/// SendRequestOptions has ProcessData false until assigned.
	/// </summary>
	public class SendRequestOptions {
		[JsonProperty(PropertyName = "processData")]
		[DefaultValue(true)]
		public bool ProcessData;
	}

	public class LogicSetValue : LogicCall {
		public LogicSetValue() {
			Type = "SetValue";
		}
		[JsonProperty(PropertyName = "leftExpr")]
		public string LeftExpr;
		[JsonProperty(PropertyName = "valueExpr")]
		public string ValueExpr;
	}

	public class LogicShowAlert : LogicCall {
		public LogicShowAlert() {
			Type = "ShowAlert";
		}
		[JsonProperty(PropertyName = "messageExpr")]
		public string MessageExpr;
		[JsonProperty(PropertyName = "titleExpr")]
		public string TitleExpr;
	}

	/// <summary>
	/// Each LogicCase pairs its own value expression with its own array of calls.
	/// </summary>
	public class LogicSwitch : LogicCall {
		public LogicSwitch() {
			Type = "Switch";
		}
		[JsonProperty(PropertyName = "expr")]
		public string Expr;
		[JsonProperty(PropertyName = "cases")]
		public LogicCase[] Cases;
		[JsonProperty(PropertyName = "otherwise")]
		public LogicCall[] Otherwise;
	}

	/// <summary>
	/// Type here is a plain field unrelated to LogicCall.Type. Value is object, so it can hold any
	/// value.
	/// </summary>
	public class LogicVariable {
		[JsonProperty(PropertyName = "type")]
		public string Type;
		[JsonProperty(PropertyName = "name")]
		public string Name;
		[JsonProperty(PropertyName = "parameter")]
		public bool Parameter;
		[JsonProperty(PropertyName = "value")]
		public object Value;
	}

	/// <summary>
	/// Bundles a Logic with its parameter list. List uses it for its item click and item hold
	/// handlers.
	/// </summary>
	public class Method {
		[JsonProperty(PropertyName = "logic")]
		public Logic Logic;
		[JsonProperty(PropertyName = "parameters")]
		public LogicParameter[] Parameters;
	}
}
