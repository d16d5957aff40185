/*
 * A floating action menu that shows the dimmer while open and hides it while closed, tracking
 * which state it is in through MenuHidden.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Clans.Fab;
using Java.Interop;
using System;

namespace com.lormenia.selfcompapp.ui
{
    [Register("com.lormenia.selfcompapp.ui.ConsoleFloatingActionMenu")]
    public class ConsoleFloatingActionMenu : BaseFloatingActionMenu
    {
        public ConsoleFloatingActionMenu(Context context) : base(context)
        {
            Init();
        }

        public ConsoleFloatingActionMenu(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public ConsoleFloatingActionMenu(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public ConsoleFloatingActionMenu(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        private void Init()
        {
            // The menu starts closed, so the first toggle opens it and switches the dimmer on.
            MenuHidden = true;
        }

        /// <summary>
        /// The dimmer follows the old MenuHidden value before it is flipped. From the initial true,
        /// the first call turns the dimmer on and sets false, and the second turns it off and sets
        /// true.
        /// </summary>
        public override void Toggle(bool animated)
        {
            ToggleDimmerView(MenuHidden);
            MenuHidden = !MenuHidden;

            base.Toggle(animated);
        }
    }
}
