using System.Web;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
    /// <summary>
    /// For available in script
    /// </summary>
    /// <exclude/>
    public class HttpContextProvider
    {
        /// <summary>
        /// Plain holders filled from outside; each is null until assigned.
        /// </summary>
        public HttpRequest Request { get; set; }

        public HttpResponse Response { get; set; }

        public HttpBrowserCapabilities Browser { get; set; }

    }
}
