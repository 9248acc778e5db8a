using System;

namespace DevExpress.ExpressApp.Mobile.Localization {
    /// <summary>
    /// Provides access to the string that is about to be localized, the localization result and to the values of
    /// the enumeration type that is about to be localized.
    /// </summary>
    public class LocalizeEnumValueEventArgs : LocalizeValueEventArgs {
        private System.Type enumType;
        private object localizedEnumValue;
        /// <summary>
        /// Initializes a new instance of the LocalizeEnumValueEventArgs class with the specified values.
        /// </summary>
        /// <param name="enumType">A Type object that specifies the localized enumeration.</param>
        /// <param name="localizedEnumValue">
        /// An Object object that specifies a value of the enumeration passed as the first parameter to the constructor.
        /// </param>
        /// <param name="localizedValue">A string obtained by converting the localizedEnumValue value to a string.</param>
        public LocalizeEnumValueEventArgs(System.Type enumType, object localizedEnumValue, string localizedValue)
            : base("", localizedValue) {
            this.enumType = enumType;
            this.localizedEnumValue = localizedEnumValue;
        }
        /// <summary>
        /// Gets the enum type, which values are being localized.
        /// </summary>
        /// <value>The enum type, which values are being localized.</value>
        public System.Type EnumType {
            get { return enumType; }
        }
        /// <summary>
        /// Gets the value of the localized enum type.
        /// </summary>
        /// <value>The value of the localized enum type.</value>
        public object LocalizedEnumValue {
            get { return localizedEnumValue; }
        }
    }
}
