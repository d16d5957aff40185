// Stands in for the AndroidX libraries (RecyclerView, CardView, SwipeRefreshLayout, AppCompat, Core, Browser, Lifecycle) as the app calls them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>A list whose children are the item views its adapter creates and binds, one per position.</summary>
    public class RecyclerView : ViewGroup
    {
        private Adapter _adapter;
        private LayoutManager _layoutManager;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void SetAdapter(Adapter adapter)
        {
            _adapter?.Detach(this);
            _adapter = adapter;
            adapter?.Attach(this);
            Populate();
        }

        public LayoutManager GetLayoutManager() => _layoutManager;

        public void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager = layout;
            Populate();
        }

        internal void Populate()
        {
            RemoveAllViews();
            if (_adapter == null)
            {
                return;
            }

            for (var position = 0; position < _adapter.ItemCount; position++)
            {
                // A new holder is created and bound for every position on each rebuild; Android's
                // RecyclerView does this only for items in view and recycles holders.
                var holder = _adapter.OnCreateViewHolder(this, _adapter.GetItemViewType(position));
                // Without a layout manager the items are still added here, at match-parent width
                // and wrap-content height; Android's RecyclerView lays out nothing until a layout
                // manager is set.
                holder.ItemView.LayoutParameters = _layoutManager?.GenerateDefaultLayoutParams() ?? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                holder.AdapterPosition = position;
                _adapter.OnBindViewHolder(holder, position);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            private readonly List<RecyclerView> _views = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged()
            {
                foreach (var view in _views.ToList())
                {
                    view.Populate();
                }
            }

            internal void Attach(RecyclerView view) => _views.Add(view);

            internal void Detach(RecyclerView view) => _views.Remove(view);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView));
            }

            public View ItemView { get; }
            public int AdapterPosition { get; internal set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            public abstract LayoutParams GenerateDefaultLayoutParams();
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1;

        public LinearLayoutManager(Context context)
        {
        }

        /// <summary>
        /// The reverseLayout argument is ignored here; in Android it lays the items out from the
        /// end.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
        }

        public int Orientation { get; set; } = Vertical;

        public override RecyclerView.LayoutParams GenerateDefaultLayoutParams() => new RecyclerView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
    }

    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1;
        public const int GapHandlingMoveItemsBetweenSpans = 2;

        public StaggeredGridLayoutManager(int spanCount, int orientation)
        {
            SpanCount = spanCount;
            Orientation = orientation;
        }

        public int SpanCount { get; set; }
        public int Orientation { get; set; }
        public int GapStrategy { get; set; } = GapHandlingMoveItemsBetweenSpans;

        /// <summary>
        /// Both dimensions wrap content here; for a vertical layout Android's
        /// StaggeredGridLayoutManager gives match-parent width and wrap-content height.
        /// </summary>
        public override RecyclerView.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public class LayoutParams : RecyclerView.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public bool FullSpan { get; set; }
        }
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    /// <summary>Pulling the list down (Pull) starts a refresh: Refreshing turns on and the Refresh handlers run.</summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        public void Pull()
        {
            if (!Enabled || Refreshing)
            {
                return;
            }

            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
    }

    /// <summary>Gives content: uris for the app's files and turns them back into paths.</summary>
    public class FileProvider : ContentProvider
    {
        private const string Prefix = "content://";

        /// <summary>
        /// Any file is accepted here, and its whole absolute path follows /files; Android's
        /// FileProvider maps only the roots named in its paths configuration and throws for other
        /// files.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse(Prefix + authority + "/files" + new Uri(file.AbsolutePath).AbsolutePath);

        internal static bool TryResolve(Android.Net.Uri uri, out string path)
        {
            var text = uri?.ToString();
            if (text == null || !text.StartsWith(Prefix, StringComparison.Ordinal))
            {
                path = null;
                return false;
            }

            var marker = text.IndexOf("/files/", Prefix.Length, StringComparison.Ordinal);
            path = Uri.UnescapeDataString(text.Substring(marker + "/files".Length));
            return true;
        }
    }

    public abstract class ContentProvider : Java.Lang.Object
    {
    }
}

