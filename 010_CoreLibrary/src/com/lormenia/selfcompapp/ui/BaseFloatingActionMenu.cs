/*
 * A floating action menu that works with a separate dimmer view. InitActionMenu must be called
 * with that view first. After that, a click on the dimmer toggles the menu without animation, and
 * subclasses show or hide the dimmer through ToggleDimmerView. MenuHidden is a plain flag that the
 * subclasses keep in step with the menu.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Clans.Fab;
using System;

namespace com.lormenia.selfcompapp.ui
{
    public class BaseFloatingActionMenu : FloatingActionMenu
    {
        private RelativeLayout _dimmerView;
        public bool MenuHidden { get; set; }

        public BaseFloatingActionMenu(Context context) : base(context)
        {
        }

        public BaseFloatingActionMenu(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public BaseFloatingActionMenu(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BaseFloatingActionMenu(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public void InitActionMenu(RelativeLayout dimmerView)
        {
            _dimmerView = dimmerView;

            // Removing the handler before adding it leaves a single click handler when
            // InitActionMenu runs more than once.
            _dimmerView.Click -= OnDimmerViewClicked;
            _dimmerView.Click += OnDimmerViewClicked;
            _dimmerView.Visibility = ViewStates.Gone;

            // Outside touches are left to the dimmer view rather than handled by the menu itself.
            SetClosedOnTouchOutside(false);
        }

        public void OnDimmerViewClicked(Object sender, EventArgs e)
        {
            Toggle(false);
        }

        public void ToggleDimmerView(bool dimmerOn)
        {
            if (_dimmerView == null)
            {
                return;
            }
            if (dimmerOn)
            {
                _dimmerView.Visibility = ViewStates.Visible;
            }
            else
            {
                _dimmerView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Needs InitActionMenu to have run first. At alpha 0 the dimmer cannot be seen, but while
        /// it is visible it still takes clicks.
        /// </summary>
        public void SetDimmerViewTransparent(bool dimmerTransparent)
        {
            if (dimmerTransparent)
            {
                _dimmerView.Alpha = 0.0f;
            }
            else
            {
                _dimmerView.Alpha = 1f;
            }
        }
    }
}
