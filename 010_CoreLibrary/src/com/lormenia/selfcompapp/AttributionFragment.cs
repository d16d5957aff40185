/*
 * Shows a packaged HTML attributions page in a web view, choosing one of two asset files by the
 * app configuration check.
 */
using Android.OS;
using Android.Views;
using Android.Webkit;
using CoreLibrary.App.Configs;
using com.lormenia.selfcompapp.fragments;

namespace com.lormenia.selfcompapp
{
    public class AttributionFragment : BaseFragment
    {		
        private const string LormeniaAttributionsFile = "attributions_lormenia";
        private const string CustomAttributionsFile = "attributions_branded";

        public override string CustomTag => "AttributionFragment";

        public override int LayoutId => Resource.Layout.fragment_attribution;

        /// <summary>
        /// Android recreates fragments through a parameterless constructor.
        /// </summary>
        public AttributionFragment()
        { }

        protected override void InitContentView(View rootView, LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var webview = rootView.FindViewById<WebView>(Resource.Id.wvAttributions);
            var attributionsFile = ConfigService.IsLormeniaApp() ? LormeniaAttributionsFile : CustomAttributionsFile;
            webview.LoadUrl($"file:///android_asset/{attributionsFile}.html");
            // The description is the literal key text, not a resolved string resource.
            webview.ContentDescription = "software_lbl_content";
        }
    }
}