namespace AndroidX.Core.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public const int VisibilityPublic = 1;

        public abstract class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }

            public BigTextStyle BigText(string cs)
            {
                Text = cs;
                return this;
            }
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context, string channelId)
            {
                _notification.ChannelId = channelId;
            }

            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetStyle(Style style) { _notification.BigText = (style as BigTextStyle)?.Text; return this; }
            public Builder SetDefaults(int defaults) { _notification.Defaults = defaults; return this; }
            public Builder SetSmallIcon(int icon) { _notification.SmallIcon = icon; return this; }
            public Builder SetColor(int argb) { _notification.Color = argb; return this; }
            public Builder SetVisibility(int visibility) { _notification.Visibility = visibility; return this; }
            public Builder SetPriority(int priority) { _notification.Priority = priority; return this; }
            public Builder SetOngoing(bool ongoing) { _notification.Ongoing = ongoing; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }

            public Notification Build() => _notification;
        }
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        private readonly NotificationManager _manager;

        private NotificationManagerCompat(NotificationManager manager)
        {
            _manager = manager;
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat((NotificationManager)context.GetSystemService(Context.NotificationService));

        public bool AreNotificationsEnabled() => _manager.AreNotificationsEnabled();
    }

    /// <summary>Work handed to a JobIntentService runs on a background thread, one piece after another.</summary>
    public abstract class JobIntentService : Service
    {
        private static readonly object Lock = new object();
        private static System.Threading.Tasks.Task _last = System.Threading.Tasks.Task.CompletedTask;

        protected JobIntentService()
        {
        }

        protected JobIntentService(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public static void EnqueueWork(Context context, Java.Lang.Class cls, int jobId, Intent work)
        {
            lock (Lock)
            {
                _last = _last.ContinueWith(_ =>
                {
                    var service = (JobIntentService)Activator.CreateInstance(cls.Type, true);
                    service.OnCreate();
                    service.OnHandleWork(work);
                    service.OnDestroy();
                });
            }
        }

        /// <summary>Waits until the queued work is done (for the host).</summary>
        public static void WaitForWork()
        {
            System.Threading.Tasks.Task last;
            lock (Lock)
            {
                last = _last;
            }

            last.Wait();
        }

        protected abstract void OnHandleWork(Intent intent);

        public override Android.OS.IBinder OnBind(Intent intent) => null;
    }
}

namespace AndroidX.Core.View.Animation
{
    public static class PathInterpolatorCompat
    {
        /// <summary>
        /// The path is ignored and the motion is linear; Android's interpolator follows the curve
        /// of the given path.
        /// </summary>
        public static Android.Views.Animations.IInterpolator Create(Android.Graphics.Path path) => new Android.Views.Animations.LinearInterpolator();
    }
}

namespace AndroidX.Browser.CustomTabs
{
    public class CustomTabsIntent : Java.Lang.Object
    {
        private CustomTabsIntent()
        {
        }

        public Intent Intent { get; } = new Intent(Intent.ActionView);

        public void LaunchUrl(Context context, Android.Net.Uri url)
        {
            Intent.SetData(url);
            context.StartActivity(Intent);
        }

        public class Builder : Java.Lang.Object
        {
            public CustomTabsIntent Build() => new CustomTabsIntent();
        }
    }

    /// <summary>Finds a browser that shows custom tabs; the host has none.</summary>
    public static class CustomTabsHelper
    {
        public static string GetPackageNameToUse(Context context) => null;

        public static void AddKeepAliveExtra(Context context, Intent intent)
        {
        }
    }
}

namespace AndroidX.Lifecycle
{
    public interface ILifecycleObserver : IJavaObject
    {
    }

    /// <summary>The app process's lifecycle: observers' [Lifecycle.Event.OnStart]/[OnStop] methods run when the host moves the app to the foreground or background.</summary>
    public class Lifecycle : Java.Lang.Object
    {
        private readonly List<ILifecycleObserver> _observers = new List<ILifecycleObserver>();

        /// <summary>
        /// A new observer is not brought up to the current state here; Android's lifecycle replays
        /// the events it missed, such as OnStart when the process is already in the foreground.
        /// </summary>
        public void AddObserver(ILifecycleObserver observer) => _observers.Add(observer);

        public void Dispatch(Type eventAttribute)
        {
            foreach (var observer in _observers.ToList())
            {
                foreach (var method in observer.GetType().GetMethods().Where(m => m.IsDefined(eventAttribute, true)))
                {
                    method.Invoke(observer, null);
                }
            }
        }

        public static class Event
        {
            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnStartAttribute : Attribute
            {
            }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnStopAttribute : Attribute
            {
            }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnResumeAttribute : Attribute
            {
            }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnPauseAttribute : Attribute
            {
            }
        }
    }

    public interface ILifecycleOwner : IJavaObject
    {
        Lifecycle Lifecycle { get; }
    }

    public class ProcessLifecycleOwner : Java.Lang.Object, ILifecycleOwner
    {
        private static readonly ProcessLifecycleOwner Instance = new ProcessLifecycleOwner();

        public static ILifecycleOwner Get() => Instance;

        public Lifecycle Lifecycle { get; } = new Lifecycle();

        /// <summary>The app comes to the foreground (its first activity starts).</summary>
        public static void MoveToForeground() => Instance.Lifecycle.Dispatch(typeof(Lifecycle.Event.OnStartAttribute));

        /// <summary>The app goes to the background (its last activity stops).</summary>
        public static void MoveToBackground() => Instance.Lifecycle.Dispatch(typeof(Lifecycle.Event.OnStopAttribute));
    }
}
