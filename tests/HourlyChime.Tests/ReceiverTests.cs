using System;
using Android.App;
using Android.Content;
using StandIn;
using WearBeeping.Common;
using WearBeeping.Impl;
using WearBeeping.Impl.Receiver;
using Xunit;

namespace HourlyChime.Tests
{
    /// <summary>Jobs 10 to 14 and 16: the receiver on alarms and broadcasts, the feedback, and the TimePicker example.</summary>
    public class ReceiverTests
    {
        /// <summary>
        /// Computed once, when the class is first used: 16:00 on the following day, so a chime at
        /// this time is still in the future when the tests run.
        /// </summary>
        private static readonly DateTime Four = DateTime.Today.AddDays(1).AddHours(16);
        /// <summary>
        /// Read anew on each use, so it names the context of the device that the latest
        /// Watch.Install set up.
        /// </summary>
        private static Context Ctx => Device.AppContext;

        public ReceiverTests()
        {
            // xUnit builds a new instance for each test, so each test starts on a new device, in
            // its own data folder, with the chime app installed.
            Watch.Install();
        }

        /// <summary>Delivers an alarm's intent at a chosen time, through the receiver's own seam for the clock.</summary>
        private static void Receive(DateTime now, string action)
        {
            // The first lambda is the clock that the receiver reads, fixed at now. The others
            // build the sound, the alarm manager and the notification manager for a given context.
            new PlaySoundReceiver(() => now, (ctx, id) => new Sound(ctx, id), ctx => new MyAlarmManager(ctx), ctx => new MyNotificationManager(ctx))
                .OnReceive(Ctx, ScheduleService.CreateIntent(action));
            // Lets 300 ms pass on the device before the caller checks the log.
            Device.Wait(300);
        }

        private static void Store(Action<UserPreferences> change)
        {
            using (var prefs = new UserPreferences(Ctx))
            {
                // The preferences are disposed as soon as the change is made, and the tests read
                // them back through new UserPreferences instances.
                change(prefs);
            }
        }

        [Fact]
        public void HourlyChimePlaysAtTheFullHourAndSetsTheNextAwakeHour()
        {
            Receive(Four, "hour_beep");
            // At 16:00 the full-hour chime plays _1 at 0.20 and vibrates VibrationUtil's pattern
            // for hour 16, one long pulse and one pair, and the next alarm is set for 17:00.
            Watch.AssertLogged("MediaPlayer: play _1 volume 0.20/0.20");
            Watch.AssertLogged("Vibrator: vibrate [0, 900, 700, 150, 50, 150, 500]");
            Watch.AssertLogged($"AlarmManager: set {Four.AddHours(1):yyyy-MM-dd HH:mm:ss} hour_beep");

            Watch.Clear();
            // Twenty minutes past the hour, the same action plays nothing but still sets the alarm
            // for the next full hour, 17:00.
            Receive(Four.AddMinutes(20), "hour_beep");
            Assert.False(Watch.Logged("MediaPlayer"));
            Watch.AssertLogged($"AlarmManager: set {Four.AddHours(1):yyyy-MM-dd HH:mm:ss} hour_beep");
        }

        [Fact]
        public void FreeVersionInDoNotDisturbChimesAtTheFreeMinimum()
        {
            Watch.StartToMainMenu();
            // With the device in Priority do-not-disturb, the free version plays at 0.05 instead
            // of the 0.20 seen above, and it still vibrates.
            Device.InterruptionFilter = InterruptionFilter.Priority;
            Receive(Four, "hour_beep");
            Watch.AssertLogged("MediaPlayer: play _1 volume 0.05/0.05");
            Watch.AssertLogged("Vibrator: vibrate");
        }

        [Fact]
        public void IntervalChimePlaysThreeBeepsAndFollowsItsOwnVibrationSetting()
        {
            // At 16:30 the interval action plays ThreeBeeps with its own short pattern. The next
            // one is set for 17:30, an hour later, not half an hour later.
            Receive(Four.AddMinutes(30), "half_hour_beep");
            Watch.AssertLogged("MediaPlayer: play ThreeBeeps");
            Watch.AssertLogged("Vibrator: vibrate [0, 100, 550, 50, 80, 50, 0]");
            Watch.AssertLogged($"AlarmManager: set {Four.AddMinutes(90):yyyy-MM-dd HH:mm:ss} half_hour_beep");

            // Turning off only the interval's vibration keeps the sound and drops the vibration.
            Store(p => p.IsCustomPeriodVibrationEnabled = false);
            Watch.Clear();
            Receive(Four.AddMinutes(90), "half_hour_beep");
            Watch.AssertLogged("MediaPlayer: play ThreeBeeps");
            Assert.False(Watch.Logged("Vibrator"));
        }

