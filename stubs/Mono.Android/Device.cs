// Stand-in for the Android device that hosts the app: the device log, the UI loop, the display,
// the data folder, the activity stack, alarms, pending intents, notifications, broadcasts and the
// app's packaged resources (embedded in the app assembly under res/, as an APK holds them).
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using SkiaSharp;

namespace StandIn
{
    public static class Device
    {
        private static readonly object sync = new object();
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        private static readonly List<(long Due, long Seq, Action Work)> queue = new List<(long, long, Action)>();
        private static long seq;
        private static Dictionary<int, (string Type, string Name)> ids;
        private static Dictionary<string, string> strings;
        private static XElement manifest;

        public static readonly List<string> LogLines = new List<string>();
        public static Action<string> LogSink;
        public static int ScreenWidth = 320;
        public static int ScreenHeight = 320;
        public static string DataDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "standin-device");
        public static Assembly App { get; private set; }
        public static Context AppContext { get; private set; }
        public static InterruptionFilter InterruptionFilter = InterruptionFilter.All;
        public static readonly List<Activity> Activities = new List<Activity>();
        public static readonly List<PendingIntent> PendingIntents = new List<PendingIntent>();
        public static readonly List<(long TriggerAtMillis, PendingIntent Operation)> Alarms = new List<(long, PendingIntent)>();
        public static readonly Dictionary<int, Notification> Notifications = new Dictionary<int, Notification>();
        internal static readonly Dictionary<string, object> Services = new Dictionary<string, object>();
        internal static (string Text, long Until) LastToast;

