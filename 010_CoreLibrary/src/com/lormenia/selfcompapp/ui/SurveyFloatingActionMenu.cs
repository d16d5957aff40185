/*
 * A floating action menu that slides sideways by a fixed 47 dp: right when hidden, left when
 * shown. After InitializeFABAnimation, a 1.5 second timer slides it right once unless the user
 * toggles first. Later toggles choose ShowMenu or HideMenu from MenuHidden and IsOpened. A new
 * slide starts only from Ready, so toggles during a running animation are ignored. The lock orders
 * the timer callback, Toggle and the show end action.
 */
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Clans.Fab;
using Java.Interop;
using System;

namespace com.lormenia.selfcompapp.ui
{
    /// <summary>
    /// NeverToggled lasts until the first toggle or the initial slide. Hiding and Showing hold
    /// while a slide runs, and Ready means a new slide may start.
    /// </summary>
    public enum FABAnimationState
    {
        NeverToggled,
        Hiding,
        Showing,
        Ready
    }
    [Register("com.lormenia.selfcompapp.ui.SurveyFloatingActionMenu")]
    public class SurveyFloatingActionMenu : BaseFloatingActionMenu
    {
        private const int FABXTranslationDP = 47;
        private const int FABAnimationTime = 275;
        private const double FABInitialPauseMovementTime = 1500;

        /// <summary>
        /// Static, so every instance's Init writes the same dp-to-pixel value into it.
        /// </summary>
        private static float _fabTranslationPixels;

        private System.Timers.Timer _initialAnimationTimer;
        private volatile FABAnimationState _state;
        private readonly object _animateFABLock = new object();


        public SurveyFloatingActionMenu(Context context) : base(context)
        {
            Init();
        }

        public SurveyFloatingActionMenu(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public SurveyFloatingActionMenu(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public SurveyFloatingActionMenu(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        private void Init()
        {
            _fabTranslationPixels = utils.AndroidUtils.DpToPixel(this.Context, FABXTranslationDP);

            _state = FABAnimationState.NeverToggled;
        }

        public void InitializeFABAnimation()
        {
            lock (_animateFABLock)
            {
                _initialAnimationTimer = new System.Timers.Timer(FABInitialPauseMovementTime);
                _initialAnimationTimer.AutoReset = false;
                _initialAnimationTimer.Elapsed += OnInitialWaitFinished;
                _initialAnimationTimer.Start();
            }
        }

        /// <summary>
        /// System.Timers raises Elapsed on a pool thread, so the work is moved to the UI thread.
        /// Context must be an Activity for the cast.
        /// </summary>
        private void OnInitialWaitFinished(object sender, System.Timers.ElapsedEventArgs e)
        {
            ((Android.App.Activity)Context).RunOnUiThread(
                () =>
                {
                    lock (_animateFABLock)
                    {
                        // A toggle before the timer fires has already left NeverToggled, so the
                        // initial slide is skipped.
                        if (_state != FABAnimationState.NeverToggled)
                        {
                            return;
                        }

                        _state = FABAnimationState.Showing;

                        var postAnimationAction = new CustomRunnable(() => { _state = FABAnimationState.Ready; });

                        MenuHidden = true;

                        var animateMoveBy = _fabTranslationPixels;
                        Animate().TranslationXBy(animateMoveBy)
                            .SetDuration(FABAnimationTime) //275ms
                            .WithEndAction(postAnimationAction)
                            .SetInterpolator(new AccelerateInterpolator())
                            .Start();
                    }
                }
            );
        }

        private void HideMenu()
        {
            if (_state != FABAnimationState.Ready)
            {
                return;
            }

            _state = FABAnimationState.Hiding;

            var postAnimationAction = new CustomRunnable(() => { _state = FABAnimationState.Ready; });

            ToggleDimmerView(false);
            // The menu closes at once while the slide to the right runs, and the end action
            // restores Ready.
            base.Toggle(true);

            MenuHidden = true;

            var animateMoveBy = _fabTranslationPixels;
            Animate().TranslationXBy(animateMoveBy)
                .SetDuration(FABAnimationTime) //275ms
                .WithEndAction(postAnimationAction)
                .SetInterpolator(new OvershootInterpolator())
                .Start();
        }

        private void ShowMenu()
        {
            if (_state != FABAnimationState.Ready)
            {
                return;
            }

            _state = FABAnimationState.Showing;

            // Opening waits until the slide to the left ends, because the end action runs later on
            // the UI thread. It then toggles the menu open, sets Ready and clears MenuHidden under
            // the lock.
            var postAnimationAction = new CustomRunnable(
                () =>
                {
                    lock (_animateFABLock)
                    {
                        base.Toggle(true);
                        _state = FABAnimationState.Ready;

                        MenuHidden = false;
                    }
                }
            );

            ToggleDimmerView(true);
            var offset = -1.0f * _fabTranslationPixels;
            Animate().TranslationXBy(offset)
                .SetDuration(FABAnimationTime) //275ms
                .SetInterpolator(new OvershootInterpolator())
                .WithEndAction(postAnimationAction)
                .Start();
        }

        public override void Toggle(bool animate)
        {
            lock (_animateFABLock)
            {
                // The first toggle needs InitializeFABAnimation to have created the timer. It
                // stops the pending slide, turns the dimmer on and sets Ready, then falls through
                // to the show or hide check in the same call.
                if (_state == FABAnimationState.NeverToggled)
                {
                    _initialAnimationTimer.Stop();
                    ToggleDimmerView(true);

                    _state = FABAnimationState.Ready;
                    base.Toggle(animate);
                }

                if (MenuHidden && !IsOpened)
                {
                    ShowMenu();
                }
                else if (!MenuHidden && IsOpened)
                {
                    HideMenu();
                }
            }
        }
    }

    /// <summary>
    /// Wraps an Action as a Java Runnable so it can be passed to WithEndAction.
    /// </summary>
    public class CustomRunnable : Java.Lang.Object, Java.Lang.IRunnable
    {
        private Action _action;

        public CustomRunnable(Action action)
        {
            _action = action;
        }

        public void Run()
        {
            _action();
        }
    }
}
