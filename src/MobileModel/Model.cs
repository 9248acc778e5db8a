/*
 * Data layer of the client configuration. It defines data sources with paging, sorting, grouping,
 * filtering, calculated fields and expanded properties, and a hierarchy of data stores that fills
 * ApplicationConfig.DataStores. DataStore carries the shared id, name, type, key and headers. The
 * OData, lookup and REST stores each set their own type string in the constructor and add their
 * own fields. The lookup store derives from the OData store, so its type string replaces "odata".
 * The REST store describes each data operation as a separate set of url, method and callback
 * entries.
 */
using System;
using System.Collections.Generic;
using DevExpress.Persistent.Base;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class DataSource {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "store")]
        public object Store { get; set; }
        [JsonProperty(PropertyName = "sort")]
        public object Sort { get; set; }
        [JsonProperty(PropertyName = "group")]
        public object Group { get; set; }
        [JsonProperty(PropertyName = "filter")]
        public object Filter { get; set; }
        [JsonProperty(PropertyName = "refreshOnViewShown")]
        public string RefreshOnViewShown { get; set; }
        /// <summary>
        /// DefaultValueHandling.Include makes Newtonsoft write paginate even when it is false, so a
        /// source with paging turned off still emits the key under serializer settings that skip
        /// defaults.
        /// </summary>
        [JsonProperty(PropertyName = "paginate", DefaultValueHandling = DefaultValueHandling.Include)]
        public bool Paginate { get; set; }
        /// <summary>
        /// PageSize has no such override, so under settings that skip defaults a zero page size
        /// would be left out of the output.
        /// </summary>
        [JsonProperty(PropertyName = "pageSize")]
        public int PageSize { get; set; }
        [JsonProperty(PropertyName = "calculatedFields")]
        public List<CalculatedField> CalculatedFields { get; set; }
        [JsonProperty(PropertyName = "expand")]
        public List<string> Expand { get; set; }

        /// <summary>
        /// The lists start empty rather than null, and paging defaults to on with 20 items per
        /// page; deserialized paginate or pageSize values replace these defaults.
        /// </summary>
        public DataSource() {
            CalculatedFields = new List<CalculatedField>();
            Expand = new List<string>();
            Paginate = true;
            PageSize = 20;
        }
    }

    /// <summary>
    /// Sort description with a getter string and a descending flag; DataSource.Sort is typed as
    /// object, so it can hold these or any other value.
    /// </summary>
    public class DataSourceSorting {
        [JsonProperty(PropertyName = "getter")]
        public string Getter { get; set; }
        [JsonProperty(PropertyName = "desc")]
        public bool Desc { get; set; }
    }

    public class DataStore {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
        [JsonProperty(PropertyName = "headers")]
        public List<RequestHeader> Headers { get; set; }
    }

    /// <summary>
    /// OData store; Version is an int, so a store whose version is never set keeps the value 0.
    /// </summary>
    public class ODataStore : DataStore {
        public ODataStore() {
            Type = "odata";
        }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }
        [JsonProperty(PropertyName = "keyType")]
        public string KeyType { get; set; }
        [JsonProperty(PropertyName = "fields")]
        public List<Field> Fields { get; set; }
        [JsonProperty(PropertyName = "version")]
        public int Version { get; set; }
    }

    /// <summary>
    /// The base constructor runs first and sets "odata"; this line then replaces it with the lookup
    /// type.
    /// </summary>
    public class LookupDataStore : ODataStore {
        public LookupDataStore() {
            Type = "xaf-lookup-store";
        }

        [JsonProperty(PropertyName = "mainStoreId")]
        public string MainStoreId { get; set; }

        /// <summary>
        /// Include forces the enum to be written even when it holds its default value.
        /// </summary>
        [JsonProperty(PropertyName = "dataSourcePropertyIsNullMode", DefaultValueHandling = DefaultValueHandling.Include)]
        public DataSourcePropertyIsNullMode DataSourcePropertyIsNullMode { get; set; }
        [JsonProperty(PropertyName = "dataSourcePropertyIsNullCriteria")]
        public string DataSourcePropertyIsNullCriteria { get; set; }
    }

    public class Field {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        [JsonProperty(PropertyName = "defaultValue")]
        public object DefaultValue { get; set; }
        [JsonProperty(PropertyName = "storeId")]
        public string StoreId { get; set; }
    }

    /// <summary>
    /// REST store in which each operation is configured separately; any operation that is not
    /// assigned stays null.
    /// </summary>
    public class RestStore : DataStore {
        public RestStore() {
            Type = "rest";
        }

        [JsonProperty(PropertyName = "load")]
        public RestStoreOperation Load { get; set; }
        [JsonProperty(PropertyName = "byKey")]
        public RestStoreOperation ByKey { get; set; }
        [JsonProperty(PropertyName = "insert")]
        public RestStoreOperation Insert { get; set; }
        [JsonProperty(PropertyName = "update")]
        public RestStoreOperation Update { get; set; }
        [JsonProperty(PropertyName = "remove")]
        public RestStoreOperation Remove { get; set; }
        [JsonProperty(PropertyName = "totalCount")]
        public RestStoreOperation TotalCount { get; set; }
    }

    /// <summary>
    /// One REST call: a url and a separate debug url, strings for data type, HTTP method and data
    /// expression, and Method callbacks for the request data and for processing the result.
    /// </summary>
    public class RestStoreOperation {
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }
        [JsonProperty(PropertyName = "debugUrl")]
        public string DebugUrl { get; set; }
        [JsonProperty(PropertyName = "dataType")]
        public string DataType { get; set; }
        [JsonProperty(PropertyName = "method")]
        public string Method { get; set; }
        [JsonProperty(PropertyName = "dataExpr")]
        public string DataExpr { get; set; }
        [JsonProperty(PropertyName = "getAjaxData")]
        public Method GetAjaxData { get; set; }
        [JsonProperty(PropertyName = "processResult")]
        public Method ProcessResult { get; set; }
    }
}
