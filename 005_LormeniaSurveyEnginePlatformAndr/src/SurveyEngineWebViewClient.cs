/*
 * Routes the WebView's resource loads and link navigations to the survey engine. Resource requests
 * go first to an interceptor backed by the app's assets and the page handler. The WebView itself
 * never follows a navigation; each one is handed to the page handler's ProcessUrl on the thread
 * pool. Errors on either path are logged instead of thrown.
 */
using System;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Webkit;

using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.Handlers;

namespace Lormenia.SurveyEngine.Platform.Android
{
    public class SurveyEngineWebViewClient : WebViewClient
    {
        private readonly SurveyPageHandler _pageHandler;
        private readonly ISurveyEngineLogger _surveyEngineLogger;
        private readonly SurveyEngineUrlInterceptor _urlInterceptor;
        public event Action PageFinished;
       
        public SurveyEngineWebViewClient(Context context, SurveyPageHandler pageHandler, ISurveyEngineLogger surveyEngineLogger)
        {
            _pageHandler = pageHandler;
            _surveyEngineLogger = surveyEngineLogger;
            _urlInterceptor = new SurveyEngineUrlInterceptor(new AssetReader(context), _pageHandler, null);
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, string url)
        {
            try
            {
                // The WebView calls this off the UI thread. A null response or an exception falls
                // through to the base call, which lets the WebView load the URL itself.
                var response = _urlInterceptor.Intercept(url);
                if (response != null)
                {
                    // Encoding.WebName gives the charset name the WebView expects, such as utf-8.
                    return new WebResourceResponse(response.MimeType, response.Encoding.WebName, response.Stream);
                }
            }
            catch (Exception e)
            {
                LogError(url, e);
            }
            
            return base.ShouldInterceptRequest(view, url);
        }
        
        private void LogError(string url, Exception e)
        {
            if (_surveyEngineLogger != null)
            {
                _surveyEngineLogger.LogSurveyEngineEvent(
                    $"Url interceptor error (URL: {url}, Msg: {e.Message})", e);
            }
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            //See sample related to Y.io: https://github.com/xamarin/monodroid-samples/tree/master/android10/MultithreadedWebView
            ThreadPool.QueueUserWorkItem(o =>
            {
                // Runs on a pool thread so URL processing does not block the UI thread. The catch
                // matters because an unhandled exception on a pool thread ends the process.
                try
                {
                    _pageHandler.ProcessUrl(url);
                }
                catch (Exception e)
                {
                    LogError(url, e);
                }
            });

            return true;
        }
        
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            PageFinished?.Invoke();
        }
    }
}
