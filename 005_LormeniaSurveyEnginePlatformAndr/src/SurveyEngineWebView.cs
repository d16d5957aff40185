/*
 * Hosts a survey in an Android WebView and connects it to a SurveyPageHandler. Handler events can
 * be raised from the thread pool, where the web view client passes URLs to ProcessUrl. Each event
 * is re-raised as this view's public event through InvokeOnMainThread, which posts to the
 * Activity's UI thread and drops the call if the Activity or view is gone. In the other direction,
 * page HTML is loaded with the asset base URL. Values such as upload results and positions are
 * pushed into the page by running javascript: URLs built from escaped strings.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;

using Tortebex.Lormenia;
using Tortebex.Lormenia.Authoring.InterviewHistory;

using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Handlers;
using Android.Views.InputMethods;
using Android.Text;

namespace Lormenia.SurveyEngine.Platform.Android
{
    public class SurveyEngineWebView : WebView, ISurveyEngineWebView
    {
        #region Events

        public event Action<InterviewEndReason> InterviewEnd;
        public event Action<NavigationType> SurveyPageReady;
        public event Action<ImageUploadEventArgs> ImageUpload;
        public event Action<int> LanguageChanged;
        public event Action<string> Geolocation;
        public event Action<string> MailTo;
        public event Action<string, bool> PlayVideo;
        public event Action<string, bool> PlayAudio;
        public event Action<VideoUploadEventArgs> VideoUpload;
        public event Action<AudioUploadEventArgs> AudioUpload;
        public event Action Print;
        public event Action UserInteractionDetected;
        public event Action<string> OpenWebView;
        public event Action SurveyPageLoaded;
        public event Action<CodeCaptureEventArgs> CodeCapture;
        #endregion

        /// <summary>
        /// Null until InitializeSurveyEngine runs. With the Context-only constructor,
        /// SetPageHandler must be called before CurrentRespondentInfo or any navigation member is
        /// used.
        /// </summary>
        private SurveyPageHandler _pageHandler;
        private ISurveyEngineLogger _surveyEngineLogger;

        /// <summary>
        /// Null when the view was built with a Context that is not an Activity, in which case
        /// InvokeOnMainThread drops every action.
        /// </summary>
        private readonly Activity _context;
        
        /// <summary>
        /// Not used, child elements are not supported.
        /// </summary>
        public SurveyEngineWebView(Context context) : base(context)
        {
           _context = context as Activity;
        }

        protected SurveyEngineWebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // Used when the runtime creates a managed wrapper for an existing Java view. The
            // Context is read from the Java side, and no page handler is attached here.
            _context = base.Context as Activity;
        }

        /// <summary>
        /// Sets a surveyPageHandler via dependency injection.
        /// </summary>
        public void SetPageHandler(SurveyPageHandler surveyPageHandler)
        {
            // No logger is passed on this path, so actions that are skipped are not logged.
            InitializeSurveyEngine(surveyPageHandler);
        }

        public CurrentRespondentInfo CurrentRespondentInfo
        {
            get { return _pageHandler.CurrentRespondentInfo; }
        }

        public SurveyEngineWebView(Activity context, SurveyPageHandler surveyPageHandler, ISurveyEngineLogger surveyEngineLogger)
                : base(context)
        {
            _context = context;
            InitializeSurveyEngine(surveyPageHandler, surveyEngineLogger);
        }

        /// <summary>
        /// Subscribes to the handler's events, installs the custom web view and chrome clients, and
        /// configures JavaScript, file access and zoom.
        /// </summary>
        private void InitializeSurveyEngine(SurveyPageHandler surveyPageHandler, ISurveyEngineLogger surveyEngineLogger = null)
        {
            _surveyEngineLogger = surveyEngineLogger;
            _pageHandler = surveyPageHandler;

            // JavascripCallback lets the handler run script in the page, and SurveyPageReady
            // delivers page HTML to RenderWebView.
            _pageHandler.JavascripCallback += ExecuteJavascript;
            _pageHandler.SurveyPageReady += RenderWebView;
            _pageHandler.InterviewEnd += OnInterviewEnd;
            _pageHandler.ImageUpload += OnImageUpload;
            _pageHandler.LanguageChanged += OnLanguageChanged;
            _pageHandler.PlayVideo += OnPlayVideo;
            _pageHandler.PlayAudio += OnPlayAudio;
            _pageHandler.Geolocation += OnGeolocation;
            _pageHandler.MailTo += OnMailTo;
            _pageHandler.VideoUpload += OnVideoUpload;
            _pageHandler.AudioUpload += OnAudioUpload;
            _pageHandler.Print += OnPrint;
            _pageHandler.OpenWebView += OnOpenWebView;
            _pageHandler.CodeCapture += OnCodeCapture;
            _pageHandler.DomReady += OnDomReady;

            // The client gets the same handler so that URLs opened in the page reach ProcessUrl,
            // and it serves asset requests through its own interceptor.
            var webViewClient = new SurveyEngineWebViewClient(_context, surveyPageHandler, surveyEngineLogger);
            // The client's PageFinished event reaches the host as SurveyPageLoaded.
            webViewClient.PageFinished += OnPageFinished;

            SetWebViewClient(webViewClient);
            SetWebChromeClient(new SurveyEngineWebChromeClient());
            
            Settings.JavaScriptEnabled = true;
            // These two file-URL settings exist only from API level 16.
            if ((int)Build.VERSION.SdkInt >= 16)
            {
                //Allow direct loading of files with js mono.interop in scripts, otherwise it will be blocked because of CORS
                Settings.AllowFileAccessFromFileURLs = true;
                Settings.AllowUniversalAccessFromFileURLs = false;
            }

            // Pinch zoom stays enabled while the on-screen zoom buttons are hidden.
            Settings.BuiltInZoomControls = true;
            Settings.DisplayZoomControls = false;
            Settings.SetRenderPriority(WebSettings.RenderPriority.High);

            // Passing true also clears disk-cached files, so assets from an earlier session are
            // not reused.
            ClearCache(true);
        }

        private void OnDomReady()
        {
            // Example: a root ending in '/files/' yields an AbsoluteUri ending in '/files', which
            // the page script receives as the app location for processing media tags.
            var appUri = new Uri(SurveyEnginePathProvider.Current.Root)
                .AbsoluteUri
                .TrimEnd('/');
            
            ExecuteJavascript($"__processMediaTags('android', '{EscapeJavascriptString(appUri)}')");
        }

        private void OnPageFinished()
        {
            // Raised directly on the thread that called OnPageFinished, without the liveness check
            // used by the other events.
            SurveyPageLoaded?.Invoke();
        }

        /// <summary>
        /// Copying the delegate to a local ensures the null check and the later UI-thread call use
        /// the same subscriber list, even if handlers change in between. The other On methods
        /// follow the same pattern.
        /// </summary>
        protected virtual void OnInterviewEnd(InterviewEndReason message)
        {
            var eventHandler = InterviewEnd;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(message));
            }
        }

        protected virtual void OnSurveyPageReady(NavigationType navigationType)
        {
            var eventHandler = SurveyPageReady;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(navigationType));
            }
        }

        protected virtual void OnImageUpload(ImageUploadEventArgs eventArgs)
        {
            var eventHandler = ImageUpload;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(eventArgs));
            }
        }

        protected virtual void OnLanguageChanged(int lanquageId)
        {
            var eventHandler = LanguageChanged;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(lanquageId));
            }
        }

        public void RenderWebView(string html)
        {
            InvokeOnMainThread(() =>
            {
                //"file:///android_asset/" - is used to load static css/js that was specified in pages
                LoadDataWithBaseURL("file:///android_asset/", html, "text/html", "utf-8", "");
            });
        }

        public void RenderWebView(string html, NavigationType navigationType)
        {
            RenderWebView(html);
            // The ready event is queued after the load request, so handlers see them in that
            // order. The page may still be loading at that point, and SurveyPageLoaded marks the
            // finished load.
            OnSurveyPageReady(navigationType);
        }

        public void ExecuteJavascript(string javascriptCode)
        {
            InvokeOnMainThread(() =>
            {
                // A javascript: URL runs the code in the current page instead of navigating.
                // Posting to the UI thread lets any thread call this method.
                LoadUrl($"javascript:{javascriptCode}");
            });
        }

        /// <summary>
        /// The check runs twice because RunOnUiThread may run the action later, after an
        /// orientation change has disposed the Activity or view and zeroed its Handle. Either
        /// failed check logs the event and skips the action.
        /// </summary>
        private void InvokeOnMainThread(Action action)
        {
            if(CheckJavaObjectAliveForOrientationChange())
            {
                _context.RunOnUiThread(() =>
                {
                    if (CheckJavaObjectAliveForOrientationChange())
                    {
                        action.Invoke();                        
                    }
                    else
                    {
                        _surveyEngineLogger?.LogSurveyEngineEvent("WebView Java Object is disposed. Skip the processing", null);
                    }
                });
            }
            else
            {
                _surveyEngineLogger?.LogSurveyEngineEvent("WebView Java Object is disposed. Skip the processing", null);
            }            
        }

        public void RenderFirstPage(LormeniaConstants.SurveyPageRenderingMode renderingMode)
        {
            // Navigation members only forward to the page handler, and the resulting page comes
            // back through the handler's events.
            _pageHandler.RenderFirstPage(renderingMode);
        }

        public void NavigateBack()
        {
            _pageHandler.NavigateBack();
        }

        public void NavigateForward()
        {
            _pageHandler.NavigateForward();
        }
        
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            //The height of the webview could change when the webview is brought to the foreground after a call to JS navigate;
            //When the onearray goes suddenly from two lines to one the height changes and the userinput gets scrolled off the webview as the button moves up to the end of the webview,
            //we detect that the height has changed and update the parent with that height + 10,then go back to the original height they show the controls.
            if (h - oldh > 100) // the height really did increase
            {
                // Example: growing from 800 to 950 pixels, a rise of 150, triggers the nudge,
                // while a rise of 100 or less, or any shrink, does not. The delay runs on a
                // background task so the UI thread is not blocked for 500 ms.
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(500);
                    InvokeOnMainThread(() => 
                    {
                        // Shrinking by 10 and restoring forces a fresh layout pass at the original
                        // bounds.
                        Layout(base.Left, base.Top, base.Right, base.Bottom-10);
                        Layout(base.Left, base.Top, base.Right, base.Bottom + 10);
                    });
                });
            }
        }

        /// <summary>
        /// Check whether the App Context and WebView Java Object is disposed or not for orientation change. If the object is disposed then the "Handles" set to IntPtr.Zero
        /// </summary>
        /// <returns></returns>
        private bool CheckJavaObjectAliveForOrientationChange()
        {
            bool IsJavaObjectAlive = false;
            // A disposed Java peer reports IntPtr.Zero as its Handle, so both the Activity and
            // this view must be non-zero.
            if (_context != null && _context.Handle != System.IntPtr.Zero && Handle != System.IntPtr.Zero)
            {
                IsJavaObjectAlive = true;
            }

            return IsJavaObjectAlive;
        }

        /// <summary>
        /// Change the language of the survey. Make sure to call on the UIThread
        /// </summary>
        /// <param name="surveyLanguageId">Survey Language Id</param>
        public void ChangeLanguageForTheNextPage(int surveyLanguageId)
        {
            // The language id is an int, so it needs no escaping.
            ExecuteJavascript($"__ChangeLanguage('{surveyLanguageId}')");
        }

        public void Redo(InterviewHistoryEntry redoQuestion)
        {
            _pageHandler.Redo(redoQuestion);
        }

        public void FastForward()
        {
            _pageHandler.FastForward();
        }

        public void Pause()
        {
            _pageHandler.Pause();
        }

        public void SetUploadedImage(string questionId, string imageId, string imagePath)
        {
            // Each argument is escaped before it is placed inside single quotes in the script.
            ExecuteJavascript($"__SetUploadedImage('{EscapeJavascriptString(questionId)}','{EscapeJavascriptString(imageId)}','{EscapeJavascriptString(imagePath)}')");
        }

        public void SetCurrentPosition(string questionId, double latitute, double longitude)
        {
            // InvariantCulture keeps a decimal point in the coordinates, for example 52.5 rather
            // than 52,5 under some locales, so the script gets the same text on every device.
            ExecuteJavascript(string.Format(CultureInfo.InvariantCulture, "__SetGeolocationQuestion('{0}', '{1}', '{2}')", EscapeJavascriptString(questionId), latitute, longitude));
        }

        protected virtual void OnPlayVideo(string videoUrl, bool externalApp)
        {
            var eventHandler = PlayVideo;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(videoUrl, externalApp));
            }
        }

        protected virtual void OnPlayAudio(string audioUrl, bool externalApp)
        {
            var eventHandler = PlayAudio;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(audioUrl, externalApp));
            }
        }

        private void OnGeolocation(string questionId)
        {
            var eventHandler = Geolocation;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(questionId));
            }
        }

        private void OnMailTo(string mailUrl)
        {
            var eventHandler = MailTo;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(mailUrl));
            }
        }

        protected virtual void OnVideoUpload(VideoUploadEventArgs eventArgs)
        {
            var eventHandler = VideoUpload;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(eventArgs));
            }
        }

        public void SetUploadedVideo(string questionId, string uploadId, string filePath, string length)
        {
            ExecuteJavascript($"__SetUploadedVideo('{EscapeJavascriptString(questionId)}','{EscapeJavascriptString(uploadId)}','{EscapeJavascriptString(filePath)}','{EscapeJavascriptString(length)}')");
        }

        protected virtual void OnAudioUpload(AudioUploadEventArgs eventArgs)
        {
            var eventHandler = AudioUpload;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(eventArgs));
            }
        }

        public void SetUploadedAudio(string questionId, string uploadId, string filePath, string length)
        {
            ExecuteJavascript($"__SetUploadedAudio('{EscapeJavascriptString(questionId)}','{EscapeJavascriptString(uploadId)}','{EscapeJavascriptString(filePath)}','{EscapeJavascriptString(length)}')");
        }

        private void OnPrint()
        {
            var eventHandler = Print;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler());
            }
        }

        public override IInputConnection OnCreateInputConnection(EditorInfo outAttrs)
        {
            // The base connection can be null when the view offers no text input, and it is then
            // returned as is, with no interaction tracking.
            var inputConnection = base.OnCreateInputConnection(outAttrs);
            if (inputConnection != null)
            {
                var connectionWrapper = new KeyboardInteractionInputConnectionWrapper(inputConnection);
                // The handler is attached to each new wrapper, because the WebView may create a
                // new input connection whenever an editor gains focus.
                connectionWrapper.KeyboardInteractionDected += OnUserInteractionDetected;
                return connectionWrapper;
            }

            return inputConnection;
        }

        private void OnUserInteractionDetected()
        {
            var eventHandler = UserInteractionDetected;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler());
            }
        }

        public override bool DispatchKeyEvent(KeyEvent e)
        {
            // Every key event and touch event counts as interaction and is reported before normal
            // dispatch, each through a UI-thread post.
            OnUserInteractionDetected();
            
            return base.DispatchKeyEvent(e);
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            OnUserInteractionDetected();

            return base.DispatchTouchEvent(e);
        }

        private void OnOpenWebView(string url)
        {
            var eventHandler = OpenWebView;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(url));
            }
        }

        public void OnCodeCapture(CodeCaptureEventArgs eventArgs)
        {
            var eventHandler = CodeCapture;

            if (eventHandler != null)
            {
                InvokeOnMainThread(() => eventHandler(eventArgs));
            }
        }

        public void SetCapturedCode(string questionId, string capturedCode)
        {
            ExecuteJavascript("__SetCapturedCode('" + EscapeJavascriptString(questionId) + "', '" + EscapeJavascriptString(capturedCode) + "')");
        }

        private static string EscapeJavascriptString(string value)
        {
            // Null and empty values are returned unchanged, and a null prints as nothing inside
            // the interpolated scripts.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Backslashes are doubled first so the backslashes added by later replacements are not
            // doubled again. Example: it's becomes it\'s and a line break becomes \n, so the value
            // stays one single-quoted script string. U+2028 and U+2029 are escaped because older
            // JavaScript treats them as line ends inside string literals.
            return value
                .Replace("\\", "\\\\")
                .Replace("'", "\\'")
                .Replace("\"", "\\\"")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028")
                .Replace("\u2029", "\\u2029");
        }

        /// <summary>
        /// From the same Android sample project https://github.com/xamarin/monodroid-samples.
        /// This wrapper will allow us to catch the touch events in the virtual keyboard. Touch events in the 
        /// virtual keyboard do now get reported by the web view. So the Web view will not fire an event when the 
        /// user closes an virtual keyboard by touching on a field that does not require the virtual keyboard. This 
        /// wrapper will fire an touch event every time the user touches the screen.
        /// </summary>
        private class KeyboardInteractionInputConnectionWrapper : InputConnectionWrapper
        {
            /// <summary>
            /// Called when the user interaction is detected in the virtual Keyboard
            /// </summary>
            public event Action KeyboardInteractionDected;

            /// <summary>
            /// Passing false fixes the wrapped connection for the wrapper's lifetime, and keyboard
            /// calls are forwarded to it unchanged.
            /// </summary>
            public KeyboardInteractionInputConnectionWrapper(IInputConnection connection) : base(
                connection, false)
            {
            }

            private void OnKeyboardInteractionDected()
            {
                KeyboardInteractionDected?.Invoke();
            }

            /// <summary>
            /// BeginBatchEdit and GetCursorCapsMode serve as signals that the soft keyboard is
            /// active, and each raises the event before forwarding the call.
            /// </summary>
            public override bool BeginBatchEdit()
            {
                OnKeyboardInteractionDected();

                return base.BeginBatchEdit();
            }

            public override CapitalizationMode GetCursorCapsMode(CapitalizationMode reqModes)
            {
                OnKeyboardInteractionDected();

                return base.GetCursorCapsMode(reqModes);
            }
        }
    }
}
