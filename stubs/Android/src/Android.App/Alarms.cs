// Stands in for the Android SDK: pending intents, AlarmManager, NotificationManager and the job scheduler (Android.App, Android.App.Job).
// They record what was scheduled or posted; the host fires what is due.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x8000000,
        Immutable = 0x4000000,
        Mutable = 0x2000000,
    }

    /// <summary>An intent to send later, the same for the same kind, request code and intent (extras aside), as on Android.</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        private static readonly List<PendingIntent> Existing = new List<PendingIntent>();

        private PendingIntent(Context context, char kind, int requestCode, Intent intent)
        {
            Context = context;
            Kind = kind;
            RequestCode = requestCode;
            Intent = intent;
        }

        public Context Context { get; }

        /// <summary>'b' broadcast, 'a' activity, 's' service.</summary>
        public char Kind { get; }
        public int RequestCode { get; }
        public Intent Intent { get; private set; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(context, 'b', requestCode, intent, flags);
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(context, 'a', requestCode, intent, flags);

        /// <summary>
        /// OneShot is ignored here: a one-shot intent stays in the list and can be sent any number
        /// of times, whereas Android cancels it after its first send.
        /// </summary>
        private static PendingIntent Get(Context context, char kind, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (Existing)
            {
                var existing = Existing.FirstOrDefault(p => p.Kind == kind && p.RequestCode == requestCode && p.Intent.FilterEquals(intent));
                if (existing != null && (flags & PendingIntentFlags.CancelCurrent) != 0)
                {
                    Existing.Remove(existing);
                    existing = null;
                }

                if (existing != null)
                {
                    if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                    {
                        existing.Intent = new Intent(intent);
                    }

                    return existing;
                }

                if ((flags & PendingIntentFlags.NoCreate) != 0)
                {
                    return null;
                }

                var created = new PendingIntent(context, kind, requestCode, new Intent(intent));
                Existing.Add(created);
                return created;
            }
        }

        /// <summary>Sends the intent: a broadcast reaches its receiver; an activity or service start is recorded for the host.</summary>
        public void Send()
        {
            switch (Kind)
            {
                case 'b':
                    Context.DeliverBroadcast(Application.Context, new Intent(Intent));
                    break;
                case 'a':
                    Application.Context.StartActivity(new Intent(Intent));
                    break;
                default:
                    Application.Context.StartService(new Intent(Intent));
                    break;
            }
        }
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1,
        ElapsedRealtimeWakeup = 2,
        ElapsedRealtime = 3,
    }

    /// <summary>An alarm: when it is due (in the clock of its type) and how often it repeats (0 for once).</summary>
    public sealed class ScheduledAlarm
    {
        public AlarmType Type { get; internal set; }
        public long TriggerAtMillis { get; internal set; }
        public long IntervalMillis { get; internal set; }
        public PendingIntent Operation { get; internal set; }

        /// <summary>When the alarm is due, in wall-clock time.</summary>
        public DateTime DueTime => Type == AlarmType.Rtc || Type == AlarmType.RtcWakeup
            ? DateTimeOffset.FromUnixTimeMilliseconds(TriggerAtMillis).LocalDateTime
            : DateTime.Now.AddMilliseconds(TriggerAtMillis - SystemClock.ElapsedRealtime());
    }

    public class AlarmManager : Java.Lang.Object
    {
        private readonly List<ScheduledAlarm> _alarms = new List<ScheduledAlarm>();

        /// <summary>The alarms set and not yet fired or cancelled.</summary>
        public IList<ScheduledAlarm> Alarms
        {
            get
            {
                lock (_alarms)
                {
                    return _alarms.ToList();
                }
            }
        }

        private void Add(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            lock (_alarms)
            {
                _alarms.RemoveAll(a => a.Operation == operation);
                _alarms.Add(new ScheduledAlarm { Type = type, TriggerAtMillis = triggerAtMillis, IntervalMillis = intervalMillis, Operation = operation });
            }
        }

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) => Add(type, triggerAtMillis, 0, operation);
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Add(type, triggerAtMillis, intervalMillis, operation);

        public void Cancel(PendingIntent operation)
        {
            lock (_alarms)
            {
                _alarms.RemoveAll(a => a.Operation == operation);
            }
        }

        /// <summary>Fires the alarms due by the given time; repeating alarms move to their next time. Returns how many fired.</summary>
        public int FireDue(DateTime now)
        {
            List<ScheduledAlarm> due;
            lock (_alarms)
            {
                due = _alarms.Where(a => a.DueTime <= now).ToList();
                foreach (var alarm in due)
                {
                    if (alarm.IntervalMillis > 0)
                    {
                        while (alarm.DueTime <= now)
                        {
                            alarm.TriggerAtMillis += alarm.IntervalMillis;
                        }
                    }
                    else
                    {
                        _alarms.Remove(alarm);
                    }
                }
            }

            foreach (var alarm in due)
            {
                alarm.Operation.Send();
            }

            return due.Count;
        }
    }

    public enum NotificationImportance
    {
        Unspecified = -1000, None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5,
    }

    public enum NotificationPriority
    {
        Min = -2, Low = -1, Default = 0, High = 1, Max = 2,
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1, Vibrate = 2, Lights = 4, All = -1,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
    }

    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public string BigText { get; internal set; }
        public int SmallIcon { get; internal set; }
        public int Color { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public bool Ongoing { get; internal set; }
        public int Priority { get; internal set; }
        public int Defaults { get; internal set; }
        public int Visibility { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
    }

    /// <summary>A notification on show: what the user sees in the shade; tapping it sends its content intent.</summary>
    public sealed class PostedNotification
    {
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public Notification Notification { get; internal set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        private readonly List<PostedNotification> _posted = new List<PostedNotification>();
        private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();

        /// <summary>Whether the user allows the app's notifications.</summary>
        public static bool HostNotificationsEnabled { get; set; } = true;

        public IList<PostedNotification> Posted
        {
            get
            {
                lock (_posted)
                {
                    return _posted.ToList();
                }
            }
        }

        public bool AreNotificationsEnabled() => HostNotificationsEnabled;

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (_channels)
            {
                _channels[channel.Id] = channel;
            }
        }

        public void Notify(int id, Notification notification) => Notify(null, id, notification);

        /// <summary>
        /// Posts whatever HostNotificationsEnabled says and whether or not ChannelId names a
        /// created channel; on Android a notification is not shown when the app's notifications are
        /// off, nor, for apps targeting Android 8.0 or later, when its channel does not exist.
        /// </summary>
        public void Notify(string tag, int id, Notification notification)
        {
            lock (_posted)
            {
                _posted.RemoveAll(p => p.Tag == tag && p.Id == id);
                _posted.Add(new PostedNotification { Tag = tag, Id = id, Notification = notification });
            }
        }

        public void Cancel(int id) => Cancel(null, id);

        public void Cancel(string tag, int id)
        {
            lock (_posted)
            {
                _posted.RemoveAll(p => p.Tag == tag && p.Id == id);
            }
        }

        /// <summary>The user taps a notification: it is sent, and removed when it auto-cancels.</summary>
        public void Tap(PostedNotification posted)
        {
            if (posted.Notification.AutoCancel)
            {
                Cancel(posted.Tag, posted.Id);
            }

            posted.Notification.ContentIntent?.Send();
        }
    }
}

