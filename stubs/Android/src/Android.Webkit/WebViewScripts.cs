// Stands in for the Android SDK: the WebView's JavaScript, with JavaScript enabled.
// The page is parsed into a DOM (AngleSharp) and its scripts, inline and linked, run in page order in a
// JavaScript engine (Jint) that sees `window`, `document` and `location`; DOMContentLoaded
// follows them. A script that sets location.href loads that url as the browser does, through the
// client's ShouldOverrideUrlLoading, and so does a tapped link. The host taps page elements (Tap), types into page fields
// (TypeInto) and fills in form fields (SetField); the form fields and the page's text are read off the DOM as the scripts left it.
// `document` has the members the page scripts call; its elements are the DOM's own, whose
// addEventListener needs all three arguments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Dom.Events;
using AngleSharp.Html.Dom;
using Jint;
using Jint.Native;
using Jint.Runtime;
using Jint.Runtime.Interop;

namespace Android.Webkit
{
    public partial class WebView
    {
        private IDocument _document;
        private Engine _engine;

        /// <summary>The page as its scripts left it (the page as given when no script runs).</summary>
        private string LiveHtml => _document?.DocumentElement.OuterHtml ?? Html;

        private void RunPageScripts(string html)
        {
            _document = null;
            _engine = null;
            if (!Settings.JavaScriptEnabled)
            {
                return;
            }

            var baseUrl = string.IsNullOrEmpty(BaseUrl) ? Url : BaseUrl;
            _document = BrowsingContext.New(Configuration.Default).OpenAsync(r => r.Content(html).Address(baseUrl ?? "about:blank")).GetAwaiter().GetResult();
            _engine = new Engine();
            _engine.ClrTypeConverter = new ListenerConverter(_engine);
            _engine.SetValue("window", _engine.Global);
            _engine.SetValue("document", new PageDocument(_document, _engine));
            _engine.SetValue("location", new PageLocation(this));
            foreach (var script in _document.Scripts.ToList())
            {
                RunScript(string.IsNullOrEmpty(script.Source) ? script.Text : ScriptSource(script.Source));
            }

            Guard(() => _document.Dispatch(new Event("DOMContentLoaded", true, false)));
            ParseForm(LiveHtml);
        }

        private string ScriptSource(string source)
        {
            var url = Resolve(source);
            var response = Resources.FirstOrDefault(r => r.url == url).response;
            try
            {
                return response != null ? Read(response) : Fetch(url);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is Java.IO.IOException || e is System.Net.Http.HttpRequestException || e is System.Threading.Tasks.TaskCanceledException)
            {
                WriteConsole("Failed to load " + url + ": " + e.Message);
                return null;
            }
        }

        private void RunScript(string script)
        {
            if (_engine != null && !string.IsNullOrEmpty(script))
            {
                Guard(() => _engine.Execute(script));
                ParseForm(LiveHtml);
            }
        }

        /// <summary>Runs page script code; a script error goes to the console, as in the browser.</summary>
        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (JavaScriptException e)
            {
                WriteConsole("Uncaught " + e.Error + " (line " + e.LineNumber + ")");
            }
            catch (Exception e) when (e is DomException || e is InvalidOperationException || e is ArgumentException || e is NullReferenceException || e is FormatException)
            {
                WriteConsole("Uncaught " + e.Message);
            }
        }

        private void WriteConsole(string message)
        {
            if (!_chromeClient.OnConsoleMessage(new ConsoleMessage(message)))
            {
                Android.Util.Log.Info("WebView", message);
            }
        }

