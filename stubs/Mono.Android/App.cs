// Stand-in for Android.App: activities and their life cycle on the stand-in device, the manifest
// attributes, alarms, pending intents and notifications.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    public class Activity : Context
    {
        private bool resumed;
        private bool laidOut;

        internal Activity Caller { get; private set; }
        internal int RequestCode { get; private set; } = -1;
        internal Result ResultCode { get; private set; } = Result.Canceled;
        internal Intent ResultData { get; private set; }
        internal View ContentView { get; private set; }

        public Intent Intent { get; set; }
        public IWindowManager WindowManager { get; } = new IWindowManager();

        internal void Attach(Intent intent, Activity caller, int requestCode)
        {
            Intent = intent;
            Caller = caller;
            RequestCode = requestCode;
        }

        internal void PerformCreate()
        {
            // OnCreate always gets a null bundle here, since nothing recreates an activity;
            // Android passes the saved state when it recreates one.
            OnCreate(null);
            OnStart();
        }

        internal void PerformResume()
        {
            if (resumed)
            {
                return;
            }
            resumed = true;
            OnResume();
            if (!laidOut && ContentView != null)
            {
                laidOut = true;
                ContentView.OnApplyWindowInsets(new WindowInsets());
                ContentView.Layout(0, 0, Device.ScreenWidth, Device.ScreenHeight);
            }
        }

        internal void PerformPause()
        {
            if (resumed)
            {
                resumed = false;
                OnPause();
            }
        }

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>
        /// Always answers true and sets nothing on the window; Android applies the requested
        /// feature and answers whether it is supported.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        public void SetContentView(int layoutResID)
        {
            ContentView = LayoutInflater.Inflate(this, layoutResID);
        }

        public void SetContentView(View view)
        {
            ContentView = view;
        }

        public View FindViewById(int id) => ContentView?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public override void StartActivity(Intent intent) => Device.StartActivity(intent, this, -1);

        public void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(intent, this, requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish() => Device.Finish(this);

        /// <summary>
        /// The action always goes on the device queue and runs at the next Pump, even when called
        /// from within that loop; Android's runOnUiThread runs it at once when already on the UI
        /// thread.
        /// </summary>
        public void RunOnUiThread(Action action) => Device.Post(action);

        public virtual bool DispatchTouchEvent(MotionEvent ev)
        {
            return (ContentView != null && ContentView.DispatchTouchEvent(ev)) || OnTouchEvent(ev);
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1
    }

    public class AlarmManager
    {
        /// <summary>
        /// The alarm type is ignored and nothing fires by itself at triggerAtMillis: the alarm
        /// waits in Device.Alarms until Device.FireNextAlarm delivers it, whereas Android delivers
        /// it at that time and RtcWakeup wakes the device for it.
        /// </summary>
        public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            Device.Alarms.RemoveAll(a => a.Operation.Matches(operation));
            Device.Alarms.Add((triggerAtMillis, operation));
            Device.Log("AlarmManager", $"set {Device.LocalTime(triggerAtMillis):yyyy-MM-dd HH:mm:ss} {operation.Intent.Action}");
        }

        public void Cancel(PendingIntent operation)
        {
            if (Device.Alarms.RemoveAll(a => a.Operation.Matches(operation)) > 0)
            {
                Device.Log("AlarmManager", $"cancelled {operation.Intent.Action}");
            }
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x8000000
    }

    public class PendingIntent
    {
        private PendingIntent(bool isBroadcast, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            IsBroadcast = isBroadcast;
            RequestCode = requestCode;
            Intent = intent;
            Flags = flags;
        }

        public bool IsBroadcast { get; }
        public int RequestCode { get; }
        public Intent Intent { get; private set; }
        public PendingIntentFlags Flags { get; }

        internal bool Matches(PendingIntent other) =>
            IsBroadcast == other.IsBroadcast && RequestCode == other.RequestCode && Intent.FilterEquals(other.Intent);

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            Get(new PendingIntent(true, requestCode, intent, flags));

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            Get(new PendingIntent(false, requestCode, intent, flags));

        private static PendingIntent Get(PendingIntent wanted)
        {
            var existing = Device.PendingIntents.FirstOrDefault(p => p.Matches(wanted));
            if (wanted.Flags.HasFlag(PendingIntentFlags.NoCreate))
            {
                return existing;
            }
            if (existing != null && wanted.Flags.HasFlag(PendingIntentFlags.CancelCurrent))
            {
                existing.Cancel();
                existing = null;
            }
            if (existing != null)
            {
                if (wanted.Flags.HasFlag(PendingIntentFlags.UpdateCurrent))
                {
                    existing.Intent = wanted.Intent;
                }
                return existing;
            }
            Device.PendingIntents.Add(wanted);
            return wanted;
        }

        public void Cancel()
        {
            Device.PendingIntents.Remove(this);
            Device.Alarms.RemoveAll(a => a.Operation == this);
        }

        public void Send()
        {
            if (Flags.HasFlag(PendingIntentFlags.OneShot))
            {
                Cancel();
            }
            if (IsBroadcast)
            {
                Device.SendBroadcast(Intent);
            }
            else
            {
                Device.StartActivity(Intent, null, -1);
            }
        }
    }

    public enum InterruptionFilter
    {
        Unknown = 0,
        All = 1,
        Priority = 2,
        None = 3,
        Alarms = 4
    }

    public class Notification
    {
        public int SmallIcon { get; private set; }
        public bool AutoCancel { get; private set; }
        public string Title { get; private set; }
        public string Text { get; private set; }
        public PendingIntent ContentIntent { get; private set; }

        public class Builder
        {
            private readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetSmallIcon(int icon)
            {
                notification.SmallIcon = icon;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                notification.AutoCancel = autoCancel;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Notification Build() => notification;
        }
    }

    public class NotificationManager
    {
        public InterruptionFilter CurrentInterruptionFilter => Device.InterruptionFilter;

        public void Notify(int id, Notification notification)
        {
            Device.Notifications[id] = notification;
            Device.Log("NotificationManager", $"posted id={id} title=\"{notification.Title}\" text=\"{notification.Text}\"");
        }

        public void Cancel(int id)
        {
            Device.Log("NotificationManager", Device.Notifications.Remove(id) ? $"removed id={id}" : $"cancel id={id}: none posted");
        }
    }
}
