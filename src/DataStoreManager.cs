/*
 * Builds and caches OData data store descriptions for persistent types. GetPropertyUrl finds the
 * real persistent class through an object space created on first use. It places that class under
 * its topmost persistent base and registers a global model property whose getter yields the
 * service URL at runtime. CreateGlobalODataStore keeps one store per id in DataStores. Dispose
 * clears that dictionary and releases the object space, so no store can be created afterwards.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Xpo.Metadata;

namespace DevExpress.ExpressApp.Mobile {
    public class DataStoreManager : IDisposable{
        MobileApplication application;
        public DataStoreManager(MobileApplication application) {
            this.application = application;
            dataStores = new Dictionary<string, DataStore>();
        }
        
        public Uri ServiceUrl { get; set; }
        static string GetStoreId(Type typeInfo) {
            return typeInfo.FullName.ToClientIdentifier();
        }
        /// <summary>
        /// Calls XPObjectSpace's non-public FindRealXPClassInfo through reflection to map the type
        /// to its mapped class. For other object spaces, or when nothing is found, the declared
        /// type is returned. The object space is kept until Dispose.
        /// </summary>
        Type FindRealType(ITypeInfo typeInfo) {
            Type classType = typeInfo.Type;
            if(objectSpace == null) {
                objectSpace = application.CreateObjectSpace();
            }
            if(objectSpace is XPObjectSpace) {
                System.Reflection.MethodInfo method = typeof(XPObjectSpace).GetMethod("FindRealXPClassInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                XPClassInfo classInfo = (XPClassInfo)method.Invoke(objectSpace, new object[] { typeInfo.Type });
                if(classInfo != null) {
                    classType = classInfo.ClassType;
                }
            }
            return classType;
        }
        public string GetPropertyUrl(ITypeInfo typeInfo) {
            Type classType = FindRealType(typeInfo);
            string storeId = GetStoreId(classType);
            Type type = FindBase(classType);
            // For a derived persistent class B under persistent base A, the id becomes the id of
            // A, a slash, then the id of B, so derived stores sit under the base's path. A class
            // whose base is not persistent keeps its own id.
            if(type != null && type != classType) {
                storeId = GetStoreId(type) + "/" + storeId;
            }
            ModelProperty modelProperty = application.GlobalModelManager.RegisterProperty("ODataStoreURL_" + storeId);
            // The getter is script text evaluated on the client, so the URL follows
            // $global.ServiceUrl at runtime instead of being fixed here.
            modelProperty.Getter = string.Format("return $global.ServiceUrl + '/{0}'", storeId);
            return application.GlobalModelManager.BindToModel(modelProperty.Name);
        }
        /// <summary>
        /// Climbs while the base type is persistent and returns the highest persistent ancestor, or
        /// the type itself when its base is not persistent.
        /// </summary>
        static Type FindBase(Type typeInfo) {
            if (typeInfo.BaseType != null && XafTypesInfo.Instance.FindTypeInfo(typeInfo.BaseType).IsPersistent) {
                return FindBase(typeInfo.BaseType);
            }
            return typeInfo;
        }
        public DataStore CreateGlobalODataStore(ITypeInfo typeInfo) {
            return CreateGlobalODataStore(GetStoreId(typeInfo.Type), typeInfo);
        }
        public DataStore CreateGlobalODataStore(string storeId, ITypeInfo typeInfo) {
            // A repeated id returns the cached store unchanged, even when a different typeInfo is
            // passed.
            if(DataStores.ContainsKey(storeId)) {
                return DataStores[storeId];
            }
            var store = CreateODataStore<ODataStore>(storeId, typeInfo, GetPropertyUrl(typeInfo));
            DataStores.Add(store.Id, store);
            return store;
        }
        public static T CreateODataStore<T>(string storeId, ITypeInfo typeInfo, string url) where T : ODataStore, new() {
            T store = new T() {
                Id = storeId,
                Url = url,
                Headers = new List<RequestHeader> {
                    new RequestHeader() {Name = "Authorization", Value="$global.Authorization"}, 
                    new RequestHeader() {Name = "Content-Type", Value="application/json"}
                },
                Fields = new List<Field> {
                    new Field() {Name="odata.type",Type="string"}
                }
            };
            // KeyType takes the short CLR type name, such as Int32 or Guid; without a key member
            // both stay unset.
            var key = typeInfo.KeyMember;
            if (key != null) {
                store.Key = key.Name;
                store.KeyType = key.MemberType.Name;
            }
            return store;
        }
        public void Dispose() {
            if (dataStores != null) {
                dataStores.Clear();
                dataStores = null;
            }
            if (objectSpace != null) {
                (new SafeExecutor(this)).Dispose(objectSpace);
                objectSpace = null;
            }
        }
        Dictionary<string, DataStore> dataStores;
        public Dictionary<string, DataStore> DataStores {
            get { return dataStores; }
        }
        private IObjectSpace objectSpace;
    }
}
