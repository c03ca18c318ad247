/*
 * Schedules and cancels the exact RTC wake-up alarms that drive the chime. Each alarm is a
 * broadcast PendingIntent aimed explicitly at PlaySoundReceiver. The alarms are told apart by
 * action string and request code: the hourly chime, the custom-interval chime, and a one-off
 * notification alarm whose "type" extra picks the message. Target times come from a CalendarUtil
 * built from the sleep start and end hours and from the injected clock. StartAlarms stops first
 * and then schedules, and both StartAlarms and StopAlarms set UserPreferences.IsRunning, so the
 * flag reflects the last of the two to run.
 */
using System;
using Android.App;
using Android.Content;
using Java.Lang;
using WearBeeping.Common;

namespace WearBeeping.Impl.Receiver {
    public class ScheduleService {
        private readonly GetCurrentTimeDelegate getCurrentTime;
        private readonly GetAlarmServiceDelegate getAlarmService;

        /// <summary>
        /// Each request code pairs with one action string. GetBroadcast finds an existing
        /// PendingIntent by action and code, so stopping must use the same pair that scheduling
        /// used.
        /// </summary>
        public const int HourlyPendingIntentId = 222;
        public const int CustomIntervalPendingIntentId = 333;
        public const int HourlyChimeStopNotificationIntentId = 334;
        /// <summary>
        /// PlaySoundReceiver's IntentFilter and the command factory's switch both use these
        /// constants, so all three stay in step.
        /// </summary>
        public const string HourIntentFilter = "hour_beep";
        public const string CustomIntervalIntentFilter = "half_hour_beep";
        public const string HourlyChimeStopNotificationFilter = "hourly_chime.fail_notification";

        public ScheduleService() {
            getCurrentTime = () => DateTime.Now;
            getAlarmService = (context) => new MyAlarmManager(context);
        }

        public ScheduleService(
            GetCurrentTimeDelegate getCurrentTime,
            GetAlarmServiceDelegate getAlarmService) {
            this.getCurrentTime = getCurrentTime;
            this.getAlarmService = getAlarmService;
        }

        public ScheduleService(GetCurrentTimeDelegate getCurrentTime) {
            this.getCurrentTime = getCurrentTime;
            getAlarmService = (context) => new MyAlarmManager(context);
        }

        public void StartAlarms(Context context, UserPreferences userSettings) {
            // Cancels existing chime alarms before scheduling new ones. This also sets IsRunning
            // to false, and the last line sets it back to true.
            StopAlarms(context, userSettings);

            ScheduleNextAwakeHourAlarm(context, userSettings);

            // StopAlarms has already cancelled the custom alarm, so when the interval is disabled
            // none remains.
            if (userSettings.IsCustomIntervalEnabled) {
                ScheduleNextAwakeCustomIntervalAlarm(context, userSettings);
            }

            userSettings.IsRunning = true;
        }

        public void StopAlarms(Context context, UserPreferences userSettings) {
            IAlarmManager alarm = getAlarmService(context);

            Intent intent = CreateIntent(HourIntentFilter);
            // With NoCreate, GetBroadcast returns null instead of creating a PendingIntent.
            // Stopping an alarm that was never scheduled therefore does nothing.
            PendingIntent pintent = PendingIntent.GetBroadcast(context, HourlyPendingIntentId, intent, PendingIntentFlags.NoCreate);

            if (pintent != null) {
                // Cancelling the PendingIntent as well as the alarm makes a later NoCreate lookup
                // return null.
                alarm.Cancel(pintent);
                pintent.Cancel();
            }

            // The same steps apply to the custom-interval alarm. The notification alarm using
            // HourlyChimeStopNotificationIntentId is not cancelled here.
            Intent intent2 = CreateIntent(CustomIntervalIntentFilter);
            PendingIntent pintent2 = PendingIntent.GetBroadcast(context, CustomIntervalPendingIntentId, intent2, PendingIntentFlags.NoCreate);

            if (pintent2 != null) {
                alarm.Cancel(pintent2);
                pintent2.Cancel();
            }

            userSettings.IsRunning = false;
        }

