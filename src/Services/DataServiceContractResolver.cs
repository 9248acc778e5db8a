/*
 * Newtonsoft.Json extension points for a WCF Data Services provider. The contract resolver gets
 * the XPO metadata provider from the service provider. The value provider reads and writes members
 * through the update provider's IUpdatable interface, and only falls back to the default provider
 * for non-null reads.
 */
using System;
using System.Data.Services;
using System.Data.Services.Common;
using System.Data.Services.Providers;
using System.Reflection;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace DevExpress.ExpressApp.Mobile.Services {
    public class DataServiceContractResolver : DefaultContractResolver {
        public DataServiceContractResolver(IServiceProvider serviceProvider) {
            this.serviceProvider = serviceProvider;
            // The metadata service is cast directly to XpoMetadata, so the service provider has to
            // return that type for IDataServiceMetadataProvider.
            metadataProvider = (XpoMetadata)serviceProvider.GetService(typeof(IDataServiceMetadataProvider));
        }
        IServiceProvider serviceProvider;
        XpoMetadata metadataProvider;
    }
    /// <summary>
    /// Wraps one member. Writes always go through the update provider, while reads use it only to
    /// check for null.
    /// </summary>
    public class DataServiceValueProvider : IValueProvider {
        public DataServiceValueProvider(IDataServiceUpdateProvider2 updateProvider, MemberInfo member,IValueProvider defaultValueProvider) {
            this.updateProvider = updateProvider;
            this.member = member;
            this.defaultValueProvider = defaultValueProvider;
        }
        IDataServiceUpdateProvider2 updateProvider;
        MemberInfo member;
        IValueProvider defaultValueProvider;
        #region IValueProvider Members

        /// <summary>
        /// If the update provider reports null for the member, null is returned. Otherwise the
        /// value comes from the default provider, not from the update provider's own result.
        /// </summary>
        public object GetValue(object target) {
            object value = ((IUpdatable)updateProvider).GetValue(target, member.Name);
            if(value != null)
                return defaultValueProvider.GetValue(target);
            return null;
        }

        public void SetValue(object target, object value) {
            ((IUpdatable)updateProvider).SetValue(target, member.Name, value);
        }

        #endregion
    }
}
