/*
 * Adds a version query, fixed at construction, to resource URLs.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ResourceVersion
{
    public class HandleVersionStrategy : IResourceVersionStrategy
    {
        private readonly string _version;

        public HandleVersionStrategy(string version)
        {
            _version = version;
        }

        public string Apply(string url)
        {
            // The URL stays unchanged when it already has a query or the version is blank. For
            // example, "app.js" with "42" becomes "app.js?v=42", while "app.js?x=1" is left as it
            // is.
            if (url.Contains("?") || string.IsNullOrWhiteSpace(_version))
            {
                return url;
            }
            return string.Format("{0}?v={1}", url, _version);
        }
    }
}
