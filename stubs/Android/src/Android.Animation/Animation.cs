// Stands in for the Android SDK: Android.Animation and Android.Views.Animations.
// The host has no frames to show: an animator sets its start value when started and its end value when it ends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Android.Animation
{
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }

    public enum ValueAnimatorRepeatMode
    {
        Restart = 1,
        Reverse = 2,
    }

    public abstract class Animator : Java.Lang.Object
    {
        public bool IsRunning { get; protected set; }

        public event EventHandler AnimationEnd;
        public event EventHandler AnimationStart;

        public virtual void Start()
        {
            IsRunning = true;
            AnimationStart?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Ending an animator that is not running does nothing here, while Android's ValueAnimator
        /// first starts it, so both events fire and an ObjectAnimator still reaches its last value.
        /// </summary>
        public virtual void End()
        {
            if (!IsRunning)
            {
                return;
            }

            IsRunning = false;
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// AnimatorSet keeps this no-op, unlike Android, where an AnimatorSet passes its duration
        /// on to every child animator.
        /// </summary>
        public virtual Animator SetDuration(long duration) => this;

        /// <summary>
        /// The interpolator is dropped here; Android uses it to shape the values between start and
        /// end.
        /// </summary>
        public virtual void SetInterpolator(ITimeInterpolator value)
        {
        }
    }

    public class ValueAnimator : Animator
    {
        public const int Infinite = -1;

        public int RepeatCount { get; set; }
        public ValueAnimatorRepeatMode RepeatMode { get; set; } = ValueAnimatorRepeatMode.Restart;
        public long Duration { get; private set; } = 300;

        public override Animator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }
    }

    /// <summary>Animates a property by calling its exported setter ([Export("setName")]) with the start and end values.</summary>
    public class ObjectAnimator : ValueAnimator
    {
        private readonly Java.Lang.Object _target;
        private readonly string _property;
        private readonly float[] _values;

        private ObjectAnimator(Java.Lang.Object target, string property, float[] values)
        {
            _target = target;
            _property = property;
            _values = values;
        }

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator(target, propertyName, values);

        public override void Start()
        {
            base.Start();
            Set(_values.FirstOrDefault());
        }

        public override void End()
        {
            if (IsRunning)
            {
                Set(_values.LastOrDefault());
            }

            base.End();
        }

        private void Set(float value)
        {
            var setterName = "set" + char.ToUpperInvariant(_property[0]) + _property.Substring(1);
            var setter = _target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(m => m.GetCustomAttributes<Java.Interop.ExportAttribute>().Any(e => e.Name == setterName))
                ?? _target.GetType().GetMethod(char.ToUpperInvariant(setterName[0]) + setterName.Substring(1), new[] { typeof(float) });
            setter?.Invoke(_target, new object[] { value });
        }
    }

    public class AnimatorSet : Animator
    {
        private readonly List<Animator> _animators = new List<Animator>();

        public void PlayTogether(params Animator[] items) => _animators.AddRange(items);

        public override void Start()
        {
            base.Start();
            foreach (var animator in _animators)
            {
                animator.Start();
            }
        }

        public override void End()
        {
            foreach (var animator in _animators)
            {
                animator.End();
            }

            base.End();
        }
    }

    public class LayoutTransition : Java.Lang.Object
    {
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }

    public class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => input;
    }

    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => input * input;
    }

    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => 1f - (1f - input) * (1f - input);
    }

    public class OvershootInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float t)
        {
            t -= 1f;
            return t * t * (3f * t + 2f) + 1f;
        }
    }

    /// <summary>A view animation: the host shows no frames, so it starts and ends at once.</summary>
    public class Animation : Java.Lang.Object
    {
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        internal void Run(View view)
        {
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }
    }

    public class AlphaAnimation : Animation
    {
        /// <summary>
        /// Both alphas are ignored, so the view's alpha never changes; Android fades the view from
        /// fromAlpha to toAlpha.
        /// </summary>
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
        }
    }
}
