// Stands in for the Android SDK: Android.Preferences.
// Preference screens come from the app's Resources/xml files; each preference shows as a row of the screen's
// list and keeps its value in the default shared preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Preferences
{
    public class PreferenceClickEventArgs : EventArgs
    {
        public PreferenceClickEventArgs(bool handled, Preference preference)
        {
            Handled = handled;
            Preference = preference;
        }

        public bool Handled { get; set; }
        public Preference Preference { get; }
    }

    public class PreferenceChangeEventArgs : EventArgs
    {
        public PreferenceChangeEventArgs(bool handled, Preference preference, Java.Lang.Object newValue)
        {
            Handled = handled;
            Preference = preference;
            NewValue = newValue;
        }

        public bool Handled { get; set; }
        public Preference Preference { get; }
        public Java.Lang.Object NewValue { get; }
    }

    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context.GetSharedPreferences(AndroidHost.PackageName + "_preferences", FileCreationMode.Private);
    }

    public class Preference : Java.Lang.Object
    {
        private const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        public Preference(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// Only key, title, summary and layout are read. Attributes such as android:defaultValue,
        /// android:enabled and android:persistent are ignored, so no default value is written to
        /// the shared preferences as it is on Android.
        /// </summary>
        public Preference(Context context, IAttributeSet attrs) : this(context)
        {
            if (attrs != null)
            {
                Key = attrs.GetAttributeValue(AndroidNamespace, "key");
                Title = context.Resources.ResolveText(attrs.GetAttributeValue(AndroidNamespace, "title"));
                Summary = context.Resources.ResolveText(attrs.GetAttributeValue(AndroidNamespace, "summary"));
                var layout = attrs.GetAttributeResourceValue(AndroidNamespace, "layout", 0);
                if (layout != 0)
                {
                    LayoutResource = layout;
                }
            }
        }

        public Preference(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        /// <summary>
        /// Both arguments are ignored and the context is the application's, so no Java object is
        /// wrapped.
        /// </summary>
        protected Preference(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Context = Application.Context;
        }

        public Context Context { get; }
        public string Key { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public int LayoutResource { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Persistent { get; set; } = true;
        public Intent Intent { get; set; }
        public IOnPreferenceChangeListener OnPreferenceChangeListener { get; set; }
        public IOnPreferenceClickListener OnPreferenceClickListener { get; set; }
        public ISharedPreferences SharedPreferences => PreferenceManager.GetDefaultSharedPreferences(Context);

        public event EventHandler<PreferenceClickEventArgs> PreferenceClick;
        public event EventHandler<PreferenceChangeEventArgs> PreferenceChange;

        /// <summary>The row for the list: the layout the preference names, bound by OnBindView.</summary>
        public virtual View GetView(View convertView, ViewGroup parent)
        {
            var view = OnCreateView(parent);
            OnBindView(view);
            return view;
        }

        protected virtual View OnCreateView(ViewGroup parent)
        {
            if (LayoutResource != 0)
            {
                return LayoutInflater.From(Context).Inflate(LayoutResource, parent, false);
            }

            var row = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            row.AddView(new TextView(Context) { Id = global::Android.Resource.Id.Title });
            row.AddView(new TextView(Context) { Id = global::Android.Resource.Id.Summary });
            return row;
        }

        protected virtual void OnBindView(View view)
        {
            if (view.FindViewById(global::Android.Resource.Id.Title) is TextView title)
            {
                title.Text = Title;
            }

            if (view.FindViewById(global::Android.Resource.Id.Summary) is TextView summary)
            {
                summary.Text = Summary;
                summary.Visibility = string.IsNullOrEmpty(Summary) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        /// <summary>A tap on the preference's row.</summary>
        public void PerformClick()
        {
            if (!Enabled)
            {
                return;
            }

            OnClick();
            if (OnPreferenceClickListener != null && OnPreferenceClickListener.OnPreferenceClick(this))
            {
                return;
            }

            // Handled is set to true and never read back, so the intent is skipped even when a
            // handler clears it. Xamarin returns Handled to Android, which then starts the intent.
            if (PreferenceClick != null)
            {
                PreferenceClick(this, new PreferenceClickEventArgs(true, this));
                return;
            }

            if (Intent != null)
            {
                Context.StartActivity(Intent);
            }
        }

        protected virtual void OnClick()
        {
        }

        /// <summary>Asks the listeners whether the new value may be kept.</summary>
        protected bool CallChangeListener(Java.Lang.Object newValue)
        {
            if (OnPreferenceChangeListener != null)
            {
                return OnPreferenceChangeListener.OnPreferenceChange(this, newValue);
            }

            if (PreferenceChange != null)
            {
                var args = new PreferenceChangeEventArgs(true, this, newValue);
                PreferenceChange(this, args);
                return args.Handled;
            }

            return true;
        }

        protected string GetPersistedString(string defaultReturnValue) => Persistent && Key != null ? SharedPreferences.GetString(Key, defaultReturnValue) : defaultReturnValue;

        protected bool PersistString(string value)
        {
            if (!Persistent || Key == null)
            {
                return false;
            }

            SharedPreferences.Edit().PutString(Key, value).Commit();
            return true;
        }

        protected ICollection<string> GetPersistedStringSet(ICollection<string> defaultReturnValue) => Persistent && Key != null ? SharedPreferences.GetStringSet(Key, defaultReturnValue) : defaultReturnValue;

        protected bool PersistStringSet(ICollection<string> values)
        {
            if (!Persistent || Key == null)
            {
                return false;
            }

            SharedPreferences.Edit().PutStringSet(Key, values).Commit();
            return true;
        }

        public interface IOnPreferenceChangeListener : IJavaObject
        {
            bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue);
        }

        public interface IOnPreferenceClickListener : IJavaObject
        {
            bool OnPreferenceClick(Preference preference);
        }
    }

    public class PreferenceGroup : Preference
    {
        private readonly List<Preference> _preferences = new List<Preference>();

        public PreferenceGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// A preference that is already in the group is added a second time here, whereas Android
        /// leaves the list unchanged and returns true.
        /// </summary>
        public virtual bool AddPreference(Preference preference)
        {
            _preferences.Add(preference);
            Changed();
            return true;
        }

        public bool RemovePreference(Preference preference)
        {
            var removed = preference != null && _preferences.Remove(preference);
            Changed();
            return removed;
        }

        /// <summary>
        /// The group's own key is not checked, unlike Android's findPreference, which returns the
        /// group itself when its key matches.
        /// </summary>
        public Preference FindPreference(string key)
        {
            foreach (var preference in _preferences)
            {
                if (preference.Key == key)
                {
                    return preference;
                }

                if (preference is PreferenceGroup group && group.FindPreference(key) is Preference found)
                {
                    return found;
                }
            }

            return null;
        }

        internal virtual void Changed()
        {
        }

        /// <summary>The rows a list shows: the preferences, with each category's own preferences after it.</summary>
        internal IEnumerable<Preference> Rows()
        {
            foreach (var preference in _preferences)
            {
                yield return preference;
                // Only categories are expanded. A nested PreferenceScreen is a single row whose
                // tap does nothing unless a listener, handler or intent is set, where Android
                // opens it as a screen of its own.
                if (preference is PreferenceCategory category)
                {
                    foreach (var row in category.Rows())
                    {
                        yield return row;
                    }
                }
            }
        }
    }

    public class PreferenceCategory : PreferenceGroup
    {
        public PreferenceCategory(Context context) : base(context, null)
        {
        }

        public PreferenceCategory(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public sealed class PreferenceScreen : PreferenceGroup
    {
        private ListView _list;

        internal PreferenceScreen(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>Shows the screen's preferences as the rows of the list; a tap on a row clicks its preference.</summary>
        public void Bind(ListView listView)
        {
            _list = listView;
            listView.Adapter = new RowsAdapter(this);
            listView.ItemClick += (s, e) =>
            {
                var index = e.Position - listView.HeaderViewsCount;
                var rows = Rows().ToList();
                if (index >= 0 && index < rows.Count)
                {
                    rows[index].PerformClick();
                }
            };
        }

        internal override void Changed() => (_list?.Adapter as BaseAdapter)?.NotifyDataSetChanged();

        private sealed class RowsAdapter : BaseAdapter
        {
            private readonly PreferenceScreen _screen;

            public RowsAdapter(PreferenceScreen screen)
            {
                _screen = screen;
            }

            public override int Count => _screen.Rows().Count();

            public override Java.Lang.Object GetItem(int position) => _screen.Rows().ElementAt(position);

            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent) => _screen.Rows().ElementAt(position).GetView(convertView, parent);
        }
    }

    public abstract class DialogPreference : Preference
    {
        protected DialogPreference(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string DialogTitle { get; set; }
        public string DialogMessage { get; set; }
        public string PositiveButtonText { get; set; } = "OK";
        public string NegativeButtonText { get; set; } = "Cancel";
        public Dialog Dialog { get; private set; }

        protected override void OnClick() => ShowDialog(null);

        protected virtual void ShowDialog(Bundle state)
        {
            var builder = new AlertDialog.Builder(Context).SetTitle(DialogTitle ?? Title);
            if (DialogMessage != null)
            {
                builder.SetMessage(DialogMessage);
            }

            if (PositiveButtonText != null)
            {
                builder.SetPositiveButton(PositiveButtonText, (s, e) => OnDialogClosed(true));
            }

            if (NegativeButtonText != null)
            {
                builder.SetNegativeButton(NegativeButtonText, (s, e) => OnDialogClosed(false));
            }

            OnPrepareDialogBuilder(builder);
            Dialog = builder.Create();
            Dialog.Show();
        }

        protected virtual void OnPrepareDialogBuilder(AlertDialog.Builder builder)
        {
        }

        protected virtual void OnDialogClosed(bool positiveResult)
        {
        }
    }

    public class ListPreference : DialogPreference
    {
        public ListPreference(Context context) : base(context, null)
        {
        }

        public ListPreference(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ListPreference(IntPtr javaReference, JniHandleOwnership transfer) : base(Application.Context, null)
        {
        }

        /// <summary>
        /// Nothing fills these two arrays: the class has no setter for them, and android:entries
        /// and android:entryValues are not read. The dialog therefore lists no items and no value
        /// can be picked, while Android's ListPreference reads both from the XML.
        /// </summary>
        private string[] _entries = new string[0];
        private string[] _entryValues = new string[0];
        private int _clicked = -1;

        public string Value
        {
            get => GetPersistedString(null);
            set => PersistString(value);
        }

        protected override void OnPrepareDialogBuilder(AlertDialog.Builder builder)
        {
            // The inherited OK button stays in the dialog, while Android's ListPreference removes
            // it. The items are plain, with none of the marks on the current value that Android's
            // single-choice list shows.
            builder.SetItems(_entries, (s, e) =>
            {
                _clicked = e.Which;
                OnDialogClosed(true);
            });
        }

        protected override void OnDialogClosed(bool positiveResult)
        {
            if (positiveResult && _clicked >= 0 && _clicked < _entryValues.Length)
            {
                var value = _entryValues[_clicked];
                if (CallChangeListener(value))
                {
                    Value = value;
                }
            }
        }
    }

    public class MultiSelectListPreference : DialogPreference
    {
        private string[] _entries = new string[0];
        private string[] _entryValues = new string[0];
        private HashSet<string> _pending;

        public MultiSelectListPreference(Context context) : base(context, null)
        {
        }

        public MultiSelectListPreference(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        public void SetEntries(string[] entries) => _entries = entries ?? new string[0];
        public void SetEntryValues(string[] entryValues) => _entryValues = entryValues ?? new string[0];

        public ICollection<string> Values
        {
            get => GetPersistedStringSet(new List<string>());
            set => PersistStringSet(value);
        }

        /// <summary>The dialog lists the entries as check boxes; OK keeps the checked values.</summary>
        protected override void OnPrepareDialogBuilder(AlertDialog.Builder builder)
        {
            _pending = new HashSet<string>(Values ?? new List<string>());
            var list = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            for (var i = 0; i < _entries.Length; i++)
            {
                var value = i < _entryValues.Length ? _entryValues[i] : _entries[i];
                var box = new CheckBox(Context) { Text = _entries[i], Checked = _pending.Contains(value) };
                box.CheckedChange += (s, e) =>
                {
                    if (e.IsChecked)
                    {
                        _pending.Add(value);
                    }
                    else
                    {
                        _pending.Remove(value);
                    }
                };
                list.AddView(box);
            }

            builder.SetView(list);
        }

        protected override void OnDialogClosed(bool positiveResult)
        {
            if (positiveResult && _pending != null)
            {
                var values = _pending.ToList();
                if (CallChangeListener(new StringSet(values)))
                {
                    Values = values;
                }
            }

            _pending = null;
        }

        /// <summary>A java.util.Set of strings, enumerable as the values.</summary>
        private sealed class StringSet : Java.Lang.Object, System.Collections.IEnumerable
        {
            private readonly List<string> _values;

            public StringSet(List<string> values)
            {
                _values = values;
            }

            public System.Collections.IEnumerator GetEnumerator() => _values.GetEnumerator();
        }
    }

    public class PreferenceFragment : Fragment
    {
        public PreferenceScreen PreferenceScreen { get; set; }

        /// <summary>Builds the preferences from Resources/xml/NAME.xml and adds them to the fragment's screen.</summary>
        public void AddPreferencesFromResource(int preferencesResId)
        {
            var (kind, name) = Android.Content.Res.Resources.Lookup(preferencesResId);
            var path = Path.Combine(AndroidHost.ResourcesDirectory, kind, name + ".xml");
            var root = XDocument.Load(path).Root;
            var context = (Context)Activity ?? Application.Context;
            if (PreferenceScreen == null)
            {
                PreferenceScreen = new PreferenceScreen(context, new XmlAttributeSet(root));
            }

            AddChildren(context, root, PreferenceScreen);
        }

        private static void AddChildren(Context context, XElement element, PreferenceGroup group)
        {
            foreach (var child in element.Elements())
            {
                var preference = Create(context, child);
                if (preference == null)
                {
                    continue;
                }

                group.AddPreference(preference);
                if (preference is PreferenceGroup childGroup)
                {
                    AddChildren(context, child, childGroup);
                }
            }
        }

        private static Preference Create(Context context, XElement element)
        {
            var tag = element.Name.LocalName;
            var attrs = new XmlAttributeSet(element);
            if (tag == "PreferenceScreen")
            {
                return new PreferenceScreen(context, attrs);
            }

            // A dotted tag is looked up in every loaded assembly without regard to case, where
            // Android loads the class by its exact name.
            var type = tag.Contains('.')
                ? AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetType(tag, false, true)).FirstOrDefault(t => t != null)
                : typeof(Preference).Assembly.GetType("Android.Preferences." + tag);
            if (type == null)
            {
                throw new InflateException("Error inflating class " + tag);
            }

            return (Preference)Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { context, attrs }, null);
        }

        public Preference FindPreference(string key) => PreferenceScreen?.Key == key ? PreferenceScreen : PreferenceScreen?.FindPreference(key);
    }
}
