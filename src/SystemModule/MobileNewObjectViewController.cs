/*
 * Gives list views a new-object action whose client script opens a prepared detail view. On
 * activation the action's items are rebuilt from CollectDescendantItems. While the client
 * application is being generated, each item, nested ones included, gets the id of an edit-mode
 * window for its type's default detail view. The registered script navigates to that id, or shows
 * the item's message as an error when the id is empty.
 */
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Model;
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public class MobileNewObjectViewController : NewObjectViewController {
        public MobileNewObjectViewController() {
            TargetViewType = ViewType.ListView;
        }
        protected override void OnActivated() {
            base.OnActivated();
            UpdateActionState();
            // Doubled braces are literal braces for string.Format; {0} receives the root view
            // model parameter built for this action with the item's id path.
            NewObjectAction.RegisterClientScriptOnExecute("NavigateToView",
            string.Format(
            @"
                if(actionParameter.data.ViewId !== '') {{  
                    $functions.navigateToView(actionParameter.data.ViewId,
                        {{ 
                            RootViewModel: {0}
                        }});
                }} 
                else {{ 
                    $global.uf_Notify({{ value: {{'message': actionParameter.data.Message, 'type':'error'}} }}); 
                }}", FunctionsManager.GetRootViewModelParameterString(NewObjectAction.Id, "{ idPath: actionParameter.idPath }")));
        }
        private void SetClientScriptOnExecuteActionParameterDataRecursively(ChoiceActionItemCollection collection) {
            foreach (ChoiceActionItem item in collection) {
                if (item.Items.Count > 0) {
                    SetClientScriptOnExecuteActionParameterDataRecursively((ChoiceActionItemCollection)item.Items);
                }
                // Every item's Data, parent items included, must be a Type known to the business
                // object model.
                IModelClass modelClass = Application.Model.BOModel.GetClass((Type)item.Data);
                string viewId = ((MobileApplication)Application).WindowManager.CreateWindow(modelClass.DefaultDetailView, ViewEditMode.Edit);
                item.SetClientScriptOnExecuteActionParameterData(new ViewIdItem { ViewId = viewId });
            }
        }
        protected override void UpdateActionState() {
            base.UpdateActionState();
            // Items are cleared and refilled between BeginUpdate and EndUpdate, and finally closes
            // the update even if collecting the items throws.
            NewObjectAction.BeginUpdate();
            try {
                NewObjectAction.Items.Clear();
                IList<ChoiceActionItem> choiceActionItems = CollectDescendantItems();
                NewObjectAction.Items.AddRange(choiceActionItems);
            }
            finally {
                NewObjectAction.EndUpdate();
            }
            if (((MobileApplication)Application).ClientApplicationCreating) {
                SetClientScriptOnExecuteActionParameterDataRecursively(NewObjectAction.Items);
            }
        }
        public class ViewIdItem {
            public string ViewId { get; set; }
            public string Message { get; set; }
        }
    }
}
