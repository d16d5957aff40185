/*
 * Draws one stroked arc whose start, sweep and rotation are driven by the animator from
 * IndeterminateAnimatorFactory. Instance converts the dp stroke width and fixed padding to pixels,
 * builds the paint and creates the animator; Start and Stop then run and end it. Each exported
 * setter stores its value and invalidates, so Draw repaints the arc inset from the canvas edges by
 * half the stroke plus padding.
 */
using Android.Animation;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Java.Interop;
using System.Runtime.CompilerServices;

namespace com.lormenia.selfcompapp
{
    public class IndeterminateDrawable : AnimationDrawable
    {
        /// <summary>
        /// In dp; converted to pixels in Instance.
        /// </summary>
        private const int Padding = 3;

        private Paint _paint;
        private RectF _bounds;
        private float _padding;
        private float _startAngle;
        private float _endAngle;
        private float _rotation;
        private Animator _animator;

        public static IndeterminateDrawable Instance(Android.Content.Context context, Color color, int strokeWidth)
        {
            // Convert DP in to Pixels for drawing
            var displayMetrics = context.Resources.DisplayMetrics;
            var strokePixels = TypedValue.ApplyDimension(ComplexUnitType.Dip, strokeWidth, displayMetrics);
            var paddingPixels = TypedValue.ApplyDimension(ComplexUnitType.Dip, Padding, displayMetrics);

            var paint = CreatePaint(color, strokePixels);
            var bounds = new RectF();
            // Half the stroke keeps the line inside the canvas, e.g. a 4 dp stroke at density 2
            // gives 8 px, plus 6 px padding, so 10 px inset.
            var padding = strokePixels / 2 + paddingPixels;
            var indeterminateDrawable = new IndeterminateDrawable(paint, bounds, padding);
            // Start and Stop need this animator, and only Instance creates it; an object built
            // with the public constructor has none.
            indeterminateDrawable.CreateAnimator();

            return indeterminateDrawable;
        }

        private static Paint CreatePaint(Color colour, float strokeWidth)
        {
            var paint = new Paint
            {
                Color = colour
            };
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = strokeWidth;
            paint.AntiAlias = true;
            // Square caps extend each end by half the stroke width.
            paint.StrokeCap = Paint.Cap.Square;

            return paint;
        }

        public IndeterminateDrawable(Paint paint, RectF bounds, float padding)
        {
            _paint = paint;
            _bounds = bounds;
            _padding = padding;
        }

        private void CreateAnimator()
        {
            _animator = IndeterminateAnimatorFactory.CreateIndeterminateDrawableAnimator(this);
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
            // Bounds are recomputed from the canvas size on every draw.
            _bounds.Set(_padding, _padding, canvas.Width - _padding, canvas.Height - _padding);
            // The arc begins at rotation plus startAngle and spans endAngle minus startAngle;
            // useCenter false draws an open arc rather than a wedge.
            canvas.DrawArc(_bounds, _rotation + _startAngle, _endAngle - _startAngle, false, _paint);
        }

        public override void SetAlpha(int alpha)
        {
            _paint.Alpha = alpha;
        }

        public override void SetColorFilter(ColorFilter colorFilter)
        {
            _paint.SetColorFilter(colorFilter);
        }

        /// <summary>
        /// Export gives Java a setStartAngle method, which ObjectAnimator finds for the startAngle
        /// property.
        /// </summary>
        [Export("setStartAngle")]
        public void SetStartAngle(float startAngle)
        {
            this._startAngle = startAngle;
            this.InvalidateSelf();
        }

        [Export("setEndAngle")]
        public void SetEndAngle(float endAngle)
        {
            this._endAngle = endAngle;
            this.InvalidateSelf();
        }

        [Export("setRotation")]
        public void SetRotation(float rotation)
        {
            this._rotation = rotation;
            this.InvalidateSelf();
        }

        public override int Opacity => _paint.Alpha;
    }
}
