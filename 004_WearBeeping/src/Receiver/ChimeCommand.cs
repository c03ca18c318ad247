/*
 * Runs on each chime alarm and plays the hourly or custom-interval sound, depending on the intent
 * action fixed at construction. A free install that is past the trial period gets its alarms
 * stopped, and nothing plays. Otherwise the command works out the volume and whether it may
 * vibrate from the system Do Not Disturb state and the user's DnDMode. It plays the matching sound
 * when the current minute fits, then schedules that branch's next alarm. The using block on
 * UserPreferences saves any change, such as the feedback date, when the block ends.
 */
using System;

using Android.App;
using Android.Content;
using Android.Media;
using WearBeeping.Common;

namespace WearBeeping.Impl.Receiver
{
    public class ChimeCommand : IPlaySoundReceiverCommand
    {
        /// <summary>
        /// This is a mutable static shared by every instance. The check below uses "greater than",
        /// so 4.0 days still plays and 4.01 days does not.
        /// </summary>
        public static int TrialDaysNumber = 4;

        private readonly string intentAction;
        private readonly GetCurrentTimeDelegate getCurrentTime;
        private readonly GetSoundByResourceDelegate getSoundByResource;
        private readonly ScheduleService scheduleService;
        private readonly GetNotificationManagerDelegate getNotificationManager;
        private readonly GetAudioManagerDelegate getAudioManager;

        public ChimeCommand(string intentAction, GetCurrentTimeDelegate getCurrentTime, GetSoundByResourceDelegate getSoundByResource,
            GetAlarmServiceDelegate getAlarmService, GetNotificationManagerDelegate getNotificationManager, GetAudioManagerDelegate getAudioManager)
        {
            this.intentAction = intentAction;
            this.getCurrentTime = getCurrentTime;
            this.getSoundByResource = getSoundByResource;
            scheduleService = new ScheduleService(getCurrentTime, getAlarmService);
            this.getNotificationManager = getNotificationManager;
            this.getAudioManager = getAudioManager;
        }

        public void Execute(Context context, Intent intent)
        {
            using (UserPreferences userSettings = new UserPreferences(context))
            {
                if (EvaluationPeriodIsNotFinished(context, userSettings))
                {
                    DateTime now = getCurrentTime();
                    INotificationManager notificationManager = getNotificationManager(context);
                    VolumeCalculationStrategy volumeCalculationStrategy = new VolumeCalculationStrategy(context, getNotificationManager, getAudioManager);

                    // The hourly action uses the main sound switch; every other action uses the
                    // custom-period switch.
                    bool isSoundEnabled = intentAction == ScheduleService.HourIntentFilter ? userSettings.IsSoundEnabled : userSettings.IsCustomPeriodSoundEnabled;
                    int currentVolume = volumeCalculationStrategy.Execute(userSettings.IsFreeVersion, isSoundEnabled, userSettings.Volume, 
                        PlaySoundReceiver.MinVolumeWhenSystemMuted, userSettings.DnDMode);
                    // Vibration is blocked only when system DnD is on and the user chose
                    // OnlyChime.
                    bool canVibrate = !notificationManager.IsDnDMode || userSettings.DnDMode != DnDMode.OnlyChime;

                    if (intentAction == ScheduleService.HourIntentFilter)
                    {
                        // The sound plays only exactly on the hour, so an alarm at 14:00 chimes
                        // and one at 14:30 does not. Either way, the next hourly alarm is still
                        // scheduled below.
                        if (now.Minute == 0 && (!notificationManager.IsDnDMode || userSettings.DnDMode != DnDMode.Silent))
                        {
                            PlayHourlySound(context, userSettings.SelectedSoundIndex, currentVolume, userSettings.IsVibrationEnabled && canVibrate, 
                                userSettings.HourlyVibrationMode);
                        }

                        // A null last-feedback date is replaced by now, so the gap is 0 and
                        // nothing is sent on that run. After a send, the date is reset so the
                        // period counts again from now.
                        if (!userSettings.IsFeedbackSent && (now - (userSettings.LastFeedbackNotificationDate ?? now)).TotalDays >= PlaySoundReceiver.FeedbackNotificationDaysPeriod)
                        {
                            new NotificationService(getSoundByResource, getNotificationManager).SendFeedbackNotification(context, currentVolume, userSettings.IsFreeVersion);
                            userSettings.LastFeedbackNotificationDate = now;
                        }

                        scheduleService.ScheduleNextAwakeHourAlarm(context, userSettings);
                    }
                    else if (intentAction == ScheduleService.CustomIntervalIntentFilter)
                    {
                        // An interval of 0 would make the modulo below divide by zero. With 0,
                        // this branch neither plays nor schedules a next custom alarm.
                        if (userSettings.CustomIntervalValue != 0)
                        {
                            // With an interval of 15, 10:45 plays (45 % 15 = 0) and 10:50 does
                            // not. The DnD rule is the same as the hourly one.
                            if (now.Minute % userSettings.CustomIntervalValue == 0 && ShouldPlaySound(notificationManager, userSettings.DnDMode))
                            {
                                var halfHourSound = getSoundByResource(context, Resource.Raw.ThreeBeeps);
                                halfHourSound
                                    .WithVolume(currentVolume)
                                    .WithVibrationPattern(VibrationUtil.HalfHourPattern);

                                // Vibration needs both the custom-period setting and the DnD rule
                                // above.
                                halfHourSound.Play(userSettings.IsCustomPeriodVibrationEnabled && canVibrate);
                            }

                            scheduleService.ScheduleNextAwakeCustomIntervalAlarm(context, userSettings);
                        }
                    }
                }
            }
        }

