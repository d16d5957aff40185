// Stands in for the Clans floating action button library (Clans.Fab): a menu that opens and closes its buttons.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Clans.Fab
{
    public class FloatingActionMenu : ViewGroup
    {
        public FloatingActionMenu(Context context) : base(context)
        {
        }

        public FloatingActionMenu(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FloatingActionMenu(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public FloatingActionMenu(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool IsOpened { get; private set; }
        public bool ClosedOnTouchOutside { get; private set; } = true;

        public event EventHandler<MenuToggleEventArgs> MenuToggle;

        /// <summary>Opens or closes the menu: its buttons show while it is open.</summary>
        public virtual void Toggle(bool animate)
        {
            if (IsOpened)
            {
                Close(animate);
            }
            else
            {
                Open(animate);
            }
        }

        public void Open(bool animate) => SetOpened(true);

        public void Close(bool animate) => SetOpened(false);

        /// <summary>A tap on the menu is a tap on its menu button: it opens or closes the menu.</summary>
        public override bool PerformClick()
        {
            base.PerformClick();
            Toggle(true);
            return true;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up)
            {
                PerformClick();
            }

            return true;
        }

        private void SetOpened(bool opened)
        {
            IsOpened = opened;
            MenuToggle?.Invoke(this, new MenuToggleEventArgs(opened));
        }

        public void SetClosedOnTouchOutside(bool close) => ClosedOnTouchOutside = close;

        public class MenuToggleEventArgs : EventArgs
        {
            public MenuToggleEventArgs(bool opened)
            {
                Opened = opened;
            }

            public bool Opened { get; }
        }
    }

    public class FloatingActionButton : Android.Widget.ImageButton
    {
        public FloatingActionButton(Context context) : base(context)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var label = attrs?.GetAttributeValue("http://schemas.android.com/apk/res/android", "text");
            LabelText = label == null ? null : context.Resources.ResolveText(label);
        }

        public string LabelText { get; set; }

        /// <summary>A button the app has not made Gone shows only while its menu is open (a closed menu lays its buttons out hidden).</summary>
        public override ViewStates Visibility
        {
            get => base.Visibility == ViewStates.Visible && Parent is FloatingActionMenu menu && !menu.IsOpened ? ViewStates.Invisible : base.Visibility;
            set => base.Visibility = value;
        }
    }
}
