/*
 * Keeps a dictionary of cookies that starts as a copy of the request cookies and writes every
 * change through to the response cookies, so scripts read what the browser sent plus their own
 * saves. GetCookie and GetHttpCookie convert between HttpCookie and WebCookie, copying name,
 * value, domain, path, expiry and the Secure and HttpOnly flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	public class WebCookieCollection : ICookieCollection
	{
        private readonly HttpContextProvider _httpContextProvider;

		private HttpCookieCollection HttpRequestCookies
		{
			get { return _httpContextProvider.Request.Cookies; }
		}

		private HttpCookieCollection HttpResponseCookies
		{
			get { return _httpContextProvider.Response.Cookies; }
		}

		private readonly Dictionary<string, ICookie> _cookieDictionary = new Dictionary<string, ICookie>();

        public WebCookieCollection(HttpContextProvider httpContextProvider)
		{
            _httpContextProvider = httpContextProvider;
			foreach (string key in HttpRequestCookies)
			{
				// A request can carry the same name more than once; only the first key is kept,
				// and the indexer returns the first cookie with that name.
				if (!_cookieDictionary.ContainsKey(key))
				{
					_cookieDictionary.Add(key, GetCookie(HttpRequestCookies[key]));
				}
			}
		}

		public string[] AllKeys
		{
			get { return _cookieDictionary.Keys.ToArray(); }
		}

		public int Count
		{
			get { return _cookieDictionary.Count; }
		}
				
		public ICookie item(string key)
		{
			return Get(key);
		}

		public ICookie Get(string key)
		{
			ICookie result;
			// TryGetValue leaves result null for an unknown key, so Get returns null instead of
			// throwing.
			_cookieDictionary.TryGetValue(key, out result);

			return result;
		}

		public void Save(ICookie cookie)
		{
			_cookieDictionary[cookie.Name] = cookie;
            HttpResponseCookies.Set(GetHttpCookie(cookie));
		}

		public void Remove(string key)
		{
			_cookieDictionary.Remove(key);

			// Only a cookie the browser sent needs deleting there; an expiry one day in the past
			// makes the browser drop it.
			if (HttpRequestCookies.Get(key) != null)
			{
				var removedCookie = new HttpCookie(key){ Expires = DateTime.Now.AddDays(-1) };
                HttpResponseCookies.Set(removedCookie);
			}
		}

		private static HttpCookie GetHttpCookie(ICookie cookie)
		{
            return new HttpCookie(cookie.Name, cookie.Value)
            {
                Domain = cookie.Domain,
                Path = cookie.Path,
                Expires = cookie.Expires,
                Secure = cookie.Secure,
                HttpOnly = cookie.HttpOnly
            };
		}

		private static ICookie GetCookie(HttpCookie httpCookie)
		{
			return new WebCookie(httpCookie.Name, httpCookie.Value)
			       	{
			       		Domain = httpCookie.Domain,
			       		Path = httpCookie.Path,
			       		Expires = httpCookie.Expires,
			       		Secure = httpCookie.Secure,
			       		HttpOnly = httpCookie.HttpOnly
			       	};
		}
	}
}
