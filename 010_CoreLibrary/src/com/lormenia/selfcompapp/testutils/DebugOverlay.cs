using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace com.lormenia.selfcompapp.testutils
{
    /// <summary>
    /// Debug overlay that gives access to the query pad.
    /// </summary>
    public static class DebugOverlay
    {
        private static UiHandler _uiHandler;

        private static FrameLayout _overlayContainer;
        private static TextView _overlayInfo;
        private static Android.Widget.Button _overlayAction;


        private static AlertDialog _overlayActionDialog;

        private static Android.App.Activity _activity;
        private static string _contextName; // used to identify the current page/screen/context of the test.

        private static int WindowWidth = 40;
        private static int WindowHeight = 20;

        public static void Connect(Android.App.Activity activity)
        {
        }

        public static void Disconnect()
        {
        }

        /// <summary>
        /// Converts dp to pixels, truncating: 40 dp at density 2.75 is 110 px.
        /// </summary>
        private static int Px(Context context, int dp)
        {
            return (int)(dp * context.Resources.DisplayMetrics.Density);
        }

        public static void ConnectFragment(Android.App.Fragment fragment)
        {
        }

        public static void DisconnectFragment(Android.App.Fragment fragment)
        {
        }

        private static void OnOverlayActionClicked(object sender, Android.Views.View.LongClickEventArgs e)
        {
            if (_activity == null) return;

            // Any open dialog is dismissed first so that only one is shown and the field never
            // holds a stale dialog.
            if (_overlayActionDialog != null)
            {
                _overlayActionDialog.Dismiss();
                _overlayActionDialog = null;
            }

            // Position 0 in this list is what OnOverlayActionSelected opens as the query pad; keep
            // the order when adding items.
            var items = new List<string>() { "debug_overlay_action_query" };

            _overlayActionDialog = new AlertDialog.Builder(_activity).SetTitle("Automation Overlay").SetItems(items.ToArray(), OnOverlayActionSelected).Create();

            _overlayActionDialog.Show();
        }

        private static void OnOverlayActionSelected(object sender, DialogClickEventArgs args)
        {
            // The dialog is dismissed even if the activity has gone, so no dialog is left
            // attached.
            if (_overlayActionDialog != null)
            {
                _overlayActionDialog.Dismiss();
                _overlayActionDialog = null;
            }
            
            if (_activity == null) return;

            if (args.Which == 0)
            {
                new QueryPadFragment().Show(_activity.FragmentManager, "QueryPadFragment");
            }
        }

        private static void SetOverlayInfo()
        {
            // Posted to the UI thread because views may only be changed there; an empty context
            // name leaves the text as it is.
            _uiHandler.PostUi(() =>
            {
                if (string.IsNullOrEmpty(_contextName)) return;
                _overlayInfo.SetText(_contextName, TextView.BufferType.Normal);
            });
        }
    }
}
