/*
 * Gives scripts the live HTTP request, response, browser, server helpers and cookies. One
 * HttpContextProvider is made in the constructor and shared by all of them, and each wrapper is
 * created on its first read and then cached, so repeated reads return the same object and, for
 * Cookies, the same cookie dictionary.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	public class WebContext : IWebContext
	{
        private readonly HttpContextProvider _httpContextProvider;
        private IRequest _request;
        private IResponse _response;
        private IBrowser _browser;
        private IServer _server;
        private ICookieCollection _cookies;

        public WebContext()
        {
            _httpContextProvider = new HttpContextProvider();
        }

	    public IRequest Request
	    {
            get { return _request ?? (_request = new WebRequest(_httpContextProvider.Request)); }
	    }

	    public IResponse Response
	    {
            get { return _response ?? (_response = new WebResponse(_httpContextProvider.Response)); }
	    }

	    public IBrowser Browser
	    {
            get { return _browser ?? (_browser = new WebBrowser(_httpContextProvider.Browser)); }
	    }

	    public IServer Server
	    {
            get { return _server ?? (_server = new WebServer()); }
	    }

	    public ICookieCollection Cookies
	    {
			get { return _cookies ?? (_cookies = new WebCookieCollection(_httpContextProvider)); }
	    }
	}
}
