/*
 * Handles every broadcast the app listens for: system time or timezone changes, boot completion,
 * and the app's own scheduled alarm actions. OnReceive starts analytics and crash reporting, takes
 * a partial wake lock, and asks SoundRecieverCommandFactory for the command matching the intent
 * action. It then runs that command. If anything throws, it records an analytics event with the
 * message, stack trace and action and rethrows. The wake lock is released in the finally block.
 * The constructors let tests inject the clock, sound, alarm, notification and strategy factories,
 * and anything not passed falls back to the real Android-backed implementations.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Microsoft.Azure.Mobile;
using Microsoft.Azure.Mobile.Analytics;
using Microsoft.Azure.Mobile.Crashes;
using WearBeeping.Common;
using WearBeeping.Receiver;

namespace WearBeeping.Impl.Receiver {
    [BroadcastReceiver(Enabled = true, Exported = true)]
    [IntentFilter(new[] {
        Intent.ActionTimeSet,
        Intent.ActionTimezoneChanged,
        Intent.ActionBootCompleted,
        ScheduleService.HourIntentFilter,
        ScheduleService.CustomIntervalIntentFilter,
        ScheduleService.HourlyChimeStopNotificationFilter
    })]
    public class PlaySoundReceiver : BroadcastReceiver {
        // Volume floor for the free version, also read by NotificationService. It is public,
        // static and writable, so a change here affects every caller.
        public static int MinVolumeWhenSystemMuted = 20;
        public static int FeedbackNotificationDaysPeriod = 3;

        private GetCurrentTimeDelegate getCurrentTime;
        private GetSoundByResourceDelegate getSoundByResource;
        private GetAlarmServiceDelegate getAlarmService;
        private GetNotificationManagerDelegate getNotificationManager;
        private NotificationService notificationService;
        private CreateTimeChangeCalculationStrategyDelegate createTimeChangeCalculationStrategy;
        private GetAudioManagerDelegate getAudioManager;

        // Production constructor, with every dependency backed by the real Android implementation.
        public PlaySoundReceiver() {
            getCurrentTime = () => DateTime.Now;
            getSoundByResource = (context, resId) => new Sound(context, resId);
            getAlarmService = (context) => new MyAlarmManager(context);
            notificationService = new NotificationService();
            createTimeChangeCalculationStrategy = (ctx) => new TimeChangeCalculationStrategy(ctx);
            getNotificationManager = (ctx) => new MyNotificationManager(ctx);
            getAudioManager = (ctx) => new MyAudioManager(ctx);
        }

        // Only the clock, sound and alarm factories are injected here. The NotificationService
        // created here uses its own default factories, not the injected sound factory.
        public PlaySoundReceiver(
            GetCurrentTimeDelegate getCurrentTime,
            GetSoundByResourceDelegate getSoundByResource,
            GetAlarmServiceDelegate getAlarmService) {
            this.getCurrentTime = getCurrentTime;
            this.getSoundByResource = getSoundByResource;
            this.getAlarmService = getAlarmService;
            notificationService = new NotificationService();
            createTimeChangeCalculationStrategy = (ctx) => new TimeChangeCalculationStrategy(ctx);
            getNotificationManager = (ctx) => new MyNotificationManager(ctx);
            getAudioManager = (ctx) => new MyAudioManager(ctx);
        }

        // Chains to the three-argument constructor, then replaces the NotificationService so it
        // uses the injected sound and notification-manager factories.
        public PlaySoundReceiver(
            GetCurrentTimeDelegate getCurrentTime,
            GetSoundByResourceDelegate getSoundByResource,
            GetAlarmServiceDelegate getAlarmService,
            GetNotificationManagerDelegate getNotificationManager) : this(getCurrentTime, getSoundByResource, getAlarmService) {
            this.getNotificationManager = getNotificationManager;
            notificationService = new NotificationService(getSoundByResource, getNotificationManager);
        }

        // Adds the strategy factory on top of the four-argument chain. No constructor takes an
        // audio-manager factory, so that factory always stays MyAudioManager.
        public PlaySoundReceiver(
            GetCurrentTimeDelegate getCurrentTime,
            GetSoundByResourceDelegate getSoundByResource,
            GetAlarmServiceDelegate getAlarmService,
            GetNotificationManagerDelegate getNotificationManager,
            CreateTimeChangeCalculationStrategyDelegate createTimeChangeCalculationStrategy) : this(getCurrentTime, getSoundByResource, getAlarmService, getNotificationManager) {
            this.createTimeChangeCalculationStrategy = createTimeChangeCalculationStrategy;
        }

        public override void OnReceive(Context context, Intent intent) {
            try {
                MobileCenter.Start(context.GetString(Resource.String.analytics_key),
                                   typeof(Analytics),
                                   typeof(Crashes));
                // The lock is held while the command runs, and the finally block releases it even
                // when the command throws.
                WakeLocker.AcquirePartial(context, "hourly_chime");

                // The factory switches on the action string. Any unknown action gets an
                // EmptyCommand, so this never needs a null check.
                var cmd = SoundRecieverCommandFactory.CreateCommand(
                    intent.Action, 
                    this.getCurrentTime, 
                    this.getSoundByResource, 
                    this.getAlarmService,
                    this.notificationService,
                    this.createTimeChangeCalculationStrategy,
                    this.getNotificationManager,
                    this.getAudioManager);
                cmd.Execute(context, intent);
            } catch (Exception e) {
                 // The Intent entry records which broadcast failed.
                 var dict = new Dictionary<string, string>();
                 dict.Add("Error message", e.Message);
                 dict.Add("Stack trace", e.StackTrace);
                 dict.Add("Intent", intent.Action);

                 Analytics.TrackEvent("Exception Receiver OnReceive", dict);
                 
                 // A bare throw keeps the original stack trace, so the platform still sees the
                 // failure after it has been reported.
                 throw;
             } finally {
                WakeLocker.Release();
            }
        }
    }
}
