// Stand-in for the application framework: DevExpress.ExpressApp.Xpo.XPObjectSpace, only the members the module calls.
namespace DevExpress.ExpressApp.Xpo {
	public class XPObjectSpace : IObjectSpace {
		public virtual void Dispose() { }
		public object GetObjectByKey(Type objectType, object key) { throw new NotImplementedException("issue 4"); }
		public object FindObject(Type objectType, CriteriaOperator criteria) { throw new NotImplementedException("issue 4"); }
		public string GetKeyPropertyName(Type type) { throw new NotImplementedException("issue 4"); }
		public object GetObject(object obj) { throw new NotImplementedException("issue 4"); }
		public void CommitChanges() { throw new NotImplementedException("issue 4"); }
		public bool IsNewObject(object obj) { throw new NotImplementedException("issue 4"); }
		public object GetKeyValue(object obj) { throw new NotImplementedException("issue 4"); }
		public CriteriaOperator ParseCriteria(string criteria) { throw new NotImplementedException("issue 4"); }
		public bool IsModified { get; set; }
		public event EventHandler Committed;
		public event EventHandler<CancelEventArgs> Refreshing;
		private XPClassInfo FindRealXPClassInfo(Type type) { throw new NotImplementedException(); }
	}
}
