using System.Collections.Specialized;
using System.Security.Permissions;


namespace System.Web
{
    /// <summary>
    /// Cookies and Headers start null, and Write discards its argument, so no output is produced.
    /// </summary>
    public class HttpResponse
    {
        public HttpCookieCollection Cookies { get; set; }
        public int Expires { get; set; }
        
        //
        // Summary:
        //     Gets the collection of HTTP headers.
        //
        // Return Result:
        //     A collection of HTTP headers.
        public NameValueCollection Headers { get; set; }
        
        public string Status { get; set; }

        /// <summary>
        /// Discards its argument.
        /// </summary>
        public void Write(object s)
        {

        }
    }
}
