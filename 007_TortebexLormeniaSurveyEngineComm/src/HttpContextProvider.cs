using System.IO;
using System.Web;
using System.Globalization;
using HttpRequest = System.Web.HttpRequest;
using HttpResponse = System.Web.HttpResponse;
using HttpBrowserCapabilities = System.Web.HttpBrowserCapabilities;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
    /// <summary>
    /// Gets the instances of HTTP objects required by SurveyEngine
    /// </summary>
    public class HttpContextProvider
    {
        private HttpRequest _rdgRequest;
        private HttpResponse _rdgResponse;
        private HttpBrowserCapabilities _rdgBrowserCapabilities;

        /// <summary>
        /// A fixed "." decimal separator and no grouping, so any numbers written to the placeholder
        /// response do not depend on the thread culture.
        /// </summary>
        private static readonly NumberFormatInfo NumberFormat =
            new NumberFormatInfo {NumberDecimalSeparator = ".", NumberGroupSeparator = ""};

        /// <summary>
        /// Gets an instance of HTTP objects
        /// </summary>
        public HttpContextProvider()
        {
             // if HttpContext is not present (like in smzrtool) create instance
            if (HttpContext.Current == null)
            {
                // Placeholder request and response used when there is no HTTP context. The dummy
                // URL only needs to be valid for construction.
                _rdgRequest = new HttpRequest("rdg.aspx", "http://localhost", null);
                _rdgResponse = new HttpResponse(new StringWriter(NumberFormat));
                // The HttpContext is created only so the request and response are tied to a
                // context. It is not assigned to HttpContext.Current.
                new HttpContext(_rdgRequest, _rdgResponse);
                _rdgBrowserCapabilities = new HttpBrowserCapabilities();
            }
        }

        /// <summary>
        /// Gets the HTTP request object
        /// </summary>
        public HttpRequest Request
        {
            // The live context is checked on every access, not only in the constructor. Once a
            // context exists it takes precedence, and the placeholder fields may still be null.
            get { return HttpContext.Current != null ? HttpContext.Current.Request : _rdgRequest; }
            set { _rdgRequest = value; }
        }

        /// <summary>
        /// Gets the HTTP response object
        /// </summary>
        public HttpResponse Response
        {
            get { return HttpContext.Current != null ? HttpContext.Current.Response : _rdgResponse; }
            set { _rdgResponse = value; }
        }

        /// <summary>
        /// Gets the object that contains information about the requesting browser’s capabilities.
        /// </summary>
        public HttpBrowserCapabilities Browser
        {
            get { return HttpContext.Current != null ? HttpContext.Current.Request.Browser : _rdgBrowserCapabilities; }
            set { _rdgBrowserCapabilities = value; }
        }
    }
}
