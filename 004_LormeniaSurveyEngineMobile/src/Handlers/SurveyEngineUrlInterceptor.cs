/*
 * Decides whether a URL requested by the web view is answered locally and, if so, builds the
 * InterceptorResponse for it. Intercept tests URL patterns in a fixed order and hands the first
 * match to its handler. StylesheetHandler generates stylesheets. File library and client util URLs
 * are mapped to files or assets under folders from SurveyEnginePathProvider.Current. Searchable
 * list and survey page ajax URLs go to the SurveyPageHandler and come back as UTF-8 JSON.
 * Unmatched URLs yield null. The base URL prefix is static, so constructing any instance with a
 * baseUrl changes it for every instance.
 */
using Lormenia.SurveyEngine.Mobile.API;
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using MimeTypes;

namespace Lormenia.SurveyEngine.Mobile.Handlers
{
    public class SurveyEngineUrlInterceptor
    {
        private Encoding DefaultEncoding => Encoding.UTF8;

        /// <summary>
        /// Matches p, then digits, then .aspx anywhere in the URL, ignoring case; for example
        /// .../P123.aspx?a=1.
        /// </summary>
        private static readonly Regex RgxSurveyPageRequest = new Regex(@"p\d+\.aspx", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Shared by all instances; the file library and client util prefix checks are built from
        /// it.
        /// </summary>
        private static string _baseUrl = "file:///";

        private readonly IAssetReader _assetReader;
        private readonly SurveyPageHandler _pageHandler;

        public SurveyEngineUrlInterceptor(IAssetReader assetReader, SurveyPageHandler pageHandler, string baseUrl = null)
        {
            _assetReader = assetReader;
            _pageHandler = pageHandler;
            
            if (baseUrl != null) _baseUrl = baseUrl;
        }

        public InterceptorResponse Intercept(string url)
        {
            // The order decides overlapping matches. A URL containing /stylesheet.css is served as
            // a stylesheet even under isa/. A searchablemulti URL that also matches the page
            // pattern goes to the searchable handler. The Contains checks are case-sensitive,
            // unlike the prefix checks.
            if (IsStylesheetRequest(url)) return InterceptStylesheetRequest(url);
            if (IsFileLibraryRequest(url)) return InterceptFileLibraryRequest(url);
            if (IsClientUtilRequest(url)) return InterceptClientUtilRequest(url);
            if (IsSearchableMultiRequest(url)) return InterceptSearchableMultiRequest(url);
            if (IsSearchableAnswerListRequest(url)) return InterceptSearchableAnswerListRequest(url);
            if (IsSurveyPageAjaxRequest(url)) return InterceptSurveyPageAjaxRequest(url);

            return null;
        }
        
        private static bool IsSurveyPageAjaxRequest(string url)
        {
            return RgxSurveyPageRequest.IsMatch(url);
        }

        private static bool IsStylesheetRequest(string url)
        {
            return url.Contains("/stylesheet.css");
        }

        private static bool IsFileLibraryRequest(string url)
        {
            return url.StartsWith(_baseUrl + "isa/", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsClientUtilRequest(string url)
        {
            return url.StartsWith(_baseUrl + "cf_clientutil/", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsSearchableMultiRequest(string url)
        {
            return url.Contains("searchablemulti");
        }

        private static bool IsMailToRequest(string url)
        {
            return url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);
        }
        
        private InterceptorResponse InterceptSurveyPageAjaxRequest(string url)
        {
            var ajaxResponse = _pageHandler.ProcessAjaxUrl(url);
            // A null handler result gives a response with a null stream rather than a null
            // response, so the URL still counts as intercepted.
            var ajaxStream = ajaxResponse == null ? null : new MemoryStream(DefaultEncoding.GetBytes(ajaxResponse));
            return new InterceptorResponse("application/json", DefaultEncoding, ajaxStream);
        }

        private InterceptorResponse InterceptSearchableMultiRequest(string url)
        {
            var apiResponse = _pageHandler.ProcessSearchableMultiUrl(url);
            var apiStream = apiResponse == null ? null : new MemoryStream(DefaultEncoding.GetBytes(apiResponse));
            return new InterceptorResponse("application/json", DefaultEncoding, apiStream);
        }

        private InterceptorResponse InterceptStylesheetRequest(string url)
        {
            var handler = new StylesheetHandler(_assetReader);
            var stylesheet = handler.GetStylesheet(url);

            var stream = new MemoryStream(DefaultEncoding.GetBytes(stylesheet));
            return new InterceptorResponse("text/css", DefaultEncoding, stream);
        }

        private InterceptorResponse InterceptFileLibraryRequest(string url)
        {
            var baseLength = (_baseUrl + "isa/").Length;
            var tempUrl = url.Substring(baseLength);
            var decodedUrl = HttpUtility.UrlDecode(tempUrl).ToLower();
            var fileLibrary = SurveyEnginePathProvider.Current.FileLibrary;
            var pathToFile = Path.Combine(fileLibrary, decodedUrl);
            var mimeType = MimeTypeMap.GetMimeType(Path.GetExtension(pathToFile));
            // The file is opened only when the resolved path stays inside the library folder and
            // the file exists; otherwise the stream is null.
            var stream = IsInsideFolder(fileLibrary, pathToFile) && File.Exists(pathToFile) ? File.OpenRead(pathToFile) : null;

            return new InterceptorResponse(mimeType, DefaultEncoding, stream);
        }

        /// <summary>
        /// Resolves both paths to absolute form, which collapses .. segments. The full path must
        /// then begin with the base folder plus a trailing separator, so a sibling folder whose
        /// name merely starts the same does not match. An empty base folder means the current
        /// directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                basePath += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }

        private InterceptorResponse InterceptClientUtilRequest(string url)
        {
            var baseLength = (_baseUrl + "cf_clientutil/").Length;
            var tempUrl = url.Substring(baseLength);
            var decodedUrl = HttpUtility.UrlDecode(tempUrl);
            // Unlike the file library path, the whole combined path is lowercased here, including
            // the asset folder.
            var assetPath = Path.Combine(SurveyEnginePathProvider.Current.ClientUtilAssetFolder, decodedUrl).ToLower();
            var bytes = _assetReader.GetAssetStream(assetPath);

            return new InterceptorResponse(MimeTypeMap.GetMimeType(Path.GetExtension(assetPath)), DefaultEncoding, bytes);
        }

        private static bool IsSearchableAnswerListRequest(string url)
        {
            return url.Contains("searchableanswerlist");
        }

        private InterceptorResponse InterceptSearchableAnswerListRequest(string url)
        {
            var response = _pageHandler.ProcessSearchableAnswerListUrl(url);
            var stream = response == null ? null : new MemoryStream(DefaultEncoding.GetBytes(response));
            return new InterceptorResponse("application/json", DefaultEncoding, stream);
        }
    }
}
