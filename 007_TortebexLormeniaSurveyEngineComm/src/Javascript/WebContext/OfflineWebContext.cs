/*
 * Implements the web context interfaces for running scripts without an HTTP request: lookups
 * return null, writes, redirects and cookie saves do nothing, and most properties keep their
 * default values. OfflineWebContext builds a new object on every property read, so a value set on
 * Response, such as Status, is not kept for the next read. OfflineServer still encodes and decodes
 * through HttpUtility, so that part behaves as it does with a live request.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
    /// <summary>
    /// Every property keeps its default, null strings and false flags, since no setter is ever
    /// called, and IsBrowser is false for any name.
    /// </summary>
    public class OfflineBrowser : IBrowser
    {
        public string Version { get; private set; }

        public string Type { get; private set; }

        public bool Beta { get; private set; }

        public string Browser { get; private set; }

        public string Id { get; private set; }

        public string InputType { get; private set; }

        public bool IsMobileDevice { get; private set; }

        public bool JavaScript { get; private set; }

        public bool Tables { get; private set; }

        public bool VBScript { get; private set; }

        public bool IsBrowser(string browserName)
        {
            return false;
        }

        public string item(string key)
        {
            return null;
        }
    }
    
    /// <summary>
    /// AllKeys stays null and Count zero; Get and item find nothing, and Save and Remove drop their
    /// input.
    /// </summary>
    public class OfflineCookieCollection : ICookieCollection
    {
        public string[] AllKeys { get; private set; }

        public int Count { get; private set; }

        public ICookie item(string key)
        {
            return null;
        }

        public ICookie Get(string key)
        {
            return null;
        }

        public void Save(ICookie cookie)
        {
        }

        public void Remove(string key)
        {
        }
    }
    
    public class OfflineRequest : IRequest
    {
        /// <summary>
        /// The five collections start empty rather than null, so scripts can call Get or AllKeys on
        /// them; the other properties, Browser and Url included, stay null or zero.
        /// </summary>
        public OfflineRequest()
        {
            QueryString = new JavascriptNameValueCollection();
            Form = new JavascriptNameValueCollection();
            ServerVariables = new JavascriptNameValueCollection();
            Headers = new JavascriptNameValueCollection();
            Params = new JavascriptNameValueCollection();
        }

        public JavascriptNameValueCollection Headers { get; private set; }

        public string ContentType { get; private set; }

        public int ContentLength { get; private set; }

        public IBrowser Browser { get; private set; }

        public JavascriptNameValueCollection Params { get; private set; }

        public string Path { get; private set; }

        public string PhysicalPath { get; private set; }

        public Uri Url { get; private set; }

        public string UserAgent { get; private set; }

        public JavascriptNameValueCollection Form { get; private set; }

        public JavascriptNameValueCollection QueryString { get; private set; }

        public JavascriptNameValueCollection ServerVariables { get; private set; }

        public string item(string key)
        {
            return null;
        }

        public void ValidateInput()
        {
        }

        /// <summary>
        /// Always gives the fixed loopback value, as there is no remote client.
        /// </summary>
        public string GetRemoteIpAddress()
        {
            return "127.0.0.1";
        }
    }
    
    public class OfflineResponse : IResponse
    {
        /// <summary>
        /// Headers starts empty; Expires and Status are kept on this instance, but nothing is ever
        /// sent.
        /// </summary>
        public OfflineResponse()
        {
            Headers = new JavascriptNameValueCollection();
        }

        public void Write(object obj)
        {
        }

        public void Clear()
        {
        }

        public void Close()
        {
        }

        public void End()
        {
        }

        public int Expires { get; set; }

        public JavascriptNameValueCollection Headers { get; private set; }

        public string Status { get; set; }

        public void Redirect(string url)
        {
        }

        public void Redirect(string url, bool endResponse)
        {
        }

        public void Write(char[] buffer, int index, int count)
        {
        }
    }
    
    public class OfflineServer : IServer
    {
        public string HtmlDecode(string s)
        {
            return System.Web.HttpUtility.HtmlDecode(s);
        }

        public string HtmlEncode(string s)
        {
            return System.Web.HttpUtility.HtmlEncode(s);
        }

        public string UrlDecode(string s)
        {
            return System.Web.HttpUtility.UrlDecode(s);
        }

        public string UrlEncode(string s)
        {
            return System.Web.HttpUtility.UrlEncode(s);
        }
    }
    
    /// <summary>
    /// Unlike WebContext, nothing is cached: each read returns a new, empty object.
    /// </summary>
    public class OfflineWebContext : IWebContext {
        public IRequest Request { get { return new OfflineRequest(); } }

        public IResponse Response { get { return new OfflineResponse(); } }

        public IBrowser Browser { get { return new OfflineBrowser(); } }

        public IServer Server { get { return new OfflineServer(); } }

        public ICookieCollection Cookies { get { return new OfflineCookieCollection(); } }
    }
}