        /// <summary>The user taps the page element with that id, else those a CSS selector names, else the innermost one with that text ("text#2" is the second).</summary>
        public bool Tap(string target, int index = 1)
        {
            var element = Element(target, index);
            if (element == null)
            {
                return false;
            }

            var click = new Event("click", true, true);
            Guard(() => element.Dispatch(click));
            ParseForm(LiveHtml);
            var href = click.IsDefaultPrevented ? null : element.Closest("a[href]")?.GetAttribute("href");
            if (!string.IsNullOrEmpty(href) && !href.StartsWith("#"))
            {
                // The browser follows the link: the client may take it over, else the page loads.
                if (href.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
                {
                    RunScript(href.Substring("javascript:".Length));
                }
                else if (!_client.ShouldOverrideUrlLoading(this, new Request(Resolve(href), true)))
                {
                    LoadUrl(Resolve(href));
                }
            }

            return true;
        }

        /// <summary>The user types into the page's text field with that id.</summary>
        public bool TypeInto(string id, string text)
        {
            switch (_document?.GetElementById(id))
            {
                case IHtmlInputElement input:
                    input.Value = text;
                    input.SetAttribute("value", text);
                    break;
                case IHtmlTextAreaElement area:
                    area.Value = text;
                    area.TextContent = text;
                    break;
                default:
                    return false;
            }

            ParseForm(LiveHtml);
            return true;
        }

        /// <summary>The user fills in the page's fields of that name in the page itself, where its scripts read them.</summary>
        private bool SetPageField(string name, string value)
        {
            var elements = _document.QuerySelectorAll("input, select, textarea").Where(e => e.GetAttribute("name") == name).ToList();
            foreach (var element in elements)
            {
                switch (element)
                {
                    case IHtmlInputElement box when box.Type == "radio" || box.Type == "checkbox":
                        var picked = (box.GetAttribute("value") ?? "on") == value;
                        if (picked || box.Type == "radio")
                        {
                            box.IsChecked = picked;
                            if (picked)
                            {
                                box.SetAttribute("checked", "checked");
                            }
                            else
                            {
                                box.RemoveAttribute("checked");
                            }
                        }

                        break;
                    case IHtmlInputElement input:
                        input.Value = value;
                        input.SetAttribute("value", value);
                        break;
                    case IHtmlTextAreaElement area:
                        area.Value = value;
                        area.TextContent = value;
                        break;
                    case IHtmlSelectElement list:
                        foreach (var option in list.Options)
                        {
                            option.IsSelected = option.Value == value;
                            if (option.IsSelected)
                            {
                                option.SetAttribute("selected", "selected");
                            }
                            else
                            {
                                option.RemoveAttribute("selected");
                            }
                        }

                        break;
                }

                Guard(() => element.Dispatch(new Event("change", true, false)));
            }

            ParseForm(LiveHtml);
            return elements.Count > 0;
        }

        private IElement Element(string target, int index)
        {
            if (_document == null)
            {
                return null;
            }

            var byId = _document.GetElementById(target);
            if (byId != null)
            {
                return index == 1 ? byId : null;
            }

            List<IElement> matches;
            try
            {
                matches = _document.QuerySelectorAll(target).ToList();
            }
            catch (DomException)
            {
                matches = new List<IElement>();
            }

            if (matches.Count == 0)
            {
                matches = _document.Body.Descendants<IElement>()
                    .Where(e => e.TextContent.Trim() == target && !e.Children.Any(c => c.TextContent.Trim() == target))
                    .ToList();
            }

            return matches.Count >= index && index > 0 ? matches[index - 1] : null;
        }

        /// <summary>window.document: finds the page's elements and takes listeners for the whole page.</summary>
        public class PageDocument
        {
            private readonly IDocument _document;
            private readonly Engine _engine;

            internal PageDocument(IDocument document, Engine engine)
            {
                _document = document;
                _engine = engine;
            }

            public IElement GetElementById(string id) => _document.GetElementById(id);

            public IElement QuerySelector(string selectors) => _document.QuerySelector(selectors);

            public IHtmlCollection<IElement> QuerySelectorAll(string selectors) => _document.QuerySelectorAll(selectors);

            public void AddEventListener(string type, JsValue listener) => AddEventListener(type, listener, false);

            public void AddEventListener(string type, JsValue listener, bool capture)
            {
                _document.AddEventListener(type, (DomEventHandler)_engine.ClrTypeConverter.Convert(listener.ToObject(), typeof(DomEventHandler), null), capture);
            }
        }

        /// <summary>window.location: setting href loads that url.</summary>
        public class PageLocation
        {
            private readonly WebView _view;

            internal PageLocation(WebView view)
            {
                _view = view;
            }

            public string Href
            {
                get => _view.Url;
                set => Assign(value);
            }

            private void Assign(string url)
            {
                // The query stays as the script wrote it (a file url would escape its '?').
                var query = url.IndexOf('?');
                var absolute = query < 0 ? _view.Resolve(url) : _view.Resolve(url.Substring(0, query)) + url.Substring(query);
                if (!_view._client.ShouldOverrideUrlLoading(_view, new Request(absolute, true)))
                {
                    _view.LoadUrl(absolute);
                }
            }
        }

        /// <summary>Hands a script's function to the DOM as an event listener, called with the element as this and the event.</summary>
        private sealed class ListenerConverter : DefaultTypeConverter
        {
            private readonly Engine _engine;

            public ListenerConverter(Engine engine) : base(engine)
            {
                _engine = engine;
            }

            public override object Convert(object value, Type type, IFormatProvider formatProvider)
            {
                if (type == typeof(DomEventHandler) && value is Func<JsValue, JsValue[], JsValue> function)
                {
                    return new DomEventHandler((sender, e) => function(JsValue.FromObject(_engine, sender), new[] { JsValue.FromObject(_engine, e) }));
                }

                return base.Convert(value, type, formatProvider);
            }

            public override bool TryConvert(object value, Type type, IFormatProvider formatProvider, out object converted)
            {
                if (type == typeof(DomEventHandler) && value is Func<JsValue, JsValue[], JsValue>)
                {
                    converted = Convert(value, type, formatProvider);
                    return true;
                }

                return base.TryConvert(value, type, formatProvider, out converted);
            }
        }
    }
}
