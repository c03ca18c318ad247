/*
 * Abstraction over scheduling and cancelling a PendingIntent alarm, implemented by MyAlarmManager.
 */
using Android.App;

namespace WearBeeping.Common
{
    public interface IAlarmManager
    {
        void Cancel(PendingIntent hourlyPendingIntent);
        void SetExact(AlarmType rtcWakeup, long calendarTimeInMillis, PendingIntent pendingIntent);
    }
}
