/*
 * Defines the common base for editors of a reference to another record. In view mode the base
 * binding is extended with a display member so a label shows a readable field of the linked
 * record. When the client returns a linked record as a set of values, its key is read, converted
 * to the key member's type and used to find the record in the object space. The helper that
 * describes the lookup type is created in Setup, so Setup must run before any value is read back.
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
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.DC;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public abstract class MobileObjectPropertyEditorBase: MobilePropertyEditor
    {
        protected ObjectEditorHelperBase helper;

        protected abstract string GetDisplayMember();

        protected abstract ObjectEditorHelperBase CreateHelper();

        public MobileObjectPropertyEditorBase(Type objectType, IModelMemberViewItem model)
			: base(objectType, model) {
        }

        /// <summary>
        /// The label text from the base read is extended with "." and the display member, pointing
        /// the binding at that member of the linked record; with no display member the label keeps
        /// the base binding.
        /// </summary>
        protected override void ReadViewModeValueCore() {
            base.ReadViewModeValueCore();
            string displayMember = GetDisplayMember();
            if(!string.IsNullOrEmpty(displayMember)) {
                Label label = (Label)Control;
                label.Text = label.Text + "." + displayMember;
            }
        }
        /// <summary>
        /// A direct key lookup is tried first; if it finds nothing, a query with an equality
        /// criterion on the key property is run instead, so the result is null only when neither
        /// finds a match.
        /// </summary>
        protected static object FindObjectByKey(IObjectSpace objectSpace, Type objectType, object key) {
            object obj = objectSpace.GetObjectByKey(objectType, key);
            if(obj == null) {
                return objectSpace.FindObject(objectType, new BinaryOperator(objectSpace.GetKeyPropertyName(objectType), key));
            }
            else {
                return obj;
            }
        }

		/// <summary>
		/// Returns null when the client value is not a set of named values, when the lookup type is
		/// not persistent, or when the key member's value is absent; otherwise the key is converted
		/// to the key member's type before the lookup, for example a string key turned into an
		/// integer.
		/// </summary>
		protected override object GetControlValueCore() {
            ITypeInfo lookupType = helper.LookupObjectTypeInfo;
            IDictionary<string, object> child = GetViewModelControlValue() as IDictionary<string, object>;
            if(child != null && lookupType.IsPersistent) {
                IMemberInfo lookupKey = lookupType.KeyMember;
                if(child.ContainsKey(lookupKey.Name)) {
                    object lookupKeyValue = ConvertTo(child[lookupKey.Name], lookupKey.MemberType);
                    return FindObjectByKey(ObjectSpace, lookupType.Type, lookupKeyValue);
                }
            }
			return null;
		}
        /// <summary>
        /// The helper is created only once, so a repeated Setup keeps the existing helper.
        /// </summary>
        public override void Setup(IObjectSpace objectSpace, XafApplication application) {
            base.Setup(objectSpace, application);
            if(helper == null) {
                helper = CreateHelper();
            }
        }
    }
}
