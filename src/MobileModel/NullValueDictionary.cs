/*
 * Dictionary whose typed lookup returns default(T) for a missing key instead of throwing.
 */
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class NullValueDictionary : Dictionary<string, object>{
        public T TryGetValue<T>(string key) {
            if (!ContainsKey(key)) {
                return default(T);
            }
            return (T)this[key];
        }
    }
}
