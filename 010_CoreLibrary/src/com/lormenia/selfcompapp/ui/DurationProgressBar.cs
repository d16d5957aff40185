/*
 * Draws a horizontal bar showing elapsed duration against a goal marker, both held as percentages
 * of a maximum duration. Colours come from the GoalProgressBar styled attributes at construction.
 * Init(int, int) must then set the maximum and the goal before SetProgress, which divides by that
 * maximum. OnDraw paints the unfilled track, then the progress clipped to the track's rounded
 * shape, then a thin goal line, and swaps colours once progress reaches the goal.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace com.lormenia.selfcompapp.ui
{
    [Android.Runtime.Register("com.lormenia.selfcompapp.ui.DurationProgressBar")]
    public class DurationProgressBar : View
    {
        private const float Padding = 10;
        private const float BarRoundCorner = 5.0f;

        private int _goal;
        private int _goalReachedColor;
        private int _goalNotReachedColor;
        private int _unfilledSectionColor;
        private float _progress;
        private Paint _progressPaint;
        private int _maxDuration;

        public DurationProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init(attrs);
        }

        private void Init(IAttributeSet attrs)
        {
            _progressPaint = new Paint();
            _progressPaint.SetStyle(Paint.Style.FillAndStroke);

            var styledAttributes = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.GoalProgressBar, 0, 0);
            try
            {
                // Indices into the GoalProgressBar styleable: 1 is the goal-reached colour, 0 the
                // not-reached colour and 2 the unfilled colour.
                SetGoalReachedColor(styledAttributes.GetColor(1, (int)Color.Blue));
                SetGoalNotReachedColor(styledAttributes.GetColor(0, (int)Color.Blue));
                SetUnfilledSectionColor(styledAttributes.GetColor(2, (int)Color.Red));
            }
            finally
            {
                // Placed in finally, so the TypedArray is recycled even if reading a colour
                // throws.
                styledAttributes.Recycle();
            }
        }

        public void Init(int maxDuration, int minDuration)
        {
            _maxDuration = maxDuration;
            // The goal as a whole percentage: a minimum of 30 against a maximum of 120 gives 25.
            // The cast truncates, so 1 against 3 gives 33.
            SetGoal((int)((float)minDuration / maxDuration * 100));
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            _progressPaint.Color = new Color(_unfilledSectionColor);
            var unfilledRectF = new RectF(Padding, 0, Width - Padding, Height);
            canvas.DrawRoundRect(unfilledRectF, BarRoundCorner, BarRoundCorner, _progressPaint);

            // Clipping to the rounded track gives the progress fill the same rounded ends, though
            // it is drawn as a plain rectangle.
            var clipPath = new Path();
            clipPath.AddRoundRect(unfilledRectF, BarRoundCorner,BarRoundCorner,Path.Direction.Cw);
            canvas.ClipPath(clipPath);

            var progressColor = _progress >= _goal ? _goalReachedColor : _goalNotReachedColor;
            _progressPaint.Color = new Color(progressColor);
            var progressX = GetTargetX(_progress);
            var progressRectF = new RectF(Padding, 0, Padding + progressX, Height);
            canvas.DrawRect(progressRectF, _progressPaint);

            canvas.ClipRect(new RectF(0, 0, Width, Height));

            var goalTargetX = GetTargetX(_goal) + Padding;
            // The goal line uses the colour the progress fill is not using, so it stands out on
            // either side of the goal.
            var goalColor = _progress >= _goal ? _goalNotReachedColor : _goalReachedColor;
            _progressPaint.Color = new Color(goalColor);

            float goalWidth = 2.0f;
            // A 4 px wide line centred on the goal position.
            var goalRectF = new RectF(goalTargetX- goalWidth, 0, goalTargetX+ goalWidth, Height);
            canvas.DrawRect(goalRectF, _progressPaint);
        }

        private float GetTargetX(float target)
        {
            // Maps a percentage to an x offset within the track, which is inset by Padding on each
            // side. For a 220 px view, 25 gives (220 - 20) × 25 / 100 = 50, so the goal line sits
            // at 60.
            return (Width - Padding * 2) * target / 100;
        }

        public void SetProgress(float length)
        {
            // Converts a duration into a percentage of the maximum: 60 out of 120 gives 50.
            _progress = length * 100 / _maxDuration;
            PostInvalidate();
        }

        private void SetGoal(int goal)
        {
            _goal = goal;
            PostInvalidate();
        }

        private void SetGoalReachedColor(int goalReachedColor)
        {
            _goalReachedColor = goalReachedColor;
            PostInvalidate();
        }

        private void SetGoalNotReachedColor(int goalNotReachedColor)
        {
            _goalNotReachedColor = goalNotReachedColor;
            PostInvalidate();
        }

        private void SetUnfilledSectionColor(int unfilledSectionColor)
        {
            _unfilledSectionColor = unfilledSectionColor;
            PostInvalidate();
        }
    }
}
