// Stands in for the Android SDK: Android.App (application, activities, fragments, dialogs).
// The host program creates the application and the activities and drives their lifecycles through the Perform*
// methods; fragments follow their activity's state.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string[] DataSchemes { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    public class Application : ContextWrapper
    {
        private static Application _instance;

        public Application()
        {
            _instance = this;
            Looper.MainLooper.BindIfUnbound();
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
            _instance = this;
            Looper.MainLooper.BindIfUnbound();
        }

        /// <summary>The application context (the app's Application once the host created it).</summary>
        public static Context Context => (Context)_instance ?? HostContext.Instance;

        public override Context ApplicationContext => this;

        public virtual void OnCreate()
        {
        }

        private sealed class HostContext : ContextWrapper
        {
            public static readonly HostContext Instance = new HostContext();

            public override Context ApplicationContext => this;
        }
    }

    /// <summary>A request an activity or fragment made with StartActivity or StartActivityForResult.</summary>
    public sealed class ActivityStart
    {
        public Intent Intent { get; internal set; }
        public Activity From { get; internal set; }
        public Fragment FromFragment { get; internal set; }
        public int? RequestCode { get; internal set; }
    }

    public class Activity : ContextThemeWrapper
    {
        private const int StateNone = 0, StateCreated = 1, StateStarted = 2, StateResumed = 3, StateDestroyed = -1;
        private FragmentManager _fragmentManager;
        private Window _window;
        private LayoutInflater _inflater;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        internal int State { get; private set; }

        public Intent Intent { get; set; } = new Intent();
        public override Context ApplicationContext => Application.Context;
        public FragmentManager FragmentManager => _fragmentManager ?? (_fragmentManager = new FragmentManager(this, null));
        public Window Window => _window ?? (_window = new Window(this));
        public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);
        public LayoutInflater LayoutInflater => _inflater ?? (_inflater = new LayoutInflater(this));
        public bool IsFinishing { get; private set; }

        /// <summary>True when this activity is the first in the host's task.</summary>
        public bool IsTaskRoot => AndroidHost.Activities.Count == 0 || AndroidHost.Activities[0] == this;

        /// <summary>What SetResult set: handed to the caller's OnActivityResult when this activity finishes.</summary>
        public Result ResultCode { get; private set; } = Result.Canceled;
        public Intent ResultData { get; private set; }

        public virtual void SetContentView(int layoutResId)
        {
            var content = Window.Content;
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResId, content, true);
        }

        public virtual void SetContentView(View view)
        {
            var content = Window.Content;
            content.RemoveAllViews();
            content.AddView(view);
        }

        /// <summary>Adds a view over the activity's content.</summary>
        public void AddContentView(View view, ViewGroup.LayoutParams @params) => Window.Content.AddView(view, @params);

        public T FindViewById<T>(int id) where T : View => (T)Window.DecorView.FindViewById(id);

        /// <summary>Runs the action now on the main thread, otherwise queues it for the main thread.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(action);
            }
        }

        public override void StartActivity(Intent intent) => StartActivityForResultInternal(intent, null, null);

        internal void StartActivityForResultInternal(Intent intent, int? requestCode, Fragment fragment)
        {
            if (Android.Provider.MediaStore.CanCapture(intent))
            {
                // The host's camera app or gallery: it hands back the file it was given.
                var result = Android.Provider.MediaStore.Capture(this, intent);
                if (requestCode.HasValue)
                {
                    new Handler(Looper.MainLooper).Post(() => DeliverResult(fragment, requestCode.Value, result.code, result.data));
                }

                return;
            }

            if (intent.ResolveActivity(PackageManager) == null)
            {
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }

            lock (AndroidHost.StartedActivities)
            {
                AndroidHost.StartedActivities.Add(new ActivityStart { Intent = intent, From = this, FromFragment = fragment, RequestCode = requestCode });
            }
        }

        private void DeliverResult(Fragment fragment, int requestCode, Result resultCode, Intent data)
        {
            if (fragment != null)
            {
                fragment.OnActivityResult(requestCode, resultCode, data);
            }
            else
            {
                OnActivityResult(requestCode, resultCode, data);
            }
        }

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
            ResultData = null;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            // Only raises IsFinishing: no lifecycle step runs and no result reaches the caller
            // until the host acts, whereas Android goes on to pause, stop and destroy the activity
            // and hands its result back.
            IsFinishing = true;
        }

        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        /// <summary>
        /// Always true and without effect, even after content was set, where Android throws.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        /// <summary>
        /// Empty body: the theme is not applied, unlike Android, which applies it.
        /// </summary>
        public override void SetTheme(int resId)
        {
        }

        internal void RequestPermissionsInternal(string[] permissions, int requestCode, Fragment fragment)
        {
            var results = permissions.Select(permission =>
            {
                lock (AndroidHost.GrantedPermissions)
                {
                    if (AndroidHost.GrantPermissionsOnRequest)
                    {
                        AndroidHost.GrantedPermissions.Add(permission);
                    }

                    return AndroidHost.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
                }
            }).ToArray();
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (fragment != null)
                {
                    fragment.OnRequestPermissionsResult(requestCode, permissions, results);
                }
                else
                {
                    OnRequestPermissionsResult(requestCode, permissions, results);
                }
            });
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Hands every result to each fragment of the activity; Android's
            // Activity.OnActivityResult is empty and a fragment gets only the results of its own
            // requests.
            foreach (var fragment in FragmentManager.Fragments)
            {
                fragment.OnActivityResult(requestCode, resultCode, data);
            }
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual void OnBackPressed()
        {
            if (FragmentManager.BackStackEntryCount > 0)
            {
                FragmentManager.PopBackStack();
                return;
            }

            Finish();
        }

        public virtual void OnUserInteraction()
        {
        }

        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Back is handled on key down; Android's default only starts tracking here and calls
            // OnBackPressed on the matching key up.
            if (keyCode == Keycode.Back)
            {
                OnBackPressed();
                return true;
            }

            return false;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            OnUserInteraction();
            // Presses go straight to OnKeyDown and releases are dropped; Android first offers the
            // event to the window's views and sends releases to OnKeyUp.
            return e.Action == KeyEventActions.Down && OnKeyDown(e.KeyCode, e);
        }

        // The lifecycle as the system drives it; the host calls these in Android's order.
        public void PerformCreate(Bundle savedInstanceState)
        {
            if (BaseContext == null)
            {
                AttachBaseContext(Application.Context);
            }

            OnCreate(savedInstanceState);
            State = StateCreated;
            FragmentManager.MoveTo(StateCreated);
            // OnRestoreInstanceState and OnPostCreate run here, before OnStart; Android calls them
            // after OnStart.
            if (savedInstanceState != null)
            {
                OnRestoreInstanceState(savedInstanceState);
            }

            OnPostCreate(savedInstanceState);
        }

        public void PerformStart()
        {
            OnStart();
            State = StateStarted;
            FragmentManager.MoveTo(StateStarted);
        }

        public void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        public void PerformResume()
        {
            OnResume();
            State = StateResumed;
            FragmentManager.MoveTo(StateResumed);
            OnPostResume();
            ((Window.DecorViewGroup)Window.DecorView).Show(true);
        }

        public void PerformPause()
        {
            FragmentManager.MoveTo(StateStarted);
            OnPause();
            State = StateStarted;
        }

        public void PerformStop()
        {
            ((Window.DecorViewGroup)Window.DecorView).Show(false);
            FragmentManager.MoveTo(StateCreated);
            OnStop();
            State = StateCreated;
        }

        public void PerformDestroy()
        {
            FragmentManager.MoveTo(StateNone);
            OnDestroy();
            State = StateDestroyed;
        }

        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        public void PerformActivityResult(int requestCode, Result resultCode, Intent data, Fragment fragment = null) => DeliverResult(fragment, requestCode, resultCode, data);
    }

    public class Fragment : Java.Lang.Object
    {
        internal int State;
        internal int ContainerId;
        internal bool InLayout;

        /// <summary>Set while the fragment waits on the back stack: it lost its view but keeps its instance (created, not destroyed).</summary>
        internal bool KeepInstance;

        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public Activity Activity { get; internal set; }
        /// <summary>
        /// Falls back to the application's resources when the fragment has no activity; Android
        /// throws IllegalStateException for a fragment that is not attached.
        /// </summary>
        public Android.Content.Res.Resources Resources => (Activity ?? Application.Context).Resources;
        public FragmentManager FragmentManager { get; internal set; }
        private FragmentManager _child;
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public View View { get; private set; }
        public bool IsDetached { get; private set; }
        public bool IsRemoving { get; internal set; }
        public bool IsHidden { get; private set; }

        public void StartActivity(Intent intent) => Activity.StartActivityForResultInternal(intent, null, this);

        public void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityForResultInternal(intent, requestCode, this);

        public void RequestPermissions(string[] permissions, int requestCode) => Activity.RequestPermissionsInternal(permissions, requestCode, this);

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnAttach(Activity activity)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        internal void SetHidden(bool hidden)
        {
            IsHidden = hidden;
            if (View != null)
            {
                View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            }

            OnHiddenChanged(hidden);
        }

        /// <summary>Moves the fragment up or down its lifecycle to the given state (0 none, 1 created, 2 started, 3 resumed).</summary>
        internal virtual void MoveTo(int target, ViewGroup container)
        {
            while (State < target)
            {
                switch (State)
                {
                    case 0:
                        if (!KeepInstance)
                        {
                            IsDetached = false;
                            // Both overloads are called each time; on Android the base
                            // OnAttach(Context) is what calls OnAttach(Activity), so an override
                            // that skips base stops the second call there but not here.
                            OnAttach((Context)Activity);
                            OnAttach(Activity);
                            OnCreate(null);
                        }

                        KeepInstance = false;
                        BeforeCreateView();
                        View = OnCreateView(Activity.LayoutInflater, container, null);
                        if (View != null)
                        {
                            if (container != null && View.Parent == null)
                            {
                                container.AddView(View);
                            }

                            OnViewCreated(View, null);
                        }

                        OnActivityCreated(null);
                        AfterCreated();
                        break;
                    case 1:
                        OnStart();
                        AfterStarted();
                        break;
                    case 2:
                        OnResume();
                        break;
                }

                State++;
                _child?.MoveTo(State);
            }

            while (State > target)
            {
                _child?.MoveTo(State - 1);
                switch (State)
                {
                    case 3:
                        OnPause();
                        break;
                    case 2:
                        BeforeStopped();
                        OnStop();
                        break;
                    case 1:
                        OnDestroyView();
                        if (View?.Parent is ViewGroup parent)
                        {
                            parent.RemoveView(View);
                        }

                        View = null;
                        if (!KeepInstance)
                        {
                            Destroy();
                        }

                        break;
                }

                State--;
            }
        }

        internal void Destroy()
        {
            KeepInstance = false;
            OnDestroy();
            OnDetach();
            IsDetached = true;
        }

        internal virtual void BeforeCreateView()
        {
        }

        internal virtual void AfterCreated()
        {
        }

        internal virtual void AfterStarted()
        {
        }

        internal virtual void BeforeStopped()
        {
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly Activity _activity;
        private readonly Fragment _parent;
        private readonly List<Fragment> _fragments = new List<Fragment>();
        private readonly List<(string name, List<(char op, Fragment fragment)> ops)> _backStack = new List<(string, List<(char, Fragment)>)>();
        private int _state;

        internal FragmentManager(Activity activity, Fragment parent)
        {
            _activity = activity;
            _parent = parent;
        }

        public IList<Fragment> Fragments => _fragments.ToList();
        public int BackStackEntryCount => _backStack.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>
        /// Searches only the fragments currently added; Android also finds a fragment that was
        /// removed onto the back stack.
        /// </summary>
        public Fragment FindFragmentByTag(string tag) => _fragments.LastOrDefault(f => f.Tag == tag);

        public Fragment FindFragmentById(int id) => _fragments.LastOrDefault(f => f.ContainerId == id);

        /// <summary>
        /// Pops at once; Android's PopBackStack is asynchronous and runs the pop later on the main
        /// thread.
        /// </summary>
        public void PopBackStack()
        {
            if (_backStack.Count == 0)
            {
                return;
            }

            var entry = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            for (var i = entry.ops.Count - 1; i >= 0; i--)
            {
                var (op, fragment) = entry.ops[i];
                if (op == 'a')
                {
                    RemoveFragment(fragment, false);
                }
                else if (op == 'r')
                {
                    AddFragment(fragment, fragment.ContainerId, fragment.Tag);
                }
            }
        }

        internal void Execute(List<(char op, Fragment fragment, int containerId, string tag)> ops, string backStackName, bool addToBackStack)
        {
            var done = new List<(char, Fragment)>();
            foreach (var (op, fragment, containerId, tag) in ops)
            {
                switch (op)
                {
                    case 'a':
                        AddFragment(fragment, containerId, tag);
                        done.Add(('a', fragment));
                        break;
                    case 'p':
                        foreach (var old in _fragments.Where(f => f.ContainerId == containerId && containerId != 0).ToList())
                        {
                            RemoveFragment(old, addToBackStack);
                            done.Add(('r', old));
                        }

                        AddFragment(fragment, containerId, tag);
                        done.Add(('a', fragment));
                        break;
                    case 'r':
                        RemoveFragment(fragment, addToBackStack);
                        done.Add(('r', fragment));
                        break;
                    case 'h':
                        fragment.SetHidden(true);
                        break;
                    case 's':
                        fragment.SetHidden(false);
                        break;
                }
            }

            if (addToBackStack)
            {
                _backStack.Add((backStackName, done));
            }
        }

        private void AddFragment(Fragment fragment, int containerId, string tag)
        {
            fragment.Activity = _activity;
            fragment.FragmentManager = this;
            fragment.ContainerId = containerId;
            fragment.Tag = tag ?? fragment.Tag;
            fragment.IsRemoving = false;
            _fragments.Add(fragment);
            fragment.MoveTo(Math.Max(_state, 0), Container(containerId));
        }

        /// <summary>Takes the fragment off; one that goes to the back stack only loses its view, as on Android.</summary>
        private void RemoveFragment(Fragment fragment, bool toBackStack)
        {
            if (!_fragments.Remove(fragment))
            {
                return;
            }

            fragment.IsRemoving = true;
            fragment.KeepInstance = toBackStack && fragment.State > 0;
            fragment.MoveTo(0, Container(fragment.ContainerId));
        }

        private ViewGroup Container(int containerId)
        {
            if (containerId == 0)
            {
                return null;
            }

            var root = _parent != null ? _parent.View : _activity.Window.DecorView;
            return root?.FindViewById(containerId) as ViewGroup;
        }

        internal void MoveTo(int state)
        {
            _state = state;
            foreach (var fragment in _fragments.ToList())
            {
                // A fragment that another removed as it moved (a dialog dismissed in OnPause) stays removed, as on Android.
                if (_fragments.Contains(fragment))
                {
                    fragment.MoveTo(state, Container(fragment.ContainerId));
                }
            }

            if (state == 0)
            {
                foreach (var kept in _backStack.SelectMany(entry => entry.ops).Select(op => op.fragment).Where(f => f.KeepInstance).Distinct().ToList())
                {
                    kept.Destroy();
                }
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<(char op, Fragment fragment, int containerId, string tag)> _ops = new List<(char, Fragment, int, string)>();
        private bool _addToBackStack;
        private string _backStackName;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Add(Fragment fragment, string tag) { _ops.Add(('a', fragment, 0, tag)); return this; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) { _ops.Add(('p', fragment, containerViewId, null)); return this; }
        public FragmentTransaction Remove(Fragment fragment) { _ops.Add(('r', fragment, 0, null)); return this; }

        public FragmentTransaction AddToBackStack(string name)
        {
            _addToBackStack = true;
            _backStackName = name;
            return this;
        }

        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public int Commit()
        {
            // Runs the operations at once and returns 0; Android schedules the commit for later on
            // the main thread and returns the back stack entry's id, or a negative number when
            // AddToBackStack was not called.
            _manager.Execute(_ops, _backStackName, _addToBackStack);
            return 0;
        }
    }

    /// <summary>A fragment that shows a dialog: the dialog shows while the fragment is started.</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        private bool _dismissed;

        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;

        public virtual void Show(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual void Dismiss()
        {
            if (_dismissed)
            {
                return;
            }

            _dismissed = true;
            Dialog?.Dismiss();
            FragmentManager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_dismissed)
            {
                Dismiss();
            }
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        internal override void BeforeCreateView()
        {
            if (ShowsDialog)
            {
                Dialog = OnCreateDialog(null);
                Dialog.Owner = this;
            }
        }

        internal override void AfterCreated()
        {
            if (Dialog == null)
            {
                return;
            }

            if (View != null)
            {
                Dialog.SetContentView(View);
            }

            Dialog.SetCancelable(Cancelable);
        }

        internal override void AfterStarted() => Dialog?.Show();

        internal override void BeforeStopped() => Dialog?.Hide();
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private readonly FrameLayout _content;
        private bool _cancelable = true;

        public Dialog(Context context)
        {
            Context = context;
            _content = new FrameLayout(context);
            Window = new Window(context, _content);
        }

        /// <summary>
        /// The theme id is ignored, unlike Android, which applies it.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        internal DialogFragment Owner { get; set; }

        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }
        public string Title { get; private set; }

        /// <summary>The dialog's views (its content).</summary>
        public View ContentView => _content;

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;

        public virtual void SetContentView(View view)
        {
            _content.RemoveAllViews();
            // A view that already has a parent is taken from it first; Android throws
            // IllegalStateException for such a view.
            if (view.Parent is ViewGroup parent)
            {
                parent.RemoveView(view);
            }

            _content.AddView(view);
        }

        public virtual void SetTitle(string title) => Title = title;

        public void SetCancelable(bool flag) => _cancelable = flag;

        /// <summary>
        /// Empty body: a touch outside never cancels a dialog here, while Android cancels it when
        /// this is set to true.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public virtual void Show()
        {
            if (IsShowing)
            {
                return;
            }

            IsShowing = true;
            lock (AndroidHost.ShowingDialogs)
            {
                AndroidHost.ShowingDialogs.Add(this);
            }

            OnStart();
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Hide()
        {
            IsShowing = false;
            lock (AndroidHost.ShowingDialogs)
            {
                AndroidHost.ShowingDialogs.Remove(this);
            }
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            Hide();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            Owner?.OnDismiss(this);
        }

        /// <summary>The back key or a touch outside: cancels the dialog when it is cancelable.</summary>
        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Owner?.OnCancel(this);
            Dismiss();
        }

        public virtual void OnBackPressed()
        {
            if (_cancelable)
            {
                Cancel();
            }
        }

        protected virtual void OnStart()
        {
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly TextView _title;
        private readonly TextView _message;
        private readonly FrameLayout _custom;
        private readonly ListView _list;
        private readonly Dictionary<int, Button> _buttons = new Dictionary<int, Button>();

        protected AlertDialog(Context context) : base(context)
        {
            var layout = new LinearLayout(context) { Orientation = Orientation.Vertical };
            _title = new TextView(context) { Visibility = ViewStates.Gone };
            _message = new TextView(context) { Visibility = ViewStates.Gone };
            _custom = new FrameLayout(context);
            _list = new ListView(context) { Visibility = ViewStates.Gone };
            layout.AddView(_title);
            layout.AddView(_message);
            layout.AddView(_custom);
            layout.AddView(_list);
            foreach (var which in new[] { (int)DialogButtonType.Negative, (int)DialogButtonType.Neutral, (int)DialogButtonType.Positive })
            {
                var button = new Button(context) { Visibility = ViewStates.Gone };
                _buttons[which] = button;
                layout.AddView(button);
            }

            base.SetContentView(layout);
        }

        /// <summary>
        /// Gives a button for any of the three types even before Show; Android's GetButton returns
        /// null until the dialog has been shown.
        /// </summary>
        public Button GetButton(int whichButton) => _buttons.TryGetValue(whichButton, out var button) ? button : null;

        public override void SetTitle(string title)
        {
            base.SetTitle(title);
            _title.Text = title;
            _title.Visibility = string.IsNullOrEmpty(title) ? ViewStates.Gone : ViewStates.Visible;
        }

        public void SetMessage(string message)
        {
            _message.Text = message;
            _message.Visibility = string.IsNullOrEmpty(message) ? ViewStates.Gone : ViewStates.Visible;
        }

        public void SetView(View view)
        {
            _custom.RemoveAllViews();
            if (view != null)
            {
                _custom.AddView(view);
            }
        }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = _buttons[whichButton];
            button.Text = text;
            button.Visibility = ViewStates.Visible;
            // Each call adds another click handler to the same button, so a second SetButton for
            // it leaves both handlers running; Android keeps only the last one.
            button.Click += (s, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs(whichButton));
                Dismiss();
            };
        }

        internal void SetItems(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler)
        {
            _list.Visibility = ViewStates.Visible;
            _list.Adapter = adapter;
            _list.ItemClick += (s, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs(e.Position));
                Dismiss();
            };
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private readonly List<Action<AlertDialog>> _steps = new List<Action<AlertDialog>>();
            private bool _cancelable = true;

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder(Context context, int themeResId) : this(context)
            {
            }

            private Builder Step(Action<AlertDialog> step)
            {
                _steps.Add(step);
                return this;
            }

            private string Text(int resId) => _context.Resources.GetString(resId);

            public Builder SetTitle(string title) => Step(d => d.SetTitle(title));
            public Builder SetMessage(string message) => Step(d => d.SetMessage(message));
            public Builder SetView(View view) => Step(d => d.SetView(view));
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Positive, text, handler));
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Text(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Negative, text, handler));
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Text(textId), handler);
            public Builder SetAdapter(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetItems(adapter, handler));
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetItems(new ArrayAdapter<string>(_context, global::Android.Resource.Layout.SimpleListItem1, items), handler));

            public Builder SetCancelable(bool cancelable)
            {
                _cancelable = cancelable;
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                foreach (var step in _steps)
                {
                    step(dialog);
                }

                dialog.SetCancelable(_cancelable);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        public bool Indeterminate { get; set; }
    }

    public abstract class Service : ContextWrapper
    {
        protected Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public virtual void OnCreate()
        {
        }

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy()
        {
        }
    }
}

namespace Android.OS
{
    public interface IBinder : IJavaObject
    {
    }
}

namespace Android.App.Admin
{
    public enum EncryptionStatus
    {
        Unsupported = 0,
        Inactive = 1,
        Activating = 2,
        Active = 3,
        ActiveDefaultKey = 4,
        ActivePerUser = 5,
    }

    public class DevicePolicyManager : Java.Lang.Object
    {
        /// <summary>The host's storage counts as encrypted unless the host says otherwise.</summary>
        public static EncryptionStatus HostEncryptionStatus { get; set; } = EncryptionStatus.Active;

        public EncryptionStatus StorageEncryptionStatus => HostEncryptionStatus;
    }
}
