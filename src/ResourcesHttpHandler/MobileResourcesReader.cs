/*
 * Holds two resource readers for the mobile handler. One searches the embedded resources of each
 * application module that exposes a mobile resources folder. The other reads the mobile library's
 * own embedded static files. Both turn a slash path into a dotted manifest name, fix its case
 * against the assembly's resource list, and report success only when bytes come back.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DevExpress.ExpressApp.Mobile.ResourcesHttpHandler {
    public class ModulesResourcesReader : IMobileResourcesReader {
        /// <summary>
        /// Must run before TryReadResource, which takes the module list from the stored
        /// application.
        /// </summary>
        public void Setup(IMobileApplicationHolder applicationHolder) {
            mobileApplication = applicationHolder.MobileApplication;
        }
        private MobileApplication mobileApplication;
        public bool TryReadResource(string resourceName, out byte[] contents) {
            // Modules are tried in the application's order, and the first one holding the resource
            // wins.
            foreach (ModuleBase module in mobileApplication.Modules) {
                IMobileResourcesHolder mobileResourcesHolder = module as IMobileResourcesHolder;
                if (mobileResourcesHolder != null) {
                    // A double slash in the folder becomes a single dot here, and the remaining
                    // single slashes become dots below.
                    string mobileResourcesPath = mobileResourcesHolder.GetMobileResourcesRelativePath().Replace("//", ".");
                    Assembly containingAssembly = module.GetType().Assembly;
                    string assemblyName = GetAssemblyName(containingAssembly);
                    // For folder Mobile/Static, request js/app.js and assembly My.Module.v17.2,
                    // the name is My.Module.Mobile.Static.js.app.js.
                    string path = String.Format("{0}.{1}.{2}", assemblyName, PathInResources(mobileResourcesPath), PathInResources(resourceName));
                    path = MobileResourcesHttpHandlerHelper.FindResourceInAssembly(path, containingAssembly);
                    contents = MobileResourcesHttpHandlerHelper.ReadResourceFromAssembly(path, containingAssembly);
                    if (contents != null) {
                        return true;
                    }
                }
            }
            contents = null;
            return false;
        }
        public string GetAssemblyName(Assembly assembly) {
            string name = assembly.GetName().Name;
            string assemblyNameRegexPattern = @"(\d+\.\d+)\..*";
            Regex regexHelper = new Regex(assemblyNameRegexPattern, RegexOptions.IgnoreCase);
            string version = "17.2.4.0";
            Match m = regexHelper.Match(version);
            string releaseVersion = "";
            if (m.Success && m.Groups.Count == 2) {
                releaseVersion = m.Groups[1].Value;
            }
            releaseVersion = ".v" + releaseVersion;
            return name.Replace(releaseVersion,"");
        }
        private string PathInResources(string path) {
	        return path.Replace("/", ".");
        }
    }


    public class XafMobileAssemblyResourcesReader : IMobileResourcesReader {
        public const string ResourcesPrefix = "DevExpress.ExpressApp.Mobile.Resources.Static.";
        public void Setup(IMobileApplicationHolder applicationHolder) {
        }
        /// <summary>
        /// Needs no setup. The dotted path is prefixed with ResourcesPrefix, so js/app.js becomes
        /// DevExpress.ExpressApp.Mobile.Resources.Static.js.app.js before the case fix and read.
        /// </summary>
        public bool TryReadResource(string resourceName, out byte[] contents) {
            string path = CalculateResourceName(resourceName);
            string pathInResources = MobileResourcesHttpHandlerHelper.FindResourceInAssembly(path, Assembly.GetExecutingAssembly());
            contents = MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly(pathInResources);
            return contents != null;
        }
        public string CalculateResourceName(string path) {
            path = ResourcesPrefix + path.Replace("/", ".");
            return path;
        }
    }
}
