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

        private void SetOpened(bool opened)
        {
            IsOpened = opened;
            for (var i = 0; i < ChildCount; i++)
            {
                if (GetChildAt(i) is FloatingActionButton button)
                {
                    button.Visibility = opened ? ViewStates.Visible : ViewStates.Gone;
                }
            }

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
        }

        public string LabelText { get; set; }
    }
}
