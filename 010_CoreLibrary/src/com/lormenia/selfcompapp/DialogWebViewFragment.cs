/*
 * Shows a URL in a full-screen dialog that holds a WebView with JavaScript enabled. The URL is
 * kept in a field and also in the fragment's argument Bundle. When Android recreates the fragment
 * through the parameterless constructor, OnCreate restores the URL from those arguments. The page
 * loads in OnStart, so it reloads each time the dialog starts again.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace com.lormenia.selfcompapp
{
    public class DialogWebViewFragment : DialogFragment
    {
        WebView _webView;
        string _url;

        /// <summary>
        /// Used when the framework recreates the fragment; _url then stays null until OnCreate
        /// reads it back from Arguments.
        /// </summary>
        public DialogWebViewFragment()
        {
        }

        public DialogWebViewFragment(string url)
        {
            _url = url;
            var args = new Bundle();
            args.PutString("url", url);
            Arguments = args;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Reads Arguments only when the field is unset, which happens after recreation.
            if (_url == null && Arguments != null)
                _url = Arguments.GetString("url");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.dialog_web_view, container, false);
            _webView = rootView.FindViewById<WebView>(Resource.Id.webview);
            _webView.Settings.JavaScriptEnabled = true;
            // A plain WebViewClient keeps link navigation inside this WebView instead of handing
            // it to an external browser.
            _webView.SetWebViewClient(new WebViewClient());

            var dialog = Dialog;
            if (dialog != null)
            {
                dialog.Window.SetLayout(WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.MatchParent);
                dialog.Window.Attributes.Gravity = GravityFlags.FillHorizontal;
                dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Black));
                dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }

            return rootView;
        }

        public override void OnStart()
        {
            base.OnStart();

            // If _url is still null here, nothing useful is loaded.
            _webView.LoadUrl(_url);
        }
    }
}
