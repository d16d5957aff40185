using System.Collections.Specialized;
using System.IO;
using System.Security.Permissions;


namespace System.Web
{
    /// <summary>
    /// Cookies and Headers start null, and Write discards its argument, so no output is produced.
    /// </summary>
    public class HttpResponse
    {
        public HttpResponse()
        {
        }

        /// <summary>
        /// Like Write, takes no output: the writer is not kept.
        /// </summary>
        public HttpResponse(TextWriter writer)
        {
        }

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

        public void Write(char[] buffer, int index, int count)
        {
        }

        /// <summary>
        /// There is no buffered output to clear, close or end, and no request to redirect, so
        /// these do nothing.
        /// </summary>
        public void Clear()
        {
        }

        public void Close()
        {
        }

        public void End()
        {
        }

        public void Redirect(string url)
        {
        }

        public void Redirect(string url, bool endResponse)
        {
        }
    }
}
