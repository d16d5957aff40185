/*
 * Builds the endless spinner animation for IndeterminateDrawable by running three ObjectAnimators
 * together on its startAngle, endAngle and rotation properties. The two angle animators share a
 * 1333 ms cycle but use different path interpolators, so the arc's ends move at different speeds
 * and its length changes through the cycle. The rotation animator turns the whole arc linearly
 * over 6665 ms. ObjectAnimator finds setters by property name, so these strings must match the
 * drawable's exported setStartAngle, setEndAngle and setRotation.
 */
using Android.Animation;
using Android.Graphics;
using Android.Views.Animations;

namespace com.lormenia.selfcompapp
{
    public class IndeterminateAnimatorFactory
    {
        private const string StartAngle = "startAngle";
        private const string EndAngle = "endAngle";
        private const string Rotation = "rotation";
        private const int SweepDuration = 1333;
        private const int RotationDuration = 6665;
        /// <summary>
        /// Per cycle the end runs 0 to 360 and the start 0 to 359, so the sweep (end minus start)
        /// is 0 at the start and 1 at the end of a cycle.
        /// </summary>
        private const float EndAngleMax = 360; // 720 - 360
        private const float StartAngleMax = 359;
        /// <summary>
        /// Two full turns per rotation cycle, 0 to 719 degrees.
        /// </summary>
        private const int RotationEndAngle = 719;

        public static Animator CreateIndeterminateDrawableAnimator(IndeterminateDrawable drawable)
        {
            AnimatorSet animatorSet = new AnimatorSet();

            var startAngleAnimator = CreateStartAngleAnimator(drawable);
            var sweepAngleAnimator = CreateSweepAngleAnimator(drawable);
            var animationAnimator = CreateAnimationAnimator(drawable);

            // All three start at once and repeat without end until the set is ended.
            animatorSet.PlayTogether(startAngleAnimator, sweepAngleAnimator, animationAnimator);

            return animatorSet;
        }

        private static Animator CreateStartAngleAnimator(IndeterminateDrawable drawable)
        {
            var startAngleAnimator = ObjectAnimator.OfFloat(drawable, StartAngle, new float[] { 0, StartAngleMax });
            startAngleAnimator.SetDuration(SweepDuration);
            startAngleAnimator.RepeatCount = ObjectAnimator.Infinite;
            startAngleAnimator.RepeatMode = ValueAnimatorRepeatMode.Restart;
            startAngleAnimator.SetInterpolator(CreateStartInterpolator());

            return startAngleAnimator;
        }

        private static IInterpolator CreateStartInterpolator()
        {
            Path path = new Path();
            // At half the cycle this curve is already at 0.85, e.g. start angle about 305 degrees,
            // then runs straight to (1,1).
            path.CubicTo(0.3f, 0, 0.1f, .75f, .5f, .85f);
            path.LineTo(1, 1);
            // PathInterpolatorCompat maps elapsed fraction (x) to progress (y); the path starts at
            // the origin and must end at (1,1).
            return AndroidX.Core.View.Animation.PathInterpolatorCompat.Create(path);
        }

        private static Animator CreateSweepAngleAnimator(IndeterminateDrawable drawable)
        {
            var sweepAngleAnimator = ObjectAnimator.OfFloat(drawable, EndAngle, new float[] { 0, EndAngleMax });
            sweepAngleAnimator.SetDuration(SweepDuration);
            sweepAngleAnimator.RepeatCount = ObjectAnimator.Infinite;
            sweepAngleAnimator.RepeatMode = ValueAnimatorRepeatMode.Restart;
            sweepAngleAnimator.SetInterpolator(CreateEndInterpolator());

            return sweepAngleAnimator;
        }

        private static IInterpolator CreateEndInterpolator()
        {
            Path path = new Path();
            // At half the cycle this curve is only at 0.1, e.g. end angle 36 degrees, then curves
            // up to (1,1).
            path.LineTo(.5f, 0.1f);
            path.CubicTo(0.7f, 0.15f, 0.6f, .75f, 1, 1);
            return AndroidX.Core.View.Animation.PathInterpolatorCompat.Create(path);
        }

        private static Animator CreateAnimationAnimator(IndeterminateDrawable drawable)
        {
            var animationAnimator = ObjectAnimator.OfFloat(drawable, Rotation, new float[] { 0, RotationEndAngle });
            animationAnimator.SetDuration(RotationDuration);
            animationAnimator.RepeatMode = ValueAnimatorRepeatMode.Restart;
            animationAnimator.RepeatCount = ObjectAnimator.Infinite;
            // Linear, so the base rotation stays steady while the angle animators ease.
            animationAnimator.SetInterpolator(new Android.Views.Animations.LinearInterpolator());

            return animationAnimator;
        }
    }
}
