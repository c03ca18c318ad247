/*
 * Implements IAlarmManager over the platform AlarmManager fetched once in the constructor.
 * SetExact forwards to SetExactAndAllowWhileIdle, so alarms fire at the exact time even in Doze
 * idle mode.
 */
using Android.App;
using Android.Content;

namespace WearBeeping.Common
{
    /// <summary>
    /// Standard Alarm manager
    /// </summary>
    public class MyAlarmManager : IAlarmManager 
    {
        private readonly AlarmManager alarmManager;

        public MyAlarmManager(Context context)
        {
            alarmManager = (AlarmManager) context.GetSystemService(Context.AlarmService);
        }

        public void Cancel(PendingIntent pendingIntent)
        {
            // Removes any alarm whose intent matches this PendingIntent.
            alarmManager.Cancel(pendingIntent);
        }
    
        public void SetExact(AlarmType alarmType, long triggerAtMilliseconds, PendingIntent pendingIntent)
        {
            // This variant requires API level 23.
            alarmManager.SetExactAndAllowWhileIdle(alarmType, triggerAtMilliseconds, pendingIntent);
        }
    }
}
