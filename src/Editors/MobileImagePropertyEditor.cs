/*
 * Shows an image property as a sized picture and, in a detail view, as an uploader that sends a
 * new picture straight to the data service. A calculated data-source field on the client either
 * loads the stored picture from the object's media resource or, after a change, returns the
 * locally held value; a second field remembers that a change was made. In a detail view the setter
 * turns the chosen base64 picture into a binary Blob and sends it to the object's media edit link,
 * and on success stores the value and raises the changed flag. The normal property binding is
 * switched off: edits travel only through that upload request.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Mobile.SystemModule;
using Newtonsoft.Json;
using DevExpress.Utils;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Layout;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Mobile.Localization;
namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class MobileImagePropertyEditor : MobilePropertyEditor, ISupportLocalizationCustomization {
        public MobileImagePropertyEditor(Type objectType, IModelMemberViewItem model)
			: base(objectType, model) {
        }
        /// <summary>
        /// A fixed size from the model is used for any dimension above zero with "auto" for the
        /// other; for example width 120 and height 0 give width 120px and height auto, and with
        /// both at zero the picture fills the width at 100%. The margin is always cleared.
        /// </summary>
        private Dictionary<string,string> GetStyle() {
            Dictionary<string, string> result = new Dictionary<string, string>();

            if (Model.ImageEditorFixedWidth > 0 || Model.ImageEditorFixedHeight > 0) {

                if (Model.ImageEditorFixedWidth > 0) {
                    result["width"] = Model.ImageEditorFixedWidth + "px";
                }
                else {
                    result["width"] = "auto";
                }
                if (Model.ImageEditorFixedHeight > 0) {
                    result["height"] = Model.ImageEditorFixedHeight + "px";
                }
                else {
                    result["height"] = "auto";
                }
            }
            else {
                result["width"] = "100%";
                result["height"] = "auto";
            }
            result["margin"] = "0px";
            return result;
        }

		protected override void ReadViewModeValueCore() {
			// Holds the picture most recently chosen on the client; the data-source getter falls
			// back to it.
			CalculatedField controlProperty = RegisterProperty(PropertyName.ToClientIdentifier() + "Value");
            CalculatedField changedProperty = RegisterProperty(PropertyName.ToClientIdentifier() + "ValueChanged");
            // The changed flag starts as false so that, until an upload succeeds, the getter loads
            // the stored picture from the server.
            if(changedProperty is ModelProperty) {
                ((ModelProperty)changedProperty).DefaultValue = false;
            }
            CalculatedField dataSourceProperty = RegisterProperty(PropertyName.ToClientIdentifier() + "DataSource");
            dataSourceProperty.Getter = FunctionsManager.GetPredefinedMethod(new LogicCall[] {
                     new LogicSwitch() {
                         // The server picture is loaded only when nothing has been changed locally
                         // and the current object's value carries a media resource with an edit
                         // link; in every other case, including a null value, the local control
                         // value is returned.
                         Expr = string.Format("!{1} && !!{0} && !!{0}.__mediaresource && !!{0}.__mediaresource.edit_media",BindToCurrentObjectProperty(), BindToProperty(changedProperty.Name)),
                         Cases = new LogicCase[] {
                             new LogicCase(){ 
                                 ValueExpr = "true", Calls =  new LogicCall[]{
                                    new LogicFunctionCall() { 
                                        FunctionName = "$global.loadBlobImage", 
                                        Params =  new LogicFunctionParameter[] { 
                                            new LogicFunctionParameter() { 
                                                Name = "imageSourceObject", 
                                                Expr = BindToCurrentObjectProperty()
                                            }
                                        }, 
                                        ResultVariableName = "result" 
                                    },
                                    new LogicEvent() { ReturnExpr = "result" }
                                }
                            }
                        },
                        Otherwise=new LogicCall[] {
                            new LogicEvent() { ReturnExpr = BindToProperty(controlProperty.Name) }
                        }
                     }
                 
                }
            );
            // Only a detail view gets the upload setter and the FileImage control; list views get
            // a plain Image bound to the same data source, which matches the controls made by
            // CreateViewModeControlCore.
            if(View != null && View is DetailView) {
                dataSourceProperty.Setter = FunctionsManager.GetPredefinedMethod(new LogicCall[] {
                        new LogicEval() { Expr = @"if ($value === null) {
                                   result = new Blob();
                                }
                                else {
                                   var raw = window.atob($value);
                                   var rawLength = raw.length;
                                   var uInt8Array = new Uint8Array(rawLength);
                                   for (var i = 0; i < rawLength; ++i) {
                                      uInt8Array[i] = raw.charCodeAt(i);
                                   }
                                   result = new Blob([uInt8Array], { type : 'image/*' });
                                }"},
                        new LogicSwitch() {
                            Expr = string.Format("!!{0} && !!{0}.__mediaresource",BindToCurrentObjectProperty()),
                            Cases = new LogicCase[] { 
                                new LogicCase(){ 
                                    ValueExpr = "true", 
                                    Calls = new LogicCall[] {
                                        new LogicSendRequest() { 
                                            // The URL is a client expression for the object's own
                                            // media edit link. The request is sent as POST with an
                                            // X-HTTP-Method header of PUT and the Authorization
                                            // value held globally on the client, and processData
                                            // is turned off so the Blob is sent as raw bytes.
                                            Url = "="+BindToCurrentObjectProperty() + ".__mediaresource.edit_media", 
                                            Method = "POST", 
                                            DataExpr = "result", 
                                            VariableName = "result", 
                                            ErrorVariableName = "error", 
                                            CacheResponse=true,    
                                            Options = new SendRequestOptions() { ProcessData = false },
                                            HeadersExpr = "{ 'Authorization' : $global.Authorization, 'Accept': 'application/json', 'X-HTTP-Method': 'PUT' }"
                                        },
                                        new LogicEval() { Expr = string.Format(
                                            @"if(!!error) {{ 
                                                 $global.uf_Notify({{ 'value' : {{'message':error.response['odata.error'].message.value, 'type':'error'}} }}); 
                                             }}
                                             else {{
                                                 {1} = $value;
                                                 {0} = true;
                                             }}", BindToProperty(changedProperty.Name),BindToProperty(controlProperty.Name)) }
                                    }
                                }
                            }
                        }
                    });
                ((FileImage)Control).Value = BindToProperty(dataSourceProperty.Name);

                // Each caption of the uploader starts from the application's localized text and is
                // then passed through CustomizeLocalizedValue, so a subscriber such as a list row
                // may replace it before it is applied to the control.
                LocalizeModelValueByPathEventArgs args = new LocalizeModelValueByPathEventArgs("Captions", "EmptyLabel", "Value", CaptionHelper.GetLocalizedText("Captions", "EmptyLabel"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).EmptyLabel = args.LocalizedValue;
                
                args = new LocalizeModelValueByPathEventArgs("DialogButtons", "ChangeImage", "Value", CaptionHelper.GetLocalizedText("DialogButtons", "ChangeImage"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).ChangeImageText =  args.LocalizedValue;
                
                args = new LocalizeModelValueByPathEventArgs("DialogButtons", "Clear", "Value", CaptionHelper.GetLocalizedText("DialogButtons", "Clear"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).ClearText = args.LocalizedValue;
                
                args = new LocalizeModelValueByPathEventArgs("DialogButtons", "OpenGallery", "Value", CaptionHelper.GetLocalizedText("DialogButtons", "OpenGallery"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).OpenGalleryText = args.LocalizedValue;

                args = new LocalizeModelValueByPathEventArgs("DialogButtons", "TakePhoto", "Value", CaptionHelper.GetLocalizedText("DialogButtons", "TakePhoto"));
                OnCustomizeLocalization(args);
                ((FileImage)Control).TakePhotoText = args.LocalizedValue;

            }
            else {
                ((Image)Control).Src = BindToProperty(dataSourceProperty.Name);
            }
		}
        /// <summary>
        /// The control type depends on the view: FileImage for a detail view and Image otherwise;
        /// ReadViewModeValueCore relies on this pairing when it casts Control.
        /// </summary>
        protected override object CreateViewModeControlCore() {
            Component result;
            if(View != null && View is DetailView) {
                result = new FileImage();
            }
            else {
                result = new Image();
            }
            result.Style = GetStyle();
            return result;
        }
        protected override Component CreateEditModeControlCore() {
            return new Label() { Style = new Dictionary<string, string>{
                    {"padding", "0px"}
                }
            };
        }
        /// <summary>
        /// Left empty, and GetControlValueCore always returns null, so the editor never pushes a
        /// value back through the ordinary property binding.
        /// </summary>
        protected override void ReadEditModeValueCore() {
        }
        protected override object GetControlValueCore() {
            return null;
        }
       
        /// <summary>
        /// Editing through the data service is always turned off before the base logic works out
        /// the read-only state, since changes reach the server only through the media upload.
        /// </summary>
        protected override void RefreshReadOnly() {
            AllowEdit["EditableThroughDataService"] = false;
            base.RefreshReadOnly();
        }
        
        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            if(CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }
    }
}
