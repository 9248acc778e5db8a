/*
 * WCF service contract that serves app configuration, a PhoneGap zip package and config, a log
 * string and a theme.
 */
using System.IO;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace DevExpress.ExpressApp.Mobile.Services {
    [ServiceContract]
    public interface IMobileMetadataService {
        /// <summary>
        /// WebGet maps each operation to an HTTP GET, so dataServiceUrl arrives as a query string
        /// value.
        /// </summary>
        [OperationContract, WebGet]
        Stream AppConfig(string dataServiceUrl);

        [OperationContract, WebGet, SecurityCritical]
        Stream PhoneGapZip(string dataServiceUrl);

        [OperationContract, WebGet, SecurityCritical]
        Stream PhoneGapConfig(string dataServiceUrl);

        [OperationContract, WebGet]
        string Log();

        [OperationContract, WebGet, SecurityCritical]
        Stream Theme();
    }
}
