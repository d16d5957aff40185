using System;
using System.Collections.Specialized;
using System.IO;
using System.Security.Permissions;

namespace System.Web
{
    /// <summary>
    /// The constructor ignores its arguments, so every collection and string stays null until
    /// assigned through the setters.
    /// </summary>
    public class HttpRequest
    {
        public HttpRequest(string page, string urlPrefix, object o)
        {
        }

        //
        // Summary:
        //     Gets a collection of cookies sent by the client.
        //
        // Return Result:
        //     An HttpCookieCollection that contains a collection of cookies sent by the client.
        public HttpCookieCollection Cookies { get; set; }

        //
        // Summary:
        //     Gets a collection of form variables that were posted explicitly from an HTML
        //     Form element by using the HTTP POST method.
        //
        // Return Result:
        //     A collection of Form variables.
        public NameValueCollection Form { get; set; }

        //
        // Summary:
        //     Gets the collection of HTTP query string variables.
        //
        // Return Result:
        //     A NameValueCollection containing the query string variables.
        public NameValueCollection QueryString { get; set; }

        /// <summary>
        /// Builds a new empty collection on every read, so anything added to it is lost on the next
        /// read.
        /// </summary>
        public NameValueCollection ServerVariables => new NameValueCollection();

        //
        // Summary:
        //     Gets a System.Web.HttpBrowserCapabilities object for the client.
        //
        // Return Result:
        //     The browser capabilities for the client.
        public HttpBrowserCapabilities Browser { get; set; }

        //
        // Summary:
        //     Gets the collection of HTTP headers.
        //
        // Return Result:
        //     A collection of HTTP headers.
        public NameValueCollection Headers { get; set; }

        //
        // Summary:
        //     Gets the MIME content type of the incoming request.
        //
        // Return Result:
        //     The MIME type of the incoming request; otherwise, null if no content type is specified
        //     with the request.
        public string ContentType { get; set; }
        /// <summary>
        /// Defaults to zero, the value a request with no body would carry.
        /// </summary>
        public int ContentLength { get; set; }

        /// <summary>
        /// Unlike the server version, this is not merged from the query string, form and cookies,
        /// and stays null until assigned.
        /// </summary>
        public NameValueCollection Params { get; set; }

        //
        // Summary:
        //     Gets the virtual path of the current request.
        //
        // Return Result:
        //     The virtual path of the current request.
        public string Path { get; set; }

        //
        // Summary:
        //     Gets the physical file system path of the currently executing server application's
        //     root directory on the server.
        //
        // Return Result:
        //     The physical file system path of the currently executing server application's
        //     root directory.
        public string PhysicalPath { get; set; }

        //
        // Summary:
        //     Gets information about the URL of the current request.
        //
        // Return Result:
        //     A System.Uri object containing the URL of the current request.
        public Uri Url { get; set; }

        //
        // Summary:
        //     Gets the raw User-Agent header from the current HTTP request.
        //
        // Return Result:
        //     The raw User-Agent header from the current HTTP request.
        public string UserAgent { get; set; }

        /// <summary>
        /// Looks the key up in QueryString, then Form, then ServerVariables, as ASP.NET does;
        /// null when none holds it.
        /// </summary>
        public string this[string key]
        {
            get { return QueryString?[key] ?? Form?[key] ?? ServerVariables[key]; }
        }

        /// <summary>
        /// Request validation is not performed here.
        /// </summary>
        public void ValidateInput()
        {
        }
    }
}
