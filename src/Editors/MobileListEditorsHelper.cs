/*
 * Builds client-side data sources for mobile list editors and the model properties and script
 * snippets they rely on. CreateDataSource registers a data source with the view model manager: it
 * uses a per-property OData store for property collection sources, with an extra link to the
 * global store for lookups, and the shared global store otherwise. CalculatePropertyDataSourceUrl
 * produces the bound URL that property stores read from the current object. AssignSort turns
 * column and model sort settings into one ordered sort list.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Mobile.Utils;
using DevExpress.ExpressApp.Model;
using DevExpress.Persistent.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public static class MobileListEditorsHelper {
        public const string ListViewDataSourceKey = "listViewDataSource";

        public static DataSource CreateDataSource(this CollectionSourceBase collectionSource, string sourceId, MobileApplication application, ViewModelManager viewModelManager, string url) {
            DataSource result;
            // Example: sourceId "Orders" gives store id "Orders_Store", and a custom null criteria
            // is bound under "Orders_Store_IsNullMode".
            if (collectionSource is PropertyCollectionSource) {
                string odataStoreId = sourceId + "_Store";
                if (collectionSource is LookupEditPropertyCollectionSource) {
                    MobileModel.DataStore mainOdataStore = application.DataStoreManager.CreateGlobalODataStore(collectionSource.ObjectTypeInfo);
                    LookupDataStore lookupDataStore = DataStoreManager.CreateODataStore<LookupDataStore>(odataStoreId, collectionSource.ObjectTypeInfo, url);
                    lookupDataStore.MainStoreId = mainOdataStore.Id;
                    LookupEditPropertyCollectionSource lookuppropertysource = (LookupEditPropertyCollectionSource)collectionSource;
                    lookupDataStore.DataSourcePropertyIsNullMode = lookuppropertysource.DataSourcePropertyIsNullMode;
                    if (lookuppropertysource.DataSourcePropertyIsNullMode == DataSourcePropertyIsNullMode.CustomCriteria) {
                        string criteriaString = lookuppropertysource.DataSourcePropertyIsNullCriteria;
                        // The custom null criteria is evaluated against the lookup's master object
                        // before it is bound as a client-side criteria.
                        CriteriaWrapper wrapper = new CriteriaWrapper(lookuppropertysource.ObjectTypeInfo.Type, criteriaString, lookuppropertysource.MasterObject);
                        lookupDataStore.DataSourcePropertyIsNullCriteria = MobileFilterController.BindToCriteria(wrapper.CriteriaOperator, odataStoreId + "_IsNullMode", viewModelManager, collectionSource.ObjectTypeInfo.Type);
                    }
                    result = viewModelManager.RegisterDataSource(sourceId, lookupDataStore);
                } else {
                    MobileModel.DataStore odataStore = DataStoreManager.CreateODataStore<ODataStore>(odataStoreId, collectionSource.ObjectTypeInfo, url);
                    result = viewModelManager.RegisterDataSource(sourceId, odataStore);
                }
            } else {
                // Non-property sources ignore url and register the global store by its id, so all
                // such lists of one type share that store.
                var dataStore = application.DataStoreManager.CreateGlobalODataStore(collectionSource.ObjectTypeInfo);
                result = viewModelManager.RegisterDataSource(sourceId, dataStore.Id);
            }
            return result;
        }
        public static string CalculatePropertyDataSourceUrl(this PropertyCollectionSource collectionSource, ViewModelManager viewModelManager, string currentObjectParameter) {
            IMemberInfo referenceProperty = collectionSource.MemberInfo;
            ModelProperty urlProperty = viewModelManager.RegisterProperty("CurrentObject_" + referenceProperty.Name.ToClientIdentifier());
            if (referenceProperty.IsAssociation) {
                string checkForNullScript = GetCheckForNullScript(currentObjectParameter, referenceProperty);
                // For association members the URL is the OData deferred navigation uri on the
                // current object, guarded by the null-check script.
                urlProperty.Getter = string.Format("{0} return {1}.{2}.__deferred.uri;", checkForNullScript, currentObjectParameter, referenceProperty.Name);
            } else {
                IMemberInfo masterkeyProperty = XafTypesInfo.Instance.FindTypeInfo(collectionSource.MasterObjectType).KeyMember;
                // Example: member "Items", parameter "obj", key "Oid" makes a getter that returns
                // $global.ServiceUrl + "/Items?parameter0=guid'" + obj.Oid + "'", or '' while obj
                // is falsy.
                urlProperty.Getter = string.Format("if(!!{1}) {{ return $global.ServiceUrl +'/{0}?parameter0=guid\\''+ {1}.{2} + '\\''; }} return '';", referenceProperty.Name, currentObjectParameter, masterkeyProperty.Name);
            }
            return viewModelManager.BindToModel(urlProperty.Name);
        }

        /// <summary>
        /// Example: parameter "obj" and a path of Customer then Address gives "if(!obj) return
        /// '';if(!obj.Customer) return '';if(!obj.Customer.Address) return '';", so the script
        /// stops at the first missing link.
        /// </summary>
        public static string GetCheckForNullScript(string currentObjectParameter, IMemberInfo memberInfo) {
            string result = string.Format("if(!{0}) return '';", currentObjectParameter);
            string xpoProperty = "";
            foreach (IMemberInfo pathPart in memberInfo.GetPath()) {
                xpoProperty += "." + pathPart.Name;
                result += string.Format("if(!{0}{1}) return '';", currentObjectParameter, xpoProperty);
            }
            return result;
        }

        public static void AssignSort(MobileModel.DataSource modelDataSource, IModelListView model) {
            List<DataSourceSorting> sorting = new List<DataSourceSorting>();
            // Columns are ordered by SortIndex ascending, so a column with SortIndex -1 but a
            // SortOrder set ends up ahead of every indexed column.
            foreach (IModelColumn column in model.Columns.OrderBy((IModelColumn column) => { return column.SortIndex; })) {
                if (column.SortOrder != DevExpress.Data.ColumnSortOrder.None || column.SortIndex >= 0) {
                    sorting.Add(new DataSourceSorting() { Getter = column.FieldName, Desc = column.SortOrder == DevExpress.Data.ColumnSortOrder.Descending });
                }
            }
            // Model sorting entries are appended only for fields that no column already sorts.
            // Example: columns A (index 1, ascending) and B (index 0, descending) with model
            // sorting [A descending, C] give B descending, A ascending, C.
            foreach (DevExpress.ExpressApp.Model.IModelSortProperty sort in model.Sorting) {
                DataSourceSorting dataSorting = sorting.Find(item => item.Getter == sort.PropertyName);
                if (dataSorting == null) {
                    sorting.Add(new DataSourceSorting() { Getter = sort.PropertyName, Desc = sort.Direction == DevExpress.Xpo.DB.SortingDirection.Descending });
                }
            }
            modelDataSource.Sort = sorting;
        }
    }
}