        public static Intent CreateIntent(string action) {
            var intent = new Intent(action);
            // The explicit component routes the broadcast only to PlaySoundReceiver, found by its
            // Java class name.
            intent.SetComponent(new ComponentName("com.evlaren.hourlychime", Class.FromType(typeof(PlaySoundReceiver)).Name));
            return intent;
        }

        public void ScheduleNextAwakeCustomIntervalAlarm(
            Context context,
            UserPreferences userSettings) {
            var intent = CreateIntent(CustomIntervalIntentFilter);
            // CancelCurrent drops any earlier PendingIntent with this action and code, so the new
            // one replaces it.
            var pIntent = PendingIntent.GetBroadcast(context, CustomIntervalPendingIntentId, intent, PendingIntentFlags.CancelCurrent);

            var alarm = getAlarmService(context);
            // The target comes from CalendarUtil, using the sleep hours, CustomIntervalValue and
            // WakeDays together with the current time.
            var clTargetTime = new CalendarUtil(userSettings.StartSleep.Hour, userSettings.EndSleep.Hour)
                .GetNextAwakeNMinutesOfAnHour(
                    getCurrentTime(),
                    userSettings.CustomIntervalValue,
                    userSettings.WakeDays.ToArray());
            // RtcWakeup uses wall-clock time and wakes the device. A SetExact alarm fires once, so
            // it has to be scheduled again after it fires.
            alarm.SetExact(AlarmType.RtcWakeup, clTargetTime.TimeInMillis, pIntent);
        }

        public void ScheduleNextAwakeHourAlarm(Context context, UserPreferences userSettings) {
            var intent = CreateIntent(HourIntentFilter);
            var pIntent = PendingIntent.GetBroadcast(context, HourlyPendingIntentId, intent, PendingIntentFlags.CancelCurrent);
            var alarm = getAlarmService(context);

            // The hourly target uses the sleep hours and the wake days.
            var clTargetTime = new CalendarUtil(userSettings.StartSleep.Hour, userSettings.EndSleep.Hour).GetClosestAwakeHour(getCurrentTime(), userSettings.WakeDays.ToArray());
            alarm.SetExact(AlarmType.RtcWakeup, clTargetTime.TimeInMillis, pIntent);
        }

        /// <summary>
        /// Unlike the hourly chime, this target is computed without the wake days.
        /// </summary>
        public void ScheduleFailNotificationToOusideOfSleepHours(Context context, UserPreferences userSettings) {
            Intent intent = CreateIntent(HourlyChimeStopNotificationFilter);
            // The receiver reads the type extra to decide which message
            // ChimeFailNotificationCommand sends.
            intent.PutExtra("type", ChimeFailNotificationCommand.TimeChangedFailNotification);
            // OneShot lets the PendingIntent be sent only once.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, HourlyChimeStopNotificationIntentId, intent, PendingIntentFlags.OneShot);

            IAlarmManager alarm = getAlarmService(context);
            CalendarUtil cl = new CalendarUtil(userSettings.StartSleep.Hour, userSettings.EndSleep.Hour);
            Java.Util.Calendar clTargetTime = cl.GetClosestAwakeHour(getCurrentTime());
            alarm.SetExact(AlarmType.RtcWakeup, clTargetTime.TimeInMillis, pendingIntent);
        }

        public void ScheduleSendStopServiceNotification(Context context, UserPreferences userSettings) {
            var intent = CreateIntent(HourlyChimeStopNotificationFilter);
            intent.PutExtra("type", ChimeFailNotificationCommand.TrialDaysElapsedFailNotification);
            // Both notification alarms share this action and request code, and extras are not part
            // of PendingIntent matching. CancelCurrent therefore replaces a pending alarm of
            // either type.
            var pendingIntent = PendingIntent.GetBroadcast(context, HourlyChimeStopNotificationIntentId, intent, PendingIntentFlags.CancelCurrent);

            var alarm = getAlarmService(context);
            var cl = new CalendarUtil(userSettings.StartSleep.Hour, userSettings.EndSleep.Hour);
            // Here the "including now" variant of the awake-hour search is used, again without
            // wake days.
            var clTargetTime = cl.GetClosestAwakeHourIncludingNow(getCurrentTime());

            alarm.SetExact(AlarmType.RtcWakeup, clTargetTime.TimeInMillis, pendingIntent);
        }
    }
}
