/*
 * Current always returns one shared instance, created when the type loads, with no request or
 * response. Setting Request or Response on it therefore changes what every caller sees. Server is
 * never assigned here and stays null.
 */
namespace System.Web
{
    public class HttpContext
    {
        private static readonly HttpContext Context = new HttpContext();

        public HttpContext()
        {
        }

        public HttpContext(HttpRequest request, HttpResponse response)
        {
            Request = request;
            Response = response;
        }

        public static HttpContext Current
        {
            get { return Context; }
        }

        public HttpServerUtility Server { get; private set; }
        public HttpRequest Request { get; set; }
        public HttpResponse Response { get; set; }
    }
}
