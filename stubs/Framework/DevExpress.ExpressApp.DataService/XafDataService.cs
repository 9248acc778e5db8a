// Stand-in for the application framework: DevExpress.ExpressApp.DataService.XafDataService<T>, the OData data service over the object spaces of an application of type T.
using System.Reflection;
using System.Text;

namespace DevExpress.ExpressApp.DataService {
	// Per request: the application is created and set up (unless one is given), logged on (with the "Authorization: Basic"
	// credentials when its security needs logon parameters), and the data requests run on one of its object spaces; without
	// valid credentials data requests are refused with 401. Public methods marked [NonBindableAction] are service actions.
	public class XafDataService<T> : DataService<IObjectSpace>, IDataServiceQueryProvider, IDataServiceUpdateProvider2, IDataServiceActionProvider, IDisposable where T : XafApplication {
		T application;
		readonly bool ownsApplication;
		XpoMetadata metadata;
		IObjectSpace objectSpace;
		public XafDataService() {
			ownsApplication = true;
		}
		public XafDataService(T application) {
			this.application = application;
		}
		public T Application {
			get { return application ?? (application = CreateApplication()); }
		}
		public static T CreateApplication() {
			T result = Activator.CreateInstance<T>();
			result.Setup();
			return result;
		}
		bool NeedsLogon {
			get { return Application.Security != null && Application.Security.NeedLogonParameters; }
		}
		protected override void OnStartProcessingRequest(ProcessRequestArgs args) {
			base.OnStartProcessingRequest(args);
			string authorization = args.RequestHeaders["Authorization"];
			if(!NeedsLogon) {
				Application.Logon();
			}
			else if(!string.IsNullOrEmpty(authorization)) {
				Logon(authorization);
			}
		}
		void Logon(string authorization) {
			string userName = null, password = null;
			if(authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) {
				string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
				int colon = credentials.IndexOf(':');
				userName = colon < 0 ? credentials : credentials.Substring(0, colon);
				password = colon < 0 ? string.Empty : credentials.Substring(colon + 1);
			}
			var parameters = SecuritySystem.LogonParameters as AuthenticationStandardLogonParameters;
			if(userName == null || parameters == null) {
				throw new DataServiceException(401, "Unauthorized: Basic credentials are expected.");
			}
			parameters.UserName = userName;
			parameters.Password = password;
			try {
				Application.Logon();
			}
			catch(Exception e) {
				throw new DataServiceException(401, null, "Unauthorized: " + e.Message, null, e);
			}
		}
		protected override IObjectSpace CreateDataSource() {
			if(NeedsLogon && !Application.IsLoggedOn) {
				throw new DataServiceException(401, "Unauthorized: log on with Basic credentials.");
			}
			return objectSpace = Application.CreateObjectSpace();
		}
		public override object GetService(Type serviceType) {
			if(serviceType == typeof(IDataServiceMetadataProvider)) {
				return metadata ?? (metadata = new XpoMetadata(XafTypesInfo.Instance));
			}
			if(serviceType == typeof(IDataServiceQueryProvider) || serviceType == typeof(IDataServiceUpdateProvider2) || serviceType == typeof(IDataServiceActionProvider)) {
				return this;
			}
			return base.GetService(serviceType);
		}
		public virtual void Dispose() {
			objectSpace?.Dispose();
			objectSpace = null;
			if(ownsApplication && application != null) {
				application.Dispose();
				application = null;
			}
		}
		bool IDataServiceActionProvider.TryResolveServiceAction(string serviceActionName, out ServiceAction serviceAction) {
			MethodInfo method = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == serviceActionName && m.IsDefined(typeof(NonBindableActionAttribute), true));
			serviceAction = method == null ? null : new ServiceAction(serviceActionName, method);
			return serviceAction != null;
		}
		IQueryable IDataServiceQueryProvider.GetQueryRootForResourceSet(ResourceSet resourceSet) {
			return CurrentDataSource.GetObjects(resourceSet.ResourceType.InstanceType, null).Cast<object>().AsQueryable();
		}
		ResourceType IDataServiceQueryProvider.GetResourceType(object target) {
			return ((XpoMetadata)GetService(typeof(IDataServiceMetadataProvider))).GetResourceType(target.GetType());
		}
		static IMemberInfo FindMember(object target, string propertyName) {
			IMemberInfo member = XafTypesInfo.Instance.FindTypeInfo(target.GetType()).FindMember(propertyName);
			if(member == null) {
				throw new DataServiceException(400, "The type '" + target.GetType().FullName + "' has no member '" + propertyName + "'.");
			}
			return member;
		}
		object IUpdatable.CreateResource(string containerName, string fullTypeName) {
			ResourceType resourceType;
			if(!((IDataServiceMetadataProvider)GetService(typeof(IDataServiceMetadataProvider))).TryResolveResourceType(fullTypeName, out resourceType)) {
				throw new DataServiceException(400, "Unknown type '" + fullTypeName + "'.");
			}
			return CurrentDataSource.CreateObject(resourceType.InstanceType);
		}
		void IUpdatable.SetValue(object targetResource, string propertyName, object propertyValue) {
			FindMember(targetResource, propertyName).SetValue(targetResource, propertyValue);
		}
		object IUpdatable.GetValue(object targetResource, string propertyName) {
			return FindMember(targetResource, propertyName).GetValue(targetResource);
		}
		void IUpdatable.DeleteResource(object targetResource) {
			CurrentDataSource.Delete(targetResource);
		}
		void IUpdatable.SaveChanges() {
			CurrentDataSource.CommitChanges();
		}
	}
}
