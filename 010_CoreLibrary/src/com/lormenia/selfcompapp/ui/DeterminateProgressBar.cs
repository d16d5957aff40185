/*
 * A view that draws a horizontal progress bar. It first draws a rounded background strip, then a
 * fill whose width is the progress as a percentage of the width inside the padding, clipped to the
 * strip's rounded shape. Both colours come from the view's styled attributes and default to
 * transparent.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace com.lormenia.selfcompapp.ui
{
    [global::Android.Runtime.RegisterAttribute("com.lormenia.selfcompapp.ui.DeterminateProgressBar")]
    public class DeterminateProgressBar : View
    {
        private const float Padding = 10f;
        private const float BarRoundCorner = 5f;

        private int _progress = 0;

        private Color _progressBarColor;

        private Color _progressBarBackgroundColor;

        Paint _progressPaint;

        public DeterminateProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(attrs);
        }

        public DeterminateProgressBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(attrs);
        }

        private void Initialize(Android.Util.IAttributeSet attrs)
        {
            _progress = 0;

            _progressPaint = new Paint();
            _progressPaint.SetStyle(Paint.Style.FillAndStroke);

            // The TypedArray must be recycled after use, and the finally block does this even if
            // reading a colour throws.
            var a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.DeterminateProgressBar, 0, 0);

            try
            {
                SetProgressBarColor(a.GetColor(Resource.Styleable.DeterminateProgressBar_progressBarColor, (int)Color.Transparent));
                SetProgressBarBackgroundColor(a.GetColor(Resource.Styleable.DeterminateProgressBar_progressBarBackgroundColor, (int)Color.Transparent));
            }
            finally
            {
                a.Recycle();
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // This is a quarter of the height, so the strip runs from Height/4 to 3*Height/4; with
            // Height 40 it spans 10 to 30.
            float yCenter = Height / 2.0f / 2.0f;

            _progressPaint.Color = _progressBarBackgroundColor;
            RectF background = new RectF(Padding, 0 + yCenter, Width - Padding, Height - yCenter);
            canvas.DrawRoundRect(background, BarRoundCorner, BarRoundCorner, _progressPaint);

            Path roundPath = new Path();
            roundPath.AddRoundRect(background, BarRoundCorner, BarRoundCorner, Path.Direction.Cw);
            // Clipping to the rounded strip gives the square-ended fill rounded corners and cuts
            // off any part that reaches past the strip.
            canvas.ClipPath(roundPath);

            _progressPaint.Color = new Color((int)_progressBarColor);
            float targetProgress = GetTargetX(_progress);
            RectF progress = new RectF(Padding, 0 + yCenter, targetProgress + Padding, Height - yCenter);
            canvas.DrawRect(progress, _progressPaint);

            canvas.ClipRect(new RectF(0, 0, Width, Height));
        }

        /// <summary>
        /// Maps a percentage to a width inside the padding: Width 220 and progress 50 give (220 -
        /// 20) * 50 / 100 = 100, so the fill runs from 10 to 110.
        /// </summary>
        private float GetTargetX(float target)
        {
            return (Width - (Padding * 2)) * target / 100f;
        }

        /// <summary>
        /// No range check is made; values above 100 are cut off by the clip in OnDraw.
        /// PostInvalidate schedules a redraw and can be called off the UI thread.
        /// </summary>
        public void SetProgress(int progress)
        {
            _progress = progress;
            PostInvalidate();
        }

        public void AddProgress(int progress)
        {
            SetProgress(_progress + progress);
        }

        void SetProgressBarColor(int progressBarColor)
        {
            _progressBarColor = new Color(progressBarColor);
            PostInvalidate();
        }

        void SetProgressBarBackgroundColor(int progressBarBackgroundColor)
        {
            _progressBarBackgroundColor = new Color(progressBarBackgroundColor);
            PostInvalidate();
        }
    }
}
