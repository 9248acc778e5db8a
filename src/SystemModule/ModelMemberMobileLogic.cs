/*
 * Computes the default DisplayFormatMobile and EditMaskMobile values of a model member. Both look
 * up the registered property editor node keyed by the member type's full name and read a named
 * value from it. When that value is null, it is first filled from FormattingProvider after a
 * FormattingProviderMobile instance is set, so later reads return the stored value without asking
 * the provider again. An empty string is returned when the member, its application, its member
 * info or a matching editor node is missing.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Model;
using System;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    [DomainLogic(typeof(IModelMemberMobile))]
    public static class ModelMemberMobileLogic {
        public static string Get_DisplayFormatMobile(IModelMember modelMember) {
            return GetFormattingDefaultValue(modelMember, "DefaultDisplayFormatMobile");
        }
        public static string Get_EditMaskMobile(IModelMember modelMember) {
            return GetFormattingDefaultValue(modelMember, "DefaultEditMaskMobile");
        }
        private static string GetFormattingDefaultValue(IModelMember modelMember, string propertyName) {
            string defaultFormatString = string.Empty;
            IModelRegisteredPropertyEditor modelPropertyEditor = null;
            Type memberType = null;
            if ((modelMember != null) && (modelMember.Application != null)) {
                IMemberInfo memberInfo = modelMember.MemberInfo;
                if (memberInfo != null) {
                    // Nullable types are unwrapped so that int? looks up the same editor node as
                    // int, keyed by "System.Int32".
                    memberType = Nullable.GetUnderlyingType(memberInfo.MemberType) ?? memberInfo.MemberType;
                    modelPropertyEditor = modelMember.Application.ViewItems.PropertyEditors[memberType.FullName];
                }
            }
            if (modelPropertyEditor != null) {
                if (modelPropertyEditor.GetValue<string>(propertyName) == null) {
                    FormattingProvider.SetInstance(new FormattingProviderMobile());
                    modelPropertyEditor.SetValue(propertyName, FormattingProvider.GetDisplayFormat(memberType));
                }
                defaultFormatString = modelPropertyEditor.GetValue<string>(propertyName);
            }
            return defaultFormatString;
        }
    }
}
