/*
 * Gives DateTime properties the display format "shortDate" and every other type an empty format.
 */
using System;
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp.Mobile.Editors
{
    public class FormattingProviderMobile : FormattingProvider
    {
        public const string DateTimeDefaultEditMaskMobile = "shortDate";
        protected override string GetDisplayFormatCore(Type type)
        {
            if (type == null)
            {
                return string.Empty;
            }

            // Unwraps nullable types, so DateTime? gets the same mask as DateTime.
            Type actualType = Nullable.GetUnderlyingType(type) ?? type;

            if (actualType == typeof(DateTime))
            {
                return DateTimeDefaultEditMaskMobile;
            }
            return String.Empty;
        }
    }
}
