/*
 * Maps a broadcast action to the command that handles it. Both chime actions share a ChimeCommand,
 * which is given the action so it can tell them apart. The notification action gets a
 * ChimeFailNotificationCommand wrapping the receiver's NotificationService. System time set,
 * timezone change and boot completion all get an AndroidTimeChangeCommand. Any other action,
 * including null, falls to the default branch and gets an EmptyCommand.
 */
using Android.Content;
using WearBeeping.Common;
using WearBeeping.Receiver;

namespace WearBeeping.Impl.Receiver {
    public class SoundRecieverCommandFactory {
        public static IPlaySoundReceiverCommand CreateCommand(
            string intentAction,
            GetCurrentTimeDelegate getCurrentTime,
            GetSoundByResourceDelegate getSoundByResource,
            GetAlarmServiceDelegate getAlarmService,
            NotificationService notificationService,
            CreateTimeChangeCalculationStrategyDelegate createTimeChangeCalculationStrategy,
            GetNotificationManagerDelegate getNotificationManager,
            GetAudioManagerDelegate getAudioManager) {

            switch (intentAction) {
                case ScheduleService.HourIntentFilter:
                case ScheduleService.CustomIntervalIntentFilter:
                    // The chime command receives the sound, alarm, notification and audio
                    // factories. It does not receive the NotificationService.
                    return new ChimeCommand(
                        intentAction, 
                        getCurrentTime, 
                        getSoundByResource, 
                        getAlarmService,
                        getNotificationManager,
                        getAudioManager);

                case ScheduleService.HourlyChimeStopNotificationFilter:
                    return new ChimeFailNotificationCommand(notificationService);

                // These three system events share one handler, built from the clock, the alarm
                // service and the time-change strategy factory.
                case Intent.ActionTimeSet:
                case Intent.ActionTimezoneChanged:
                case Intent.ActionBootCompleted:
                    return new AndroidTimeChangeCommand(getCurrentTime, getAlarmService, createTimeChangeCalculationStrategy);

                default:
                    return new EmptyCommand();
            }
        }
    }
}
