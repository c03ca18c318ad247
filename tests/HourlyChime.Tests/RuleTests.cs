/*
 * Checks the rules the chimes rest on, one unit at a time, on a fresh device: CalendarUtil's next
 * awake times, VolumeCalculationStrategy's volumes under each version, do-not-disturb and stream
 * state, Sound giving back the music volume, VibrationUtil's patterns, and ScheduleService
 * starting and stopping. Calendar results come back as Java calendars and are turned into local
 * DateTime values through At. They are then compared with DateTime arithmetic starting from
 * Friday.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Java.Util;
using StandIn;
using WearBeeping.Common;
using WearBeeping.Impl;
using WearBeeping.Impl.Receiver;
using Xunit;

namespace HourlyChime.Tests
{
    /// <summary>The rules that the chimes rest on.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Midnight at the start of a Friday. The weekday tests rely on this, since 2 in their day
        /// lists yields the following Monday.
        /// </summary>
        private static readonly DateTime Friday = new DateTime(2026, 12, 11);
        private static Context Ctx => Device.AppContext;

        public RuleTests()
        {
            Watch.Install();
        }

        /// <summary>
        /// Turns the calendar's milliseconds into the device's local time, so results compare as
        /// DateTime values.
        /// </summary>
        private static DateTime At(Calendar calendar) => Device.LocalTime(calendar.TimeInMillis);

        [Fact]
        public void NextAwakeHourWithSleepHoursAcrossMidnight()
        {
            // Sleep runs from 21 to 7. From 10:15 the next full hour, 11:00, is awake. From 20:15
            // the next hour, 21:00, is asleep, which gives 07:00 tomorrow. From 03:40 the answer
            // is 07:00 the same day. The IncludingNow form returns 10:15 itself.
            var calendar = new CalendarUtil(21, 7);
            Assert.Equal(Friday.AddHours(11), At(calendar.GetClosestAwakeHour(Friday.AddHours(10).AddMinutes(15))));
            Assert.Equal(Friday.AddDays(1).AddHours(7), At(calendar.GetClosestAwakeHour(Friday.AddHours(20).AddMinutes(15))));
            Assert.Equal(Friday.AddHours(7), At(calendar.GetClosestAwakeHour(Friday.AddHours(3).AddMinutes(40))));
            Assert.Equal(Friday.AddHours(10).AddMinutes(15), At(calendar.GetClosestAwakeHourIncludingNow(Friday.AddHours(10).AddMinutes(15))));
        }

        [Fact]
        public void NextAwakeHourWithSleepHoursWithinADay()
        {
            // Sleep from 1 to 6 lies within one day. From 00:30, 01:00 is asleep, so 06:00
            // follows. From 23:10, midnight is awake and is the answer.
            var calendar = new CalendarUtil(1, 6);
            Assert.Equal(Friday.AddHours(6), At(calendar.GetClosestAwakeHour(Friday.AddMinutes(30))));
            Assert.Equal(Friday.AddDays(1), At(calendar.GetClosestAwakeHour(Friday.AddHours(23).AddMinutes(10))));
        }

        [Fact]
        public void NextAwakeHourOnAnEnabledWeekDay()
        {
            // The day numbers follow java.util.Calendar, with 2 for Monday and 6 for Friday. With
            // only Monday, Friday 10:00 gives Monday 07:00. With Monday and Friday, it gives 11:00
            // the same day. With Friday alone and a start after 20:15, it gives the next Friday at
            // 07:00.
            var calendar = new CalendarUtil(21, 7);
            Assert.Equal(new DateTime(2026, 12, 14, 7, 0, 0), At(calendar.GetClosestAwakeHour(Friday.AddHours(10), new[] { 2 })));
            Assert.Equal(Friday.AddHours(11), At(calendar.GetClosestAwakeHour(Friday.AddHours(10), new[] { 2, 6 })));
            Assert.Equal(Friday.AddDays(7).AddHours(7), At(calendar.GetClosestAwakeHour(Friday.AddHours(20).AddMinutes(15), new[] { 6 })));
        }

        [Fact]
        public void NextMinuteOfTheInterval()
        {
            // The interval picks a minute within each hour. From 10:10, minute 15 gives 10:15.
            // From 10:50 it gives 11:15. From 20:50 with 30, 21:30 is asleep, so the answer is
            // 07:30 tomorrow.
            var calendar = new CalendarUtil(21, 7);
            Assert.Equal(Friday.AddHours(10).AddMinutes(15), At(calendar.GetNextAwakeNMinutesOfAnHour(Friday.AddHours(10).AddMinutes(10), 15)));
            Assert.Equal(Friday.AddHours(11).AddMinutes(15), At(calendar.GetNextAwakeNMinutesOfAnHour(Friday.AddHours(10).AddMinutes(50), 15)));
            Assert.Equal(Friday.AddDays(1).AddHours(7).AddMinutes(30), At(calendar.GetNextAwakeNMinutesOfAnHour(Friday.AddHours(20).AddMinutes(50), 30)));
        }

        [Fact]
        public void FreeVersionVolumeNeverGoesBelowItsMinimum()
        {
            // The strategy gets its notification and audio managers through factories, here the
            // app's own wrappers around the device context.
            var strategy = new VolumeCalculationStrategy(Ctx, c => new MyNotificationManager(c), c => new MyAudioManager(c));
            var audio = (AudioManager)Ctx.GetSystemService(Context.AudioService);

            // With true as the first flag, the expected result never drops below the minimum
            // passed in. 60 stays 60 and 10 rises to 20. The result is also 20 with the second
            // flag false, under the Alarms filter, and with the music stream at 0.
            Assert.Equal(60, strategy.Execute(true, true, 60, 20, DnDMode.None));
            Assert.Equal(20, strategy.Execute(true, true, 10, 20, DnDMode.None));
            Assert.Equal(20, strategy.Execute(true, false, 60, 20, DnDMode.None));
            Device.InterruptionFilter = InterruptionFilter.Alarms;
            Assert.Equal(20, strategy.Execute(true, true, 60, 20, DnDMode.None));
            Device.InterruptionFilter = InterruptionFilter.All;
            audio.SetStreamVolume(Stream.Music, 0, VolumeNotificationFlags.PlaySound);
            Assert.Equal(20, strategy.Execute(true, true, 60, 20, DnDMode.None));
        }

        [Fact]
        public void SoundPlayedAgainWhilePlayingGivesTheMusicStreamItsVolumeBack()
        {
            var audio = (AudioManager)Ctx.GetSystemService(Context.AudioService);
            // The music stream starts at 7. A second play at 52 comes while the play at 60 is
            // still running, and after 300 ms of device time the stream is expected back at 7.
            audio.SetStreamVolume(Stream.Music, 7, VolumeNotificationFlags.PlaySound);
            var sound = new Sound(Ctx, WearBeeping.Impl.Resource.Raw._1);

            sound.Play(60); // as the volume screen plays each new value
            sound.Play(52);
            Device.Wait(300);

            Assert.Equal(7, audio.GetStreamVolume(Stream.Music));
        }

        [Fact]
        public void PaidVolumeFollowsTheDoNotDisturbModeAndTheMutedStream()
        {
            var strategy = new VolumeCalculationStrategy(Ctx, c => new MyNotificationManager(c), c => new MyAudioManager(c));

            // With false as the first flag, the DnD mode counts only while the device filters
            // interruptions. Under the All filter, Silent still gives 60, or 0 with the second
            // flag false. Under Priority, All and OnlyChime give 60, and OnlyVibration and Silent
            // give 0.
            Assert.Equal(60, strategy.Execute(false, true, 60, 20, DnDMode.Silent));
            Assert.Equal(0, strategy.Execute(false, false, 60, 20, DnDMode.Silent));
            Device.InterruptionFilter = InterruptionFilter.Priority;
            Assert.Equal(60, strategy.Execute(false, true, 60, 20, DnDMode.All));
            Assert.Equal(60, strategy.Execute(false, true, 60, 20, DnDMode.OnlyChime));
            Assert.Equal(0, strategy.Execute(false, true, 60, 20, DnDMode.OnlyVibration));
            Assert.Equal(0, strategy.Execute(false, true, 60, 20, DnDMode.Silent));
            Device.InterruptionFilter = InterruptionFilter.All;
            ((AudioManager)Ctx.GetSystemService(Context.AudioService)).SetStreamVolume(Stream.Music, 0, VolumeNotificationFlags.PlaySound);
            // A muted music stream gives 0 even in All mode.
            Assert.Equal(0, strategy.Execute(false, true, 60, 20, DnDMode.All));
        }

        [Fact]
        public void VibrationPatternsOfTheHoursAndModes()
        {
            // In these expectations a 900 ms pulse counts three hours and a 150-50-150 pair counts
            // one. Hours 0 and 12 give four long pulses, 13 gives one pair, and 17 in Pattern mode
            // gives one long pulse and two pairs.
            Assert.Equal(new long[] { 0, 900, 700, 900, 700, 900, 700, 900, 700 }, VibrationUtil.GetVibrationPatternForHour(0));
            Assert.Equal(VibrationUtil.GetVibrationPatternForHour(0), VibrationUtil.GetVibrationPatternForHour(12));
            Assert.Equal(new long[] { 0, 150, 50, 150, 500 }, VibrationUtil.GetVibrationPatternForHour(13));
            Assert.Equal(new long[] { 0, 900, 700, 150, 50, 150, 500, 150, 50, 150, 500 }, VibrationUtil.GetVibrationPatternForHour(17, VibrationModeEnum.Pattern));
            // Single and Double keep only one long pulse or one pair, whatever the hour.
            Assert.Equal(new long[] { 0, 900 }, VibrationUtil.GetVibrationPatternForHour(17, VibrationModeEnum.Single));
            Assert.Equal(new long[] { 0, 150, 50, 150 }, VibrationUtil.GetVibrationPatternForHour(17, VibrationModeEnum.Double));
        }

        [Fact]
        public void ScheduleServiceStartsAndStopsBothAlarms()
        {
            var service = new ScheduleService();
            var prefs = new UserPreferences(Ctx);
            // NoCreate makes GetBroadcast return null when no matching pending intent exists, so
            // Scheduled tells whether the hourly alarm's intent is live without creating it.
            PendingIntent Scheduled() => PendingIntent.GetBroadcast(Ctx, ScheduleService.HourlyPendingIntentId, ScheduleService.CreateIntent(ScheduleService.HourIntentFilter), PendingIntentFlags.NoCreate);

            // On a fresh device, stopping is expected to leave nothing scheduled and IsRunning
            // false.
            service.StopAlarms(Ctx, prefs);
            Assert.Null(Scheduled());
            Assert.False(prefs.IsRunning);

            service.StartAlarms(Ctx, prefs);
            Assert.True(prefs.IsRunning);
            Assert.NotNull(Scheduled());
            // Starting sets two alarms, the hourly one and the interval one, and the stop that
            // follows clears both.
            Assert.Equal(2, Device.Alarms.Count);

            service.StopAlarms(Ctx, prefs);
            Assert.Null(Scheduled());
            Assert.Empty(Device.Alarms);
            Assert.False(prefs.IsRunning);
        }
    }
}
