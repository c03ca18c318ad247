/*
 * Extension helpers that show centered toasts, read the music stream's volume and the notification
 * interruption filter, and turn these into a playback volume. CalculateVolume combines
 * IsSystemVolumeMuted and IsSystemInDnDMode, and each of them fetches its own system service from
 * the context on every call.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Widget;

namespace WearBeeping.Common
{
    public static class Extentions
    {
        public static void ShowAsToast(this string text, Context context, ToastLength toastLength = ToastLength.Short, Android.Views.GravityFlags gravity = Android.Views.GravityFlags.Center)
        {
            var toast = Toast.MakeText(context, text, toastLength);
            // The toast is placed by the given gravity, shifted 20 pixels on the y axis, while the
            // message text inside it is always centered.
            toast.SetGravity(gravity, 0, 20);

            var txtView = (TextView)toast.View.FindViewById(Android.Resource.Id.Message);
            txtView.Gravity = Android.Views.GravityFlags.Center;

            toast.Show();
        }

        public static void ShowAsToast(this string text, Context context, ToastLength toastLength)
        {
            text.ShowAsToast(context, toastLength, Android.Views.GravityFlags.Center);
        }

        public static void ShowAsToast(this string text, Context context, Android.Views.GravityFlags gravity)
        {
            text.ShowAsToast(context, ToastLength.Short, gravity);
        }

        public static int GetCurrentSystemVolume(this Context context)
        {
            var audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
            var maxVol = audioManager.GetStreamMaxVolume(Stream.Music);
            var vol = audioManager.GetStreamVolume(Stream.Music);
            // Casting to double avoids integer division, which would give 0 for anything below
            // max; e.g. vol 7 of max 15 gives 46.67, truncated to 46.
            return (int)(vol / (double)maxVol * 100);
        }

        public static bool IsSystemVolumeMuted(this Context context)
        {
            var audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
            return audioManager.GetStreamVolume(Stream.Music) == 0;
        }

        public static bool IsSystemInDnDMode(this Context context)
        {
            // CurrentInterruptionFilter needs API 23, so older devices always report not in DnD.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Marshmallow)
            {
                /*
                 * return true if in do not disturb mode
                 */
                var mNotificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
                var mode = mNotificationManager.CurrentInterruptionFilter;

                switch (mode)
                {
                    // Priority, Alarms and None count as DnD; All and Unknown fall through to
                    // false.
                    case Android.App.InterruptionFilter.Priority:
                    case Android.App.InterruptionFilter.Alarms:
                    case Android.App.InterruptionFilter.None:
                        return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Free version ignores isSoundEnabled and uses the fallback volume when muted or in DnD.
        /// Paid version returns 0 when sound is disabled, muted or in DnD, otherwise usersVolume.
        /// </summary>
        public static int CalculateVolume(this Context context, bool isFreeVersion, bool isSoundEnabled, int usersVolume, int volumeWhenSystemSoundIsMuted)
        {
            int volume = 0;

            //Free version can only play song with sound but with mute when system mute and in dnd mode
            if (isFreeVersion)
            {
                volume = (context.IsSystemVolumeMuted() || context.IsSystemInDnDMode() ? volumeWhenSystemSoundIsMuted :  usersVolume);
            }
            else // Paid version can choose
            {
                if (isSoundEnabled) 
                    volume = (context.IsSystemVolumeMuted() || context.IsSystemInDnDMode()) ? 0 : usersVolume; // song can be muted
            }

            return volume;
        }
    }
}
