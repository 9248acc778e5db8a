// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.DataService<T>, the data service that answers OData v3 requests (verbose JSON) from the providers it gets through GetService.
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Data.Services {
	// Routes <service>/<set>[(key)][/<derived type>][/<navigation>[(key)]][/$count] and <service>/<service action>:
	// GET (with $filter, $orderby, $skip, $top, $expand, $inlinecount), POST creates, PUT/MERGE/PATCH update, DELETE deletes.
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
	[UriTemplateMatchBehavior]
	public class DataService<T> : IRequestHandler, IServiceProvider {
		const string VerboseJson = "application/json;odata=verbose;charset=utf-8";
		const string LightJson = "application/json;odata=minimalmetadata;streaming=true;charset=utf-8";
		IDataServiceHost host;
		T dataSource;
		bool dataSourceCreated;
		IDataServiceMetadataProvider metadata;
		IDataServiceQueryProvider query;
		IUpdatable updatable;

		protected T CurrentDataSource {
			get {
				if(!dataSourceCreated) {
					dataSource = CreateDataSource();
					dataSourceCreated = true;
				}
				return dataSource;
			}
		}
		protected virtual T CreateDataSource() {
			return Activator.CreateInstance<T>();
		}
		protected virtual void OnStartProcessingRequest(ProcessRequestArgs args) { }
		protected virtual void HandleException(HandleExceptionArgs args) { }
		public virtual object GetService(Type serviceType) {
			return null;
		}
		public void AttachHost(IDataServiceHost host) {
			this.host = host;
		}
		public Message ProcessRequestForMessage(Stream messageBody) {
			var wcfHost = new WcfDataServiceHost(messageBody);
			AttachHost(wcfHost);
			try {
				ProcessRequest();
			}
			finally {
				// One instance per call, which Mono's WCF never disposes.
				(this as IDisposable)?.Dispose();
			}
			return wcfHost.CreateReply();
		}
		public void ProcessRequest() {
			bool isAction = false;
			try {
				OnStartProcessingRequest(new ProcessRequestArgs(host.AbsoluteRequestUri, host.RequestHeaders));
				string method = host.RequestHttpMethod.ToUpperInvariant();
				string tunneled = host.RequestHeaders["X-HTTP-Method"];
				if(method == "POST" && !string.IsNullOrEmpty(tunneled)) {
					method = tunneled.ToUpperInvariant();
				}
				string servicePath = host.AbsoluteServiceUri.AbsolutePath.TrimEnd('/');
				string path = host.AbsoluteRequestUri.AbsolutePath;
				path = Uri.UnescapeDataString(path.Length > servicePath.Length ? path.Substring(servicePath.Length) : "").Trim('/');
				var actions = (IDataServiceActionProvider)GetService(typeof(IDataServiceActionProvider));
				ServiceAction action;
				// This stub dispatches only unbound actions named by a single path segment; the
				// library also invokes actions bound to an entity or an entity set.
				if(path.Length > 0 && path.IndexOfAny(new[] { '/', '(' }) < 0 && actions != null && actions.TryResolveServiceAction(path, out action)) {
					isAction = true;
					InvokeAction(action, method);
				}
				else {
					ProcessResourceRequest(method, path, HttpUtility.ParseQueryString(host.AbsoluteRequestUri.Query));
				}
			}
			catch(Exception e) {
				WriteError(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e, isAction);
			}
		}
		string ServiceRoot {
			get { return host.AbsoluteServiceUri.GetLeftPart(UriPartial.Path).TrimEnd('/'); }
		}
		void InvokeAction(ServiceAction action, string method) {
			if(method != "POST") {
				throw new DataServiceException(405, "The service action '" + action.Name + "' is called with POST.");
			}
			JObject body = ReadBody();
			object[] args = action.Method.GetParameters().Select(p => {
				JToken token = body[p.Name];
				return token == null || token.Type == JTokenType.Null ? null : token.ToObject(p.ParameterType);
			}).ToArray();
			object result;
			try {
				result = action.Method.Invoke(this, args);
			}
			catch(TargetInvocationException e) {
				throw e.InnerException as DataServiceException ?? new DataServiceException(500, null, e.InnerException.Message, null, e.InnerException);
			}
			if(action.Method.ReturnType == typeof(void)) {
				Write(204, null, null);
				return;
			}
			Write(200, new JObject {
				["odata.metadata"] = ServiceRoot + "/$metadata#Edm." + action.Method.ReturnType.Name,
				["value"] = JsonValue.ToJson(result)
			}, LightJson);
		}
		void ProcessResourceRequest(string method, string path, NameValueCollection options) {
			_ = CurrentDataSource; // created first: its creation may refuse the request
			metadata = (IDataServiceMetadataProvider)GetService(typeof(IDataServiceMetadataProvider));
			query = (IDataServiceQueryProvider)GetService(typeof(IDataServiceQueryProvider));
			updatable = (IUpdatable)GetService(typeof(IDataServiceUpdateProvider2));
			if(path.Length == 0) {
				Write(200, new JObject { ["d"] = new JObject { ["EntitySets"] = new JArray(metadata.ResourceSets.Select(s => s.Name)) } }, VerboseJson);
				return;
			}
			Target target = Resolve(path);
			switch(method) {
				case "GET":
					Get(target, options);
					break;
				case "POST":
					Create(target);
					break;
				// In this stub PUT does the same as MERGE and PATCH, so members the body leaves
				// out keep their values; the library calls IUpdatable.ResetResource first for PUT,
				// which returns omitted members to their defaults.
				case "PUT":
				case "MERGE":
				case "PATCH":
					if(target.IsCollection || target.Entity == null) {
						throw new DataServiceException(405, method + " is allowed on a single entity.");
					}
					Apply(target.Entity, query.GetResourceType(target.Entity), ReadBody());
					updatable.SaveChanges();
					Write(204, null, null);
					break;
				case "DELETE":
					if(target.IsCollection || target.Entity == null) {
						throw new DataServiceException(405, "DELETE is allowed on a single entity.");
					}
					updatable.DeleteResource(target.Entity);
					updatable.SaveChanges();
					Write(204, null, null);
					break;
				default:
					throw new DataServiceException(405, "The method '" + method + "' is not allowed.");
			}
		}
		class Target {
			public ResourceSet Set;
			public ResourceType Type;
			public IEnumerable<object> Items;
			public object Entity;
			public bool IsCollection;
			public bool IsNavigation;
			public bool IsCount;
		}
		static DataServiceException NotFound(string segment) {
			return new DataServiceException(404, "Resource not found for the segment '" + segment + "'.");
		}
		object GetValue(object target, string propertyName) {
			return updatable.GetValue(target, propertyName);
		}
		Target Resolve(string path) {
			var target = new Target();
			string[] segments = path.Split('/');
			for(int i = 0; i < segments.Length; i++) {
				string segment = segments[i], key = null;
				int paren = segment.IndexOf('(');
				if(paren > 0 && segment.EndsWith(")")) {
					key = segment.Substring(paren + 1, segment.Length - paren - 2);
					segment = segment.Substring(0, paren);
				}
				ResourceType castType;
				if(target.IsCount) {
					throw NotFound(segment);
				}
				if(i == 0) {
					ResourceSet set;
					if(!metadata.TryResolveResourceSet(segment, out set)) {
						throw NotFound(segment);
					}
					target.Set = set;
					target.Type = set.ResourceType;
					// From here on the set is a plain object sequence, so in this stub key lookup,
					// type casts, $filter, $orderby, $skip and $top all run in memory over every
					// object the query root returns; the library composes them into the provider's
					// IQueryable instead.
					target.Items = query.GetQueryRootForResourceSet(set).Cast<object>();
					target.IsCollection = true;
				}
				else if(segment == "$count" && target.IsCollection && key == null) {
					target.IsCount = true;
				}
				else if(target.IsCollection && metadata.TryResolveResourceType(segment, out castType) && target.Type.InstanceType.IsAssignableFrom(castType.InstanceType)) {
					Type type = castType.InstanceType;
					target.Type = castType;
					target.Items = target.Items.Where(o => type.IsInstanceOfType(o));
				}
				else if(!target.IsCollection && target.Entity != null) {
					ResourceProperty property = query.GetResourceType(target.Entity).FindProperty(segment);
					if(property == null || !property.IsNavigation) {
						throw NotFound(segment);
					}
					object value = GetValue(target.Entity, segment);
					target.Type = property.ResourceType;
					target.IsNavigation = true;
					target.IsCollection = (property.Kind & ResourcePropertyKind.ResourceSetReference) != 0;
					target.Items = target.IsCollection ? ((IEnumerable)value).Cast<object>() : null;
					target.Entity = target.IsCollection ? null : value;
				}
				else {
					throw NotFound(segment);
				}
				if(key != null) {
					if(!target.IsCollection) {
						throw NotFound(segments[i]);
					}
					object keyValue = QueryExpression.ParseLiteral(key);
					string keyName = target.Type.KeyProperty.Name;
					target.Entity = target.Items.FirstOrDefault(o => QueryExpression.AreEqual(GetValue(o, keyName), keyValue));
					if(target.Entity == null) {
						throw NotFound(segments[i]);
					}
					target.IsCollection = false;
				}
			}
			return target;
		}
		void Get(Target target, NameValueCollection options) {
			Dictionary<string, object> expand = ParseExpand(options["$expand"]);
			if(!target.IsCollection) {
				Write(200, new JObject { ["d"] = target.Entity == null ? JValue.CreateNull() : WriteEntity(target.Entity, expand) }, VerboseJson);
				return;
			}
			IEnumerable<object> items = target.Items;
			string filter = options["$filter"];
			if(!string.IsNullOrEmpty(filter)) {
				Func<object, object> predicate = QueryExpression.Parse(filter, GetValue);
				items = items.Where(o => QueryExpression.IsTrue(predicate(o)));
			}
			items = items.ToList();
			int count = items.Count();
			if(target.IsCount) {
				Write(200, count.ToString(), "text/plain;charset=utf-8");
				return;
			}
			string orderBy = options["$orderby"];
			if(!string.IsNullOrEmpty(orderBy)) {
				IComparer<object> comparer = Comparer<object>.Create(QueryExpression.Compare);
				IOrderedEnumerable<object> ordered = null;
				foreach(Tuple<Func<object, object>, bool> key in QueryExpression.ParseOrderBy(orderBy, GetValue)) {
					if(ordered == null) {
						ordered = key.Item2 ? items.OrderByDescending(key.Item1, comparer) : items.OrderBy(key.Item1, comparer);
					}
					else {
						ordered = key.Item2 ? ordered.ThenByDescending(key.Item1, comparer) : ordered.ThenBy(key.Item1, comparer);
					}
				}
				items = ordered;
			}
			if(!string.IsNullOrEmpty(options["$skip"])) {
				items = items.Skip(ParseCount(options["$skip"]));
			}
			if(!string.IsNullOrEmpty(options["$top"])) {
				items = items.Take(ParseCount(options["$top"]));
			}
			var d = new JObject { ["results"] = new JArray(items.Select(o => WriteEntity(o, expand))) };
			if(options["$inlinecount"] == "allpages") {
				d["__count"] = count.ToString();
			}
			Write(200, new JObject { ["d"] = d }, VerboseJson);
		}
		static int ParseCount(string value) {
			int result;
			if(!int.TryParse(value, out result) || result < 0) {
				throw new DataServiceException(400, "Invalid count '" + value + "'.");
			}
			return result;
		}
		// "A,B/C" -> { A: {}, B: { C: {} } }
		static Dictionary<string, object> ParseExpand(string expand) {
			var result = new Dictionary<string, object>();
			foreach(string path in (expand ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
				Dictionary<string, object> level = result;
				foreach(string name in path.Trim().Split('/')) {
					object next;
					if(!level.TryGetValue(name, out next)) {
						level[name] = next = new Dictionary<string, object>();
					}
					level = (Dictionary<string, object>)next;
				}
			}
			return result;
		}
		string EntityUri(object entity, ResourceType type) {
			ResourceType root = type;
			while(root.BaseType != null) {
				root = root.BaseType;
			}
			ResourceSet set = metadata.ResourceSets.FirstOrDefault(s => s.ResourceType == root) ?? metadata.ResourceSets.First(s => s.ResourceType == type);
			return ServiceRoot + "/" + set.Name + "(" + JsonValue.FormatKey(GetValue(entity, type.KeyProperty.Name)) + ")";
		}
		JObject WriteEntity(object entity, Dictionary<string, object> expand) {
			ResourceType type = query.GetResourceType(entity);
			string uri = EntityUri(entity, type);
			var json = new JObject { ["__metadata"] = new JObject { ["id"] = uri, ["uri"] = uri, ["type"] = type.FullName } };
			foreach(ResourceProperty property in type.Properties) {
				object inner;
				if(!property.IsNavigation) {
					json[property.Name] = JsonValue.ToJson(GetValue(entity, property.Name));
				}
				else if(expand == null || !expand.TryGetValue(property.Name, out inner)) {
					json[property.Name] = new JObject { ["__deferred"] = new JObject { ["uri"] = uri + "/" + property.Name } };
				}
				else {
					object value = GetValue(entity, property.Name);
					var innerExpand = (Dictionary<string, object>)inner;
					if((property.Kind & ResourcePropertyKind.ResourceSetReference) != 0) {
						json[property.Name] = new JObject { ["results"] = new JArray(((IEnumerable)value).Cast<object>().Select(o => WriteEntity(o, innerExpand))) };
					}
					else {
						json[property.Name] = value == null ? JValue.CreateNull() : WriteEntity(value, innerExpand);
					}
				}
			}
			return json;
		}
		void Create(Target target) {
			if(!target.IsCollection || target.IsNavigation || target.IsCount) {
				throw new DataServiceException(405, "POST is allowed on an entity set.");
			}
			JObject body = ReadBody();
			ResourceType type = target.Type;
			string typeName = (string)body["__metadata"]?["type"];
			if(typeName != null && !metadata.TryResolveResourceType(typeName, out type)) {
				throw new DataServiceException(400, "Unknown type '" + typeName + "'.");
			}
			object entity = updatable.CreateResource(target.Set.Name, type.FullName);
			Apply(entity, type, body);
			updatable.SaveChanges();
			host.ResponseHeaders["Location"] = EntityUri(entity, type);
			Write(201, new JObject { ["d"] = WriteEntity(entity, null) }, VerboseJson);
		}
		// Sets the served members the body names (others, such as "__metadata" or members the type does not serve, are passed
		// over); a key is kept, a reference is given as { "__metadata": { "uri": ... } } or null.
		void Apply(object entity, ResourceType type, JObject body) {
			foreach(JProperty property in body.Properties()) {
				ResourceProperty resourceProperty = type.FindProperty(property.Name);
				if(resourceProperty == null || (resourceProperty.Kind & (ResourcePropertyKind.Key | ResourcePropertyKind.ResourceSetReference)) != 0) {
					continue;
				}
				object value;
				if(resourceProperty.IsNavigation) {
					string uri = property.Value.Type == JTokenType.Null ? null : (string)property.Value["__metadata"]?["uri"];
					value = uri == null ? null : ResolveEntity(uri);
				}
				else {
					value = JsonValue.FromJson(property.Value, resourceProperty.Type);
				}
				updatable.SetValue(entity, resourceProperty.Name, value);
			}
		}
		object ResolveEntity(string uri) {
			string root = ServiceRoot + "/";
			Target target = Resolve(Uri.UnescapeDataString(uri.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? uri.Substring(root.Length) : uri));
			if(target.IsCollection) {
				throw NotFound(uri);
			}
			return target.Entity;
		}
		JObject ReadBody() {
			string text = new StreamReader(host.RequestStream, Encoding.UTF8).ReadToEnd();
			if(string.IsNullOrWhiteSpace(text)) {
				return new JObject();
			}
			try {
				return JsonConvert.DeserializeObject<JObject>(text, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
			}
			catch(JsonException e) {
				throw new DataServiceException(400, null, "The request body is not a JSON object: " + e.Message, null, e);
			}
		}
		void WriteError(Exception exception, bool isAction) {
			var args = new HandleExceptionArgs(exception);
			try {
				HandleException(args);
			}
			catch(Exception handlerException) {
				args.Exception = handlerException;
			}
			// This stub sends the message of any exception as is, including exceptions that are
			// not a DataServiceException (status 500); the library sends a generic message for
			// those unless verbose errors are turned on.
			var error = args.Exception as DataServiceException;
			var body = new JObject {
				["code"] = error?.ErrorCode ?? string.Empty,
				["message"] = new JObject { ["lang"] = error?.MessageLanguage ?? "en-US", ["value"] = args.Exception.Message }
			};
			foreach(ODataInstanceAnnotation annotation in args.InstanceAnnotations) {
				var primitive = annotation.Value as ODataPrimitiveValue;
				body[annotation.Name] = primitive != null ? JsonValue.ToJson(primitive.Value) : new JValue(Convert.ToString(annotation.Value));
			}
			Write(error?.StatusCode ?? 500, new JObject { [isAction ? "odata.error" : "error"] = body }, isAction ? LightJson : VerboseJson);
		}
		void Write(int statusCode, object content, string contentType) {
			host.ResponseStatusCode = statusCode;
			if(content == null) {
				return;
			}
			host.ResponseHeaders["Content-Type"] = contentType;
			host.ResponseHeaders["DataServiceVersion"] = contentType == LightJson ? "3.0;" : "2.0;";
			string text = content is JToken ? ((JToken)content).ToString(Formatting.None) : content.ToString();
			byte[] bytes = new UTF8Encoding(false).GetBytes(text);
			host.ResponseStream.Write(bytes, 0, bytes.Length);
		}
	}
}