        [Fact]
        public void AfterTheTrialAChimeStopsTheAlarmsAndTheStopNotificationIsPosted()
        {
            Watch.StartToMainMenu();
            // A launch five days before the chime puts the app past its trial, as the expected
            // stop shows.
            Store(p => p.LaunchTime = Four.AddDays(-5));
            Watch.Clear();

            Receive(Four, "hour_beep");

            Assert.False(Watch.Logged("MediaPlayer"));
            // The chime alarms are expected to be gone. The only alarm left is the fail
            // notification, due at the moment of the chime.
            Assert.Equal(new[] { $"{Four:yyyy-MM-dd HH:mm:ss} hourly_chime.fail_notification" }, Device.DescribeAlarms());
            // Firing it posts notification 1 and plays the notification sound.
            Device.FireNextAlarm();
            Watch.AssertLogged("posted id=1 title=\"Hourly chime stopped\" text=\"The trial has ended");
            Watch.AssertLogged("MediaPlayer: play notification");
        }

        [Fact]
        public void SmallTimeChangeRestartsTheAlarmsBootStopsThemAndNotifies()
        {
            Watch.StartToMainMenu();
            Watch.Clear();

            // A time-set broadcast right after the first start counts as a small change: both
            // alarms stay and nothing is stopped.
            Device.SendBroadcast(new Intent(Intent.ActionTimeSet));
            Assert.Equal(2, Device.Alarms.Count);
            Assert.False(Watch.Logged("Stopping service"));

            // A boot stops the service, reports the intent's action to analytics and leaves only
            // the fail notification, which then posts id 2 with the reboot text.
            Device.SendBroadcast(new Intent(Intent.ActionBootCompleted));
            Watch.AssertLogged("Analytics: event \"Stopping service\" Intent=android.intent.action.BOOT_COMPLETED");
            Assert.Single(Device.DescribeAlarms(), a => a.EndsWith("hourly_chime.fail_notification"));
            Device.FireNextAlarm();
            Watch.AssertLogged("posted id=2 title=\"Hourly chime stopped\" text=\"Restarting the chimes after a reboot");
            Watch.AssertLogged("MediaPlayer: play notification");
        }

        [Fact]
        public void TimeChangeOverAMinuteStopsTheFreeVersion()
        {
            Watch.StartToMainMenu();
            using (var prefs = Ctx.GetSharedPreferences("com.steps.houlychime.reciverdata", FileCreationMode.Private))
            {
                // The stored run time is moved back two hours (2 × 60 × 60 × 1000 = 7,200,000 ms)
                // before the time-set broadcast that follows.
                var runAt = prefs.GetLong("timeAppRunKey", 0);
                prefs.Edit().PutLong("timeAppRunKey", runAt - 2 * 60 * 60 * 1000).Commit();
            }

            Device.SendBroadcast(new Intent(Intent.ActionTimeSet));

            // For the free version such a jump stops the chimes as a boot does, and the analytics
            // event names the TIME_SET action.
            Watch.AssertLogged("Analytics: event \"Stopping service\" Intent=android.intent.action.TIME_SET");
            Assert.Single(Device.DescribeAlarms(), a => a.EndsWith("hourly_chime.fail_notification"));
        }

        [Fact]
        public void FeedbackIsAskedEveryThreeDaysUntilAnEmojiIsSent()
        {
            Store(p =>
            {
                p.LaunchTime = Four;
                p.LastFeedbackNotificationDate = Four.AddDays(-2);
            });
            // A feedback request two days back is too recent, so notification 666 is not posted.
            Receive(Four, "hour_beep");
            Assert.False(Watch.Logged("id=666"));

            Store(p => p.LastFeedbackNotificationDate = Four.AddDays(-3));
            // At three days the request is posted.
            Receive(Four, "hour_beep");
            Watch.AssertLogged("posted id=666 title=\"How do you like Hourly Chime?\"");

            // Tapping the notification opens the emoji screen, and a tap at 30 degrees hits its
            // first petal.
            Device.TapNotification(666);
            Assert.IsType<EmojFeedbackActivity>(Device.Top);
            Watch.Clear();
            Watch.TapAt(30); // the first petal: Like
            // Sending Like logs it, thanks the user, cancels notification 666 and stores
            // IsFeedbackSent.
            Watch.AssertLogged("Analytics: event \"Emoji feedback\" Feedback=Like");
            Watch.AssertLogged("Toast: Thank you for your feedback");
            Watch.AssertLogged("NotificationManager: cancel id=666");
            Assert.True(new UserPreferences(Ctx).IsFeedbackSent);

            // Three days and an hour later the interval has passed again, but no request comes,
            // because feedback was sent.
            Receive(Four.AddDays(3).AddHours(1), "hour_beep");
            Assert.False(Watch.Logged("posted id=666"));
        }

        [Fact]
        public void TimePickerReportsTheHourAndMinutesPicked()
        {
            // Replaces the chime app that the constructor installed with the example app, on a new
            // device.
            Watch.Install(typeof(TimePickerExample.MainActivity).Assembly);
            Device.Start();

            Device.Drag(90, 40, 60, 40, 1); // the ring follows the finger anticlockwise: two hours on
            Device.Tap(200, 140); // the minutes
            Device.Drag(60, 40, 70, 40, 1); // clockwise by 10 degrees: 58 is nearest the top
            Device.Tap(160, 216);

            // If the minute ring holds 60 minutes at 6 degrees each, 10 degrees clockwise stands
            // at -10. That is 2 degrees from 58 at -12 and 4 degrees from 59 at -6, so the toast
            // shows 02:58.
            Watch.AssertLogged("Toast: Selected time 02:58");
        }
    }
}
