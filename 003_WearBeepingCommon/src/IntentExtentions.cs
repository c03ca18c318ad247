/*
 * Typed get and set extension pairs that store alarm settings as Intent extras under fixed string
 * keys. Each getter supplies a default when the extra is absent, so a bare Intent yields free
 * version, sound, vibration and half-hour sound enabled, volume 0, sound index 1 and sleep hours
 * 21 to 7. The time is the one value kept as a string: it is written with DateTime.ToString and
 * read back with DateTime.Parse. IntentExtraKeys exposes the two sleep-hour key strings publicly
 * so other code can address the same extras.
 */
using System;
using Android.Content;
using Java.Util;

namespace WearBeeping.Common
{
    /// <summary>
    /// These values must stay equal to the private sleep-hour keys in IntentExtentions, or extras
    /// written through one are not found through the other.
    /// </summary>
    public class IntentExtraKeys
    {
        public IntentExtraKeys(){}
        public static string SleepStartHourKey = "sleepStartHour";
        public static string SleepEndHourKey = "sleepEndHour";
    }

    public static class IntentExtentions
    {
        #region Const

       

        /// <summary>
        /// Defaults used only when the sleep-hour extras are missing; the start (21) is later than
        /// the end (7).
        /// </summary>
        private static int DefaultSleepStartHour = 21;
        private static int DefaultSleepEndHour = 07;

        private static string SleepStartHourKey = "sleepStartHour";
        private static string SleepEndHourKey = "sleepEndHour";
        private static string VolumeKey = "volume";
        private static string VibrationEnabledKey = "vibrationEnabled";
        private static string HalfHourSoundEnabledKey = "halfhourSoundEnabled";
        private static string SelectedSoundIndexKey = "selectedSoundIndex";
        private static string SoundEnabledKey = "soundEnabled";
        private static string TimeKey = "TimeKey";
        private static string IsFreeVersionKey = "IsFreeVersion";
        private static string HourlyVibrationModeKey = "HourlyVibrationMode";

        #endregion

        public static void SetIsFreeVersion(this Intent intent, bool isFreeVersion)
        {
            intent.PutExtra(IsFreeVersionKey, isFreeVersion);
        }

        public static bool GetIsFreeVersion(this Intent intent)
        {
            // An intent without this extra is treated as the free version.
            return intent.GetBooleanExtra(IsFreeVersionKey, true);
        }

        public static void SetTime(this Intent intent, DateTime dateTime)
        {
            // ToString and DateTime.Parse both use the current culture, so setting and reading
            // must run under the same culture; the default format also drops milliseconds.
            intent.PutExtra(TimeKey, dateTime.ToString());
        }
        
        public static DateTime GetTime(this Intent intent)
        {
            // A missing extra gives null, and DateTime.Parse throws on null.
            return DateTime.Parse(intent.GetStringExtra(TimeKey));
        }
        
        public static void SetVolume(this Intent intent, int volume)
        {
            intent.PutExtra(VolumeKey, volume);
        }

        public static int GetVolume(this Intent intent)
        {
            return intent.GetIntExtra(VolumeKey, 0);
        }

        public static void SetVibrationMode(this Intent intent, VibrationModeEnum vibrationMode)
        {
            // Stored as the enum's int value; when the extra is missing, GetVibrationMode casts 0
            // back to VibrationModeEnum.
            intent.PutExtra(HourlyVibrationModeKey, (int)vibrationMode);
        }

        public static VibrationModeEnum GetVibrationMode(this Intent intent)
        {
            return (VibrationModeEnum)intent.GetIntExtra(HourlyVibrationModeKey, 0);
        }

        public static void SetVibrationEnabled(this Intent intent, bool vibrationEnabled)
        {
            intent.PutExtra(VibrationEnabledKey, vibrationEnabled);
        }

        public static bool GetVibrationEnabled(this Intent intent)
        {
            return intent.GetBooleanExtra(VibrationEnabledKey, true);
        }
        

        public static void SetHalfHourEnabled(this Intent intent, bool halfHourSoundEnabled)
        {
            intent.PutExtra(HalfHourSoundEnabledKey, halfHourSoundEnabled);
        }

        public static bool GetHalfHourEnabled(this Intent intent)
        {
            return intent.GetBooleanExtra(HalfHourSoundEnabledKey, true);
        }

        public static void SetSoundEnabled(this Intent intent, bool isSoundEnabled)
        {
            intent.PutExtra(SoundEnabledKey, isSoundEnabled);
        }

        public static bool GetSoundEnabled(this Intent intent)
        {
            return intent.GetBooleanExtra(SoundEnabledKey, true);
        }

        public static void SetSelectedSoundIndex(this Intent intent, int selectedSoundIndex)
        {
            intent.PutExtra(SelectedSoundIndexKey, selectedSoundIndex);
        }

        public static int GetSelectedSoundIndex(this Intent intent)
        {
            // The default is index 1, not 0.
            return intent.GetIntExtra(SelectedSoundIndexKey, 1);
        }

        public static void SetStartSleepHour(this Intent intent, int hour)
        {
            intent.PutExtra(SleepStartHourKey, hour);
        }

        public static void SetStartSleepHour(this Intent intent, string hour)
        {
            // int.Parse throws on null or non-numeric text; "22" stores 22.
            intent.SetStartSleepHour(int.Parse(hour));
        }
        
        public static void SetEndSleepHour(this Intent intent, int hour)
        {
            intent.PutExtra(SleepEndHourKey, hour);
        }

        public static void SetEndSleepHour(this Intent intent, string hour)
        {
            intent.SetEndSleepHour(int.Parse(hour));
        }

        public static int GetStartSleepHour(this Intent intent)
        {
            return intent.GetIntExtra(SleepStartHourKey, DefaultSleepStartHour);
        }

        public static int GetEndSleepHour(this Intent intent)
        {
            return intent.GetIntExtra(SleepEndHourKey, DefaultSleepEndHour);
        }
        
    }
}
