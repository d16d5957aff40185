/*
 * Shows an image button that dims its image while pressed, setting the alpha to 70 on touch down
 * and back to 255 on touch up. It registers itself as its own touch listener and then passes each
 * event on to the normal touch handling, so clicks still work.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace com.lormenia.selfcompapp.ui
{
    [Register("com.lormenia.selfcompapp.ui.TintImageButton")]
    public class TintImageButton : ImageButton, View.IOnTouchListener
    {
        private bool _selected;

        public TintImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        private void Init()
        {
            _selected = false;
            SetOnTouchListener(this);
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // _selected keeps repeated down or up events from applying the same alpha again.
            if (e.Action == MotionEventActions.Down && _selected == false)
            {
                ImageAlpha = 70;
                _selected = true;
            }
            else if (e.Action == MotionEventActions.Up && _selected == true)
            {
                ImageAlpha = 255;
                _selected = false;
            }

            // Returning the base result keeps press state and click listeners working as they do
            // for a plain button.
            return base.OnTouchEvent(e);
        }
    }
}
