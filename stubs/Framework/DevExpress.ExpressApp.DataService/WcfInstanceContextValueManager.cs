// Stand-in for the application framework: DevExpress.ExpressApp.DataService.WcfInstanceContextValueManager, a per-request value store: values live in the current WCF call's instance context, outside a WCF call per thread.
using System.ServiceModel;

namespace DevExpress.ExpressApp.DataService {
	public class WcfInstanceContextValueManager<T> : IValueManager<T> {
		[ThreadStatic]
		static Dictionary<string, object> threadValues;
		readonly string key;
		public WcfInstanceContextValueManager(string key) {
			this.key = key;
		}
		static Dictionary<string, object> Values {
			get {
				InstanceContext instanceContext = OperationContext.Current?.InstanceContext;
				if(instanceContext == null) {
					return threadValues ?? (threadValues = new Dictionary<string, object>());
				}
				Store store = instanceContext.Extensions.Find<Store>();
				if(store == null) {
					instanceContext.Extensions.Add(store = new Store());
				}
				return store.Values;
			}
		}
		public T Value {
			get {
				object value;
				return Values.TryGetValue(key, out value) ? (T)value : default(T);
			}
			set { Values[key] = value; }
		}
		class Store : IExtension<InstanceContext> {
			public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
			public void Attach(InstanceContext owner) { }
			public void Detach(InstanceContext owner) { }
		}
	}
}
