/*
 * Turns XAF actions into mobile UI components and wires them to view-model properties and
 * client-side logic. CreateComponent picks the component by action type. Single-choice actions
 * become a lookup, action sheets behind a toggle button, or a plain button. Parametrized actions
 * become typed editors, and simple or popup actions become buttons. Execution logic comes from
 * GetExecuteLogic, which wraps it in a confirmation dialog when the action has a confirmation
 * message. Captions, placeholders and tooltips all pass through OnCustomizeLocalization, so
 * CustomizeLocalizedValue subscribers can replace the displayed text.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates.ActionContainers;
using DevExpress.ExpressApp.Model;
using DevExpress.Persistent.Validation;
using System.Linq;
using System.Diagnostics;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp.Mobile.Templates {
	public class ActionComponentFactory : ISupportLocalizationCustomization {
		/// <summary>
		/// Shared by every component this instance builds; all registered properties and bindings
		/// land in this one view model.
		/// </summary>
		private ViewModelManager viewModel;
		public ActionComponentFactory(ViewModelManager viewModel) {
			this.viewModel = viewModel;
		}
		/// <summary>
		/// The name is derived only from the action id, so any caller asking for the same action
		/// gets the same property name that HideBehindButton binds to.
		/// </summary>
		public static ModelProperty GetHideBehindButtonVisibilityProperty(ViewModelManager viewModel, ActionBase action) {
			var propertyName = action.Id.ToClientIdentifier() + "ComponentVisible";
			return viewModel.RegisterProperty(propertyName);
		}
		/// <summary>
		/// Binds the component's Visible to the per-action property and returns a button whose
		/// click sets that property to its own negation, so each click toggles the component.
		/// </summary>
		public Button HideBehindButton(ActionBase action, Component component) {
			var componentVisibilityProperty = GetHideBehindButtonVisibilityProperty(viewModel, action);
			var visibilityPropertyName = viewModel.BindToModel(componentVisibilityProperty.Name);
			component.Visible = visibilityPropertyName;
			var visibilityButton = CreateButton(action);
			visibilityButton.OnClick = FunctionsManager.GetPredefinedMethod(new LogicCall[] {
				new LogicSetValue() { LeftExpr = visibilityPropertyName, ValueExpr = string.Format("!{0}", visibilityPropertyName) } });
			return visibilityButton;
		}
		/// <summary>
		/// additionalComponents stays null except on the single-choice path that builds action
		/// sheets. The checks below run in sequence and each match overwrites component; an action
		/// matching none of them yields null.
		/// </summary>
		public Component CreateComponent(ActionBase action, out Component[] additionalComponents) {
			additionalComponents = null;
			var singleChoiceAction = action as SingleChoiceAction;
			Component component = null;
			if(singleChoiceAction != null) {
				// Hierarchical actions take the action-sheet path regardless of ItemType.
				if(singleChoiceAction.IsHierarchical()) {
					component = CreateComponentForSingleChoiceAction(ref additionalComponents, singleChoiceAction);
				}
				else {
					switch(singleChoiceAction.ItemType) {
						case SingleChoiceActionItemType.ItemIsMode:
							component = CreateCombobox(singleChoiceAction);
							break;
						case SingleChoiceActionItemType.ItemIsOperation:
							component = CreateComponentForSingleChoiceAction(ref additionalComponents, singleChoiceAction);
							break;
						default:
							// Only ItemIsMode and ItemIsOperation are handled for flat
							// single-choice actions.
							throw new NotSupportedException();
					}
				}
			}
			if(action is ParametrizedAction) {
				component = CreateParametrizedControl((ParametrizedAction)action);
			}
			if(action is SimpleAction || action is PopupWindowShowAction) {
				var button = CreateButton(action);
				button.OnClick = GetExecuteLogic(action);
				component = button;
			}
			return component;
		}
		/// <summary>
		/// Three cases. If HasMoreThanOneItem is true, action sheets are hidden behind a toggle
		/// button. With exactly one top-level item, a button executes with that item's parameter.
		/// With no items, a button executes with no parameter.
		/// </summary>
		private Component CreateComponentForSingleChoiceAction(ref Component[] additionalComponents, SingleChoiceAction singleChoiceAction) {
			if(singleChoiceAction.Items.HasMoreThanOneItem()) {
				var actionSheet = CreateActionSheet(out additionalComponents, singleChoiceAction);
				// The root sheet is appended after the nested sheets so the caller places every
				// sheet, while the returned toggle button controls the root one.
				var components = additionalComponents.ToList();
				components.Add(actionSheet);
				additionalComponents = components.ToArray();
				return HideBehindButton(singleChoiceAction, actionSheet);
			}
			if(singleChoiceAction.Items.Count == 1) {
				ChoiceActionItem choiceActionItem = singleChoiceAction.Items[0];
				SingleChoiceActionParameter actionParameter =
						CreateSingleChoiceActionParameter(singleChoiceAction, choiceActionItem);
				var button = CreateButton(singleChoiceAction);
				button.OnClick = GetExecuteLogic(singleChoiceAction, actionParameter);
				return button;
			}
			else {
				var button = CreateButton(singleChoiceAction);
				button.OnClick = GetExecuteLogic(singleChoiceAction);
				return button;
			}
		}
		/// <summary>
		/// Data prefers the item's client-script parameter data while the client application is
		/// being created and falls back to item.Data when that is null. Id joins the action id and
		/// the item's id path with "_" before conversion to a client identifier.
		/// </summary>
		private SingleChoiceActionParameter CreateSingleChoiceActionParameter(SingleChoiceAction singleChoiceAction, ChoiceActionItem actionItem) {
			object data = null;
			var mobileApplication = (MobileApplication)singleChoiceAction.Application;
			if(mobileApplication.ClientApplicationCreating) {
				data = actionItem.GetClientScriptOnExecuteActionParameterData();
			}
			if(data == null) {
				data = actionItem.Data;
			}
			var args = new LocalizeChoiceActionItemPropertyEventArgs("Caption", actionItem.Caption, singleChoiceAction, actionItem);
			OnCustomizeLocalization(args);
			return new SingleChoiceActionParameter {
				Id = (singleChoiceAction.Id + "_" + actionItem.GetIdPath()).ToClientIdentifier(),
				IdPath = actionItem.GetIdPath(),
				Text = args.LocalizedValue,
				Data = data
			};
		}
		/// <summary>
		/// getActionParameterScript is forwarded to FunctionsManager; callers in this class pass
		/// "$value", "$data" or a SingleChoiceActionParameter.
		/// </summary>
		public Method GetExecuteLogic(ActionBase action, object getActionParameterScript = null) {
			var executeAction = ((MobileApplication)action.Controller.Application).FunctionsManager.GetPredefinedMethod(action, getActionParameterScript);
			if(!String.IsNullOrEmpty(action.ConfirmationMessage)) {
				var confirmationMessageName = action.Id.ToClientIdentifier() + "ConfirmationMessage";
				var calls = executeAction.Logic.Calls;
				// The message binding is created whenever ConfirmationMessage is non-empty, even
				// if the calls below turn out to be null.
				var confirmationMessageBinding = viewModel.BindToModel("ActionConfirmationMessages." + confirmationMessageName, action.GetFormattedConfirmationMessage());
				if(calls != null) {
					LocalizeActionPropertyEventArgs args = new LocalizeActionPropertyEventArgs("Caption", action.Caption, action);
					OnCustomizeLocalization(args);
					// Replaces the original calls with a single confirmation dialog whose Yes
					// branch runs them, so the action only executes after the user confirms.
					executeAction.Logic.Calls = new LogicCall[] {
						new LogicShowConfirmationDialog(){ Message = "=" + confirmationMessageBinding, 
							Title = args.LocalizedValue, YesNext = calls, YesText= "=DevExpress.localization.message.format('Yes')", 
							NoText = "=DevExpress.localization.message.format('No')"  } };
				}
			}
			return executeAction;
		}
		/// <summary>
		/// Kind is the model's ActionKind value name in lower case.
		/// </summary>
		private Button CreateButton(ActionBase action) {
			return new Button {
				Text = GetCaption(action),
				Icon = GetIcon(action),
				Kind = action.Model.GetValue<ActionKind>("Kind").ToString().ToLowerInvariant()
			};
		}
		/// <summary>
		/// CreateActionSheets returns nested sheets first and the root sheet last. The root is
		/// split off and returned, and the rest leave through additionalComponents.
		/// </summary>
		private Component CreateActionSheet(out Component[] additionalComponents, SingleChoiceAction singleChoiceAction) {
			additionalComponents = null;
			LocalizeActionPropertyEventArgs args = new LocalizeActionPropertyEventArgs("Caption", singleChoiceAction.Caption, singleChoiceAction);
			OnCustomizeLocalization(args);
			List<ActionSheet> actionSheets = CreateActionSheets(singleChoiceAction, singleChoiceAction.Items, args.LocalizedValue);
			ActionSheet actionSheet = actionSheets.Last();
			actionSheets.Remove(actionSheet);
			additionalComponents = actionSheets.ToArray();
			return actionSheet;
		}
		private Component CreateCombobox(SingleChoiceAction singleChoiceAction) {
			var select = new Lookup();
			select.Id = singleChoiceAction.Id;
			select.CloseOnOutsideClick = true;
			select.DisplayExpression = "text";
			// With no items the lookup is returned with no data source, value or setter.
			if(singleChoiceAction.Items.Count > 0) {
			List<SingleChoiceActionParameter> actionParameters = new List<SingleChoiceActionParameter>();
			// Stays -1 when no item equals SelectedItem.
			int indexOfActiveItem = -1;
			for(int i = 0; i < singleChoiceAction.Items.Count; i++) {
				ChoiceActionItem actionItem = singleChoiceAction.Items[i];
				SingleChoiceActionParameter actionParameter = 
					CreateSingleChoiceActionParameter(singleChoiceAction, actionItem);
				if(actionItem == singleChoiceAction.SelectedItem) {
					indexOfActiveItem = i;
				}
				actionParameters.Add(actionParameter);
			}
			ModelProperty dataSourceProperty = viewModel.RegisterProperty(select.Id.ToClientIdentifier() + "_DataSource");
			dataSourceProperty.DefaultValue = actionParameters.ToArray();
			select.DataSource = viewModel.BindToModel(dataSourceProperty.Name);
				ModelProperty valueProperty = viewModel.RegisterProperty(select.Id.ToClientIdentifier() + "Value");
				ModelProperty reservedValueProperty = viewModel.RegisterProperty("_" + select.Id.ToClientIdentifier() + "Value");
				string reservedValueName = viewModel.BindToModel(reservedValueProperty.Name);
				// The getter returns the reserved value if it is truthy. Otherwise it returns the
				// data-source entry at the selected index; for example, index 2 yields the third
				// parameter, and -1 returns nothing.
				valueProperty.Getter = String.Format("if(!!{0}) {{ return {0}; }} if({2}>=0) {{ return {1}[{2}]; }} ", reservedValueName, viewModel.BindToModel(dataSourceProperty.Name), indexOfActiveItem);
				// The setter runs the action with the chosen value and then stores it in the
				// reserved property, so later getter reads return the user's choice.
				var setter = GetExecuteLogic(singleChoiceAction, "$value");
				if(setter.Logic.Calls != null) {
					List<LogicCall> calls = setter.Logic.Calls.ToList();
					calls.Add(new LogicSetValue() { LeftExpr = viewModel.BindToModel(reservedValueProperty.Name), ValueExpr = "$value" });
					setter.Logic.Calls = calls.ToArray();
				}
				valueProperty.Setter = setter;
				select.Value = viewModel.BindToModel(valueProperty.Name);
			}
			return select;
		}
		/// <summary>
		/// GetIcon and GetCaption both decide on this merged style, not on the action's raw
		/// PaintStyle.
		/// </summary>
		private ActionItemPaintStyle GetPaintStyle(ActionItemPaintStyle actionPaintStyle) {
			return ActionItemPaintStyleMerger.Merge(ActionItemPaintStyle.Image, actionPaintStyle);
		}
		/// <summary>
		/// Only DateTime, Boolean, int, decimal, float and double get dedicated editors; every
		/// other type, such as string or long, gets a search-mode input with a clear button.
		/// </summary>
		private Editor CreateParametrizedControlCore(ParametrizedAction action) {
			Editor parametrizedEditor;
			Type actionValueType = action.ValueType;
			if(actionValueType == typeof(DateTime)) {
				parametrizedEditor = new DateBox();
			}
			else if(actionValueType == typeof(Boolean)) {
				parametrizedEditor = new MobileModel.Switch();
			}
			else if(actionValueType == typeof(int) || actionValueType == typeof(Decimal)
				|| actionValueType == typeof(float) || actionValueType == typeof(double)) {
				parametrizedEditor = new NumberBox();
			}
			else {
				parametrizedEditor = new Input();
				((Input)parametrizedEditor).ShowClearButton = true;
				((Input)parametrizedEditor).Mode = "search";
			}
			return parametrizedEditor;
		}
		private Editor CreateParametrizedControl(ParametrizedAction action) {
			var parametrizedEditor = CreateParametrizedControlCore(action);
			var valueProp = action.Id.ToClientIdentifier() + "InputValue";
			var property = viewModel.RegisterProperty(valueProp);
			var reservedProperty = viewModel.RegisterProperty("_" + valueProp);
			// The editor reads the "_"-prefixed reserved property, which only the setter below
			// writes.
			property.Getter = "return $model." + reservedProperty.Name;
			var setter = GetExecuteLogic(action, "$value");
			if(setter.Logic.Calls != null) {
				List<LogicCall> calls = setter.Logic.Calls.ToList();
				calls.Add(new LogicSetValue() { LeftExpr = viewModel.BindToModel(reservedProperty.Name), ValueExpr = "$value" });
				setter.Logic.Calls = calls.ToArray();
			}
			property.Setter = setter;
			parametrizedEditor.Value = viewModel.BindToModel(property.Name);
			// The placeholder uses NullValuePrompt when set and otherwise falls back to
			// ShortCaption.
			LocalizeActionPropertyEventArgs placeholderArgs = null;
			if(!string.IsNullOrEmpty(action.NullValuePrompt)) {
				placeholderArgs = new LocalizeActionPropertyEventArgs("NullValuePrompt", action.NullValuePrompt, action);
			}
			else {
				placeholderArgs = new LocalizeActionPropertyEventArgs("ShortCaption", action.ShortCaption, action);
			}
			OnCustomizeLocalization(placeholderArgs);
			parametrizedEditor.Placeholder = placeholderArgs.LocalizedValue;
			if(!string.IsNullOrEmpty(action.ToolTip)) {
				LocalizeActionPropertyEventArgs toolTipArgs = new LocalizeActionPropertyEventArgs("ToolTip", action.ToolTip, action);
				OnCustomizeLocalization(toolTipArgs);
				parametrizedEditor.Hint = toolTipArgs.LocalizedValue;
			}
			// The id is built from the raw action id, unlike the view-model property names, which
			// go through ToClientIdentifier.
			parametrizedEditor.Id = action.Id + "Container";
			return parametrizedEditor;
		}
		/// <summary>
		/// Returns a base64 image only when the merged style includes an image; otherwise it
		/// returns null.
		/// </summary>
		public string GetIcon(ActionBase action) {
			ActionItemPaintStyle paintStyle = GetPaintStyle(action.PaintStyle);
			if(paintStyle == ActionItemPaintStyle.CaptionAndImage || paintStyle == ActionItemPaintStyle.Image) {
				return ImageHelper.GetImageBase64(action.ImageName);
			}
			return null;
		}
		public string GetCaption(ActionBase action) {
			ActionItemPaintStyle paintStyle = GetPaintStyle(action.PaintStyle);
			// Because && binds tighter than ||, the ImageName check applies only to the Image
			// style, so an image-only action with no image name still shows its caption.
			if(paintStyle == ActionItemPaintStyle.Caption
				|| paintStyle == ActionItemPaintStyle.CaptionAndImage
				|| paintStyle == ActionItemPaintStyle.Image && string.IsNullOrEmpty(action.ImageName)) {
				var args = new LocalizeActionPropertyEventArgs("Caption", action.Caption, action);
				OnCustomizeLocalization(args);
				return args.LocalizedValue;
			}
			return null;
		}
		/// <summary>
		/// Recursive. Each item with children contributes its subtree's sheets before this level's
		/// root sheet, which is always added last; callers rely on Last() being the root. For
		/// example, items A (with children A1 and A2) and B give [sheet for A, root sheet].
		/// </summary>
		private List<ActionSheet> CreateActionSheets(SingleChoiceAction action, ChoiceActionItemCollection itemCollections, string title) {
			List<ActionSheet> actionSheets = new List<ActionSheet>();
			List<SingleChoiceActionParameter> actionParameters = new List<SingleChoiceActionParameter>();
			foreach(ChoiceActionItem choiceActionItem in itemCollections) {
				var actionParameter = CreateSingleChoiceActionParameter(action, choiceActionItem);
				var args = new LocalizeChoiceActionItemPropertyEventArgs("Caption", choiceActionItem.Caption, action, choiceActionItem);
				OnCustomizeLocalization(args);
				if(choiceActionItem.Items.Count > 0) {
					List<ActionSheet> childActionSheets = CreateActionSheets(action, choiceActionItem.Items, args.LocalizedValue);
					ActionSheet childActionSheet = childActionSheets.Last();
					// The child sheet is renamed after its item's parameter id so the click
					// handler can find its "ActionSheetVisibleItem" property from the clicked
					// item's id.
					childActionSheet.Id = actionParameter.Id + "ActionSheet";
					var visibilityProperty = viewModel.RegisterProperty(actionParameter.Id + "ActionSheetVisibleItem");
					visibilityProperty.DefaultValue = false;
					childActionSheet.Visible = viewModel.BindToModel(visibilityProperty.Name);
					actionSheets.AddRange(childActionSheets);
				}
				actionParameters.Add(actionParameter);
			}
			actionSheets.Add(new ActionSheet() {
				Id = action.Id.ToClientIdentifier() + "ActionSheet",
				Title = title,
				DataSource = actionParameters,
				OnItemClick = GetActionSheetOnItemClickMethod(action)
			});
			return actionSheets;
		}
		/// <summary>
		/// Three cases. A literal "true" condition registers an Active property defaulting to
		/// false. Other conditions register a computed getter. With no conditions, the value binds
		/// under ActionsActivity with the server-side Active and Enabled result.
		/// </summary>
		public string GetActionActive(ActionBase action) {
			var visibleConditions = MobileControllerExtensionsHelper.Instance.GetVisibleConditions(action);
			if(visibleConditions.Contains("true")) {
				ModelProperty property = viewModel.RegisterProperty(action.Id.ToClientIdentifier() + "Active");
				property.DefaultValue = false;
				return viewModel.BindToModel(property.Name);
			}
			if(visibleConditions.Count() > 0) {
				ModelProperty property = viewModel.RegisterProperty(action.Id.ToClientIdentifier() + "Active");
				property.Getter = GetVisibleGetter(visibleConditions);
				return viewModel.BindToModel(property.Name);
			}
			else {
				var activityPropertyName = action.Id.ToClientIdentifier() + "Active";
				return viewModel.BindToModel("ActionsActivity." + activityPropertyName, action.Active.ResultValue && action.Enabled.ResultValue);
			}
		}
		/// <summary>
		/// Each condition becomes a switch that sets result to false when the condition is true and
		/// to true otherwise. Since every switch writes result, the final event returns the value
		/// set by the last condition.
		/// </summary>
		private static Method GetVisibleGetter(IEnumerable<string> hideConditions) {
			List<LogicCall> logicCalls = new List<LogicCall>();
			foreach(var hideCondition in hideConditions) {
				LogicSwitch @switch = new LogicSwitch();
				@switch.Expr = hideCondition;
				var @case = new LogicCase();
				@case.ValueExpr = "true";
				var setResultToFalse = new LogicSetValue() { LeftExpr = "result", ValueExpr = "false" };
				@case.Calls = new LogicCall[] { setResultToFalse };
				@switch.Cases = new LogicCase[] { @case };
				var notHidden = new LogicSetValue() { LeftExpr = "result", ValueExpr = "true" };
				@switch.Otherwise = new LogicCall[] { notHidden };
				logicCalls.Add(@switch);
			}
			var setResult = new LogicEvent() { Flow = LogicEventFlow.Set, ReturnExpr = "result" };
			logicCalls.Add(setResult);
			return FunctionsManager.GetPredefinedMethod(logicCalls.ToArray());
		}
		private Method GetActionSheetOnItemClickMethod(ActionBase action) {
			// Looks up "<clicked item id>ActionSheetVisibleItem" in the model; that property
			// exists only for items that got a child sheet in CreateActionSheets.
			string visibilityPropertyName = "$model[" + WindowManager.BindToDataProperty("id") + "+'ActionSheetVisibleItem']";
			return FunctionsManager.GetPredefinedMethod(new LogicSwitch() {
				Expr = visibilityPropertyName + "!==undefined",
				Cases = new LogicCase[] {
					 new LogicCase() {
						  // A defined property means the item has a child sheet, so clicking it
						  // opens that sheet instead of executing the action.
						  ValueExpr = "true",
						  Calls = new LogicCall[] {
								new LogicSetValue() {
									 LeftExpr = visibilityPropertyName,
									 ValueExpr = "'true'"
								}
						  }
					 }
				},
				Otherwise = GetExecuteLogic(action, "$data").Logic.Calls
			});
		}
		/// <summary>
		/// Raised once for every caption, placeholder and tooltip this factory localizes; handlers
		/// set LocalizedValue on the args.
		/// </summary>
		public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
		/// <summary>
		/// With no subscribers the args keep whatever LocalizedValue they were constructed with.
		/// </summary>
		protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
			if(CustomizeLocalizedValue != null) {
				CustomizeLocalizedValue(this, args);
			}
		}
	}
}
