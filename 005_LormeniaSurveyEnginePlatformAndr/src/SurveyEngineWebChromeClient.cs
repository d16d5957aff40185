/*
 * Gives survey pages native handling for geolocation requests and for JavaScript alert and confirm
 * dialogs.
 */
using Android.Webkit;

namespace Lormenia.SurveyEngine.Platform.Android
{
    public class SurveyEngineWebChromeClient : WebChromeClient
    {
        public override void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback)
        {
            // Grants geolocation to every origin without asking the user, and the false flag tells
            // the WebView not to remember the grant.
            callback.Invoke(origin, true, false);
        }

        public override bool OnJsConfirm(WebView view, string url, string message, JsResult result)
        {
            var alert = new global::Android.App.AlertDialog.Builder(view.Context)
                .SetMessage(message)
                .SetPositiveButton(global::Android.Resource.String.Ok, (sender, args) => { result.Confirm(); })
                .SetNegativeButton(global::Android.Resource.String.Cancel, (sender, args) => { result.Cancel(); })
            .Create();
            
            // The dialog cannot be dismissed with back or an outside touch, so one of its buttons
            // completes the JsResult. Returning true tells the WebView the app shows the dialog
            // itself.
            alert.SetCancelable(false);
            alert.SetCanceledOnTouchOutside(false);
            alert.Show();
            
            return true;
        }

        public override bool OnJsAlert(WebView view, string url, string message, JsResult result)
        {
            var alert = new global::Android.App.AlertDialog.Builder(view.Context)
                .SetMessage(message)
                .SetPositiveButton(global::Android.Resource.String.Ok, (sender, args) => { result.Confirm(); })
                .SetCancelable(false)
                .Create();
            
            alert.SetCancelable(false);
            alert.SetCanceledOnTouchOutside(false);
            alert.Show();

            return true;
        }
    }
}
