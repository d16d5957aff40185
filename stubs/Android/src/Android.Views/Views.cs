// Stands in for the Android SDK: Android.Views.
// Views keep what is set on them (ids, visibility, children, handlers); the LayoutInflater builds them from the
// app's Resources/layout XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1,
        Center = 17, Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119,
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5,
        AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128, Fullscreen = 1024, Secure = 8192, ShowWhenLocked = 524288, TurnScreenOn = 2097152,
        DismissKeyguard = 4194304, LayoutNoLimits = 512, TranslucentStatus = 67108864, DrawsSystemBarBackgrounds = -2147483648,
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3,
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext)
        {
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        /// <summary>
        /// SetTheme does nothing here, and the constructor ignores themeResId, whereas Android
        /// applies the theme to this context.
        /// </summary>
        public virtual void SetTheme(int resid)
        {
        }
    }

    public class View : Java.Lang.Object, IViewParent
    {
        private ViewStates _visibility = ViewStates.Visible;
        private ViewTreeObserver _observer;
        private int _left, _top, _right, _bottom;
        private readonly List<IOnClickListener> _clickListeners = new List<IOnClickListener>();

        public View(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// The attribute set is ignored here, unlike Android, whose View constructor reads standard
        /// attributes such as padding and background from it; LayoutInflater.ApplyAttributes sets a
        /// few of them instead.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Context = Android.App.Application.Context;
        }

        public Context Context { get; }
        public Android.Content.Res.Resources Resources => (Context ?? Android.App.Application.Context).Resources;
        public virtual int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public IViewParent Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public bool FilterTouchesWhenObscured { get; set; }
        public string ContentDescription { get; set; }
        public float Alpha { get; set; } = 1f;
        public float TranslationX { get; set; }
        public int Left => _left;
        public int Top => _top;
        public int Right => _right;
        public int Bottom => _bottom;
        public int Width => _right - _left;
        public int Height => _bottom - _top;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public Drawable Background { get; set; }
        public bool IsFocused { get; private set; }
        public bool IsAttachedToWindow => RootView is Window.DecorViewGroup;
        public View RootView => Parent is View parent ? parent.RootView : this;
        /// <summary>
        /// A new token object is made on every call, so two calls never give the same object,
        /// unlike Android, which returns the one token of the window the view is attached to.
        /// </summary>
        public IBinder WindowToken => IsAttachedToWindow ? (IBinder)new Token() : null;
        /// <summary>
        /// A new Handler on the main looper is made on every call, even when the view is detached,
        /// where Android returns null.
        /// </summary>
        public Handler Handler => new Handler(Looper.MainLooper);
        public ViewTreeObserver ViewTreeObserver => _observer ?? (_observer = new ViewTreeObserver());

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set => _visibility = value;
        }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;

        public void SetOnClickListener(IOnClickListener listener)
        {
            _clickListeners.Clear();
            if (listener != null)
            {
                _clickListeners.Add(listener);
                Clickable = true;
            }
        }

        private IOnTouchListener _touchListener;
        private IOnLongClickListener _longClickListener;

        public void SetOnTouchListener(IOnTouchListener listener) => _touchListener = listener;

        public bool HasOnClickListeners => Click != null || _clickListeners.Count > 0;

        /// <summary>A tap: runs the click handlers; false when the view has none.</summary>
        public virtual bool PerformClick()
        {
            var handled = false;
            foreach (var listener in _clickListeners.ToList())
            {
                listener.OnClick(this);
                handled = true;
            }

            if (Click != null)
            {
                Click(this, EventArgs.Empty);
                handled = true;
            }

            return handled;
        }

        public virtual bool PerformLongClick()
        {
            if (_longClickListener != null)
            {
                return _longClickListener.OnLongClick(this);
            }

            if (LongClick != null)
            {
                var args = new LongClickEventArgs(true);
                LongClick(this, args);
                return args.Handled;
            }

            return false;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (_touchListener != null && Enabled && _touchListener.OnTouch(this, e))
            {
                return true;
            }

            if (Touch != null && Enabled)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }

            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (Enabled && (Clickable || HasOnClickListeners) && e.Action == MotionEventActions.Up)
            {
                return PerformClick();
            }

            return Clickable;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                return args.Handled;
            }

            return false;
        }

        public virtual Android.Views.InputMethods.IInputConnection OnCreateInputConnection(Android.Views.InputMethods.EditorInfo outAttrs) => null;

        /// <summary>
        /// Always takes focus and returns true, unlike Android, which refuses and returns false
        /// when the view is not focusable or not visible.
        /// </summary>
        public bool RequestFocus()
        {
            (RootView.FindFocus())?.SetFocused(false);
            SetFocused(true);
            return true;
        }

        private void SetFocused(bool focused)
        {
            if (IsFocused == focused)
            {
                return;
            }

            IsFocused = focused;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true, focused));
        }

        public virtual View FindFocus() => IsFocused ? this : null;

        public View FindViewById(int id) => id == -1 ? null : FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        internal virtual View FindWithTag(Java.Lang.Object tag) => Equals(Tag?.ToNet(), tag?.ToNet()) ? this : null;

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public virtual void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.GetDrawable(resid);

        /// <summary>
        /// Nothing is redrawn here; Android schedules OnDraw for the next frame.
        /// </summary>
        public void PostInvalidate()
        {
        }

        public virtual void RequestLayout()
        {
        }

        /// <summary>
        /// Posts to the main looper even when the view is not attached, where Android holds the
        /// action until the view attaches.
        /// </summary>
        public bool Post(Action action) => Handler.Post(action);

        /// <summary>
        /// A new animator is made on each call, where Android returns the same one for the view.
        /// </summary>
        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public void Layout(int l, int t, int r, int b)
        {
            var oldWidth = Width;
            var oldHeight = Height;
            var changed = l != _left || t != _top || r != _right || b != _bottom;
            _left = l;
            _top = t;
            _right = r;
            _bottom = b;
            if (oldWidth != Width || oldHeight != Height)
            {
                OnSizeChanged(Width, Height, oldWidth, oldHeight);
            }

            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void OnFinishInflate()
        {
        }

        internal void FinishInflate() => OnFinishInflate();

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        internal void AttachedToWindow(bool attached)
        {
            if (attached)
            {
                OnAttachedToWindow();
            }
            else
            {
                OnDetachedFromWindow();
            }

            if (this is ViewGroup group)
            {
                foreach (var child in group.Children)
                {
                    child.AttachedToWindow(attached);
                }
            }
        }

        private sealed class Token : Java.Lang.Object, IBinder
        {
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus)
            {
                Handled = handled;
                HasFocus = hasFocus;
            }

            public bool Handled { get; set; }
            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
    }

    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View _view;
        private Action _end;

        internal ViewPropertyAnimator(View view)
        {
            _view = view;
        }
        /// <summary>
        /// The change is applied at once, and SetDuration and SetInterpolator are ignored, so
        /// nothing animates over time as in Android.
        /// </summary>
        public ViewPropertyAnimator TranslationXBy(float value) { _view.TranslationX += value; return this; }
        public ViewPropertyAnimator SetDuration(long duration) => this;
        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator interpolator) => this;
        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { _end = runnable.Run; return this; }

        /// <summary>Runs the animation: the view already holds its end values, so the end action runs on the main thread next.</summary>
        public void Start()
        {
            // Android starts a configured animation on its own at the next frame; here the end
            // action runs only if Start is called.
            if (_end != null)
            {
                _view.Post(_end);
            }
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal IReadOnlyList<View> Children => _children;
        public int ChildCount => _children.Count;
        public Android.Animation.LayoutTransition LayoutTransition { get; set; }

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);

        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            child.LayoutParameters = @params ?? child.LayoutParameters ?? new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent); // the layouts' default params (FrameLayout, LinearLayout, RelativeLayout) carry margins
            if (index < 0 || index > _children.Count)
            {
                _children.Add(child);
            }
            else
            {
                _children.Insert(index, child);
            }

            child.Parent = this;
            if (IsAttachedToWindow)
            {
                child.AttachedToWindow(true);
            }
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
            {
                var attached = IsAttachedToWindow;
                view.Parent = null;
                if (attached)
                {
                    view.AttachedToWindow(false);
                }
            }
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children.ToList())
            {
                RemoveView(child);
            }
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
            {
                return this;
            }

            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        internal override View FindWithTag(Java.Lang.Object tag)
        {
            return base.FindWithTag(tag) ?? _children.Select(c => c.FindWithTag(tag)).FirstOrDefault(v => v != null);
        }

        public override View FindFocus() => base.FindFocus() ?? _children.Select(c => c.FindFocus()).FirstOrDefault(v => v != null);

        /// <summary>
        /// Touches never reach the children here, with or without interception; Android hit-tests
        /// and dispatches to the child under the pointer first.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (OnInterceptTouchEvent(e))
            {
                return base.DispatchTouchEvent(e);
            }

            return base.DispatchTouchEvent(e);
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height)
            {
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        /// <summary>
        /// The listeners are stored but never called in this stub, and the global-layout interface
        /// lacks Android's OnGlobalLayout method.
        /// </summary>
        private readonly List<IOnPreDrawListener> _preDraw = new List<IOnPreDrawListener>();
        private readonly List<IOnGlobalLayoutListener> _globalLayout = new List<IOnGlobalLayoutListener>();

        public void AddOnPreDrawListener(IOnPreDrawListener listener) => _preDraw.Add(listener);
        public void RemoveOnPreDrawListener(IOnPreDrawListener listener) => _preDraw.Remove(listener);

        public interface IOnPreDrawListener : IJavaObject
        {
            bool OnPreDraw();
        }

        public interface IOnGlobalLayoutListener : IJavaObject
        {
        }
    }

    public class Window : Java.Lang.Object
    {
        private readonly List<WindowManagerFlags> _flags = new List<WindowManagerFlags>();

        internal Window(Context context)
            : this(context, null)
        {
        }

        internal Window(Context context, View content)
        {
            Context = context;
            var decor = new DecorViewGroup(context);
            var frame = content as ViewGroup ?? new Android.Widget.FrameLayout(context);
            frame.Id = global::Android.Resource.Id.Content;
            decor.AddView(frame);
            DecorView = decor;
            Content = frame;
        }

        public Context Context { get; }
        public View DecorView { get; }
        internal ViewGroup Content { get; }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public SoftInput SoftInputMode { get; private set; }

        /// <summary>
        /// Each call adds its value as one list entry, unlike Android, which ORs the bits into the
        /// flags. ClearFlags removes only an entry equal to the whole value: after
        /// AddFlags(KeepScreenOn | Fullscreen), ClearFlags(KeepScreenOn) clears nothing.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags) => _flags.Add(flags);

        public void ClearFlags(WindowManagerFlags flags) => _flags.Remove(flags);

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;

        public void SetLayout(int width, int height)
        {
            Attributes.Width = width;
            Attributes.Height = height;
        }

        public void SetBackgroundDrawable(Drawable drawable) => DecorView.Background = drawable;

        public void RequestFeature(WindowFeatures featureId)
        {
        }

        /// <summary>The root of a window's views; views below it count as attached.</summary>
        internal sealed class DecorViewGroup : Android.Widget.FrameLayout
        {
            public DecorViewGroup(Context context) : base(context)
            {
            }

            /// <summary>Whether the window is on screen (between its activity's resume and stop).</summary>
            public bool Shown { get; private set; }

            public void Show(bool shown)
            {
                Shown = shown;
                Walk(this, shown);
            }

            private static void Walk(View view, bool shown)
            {
                if (view is SurfaceView surface)
                {
                    surface.WindowShown(shown);
                }

                if (view is ViewGroup group)
                {
                    foreach (var child in group.Children.ToList())
                    {
                        Walk(child, shown);
                    }
                }
            }
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        public GravityFlags Gravity { get; set; }
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    public class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display : Java.Lang.Object
    {
        /// <summary>The host screen's rotation.</summary>
        public SurfaceOrientation Rotation { get; set; } = SurfaceOrientation.Rotation0;

        /// <summary>
        /// Xdpi is not copied, unlike Android, which fills every field, so outMetrics keeps its own
        /// Xdpi.
        /// </summary>
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            var metrics = Android.App.Application.Context.Resources.DisplayMetrics;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
            outMetrics.Density = metrics.Density;
            outMetrics.DensityDpi = metrics.DensityDpi;
            outMetrics.ScaledDensity = metrics.ScaledDensity;
        }
    }

    /// <summary>Builds views from the app's layout files (Resources/layout/NAME.xml), by element name.</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Type> ViewTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var (kind, name) = Android.Content.Res.Resources.Lookup(resource);
            var element = LoadLayout(kind, name);
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }

                InflateChildren(element, root);
                return root;
            }

            var view = CreateView(element);
            if (view is ViewGroup group)
            {
                InflateChildren(element, group);
            }

            view.FinishInflate();
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }

            return view;
        }

        internal static XElement LoadLayout(string kind, string name)
        {
            if (kind == "android:layout")
            {
                // Every framework layout comes out as the same single TextView with id text1,
                // whatever name is asked for, unlike Android's own layouts, which differ.
                return FrameworkLayout(name);
            }

            var path = System.IO.Path.Combine(Android.Runtime.AndroidHost.ResourcesDirectory, kind, name + ".xml");
            if (!File.Exists(path))
            {
                throw new InflateException("Layout file not found: " + path);
            }

            return XDocument.Load(path).Root;
        }

        private static XElement FrameworkLayout(string name)
        {
            XNamespace android = AndroidNamespace;
            return new XElement("TextView", new XAttribute(XNamespace.Xmlns + "android", AndroidNamespace), new XAttribute(android + "id", "@android:id/text1"));
        }

        private void InflateChildren(XElement parentElement, ViewGroup parent)
        {
            foreach (var element in parentElement.Elements())
            {
                var tag = element.Name.LocalName;
                if (tag == "include")
                {
                    // Only android:id is taken from the include tag; Android can also apply its
                    // layout_width, layout_height and other layout_ attributes to the included
                    // root.
                    var layout = (string)element.Attribute("layout");
                    var id = Android.Content.Res.Resources.IdOf("layout", layout.Substring(layout.IndexOf('/') + 1));
                    var included = Inflate(id, parent, false);
                    if (included != parent)
                    {
                        var includeId = element.Attribute(XName.Get("id", AndroidNamespace));
                        if (includeId != null)
                        {
                            included.Id = ResolveId(includeId.Value);
                        }

                        parent.AddView(included);
                    }

                    continue;
                }

                // These tags are skipped; Android gives focus to the parent for requestFocus and
                // sets a keyed tag for tag.
                if (tag == "requestFocus" || tag == "tag")
                {
                    continue;
                }

                // Fragments are skipped, where Android creates the named fragment and inflates its
                // view here.
                if (tag == "fragment")
                {
                    continue;
                }

                var view = CreateView(element);
                if (view is ViewGroup group)
                {
                    InflateChildren(element, group);
                }

                view.FinishInflate();
                parent.AddView(view);
            }
        }

        private View CreateView(XElement element)
        {
            var tag = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var type = ViewType(tag) ?? throw new InflateException("Binary XML file: Error inflating class " + tag);
            var attrs = new XmlAttributeSet(element);
            View view;
            var withAttrs = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            if (withAttrs != null)
            {
                view = (View)withAttrs.Invoke(new object[] { Context, attrs });
            }
            else
            {
                view = (View)Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { Context }, null);
            }

            ApplyAttributes(view, attrs);
            return view;
        }

        /// <summary>
        /// Only the attributes read below are applied; Android's views read many more, such as
        /// padding, background, gravity and textSize.
        /// </summary>
        private void ApplyAttributes(View view, XmlAttributeSet attrs)
        {
            var resources = Context.Resources;
            string Get(string name) => attrs.GetAttributeValue(AndroidNamespace, name);
            var id = Get("id");
            if (id != null)
            {
                view.Id = ResolveId(id);
            }

            var visibility = Get("visibility");
            if (visibility != null)
            {
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            }

            var enabled = Get("enabled");
            if (enabled != null)
            {
                view.Enabled = enabled == "true";
            }

            var clickable = Get("clickable");
            if (clickable != null)
            {
                view.Clickable = clickable == "true";
            }

            var contentDescription = Get("contentDescription");
            if (contentDescription != null)
            {
                view.ContentDescription = resources.ResolveText(contentDescription);
            }

            var tag = Get("tag");
            if (tag != null)
            {
                view.Tag = resources.ResolveText(tag);
            }

            view.LayoutParameters = new ViewGroup.MarginLayoutParams(Size(Get("layout_width")), Size(Get("layout_height")));
            if (view is Android.Widget.TextView textView)
            {
                var text = Get("text");
                if (text != null)
                {
                    textView.Text = resources.ResolveText(text);
                }

                var hint = Get("hint");
                if (hint != null)
                {
                    textView.Hint = resources.ResolveText(hint);
                }

                var inputType = Get("inputType");
                // Any inputType containing Password becomes a text password type, and every other
                // value leaves the input type as it was, unlike Android, which maps each flag.
                if (inputType != null && inputType.Contains("Password"))
                {
                    textView.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
                }
            }

            if (view is Android.Widget.CompoundButton compound && Get("checked") == "true")
            {
                compound.Checked = true;
            }

            if (view is Android.Widget.LinearLayout linear)
            {
                linear.Orientation = Get("orientation") == "vertical" ? Android.Widget.Orientation.Vertical : Android.Widget.Orientation.Horizontal;
            }

            if (view is Android.Widget.ImageView image)
            {
                var src = attrs.GetAttributeResourceValue(AndroidNamespace, "src", 0);
                if (src != 0)
                {
                    image.SetImageResource(src);
                }
            }
        }

        private int Size(string value)
        {
            switch (value)
            {
                case null:
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
                default:
                    return (int)Context.Resources.ParseDimension(value);
            }
        }

        private static int ResolveId(string value)
        {
            var name = value.Substring(value.IndexOf('/') + 1);
            if (value.StartsWith("@android:id/", StringComparison.Ordinal))
            {
                return Android.Content.Res.Resources.IdOf("android:id", FrameworkIdName(name));
            }

            var id = Android.Content.Res.Resources.IdOf("id", name);
            return id == 0 ? -1 : id;
        }

        private static string FrameworkIdName(string name) => string.Concat(name.Split('_').Select(part => part.Length == 0 ? part : char.ToUpperInvariant(part[0]) + part.Substring(1)));

        /// <summary>The view class an element names: a framework widget by its short name, or a class by its full name.</summary>
        private static Type ViewType(string tag)
        {
            lock (ViewTypes)
            {
                if (ViewTypes.TryGetValue(tag, out var cached))
                {
                    return cached;
                }

                var views = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => !a.IsDynamic)
                    .SelectMany(a =>
                    {
                        try
                        {
                            return a.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            return e.Types.Where(t => t != null).ToArray();
                        }
                    })
                    .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract)
                    .ToList();
                Type type;
                if (tag.Contains('.'))
                {
                    type = views.FirstOrDefault(t => string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase))
                        ?? views.FirstOrDefault(t => t.Name == tag.Substring(tag.LastIndexOf('.') + 1));
                }
                else
                {
                    type = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
                        .Select(prefix => views.FirstOrDefault(t => t.FullName == prefix + tag))
                        .FirstOrDefault(t => t != null);
                }

                ViewTypes[tag] = type;
                return type;
            }
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }
    }

    public enum Keycode
    {
        Unknown = 0, Back = 4, Enter = 66, Del = 67, Menu = 82, Search = 84, VolumeUp = 24, VolumeDown = 25,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2,
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 255,
    }

    public class MotionEvent : Java.Lang.Object
    {
        private readonly float _x;
        private readonly float _y;

        private MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            _x = x;
            _y = y;
        }

        /// <summary>
        /// The times and the meta state are dropped and only one pointer is kept; GetX and GetY
        /// ignore the index, where Android throws for a pointer index out of range.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);

        public MotionEventActions Action { get; }
        public int PointerCount => 1;
        public float GetX(int pointerIndex) => _x;
        public float GetY(int pointerIndex) => _y;
    }

    public interface ISurfaceHolder : IJavaObject
    {
        void AddCallback(ISurfaceHolderCallback callback);
        void RemoveCallback(ISurfaceHolderCallback callback);
        void SetType(SurfaceType type);
        void SetKeepScreenOn(bool screenOn);
        Surface Surface { get; }
    }

    public interface ISurfaceHolderCallback : IJavaObject
    {
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public enum SurfaceType
    {
        Normal = 0,
        PushBuffers = 3,
    }

    public class Surface : Java.Lang.Object
    {
    }

    /// <summary>A drawing surface: its holder tells the callbacks when the surface appears and goes with the window.</summary>
    public class SurfaceView : View
    {
        private readonly SurfaceHolder _holder;

        public SurfaceView(Context context) : base(context)
        {
            _holder = new SurfaceHolder();
        }

        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _holder = new SurfaceHolder();
        }

        protected SurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _holder = new SurfaceHolder();
        }

        public ISurfaceHolder Holder => _holder;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (RootView is Window.DecorViewGroup decor && decor.Shown)
            {
                _holder.Create();
            }
        }

        protected override void OnDetachedFromWindow()
        {
            _holder.Destroy();
            base.OnDetachedFromWindow();
        }

        /// <summary>The window shows or hides: the surface is created or destroyed with it.</summary>
        internal void WindowShown(bool shown)
        {
            if (shown)
            {
                _holder.Create();
            }
            else
            {
                _holder.Destroy();
            }
        }

        private sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            private readonly List<ISurfaceHolderCallback> _callbacks = new List<ISurfaceHolderCallback>();
            private bool _created;

            public Surface Surface { get; } = new Surface();

            public void AddCallback(ISurfaceHolderCallback callback) => _callbacks.Add(callback);

            public void RemoveCallback(ISurfaceHolderCallback callback) => _callbacks.Remove(callback);

            public void SetType(SurfaceType type)
            {
            }

            public void SetKeepScreenOn(bool screenOn)
            {
            }

            public void Create()
            {
                if (_created)
                {
                    return;
                }

                _created = true;
                var metrics = Android.App.Application.Context.Resources.DisplayMetrics;
                foreach (var callback in _callbacks.ToList())
                {
                    callback.SurfaceCreated(this);
                    // Every surface reports Rgb565 and the full display size from the
                    // application's metrics, unlike Android, which reports the surface's own
                    // format and size.
                    callback.SurfaceChanged(this, Format.Rgb565, metrics.WidthPixels, metrics.HeightPixels);
                }
            }

            public void Destroy()
            {
                if (!_created)
                {
                    return;
                }

                _created = false;
                foreach (var callback in _callbacks.ToList())
                {
                    callback.SurfaceDestroyed(this);
                }
            }
        }
    }

    /// <summary>Reports the device's orientation in degrees; the host's device keeps still (0).</summary>
    public abstract class OrientationEventListener : Java.Lang.Object
    {
        protected OrientationEventListener(Context context)
        {
        }

        protected OrientationEventListener(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        protected OrientationEventListener(Context context, Android.Hardware.SensorDelay rate)
        {
        }

        public bool Enabled { get; private set; }

        public void Enable()
        {
            // OnOrientationChanged runs once, at once, inside Enable, unlike Android, which calls
            // it later from the sensor as the device turns.
            Enabled = true;
            OnOrientationChanged(0);
        }

        public void Disable() => Enabled = false;

        public abstract void OnOrientationChanged(int orientation);
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Flags]
    public enum ImeAction
    {
        Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7,
    }

    /// <summary>The soft keyboard: records whether it shows.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool IsShowing { get; private set; }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var was = IsShowing;
            IsShowing = false;
            return was;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, int flags) => HideSoftInputFromWindow(windowToken, (HideSoftInputFlags)flags);
    }

    public class EditorInfo : Java.Lang.Object
    {
    }

    public interface IInputConnection : IJavaObject
    {
        bool BeginBatchEdit();
        bool EndBatchEdit();
        bool CommitText(Java.Lang.ICharSequence text, int newCursorPosition);
        Android.Text.CapitalizationMode GetCursorCapsMode(Android.Text.CapitalizationMode reqModes);
    }

    /// <summary>Passes every call on to the wrapped connection.</summary>
    public class InputConnectionWrapper : Java.Lang.Object, IInputConnection
    {
        private readonly IInputConnection _target;

        public InputConnectionWrapper(IInputConnection target, bool mutable)
        {
            _target = target;
        }

        public virtual bool BeginBatchEdit() => _target.BeginBatchEdit();

        public virtual bool EndBatchEdit() => _target.EndBatchEdit();

        public virtual bool CommitText(Java.Lang.ICharSequence text, int newCursorPosition) => _target.CommitText(text, newCursorPosition);

        public virtual Android.Text.CapitalizationMode GetCursorCapsMode(Android.Text.CapitalizationMode reqModes) => _target.GetCursorCapsMode(reqModes);
    }
}