namespace Android.App.Job
{
    public enum NetworkType
    {
        None = 0, Any = 1, Unmetered = 2, NotRoaming = 3, Cellular = 4,
    }

    public class JobInfo : Java.Lang.Object
    {
        public int Id { get; private set; }
        public ComponentName Service { get; private set; }
        public long IntervalMillis { get; private set; }
        public bool IsPeriodic => IntervalMillis > 0;
        public NetworkType NetworkType { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly JobInfo _info = new JobInfo();

            public Builder(int jobId, ComponentName jobService)
            {
                _info.Id = jobId;
                _info.Service = jobService;
            }

            /// <summary>
            /// Takes the interval as given; Android raises a periodic interval below its minimum of
            /// 15 minutes to that minimum.
            /// </summary>
            public Builder SetPeriodic(long intervalMillis)
            {
                _info.IntervalMillis = intervalMillis;
                return this;
            }

            public Builder SetRequiredNetworkType(NetworkType networkType)
            {
                _info.NetworkType = networkType;
                return this;
            }

            /// <summary>
            /// Returns the builder's single JobInfo, so setters called after Build change jobs
            /// already built; Android's Build makes a new JobInfo each time.
            /// </summary>
            public JobInfo Build() => _info;
        }
    }

    public class JobParameters : Java.Lang.Object
    {
        internal JobParameters(int jobId)
        {
            JobId = jobId;
        }

        public int JobId { get; }
    }

    public abstract class JobService : Service
    {
        protected JobService()
        {
        }

        protected JobService(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public abstract bool OnStartJob(JobParameters @params);

        public abstract bool OnStopJob(JobParameters @params);

        public override IBinder OnBind(Intent intent) => null;
    }

    /// <summary>Keeps the scheduled jobs (the same id replaces a job); the host runs them when due.</summary>
    public class JobScheduler : Java.Lang.Object
    {
        public const int ResultSuccess = 1;

        private readonly Dictionary<int, (JobInfo info, DateTime due)> _jobs = new Dictionary<int, (JobInfo, DateTime)>();

        public IList<JobInfo> AllPendingJobs
        {
            get
            {
                lock (_jobs)
                {
                    return _jobs.Values.Select(j => j.info).ToList();
                }
            }
        }

        public int Schedule(JobInfo job)
        {
            lock (_jobs)
            {
                _jobs[job.Id] = (job, job.IsPeriodic ? DateTime.Now.AddMilliseconds(job.IntervalMillis) : DateTime.Now);
            }

            return ResultSuccess;
        }

        /// <summary>Runs the jobs due by the given time on their JobService; periodic jobs come due again after their interval.</summary>
        public int RunDue(DateTime now)
        {
            List<JobInfo> due;
            lock (_jobs)
            {
                // Only the due time counts: the required network type is not checked, while
                // Android waits until that network is available.
                due = _jobs.Values.Where(j => j.due <= now).Select(j => j.info).ToList();
                foreach (var job in due)
                {
                    if (job.IsPeriodic)
                    {
                        _jobs[job.Id] = (job, now.AddMilliseconds(job.IntervalMillis));
                    }
                    else
                    {
                        _jobs.Remove(job.Id);
                    }
                }
            }

            foreach (var job in due)
            {
                // A new service per run gets OnCreate and OnStartJob only: OnStopJob and OnDestroy
                // are never called and OnStartJob's result is ignored, whereas Android keeps a job
                // running while OnStartJob returns true and destroys the service once no job is
                // running.
                var service = (JobService)Activator.CreateInstance(job.Service.Type, true);
                service.OnCreate();
                service.OnStartJob(new JobParameters(job.Id));
            }

            return due.Count;
        }
    }
}
