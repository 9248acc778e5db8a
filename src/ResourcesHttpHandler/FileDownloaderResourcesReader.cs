/*
 * Serves resource names by matching them against prefix-to-source mappings supplied by the
 * application, and Setup must run first to load those mappings. A mapping of "LocalSource" yields
 * "{ }" bytes. Any other mapping is tried first from a disk cache under ~/resourcescache, then
 * downloaded from the mapped base URL, and a successful download is written back to the cache.
 * Failed or disallowed downloads still report success with placeholder content. Both permission
 * flags are static, so one failure affects every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace DevExpress.ExpressApp.Mobile.ResourcesHttpHandler {
    public class FileDownloaderResourcesReader : IMobileResourcesReader {
        Dictionary<string, string> urls;
        public void Setup(IMobileApplicationHolder applicationHolder) {
            Setup(applicationHolder.MobileApplication);
        }
        public void Setup(MobileApplication mobileApplication) {
            urls = mobileApplication.RaiseCustomizeResourcesHandlerFileDownloaderMappings();
        }

        private static bool hasPermissionsToDownloadData = true;
        private static bool? hasPermissionsToSaveData = null;
        public bool TryReadResource(string resourceName, out byte[] contents) {
            string parsedResourceName = resourceName;
            // The first key in dictionary enumeration order that prefixes the name wins; false is
            // returned only when no key matches.
            foreach (string urlsStartWith in urls.Keys) {
                if (parsedResourceName.StartsWith(urlsStartWith)) {
                    if (urls[urlsStartWith] == "LocalSource") {
                        contents = Encoding.ASCII.GetBytes("{ }");
                        return true;
                    } else {
                        // A cached file that exists but is empty counts as a miss and is fetched
                        // again.
                        if (!TryReadResourceFromCache(resourceName, out contents)) {
                            if (hasPermissionsToDownloadData && HasPermissionsToWriteDataToCache()) {
                                // Replace removes every occurrence of the prefix, and each
                                // underscore becomes a slash. Example: prefix "lib_" and name
                                // "lib_js_app.js" give "js/app.js", appended to the mapped base.
                                string downloadPath = parsedResourceName.Replace(urlsStartWith, string.Empty);
                                downloadPath = downloadPath.Replace("_", "/");
                                downloadPath = urls[urlsStartWith] + downloadPath;
                                bool resourceFound = false;
                                try {
                                    contents = DownloadData(downloadPath);
                                    resourceFound = true;
                                } catch (SecurityException) {
                                    hasPermissionsToDownloadData = false;
                                    contents = CreateEmptyContent(urlsStartWith);
                                } catch {
                                    contents = CreateEmptyContent(urlsStartWith);
                                }
                                if (resourceFound) {
                                    SaveResourceToCache(resourceName, contents);
                                }
                                // Success is reported even when placeholder content was returned,
                                // so callers cannot tell a real resource from a placeholder.
                                return true;
                            } else {
                                contents = CreateEmptyContent(urlsStartWith);
                            }
                        }
                        return true;
                    }
                }
            }
            contents = null;
            return false;
        }
        private static byte[] CreateEmptyContent(string urlType) {
            // Localization modules get an empty JSON object, not zero bytes, so the client can
            // still parse them as JSON.
            if (urlType.StartsWith("modules/localization")) {
                return System.Text.Encoding.ASCII.GetBytes("{ }");
            } else {
                return new byte[0];
            }
        }
        protected virtual byte[] DownloadData(string url) {
            using (WebClient webClient = new WebClient()) {
                return webClient.DownloadData(url);
            }
        }

        protected virtual bool TryReadResourceFromCache(string resourceName, out byte[] contents) {
            contents = null;
            string fullPathInCache = GetFullPathInCache(resourceName);
            // The resolved path must stay under the cache directory, or the cache is neither read
            // nor written.
            if (!IsInCacheDirectory(fullPathInCache)) {
                return false;
            }
            FileInfo resourceFileInCache = new FileInfo(fullPathInCache);
            if (resourceFileInCache.Exists) {
                contents = File.ReadAllBytes(fullPathInCache);
                return contents.LongLength > 0;
            }
            return false;
        }

        protected virtual void SaveResourceToCache(string resourceName, byte[] contents) {
            string fullPathInCache = GetFullPathInCache(resourceName);
            if (!IsInCacheDirectory(fullPathInCache)) {
                return;
            }
            FileInfo resourceFileInCache = new FileInfo(fullPathInCache);
            string resourceFileDirectory = resourceFileInCache.DirectoryName;
            try {
                Directory.CreateDirectory(resourceFileDirectory);
                File.WriteAllBytes(fullPathInCache, contents);
            } catch (SecurityException) {
                hasPermissionsToSaveData = false;
            } catch (UnauthorizedAccessException) {
                hasPermissionsToSaveData = false;
            }
        }

        protected virtual string MobileCacheLocationDirectoryPath() {
            return HostingEnvironment.MapPath("~/resourcescache");
        }

        protected virtual string GetFullPathInCache(string fileName) {
            string cacheDirectory = MobileCacheLocationDirectoryPath();
            // After combining, forward slashes in the resource name become the platform separator
            // so that subfolders map to real directories.
            return Path.Combine(cacheDirectory, fileName).Replace('/', Path.DirectorySeparatorChar);
        }

        private bool IsInCacheDirectory(string fullPathInCache) {
            string cacheDirectory = MobileCacheLocationDirectoryPath();
            // An empty cache path falls back to the working directory. The trailing separator
            // keeps a sibling folder such as "resourcescache2" from matching "resourcescache".
            string cacheDirectoryFullPath = Path.GetFullPath(string.IsNullOrEmpty(cacheDirectory) ? "." : cacheDirectory);
            if (!cacheDirectoryFullPath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                cacheDirectoryFullPath += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments first. Example: "..\\web.config" resolves beside
            // the cache directory, not inside it, so the check fails.
            string resourceFullPath = Path.GetFullPath(fullPathInCache);
            return resourceFullPath.StartsWith(cacheDirectoryFullPath, StringComparison.OrdinalIgnoreCase);
        }

        private bool HasPermissionsToWriteDataToCache() {
            // Checked lazily once per process: the flag is set to true, then a failure to create
            // the directory turns it false for good.
            if (!hasPermissionsToSaveData.HasValue) {
                hasPermissionsToSaveData = true;
                try {
                    string mobileCacheLocation = MobileCacheLocationDirectoryPath();
                    if (!Directory.Exists(mobileCacheLocation)) {
                        Directory.CreateDirectory(mobileCacheLocation);
                    }
                } catch (SecurityException) {
                    hasPermissionsToSaveData = false;
                } catch (UnauthorizedAccessException) {
                    hasPermissionsToSaveData = false;
                }
            }
            return hasPermissionsToSaveData.Value;
        }
    }

}
