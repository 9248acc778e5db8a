/*
 * Drives list selection mode from the client view model. For list views rendered as a List
 * control, a SelectionMode property is registered and bound to the control. A hold-gesture script
 * toggles that property and also sets SelectedItems.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    using DevExpress.ExpressApp.Mobile.MobileModel;
    using DevExpress.ExpressApp.Mobile.Model;

    public class MobileSelectionModeController : ViewController<ListView> {
        public MobileSelectionModeController() {
        }
        protected override void OnViewControlsCreated() {
            base.OnViewControlsCreated();
            List control = View.Control as List;
            if(control != null) {
                ViewModelManager viewModelManager = ((MobileWindow)Frame).ViewModelManager;
                ModelProperty selectionModeModel = viewModelManager.RegisterProperty("SelectionMode");
                // Lookup windows start in multiple selection; other list views start with
                // selection off.
                if(Frame.Context == TemplateContext.LookupWindow) {
                    selectionModeModel.DefaultValue = "multiple";
                }
                else {
                    selectionModeModel.DefaultValue = "none";
                }
                var selectionModeModelPath = viewModelManager.BindToModel(selectionModeModel.Name);
                control.SelectionMode = selectionModeModelPath;
                // Holding an item toggles between multiple and none. Entering multiple selects the
                // held item; in grouped lists the dotted group path is walked through $data to
                // find the group key, stopping once a segment is undefined. For group path A.B the
                // key is $data.A.B, or undefined if $data.A is missing. Leaving multiple clears
                // the selection.
                control.OnItemHold = FunctionsManager.GetMethodFromJScript(string.Format(@"{0} = ({0} == 'multiple' ? 'none' : 'multiple'); 
                                    if({0} =='multiple') {{
                                          if (!$model.IsGrouped){{
                                                $model.SelectedItems = [$data];
                                          }}
                                          else{{
                                                var groupingPropertyPath  =  $model.listViewDataSource.group();
                                                var groupingPropertyValue = $data; 
                                                groupingPropertyPath.split('.').some(function(partOfPath){{ 
                                                     groupingPropertyValue = groupingPropertyValue[partOfPath];
                                                     return groupingPropertyValue == undefined;
                                                }}); 
                                                $model.SelectedItems = [{{items:[$data],key:groupingPropertyValue}}];
                                          }}
                                    }}
                                    else {{
                                        $model.SelectedItems = [];
                                    }}", selectionModeModelPath));
            }
        }
    }
}
