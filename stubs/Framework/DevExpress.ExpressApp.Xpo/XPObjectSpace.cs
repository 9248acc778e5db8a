// Stand-in for the application framework: DevExpress.ExpressApp.Xpo.XPObjectSpace, a unit of work over the in-memory object store: objects are shared instances; new and deleted objects and edits stay in this space until CommitChanges.
using System.Globalization;
namespace DevExpress.ExpressApp.Xpo {
	public class XPObjectSpace : IObjectSpace {
		readonly ObjectStore store;
		readonly List<object> newObjects = new List<object>();
		readonly List<object> deletedObjects = new List<object>();
		// Committed objects this space handed out: the ones IsModified, CommitChanges and Rollback look at.
		readonly List<object> touchedObjects = new List<object>();
		internal XPObjectSpace(ObjectStore store) {
			this.store = store;
		}
		// Objects are shared instances: edits this space did not commit are dropped with it.
		public virtual void Dispose() { Rollback(); }
		static ITypeInfo TypeInfo(Type type) { return XafTypesInfo.Instance.FindTypeInfo(type); }
		static bool Contains(List<object> list, object obj) { return list.Any(o => ReferenceEquals(o, obj)); }
		object Touch(object obj) {
			if(obj != null && store.Contains(obj) && !Contains(touchedObjects, obj)) touchedObjects.Add(obj);
			return obj;
		}
		// An object of a persistent class is stored by the next commit; others are only created.
		public object CreateObject(Type type) {
			object result = Activator.CreateInstance(type, true);
			if(TypeInfo(type).IsPersistent) newObjects.Add(result);
			return result;
		}
		public T CreateObject<T>() { return (T)CreateObject(typeof(T)); }
		// Committed objects of the type (and its descendants) not deleted here, then this space's new ones, that fit the criteria.
		public IList GetObjects(Type type, CriteriaOperator criteria = null) {
			ExpressionEvaluatorCore evaluator = new ExpressionEvaluatorCore(true);
			List<object> result = store.GetObjects(type).Where(o => !Contains(deletedObjects, o)).Concat(newObjects.Where(type.IsInstanceOfType))
				.Where(o => evaluator.Fit(o, criteria)).ToList();
			result.ForEach(o => Touch(o));
			return result;
		}
		public object FindObject(Type objectType, CriteriaOperator criteria) {
			return GetObjects(objectType, criteria).Cast<object>().FirstOrDefault();
		}
		// The key is first converted to the key member's type (e.g. the text of a Guid or of a number); a key that does not convert finds nothing.
		public object GetObjectByKey(Type objectType, object key) {
			IMemberInfo keyMember = TypeInfo(objectType).KeyMember;
			if(keyMember == null || key == null) return null;
			if(!keyMember.MemberType.IsInstanceOfType(key)) {
				try {
					key = key is string ? TypeDescriptor.GetConverter(keyMember.MemberType).ConvertFromInvariantString((string)key) : Convert.ChangeType(key, keyMember.MemberType, CultureInfo.InvariantCulture);
				}
				catch(Exception) {
					return null;
				}
			}
			return FindObject(objectType, new BinaryOperator(keyMember.Name, key));
		}
		public string GetKeyPropertyName(Type type) { return TypeInfo(type).KeyMember?.Name; }
		public object GetKeyValue(object obj) { return obj == null ? null : TypeInfo(obj.GetType()).KeyMember?.GetValue(obj); }
		// The same object in this space: a committed or own new object, or the committed object with its key; objects of classes that are not persistent stay as they are.
		public object GetObject(object obj) {
			if(obj == null || !TypeInfo(obj.GetType()).IsPersistent || Contains(newObjects, obj)) return obj;
			if(store.Contains(obj)) return Touch(obj);
			return GetObjectByKey(obj.GetType(), GetKeyValue(obj));
		}
		public bool IsNewObject(object obj) {
			return obj != null && TypeInfo(obj.GetType()).IsPersistent && !store.Contains(obj);
		}
		public bool IsModified {
			get { return newObjects.Count > 0 || deletedObjects.Count > 0 || touchedObjects.Any(store.IsChanged); }
		}
		public void Delete(object obj) {
			if(Contains(newObjects, obj)) newObjects.Remove(obj);
			else if(store.Contains(obj) && !Contains(deletedObjects, obj)) deletedObjects.Add(obj);
		}
		public void CommitChanges() {
			lock(store.SyncRoot) {
				List<object> changed = new List<object>(touchedObjects);
				KeepAssociations(changed);
				// The objects about to be saved check themselves first (OnSaving may throw, e.g. a ValidationException).
				foreach(BaseObject obj in newObjects.Concat(changed.Where(store.IsChanged)).OfType<BaseObject>().ToList()) obj.OnSaving();
				store.Commit(newObjects, deletedObjects, changed);
				touchedObjects.AddRange(newObjects);
				touchedObjects.RemoveAll(o => Contains(deletedObjects, o));
				newObjects.Clear();
				deletedObjects.Clear();
			}
			Committed?.Invoke(this, EventArgs.Empty);
		}
		// Both sides of an association are kept: an item added to (removed from) an association collection gets its
		// reference set (cleared); then a changed reference moves the object from its old owner's collection to the new one's.
		void KeepAssociations(List<object> changed) {
			List<object> scope = store.GetObjects(typeof(object)).Concat(newObjects).Where(o => !Contains(deletedObjects, o)).ToList();
			foreach(object owner in scope) {
				foreach(IMemberInfo collection in TypeInfo(owner.GetType()).Members.Where(m => m.IsList && m.IsAssociation && m.AssociatedMemberInfo != null)) {
					IMemberInfo reference = collection.AssociatedMemberInfo;
					List<object> items = ((IEnumerable)collection.GetValue(owner)).Cast<object>().ToList();
					List<object> committed = ((object[])store.GetCommittedValue(owner, collection) ?? new object[0]).ToList();
					foreach(object item in items.Where(i => !Contains(committed, i) && !ReferenceEquals(reference.GetValue(i), owner))) {
						reference.SetValue(item, owner);
						changed.Add(item);
					}
					foreach(object item in committed.Where(i => !Contains(items, i) && ReferenceEquals(reference.GetValue(i), owner))) {
						reference.SetValue(item, null);
						changed.Add(item);
					}
				}
			}
			foreach(object item in scope.Concat(deletedObjects)) {
				foreach(IMemberInfo reference in TypeInfo(item.GetType()).Members.Where(m => !m.IsList && m.IsPersistent && m.MemberTypeInfo.IsPersistent)) {
					object oldOwner = store.GetCommittedValue(item, reference);
					object newOwner = Contains(deletedObjects, item) ? null : reference.GetValue(item);
					if(ReferenceEquals(oldOwner, newOwner)) continue;
					IList oldItems = CollectionOf(reference, oldOwner);
					if(oldItems != null && Contains(oldItems.Cast<object>().ToList(), item)) {
						oldItems.Remove(item);
						changed.Add(oldOwner);
					}
					IList newItems = CollectionOf(reference, newOwner);
					if(newItems != null && !Contains(newItems.Cast<object>().ToList(), item)) {
						newItems.Add(item);
						changed.Add(newOwner);
					}
				}
			}
		}
		static IList CollectionOf(IMemberInfo reference, object owner) {
			IMemberInfo collection = owner == null ? null : TypeInfo(owner.GetType()).Members
				.FirstOrDefault(m => m.IsList && m.IsAssociation && m.AssociatedMemberInfo != null && m.AssociatedMemberInfo.Name == reference.Name
					&& m.ListElementTypeInfo.Type.IsAssignableFrom(reference.Owner.Type));
			return collection?.GetValue(owner) as IList;
		}
		// Edits of the handed-out objects go back to their committed values; new objects and deletions are dropped.
		public void Rollback() {
			touchedObjects.ForEach(store.Restore);
			newObjects.Clear();
			deletedObjects.Clear();
		}
		public CriteriaOperator ParseCriteria(string criteria) { return CriteriaOperator.Parse(criteria); }
		public event EventHandler Committed;
		public event EventHandler<CancelEventArgs> Refreshing;
		XPClassInfo FindRealXPClassInfo(Type type) { return new XPClassInfo(type); }
	}
}
