/*
 * Reads manifest resources from assemblies as bytes or UTF-8 text, and maps a requested name to
 * the exact name stored in an assembly. The readers call FindResourceInAssembly first and then
 * read with the name it returns, which makes their lookups case-insensitive.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;

namespace DevExpress.ExpressApp.Mobile {
    public class MobileResourcesHttpHandlerHelper {
        public static byte[] ReadResourceFromCurrentAssembly(string resourceName) {
            return ReadResourceFromAssembly(resourceName, Assembly.GetExecutingAssembly());
        }
        /// <summary>
        /// Returns null when the assembly has no resource of that name, and readers treat null as
        /// not found.
        /// </summary>
        public static byte[] ReadResourceFromAssembly(string resourceName, Assembly assembly) {
            byte[] contents = null;
            using (Stream stream = assembly.GetManifestResourceStream(resourceName)) {
                if (stream != null) {
                    contents = new byte[stream.Length];
                    stream.Read(contents, 0, (int)stream.Length);
                }
            }
            return contents;
        }
        public static string ReadResourceStringFromCurrentAssembly(string resourceName) {
            byte[] contents = ReadResourceFromCurrentAssembly(resourceName);
            return contents == null ? null : Encoding.UTF8.GetString(contents);
        }
        public static string ReadResourceStringFromAssembly(string resourceName, Assembly assembly) {
            byte[] contents = ReadResourceFromAssembly(resourceName, assembly);
            return contents == null ? null : Encoding.UTF8.GetString(contents);
        }
        /// <summary>
        /// On a case-insensitive match the stored spelling is returned, so resources.static.app.js
        /// maps to Resources.Static.App.js when it is stored that way. With no match the input
        /// comes back unchanged, and the later read returns null.
        /// </summary>
        public static string FindResourceInAssembly(string path, Assembly assembly) {
            foreach (string resourceInAssembly in assembly.GetManifestResourceNames()) {
                if (String.Equals(path, resourceInAssembly, StringComparison.OrdinalIgnoreCase)) {
                    path = resourceInAssembly;
                    break;
                }
            }
            return path;
        }
    }
}
