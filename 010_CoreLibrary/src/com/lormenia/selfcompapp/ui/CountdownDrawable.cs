/*
 * Draws a circular countdown ring: a full track in the secondary colour, with an arc in the
 * primary colour whose sweep an animator drives from 0 to -360 degrees over ten seconds. Instance
 * converts the dp sizes to pixels, builds the paint and attaches the animator. Start and Stop
 * forward to that animator, which calls the exported setAngle on each frame; SetAngle stores the
 * sweep and invalidates, so Draw repaints.
 */
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;
using Java.Interop;

namespace com.lormenia.selfcompapp.ui
{
    public class CountdownDrawable : AnimationDrawable
    {
        private const int Padding = 3;

        private readonly Paint _paint;
        private readonly Color _primaryColor;
        private readonly Color _secondaryColor;
        private readonly RectF _bounds;
        private readonly float _padding;
        private Animator _animator;
        private float _angle;

        public CountdownDrawable(Paint paint, Color secondaryColor, RectF bounds, float padding)
        {
            _paint = paint;
            _bounds = bounds;
            _padding = padding;
            // The paint's colour at construction is kept as the primary colour, because Draw
            // switches the same paint between both colours on every call.
            _primaryColor = paint.Color;
            _secondaryColor = secondaryColor;
        }

        public static CountdownDrawable Instance(Context context, Color primaryColor, Color secondaryColor, int strokeWidth)
        {
            var metrics = context.Resources.DisplayMetrics;
            var strokePx = TypedValue.ApplyDimension(ComplexUnitType.Dip, strokeWidth, metrics);
            var paddingPx = TypedValue.ApplyDimension(ComplexUnitType.Dip, Padding, metrics);

            var paint = CreatePaint(primaryColor, strokePx);
            var bounds = new RectF();
            // Insets the ring by half the stroke plus the padding, so the stroke stays inside the
            // canvas. A 10 dp stroke at density 2 gives 20 / 2 + 6 = 16 px.
            var strokePaddingPx = (strokePx / 2) + paddingPx;

            var drawable = new CountdownDrawable(paint, secondaryColor, bounds, strokePaddingPx);
            drawable.CreateAnimator();

            return drawable;
        }

        private static Paint CreatePaint(Color colour, float strokeWidth)
        {
            var paint = new Paint { Color = colour };
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = strokeWidth;
            paint.AntiAlias = true;
            paint.StrokeCap = Paint.Cap.Square;

            return paint;
        }

        private void CreateAnimator()
        {
            _animator = CountdownDrawableAnimatorFactory.CreateCountdownDrawableAnimator(this);
        }

        public override void Start()
        {
            _animator.Start();
        }

        public override void Stop()
        {
            _animator.End();
        }

        public override void Draw(Canvas canvas)
        {
            _bounds.Set(_padding, _padding, canvas.Width - _padding, canvas.Height - _padding);
            _paint.Color = _secondaryColor;
            // Rotating by -90 around the centre moves angle 0 to the top, so both arcs start at
            // twelve o'clock; the negative sweep then runs counter-clockwise.
            canvas.Rotate(-90, canvas.Width / 2f, canvas.Height / 2f);
            canvas.DrawArc(_bounds, 0, 360, false, _paint);
            _paint.Color = _primaryColor;
            canvas.DrawArc(_bounds, 0, _angle, false, _paint);
        }

        public override void SetColorFilter(ColorFilter colorFilter)
        {
            _paint.SetColorFilter(colorFilter);
        }

        [Export("setAngle")]
        public void SetAngle(float angle)
        {
            _angle = angle;
            InvalidateSelf();
        }
    }

    public class CountdownDrawableAnimatorFactory
    {
        private const string Angle = "angle";

        //countdown time will approximately 10s: 10 000 ms
        private const long CountdownTime = 10000;

        public static Animator CreateCountdownDrawableAnimator(CountdownDrawable drawable)
        {
            // The property name "angle" makes the animator call setAngle, the name exported on
            // SetAngle, on each frame.
            var ob = ObjectAnimator.OfFloat(drawable, Angle, -0f, -360f);
            ob.SetDuration(CountdownTime);
            ob.SetInterpolator(new LinearInterpolator());
            ob.RepeatMode = ValueAnimatorRepeatMode.Restart;
            // With a repeat count of 0 the animation runs once and ends at a full -360 degree
            // sweep.
            ob.RepeatCount = 0;

            return ob;
        }
    }
}
