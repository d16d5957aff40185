/*
 * Rewrites links containing an /isa/ segment into absolute URLs under the configured file library
 * root, returning other strings unchanged.
 */
using System;
using System.Text.RegularExpressions;
using Lormenia.SurveyEngine.Mobile.API;

namespace Lormenia.SurveyEngine.Mobile
{
    public class FileLibraryUrlsNormalizer
    {
        private readonly string _fileLibraryUri;
        private readonly Regex _rgxIsa = new Regex(@"/isa/(\w+/([^+/\\?#$&*|:""<>.']+/)?[^\\#&*{}/:<>?^|'""]+\.\w+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public FileLibraryUrlsNormalizer()
        {
            // The root is resolved once here, so the path provider must be set before
            // construction.
            _fileLibraryUri = new Uri(SurveyEnginePathProvider.Current.FileLibrary).AbsoluteUri;
        }

        public string ConvertFileLibraryUrlToAbsolute(string relativeFileLibraryUrl)
        {
            // The match is not anchored, so anything before /isa/ is dropped.
            var match = _rgxIsa.Match(relativeFileLibraryUrl);
            if (match.Success)
                return string.Format("{0}/{1}", _fileLibraryUri, match.Groups[1].Value.ToLower());
            return relativeFileLibraryUrl;
        }
    }
}
