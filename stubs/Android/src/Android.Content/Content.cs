// Stands in for the Android SDK: Android.Content (contexts, intents, receivers, dialogs' click arguments).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string NotificationService = "notification";
        public const string JobSchedulerService = "jobscheduler";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string AudioService = "audio";
        public const string WifiService = "wifi";
        public const string TelephonyService = "phone";
        public const string LocationService = "location";
        public const string DevicePolicyService = "device_policy";
        public const string ClipboardService = "clipboard";
        public const string WindowService = "window";

        private static readonly Dictionary<string, object> SystemServices = new Dictionary<string, object>();
        private static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> Receivers = new List<(BroadcastReceiver, IntentFilter)>();

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public virtual Context ApplicationContext => Application.Context;
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.App;
        public virtual Android.Content.Res.AssetManager Assets => Android.Content.Res.AssetManager.Instance;
        public virtual Android.Content.Res.Resources.Theme Theme => new Android.Content.Res.Resources.Theme(Resources);
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual Android.Content.PM.PackageManager PackageManager => Android.Content.PM.PackageManager.Instance;
        public virtual Android.Content.PM.ApplicationInfo ApplicationInfo => new Android.Content.PM.ApplicationInfo();
        public virtual string PackageName => AndroidHost.PackageName;
        public virtual Java.IO.File FilesDir => Folder("files");
        public virtual Java.IO.File ExternalCacheDir => Folder("external-cache");

        private static Java.IO.File Folder(string name)
        {
            var path = Path.Combine(AndroidHost.DataDirectory, name);
            AndroidHost.EnsureDirectory(path);
            return new Java.IO.File(path);
        }

        public virtual object GetSystemService(string name)
        {
            lock (SystemServices)
            {
                if (name == LayoutInflaterService)
                {
                    return new Android.Views.LayoutInflater(this);
                }

                if (!SystemServices.TryGetValue(name, out var service))
                {
                    service = CreateSystemService(name);
                    SystemServices[name] = service;
                }

                return service;
            }
        }

        private static object CreateSystemService(string name)
        {
            switch (name)
            {
                case AlarmService: return new AlarmManager();
                case NotificationService: return new NotificationManager();
                case JobSchedulerService: return new Android.App.Job.JobScheduler();
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                case AudioService: return new Android.Media.AudioManager();
                case WifiService: return new Android.Net.Wifi.WifiManager();
                case TelephonyService: return new Android.Telephony.TelephonyManager();
                case LocationService: return new Android.Locations.LocationManager();
                case DevicePolicyService: return new Android.App.Admin.DevicePolicyManager();
                case ClipboardService: return new ClipboardManager();
                case WindowService: return new Android.Views.WindowManager();
                default: return null;
            }
        }

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>Records the intent; the host creates and drives the activity it names.</summary>
        public virtual void StartActivity(Intent intent)
        {
            if (intent.Component == null && intent.ResolveActivity(PackageManager) == null)
            {
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }

            lock (AndroidHost.StartedActivities)
            {
                AndroidHost.StartedActivities.Add(new ActivityStart { Intent = intent });
            }
        }

        public virtual ComponentName StartService(Intent intent)
        {
            lock (AndroidHost.StartedServices)
            {
                AndroidHost.StartedServices.Add(intent);
            }

            return intent.Component;
        }

        /// <summary>Delivers the broadcast to the receivers registered for its action, and to the receiver the intent names.</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            lock (AndroidHost.SentBroadcasts)
            {
                AndroidHost.SentBroadcasts.Add(intent);
            }

            // Receivers run synchronously on the caller's thread before SendBroadcast returns. On
            // Android, SendBroadcast returns at once and receivers run later on their main thread,
            // so code here can see effects that a device would show only afterwards.
            DeliverBroadcast(this, intent);
        }

        internal static void DeliverBroadcast(Context context, Intent intent)
        {
            if (intent.Component != null && intent.Component.Type != null && typeof(BroadcastReceiver).IsAssignableFrom(intent.Component.Type))
            {
                var receiver = (BroadcastReceiver)Activator.CreateInstance(intent.Component.Type);
                receiver.OnReceive(context, intent);
                return;
            }

            List<BroadcastReceiver> matching;
            lock (Receivers)
            {
                matching = Receivers.Where(item => item.filter.Match(intent)).Select(item => item.receiver).ToList();
            }

            foreach (var receiver in matching)
            {
                receiver.OnReceive(context, intent);
            }
        }

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers)
            {
                Receivers.Add((receiver, filter));
            }

            // This always returns null. Android returns the current sticky broadcast that matches
            // the filter, if there is one, so code that reads that returned value (a battery
            // status, for example) gets nothing here.
            return null;
        }

        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission)
        {
            lock (AndroidHost.GrantedPermissions)
            {
                return AndroidHost.GrantedPermissions.Contains(permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
            }
        }

        public virtual Context CreateConfigurationContext(Android.Content.Res.Configuration overrideConfiguration)
        {
            return new ConfigurationContext(this, new Android.Content.Res.Resources(overrideConfiguration));
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        private sealed class ConfigurationContext : ContextWrapper
        {
            private readonly Android.Content.Res.Resources _resources;

            public ConfigurationContext(Context baseContext, Android.Content.Res.Resources resources) : base(baseContext)
            {
                _resources = resources;
            }

            public override Android.Content.Res.Resources Resources => _resources;
        }
    }

    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    public class ContextWrapper : Context
    {
        private Context _base;

        public ContextWrapper(Context baseContext)
        {
            _base = baseContext;
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        protected ContextWrapper()
        {
        }

        public Context BaseContext => _base;

        protected virtual void AttachBaseContext(Context @base)
        {
            _base = @base;
        }

        public override Android.Content.Res.Resources Resources => _base != null ? _base.Resources : base.Resources;
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException()
        {
        }

        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTask = 0x8000,
        NoHistory = 0x40000000,
        ReorderToFront = 0x20000,
        NoAnimation = 0x10000,
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Java.Lang.Class cls)
            : this(context, cls.Type)
        {
        }

        public ComponentName(Context context, Type type)
        {
            Type = type;
            PackageName = context?.PackageName ?? AndroidHost.PackageName;
            ClassName = type.FullName;
        }

        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
        }

        public Type Type { get; }
        public string PackageName { get; }
        public string ClassName { get; }

        public override bool Equals(object obj) => obj is ComponentName other && other.ClassName == ClassName && other.PackageName == PackageName;
        public override int GetHashCode() => (ClassName ?? string.Empty).GetHashCode();
        public override string ToString() => PackageName + "/" + ClassName;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        private readonly List<string> _categories = new List<string>();
        private Bundle _extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
        }

        public Intent(Context packageContext, Java.Lang.Class cls)
            : this(packageContext, cls.Type)
        {
        }

        public Intent(Intent other)
        {
            Action = other.Action;
            Data = other.Data;
            Type = other.Type;
            Component = other.Component;
            Flags = other.Flags;
            _categories.AddRange(other._categories);
            if (other._extras != null)
            {
                _extras = new Bundle(other._extras);
            }
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ComponentName Component { get; set; }
        public ActivityFlags Flags { get; set; }
        public ICollection<string> Categories => _categories.Count == 0 ? null : _categories.ToList();
        public Bundle Extras => _extras == null ? null : new Bundle(_extras);

        private Bundle ExtrasForWrite => _extras ?? (_extras = new Bundle());

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            if (!_categories.Contains(category))
            {
                _categories.Add(category);
            }

            return this;
        }

        public bool HasCategory(string category) => _categories.Contains(category);

        public Intent PutExtra(string name, string value) { ExtrasForWrite.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { ExtrasForWrite.PutInt(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { ExtrasForWrite.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.Object value) { ExtrasForWrite.PutParcelable(name, value); return this; }

        public Intent PutExtras(Bundle extras)
        {
            ExtrasForWrite.PutAll(extras);
            return this;
        }

        public bool HasExtra(string name) => _extras != null && _extras.ContainsKey(name);
        public string GetStringExtra(string name) => _extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => _extras == null ? defaultValue : _extras.GetInt(name, defaultValue);

        /// <summary>The component that handles the intent: the one it names, else the phone's browser for a web address or its mail app for an e-mail; none for other implicit intents.</summary>
        public ComponentName ResolveActivity(Android.Content.PM.PackageManager packageManager)
        {
            var scheme = Data?.Scheme;
            // Only two kinds of implicit intent resolve here, each to a fixed browser or mail
            // component: web addresses with the view action, and mail with the send or sendto
            // action. Android instead queries the installed packages' intent filters, so other
            // implicit intents that a device could handle give null, and StartActivity throws for
            // them.
            if (Component == null && Action == ActionView && (scheme == "http" || scheme == "https"))
            {
                return new ComponentName("com.android.browser", "com.android.browser.BrowserActivity");
            }

            if (Component == null && ((Action == ActionSend && Type == "message/rfc822") || (Action == ActionSendto && scheme == "mailto")))
            {
                return new ComponentName("com.android.email", "com.android.email.activity.ComposeActivityEmail");
            }

            return Component;
        }

        /// <summary>Equal for intent resolution: same action, data, type, component and categories (extras are ignored).</summary>
        public bool FilterEquals(Intent other)
        {
            return other != null
                && other.Action == Action
                && Equals(other.Data?.ToString(), Data?.ToString())
                && other.Type == Type
                && Equals(other.Component, Component)
                && other._categories.OrderBy(c => c).SequenceEqual(_categories.OrderBy(c => c));
        }

        /// <summary>
        /// The target comes back unchanged. Android wraps it in a new chooser intent that carries
        /// the target and title as extras, so the title is dropped here and no chooser action is
        /// set.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;

        public override string ToString() => "Intent { act=" + Action + " cmp=" + Component + " cat=[" + string.Join(",", _categories) + "] }";
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            _actions.Add(action);
        }

        /// <summary>
        /// Only the action is compared. Android's match also checks the intent's categories, data
        /// scheme and type against the filter, so an intent that a device would reject can still
        /// match here.
        /// </summary>
        public bool Match(Intent intent) => intent.Action != null && _actions.Contains(intent.Action);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver()
        {
        }

        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public abstract void OnReceive(Context context, Intent intent);
    }

    public sealed class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        /// <summary>Opens a file: or content: uri that points into the host's files.</summary>
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(PathOf(uri) ?? throw new Java.IO.FileNotFoundException(uri?.ToString()));

        /// <summary>One row for a file: or content: uri of the app's files or the gallery's pictures: its path (_data), name and size; null for other uris.</summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var path = PathOf(uri);
            if (path == null || !File.Exists(path))
            {
                return null;
            }

            var row = new Dictionary<string, string>
            {
                { "_data", path },
                { Android.Provider.IOpenableColumns.DisplayName, Path.GetFileName(path) },
                { Android.Provider.IOpenableColumns.Size, new FileInfo(path).Length.ToString() },
            };
            var columns = projection ?? row.Keys.ToArray();
            return new Android.Database.MatrixCursor(columns, new[] { columns.Select(c => row.TryGetValue(c, out var v) ? v : null).ToArray() });
        }

        private static string PathOf(Android.Net.Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            if (Android.Provider.MediaStore.TryResolve(uri, out var path) || AndroidX.Core.Content.FileProvider.TryResolve(uri, out path))
            {
                return path;
            }

            return uri.Scheme == "file" || uri.Scheme == null ? uri.Path : null;
        }
    }

    public sealed class ClipData : Java.Lang.Object
    {
        private ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }
        public string Text { get; }

        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
    }

    public sealed class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }

    public interface ISharedPreferences : IJavaObject
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    /// <summary>Preferences kept in a file under the app's data folder (shared_prefs/NAME.xml), one entry a line.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> Open_ = new Dictionary<string, SharedPreferences>();
        private readonly string _path;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        private SharedPreferences(string path)
        {
            _path = path;
            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path))
                {
                    var separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        _values[Uri.UnescapeDataString(line.Substring(0, separator))] = Uri.UnescapeDataString(line.Substring(separator + 1));
                    }
                }
            }
        }

        public static SharedPreferences Open(string name)
        {
            lock (Open_)
            {
                var folder = Path.Combine(AndroidHost.DataDirectory, "shared_prefs");
                // The file is NAME.prefs, holding one escaped key=value pair per line, not the XML
                // file under shared_prefs that Android writes. Values are stored only as strings,
                // so the stored type is lost.
                var path = Path.Combine(folder, name + ".prefs");
                if (!Open_.TryGetValue(path, out var preferences))
                {
                    AndroidHost.EnsureDirectory(folder);
                    preferences = new SharedPreferences(path);
                    Open_[path] = preferences;
                }

                return preferences;
            }
        }

        private string Get(string key)
        {
            lock (_values)
            {
                return key != null && _values.TryGetValue(key, out var value) ? value : null;
            }
        }

        public string GetString(string key, string defValue) => Get(key) ?? defValue;
        /// <summary>
        /// A value stored under another type makes the parse fail, and the default is returned.
        /// Android throws ClassCastException when the stored preference has a different type. An
        /// int key written with PutInt and read with GetLong also parses here, where Android would
        /// throw.
        /// </summary>
        public bool GetBoolean(string key, bool defValue) => bool.TryParse(Get(key), out var value) ? value : defValue;
        public int GetInt(string key, int defValue) => int.TryParse(Get(key), out var value) ? value : defValue;
        public long GetLong(string key, long defValue) => long.TryParse(Get(key), out var value) ? value : defValue;
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues)
        {
            var value = Get(key);
            return value == null ? defValues : value.Split('\u001f', StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public bool Contains(string key) => Get(key) != null;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private void Save(Dictionary<string, string> changes, bool clear)
        {
            lock (_values)
            {
                if (clear)
                {
                    _values.Clear();
                }

                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        _values.Remove(change.Key);
                    }
                    else
                    {
                        _values[change.Key] = change.Value;
                    }
                }

                File.WriteAllLines(_path, _values.Select(pair => Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value)));
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences _owner;
            private readonly Dictionary<string, string> _changes = new Dictionary<string, string>();
            private bool _clear;

            public Editor(SharedPreferences owner)
            {
                _owner = owner;
            }

            private ISharedPreferencesEditor Put(string key, string value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value.ToString());
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value.ToString());
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value.ToString());
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values == null ? null : string.Join("\u001f", values));
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);

            public ISharedPreferencesEditor Clear()
            {
                _clear = true;
                return this;
            }

            public bool Commit()
            {
                _owner.Save(_changes, _clear);
                // The file write happens inside Save, so a failed write throws an IO exception
                // instead of returning. Android's Commit returns false when the write fails.
                return true;
            }

            /// <summary>
            /// Apply writes the file synchronously through Commit. Android's Apply updates memory
            /// at once and writes to disk asynchronously.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}
