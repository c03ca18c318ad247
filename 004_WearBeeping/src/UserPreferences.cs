/*
 * Holds the app's user settings in memory and maps them to a private SharedPreferences file. The
 * constructor that takes a Context loads every value at once, and Dispose writes every value back,
 * so wrapping an instance in a using block gives a read, change, save cycle. The parameterless
 * constructor loads nothing and keeps no context. Dates and the wake-day list are kept as strings
 * and parsed again on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Views;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    public class UserPreferences : IDisposable
    {
        /// <summary>
        /// These keys are the stored identities of the settings. Renaming one makes Load find
        /// nothing and return that setting's default. IsCustomIntervalEnabled is stored under
        /// CustomPeriodSoundEnabledKey, which is a different key from
        /// IsCustomPeriodSoundEnabledKey.
        /// </summary>
        private const string CurrentVolumeSettingsKey = "CurrentVolume_SettingKey";
        private const string StartSleepTimeSettingKey = "StartSleepTime_SettingKey";
        private const string EndSleepTimeSettingKey = "EndSleepTime_SettingKey";
        private const string VibrationEnabledKey = "VibrationEnabled_SettingKey";
        private const string CustomPeriodSoundEnabledKey = "CustomPeriodSoundEnabled_SettingKey";
        private const string HourlySoundKey = "HourlySound_SettingKey";
        private const string SoundEnabledKey = "SoundEnabled_SettingKey";
        private const string LaunchTimeKey = "LaunchTime_SettingKey";
        private const string IsRunKey = "IsRunning_SettingKey";
        private const string HourlyVibrationModeKey = "HourlyVibrationMode_SettingKey";
        private const string IsFeedbackSentKey = "IsFeedbackSent_SettingKey";
        private const string LastFeedbackNotificationDateKey = "LastFeedbackNotificationDateKey_SettingKey";
        private const string IsFreeVersionKey = "IsFreeVersionKey_SettingKey";
        private const string WhatsNewVersionKey = "WhatsNewVersion_SettingsKey";
        private const string CustomIntervalValueKey = "CustomInterval_SettingsKey";
        private const string IsCustomPeriodVibrationEnabledKey = "IsCustomPeriodVibrationEnabled_SettingsKey";
        private const string IsCustomPeriodSoundEnabledKey = "IsCustomPeriodSoundEnabled_SettingsKey";
        private const string WakeDaysKey = "WakeDaysKey_SettingsKey";
        private const string DnDModeKey = "DnDModeKey_SettingsKey";
        private const string SettingsFileName = "com.steps.wearbeeping";

        public int Volume { get; set; }
        public int SelectedSoundIndex { get; set; }
        public DateTime StartSleep { get; set; }
        public DateTime EndSleep { get; set; }
        public bool IsVibrationEnabled { get; set; }
        /// <summary>
        /// This default of true only matters for instances built without a context; Load overwrites
        /// it.
        /// </summary>
        public bool IsCustomIntervalEnabled { get; set; } = true;
        public bool IsSoundEnabled { get; set; }
        public string WhatsNewVersion { get; set; }
        public DnDMode DnDMode { get; set; }

        public Dictionary<string, string> ValuesForAnalytics
        {
            get
            {
                // A new dictionary is built on every get, so it is a snapshot of the current
                // values.
                return new Dictionary<string, string>
                {
                    { "Volume", Volume.ToString() },
                    { "SelectedSoundIndex", SelectedSoundIndex.ToString() },
                    { "IsVibrationEnabled", IsVibrationEnabled.ToString() },
                    { "IsCustomIntervalEnabled", IsCustomIntervalEnabled.ToString() },
                    { "CustomIntervalValue", CustomIntervalValue.ToString() },
                    { "VibrationMode", HourlyVibrationMode.ToString() }
                };
            }
        }

        public DateTime LaunchTime { get; set; }
        public bool IsRunning { get; set; }
        public VibrationModeEnum HourlyVibrationMode { get; set; }
        public bool IsFeedbackSent { get; set; }
        public DateTime? LastFeedbackNotificationDate { get; set; }
        public bool IsFreeVersion { get; set; }
        public int CustomIntervalValue { get; set; }
        public bool IsCustomPeriodVibrationEnabled { get; set; }
        public bool IsCustomPeriodSoundEnabled { get; set; }
        public List<int> WakeDays { get; set; } = new List<int>();

        /// <summary>
        /// Every property is written through one editor, and Commit saves them together. A using
        /// block disposes the editor and preferences even if a write throws.
        /// </summary>
        public void Store(Context ctx)
        {
            using (ISharedPreferences prefs = ctx.GetSharedPreferences(SettingsFileName, FileCreationMode.Private))
            using (ISharedPreferencesEditor edit = prefs.Edit())
            {
                edit.PutInt(CurrentVolumeSettingsKey, Volume);
                edit.PutInt(HourlySoundKey, SelectedSoundIndex);
                edit.PutInt(HourlyVibrationModeKey, (int) HourlyVibrationMode);
                edit.PutInt(CustomIntervalValueKey, CustomIntervalValue);
                // Dates are saved with ToString in the current culture. DateTime.Parse in Load
                // reads them back, so the round trip depends on that culture staying the same.
                edit.PutString(StartSleepTimeSettingKey, StartSleep.ToString());
                edit.PutString(EndSleepTimeSettingKey, EndSleep.ToString());
                // The list is saved as comma-separated text, so [1, 7] becomes "1,7" and an empty
                // list becomes "".
                edit.PutString(WakeDaysKey, string.Join(",", WakeDays));
                edit.PutBoolean(VibrationEnabledKey, IsVibrationEnabled);
                edit.PutBoolean(CustomPeriodSoundEnabledKey, IsCustomIntervalEnabled);
                edit.PutBoolean(SoundEnabledKey, IsSoundEnabled);
                edit.PutBoolean(IsRunKey, IsRunning);
                edit.PutString(LaunchTimeKey, LaunchTime.ToString());
                edit.PutBoolean(IsFeedbackSentKey, IsFeedbackSent);
                edit.PutBoolean(IsCustomPeriodVibrationEnabledKey, IsCustomPeriodVibrationEnabled);
                edit.PutBoolean(IsCustomPeriodSoundEnabledKey, IsCustomPeriodSoundEnabled);
                edit.PutInt(DnDModeKey, (int) DnDMode);
                // A null date is saved as an empty string, which Load turns back into null.
                edit.PutString(LastFeedbackNotificationDateKey,
                    LastFeedbackNotificationDate == null ? string.Empty : LastFeedbackNotificationDate.ToString());
                edit.PutString(WhatsNewVersionKey, WhatsNewVersion);
                edit.PutBoolean(IsFreeVersionKey, IsFreeVersion);
                edit.Commit();
            }
        }

        public void Load(Context ctx)
        {
            // The defaults are built from today's date: sleep starts at 21:00 and wake is at
            // 07:00.
            DateTime dt = DateTime.Now;
            DateTime defStart = new DateTime(dt.Year, dt.Month, dt.Day, 21, 0, 0);
            DateTime defEnd = new DateTime(dt.Year, dt.Month, dt.Day, 7, 0, 0);

            using (ISharedPreferences prefs = ctx.GetSharedPreferences(SettingsFileName, FileCreationMode.Private))
            {
                Volume = prefs.GetInt(CurrentVolumeSettingsKey, 60);
                CustomIntervalValue = prefs.GetInt(CustomIntervalValueKey, 30);
                StartSleep = DateTime.Parse(prefs.GetString(StartSleepTimeSettingKey, defStart.ToString()));
                EndSleep = DateTime.Parse(prefs.GetString(EndSleepTimeSettingKey, defEnd.ToString()));
                IsVibrationEnabled = prefs.GetBoolean(VibrationEnabledKey, true);
                IsCustomIntervalEnabled = prefs.GetBoolean(CustomPeriodSoundEnabledKey, true);
                SelectedSoundIndex = prefs.GetInt(HourlySoundKey, 1);
                // If vibration is off, sound is forced on even when stored as false, so at least
                // one of sound or vibration stays on after loading.
                IsSoundEnabled = prefs.GetBoolean(SoundEnabledKey, true) || !IsVibrationEnabled;

                // With no stored launch time, the current time is used. It is kept only after a
                // later Store, for example through Dispose.
                LaunchTime = DateTime.Parse(prefs.GetString(LaunchTimeKey, dt.ToString()));
                IsRunning = prefs.GetBoolean(IsRunKey, false);
                HourlyVibrationMode = (VibrationModeEnum) prefs.GetInt(HourlyVibrationModeKey, 0);
                IsCustomPeriodVibrationEnabled = prefs.GetBoolean(IsCustomPeriodVibrationEnabledKey, true);
                IsCustomPeriodSoundEnabled = prefs.GetBoolean(IsCustomPeriodSoundEnabledKey, true);

                WakeDays = TransformToWakeDays(prefs.GetString(WakeDaysKey, ""));
                DnDMode = (DnDMode) prefs.GetInt(DnDModeKey, 0);

                // A missing key defaults to now, not null. Only an explicitly stored empty string
                // yields null.
                string strLastFeedbackDate = prefs.GetString(LastFeedbackNotificationDateKey, DateTime.Now.ToString());
                LastFeedbackNotificationDate =
                    !String.IsNullOrEmpty(strLastFeedbackDate) ? DateTime.Parse(strLastFeedbackDate) : (DateTime?)null;
                IsFeedbackSent = prefs.GetBoolean(IsFeedbackSentKey, false);

                // An install with no stored flag counts as the free version.
                IsFreeVersion = prefs.GetBoolean(IsFreeVersionKey, true);
                WhatsNewVersion = prefs.GetString(WhatsNewVersionKey, string.Empty);
            }
        }

        private List<int> TransformToWakeDays(string wakeDaysStr)
        {
            // Empty entries are dropped, so "" gives an empty list and "1,,7" gives [1, 7]. A
            // non-numeric entry makes int.Parse throw a FormatException.
            return wakeDaysStr.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(val => int.Parse(val)).ToList<int>();
        }

        public UserPreferences()
        {
        }

        public UserPreferences(Context context)
        {
            this.context = context;
            // The context is kept so that Dispose can save to the same file.
            Load(context);
        }

        private readonly Context context;

        public void Dispose()
        {
            // Disposing always saves every property, whether or not any was changed.
            Store(context);
        }
    }
}
