/*
 * GetFormAction returns the request text as given and ignores the query parameters.
 */
using System.Collections.Specialized;

namespace Lormenia.Extensibility.Sdk
{
    public static class Loader
    {
        public static string GetFormAction(string request, NameValueCollection getQueryParameters)
        { return request; }
    }
}
