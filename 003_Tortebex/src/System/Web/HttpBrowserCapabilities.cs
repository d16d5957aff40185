using System;
using System.Web;

namespace System.Web
{
    /// <summary>
    /// Every member is a plain field or auto-property with no defaults, so all flags read false and
    /// strings read null until a caller sets them.
    /// </summary>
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
    }
}
