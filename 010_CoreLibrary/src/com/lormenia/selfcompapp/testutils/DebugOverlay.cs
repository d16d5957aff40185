/*
 * Test overlay placed over the current activity. It shows the name of the screen last reported by
 * ConnectFragment and offers a button whose long press opens an action list with a database query
 * pad. All state is static, so only one activity is connected at a time; Connect always detaches
 * the earlier overlay first, and UI updates go through a UiHandler that Connect creates and
 * Disconnect releases.
 */
using Android.App;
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
    public static class DebugOverlay
    {
        /// <summary>
        /// Posts text updates to the UI thread; a null value means no activity is connected.
        /// </summary>
        private static UiHandler _uiHandler;

        private static FrameLayout _overlayContainer;
        private static TextView _overlayInfo;
        private static Android.Widget.Button _overlayAction;


        private static AlertDialog _overlayActionDialog;

        private static Android.App.Activity _activity;
        /// <summary>
        /// The screen name survives Disconnect, so the next Connect shows it right away.
        /// </summary>
        private static string _contextName; // used to identify the current page/screen/context of the test.

        /// <summary>
        /// Size of the action button in dp, converted to pixels by Px.
        /// </summary>
        private static int WindowWidth = 40;
        private static int WindowHeight = 20;

        /// <summary>
        /// Puts the overlay over the activity's content: the current screen's name and a button
        /// whose long press opens the action list.
        /// </summary>
        public static void Connect(Android.App.Activity activity)
        {
            // Removing the old overlay first keeps a second container from being added when
            // Connect is called again.
            Disconnect();
            _activity = activity;
            _uiHandler = new UiHandler(typeof(DebugOverlay));
            _uiHandler.CreateHandler();

            _overlayContainer = new FrameLayout(activity);
            _overlayInfo = new TextView(activity);
            _overlayAction = new Android.Widget.Button(activity) { Text = "debug_overlay" };
            _overlayAction.LongClick += OnOverlayActionClicked;
            _overlayContainer.AddView(_overlayInfo);
            _overlayContainer.AddView(_overlayAction, new FrameLayout.LayoutParams(Px(activity, WindowWidth), Px(activity, WindowHeight)));
            // The overlay is added on top of the activity's existing content and sized to wrap its
            // children.
            activity.AddContentView(_overlayContainer, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            SetOverlayInfo();
        }

        /// <summary>
        /// Detaches the overlay from whatever parent holds it and drops the references to the
        /// activity and views.
        /// </summary>
        public static void Disconnect()
        {
            (_overlayContainer?.Parent as ViewGroup)?.RemoveView(_overlayContainer);
            _uiHandler?.ReleaseHandler();
            _uiHandler = null;
            _overlayContainer = null;
            _overlayInfo = null;
            _overlayAction = null;
            _activity = null;
        }

        private static int Px(Context context, int dp)
        {
            // Converts dp to pixels using the screen density. For example, 40 dp at density 2.0
            // gives 80 px and 20 dp gives 40 px.
            return (int)(dp * context.Resources.DisplayMetrics.Density);
        }

        public static void ConnectFragment(Android.App.Fragment fragment)
        {
            _contextName = fragment.GetType().Name;
            // The text is updated only while an activity is connected; otherwise the name is just
            // stored for the next Connect.
            if (_uiHandler != null)
            {
                SetOverlayInfo();
            }
        }

        public static void DisconnectFragment(Android.App.Fragment fragment)
        {
            // The name is cleared only if it still belongs to this fragment, so a fragment that
            // was connected more recently keeps its name.
            if (_contextName == fragment.GetType().Name)
            {
                _contextName = null;
            }
        }

        /// <summary>
        /// A long press rather than a tap opens the menu, and any dialog that is still open is
        /// dismissed first, so at most one is shown.
        /// </summary>
        private static void OnOverlayActionClicked(object sender, Android.Views.View.LongClickEventArgs e)
        {
            if (_activity == null) return;

            if (_overlayActionDialog != null)
            {
                _overlayActionDialog.Dismiss();
                _overlayActionDialog = null;
            }

            var items = new List<string>() { "debug_overlay_action_query" };

            _overlayActionDialog = new AlertDialog.Builder(_activity).SetTitle("Automation Overlay").SetItems(items.ToArray(), OnOverlayActionSelected).Create();

            _overlayActionDialog.Show();
        }

        private static void OnOverlayActionSelected(object sender, DialogClickEventArgs args)
        {
            if (_overlayActionDialog != null)
            {
                _overlayActionDialog.Dismiss();
                _overlayActionDialog = null;
            }
            
            if (_activity == null) return;

            // Index 0 is the only entry in the action list, the query pad.
            if (args.Which == 0)
            {
                new QueryPadFragment().Show(_activity.FragmentManager, "QueryPadFragment");
            }
        }

        private static void SetOverlayInfo()
        {
            // Posted to the UI thread because the view can only be changed there; an empty name
            // leaves the old text in place.
            _uiHandler.PostUi(() =>
            {
                if (string.IsNullOrEmpty(_contextName)) return;
                _overlayInfo.SetText(_contextName, TextView.BufferType.Normal);
            });
        }
    }
}
