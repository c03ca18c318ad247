/*
 * Wraps the system NotificationManager, which it obtains once from the context it is given. It
 * posts three kinds of status-bar notification: a feedback prompt, a trial-elapsed notice and a
 * service-stopped notice. It also reports whether do-not-disturb is active. Each notice uses a
 * fixed id, so posting the same kind again replaces the earlier one rather than adding another.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    public class MyNotificationManager : INotificationManager
    {
        private readonly NotificationManager notificationManager;

        public MyNotificationManager(Context context)
        {
            notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
        }

        /// <summary>
        /// Tapping opens the feedback activity through a one-shot pending intent with request code
        /// 1. Auto-cancel removes the notification once it is tapped. The id comes from
        /// EmojFeedbackActivity.
        /// </summary>
        public void SendFeedbackNotification(Context context, bool isFreeVersion)
        {
            var notificationIntent = new Intent(context, typeof(EmojFeedbackActivity));
            var contentIntent = PendingIntent.GetActivity(context, 1, notificationIntent, PendingIntentFlags.OneShot);
            var builder = new Notification.Builder(context)
                .SetSmallIcon(Resource.Drawable.bell)
                .SetAutoCancel(true)
                .SetContentTitle(context.GetString(Resource.String.emoj_feedback_notitication_text))
                .SetContentIntent(contentIntent);
            notificationManager.Notify(EmojFeedbackActivity.FeedbackNotificationId, builder.Build());            
        }

        /// <summary>
        /// Uses notification id 1.
        /// </summary>
        public void NofityUserThatTrialDaysHasBeenElapsed(Context context)
        {
            var notificationBuilder = new Notification.Builder(context)
                .SetSmallIcon(Resource.Drawable.bell)
                .SetContentTitle(context.Resources.GetString(Resource.String.service_stopped))
                .SetContentText(context.Resources.GetString(Resource.String.buy_message));
            notificationManager.Notify(1, notificationBuilder.Build());
        }

        /// <summary>
        /// Uses notification id 2, so it can be shown alongside the id 1 notice.
        /// </summary>
        public void NotifyUserAboutDisablingServiceIfFreeVersion(Context context)
        {
            var notificationBuilder = new Notification.Builder(context)
                .SetSmallIcon(Resource.Drawable.bell)
                .SetContentTitle(context.Resources.GetString(Resource.String.service_stopped))
                .SetContentText(context.Resources.GetString(Resource.String.reboot_reschedule_in_pro_version));
            notificationManager.Notify(2, notificationBuilder.Build());
        }

        /// <summary>
        /// Treats the Alarms, None and Priority interruption filters as do-not-disturb. All,
        /// Unknown and any other value return false.
        /// </summary>
        public bool IsDnDMode
        {
            get
            {
                var filter = notificationManager.CurrentInterruptionFilter;
                switch (filter)
                {
                    case InterruptionFilter.Alarms:
                    case InterruptionFilter.None:
                    case InterruptionFilter.Priority:
                        return true;
                    default:
                        return false;
                }
            }
        }
    }
}
