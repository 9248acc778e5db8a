/*
 * Serves the mobile client's metadata endpoints: the application config JSON, theme CSS, a
 * PhoneGap config.xml, the PhoneGap template archive and the tracer log. Requests that need model
 * data create a fresh application of type T through CreateApplication and build the result inside
 * a using block. Each result is written into a MemoryStream before the application is disposed.
 * Content types and download headers are set only when a WCF WebOperationContext exists, so the
 * methods also run outside a web request. Templates come from resources embedded in the assembly.
 */
namespace DevExpress.ExpressApp.Mobile.Services {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security;
    using System.ServiceModel.Activation;
    using System.ServiceModel.Web;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;
    using global::DevExpress.ExpressApp;
    using global::DevExpress.ExpressApp.Mobile.Templates;
    using global::DevExpress.ExpressApp.DataService;
    using global::DevExpress.Persistent.Base.Tracing;
    using ICSharpCode.SharpZipLib.Zip;
    using Newtonsoft.Json.Linq;

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class MobileMetadataService<T> : IMobileMetadataService where T : MobileApplication {
        public MobileMetadataService() {
        }
        /// <summary>
        /// Inserts each plugin string just before the first &lt;/widget&gt; tag, so plugins keep
        /// their list order: with plugins A then B the template ends with A, newline, B, newline,
        /// &lt;/widget&gt;. The template must contain &lt;/widget&gt;; otherwise IndexOf yields -1
        /// and Insert throws.
        /// </summary>
        internal string UpdatePhoneGapPluginsInConfig(string configTemplate, MobileApplication application) {
            foreach(var plugin in application.AdditionalPhoneGapPlugins) {
            	configTemplate = configTemplate.Insert(configTemplate.IndexOf("</widget>"), plugin + Environment.NewLine);
            }
            return configTemplate;
        }
        private byte[] GetPhoneGapZipTemplate() {
            return MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.PhoneGap.template.zip");
        }
        private string GetPhoneGapConfigTemplate() {
            return System.Text.Encoding.UTF8.GetString(MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.PhoneGap.config-template.xml"));
        }
        [SecurityCritical]
        private string GetTheme(bool phonegap) {
            string pureAppConfigTemplate = MobileModelBuilder.GetAppConfigTemplate();
	        // The JObject indexer returns null when the template has no theme key, and an empty
	        // object is then passed to ThemeBuilder instead. A theme value that is not an object
	        // makes the cast throw.
	        JObject appConfig = ( JObject ) JObject.Parse( pureAppConfigTemplate )[ "theme" ] ?? new JObject();
	        return ThemeBuilder.GetTheme(appConfig, phonegap);
        }
        protected virtual T CreateApplication() {
            return XafDataService<T>.CreateApplication();
        }
        /// <summary>
        /// The StreamWriter is flushed but not disposed, because disposing it would close the
        /// MemoryStream being returned. Rewinding lets the caller read from the start.
        /// </summary>
        private MemoryStream GetStream(string content) {
            MemoryStream result = new MemoryStream();
            var sw = new StreamWriter(result);
            sw.Write(content);
            sw.Flush();
            result.Position = 0;
            return result;
        }
        public virtual Stream AppConfig(string dataServiceUrl) {
            try {
                string json;
                // The client model is serialized to a string while the application is alive, so
                // the returned stream does not depend on the application after it is disposed.
                using(var mobileApplication = CreateApplication()) {
                    json = JsonSerializationHelper.Serialize(mobileApplication.GetClientApplicationModel(dataServiceUrl));
	                if( WebOperationContext.Current != null ) {
	                	WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
	                }
	                return GetStream(json);
                }
            }
            catch( Exception e ) {
                // Any failure, including one inside CreateApplication, is logged and turned into
                // an HTTP 500 fault whose body carries the exception message. PhoneGapConfig and
                // PhoneGapZip instead rethrow the original exception.
                string message = "Cannot build a mobile application due to the following error: " + e.Message;
                Tracer.LogError( e );
                throw new WebFaultException<string>( message, HttpStatusCode.InternalServerError );
            }
        }
        public string Log() {
            return Tracer.GetLastEntriesAsString();
        }
        [SecurityCritical]
        public Stream Theme() {
            var retVal = GetTheme(false);
            if(WebOperationContext.Current != null) {
				WebOperationContext.Current.OutgoingResponse.ContentType = "text/css";
			}
            return GetStream(retVal);
        }
        [SecurityCritical]
        public Stream PhoneGapConfig(string dataServiceUrl) {
            try {
                var result = new MemoryStream();
                using (var mobileApplication = CreateApplication()) {
                	string json = JsonSerializationHelper.Serialize(mobileApplication.GetClientApplicationModel(dataServiceUrl));
	                JObject appConfig = JObject.Parse(json);
	                // The parsed model goes through PrepareJson before PrepareConfigXml uses it
	                // together with the template.
	                PhoneGapUtils.PrepareJson(appConfig);
	                
	                string pureConfigTemplate = GetPhoneGapConfigTemplate();
	                // Plugins are inserted as raw text before parsing, so each
	                // AdditionalPhoneGapPlugins entry must be well-formed XML or XDocument.Load
	                // throws.
	                pureConfigTemplate = UpdatePhoneGapPluginsInConfig(pureConfigTemplate, mobileApplication); 
	                XDocument configTemplate = XDocument.Load(new StringReader(pureConfigTemplate));
	                HashSet<string> hashPluginNames = new HashSet<string>();
	                PhoneGapUtils.PrepareConfigXml(configTemplate, appConfig, hashPluginNames.ToList());
	                // Whatever document the customization call returns is the one that gets saved.
	                configTemplate = mobileApplication.RaiseCustomizePhoneGapConfig(configTemplate);
	                configTemplate.Save(result);
	                result.Flush();
	                if (WebOperationContext.Current != null) {
	                    WebOperationContext.Current.OutgoingResponse.ContentType = "application/xml";
	                    WebOperationContext.Current.OutgoingResponse.Headers.Add("content-disposition", $"attachment; filename=\"config.xml\"");
	                }
	                // Rewinding after Save lets the caller read config.xml from its first byte.
	                result.Position = 0;
                }
                return result;
            }
            catch(Exception ex) {
                Tracer.LogError(ex);
                throw;
            }
        }
        
        [SecurityCritical]
        public Stream PhoneGapZip(string dataServiceUrl) {// dataServiceUrl may be null (see the IMobileMetadataService interface declaration)
            try {
                dataServiceUrl = dataServiceUrl ?? "";
                var result = new MemoryStream();
                var pureZip = GetPhoneGapZipTemplate();
                // The embedded archive bytes are copied unchanged into a new stream, which is
                // rewound below before it is returned.
                result.Write(pureZip, 0, pureZip.Length);
                
                if (WebOperationContext.Current != null) {
                    WebOperationContext.Current.OutgoingResponse.ContentType = "application/zip";
                    WebOperationContext.Current.OutgoingResponse.Headers.Add("content-disposition", $"attachment; filename=\"template.zip\"");
                }
                result.Position = 0;
                return result;
            }
            catch(Exception ex) {
                Tracer.LogError(ex);
                throw;
            }
        }
        protected string GetPlayerVersionFromZipFile(ZipFile zipFile) {
            string version = "";
            var iter = zipFile.GetEnumerator();
            while (iter.MoveNext()) {
                var entry = iter.Current as ZipEntry;
                if (entry.Name.Contains("bundles@")) {
                    string input = entry.Name;
                    string pattern = @".*@([0-9.]+).*";
                    Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                    Match match = regex.Match(input);
                    if (!match.Success || match.Groups.Count != 2) {
                        break;
                    }
                    version = match.Groups[1].Value;
                    break;
                }
            }
            return version;
        }
   }
}
