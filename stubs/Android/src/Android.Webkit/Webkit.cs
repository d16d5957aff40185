// Stands in for the Android SDK: Android.Webkit.
// The WebView keeps the page it was given, asks its WebViewClient for the page's resources, and submits the
// page's form as a browser does: it builds the GET url from the form's fields and offers it to
// ShouldOverrideUrlLoading. With JavaScript enabled it runs the page's scripts (WebViewScripts.cs);
// the scripts it is asked to run are also kept in ExecutedJavascript.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool AllowFileAccessFromFileURLs { get; set; }
        public bool AllowUniversalAccessFromFileURLs { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; } = true;
        public bool DomStorageEnabled { get; set; }
        public RenderPriority Priority { get; private set; }

        public void SetRenderPriority(RenderPriority priority) => Priority = priority;

        public enum RenderPriority
        {
            Normal = 0,
            High = 1,
            Low = 2,
        }
    }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
        string Method { get; }
        bool IsForMainFrame { get; }
        IDictionary<string, string> RequestHeaders { get; }
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            Data = data;
        }

        public string MimeType { get; set; }
        public string Encoding { get; set; }
        public Stream Data { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient()
        {
        }

        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, string url) => null;

        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => ShouldInterceptRequest(view, request.Url.ToString());

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request.Url.ToString());

        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }
    }

    public class WebResourceError : Java.Lang.Object
    {
        public WebResourceError(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }

    public class JsResult : Java.Lang.Object
    {
        public bool? Confirmed { get; private set; }

        public void Confirm() => Confirmed = true;

        public void Cancel() => Confirmed = false;
    }

    public static class GeolocationPermissions
    {
        public interface ICallback : IJavaObject
        {
            void Invoke(string origin, bool allow, bool retain);
        }
    }

    public class ConsoleMessage : Java.Lang.Object
    {
        public ConsoleMessage(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public WebChromeClient()
        {
        }

        protected WebChromeClient(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public virtual void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback)
        {
        }

        public virtual bool OnJsAlert(WebView view, string url, string message, JsResult result) => false;

        public virtual bool OnJsConfirm(WebView view, string url, string message, JsResult result) => false;

        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        public virtual bool OnConsoleMessage(ConsoleMessage consoleMessage) => false;
    }

    public class WebViewDatabase : Java.Lang.Object
    {
        private static readonly WebViewDatabase Instance = new WebViewDatabase();

        public static WebViewDatabase GetInstance(Context context) => Instance;

        /// <summary>
        /// ClearFormData has an empty body here, so nothing is cleared, unlike Android, whose
        /// WebViewDatabase deletes the form data it has saved.
        /// </summary>
        public void ClearFormData()
        {
        }
    }

    /// <summary>One field of the page's form: a text input, a check box or radio button, a list or a text area.</summary>
    public class WebFormField
    {
        public string Name { get; internal set; }
        public string Type { get; internal set; }
        public string Value { get; set; }
        public bool Checked { get; set; }
        public string Label { get; internal set; }
        public List<(string value, string text)> Options { get; } = new List<(string, string)>();
    }

    public partial class WebView : ViewGroup
    {
        private WebViewClient _client = new WebViewClient();
        private WebChromeClient _chromeClient = new WebChromeClient();
        private readonly List<string> _history = new List<string>();

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public string Title { get; private set; }
        public int Progress { get; private set; }

        /// <summary>The page's HTML as it was given.</summary>
        public string Html { get; private set; }

        public string BaseUrl { get; private set; }

        /// <summary>The resources the page asked for, with what the client answered (null when it let them load as usual).</summary>
        public List<(string url, WebResourceResponse response)> Resources { get; } = new List<(string, WebResourceResponse)>();

        /// <summary>Scripts run through javascript: urls or EvaluateJavascript, oldest first.</summary>
        public List<string> ExecutedJavascript { get; } = new List<string>();

        public string FormAction { get; private set; }

        public string FormMethod { get; private set; }

        /// <summary>The fields of the page's form, in page order.</summary>
        public List<WebFormField> FormFields { get; } = new List<WebFormField>();

        public void SetWebViewClient(WebViewClient client) => _client = client ?? new WebViewClient();

        public void SetWebChromeClient(WebChromeClient client) => _chromeClient = client ?? new WebChromeClient();

        /// <summary>
        /// ClearCache does nothing in this stub, whereas Android's WebView clears its resource
        /// cache, and its disk files too when includeDiskFiles is true.
        /// </summary>
        public void ClearCache(bool includeDiskFiles)
        {
        }

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            ExecutedJavascript.Add(script);
            RunScript(script);
            // The callback is called at once with null here, unlike Android, which runs the script
            // asynchronously and hands the callback the script's result as a JSON string on the UI
            // thread.
            resultCallback?.OnReceiveValue(null);
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            BaseUrl = baseUrl;
            ShowPage(string.IsNullOrEmpty(historyUrl) ? "about:blank" : historyUrl, data ?? string.Empty);
        }

        /// <summary>Loads a page: javascript: urls are kept as run; other pages come from the client, the assets or the network.</summary>
        public void LoadUrl(string url)
        {
            if (url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
            {
                EvaluateJavascript(url.Substring("javascript:".Length), null);
                return;
            }

            // The whole load runs synchronously inside LoadUrl, network reads included, and blocks
            // for up to 15 seconds, unlike Android, whose LoadUrl returns at once and loads the
            // page in the background.
            BaseUrl = url;
            var response = _client.ShouldInterceptRequest(this, new Request(url, true));
            string html;
            if (response != null)
            {
                html = Read(response);
            }
            else
            {
                try
                {
                    html = Fetch(url);
                }
                catch (Exception e) when (e is IOException || e is WebException || e is System.Net.Http.HttpRequestException || e is Java.IO.IOException || e is UnauthorizedAccessException || e is InvalidOperationException || e is System.Threading.Tasks.TaskCanceledException)
                {
                    _client.OnReceivedError(this, new Request(url, true), new WebResourceError(e.Message));
                    html = string.Empty;
                }
            }

            ShowPage(url, html);
        }

        private static string Read(WebResourceResponse response)
        {
            if (response.Data == null)
            {
                return string.Empty;
            }

            Encoding encoding;
            try
            {
                encoding = Encoding.GetEncoding(response.Encoding ?? "utf-8");
            }
            catch (ArgumentException)
            {
                encoding = Encoding.UTF8;
            }

            using (var reader = new StreamReader(response.Data, encoding))
            {
                return reader.ReadToEnd();
            }
        }

        private string Fetch(string url)
        {
            const string assetPrefix = "file:///android_asset/";
            if (url.StartsWith(assetPrefix, StringComparison.OrdinalIgnoreCase))
            {
                using (var reader = new StreamReader(Context.Assets.Open(Uri.UnescapeDataString(url.Substring(assetPrefix.Length)))))
                {
                    return reader.ReadToEnd();
                }
            }

            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                return File.ReadAllText(new Uri(url).LocalPath);
            }

            using (var client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(15) })
            {
                return client.GetStringAsync(url).GetAwaiter().GetResult();
            }
        }

        private void ShowPage(string url, string html)
        {
            Url = url;
            Html = html;
            _history.Add(url);
            _client.OnPageStarted(this, url, null);
            ParseForm(html);
            var title = Regex.Match(html, @"<title[^>]*>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            Title = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : url;
            RequestResources(html);
            RunPageScripts(html);
            // Progress jumps straight to 100 and OnProgressChanged fires once with 100, whereas
            // Android reports intermediate values while the page loads.
            Progress = 100;
            _chromeClient.OnProgressChanged(this, 100);
            _client.OnPageFinished(this, url);
        }

        /// <summary>Asks the client for each script, style sheet and image the page links to, as the browser loads them.</summary>
        private void RequestResources(string html)
        {
            Resources.Clear();
            var links = Regex.Matches(html, @"<(?:script|img|link|source|iframe)\b[^>]*?\b(?:src|href)\s*=\s*(?:""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
            foreach (Match link in links)
            {
                var reference = WebUtility.HtmlDecode(link.Groups[1].Success ? link.Groups[1].Value : link.Groups[2].Value);
                if (string.IsNullOrWhiteSpace(reference) || reference.StartsWith("data:", StringComparison.OrdinalIgnoreCase) || reference.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var absolute = Resolve(reference);
                var response = _client.ShouldInterceptRequest(this, new Request(absolute, false));
                Resources.Add((absolute, response));
            }
        }

        private string Resolve(string reference)
        {
            if (Uri.TryCreate(reference, UriKind.Absolute, out var absolute))
            {
                return absolute.ToString();
            }

            var baseUrl = string.IsNullOrEmpty(BaseUrl) ? Url : BaseUrl;
            if (baseUrl != null && Uri.TryCreate(baseUrl, UriKind.Absolute, out var baseUri) && Uri.TryCreate(baseUri, reference, out var resolved))
            {
                return resolved.ToString();
            }

            return reference;
        }

        private void ParseForm(string html)
        {
            FormFields.Clear();
            FormAction = null;
            FormMethod = null;
            var body = Regex.Replace(html, @"<(script|style)\b.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            var form = Regex.Match(body, @"<form\b([^>]*)>", RegexOptions.IgnoreCase);
            if (form.Success)
            {
                FormAction = WebUtility.HtmlDecode(Attribute(form.Groups[1].Value, "action") ?? string.Empty);
                FormMethod = (Attribute(form.Groups[1].Value, "method") ?? "get").ToLowerInvariant();
            }

            var labels = new Dictionary<string, string>();
            foreach (Match label in Regex.Matches(body, @"<label\b([^>]*)>(.*?)</label>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                var target = Attribute(label.Groups[1].Value, "for");
                if (target != null)
                {
                    labels[target] = TextOf(label.Groups[2].Value);
                }
            }

            foreach (Match element in Regex.Matches(body, @"<(input|select|textarea|button)\b([^>]*)>(?:(.*?)</\1\s*>)?", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                var tag = element.Groups[1].Value.ToLowerInvariant();
                var attributes = element.Groups[2].Value;
                var name = Attribute(attributes, "name");
                if (name == null)
                {
                    continue;
                }

                var id = Attribute(attributes, "id");
                var field = new WebFormField
                {
                    Name = WebUtility.HtmlDecode(name),
                    Type = tag == "input" ? (Attribute(attributes, "type") ?? "text").ToLowerInvariant() : tag == "button" ? (Attribute(attributes, "type") ?? "submit").ToLowerInvariant() : tag,
                    Label = id != null && labels.TryGetValue(id, out var text) ? text : null,
                };
                if (tag == "select")
                {
                    foreach (Match option in Regex.Matches(element.Groups[3].Value, @"<option\b([^>]*)>(.*?)(?=<option\b|$)", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                    {
                        var optionText = TextOf(option.Groups[2].Value);
                        var value = WebUtility.HtmlDecode(Attribute(option.Groups[1].Value, "value") ?? optionText);
                        field.Options.Add((value, optionText));
                        if (HasFlag(option.Groups[1].Value, "selected") || field.Value == null)
                        {
                            field.Value = value;
                        }
                    }
                }
                else if (tag == "textarea")
                {
                    field.Value = WebUtility.HtmlDecode(element.Groups[3].Value);
                }
                else
                {
                    field.Value = WebUtility.HtmlDecode(Attribute(attributes, "value") ?? (field.Type == "checkbox" || field.Type == "radio" ? "on" : string.Empty));
                    field.Checked = HasFlag(attributes, "checked");
                }

                FormFields.Add(field);
            }
        }

        private static string Attribute(string attributes, string name)
        {
            var match = Regex.Match(attributes, @"(?:^|\s)" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                return null;
            }

            return match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value;
        }

        private static bool HasFlag(string attributes, string name) => Regex.IsMatch(attributes, @"(?:^|\s)" + name + @"(?:\s|=|$)", RegexOptions.IgnoreCase);

        private static string TextOf(string html)
        {
            var text = Regex.Replace(html, @"<(script|style)\b.*?</\1\s*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</(p|div|li|tr|h\d|label|table|ul|ol)>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", " ");
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @"[ \t\r\f\u00a0]+", " ");
            text = Regex.Replace(text, @" *\n[ \n]*", "\n");
            return text.Trim();
        }

        /// <summary>The page's text, as a reader sees it; a picked answer (aria-checked) is marked [x].</summary>
        public string PageText => Html == null ? string.Empty : TextOf(Regex.Replace(Regex.Replace(LiveHtml, @"<head\b.*?</head\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase), @"<[^>]*\baria-checked=""true""[^>]*>\s*", m => m.Value.TrimEnd() + "[x] "));

        /// <summary>The user fills in a field: text and lists take the value; a check box or radio button with that value is checked.</summary>
        public void SetField(string name, string value)
        {
            if (_document != null)
            {
                if (!SetPageField(name, value))
                {
                    throw new ArgumentException("The page has no field " + name);
                }

                return;
            }

            var fields = FormFields.Where(f => f.Name == name).ToList();
            if (fields.Count == 0)
            {
                throw new ArgumentException("The page has no field " + name);
            }

            foreach (var field in fields)
            {
                if (field.Type == "radio")
                {
                    field.Checked = field.Value == value;
                }
                else if (field.Type == "checkbox")
                {
                    if (field.Value == value)
                    {
                        field.Checked = true;
                    }
                }
                else
                {
                    field.Value = value;
                }
            }
        }

        /// <summary>
        /// Submits the form as a browser does with GET: the action url with the successful fields
        /// (the named submit button, checked boxes, every other field) as its query, offered to the client.
        /// </summary>
        public string SubmitForm(string submitName = null)
        {
            var pairs = new List<string>();
            foreach (var field in FormFields)
            {
                if (field.Type == "submit" || field.Type == "image" || field.Type == "button" || field.Type == "reset")
                {
                    if (field.Name != submitName || field.Type == "button" || field.Type == "reset")
                    {
                        continue;
                    }
                }
                else if ((field.Type == "checkbox" || field.Type == "radio") && !field.Checked)
                {
                    continue;
                }
                else if (field.Type == "file")
                {
                    continue;
                }

                pairs.Add(Encode(field.Name) + "=" + Encode(field.Value ?? string.Empty));
            }

            var action = Resolve(string.IsNullOrEmpty(FormAction) ? (Url ?? string.Empty) : FormAction);
            var hash = action.IndexOf('#');
            if (hash >= 0)
            {
                action = action.Substring(0, hash);
            }

            var question = action.IndexOf('?');
            if (question >= 0)
            {
                action = action.Substring(0, question);
            }

            var url = action + "?" + string.Join("&", pairs);
            if (!_client.ShouldOverrideUrlLoading(this, new Request(url, true)))
            {
                LoadUrl(url);
            }

            return url;
        }

        private static string Encode(string value) => WebUtility.UrlEncode(value).Replace("%7E", "~");

        private sealed class Request : Java.Lang.Object, IWebResourceRequest
        {
            public Request(string url, bool mainFrame)
            {
                Url = Android.Net.Uri.Parse(url);
                IsForMainFrame = mainFrame;
            }

            public Android.Net.Uri Url { get; }
            public string Method => "GET";
            public bool IsForMainFrame { get; }
            public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string>();
        }
    }

    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
