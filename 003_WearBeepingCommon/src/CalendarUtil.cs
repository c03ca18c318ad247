/*
 * Computes the next Java calendar time at which something may fire, given a daily sleeping window
 * [startSleepingHour, endSleepingHour) that may wrap past midnight and optional enabled weekdays.
 * Every result starts from InitCalendarWith0Seconds, IsHourOutOfSleepingHours decides which hours
 * are awake, GetNextAwakeHourWithoutMinutes finds the next awake whole hour, and day filtering
 * then jumps to endSleepingHour on the next enabled day.
 */
using System;
using System.Linq;
using Java.Util;

namespace WearBeeping.Common
{
    public class CalendarUtil
    {
        private readonly int startSleepingHour;
        private readonly int endSleepingHour;

        public CalendarUtil(int startSleepingHour, int endSleepingHour)
        {
            this.startSleepingHour = startSleepingHour;
            this.endSleepingHour = endSleepingHour;
        }

        public Calendar GetClosestAwakeHourIncludingNow(DateTime now, int[] enabledDays = null)
        {
            // When the current hour is already awake, now itself (seconds cleared) is returned
            // without checking enabledDays.
            if (IsHourOutOfSleepingHours(now.Hour))
                return InitCalendarWith0Seconds(now);

            return GetClosestAwakeHour(now, enabledDays);
        }

        public Calendar GetClosestAwakeHour(DateTime now, int[] enabledDays = null)
        {
            var calendar = GetNextAwakeHourWithoutMinutes(now);

            // enabledDays holds Java DAY_OF_WEEK values (Sunday = 1 … Saturday = 7); null or empty
            // means every day is allowed.
            if (enabledDays != null && enabledDays.Length != 0 && !enabledDays.Contains(calendar.Get(CalendarField.DayOfWeek)))
            {
                calendar = GetNextEnabledDayOfWeek(now, enabledDays);
                calendar.Set(CalendarField.Minute, 0);
                calendar.Set(CalendarField.HourOfDay, endSleepingHour);
            }

            return calendar;
        }

        private Calendar GetNextEnabledDayOfWeek(DateTime now, int[] enabledDays)
        {
            var calendar = InitCalendarWith0Seconds(now);

            // Starts from tomorrow and tries at most seven days; if none match, the loop ends
            // seven days ahead.
            for (int i = 1; i <= 7; i++)
            {
                calendar.Add(CalendarField.DayOfYear, 1);
                if (enabledDays.Contains(calendar.Get(CalendarField.DayOfWeek)))
                    break;
            }

            return calendar;
        }

        private Calendar GetNextAwakeHourWithoutMinutes(DateTime now)
        {
            var calendar = InitCalendarWith0Seconds(now);
            calendar.Set(CalendarField.Minute, 0);


            // Hour 24 is passed straight to Set, and the lenient GregorianCalendar rolls it into
            // 00 of the next day.
            if (IsHourOutOfSleepingHours(now.Hour + 1))
                calendar.Set(CalendarField.HourOfDay, now.Hour + 1);
            else
            {
                if (startSleepingHour < endSleepingHour)
                {
                    // Non-wrapping window, e.g. 1–7 at 03:xx: the diff is 4, so the result is
                    // 07:00 the same day.
                    var hourDiff = endSleepingHour - now.Hour;
                    calendar.Set(CalendarField.HourOfDay, now.Hour + hourDiff);
                }
                else
                {
                    // 17 > 02
                    // is 03
                    // toDay: 24 - 03 + 02 = 23
                    // is 00
                    // toDay = 02 - 00 = 02
                    var hourDiff = 0;
                    // Wrapping window, e.g. 22–7 at 23:xx: the diff is 24 − 23 + 7 = 8, and hour
                    // 31 rolls over to 07:00 tomorrow; at 02:xx the diff is 5.
                    if (now.Hour > endSleepingHour)
                        hourDiff = 24 - now.Hour + endSleepingHour;
                    else
                        hourDiff = endSleepingHour - now.Hour;

                    calendar.Set(CalendarField.HourOfDay, now.Hour + hourDiff);
                }

            }

            return calendar;
        }

        private Calendar InitCalendarWith0Seconds(DateTime now)
        {
            var calendar = new GregorianCalendar();
            // Java months are zero-based, hence Month − 1; the DateTime fields are copied as they
            // are into the calendar's default time zone.
            calendar.Set(now.Year, now.Month - 1, now.Day, now.Hour, now.Minute, 0);
            calendar.Set(CalendarField.Millisecond, 0);

            return calendar;
        }

        private bool IsHourOutOfSleepingHours(int hourToCheck)
        {
            // When start is not below end, the window wraps midnight, so awake hours are only
            // those from end up to start.
            if (startSleepingHour < endSleepingHour)
                return hourToCheck < startSleepingHour || hourToCheck >= endSleepingHour;
            
            return hourToCheck >= endSleepingHour && hourToCheck < startSleepingHour;
        }

        public Calendar GetNextAwakeNMinutesOfAnHour(DateTime now, int nMinutes, int[] enabledDays = null)
        {
            var calendar = InitCalendarWith0Seconds(now);
            if (nMinutes == 0)
                return calendar;

            if (enabledDays != null && enabledDays.Length != 0 && !enabledDays.Contains(calendar.Get(CalendarField.DayOfWeek)))
            {
                calendar = GetClosestAwakeHour(now, enabledDays);
                calendar.Set(CalendarField.Minute, nMinutes);
            }
            else
            {
                // Rounds up to the next multiple of nMinutes: 10:37 with 15 gives 30 + 15 = 45.
                var nextMinutes = (now.Minute / nMinutes) * nMinutes + nMinutes;

                // At 60 or more, or in a sleeping hour, the slot moves to minute nMinutes of the
                // closest awake hour, e.g. 10:50 with 15 gives 11:15.
                if (nextMinutes >= 60 || !IsHourOutOfSleepingHours(now.Hour))
                {
                    calendar = GetClosestAwakeHour(now, enabledDays);
                    calendar.Set(CalendarField.Minute, nMinutes);
                }
                else
                    calendar.Set(CalendarField.Minute, nextMinutes);
            }


            return calendar;
        }
    }
}
