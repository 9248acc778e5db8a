/*
 * A mobile property editor for picking a type from a list. The list comes from the converter named
 * by the member's TypeConverterAttribute, or from a localized class info converter when there is
 * none, and is filtered by IsSuitableType and cached. In edit mode a lookup control shows titles
 * and stores full type names. In view mode a label is bound to a calculated field whose getter
 * switches on the stored name and returns the matching title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Utils.Reflection;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public class MobileTypePropertyEditor : MobilePropertyEditor {
        public MobileTypePropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model) {
        }
        private LookupItem[] dataSource;
        /// <summary>
        /// Built once on first read: each non-null standard value that passes IsSuitableType
        /// becomes an item, with the converter's string form as title and the full type name as
        /// value.
        /// </summary>
        private LookupItem[] DataSource {
            get {
                if (dataSource == null) {
                    List<LookupItem> itemsList = new List<LookupItem>();
                    foreach (Type type in TypeConverter.GetStandardValues()) {
                        if (type != null && IsSuitableType(type)) {
                            itemsList.Add(new LookupItem() {
                                Title = TypeConverter.ConvertToString(type),
                                Value = type.FullName
                            });
                        }
                    }
                    dataSource = itemsList.ToArray();
                }
                return dataSource;
            }
        }
        /// <summary>
        /// Builds a client-side method with one parameter bound to the edited property. Its switch
        /// has one case per item, which compares the value with the quoted full name and returns an
        /// object holding the title, so value 'A.B' with title B returns {text:'B'}. A value
        /// missing from the list matches no case.
        /// </summary>
        private Method CreateRuleGetter() {
            LogicVariable currentPropertyVariable = new LogicVariable() { Name = PropertyName, Parameter = true };
            LogicParameter logicParameter = new LogicParameter() { Name = PropertyName, ValueExpr = BindToCurrentObjectProperty() };

            List<LogicCase> cases = new List<LogicCase>();
            foreach (LookupItem item in DataSource) {
                LogicEvent logicEvent = new LogicEvent() {
                    Flow = LogicEventFlow.Return,
                    ReturnExpr = string.Format("{{text:'{0}'}}", System.Web.HttpUtility.JavaScriptStringEncode(item.Title))
                };
                LogicCase logicCase = new LogicCase() {
                    ValueExpr = item != null ? "'" + item.Value + "'" : "null",
                    Calls = new LogicCall[] { logicEvent },
                };
                cases.Add(logicCase);
            }
            LogicSwitch logic = new LogicSwitch() {
                Cases = cases.ToArray(),
                Expr = BindToCurrentObjectProperty(PropertyName, PropertyValue),
            };
            return new Method() { 
                Logic = new Logic() {
                    Variables = new LogicVariable[] { currentPropertyVariable },
                    Calls = new LogicCall[] { logic }
                },
                Parameters = new LogicParameter[] { 
                logicParameter
                }
            };
        }
        protected virtual bool IsSuitableType(Type type) {
            return true;
        }
        /// <summary>
        /// The calculated field is named from the property's client identifier plus "DataSource",
        /// and the label binds to its text member, so the shown title follows the current value.
        /// </summary>
        protected override void ReadViewModeValueCore() {
            string propertyName = PropertyName.ToClientIdentifier() + "DataSource";
            CalculatedField rule = RegisterProperty(propertyName);
            rule.Getter = CreateRuleGetter();
            ((Label)Control).Text = BindToProperty(propertyName + ".text");
        }
        /// <summary>
        /// The lookup's title and value members match the item fields, and the control is read-only
        /// while the editor is in view mode.
        /// </summary>
        protected override MobileModel.Component CreateEditModeControlCore() {
            return new Lookup() {
                CloseOnOutsideClick = true,
                DisplayExpression = "title",
                ValueExpression = "value",
                DataSource = DataSource,
                ReadOnly = ViewEditMode == ViewEditMode.View,
            };
        }
        /// <summary>
        /// Resolved once: the converter type named in the attribute is loaded with Type.GetType and
        /// instantiated, and without the attribute the localized class info converter is used.
        /// </summary>
        protected TypeConverter TypeConverter {
            get {
                if (_typeConverter == null) {
                    TypeConverterAttribute typeConverterAttribute = MemberInfo.FindAttribute<TypeConverterAttribute>();
                    if (typeConverterAttribute != null) {
                        _typeConverter = (TypeConverter)TypeHelper.CreateInstance(Type.GetType(typeConverterAttribute.ConverterTypeName));
                    }
                    else {
                        _typeConverter = new LocalizedClassInfoTypeConverter();
                    }
                }
                return _typeConverter;
            }
        }
        private TypeConverter _typeConverter;
    }
    public class MobileVisibleInReportsTypePropertyEditor : MobileTypePropertyEditor {
        public MobileVisibleInReportsTypePropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model) {
        }
        /// <summary>
        /// Keeps a type only when the types info knows it and the reports visibility indicator sets
        /// the flag; unknown types stay false and are left out of the list.
        /// </summary>
        protected override bool IsSuitableType(Type type) {
            bool result = false;
            ITypeInfo typeInfo = XafTypesInfo.Instance.FindTypeInfo(type);
            if (typeInfo != null) {
                VisibleInReportsIndicator.Instance.GetIsVisibleInReports(typeInfo, ref result);
            }
            return result;
        }
    }
}
