/*
 * A linear layout whose horizontal offset is set as a fraction of its own width, through
 * getFraction and setFraction exported to Java under those names. A fraction set before the first
 * layout, while Width is still 0, is applied again once the width is known. A one-shot pre-draw
 * listener does this.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;
using System;

namespace com.lormenia.selfcompapp.ui
{
    [Register("com.lormenia.selfcompapp.ui.FractionRelativeLayout")]
    public class FractionRelativeLayout : LinearLayout
    {
        private float xFraction;

        private ViewTreeObserver.IOnPreDrawListener _preDrawListener;

        public FractionRelativeLayout(Context context) : base(context) { }
        public FractionRelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public FractionRelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FractionRelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        [Export("getFraction")]
        public float getFraction()
        {
            return xFraction;
        }

        [Export("setFraction")]
        public void setFraction(float fraction)
        {
            xFraction = fraction;

            if (Width == 0 && _preDrawListener == null)
            {
                // The listener is added at most once per instance, since the field is never
                // cleared.
                _preDrawListener = new PreDrawListener(this);
                ViewTreeObserver.AddOnPreDrawListener(_preDrawListener);
            }

            // Width 400 and fraction -1 give TranslationX -400, moving the view one full width to
            // the left.
            float translationX = Width * fraction;
            TranslationX = translationX;
        }

        private class PreDrawListener : Java.Lang.Object, ViewTreeObserver.IOnPreDrawListener
        {
            private FractionRelativeLayout _layout;

            public PreDrawListener(FractionRelativeLayout layout)
            {
                _layout = layout;
            }

            public bool OnPreDraw()
            {
                // The listener removes itself before reapplying the fraction, so it runs once.
                // Returning true lets the draw go ahead.
                _layout.ViewTreeObserver.RemoveOnPreDrawListener(this);

                _layout.setFraction(_layout.getFraction());

                return true;
            }
        }
    }
}
