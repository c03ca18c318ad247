/*
 * Function signatures through which the common code obtains alarm, audio and notification
 * managers, sounds by resource id, and the current time, instead of creating them itself.
 */
using System;
using Android.Content;

namespace WearBeeping.Common
{
    public delegate IAlarmManager GetAlarmServiceDelegate(Context context);
    public delegate IAudioManager GetAudioManagerDelegate(Context context);
    public delegate INotificationManager GetNotificationManagerDelegate(Context context);
    public delegate ISound GetSoundByResourceDelegate(Context context, int resourceId);
    public delegate DateTime GetCurrentTimeDelegate();
}
