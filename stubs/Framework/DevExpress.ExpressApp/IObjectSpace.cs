// Stand-in for the application framework: DevExpress.ExpressApp.IObjectSpace, reads and writes business objects as a unit of work.
namespace DevExpress.ExpressApp {
	public interface IObjectSpace : IDisposable {
		object CreateObject(Type type);
		T CreateObject<T>();
		IList GetObjects(Type type, CriteriaOperator criteria = null);
		object GetObjectByKey(Type objectType, object key);
		object FindObject(Type objectType, CriteriaOperator criteria);
		string GetKeyPropertyName(Type type);
		object GetObject(object obj);
		void Delete(object obj);
		void CommitChanges();
		void Rollback();
		bool IsNewObject(object obj);
		object GetKeyValue(object obj);
		CriteriaOperator ParseCriteria(string criteria);
		bool IsModified { get; }
		event EventHandler Committed;
		event EventHandler<CancelEventArgs> Refreshing;
	}
}
