/*
 * Marks a type that raises CustomizeLocalizedValue so handlers can adjust localized values.
 */
using System;

namespace DevExpress.ExpressApp.Mobile.Localization {
    public interface ISupportLocalizationCustomization {
        event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
    }
}
