/*
 * Provides a typed lookup on string-keyed object dictionaries.
 */
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile {
    public static class DictionaryHelper {
        public static T TryGetValue<T>(this IDictionary<string, object> values, string propertyName) {
            object currentObject;
            // Returns default(T) when the key is missing or the stored value is not a T. For
            // example, a stored int read as string gives null.
            if(values.TryGetValue(propertyName, out currentObject) && currentObject is T) {
                return (T)currentObject;
            } else {
                return default(T);
            }
        }
    }
}
