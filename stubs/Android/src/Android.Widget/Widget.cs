// Stands in for the Android SDK: Android.Widget.
// Widgets keep their text, state and handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class TextView : View
    {
        private Java.Lang.ICharSequence _text = new Java.Lang.String(string.Empty);

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual string Text
        {
            get => _text.ToString();
            set => SetText(new Java.Lang.String(value ?? string.Empty), BufferType.Normal);
        }

        public string Hint { get; set; }
        public Color CurrentTextColor { get; private set; } = Color.Black;
        public InputTypes InputType { get; set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }
        public string Error { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public void SetText(string text, BufferType type) => SetText(new Java.Lang.String(text ?? string.Empty), type);

        /// <summary>
        /// The buffer type is not used here and the text is stored as given, whereas Android copies
        /// it into a Spannable or Editable buffer when one of those types is asked for.
        /// </summary>
        public void SetText(Java.Lang.ICharSequence text, BufferType type)
        {
            var old = _text;
            _text = text ?? new Java.Lang.String(string.Empty);
            TextChanged?.Invoke(this, new TextChangedEventArgs(_text, 0, old.Length(), _text.Length()));
            // Handlers get a null Editable unless the stored text is itself an IEditable, which
            // the Java.Lang.String made by the Text setter is not; Android hands its watchers the
            // Editable buffer.
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(_text as IEditable));
        }

        /// <summary>The links of the text (their texts) that a tap follows: those of its ClickableSpans, with a LinkMovementMethod.</summary>
        public IEnumerable<string> Links => Spans().Select(s => s.text);

        /// <summary>The user taps the link with that text: its ClickableSpan gets the click, as under a LinkMovementMethod.</summary>
        public bool TapLink(string text)
        {
            var link = Spans().FirstOrDefault(s => s.text == text).span;
            link?.OnClick(this);
            return link != null;
        }

        private IEnumerable<(string text, Android.Text.Style.ClickableSpan span)> Spans()
        {
            if (!(MovementMethod is Android.Text.Method.LinkMovementMethod) || !(_text is ISpanned spanned))
            {
                return Enumerable.Empty<(string, Android.Text.Style.ClickableSpan)>();
            }

            return spanned.GetSpans(0, spanned.Length(), Java.Lang.Class.FromType(typeof(Android.Text.Style.ClickableSpan))).Cast<Android.Text.Style.ClickableSpan>()
                .Select(s => (_text.ToString().Substring(spanned.GetSpanStart(s), spanned.GetSpanEnd(s) - spanned.GetSpanStart(s)).Trim(), s)).ToList();
        }

        public void SetTextColor(Color color) => CurrentTextColor = color;

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = true;
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Focusable = true;
        }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Clickable = true;
        }

        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public abstract class CompoundButton : Button
    {
        private bool _checked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                {
                    return;
                }

                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            // Always reports true here; Android's CompoundButton returns whether a click listener
            // handled the click.
            return base.PerformClick() || true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>
    /// A click on a checked RadioButton unchecks it here, since it keeps CompoundButton's Toggle;
    /// Android's RadioButton ignores toggle while checked, so a click never clears it.
    /// </summary>
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Drawable Drawable { get; private set; }
        public int ImageAlpha { get; set; } = 255;
        private ScaleType _scaleType;

        public virtual void SetImageResource(int resId) => Drawable = resId == 0 ? null : Resources.GetDrawable(resId);

        public virtual void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        public virtual void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(bm);

        public enum ScaleType
        {
            Matrix = 0, FitXy = 1, FitStart = 2, FitCenter = 3, FitEnd = 4, Center = 5, CenterCrop = 6, CenterInside = 7,
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Clickable = true;
        }

        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>Plays a video file: the host shows no picture, so playing ends at once (on the main thread).</summary>
    public class VideoView : SurfaceView
    {
        public VideoView(Context context) : base(context)
        {
        }

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string VideoPath { get; private set; }
        public bool IsPlaying { get; private set; }

        public event EventHandler Completion;

        public void SetVideoPath(string path) => VideoPath = path;

        public void Start()
        {
            IsPlaying = true;
            Post(() =>
            {
                if (!IsPlaying)
                {
                    return;
                }

                IsPlaying = false;
                Completion?.Invoke(this, EventArgs.Empty);
            });
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height)
            {
                Gravity = gravity;
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
                Weight = weight;
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public float Weight { get; set; }
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7,
        AlignBottom = 8, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12,
        CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18,
        AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21,
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly Dictionary<LayoutRules, int> _rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public void AddRule(LayoutRules verb) => _rules[verb] = -1;
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Toast : Java.Lang.Object
    {
        private Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }
        public ToastLength Duration { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

        /// <summary>
        /// Only the text is added to the host's Toasts list, under its lock; nothing is drawn and
        /// Duration has no effect, unlike Android, which shows the message for the short or long
        /// period.
        /// </summary>
        public void Show()
        {
            lock (AndroidHost.Toasts)
            {
                AndroidHost.Toasts.Add(Text);
            }
        }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        private readonly List<Action> _observers = new List<Action>();

        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in _observers.ToList())
            {
                observer();
            }
        }

        internal void Observe(Action observer) => _observers.Add(observer);
    }

    /// <summary>Shows each item's text in a TextView built from the given layout.</summary>
    public class ArrayAdapter : BaseAdapter
    {
        private readonly Context _context;
        private readonly int _resource;
        private readonly int _textViewResourceId;
        private readonly List<Java.Lang.Object> _items;

        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, 0, new List<Java.Lang.Object>())
        {
        }

        public ArrayAdapter(Context context, int resource, System.Collections.IList objects) : this(context, resource, 0, objects)
        {
        }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IList objects)
        {
            _context = context;
            _resource = resource;
            _textViewResourceId = textViewResourceId;
            // The items are copied into a new list, so later changes to the caller's list are not
            // seen, even after NotifyDataSetChanged; Android's ArrayAdapter keeps and reads the
            // list it is given.
            _items = objects.Cast<object>().Select(o => o as Java.Lang.Object ?? new Java.Lang.Boxed(o)).ToList();
        }

        public override int Count => _items.Count;

        public override Java.Lang.Object GetItem(int position) => _items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(_context).Inflate(_resource, parent, false);
            var text = _textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView>(_textViewResourceId);
            // When the view is not a TextView, or the id finds no TextView, the item is silently
            // skipped here; Android's ArrayAdapter throws in both cases.
            if (text != null)
            {
                text.Text = _items[position]?.ToString();
            }

            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        private readonly List<T> _typed;

        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, new List<T>())
        {
        }

        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, (System.Collections.IList)objects.ToList())
        {
            _typed = objects.ToList();
        }

        public ArrayAdapter(Context context, int resource, T[] objects) : this(context, resource, (IList<T>)objects)
        {
        }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, (System.Collections.IList)objects.ToList())
        {
            _typed = objects.ToList();
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>A tap on the item at the position.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null)
            {
                return false;
            }

            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    /// <summary>A list: its children are the header views, the adapter's item views and the footer views.</summary>
    public class ListView : AdapterView
    {
        private readonly List<View> _headers = new List<View>();
        private readonly List<View> _footers = new List<View>();
        private IListAdapter _adapter;

        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                (value as BaseAdapter)?.Observe(Populate);
                Populate();
            }
        }

        public int HeaderViewsCount => _headers.Count;

        public void AddFooterView(View v)
        {
            _footers.Add(v);
            Populate();
        }

        /// <summary>Rebuilds the children from the adapter.</summary>
        public void Populate()
        {
            RemoveAllViews();
            foreach (var header in _headers)
            {
                AddView(header);
            }

            // Every item view is built at once, with no convertView to reuse; Android's ListView
            // builds only the visible rows and recycles them.
            for (var i = 0; _adapter != null && i < _adapter.Count; i++)
            {
                var position = i;
                var item = _adapter.GetView(i, null, this);
                if (item.Parent is ViewGroup parent)
                {
                    parent.RemoveView(item);
                }

                // Position and id are both the adapter index here; Android counts header views in
                // the position and takes the id from the adapter's GetItemId.
                item.Click += (s, e) => PerformItemClick(item, position, position);
                AddView(item);
            }

            foreach (var footer in _footers)
            {
                AddView(footer);
            }
        }
    }
}
