/*
 * Contract for feedback, trial-expiry and service-disabling notifications plus a DnD query;
 * DnDMode aliases Off and All to Both, and OnlyVibration to Vibration.
 */
using Android.Content;

namespace WearBeeping.Common
{
    public interface INotificationManager
    {
        void SendFeedbackNotification(Context context, bool isFreeVersion);
        void NofityUserThatTrialDaysHasBeenElapsed(Context context);
        void NotifyUserAboutDisablingServiceIfFreeVersion(Context context);
        bool IsDnDMode { get; }
    }

    public enum DnDMode { Both, Vibration, None, OnlyChime, Silent, Off = Both, All = Both, OnlyVibration = Vibration }
}
