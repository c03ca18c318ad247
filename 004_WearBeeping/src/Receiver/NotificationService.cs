/*
 * Shows user-facing notifications and plays a matching sound with each. Every public method first
 * asks the notification manager to post the message. It then builds a Sound from a raw resource,
 * sets the vibration pattern and the volume, and plays it. The injecting constructor takes both
 * factories, and the parameterless one uses the real Sound and MyNotificationManager. Nothing is
 * cached, so each call creates a fresh manager and a fresh sound.
 */
using System;
using Android.Content;
using WearBeeping.Common;

namespace WearBeeping.Impl.Receiver {
    public class NotificationService {
        private readonly GetSoundByResourceDelegate getSoundByResource;
        private readonly GetNotificationManagerDelegate getNotificationManager;

        public NotificationService(
            GetSoundByResourceDelegate getSoundByResource,
            GetNotificationManagerDelegate getNotificationManager) {
            this.getSoundByResource = getSoundByResource;
            this.getNotificationManager = getNotificationManager;
        }

        public NotificationService() {
            getSoundByResource = (ctx, resId) => new Sound(ctx, resId);
            getNotificationManager = (ctx) => new MyNotificationManager(ctx);
        }

        /// <summary>
        /// The caller passes the volume in. The other two methods instead work it out from the
        /// current system volume.
        /// </summary>
        public void SendFeedbackNotification(Context context, int volume, bool isFreeVersion) {
            getNotificationManager(context).SendFeedbackNotification(context, isFreeVersion);

            ISound nsound2 = getSoundByResource(context, Resource.Raw.notification2);
            nsound2.WithVibrationPattern(VibrationUtil.NotificationBeep);
            nsound2.WithVolume(volume);
            nsound2.Play(true);
        }

        public void NofityUserThatTrialDaysHasBeenElapsed(
            Context context,
            bool isFreeVersion) {
            getNotificationManager(context).NofityUserThatTrialDaysHasBeenElapsed(context);
            ISound nsound = getSoundByResource(context, Resource.Raw.notification);
            // The free version never plays below MinVolumeWhenSystemMuted. With system volume 5,
            // the free version plays at Max(5, 20) = 20, while a paid install plays at 5.
            int vol = isFreeVersion ? Math.Max(context.GetCurrentSystemVolume(), PlaySoundReceiver.MinVolumeWhenSystemMuted) : context.GetCurrentSystemVolume();
            nsound.WithVibrationPattern(VibrationUtil.NotificationBeep);
            nsound.WithVolume(vol);
            nsound.Play(true);
        }

        public void NotifyUserAboutDisablingServiceIfFreeVersion(
            Context context,
            bool isFreeVersion) {
            getNotificationManager(context).NotifyUserAboutDisablingServiceIfFreeVersion(context);
            ISound nsound = getSoundByResource(context, Resource.Raw.notification);
            // Same volume rule as the trial-elapsed notification: the free version is raised to
            // the shared floor, and a paid install follows the system volume.
            int vol = isFreeVersion ? Math.Max(context.GetCurrentSystemVolume(), PlaySoundReceiver.MinVolumeWhenSystemMuted) : context.GetCurrentSystemVolume();
            nsound.WithVibrationPattern(VibrationUtil.NotificationBeep);
            nsound.WithVolume(vol);
            nsound.Play(true);
        }
    }
}
