// Stand-in for the application framework: DevExpress.ExpressApp.IObjectSpace, only the members the module calls.
namespace DevExpress.ExpressApp {
	public interface IObjectSpace : IDisposable {
		object GetObjectByKey(Type objectType, object key);
		object FindObject(Type objectType, CriteriaOperator criteria);
		string GetKeyPropertyName(Type type);
		object GetObject(object obj);
		void CommitChanges();
		bool IsNewObject(object obj);
		object GetKeyValue(object obj);
		CriteriaOperator ParseCriteria(string criteria);
		bool IsModified { get; }
		event EventHandler Committed;
		event EventHandler<CancelEventArgs> Refreshing;
	}
}
