// Stands in for the Android SDK: Android.Content.Res (the app's resources read from its Resources folder) and Android.Content.PM.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
        Square = 3,
    }

    public class Configuration : Java.Lang.Object
    {
        public Configuration()
        {
        }

        /// <summary>
        /// Copies only the locale, locale list and orientation; the Android copy constructor copies
        /// every field of the other configuration.
        /// </summary>
        public Configuration(Configuration other)
        {
            Locale = other.Locale;
            Locales = other.Locales;
            Orientation = other.Orientation;
        }

        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
        public Android.OS.LocaleList Locales { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Portrait;

        public void SetLocale(Java.Util.Locale locale)
        {
            Locale = locale;
            Locales = new Android.OS.LocaleList(new[] { locale });
        }
    }

    /// <summary>
    /// The app's resources: ids come from its generated Resource class (Resource.String.x, Resource.Layout.y...),
    /// values from Resources/values*/ *.xml and layouts from Resources/layout/*.xml.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        private static Resources _app;
        private static Resources _system;
        private static Dictionary<int, (string kind, string name)> _ids;
        private static Dictionary<string, Dictionary<string, int>> _byName;
        private static readonly Dictionary<string, Dictionary<string, string>> ValueCache = new Dictionary<string, Dictionary<string, string>>();

        public Resources(Configuration configuration)
        {
            Configuration = configuration ?? new Configuration();
        }

        internal static Resources App => _app ?? (_app = new Resources(new Configuration()));

        public static Resources System => _system ?? (_system = new Resources(new Configuration()));

        public Configuration Configuration { get; private set; }

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        /// <summary>
        /// The metrics argument is ignored here, so DisplayMetrics keeps its values; Android also
        /// applies the given display metrics.
        /// </summary>
        public void UpdateConfiguration(Configuration configuration, DisplayMetrics metrics)
        {
            Configuration = new Configuration(configuration);
        }

        public string GetString(int id)
        {
            var (kind, name) = Lookup(id);
            if (kind == "android:string")
            {
                // A framework string outside this small table gives back its resource name;
                // Android returns the real, localized framework text.
                return FrameworkStrings.TryGetValue(name, out var text) ? text : name;
            }

            return Value("string", name) ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }

        public int GetInteger(int id)
        {
            var (_, name) = Lookup(id);
            var value = Value("integer", name) ?? throw new NotFoundException("Integer resource ID #0x" + id.ToString("x"));
            return int.Parse(value, CultureInfo.InvariantCulture);
        }

        public int GetColor(int id) => GetColor(id, null);

        public int GetColor(int id, Theme theme)
        {
            var (_, name) = Lookup(id);
            return ResolveColor(Value("color", name) ?? throw new NotFoundException("Color resource ID #0x" + id.ToString("x")));
        }

        /// <summary>
        /// Every id gives a BitmapDrawable, without looking the id up; Android loads the drawable
        /// resource and throws NotFoundException for an unknown id.
        /// </summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => new Android.Graphics.Drawables.BitmapDrawable(id);

        /// <summary>The text of a string given as "@string/name" or as itself.</summary>
        internal string ResolveText(string value)
        {
            if (value != null && value.StartsWith("@string/", StringComparison.Ordinal))
            {
                return Value("string", value.Substring(8)) ?? value;
            }

            if (value != null && value.StartsWith("@android:string/", StringComparison.Ordinal))
            {
                var name = value.Substring(16);
                return FrameworkStrings.Keys.FirstOrDefault(key => string.Equals(key, name.Replace("_", string.Empty), StringComparison.OrdinalIgnoreCase)) is string key ? FrameworkStrings[key] : name;
            }

            return value;
        }

        internal int ResolveColor(string value)
        {
            if (value.StartsWith("@color/", StringComparison.Ordinal) || value.StartsWith("@android:color/", StringComparison.Ordinal))
            {
                var name = value.Substring(value.IndexOf('/') + 1);
                var referenced = Value("color", name);
                return referenced == null ? 0 : ResolveColor(referenced);
            }

            return Android.Graphics.Color.ParseColor(value).ToArgb();
        }

        internal float ParseDimension(string value)
        {
            if (value.StartsWith("@dimen/", StringComparison.Ordinal))
            {
                return ParseDimension(Value("dimen", value.Substring(7)) ?? "0");
            }

            var number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var result);
            return value.EndsWith("dp", StringComparison.Ordinal) || value.EndsWith("dip", StringComparison.Ordinal) || value.EndsWith("sp", StringComparison.Ordinal) ? result * DisplayMetrics.Density : result;
        }

        private static string JavaFormatToNet(string format)
        {
            var index = 0;
            return global::System.Text.RegularExpressions.Regex.Replace(format, @"%(?:(\d+)\$)?[sd]", match =>
            {
                var position = match.Groups[1].Success ? int.Parse(match.Groups[1].Value) - 1 : index++;
                return "{" + position + "}";
            });
        }

        /// <summary>The value named NAME of the given kind (string, color, integer...), for the current locale first.</summary>
        internal string Value(string kind, string name)
        {
            foreach (var folder in ValueFolders())
            {
                var values = LoadValues(folder);
                if (values.TryGetValue(kind + "/" + name, out var value))
                {
                    return value;
                }
            }

            return null;
        }

        private string[] ValueArray(string name)
        {
            foreach (var folder in ValueFolders())
            {
                var values = LoadValues(folder);
                if (values.TryGetValue("array/" + name, out var value))
                {
                    return value.Split('\u001f');
                }
            }

            return new string[0];
        }

        private IEnumerable<string> ValueFolders()
        {
            var locale = Configuration.Locale ?? Java.Util.Locale.Default;
            if (!string.IsNullOrEmpty(locale.Country))
            {
                yield return "values-" + locale.Language + "-r" + locale.Country;
            }

            if (!string.IsNullOrEmpty(locale.Language))
            {
                yield return "values-" + locale.Language;
            }

            yield return "values";
        }

        private static Dictionary<string, string> LoadValues(string folder)
        {
            lock (ValueCache)
            {
                if (ValueCache.TryGetValue(folder, out var cached))
                {
                    return cached;
                }

                var values = new Dictionary<string, string>();
                var path = Path.Combine(AndroidHost.ResourcesDirectory, folder);
                if (Directory.Exists(path))
                {
                    foreach (var file in Directory.GetFiles(path, "*.xml"))
                    {
                        foreach (var element in XDocument.Load(file).Root.Elements())
                        {
                            var name = (string)element.Attribute("name");
                            if (name == null)
                            {
                                continue;
                            }

                            var kind = element.Name.LocalName;
                            if (kind == "item")
                            {
                                kind = (string)element.Attribute("type") ?? kind;
                            }

                            if (kind == "string-array" || kind == "integer-array" || kind == "array")
                            {
                                values["array/" + name] = string.Join("\u001f", element.Elements("item").Select(item => Unescape(item.Value)));
                            }
                            else
                            {
                                values[kind + "/" + name] = kind == "string" ? Unescape(string.Concat(element.Nodes().Select(node => node is XText text ? text.Value : node.ToString()))) : element.Value.Trim();
                            }
                        }
                    }
                }

                ValueCache[folder] = values;
                return values;
            }
        }

        private static string Unescape(string value)
        {
            value = value.Trim();
            if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
            {
                value = value.Substring(1, value.Length - 2);
            }

            return value.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\t", "\t").Replace("\\@", "@").Replace("\\?", "?");
        }

        private static readonly Dictionary<string, string> FrameworkStrings = new Dictionary<string, string>
        {
            { "Ok", "OK" }, { "Cancel", "Cancel" }, { "Yes", "Yes" }, { "No", "No" },
        };

        /// <summary>Kind ("layout", "id", "string", ...) and name of a resource id of the app or of Android.Resource.</summary>
        internal static (string kind, string name) Lookup(int id)
        {
            LoadIds();
            return _ids.TryGetValue(id, out var entry) ? entry : throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        internal static bool TryLookup(int id, out (string kind, string name) entry)
        {
            LoadIds();
            return _ids.TryGetValue(id, out entry);
        }

        /// <summary>The id of a resource by kind and name ("id", "send_button"); 0 when the app declares none.</summary>
        internal static int IdOf(string kind, string name)
        {
            LoadIds();
            return _byName.TryGetValue(kind, out var names) && names.TryGetValue(name, out var id) ? id : 0;
        }

        /// <summary>Names of the attribute ids of a styleable, in order (Resource.Styleable.X holds Resource.Attribute ids).</summary>
        internal static string AttributeName(int attributeId) => TryLookup(attributeId, out var entry) ? entry.name : null;

        private static void LoadIds()
        {
            if (_ids != null)
            {
                return;
            }

            var ids = new Dictionary<int, (string, string)>();
            var byName = new Dictionary<string, Dictionary<string, int>>();
            void Add(Type holder, string prefix)
            {
                foreach (var nested in holder.GetNestedTypes(BindingFlags.Public))
                {
                    var kind = prefix + nested.Name.ToLowerInvariant();
                    if (kind.EndsWith("styleable", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        var id = (int)field.GetValue(null);
                        ids[id] = (kind, field.Name);
                        if (!byName.TryGetValue(kind, out var names))
                        {
                            byName[kind] = names = new Dictionary<string, int>();
                        }

                        names[field.Name] = id;
                    }
                }
            }

            Add(typeof(global::Android.Resource), "android:");
            foreach (var type in AppResourceClasses())
            {
                Add(type, string.Empty);
            }

            _byName = byName;
            _ids = ids;
        }

        /// <summary>The app's generated Resource classes (a class named Resource with a nested Layout or String class).</summary>
        internal static IEnumerable<Type> AppResourceClasses()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly == typeof(Resources).Assembly || assembly.IsDynamic)
                {
                    continue;
                }

                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in types.Where(t => t.Name == "Resource" && !t.IsNested && t.GetNestedTypes().Any(n => n.Name == "Layout" || n.Name == "String")))
                {
                    yield return type;
                }
            }
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }

        public class Theme : Java.Lang.Object
        {
            private readonly Resources _resources;

            internal Theme(Resources resources)
            {
                _resources = resources;
            }

            /// <summary>The values the attribute set gives for the attributes a styleable names, by index.</summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
            {
                var values = new string[attrs.Length];
                for (var i = 0; i < attrs.Length; i++)
                {
                    var name = AttributeName(attrs[i]);
                    values[i] = name == null ? null : set?.GetAttributeValue(null, name);
                }

                return new TypedArray(_resources, values);
            }
        }
    }

    public class TypedArray : Java.Lang.Object
    {
        private readonly Resources _resources;
        private readonly string[] _values;

        internal TypedArray(Resources resources, string[] values)
        {
            _resources = resources;
            _values = values;
        }

        private string At(int index) => index >= 0 && index < _values.Length ? _values[index] : null;
        public int GetColor(int index, int defValue) => At(index) == null ? defValue : _resources.ResolveColor(At(index));
        /// <summary>
        /// The empty body makes recycling a no-op, so the array stays usable and can be recycled
        /// again; Android returns it to a pool and throws on a second Recycle.
        /// </summary>
        public void Recycle()
        {
        }
    }

    /// <summary>The app's assets folder.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        public Stream Open(string fileName)
        {
            var path = Path.Combine(AndroidHost.AssetsDirectory, fileName.TrimStart('/'));
            if (!File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException(fileName);
            }

            return File.OpenRead(path);
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        MatchDefaultOnly = 0x10000,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5,
        SensorLandscape = 6, SensorPortrait = 7, ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10,
        UserLandscape = 11, UserPortrait = 12, FullUser = 13, Locked = 14,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        /// <summary>
        /// Fixed uid; on Android this is the uid assigned to the app when it is installed.
        /// </summary>
        public int Uid => 10001;
    }

    public class ResolveInfo : Java.Lang.Object
    {
    }

    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraAny = "android.hardware.camera.any";
        public const string FeatureCameraAutofocus = "android.hardware.camera.autofocus";
        public const string FeatureMicrophone = "android.hardware.microphone";
        public const string FeatureLocation = "android.hardware.location";
        public const string FeatureLocationGps = "android.hardware.location.gps";

        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>The app's AndroidManifest.xml, beside its Resources and Assets folders as in the package.</summary>
        private static readonly string ManifestFile = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");

        /// <summary>Version of the app: its manifest's android:versionName (the entry assembly's version without a manifest).</summary>
        public static string VersionName { get; set; } = ManifestAttribute("versionName") ?? (System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0)).ToString(3);

        private static string ManifestAttribute(string name) =>
            File.Exists(ManifestFile) ? (string)XDocument.Load(ManifestFile).Root.Attribute(XName.Get(name, "http://schemas.android.com/apk/res/android")) : null;

        /// <summary>
        /// The flags are ignored, and any package name other than the host's throws
        /// NameNotFoundException; Android can describe any installed package.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != AndroidHost.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }

            return new PackageInfo { PackageName = packageName, VersionName = VersionName };
        }

        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);

        /// <summary>Camera and microphone features are present when the host gave a file for them.</summary>
        public bool HasSystemFeature(string name)
        {
            switch (name)
            {
                case FeatureCamera:
                case FeatureCameraAny:
                case FeatureCameraAutofocus:
                    return AndroidHost.CameraImageFile != null || AndroidHost.CameraVideoFile != null || AndroidHost.BarcodeValue != null;
                case FeatureMicrophone:
                    return AndroidHost.MicrophoneAudioFile != null;
                case FeatureLocation:
                case FeatureLocationGps:
                    return AndroidHost.Latitude.HasValue;
                // Any feature other than camera, microphone and location is reported missing;
                // Android reports what the device actually has.
                default:
                    return false;
            }
        }

        /// <summary>The activities that handle an intent: the host's camera app handles capture intents when it was given a file.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var list = new List<ResolveInfo>();
            // The flags are ignored, and the one ResolveInfo added has no activity details filled
            // in; Android lists each matching activity.
            if (Android.Provider.MediaStore.CanCapture(intent))
            {
                list.Add(new ResolveInfo());
            }

            return list;
        }

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