        public static Activity Top => Activities.LastOrDefault();
        public static string PackageName => (string)manifest?.Attribute("package") ?? App?.GetName().Name;
        public static string VersionName => (string)manifest?.Attribute(XName.Get("versionName", AndroidNs));
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>Installs the app on a fresh device whose data lives in dataDir.</summary>
        public static void Install(Assembly app, string dataDir)
        {
            lock (sync)
            {
                App = app;
                DataDir = dataDir;
                Directory.CreateDirectory(dataDir);
                LogLines.Clear();
                queue.Clear();
                Activities.Clear();
                PendingIntents.Clear();
                Alarms.Clear();
                Notifications.Clear();
                Services.Clear();
                ids = null;
                strings = null;
                LastToast = (null, 0);
                InterruptionFilter = InterruptionFilter.All;
                Android.Content.SharedPreferences.Reset();
                using (var stream = app.GetManifestResourceStream("AndroidManifest.xml"))
                {
                    manifest = stream == null ? null : XElement.Load(stream);
                }
                AppContext = new Context();
            }
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public static void Log(string tag, string message)
        {
            var line = $"{tag}: {message}";
            lock (sync)
            {
                LogLines.Add(line);
            }
            LogSink?.Invoke(line);
        }

        public static long Now => clock.ElapsedMilliseconds;

        public static void Post(Action work, long delayMs = 0)
        {
            lock (sync)
            {
                queue.Add((Now + delayMs, seq++, work));
            }
        }

        /// <summary>Runs the loop's work that is due now.</summary>
        public static void Pump()
        {
            while (true)
            {
                Action work;
                lock (sync)
                {
                    var due = queue.Where(q => q.Due <= Now).OrderBy(q => q.Due).ThenBy(q => q.Seq).ToList();
                    if (due.Count == 0)
                    {
                        return;
                    }
                    queue.Remove(due[0]);
                    work = due[0].Work;
                }
                work();
            }
        }

        /// <summary>Lets the loop, the timers and the sounds run for ms milliseconds.</summary>
        public static void Wait(int ms)
        {
            var until = Now + ms;
            do
            {
                Pump();
                System.Threading.Thread.Sleep((int)Math.Max(0, Math.Min(10, until - Now)));
            }
            while (Now < until);
            Pump();
        }

        // ---- components, as the manifest declares them ----

        public static IEnumerable<Type> ComponentTypes
        {
            get
            {
                var seen = new HashSet<string>();
                var pending = new Stack<Assembly>(new[] { App });
                while (pending.Count > 0)
                {
                    var asm = pending.Pop();
                    if (!seen.Add(asm.FullName))
                    {
                        continue;
                    }
                    foreach (var type in asm.GetTypes())
                    {
                        if (type.GetCustomAttribute<ActivityAttribute>() != null || type.GetCustomAttribute<BroadcastReceiverAttribute>() != null)
                        {
                            yield return type;
                        }
                    }
                    foreach (var reference in asm.GetReferencedAssemblies().Where(r => !r.Name.StartsWith("System") && r.Name != "netstandard"))
                    {
                        pending.Push(Assembly.Load(reference));
                    }
                }
            }
        }

        public static Type MainLauncher => ComponentTypes.First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        private static Type FindComponent(Intent intent)
        {
            var name = intent.Component?.ClassName;
            return name == null ? null : ComponentTypes.FirstOrDefault(t => Java.Lang.Class.FromType(t).Name == name);
        }

        public static void Start()
        {
            var intent = new Intent(AppContext, MainLauncher);
            intent.Action = "android.intent.action.MAIN";
            StartActivity(intent, null, -1);
            Pump();
        }

        internal static void StartActivity(Intent intent, Activity caller, int requestCode)
        {
            // Only an intent naming a component of this app is started; an intent with just an
            // action is not matched against intent filters, unlike Android, which resolves such
            // implicit intents to an app that declares a match.
            var type = FindComponent(intent);
            if (type == null)
            {
                Log("ActivityManager", $"intent for another app: {intent.Action} {intent.Data}");
                return;
            }
            Post(() =>
            {
                var top = Top;
                top?.PerformPause();
                var activity = (Activity)Activator.CreateInstance(type);
                activity.Attach(intent, caller, requestCode);
                Activities.Add(activity);
                Log("ActivityManager", $"started {type.FullName}");
                activity.PerformCreate();
                activity.PerformResume();
            });
        }

        internal static void Finish(Activity activity)
        {
            Post(() =>
            {
                if (!Activities.Contains(activity))
                {
                    return;
                }
                var wasTop = activity == Top;
                activity.PerformPause();
                Activities.Remove(activity);
                Log("ActivityManager", $"finished {activity.GetType().FullName} ({activity.ResultCode})");
                if (wasTop && Top != null)
                {
                    if (activity.RequestCode >= 0 && activity.Caller == Top)
                    {
                        Log("ActivityManager", $"result {activity.ResultCode} for request {activity.RequestCode} to {Top.GetType().FullName}");
                        Top.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                    }
                    Top.PerformResume();
                }
            });
        }

        public static void Back()
        {
            Top?.Finish();
            Pump();
        }

        // ---- broadcasts and alarms ----

        public static void SendBroadcast(Intent intent)
        {
            // Each receiver runs at once on the caller's thread, before SendBroadcast returns;
            // Android's sendBroadcast is asynchronous and runs receivers later on the main thread.
            var target = FindComponent(intent);
            var receivers = target != null ? new[] { target } : ComponentTypes.Where(t =>
                t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)) &&
                typeof(BroadcastReceiver).IsAssignableFrom(t)).ToArray();
            foreach (var type in receivers)
            {
                Log("ActivityManager", $"broadcast {intent.Action} to {type.Name}");
                var receiver = (BroadcastReceiver)Activator.CreateInstance(type);
                receiver.OnReceive(AppContext, intent);
            }
        }

        public static IEnumerable<string> DescribeAlarms() =>
            Alarms.OrderBy(a => a.TriggerAtMillis).Select(a => $"{LocalTime(a.TriggerAtMillis):yyyy-MM-dd HH:mm:ss} {a.Operation.Intent.Action}");

        public static DateTime LocalTime(long millis) => DateTimeOffset.FromUnixTimeMilliseconds(millis).LocalDateTime;

        /// <summary>Delivers the earliest alarm now.</summary>
        public static bool FireNextAlarm()
        {
            if (Alarms.Count == 0)
            {
                return false;
            }
            var alarm = Alarms.OrderBy(a => a.TriggerAtMillis).First();
            Alarms.Remove(alarm);
            Log("AlarmManager", $"fire {LocalTime(alarm.TriggerAtMillis):yyyy-MM-dd HH:mm:ss} {alarm.Operation.Intent.Action}");
            alarm.Operation.Send();
            Pump();
            return true;
        }

        public static void TapNotification(int id)
        {
            if (Notifications.TryGetValue(id, out var notification))
            {
                Log("NotificationManager", $"tapped id={id}");
                if (notification.AutoCancel)
                {
                    ((NotificationManager)AppContext.GetSystemService(Context.NotificationService)).Cancel(id);
                }
                notification.ContentIntent?.Send();
                Pump();
            }
        }

        // ---- input ----

        public static void Tap(float x, float y)
        {
            Touch(new[] { (x, y) }, 50);
        }

        public static void Swipe(float x1, float y1, float x2, float y2)
        {
            Touch(Steps(x1, y1, x2, y2, 5), 16);
        }

        public static void Drag(float x1, float y1, float x2, float y2, int steps = 10)
        {
            Touch(Steps(x1, y1, x2, y2, steps), 300);
        }

        private static (float, float)[] Steps(float x1, float y1, float x2, float y2, int steps) =>
            Enumerable.Range(0, steps + 1).Select(i => (x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps)).ToArray();

        private static void Touch((float X, float Y)[] points, long stepMs)
        {
            var activity = Top;
            if (activity == null)
            {
                return;
            }
            long time = Now;
            activity.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, points[0].X, points[0].Y, time));
            for (int i = 1; i < points.Length; i++)
            {
                time += stepMs;
                activity.DispatchTouchEvent(new MotionEvent(MotionEventActions.Move, points[i].X, points[i].Y, time));
            }
            var last = points[points.Length - 1];
            activity.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, last.X, last.Y, time + (points.Length == 1 ? stepMs : 0)));
            Pump();
        }

        // ---- the screen ----

        public static void Shot(string file)
        {
            using (var bitmap = new SKBitmap(ScreenWidth, ScreenHeight))
            using (var sk = new SKCanvas(bitmap))
            {
                sk.Clear(SKColors.Black);
                Top?.ContentView?.Draw(new Canvas(sk));
                if (LastToast.Text != null && LastToast.Until > Now)
                {
                    var canvas = new Canvas(sk);
                    var font = new SKFont(Typeface.Default.Sk, 16);
                    font.MeasureText(LastToast.Text, out var bounds);
                    var box = new SKRect(ScreenWidth / 2f - bounds.Width / 2 - 10, ScreenHeight / 2f - 20, ScreenWidth / 2f + bounds.Width / 2 + 10, ScreenHeight / 2f + 10);
                    sk.DrawRoundRect(box, 10, 10, new SKPaint { Color = new SKColor(0x30, 0x30, 0x30, 0xE0), IsAntialias = true });
                    sk.DrawText(LastToast.Text, ScreenWidth / 2f, ScreenHeight / 2f, SKTextAlign.Center, font, new SKPaint { Color = SKColors.White, IsAntialias = true });
                }
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                using (var output = File.Create(file))
                {
                    data.SaveTo(output);
                }
            }
        }

        // ---- the app's resources ----

        private static Dictionary<int, (string Type, string Name)> Ids
        {
            get
            {
                if (ids != null)
                {
                    return ids;
                }
                var table = new Dictionary<int, (string, string)>();
                var resource = App.GetTypes().First(t => t.Name == "Resource" && t.GetMethod("UpdateIdValues") != null);
                foreach (var nested in resource.GetNestedTypes())
                {
                    var kind = nested.Name == "Attribute" ? "attr" : nested.Name.ToLowerInvariant();
                    foreach (var member in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        table[(int)member.GetValue(null)] = (kind, member.Name);
                    }
                }
                return ids = table;
            }
        }

        public static (string Type, string Name) ResourceName(int id)
        {
            if (!Ids.TryGetValue(id, out var name))
            {
                throw new Android.Content.Res.Resources.NotFoundException($"Resource ID #0x{id:x}");
            }
            return name;
        }

        public static int ResourceId(string type, string name) => Ids.First(i => i.Value.Type == type && i.Value.Name == name).Key;

        /// <summary>Opens the packaged file of a resource, or answers null where the APK has none.</summary>
        public static Stream OpenResource(int id)
        {
            var (type, name) = ResourceName(id);
            // Only the unqualified folder for the type is searched, and the first file whose name
            // starts with the prefix wins; Android chooses among qualified folders, such as
            // density variants, to suit the device.
            var prefix = $"res/{type}/{name}.".ToLowerInvariant();
            var file = App.GetManifestResourceNames().FirstOrDefault(n => n.ToLowerInvariant().StartsWith(prefix));
            return file == null ? null : App.GetManifestResourceStream(file);
        }

        public static string GetString(int id)
        {
            if (strings == null)
            {
                strings = new Dictionary<string, string>();
                // Only files directly under res/values/ are read, so locale-qualified folders such
                // as values-fr never override them, unlike Android, which picks strings for the
                // device's locale.
                foreach (var file in App.GetManifestResourceNames().Where(n => n.StartsWith("res/values/")))
                {
                    using (var stream = App.GetManifestResourceStream(file))
                    {
                        foreach (var element in XElement.Load(stream).Elements("string"))
                        {
                            strings[(string)element.Attribute("name")] = element.Value;
                        }
                    }
                }
            }
            var (type, name) = ResourceName(id);
            if (type != "string" || !strings.TryGetValue(name, out var text))
            {
                throw new Android.Content.Res.Resources.NotFoundException($"String resource ID #0x{id:x} ({name})");
            }
            return text;
        }
    }
}
