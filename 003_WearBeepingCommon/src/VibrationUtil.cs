/*
 * Builds Android vibrator timing arrays, alternating off and on durations in milliseconds and
 * starting with an initial delay, to express an hour by touch.
 */
using System.Collections.Generic;
using System.Linq;

namespace WearBeeping.Common
{
    public class VibrationUtil
    {
        private static long _pause = 50;
        public static long LongPause = 700;
        public static long ShortPause = 500;
        public static long[] SingleBeep = new[] { 900L };
        public static long[] DoubleBeep = new[] { 150L, _pause, 150L };
        public static long[] NotificationBeep = new[] {0L, 400L};
        public static long[] HalfHourPattern = new[] {0L,100L, 550L, 50L, 80L, 50L, 0L };

        public static long[] GetVibrationPatternForHour(int hour24)
        {
            // Hours map to 1–12, so 0 and 12 both become 12.
            var hourFormart12 = hour24 % 12;
            if (hourFormart12 == 0)
                hourFormart12 = 12;

            var result = new List<long>();
            result.Add(0);

            // Each three hours becomes one 900 ms buzz plus a 700 ms gap, and the remainder
            // becomes double buzzes plus 500 ms gaps, e.g. 14 → 2 gives
            // [0,150,50,150,500,150,50,150,500].
            var countSingleBeep = hourFormart12/3;
            var countDoubleBeep = hourFormart12%3;

            for (var i = 0; i < countSingleBeep; i++)
            {
                result.AddRange(SingleBeep);
                result.Add(LongPause);
            }

            for (var i = 0; i < countDoubleBeep; i++)
            {
                result.AddRange(DoubleBeep);
                result.Add(ShortPause);
            }

            return result.ToArray();
        }


        public static long[] GetVibrationPatternForHour(int hour24, VibrationModeEnum mode)
        {
            var result = new List<long>();
            result.Add(0L);

            // Single and Double give one beep regardless of hour24; Pattern and any other value
            // fall back to the full hour encoding.
            switch (mode)
            {
                case VibrationModeEnum.Single:
                    result.AddRange(SingleBeep);
                    break;
                case VibrationModeEnum.Double:
                    result.AddRange(DoubleBeep);
                    break;
                default:
                    return GetVibrationPatternForHour(hour24);
            }

            return result.ToArray();
        }
    }

    public enum VibrationModeEnum
    {
        Pattern = 0,
        Single,
        Double
    }
}
