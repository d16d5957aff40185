/*
 * Base for content fragments that inflate a layout and keep it, hosted only by activities that
 * implement IFragmentHandler. OnCreate binds the host and a UiHandler. OnCreateView builds the
 * root view and then calls the InitContentView and OnCreateContentView hooks. OnDestroyView
 * releases the handler, dismisses any progress dialog and hides the keyboard. One lazily created
 * progress dialog is shown or hidden through PostUi, with a lock shared between that posted work
 * and the direct dismissal during view teardown; resume and pause connect and disconnect the
 * fragment from DebugOverlay.
 */
using Android.App;
using Android.OS;
using Android.Views;
using com.lormenia.selfcompapp.testutils;
using CoreLibrary.App.Logging;
using System;

namespace com.lormenia.selfcompapp.fragments
{
    public abstract class BaseFragment : Fragment
    {
        /// <summary>
        /// Prefix of the saved-state key; with a CustomTag of Home the key becomes
        /// Extra_CustomTag_Home and its value is Home.
        /// </summary>
        private const string ExtraCustomTag = "Extra_CustomTag_";
        /// <summary>
        /// Guards _progressDialog so a posted show and the direct dismissal from OnDestroyView
        /// don't interleave on the same dialog.
        /// </summary>
        private readonly object _processModalLock = new object();
        private IFragmentHandler _fragmentHandler;
        private View _rootView;
        private ProgressDialog _progressDialog;
        /// <summary>
        /// Set through ForceRedraw and cleared by the next OnCreateView that rebuilds the view.
        /// </summary>
        private bool _isForceRedraw;
        private UiHandler _uiHandler;

        public abstract string CustomTag { get; }
        public abstract int LayoutId { get; }
        protected IFragmentHandler FragmentHandler => _fragmentHandler;
        protected View RootView => _rootView;

        protected bool ForceRedraw
        {
            set => _isForceRedraw = value;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString(ExtraCustomTag + CustomTag, CustomTag);
            base.OnSaveInstanceState(outState);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _uiHandler = new UiHandler(GetType());
            // A missing host or one that is not an IFragmentHandler throws here, after _uiHandler
            // is already created; past this point FragmentHandler is non-null.
            if (!(Activity is IFragmentHandler))
            {
                throw new ApplicationException(
                    "Cannot use base fragment to non-fragment handler type activity");
            }

            _fragmentHandler = (IFragmentHandler) Activity;
        }

        public override void OnDestroyView()
        {
            ConsoleLogger.LifeCycle(this, "DestroyView");
            // Released on every view teardown, while CreateHandler runs only in the rebuild branch
            // of OnCreateView.
            _uiHandler.ReleaseHandler();
            // Called directly rather than through PostUi, so the dismissal happens during teardown
            // itself.
            HideProgressModalInternal();
            HideKeyboard();
            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();
            DebugOverlay.ConnectFragment(this);
            ConsoleLogger.LifeCycle(this, nameof(OnResume));
        }

        public override void OnPause()
        {
            base.OnPause();
            DebugOverlay.DisconnectFragment(this);
            ConsoleLogger.LifeCycle(this, nameof(OnPause));
        }
        
        public override void OnStart()
        {
            base.OnStart();
            ConsoleLogger.LifeCycle(this, nameof(OnStart));
        }

        public override void OnStop()
        {
            base.OnStop();
            ConsoleLogger.LifeCycle(this, nameof(OnStop));
        }

        /// <summary>
        /// Creates the dialog on first use as non-cancelable and indeterminate, then reuses it;
        /// while it is already showing, the new message is ignored, so a second call with different
        /// text keeps the first text.
        /// </summary>
        protected void ShowProgressModal(string message)
        {
            PostUi(() =>
            {
                lock (_processModalLock)
                {
                    if (_progressDialog == null)
                    {
                        _progressDialog = new ProgressDialog(Activity);
                        _progressDialog.SetCancelable(false);
                        _progressDialog.Indeterminate = true;
                    }

                    if (!_progressDialog.IsShowing)
                    {
                        _progressDialog.SetMessage(message);
                        _progressDialog.Show();
                    }
                }
            });
        }

        protected void HideProgressModal()
        {
            PostUi(() => { HideProgressModalInternal(); });
        }

        /// <summary>
        /// Has no effect when no dialog was ever created or it is already hidden, so repeated calls
        /// change nothing.
        /// </summary>
        private void HideProgressModalInternal()
        {
            lock (_processModalLock)
            {
                if (_progressDialog != null)
                {
                    if (_progressDialog.IsShowing)
                    {
                        _progressDialog.Dismiss();
                    }
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // A view is built on first creation, when ForceRedraw was set, or when this instance
            // has no root view yet; otherwise the kept root view is returned.
            if (savedInstanceState == null || _isForceRedraw || _rootView == null)
            {
                // Runs only when a new view is built and before InitContentView, so subclasses can
                // post UI work during setup.
                _uiHandler.CreateHandler();
                _isForceRedraw = false;
                _rootView = inflater.Inflate(LayoutId, container, false);
                // Android then drops touches that arrive while another window covers this view.
                _rootView.FilterTouchesWhenObscured = true;
                InitContentView(_rootView, inflater, container, savedInstanceState);
                OnCreateContentView();
            }

            return _rootView;
        }

        /// <summary>
        /// Called after InitContentView each time the view is rebuilt; the base version only logs.
        /// </summary>
        protected virtual void OnCreateContentView()
        {
            ConsoleLogger.LifeCycle(this, nameof(OnCreateContentView));
        }

        protected abstract void InitContentView(View rootView, LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState);

        /// <summary>
        /// Called from OnDestroyView; it is empty here, and subclasses with text input override it.
        /// </summary>
        protected virtual void HideKeyboard()
        {
        }

        protected void PostUi(Action operation)
        {
            _uiHandler.PostUi(operation);
        }
    }
}
