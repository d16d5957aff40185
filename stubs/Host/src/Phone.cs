// Stands in for the Android host (the phone): it starts the app, keeps the task's activities, drives their
// lifecycles as Android does, pumps the main thread and carries out the user's commands on the app's own views.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Host
{
    public class Phone
    {
        private const int Destroyed = 0, Created = 1, Started = 2, Resumed = 3;
        private const int QuietMillis = 300;
        private const int MostSettleMillis = 3000;

        private readonly Assembly _app;
        private readonly Dictionary<Activity, int> _states = new Dictionary<Activity, int>();
        private readonly HashSet<Activity> _stopped = new HashSet<Activity>();
        private readonly Dictionary<Activity, ActivityStart> _startedBy = new Dictionary<Activity, ActivityStart>();
        private readonly List<string> _messages = new List<string>();
        private bool _foreground;

        /// <summary>The phone with the app's package installed; the app keeps its data in the given folder.</summary>
        public Phone(string dataDirectory, Assembly app)
        {
            _app = app;
            AndroidHost.DataDirectory = Path.GetFullPath(dataDirectory);
            Directory.CreateDirectory(AndroidHost.DataDirectory);
        }

        public Application Application { get; private set; }

        /// <summary>The activity on top of the task, the one the user sees.</summary>
        public Activity Current => AndroidHost.Activities.LastOrDefault();

        /// <summary>Starts the app as the launcher does: the application ([Application]), then the MainLauncher activity; after a reboot the app's receivers of BOOT_COMPLETED get it first.</summary>
        public void Start(bool booted = false)
        {
            Looper.MainLooper.BindCurrentThread();
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            var types = _app.GetTypes();
            var application = types.FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false)) ?? throw new InvalidOperationException("The app has no class marked [Application]");
            Application = (Application)Create(application);
            Application.OnCreate();
            foreach (var receiver in booted ? types.Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(Intent.ActionBootCompleted))) : Enumerable.Empty<Type>())
            {
                var boot = new Intent(Intent.ActionBootCompleted);
                boot.SetComponent(new ComponentName(Application, receiver));
                Application.SendBroadcast(boot);
            }

            var launcher = types.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true) ?? throw new InvalidOperationException("The app has no activity marked [Activity(MainLauncher = true)]");
            var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            intent.SetComponent(new ComponentName(Application, launcher));
            Launch(intent, null);
            Settle();
        }

        /// <summary>Carries out one command line and returns what the user sees of it.</summary>
        public string Execute(string line)
        {
            var (verb, rest) = Split(line);
            string answer;
            switch (verb)
            {
                case "":
                    return string.Empty;
                case "show":
                    answer = Screen.Show(this);
                    break;
                case "tap":
                    answer = Touch(rest, false);
                    break;
                case "hold":
                    answer = Touch(rest, true);
                    break;
                case "pull":
                    answer = Pull(rest);
                    break;
                case "type":
                    answer = TypeText(rest);
                    break;
                case "field":
                    answer = Field(rest);
                    break;
                case "submit":
                    answer = Submit(rest);
                    break;
                case "back":
                    answer = Back();
                    break;
                case "device":
                    answer = Device(rest);
                    break;
                case "network":
                    answer = Network(rest);
                    break;
                case "run":
                    answer = RunDue(rest);
                    break;
                case "wait":
                    answer = Wait(rest);
                    break;
                case "open":
                    answer = Open(Unquote(rest));
                    break;
                default:
                    return "unknown command \"" + verb + "\"; commands: " + Program.Commands;
            }

            Settle();
            return string.Join(System.Environment.NewLine, new[] { answer }.Concat(TakeMessages()).Where(s => !string.IsNullOrEmpty(s)));
        }

        /// <summary>Runs the main thread and the activity changes the app asked for until nothing happens for a moment (a few seconds at most).</summary>
        public void Settle()
        {
            var quietSince = DateTime.Now;
            var until = quietSince.AddMilliseconds(MostSettleMillis);
            while ((DateTime.Now - quietSince).TotalMilliseconds < QuietMillis && DateTime.Now < until)
            {
                if (Step())
                {
                    quietSince = DateTime.Now;
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }

        internal IEnumerable<string> TakeMessages()
        {
            var messages = _messages.ToList();
            _messages.Clear();
            lock (AndroidHost.Toasts)
            {
                messages.AddRange(AndroidHost.Toasts.Select(t => "(toast) " + t));
                AndroidHost.Toasts.Clear();
            }

            return messages;
        }

        /// <summary>One turn of the main thread: its due work, then the activity changes the app asked for.</summary>
        public bool Pump() => Step();

        private bool Step()
        {
            var busy = AndroidHost.RunMainThreadWork() > 0;
            List<ActivityStart> starts;
            lock (AndroidHost.StartedActivities)
            {
                starts = AndroidHost.StartedActivities.ToList();
                AndroidHost.StartedActivities.Clear();
            }

            foreach (var start in starts)
            {
                Launch(start.Intent, start);
                busy = true;
            }

            return FinishActivities() || busy;
        }

        private static object Create(Type type)
        {
            var handleConstructor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (type.GetConstructor(Type.EmptyTypes) == null && handleConstructor != null)
            {
                return handleConstructor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer });
            }

            return Activator.CreateInstance(type, true);
        }

        /// <summary>The app's activity the intent names (by type, or by the class name or the [Activity] Name), or null for another app's.</summary>
        private Type Resolve(Intent intent)
        {
            var component = intent.Component;
            if (component == null)
            {
                return FilterMatch(_app, intent);
            }

            if (component.Type != null && typeof(Activity).IsAssignableFrom(component.Type))
            {
                return component.Type;
            }

            return _app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && (t.FullName == component.ClassName || t.GetCustomAttribute<ActivityAttribute>()?.Name == component.ClassName));
        }

        /// <summary>The user opens a link: the app's activity that takes it starts, and the screen shows as it opens; a link the app does not take opens another app.</summary>
        private string Open(string url)
        {
            var top = Current;
            Launch(LinkIntent(url), null);
            if (Current == top)
            {
                return null;
            }

            Step();
            return Screen.Show(this);
        }

        /// <summary>What Android hands the apps when the user opens a link (in a browser, a mail or a message): a VIEW intent with the link as its data, from a browsable place, in a new task.</summary>
        public static Intent LinkIntent(string url) => new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)).AddCategory(Intent.CategoryBrowsable).AddFlags(ActivityFlags.NewTask);

        /// <summary>The app's activity whose [IntentFilter] takes the intent, as Android matches an implicit intent: the filter holds its action, each of its categories and DEFAULT (as for any activity started), and its data's scheme; null if none does.</summary>
        public static Type FilterMatch(Assembly app, Intent intent)
        {
            var categories = (intent.Categories ?? new List<string>()).Append(Intent.CategoryDefault);
            var scheme = intent.Data?.Scheme;
            return app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
                f.Actions.Contains(intent.Action)
                && categories.All(c => f.Categories?.Contains(c) == true)
                && (scheme == null ? f.DataScheme == null && f.DataSchemes == null : f.DataScheme == scheme || f.DataSchemes?.Contains(scheme) == true)));
        }

        private void Launch(Intent intent, ActivityStart start)
        {
            var type = Resolve(intent);
            if (type == null)
            {
                _messages.Add("(opens another app: " + intent + (intent.Data != null ? " " + intent.Data : string.Empty) + ")");
                return;
            }

            var top = Current;
            if (top != null && top.GetType() == type && (intent.Flags & ActivityFlags.SingleTop) != 0 && !top.IsFinishing)
            {
                top.PerformNewIntent(intent);
                return;
            }

            if (top != null)
            {
                MoveTo(top, Started);
            }

            var activity = (Activity)Create(type);
            activity.Intent = intent;
            _startedBy[activity] = start;
            AndroidHost.Activities.Add(activity);
            MoveTo(activity, Resumed);

            var clearTask = (intent.Flags & (ActivityFlags.NewTask | ActivityFlags.ClearTask)) == (ActivityFlags.NewTask | ActivityFlags.ClearTask);
            foreach (var other in AndroidHost.Activities.Where(a => a != activity).Reverse().ToList())
            {
                if (clearTask)
                {
                    Remove(other);
                }
                else
                {
                    MoveTo(other, Created);
                }
            }
        }

        /// <summary>Takes the finished activities off the task; the one below the top comes back, with the result asked for.</summary>
        private bool FinishActivities()
        {
            var finishing = AndroidHost.Activities.Where(a => a.IsFinishing).Reverse().ToList();
            foreach (var activity in finishing)
            {
                var wasTop = activity == Current;
                _states.TryGetValue(activity, out var state);
                MoveTo(activity, Math.Min(state, Started));
                AndroidHost.Activities.Remove(activity);
                var back = Current;
                if (wasTop && back != null)
                {
                    MoveTo(back, Started);
                    if (_startedBy.TryGetValue(activity, out var start) && start?.RequestCode != null && start.From != null && AndroidHost.Activities.Contains(start.From))
                    {
                        start.From.PerformActivityResult(start.RequestCode.Value, activity.ResultCode, activity.ResultData, start.FromFragment);
                    }

                    MoveTo(back, Resumed);
                }

                Remove(activity);
            }

            if (finishing.Count > 0 && AndroidHost.Activities.Count == 0)
            {
                _messages.Add("(the app has no screen left: back on the home screen)");
            }

            return finishing.Count > 0;
        }

        private void Remove(Activity activity)
        {
            MoveTo(activity, Destroyed);
            AndroidHost.Activities.Remove(activity);
            _states.Remove(activity);
            _stopped.Remove(activity);
            _startedBy.Remove(activity);
        }

        /// <summary>Moves the activity up or down its lifecycle (its fragments follow it), as Android does.</summary>
        private void MoveTo(Activity activity, int target)
        {
            _states.TryGetValue(activity, out var state);
            while (state < target)
            {
                switch (state)
                {
                    case Destroyed:
                        activity.PerformCreate(null);
                        break;
                    case Created:
                        if (_stopped.Contains(activity))
                        {
                            activity.PerformRestart();
                        }
                        else
                        {
                            activity.PerformStart();
                        }

                        break;
                    case Started:
                        activity.PerformResume();
                        break;
                }

                _states[activity] = ++state;
            }

            while (state > target)
            {
                switch (state)
                {
                    case Resumed:
                        activity.PerformPause();
                        break;
                    case Started:
                        activity.PerformStop();
                        _stopped.Add(activity);
                        break;
                    case Created:
                        activity.PerformDestroy();
                        break;
                }

                _states[activity] = --state;
            }

            // The process lifecycle: the app comes to the foreground with its first started activity and goes to the background with its last.
            var foreground = _states.Values.Any(s => s >= Started);
            if (foreground != _foreground)
            {
                _foreground = foreground;
                AndroidX.Lifecycle.ProcessLifecycleOwner.Get().Lifecycle.Dispatch(foreground ? typeof(AndroidX.Lifecycle.Lifecycle.Event.OnStartAttribute) : typeof(AndroidX.Lifecycle.Lifecycle.Event.OnStopAttribute));
            }
        }

        /// <summary>A tap (or a long press) on the view: the view or the nearest parent that takes the touch gets it; a tap on a shown notification sends it.</summary>
        private string Touch(string target, bool longPress)
        {
            var notification = longPress ? null : Screen.Notification(target);
            if (notification != null)
            {
                ((NotificationManager)Application.GetSystemService(Context.NotificationService)).Tap(notification);
                return null;
            }

            var view = Screen.Find(this, target, out var error);
            if (view == null)
            {
                return !longPress && (TapPage(target) || TapLink(target)) ? null : error;
            }

            Current?.OnUserInteraction();
            for (var v = view; v != null; v = v.Parent as View)
            {
                if (!v.Enabled)
                {
                    continue;
                }

                if (longPress)
                {
                    if (v.PerformLongClick())
                    {
                        return null;
                    }

                    continue;
                }

                if (v.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0)) || v.HasOnClickListeners)
                {
                    v.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0));
                    return null;
                }
            }

            return "(nothing reacts to " + target + ")";
        }

        /// <summary>The user pulls the view down: the list that holds it refreshes.</summary>
        private string Pull(string target)
        {
            var view = Screen.Find(this, target, out var error);
            for (var v = view; v != null; v = v.Parent as View)
            {
                if (v is AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout list)
                {
                    Current?.OnUserInteraction();
                    list.Pull();
                    return null;
                }
            }

            return error ?? "(" + target + " can't be pulled)";
        }

        /// <summary>A tap on an element of the page in the WebView, named by its id, a CSS selector or its text.</summary>
        private bool TapPage(string target)
        {
            var page = Screen.Page(this);
            var (name, index) = Screen.Numbered(target);
            if (page == null || !page.Tap(name, index))
            {
                return false;
            }

            Current?.OnUserInteraction();
            return true;
        }

        /// <summary>A tap on a link in a text on the screen (a tile's description), named by its text.</summary>
        private bool TapLink(string target)
        {
            var text = Screen.LinkOwner(this, target);
            if (text == null)
            {
                return false;
            }

            Current?.OnUserInteraction();
            return text.TapLink(Screen.Numbered(target).name);
        }

        /// <summary>The user types into a text field (of the page too, by its id): it takes the focus and its text becomes the given text.</summary>
        private string TypeText(string rest)
        {
            var (target, text) = Split(rest);
            var view = Screen.Find(this, target, out var error);
            if (view == null)
            {
                var page = Screen.Page(this);
                return page != null && page.TypeInto(Unquote(target), Unquote(text)) ? null : error;
            }

            if (!(view is EditText field) || !field.Enabled)
            {
                return "(" + target + " takes no typing)";
            }

            Current?.OnUserInteraction();
            field.RequestFocus();
            field.Text = Unquote(text);
            return null;
        }

        private string Field(string rest)
        {
            var page = Screen.Page(this);
            if (page == null)
            {
                return "(no page is showing)";
            }

            var (name, value) = Split(rest);
            try
            {
                page.SetField(name, Unquote(value));
            }
            catch (ArgumentException e)
            {
                return "(" + e.Message + ")";
            }

            return null;
        }

        private string Submit(string button)
        {
            var page = Screen.Page(this);
            if (page == null)
            {
                return "(no page is showing)";
            }

            Current?.OnUserInteraction();
            page.SubmitForm(string.IsNullOrEmpty(button) ? null : button);
            return null;
        }

        /// <summary>What the phone's camera, gallery, microphone, barcode scanner or location hands back from now on.</summary>
        private string Device(string rest)
        {
            var (part, value) = Split(rest);
            value = Unquote(value);
            switch (part)
            {
                case "camera":
                    AndroidHost.CameraImageFile = Path.GetFullPath(value);
                    return null;
                case "video":
                    AndroidHost.CameraVideoFile = Path.GetFullPath(value);
                    return null;
                case "gallery":
                    AndroidHost.GalleryImageFile = Path.GetFullPath(value);
                    return null;
                case "microphone":
                    AndroidHost.MicrophoneAudioFile = Path.GetFullPath(value);
                    return null;
                case "barcode":
                    AndroidHost.BarcodeValue = value;
                    return null;
                case "location":
                    var (latitude, longitude) = Split(value);
                    if (double.TryParse(latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) && double.TryParse(longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                    {
                        AndroidHost.Latitude = lat;
                        AndroidHost.Longitude = lng;
                        return null;
                    }

                    return "(location takes a latitude and a longitude)";
                default:
                    return "(device takes camera, video, gallery or microphone and a file, barcode and a text, or location and a latitude and longitude)";
            }
        }

        /// <summary>The phone's connection from now on: Wi-Fi, mobile data or none; the app's network callbacks hear of it.</summary>
        private string Network(string kind)
        {
            switch (kind)
            {
                case "wifi":
                case "mobile":
                    AndroidHost.NetworkConnected = true;
                    AndroidHost.NetworkType = kind == "wifi" ? Android.Net.ConnectivityType.Wifi : Android.Net.ConnectivityType.Mobile;
                    break;
                case "off":
                    AndroidHost.NetworkConnected = false;
                    break;
                default:
                    return "(network takes wifi, mobile or off)";
            }

            ((Android.Net.ConnectivityManager)Application.GetSystemService(Context.ConnectivityService)).NotifyNetworkChanged();
            return null;
        }

        /// <summary>The back key: it closes the dialog on top, otherwise the current activity handles it.</summary>
        private string Back()
        {
            var dialog = Screen.Dialogs(this).LastOrDefault();
            if (dialog != null)
            {
                dialog.OnBackPressed();
                return null;
            }

            if (Current == null)
            {
                return "(the app has no screen)";
            }

            Current.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back));
            return null;
        }

        /// <summary>Fires the alarms and runs the scheduled jobs that are due now, or within the given number of minutes.</summary>
        private string RunDue(string minutes)
        {
            var until = DateTime.Now.AddMinutes(string.IsNullOrEmpty(minutes) ? 0 : double.Parse(minutes, System.Globalization.CultureInfo.InvariantCulture));
            var alarms = ((AlarmManager)Application.GetSystemService(Context.AlarmService)).FireDue(until);
            var jobs = ((JobScheduler)Application.GetSystemService(Context.JobSchedulerService)).RunDue(until);
            AndroidX.Core.App.JobIntentService.WaitForWork();
            return alarms + " alarm(s) fired, " + jobs + " job(s) ran";
        }

        /// <summary>Time passes: the main thread runs for the given number of seconds.</summary>
        private string Wait(string seconds)
        {
            var until = DateTime.Now.AddSeconds(string.IsNullOrEmpty(seconds) ? 1 : double.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture));
            while (DateTime.Now < until)
            {
                if (!Step())
                {
                    Thread.Sleep(10);
                }
            }

            return null;
        }

        /// <summary>The main thread's context, as on Android: work posted to it runs on the main looper.</summary>
        private sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => new Handler(Looper.MainLooper).Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Looper.MainLooper.IsCurrentThread)
                {
                    d(state);
                    return;
                }

                using (var done = new ManualResetEventSlim())
                {
                    Post(s => { d(s); done.Set(); }, state);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        internal static (string first, string rest) Split(string line)
        {
            line = (line ?? string.Empty).Trim();
            if (line.StartsWith("\""))
            {
                var end = line.IndexOf('"', 1);
                if (end > 0)
                {
                    return (line.Substring(1, end - 1), line.Substring(end + 1).Trim());
                }
            }

            var space = line.IndexOf(' ');
            return space < 0 ? (line, string.Empty) : (line.Substring(0, space), line.Substring(space + 1).Trim());
        }

        internal static string Unquote(string text) => text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\"") ? text.Substring(1, text.Length - 2) : text;
    }
}
