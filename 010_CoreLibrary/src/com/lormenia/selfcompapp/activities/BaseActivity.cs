using Android.App;
using com.lormenia.selfcompapp.fragments;
using com.lormenia.selfcompapp.testutils;
using com.lormenia.selfcompapp.utils;

namespace com.lormenia.selfcompapp.activities
{
    /// <summary>
    /// Hosts the app's fragments in the layout's fragment_container; each added fragment goes on
    /// the back stack, so back returns to the one before.
    /// </summary>
    public abstract class BaseActivity : Activity, IFragmentHandler
    {
        /// <summary>
        /// Debug builds show the test overlay, which opens the query pad.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
#if DEBUG
            DebugOverlay.Connect(this);
#endif
        }

        protected override void OnPause()
        {
#if DEBUG
            DebugOverlay.Disconnect();
#endif
            base.OnPause();
        }

        public void AddFragment(Fragment fragment, Animate direction)
        {
            var transaction = FragmentManager.BeginTransaction();
            if (direction != Animate.None)
            {
                transaction.SetCustomAnimations(AndroidUtils.GetEnterTransition(direction), AndroidUtils.GetExitTransition(direction));
            }
            transaction.Replace(Resource.Id.fragment_container, fragment);
            // The first fragment is the screen itself, so back from it leaves the activity.
            if (FragmentManager.FindFragmentById(Resource.Id.fragment_container) != null)
            {
                transaction.AddToBackStack(null);
            }
            transaction.Commit();
        }

        void IFragmentHandler.AddFragment(BaseFragment fragment, Animate direction)
        {
            AddFragment(fragment, direction);
        }

        public void RemoveFragment(BaseFragment fragment)
        {
            FragmentManager.PopBackStack();
        }
    }
}
