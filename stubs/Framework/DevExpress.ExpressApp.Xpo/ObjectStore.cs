// Stand-in for the application framework's persistence layer: the in-memory object store behind one connection string (committed business objects and their committed member values).
namespace DevExpress.ExpressApp.Xpo {
	internal class ObjectStore {
		/// <summary>
		/// Each connection string (null shares the empty-string key) gets its own in-memory store,
		/// kept in this static dictionary only while the process lives; XPO itself keeps committed
		/// data in its database.
		/// </summary>
		static readonly Dictionary<string, ObjectStore> stores = new Dictionary<string, ObjectStore>();
		readonly List<object> objects = new List<object>();
		readonly Dictionary<object, Dictionary<string, object>> committedValues = new Dictionary<object, Dictionary<string, object>>(ReferenceComparer.Instance);
		public static ObjectStore Get(string connectionString) {
			lock(stores) {
				if(!stores.TryGetValue(connectionString ?? string.Empty, out ObjectStore store)) {
					store = new ObjectStore();
					stores.Add(connectionString ?? string.Empty, store);
				}
				return store;
			}
		}
		public object SyncRoot { get { return objects; } }
		public bool Contains(object obj) {
			lock(SyncRoot) return obj != null && committedValues.ContainsKey(obj);
		}
		public List<object> GetObjects(Type type) {
			lock(SyncRoot) return objects.Where(type.IsInstanceOfType).ToList();
		}
		// Persistent members and association collections (as item arrays) are what commit stores and rollback restores.
		internal static IEnumerable<IMemberInfo> StoredMembers(object obj) {
			return XafTypesInfo.Instance.FindTypeInfo(obj.GetType()).Members.Where(m => m.IsPersistent || m.IsList && m.IsAssociation);
		}
		static Dictionary<string, object> ReadValues(object obj) {
			return StoredMembers(obj).ToDictionary(m => m.Name, m => m.IsList ? ((IEnumerable)m.GetValue(obj))?.Cast<object>().ToArray() : m.GetValue(obj));
		}
		public object GetCommittedValue(object obj, IMemberInfo member) {
			lock(SyncRoot) return committedValues.TryGetValue(obj, out Dictionary<string, object> values) && values.TryGetValue(member.Name, out object value) ? value : null;
		}
		public bool IsChanged(object obj) {
			lock(SyncRoot) {
				if(!committedValues.TryGetValue(obj, out Dictionary<string, object> committed)) return false;
				return ReadValues(obj).Any(pair => pair.Value is object[] items ? !items.SequenceEqual((object[])committed[pair.Key]) : !Equals(pair.Value, committed[pair.Key]));
			}
		}
		public void Restore(object obj) {
			lock(SyncRoot) {
				if(!committedValues.TryGetValue(obj, out Dictionary<string, object> committed)) return;
				foreach(IMemberInfo member in StoredMembers(obj)) {
					if(member.IsList) {
						IList list = (IList)member.GetValue(obj);
						list.Clear();
						foreach(object item in (object[])committed[member.Name]) list.Add(item);
					}
					else {
						member.SetValue(obj, committed[member.Name]);
					}
				}
			}
		}
		public void Commit(IEnumerable<object> added, IEnumerable<object> deleted, IEnumerable<object> changed) {
			lock(SyncRoot) {
				foreach(object obj in deleted) {
					objects.RemoveAll(o => ReferenceEquals(o, obj));
					committedValues.Remove(obj);
				}
				foreach(object obj in added) {
					objects.Add(obj);
					committedValues[obj] = ReadValues(obj);
				}
				foreach(object obj in changed.Where(committedValues.ContainsKey)) {
					committedValues[obj] = ReadValues(obj);
				}
			}
		}
		class ReferenceComparer : IEqualityComparer<object> {
			public static readonly ReferenceComparer Instance = new ReferenceComparer();
			bool IEqualityComparer<object>.Equals(object x, object y) { return ReferenceEquals(x, y); }
			public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
		}
	}
}