        private bool ShouldPlaySound(INotificationManager notificationManager, DnDMode userSettingsDnDMode)
        {
            // A sound is suppressed only when system DnD is on and the user's mode is Silent.
            return !notificationManager.IsDnDMode || (userSettingsDnDMode != DnDMode.Silent);
        }

        private void PlayHourlySound(Context context, int soundIndex, int volume, bool vibrationEnabled, VibrationModeEnum vibrationMode)
        {
            // The clock is read again here, so the vibration pattern follows the hour at the
            // moment of playing.
            long[] vibrationPattern = VibrationUtil.GetVibrationPatternForHour(getCurrentTime().Hour, vibrationMode);
            int soundResource = GetSoundResourceByIndexId(soundIndex);
            ISound sound = getSoundByResource(context, soundResource);
            sound.WithVolume(volume).WithVibrationPattern(vibrationPattern);
            // The volume is passed both to WithVolume and to Play.
            sound.Play(volume, vibrationEnabled);
        }

        private int GetSoundResourceByIndexId(int soundIndex)
        {
            // Looks up a public static field named "_" plus the index on Resource.Raw, so index 3
            // asks for "_3".
            var reference =
                typeof(Resource.Raw).GetField(string.Format("_{0}", soundIndex),
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            // Any index without a matching field falls back to the "_1" resource.
            var soundResource = Resource.Raw._1;
            if (reference != null)
            {
                soundResource = (int) reference.GetValue(null);
            }
            return soundResource;
        }
        
        /// <summary>
        /// When the trial is over this has side effects: it schedules the stop notification and
        /// cancels all alarms before returning false.
        /// </summary>
        private bool EvaluationPeriodIsNotFinished(Context context, UserPreferences userSettings)
        {
            var days = (getCurrentTime().Subtract(userSettings.LaunchTime)).TotalDays;
            if ((userSettings.IsFreeVersion) && (days > TrialDaysNumber))
            {
                scheduleService.ScheduleSendStopServiceNotification(context, userSettings);
                scheduleService.StopAlarms(context, userSettings);
                return false;
            }

            return true;
        }
    }
}
