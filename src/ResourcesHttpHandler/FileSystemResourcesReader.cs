using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;

namespace DevExpress.ExpressApp.Mobile.ResourcesHttpHandler {
    /// <summary>
    /// Reads static resources from a folder named by the XafMobileStaticFilesLocation app setting,
    /// relative to the web application root. Setup does nothing. Each call re-reads the setting and
    /// returns false when it is missing or empty. It then validates the mapped folder and serves a
    /// file only if the file exists under that folder.
    /// </summary>
    public class FileSystemResourcesReader : IMobileResourcesReader {
        public const string configFileResourcesDirectoryVariableName = "XafMobileStaticFilesLocation";
        public void Setup(IMobileApplicationHolder applicationHolder) {
        }
        public bool TryReadResource(string resourceName, out byte[] contents) {
            // The setting is read on every call, so a change to it applies to the next request.
            string additionalStaticDirectoryPath = System.Configuration.ConfigurationManager.AppSettings[configFileResourcesDirectoryVariableName];
            if (additionalStaticDirectoryPath != null && additionalStaticDirectoryPath.Length > 0) {
                string alteredResourceFileName = resourceName.Replace('/', Path.DirectorySeparatorChar);
                string mobileStaticFilesLocationDirectoryFullName = MobileStaticFilesLocationDirectoryPath(additionalStaticDirectoryPath);
                // Throws ConfigurationErrorsException for a misconfigured folder, not just
                // returning false.
                CheckAdditionalStaticDirectoryPathCorrectness(mobileStaticFilesLocationDirectoryFullName);

                string absoluteFileLocation = Path.Combine(mobileStaticFilesLocationDirectoryFullName, alteredResourceFileName);

                string[] locationCandidates = {
                        absoluteFileLocation
                };

                foreach (string locationCandidate in locationCandidates) {
                    FileInfo f = new FileInfo(locationCandidate);
                    // FileInfo.FullName resolves ".." segments, so a name that leads outside the
                    // mapped folder fails the prefix check.
                    if (f.Exists && (f.FullName.StartsWith(mobileStaticFilesLocationDirectoryFullName))) {
                        contents = File.ReadAllBytes(locationCandidate);
                        return true;
                    }
                }
            }
            contents = null;
            return false;
        }

        protected virtual string MobileStaticFilesLocationDirectoryPath(string relativeDirectoryPath) {
            return HostingEnvironment.MapPath("~/" + relativeDirectoryPath);
        }

        protected virtual string GetProjectRootPath() {
            string projectRootPath = HostingEnvironment.MapPath("~");
            return projectRootPath;
        }

        protected virtual void CheckAdditionalStaticDirectoryPathCorrectness(string additionalStaticDirectoryFullPath) {
            string projectRootPath = GetProjectRootPath();
            // Plain string equality, so only a path identical to MapPath("~") is rejected as the
            // root.
            if (projectRootPath == additionalStaticDirectoryFullPath) {
                throw new ConfigurationErrorsException("The root project directory cannot be specified via the XafMobileStaticFilesLocation option in the web.config file. Please choose any subdirectory.");
            }
            if (!System.IO.Directory.Exists(additionalStaticDirectoryFullPath)) {
                throw new ConfigurationErrorsException("The directory specified via the XafMobileStaticFilesLocation option in the web.config file doesn't exist.");
            }
        }
    }
}
