/*
 * Describes a client browser through settable properties and a case-insensitive table that maps
 * names to text. The indexer reads and writes that table separately from the typed properties.
 * IsBrowser compares the Browser property with a name, ignoring case.
 */
using System;
using System.Web;

namespace System.Web
{
    public class HttpBrowserCapabilities
    {
        public bool VBScript;
        public string Browser { get; set; }
        public string Version { get; set; }
        public string Type { get; set; }
        public bool Beta { get; set; }
        public string Id { get; set; }
        public string InputType { get; set; }
        public bool IsMobileDevice { get; set; }
        public bool JavaScript { get; set; }
        public bool Tables { get; set; }

        private readonly System.Collections.Generic.Dictionary<string, string> capabilities = new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A raw capability by name; null for one that was never set.
        /// </summary>
        public string this[string key]
        {
            // Because the table ignores case, "Cookies" and "cookies" reach the same entry.
            get { return capabilities.TryGetValue(key, out var value) ? value : null; }
            set { capabilities[key] = value; }
        }

        public bool IsBrowser(string browserName)
        {
            // A null Browser matches only a null name.
            return string.Equals(Browser, browserName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
