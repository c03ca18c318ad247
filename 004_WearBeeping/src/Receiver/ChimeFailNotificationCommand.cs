/*
 * Shows one of two notifications, chosen by the integer "type" extra on the intent, and passes the
 * free-version flag from user settings to the injected NotificationService.
 */
using Android.App;
using Android.Content;

namespace WearBeeping.Impl.Receiver
{
    public class ChimeFailNotificationCommand : IPlaySoundReceiverCommand
    {
        /// <summary>
        /// These values must match the "type" extra the sender puts on the intent. A missing extra
        /// reads as 0, which matches neither, so nothing is shown.
        /// </summary>
        public static int TimeChangedFailNotification = 1;
        public static int TrialDaysElapsedFailNotification = 2;

        private readonly NotificationService notificationService;

        public ChimeFailNotificationCommand(NotificationService notificationService)
        {
            this.notificationService = notificationService;
        }
        
        public void Execute(Context context, Intent intent)
        {
            // These settings are never disposed, so Store is not called and this command writes
            // nothing back.
            var userSettings = new UserPreferences(context);

            var notificationType = intent.GetIntExtra("type", 0);
            if (notificationType == TimeChangedFailNotification)
            {
                notificationService.NotifyUserAboutDisablingServiceIfFreeVersion(context, userSettings.IsFreeVersion);
                return;
            }

            if (notificationType == TrialDaysElapsedFailNotification)
            {
                notificationService.NofityUserThatTrialDaysHasBeenElapsed(context, userSettings.IsFreeVersion);
            }
        }
    }
}
