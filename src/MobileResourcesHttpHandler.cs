/*
 * Serves the mobile client's static files over HTTP. An address that ends in /Static or names another
 * version than the current one is redirected. Otherwise the path is stripped of its bundle and version
 * segments and offered to a chain of readers in order, and the first reader that returns bytes
 * wins. Bytes from the file system or modules readers, or from any path containing "modules", go
 * to the application for rewriting before being written with a content type derived from the path.
 * The application and the player version are created on first use and kept in fields, so they
 * outlive a single request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web;
using System.ServiceModel.Channels;
using System.Text.RegularExpressions;
using System.Web.Hosting;

namespace DevExpress.ExpressApp.Mobile {
    public class MobileResourcesHttpHandler<T> : IHttpHandler, IMobileApplicationHolder where T : MobileApplication {
        /// <summary>
        /// Runs once per closed generic type, before its first use, and sets the global value
        /// manager type to the open generic definition, so every handler type writes the same
        /// setting.
        /// </summary>
        static MobileResourcesHttpHandler() {
            DevExpress.Persistent.Base.ValueManager.ValueManagerType = typeof(DevExpress.ExpressApp.DataService.WcfInstanceContextValueManager<>);
        }
        /// <summary>
        /// Creates the application of type T with its parameterless constructor on first read, then
        /// runs Setup and CheckCompatibility once; later reads return the cached instance, which
        /// readers receive through Setup(this).
        /// </summary>
        public virtual MobileApplication MobileApplication { 
            get {
                lock (mobileApplicationLocker) {
                    if (mobileApplication == null) {
                        T application = Activator.CreateInstance<T>();
                        application.Setup();
                        application.CheckCompatibility();
                        mobileApplication = application;
                    }
                    return mobileApplication;
                }
            }
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.DXHelpExclude(true)]
        public bool NeedRedirect(string path, out string redirectPath) {
            redirectPath = null;
            if (path.EndsWith("/Static", StringComparison.InvariantCultureIgnoreCase)) {
                redirectPath = path + "/" + "17.2.4.0" + "/Index.html";
            }
            else {
                if (!path.Contains("17.2.4.0")) {
                    const string replacePattern = @"^/Static/\d+\.\d+\.\d+\.\d+/"; 
                    Regex regexHelper = new Regex(replacePattern, RegexOptions.IgnoreCase);
                    redirectPath = regexHelper.Replace(path, "/Static/" + "17.2.4.0" + "/");
                    if (redirectPath == path) {
                        redirectPath = null;
                    }
                }
            }
            return !String.IsNullOrEmpty(redirectPath);
        }
        private string playerVersionName = null;
        private T mobileApplication = null;
        private readonly object mobileApplicationLocker = new object();
        /// <summary>
        /// Only null triggers a new read, so an empty string from a failed match is cached as well.
        /// </summary>
        protected string GetPlayerVersion() {
            if (playerVersionName != null) {
                return playerVersionName;
            }
            playerVersionName = GetPlayerVersionFromResources();
            return playerVersionName;
        }
        /// <summary>
        /// Captures the digits and dots after " Version: '" in the first line of the embedded main
        /// config script, so a line containing Version: '1.2.3' yields 1.2.3; a line that does not
        /// match yields an empty string.
        /// </summary>
        protected string GetPlayerVersionFromResources() {
            string line = GetPlayerVersionLineFromResources();
            string versionExtractionPattern = @".* Version: '([0-9.]+)'.*";
            Regex regexHelper = new Regex(versionExtractionPattern, RegexOptions.IgnoreCase);
            Match m = regexHelper.Match(line);
            string version = "";
            if (m.Success && m.Groups.Count == 2) {
                version = m.Groups[1].Value;
            }
            return version;
        }
        /// <summary>
        /// Decodes the embedded main config script as UTF-8 and keeps only the text before the
        /// first Environment.NewLine, so the version must sit on that first line.
        /// </summary>
        protected string GetPlayerVersionLineFromResources() {
            string mainConfigResourceString = "DevExpress.ExpressApp.Mobile.Resources.Static.main.config.js";
            string configFile = MobileResourcesHttpHandlerHelper.ReadResourceStringFromCurrentAssembly(mainConfigResourceString);
            return configFile.Substring(0, configFile.IndexOf(Environment.NewLine));
        }
        private string RemoveBundlesVersionFromPath(string path) {
            return path.Replace("@" + GetPlayerVersion(), "");
        }
        private string RemoveVersionAndStartingSlash(string path) {
            if (path.StartsWith("/")) {
                path = path.Substring(1);
            }
            return path.Substring(path.IndexOf("17.2.4.0") + "17.2.4.0".Length + 1);
        }
        public void ProcessRequest(HttpContext context) {
            // The redirect check uses RawUrl, which keeps the query string, while the lookup below
            // uses Request.Path; both have trailing slashes trimmed.
            var requestPath = context.Request.RawUrl.TrimEnd('/');
            string redirectPath;
            if (NeedRedirect(requestPath, out redirectPath)) {
                // Passing false and then calling CompleteRequest ends the request without the
                // thread abort that Redirect(url) raises.
                context.Response.Redirect(redirectPath, false);
                context.ApplicationInstance.CompleteRequest();
                return;
            }
            string resourcePath = context.Request.Path.TrimEnd('/');
            resourcePath = ProcessPath(resourcePath);
            List<ResourcesHttpHandler.IMobileResourcesReader> mobileResourcesReadersList = new List<ResourcesHttpHandler.IMobileResourcesReader>();
            CreateMobileResourcesReaders(mobileResourcesReadersList);
            byte[] contents = null;
            bool isSuccessfullyFound = false;

            foreach (ResourcesHttpHandler.IMobileResourcesReader mobileResourcesReader in mobileResourcesReadersList) {
                // Each reader gets this handler as its application holder before use, because the
                // modules reader takes the module list from it.
                mobileResourcesReader.Setup(this);
                if (mobileResourcesReader.TryReadResource(resourcePath, out contents)) {
                    // Only the reader that found the bytes decides whether they are rewritten, and
                    // the loop stops at that first hit.
                    if(NeedToModifyMobileResource(mobileResourcesReader, resourcePath, contents)) {
                        contents = GetModifiedMobileResource(mobileResourcesReader, resourcePath, contents);
                    }
                    isSuccessfullyFound = true;
                    break;
                }
            }
            if (isSuccessfullyFound) {
                context.Response.BinaryWrite(contents);
                context.Response.ContentType = DataService.ContentTypeHelper.GetContentType(resourcePath);
                return;
            }
            // When no reader finds the path, the response is a 404 with no body, and subclasses
            // can change how the request ends by overriding CompleteRequestInCaseOf404.
            context.Response.StatusCode = 404;
            CompleteRequestInCaseOf404(context);
        }
        protected virtual string ProcessPath(string path) {
            path = RemoveBundlesVersionFromPath(path);
            path = RemoveVersionAndStartingSlash(path);
            return path;
        }
        /// <summary>
        /// Returns true for the file system and modules readers, and for any path containing
        /// "modules" whichever reader found it; otherwise embedded library files and downloads are
        /// returned as read.
        /// </summary>
        protected virtual bool NeedToModifyMobileResource(ResourcesHttpHandler.IMobileResourcesReader mobileResourcesReader, string resourcePath, byte[] contents) {
            return mobileResourcesReader is ResourcesHttpHandler.FileSystemResourcesReader || mobileResourcesReader is ResourcesHttpHandler.ModulesResourcesReader || resourcePath.Contains("modules");
        } 
        protected virtual byte[] GetModifiedMobileResource(ResourcesHttpHandler.IMobileResourcesReader mobileResourcesReader, string resourcePath, byte[] contents) {
            return MobileApplication.RaiseModifyMobileResource(resourcePath, contents);
        }
        /// <summary>
        /// The list order is the lookup order, so a file on disk takes precedence over an embedded
        /// resource of the same name; subclasses can add, drop or reorder readers here.
        /// </summary>
        protected virtual void CreateMobileResourcesReaders(List<ResourcesHttpHandler.IMobileResourcesReader> readersList) {
            readersList.Add(new ResourcesHttpHandler.FileSystemResourcesReader());
            readersList.Add(new ResourcesHttpHandler.XafMobileAssemblyResourcesReader());
            readersList.Add(new ResourcesHttpHandler.ModulesResourcesReader());
            readersList.Add(new ResourcesHttpHandler.FileDownloaderResourcesReader());
        }
        protected virtual void CompleteRequestInCaseOf404(HttpContext context){
            context.ApplicationInstance.CompleteRequest();
        }
        /// <summary>
        /// ASP.NET may keep one instance for many requests, so the cached application and player
        /// version are shared across them.
        /// </summary>
        public bool IsReusable {
            get {
                return true;
            }
        }
    }
}
