/*
 * Reacts to a broadcast that follows a clock change or a boot by stopping the scheduled chimes and
 * then deciding whether to start them again. The strategy it gets from the injected factory
 * measures how far the clock moved, and the user's settings decide the rest. Settings are read at
 * the start and written back when the using block disposes them.
 */
using System;

using Android.App;
using Android.Content;
using Android.Media;
using WearBeeping.Common;
using WearBeeping.Receiver;

namespace WearBeeping.Impl.Receiver
{
    public class AndroidTimeChangeCommand : IPlaySoundReceiverCommand
    {
        private readonly ScheduleService scheduleService;
        private CreateTimeChangeCalculationStrategyDelegate createTimeChangeCalculationStrategy;

        public AndroidTimeChangeCommand(GetCurrentTimeDelegate getCurrentTime,
            GetAlarmServiceDelegate getAlarmService, CreateTimeChangeCalculationStrategyDelegate createTimeChangeCalculationStrategy)
        {
            scheduleService = new ScheduleService(getCurrentTime, getAlarmService);
            this.createTimeChangeCalculationStrategy = createTimeChangeCalculationStrategy;
        }

        public void Execute(Context context, Intent intent)
        {
            using (UserPreferences userSettings = new UserPreferences(context))
            {
                if (!userSettings.IsRunning)
                {
                    return;
                }

                // Paid users always get their alarms restarted; free users get them back only
                // through the small-delta check below.
                bool restartAlarms = !userSettings.IsFreeVersion;

                ITimeChangeCalculationStrategy timeChangeCalculationStrategy = createTimeChangeCalculationStrategy.Invoke(context);

                // A boot never counts as a small change. For any other action, a delta whose
                // magnitude is under 60000 restarts the alarms, whether it is +59999 or -59999.
                if (intent.Action != Intent.ActionBootCompleted && Math.Abs(timeChangeCalculationStrategy.CalculateCurrentDelta()) < 60000)
                {
                    restartAlarms = true;
                }
                
                // Existing alarms are always cancelled first, so a restart replaces the old
                // schedule instead of adding to it.
                scheduleService.StopAlarms(context, userSettings);

                if (restartAlarms)
                {
                    // The strategy is told the app is running before alarms start again, so its
                    // next delta is measured from this point.
                    timeChangeCalculationStrategy.ApplicationRun();
                    scheduleService.StartAlarms(context, userSettings);
                }
                else
                {
                    Microsoft.Azure.Mobile.Analytics.Analytics.TrackEvent("Stopping service",
                        new System.Collections.Generic.Dictionary<string, string>
                        {
                            { "Intent", intent.Action }
                        });

                    // When the alarms stay stopped, the user is told later, at a time outside the
                    // sleep hours.
                    scheduleService.ScheduleFailNotificationToOusideOfSleepHours(context, userSettings);
                }
            }
        }
    }
}
