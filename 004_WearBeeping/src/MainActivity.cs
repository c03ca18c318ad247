/*
 * Runs the main screen of a watch app that chimes on a schedule. OnCreate starts analytics and
 * crash reporting, loads the user preferences and schedules the alarms. It then builds a
 * flower-style menu with exit, enabled-time, volume, settings and help entries, plus a pro-version
 * entry in the free build. Each menu handler opens a sub-activity with its own request code.
 * OnActivityResult uses that code to apply the result, store the preferences and redraw the menu.
 * In the free build, LoadUserPreferences overwrites several stored settings with fixed values each
 * time it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Azure.Mobile;
using Microsoft.Azure.Mobile.Analytics;
using Microsoft.Azure.Mobile.Crashes;
using Steps.Controls;
using WearBeeping.Common;
using WearBeeping.Impl.Receiver;
using Resource = WearBeeping.Impl.Resource;

namespace WearBeeping.Impl
{
    [Activity]
    public class MainActivity : BaseActivity
    {
        /// <summary>
        /// These request codes route results in OnActivityResult. They only need to differ from one
        /// another.
        /// </summary>
        private const int ENABLED_TIME_SELECT_REQUEST = 2;

        private const int VOLUME_SELECT_REQUEST = 3;

        private const int SETTINGS_MENU_REQUEST = 6;

        /// <summary>
        /// Nothing in this class assigns this after initialization. So the free-version branches
        /// always run, and UninstallFreeVersion never does anything.
        /// </summary>
        private bool isFreeVersion = true;

        /// <summary>
        /// Lowest volume the free version allows. LoadUserPreferences raises the stored volume to
        /// it, and it is passed to the range picker as min_volume.
        /// </summary>
        private int minVolumeForFreeVersion = 50;

        /// <summary>
        /// One preferences object that is loaded from storage and stored back many times. The
        /// reference never changes, but its contents are reloaded on resume and after some results.
        /// </summary>
        private readonly UserPreferences userPreferences = new UserPreferences();

        private FlowerMenuControl menuControl;

        private Menu menu;

        /// <summary>
        /// Set to the clicked item by the volume and enabled-time handlers. OnActivityResult reads
        /// it so it can update that item's label.
        /// </summary>
        private MenuItem currentlyEditingItem;

        private ScheduleService scheduleService;

        protected override string HelpFilePrefix
        {
            get
            {
                return "main_menu_help";
            }
        }

        protected override int HelpFilesCount
        {
            get
            {
                return 3;
            }
        }

        #region Labels

        #region Volume

        private string VolumeLabel
        {
            get
            {
                // Produces the localized label and the current volume, e.g. volume 70 gives
                // "<label>: 70".
                var labelPattern = "{0}: {1}";
                var volumeLabel = Resources.GetString(Resource.String.volume_label);
                return string.Format(labelPattern, volumeLabel, userPreferences.Volume);
            }
        }

        #endregion Volume

        #region Enabled Time

        private string EnabledTimeLabel
        {
            get
            {
                // The window is shown from EndSleep to StartSleep, because the chime is enabled
                // while the user is awake. HH prints a two-digit hour, so a wake hour of 7 and a
                // sleep hour of 22 read "07 - 22".
                var timePattern = "{0}: {1:HH} - {2:HH}";
                var wakeTimeLabel = Resources.GetString(Resource.String.enabled_time_label);
                return string.Format(timePattern, wakeTimeLabel, userPreferences.EndSleep, userPreferences.StartSleep);
            }
        }

        private string EnabledTimeDaysLabel
        {
            get
            {
                return string.Format("{0}", GetWakeDaysStr(userPreferences.WakeDays));
            }
        }

        /// <summary>
        /// An empty list stands for every day and shows the all-days text. Otherwise the days are
        /// sorted, named and joined. For example, [6, 2] becomes "Mon, Fri".
        /// </summary>
        private string GetWakeDaysStr(List<int> wakeDays)
        {
            if (wakeDays.Count == 0)
            {
                return GetString(Resource.String.all_days_selected_secondary_label);
            }
            var daysNames = wakeDays.OrderBy(day => day).Select(GetDayNameByNumber);
            return string.Join(", ", daysNames.ToList());
        }

        /// <summary>
        /// Numbers 1 to 6 map to Sun through Fri. Every other value, including 7 and 0, falls to
        /// the default and yields "Sat".
        /// </summary>
        private string GetDayNameByNumber(int dayNumber)
        {
            switch (dayNumber)
            {
                case 1:
                    return "Sun";
                case 2:
                    return "Mon";
                case 3:
                    return "Tue";
                case 4:
                    return "Wed";
                case 5:
                    return "Thu";
                case 6:
                    return "Fri";
                default:
                    return "Sat";
            }
        }

        public string EnabledTimeChangedNotificationText
        {
            get
            {
                return Resources.GetString(Resource.String.enabled_time_changed_notification_text);
            }
        }

        #endregion Enabled Time

        #region Settings, Help and Pro

        private string ProVersionLabel
        {
            get
            {
                return Resources.GetString(Resource.String.pro_version_label);
            }
        }

        private string SettingsLabel
        {
            get
            {
                return Resources.GetString(Resource.String.settings_label);
            }
        }

        private string HelpLabel
        {
            get
            {
                return Resources.GetString(Resource.String.help_label);
            }
        }

        #endregion Settings, Help and Pro

        #endregion Labels

        #region Android Life Cycle

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Analytics and crash reporting start before anything else, so the TrackEvent call in
            // ScheduleAlarms below runs against a started service.
            MobileCenter.Start(GetString(Resource.String.analytics_key), typeof(Analytics), typeof(Crashes));
            
            base.OnCreate(savedInstanceState);
            scheduleService = new ScheduleService();
            UninstallFreeVersion();
            SetContentView(Resource.Layout.RoundMain);

            // Preferences are loaded, and in the free build normalized and stored, before
            // ScheduleAlarms. That way the alarms are started from the adjusted values.
            LoadUserPreferences();
            ScheduleAlarms();

            // This blocks until all icons are loaded, because the menu builder below needs them.
            var icons = Icons.Instance(this);

            // Labels are computed once here from the current preferences. Later changes reach the
            // items only through currentlyEditingItem in OnActivityResult.
            var menuBuilder = new MenuBuilder()
                .ActionButton.WithIcons(icons.ExitIcon)
                    .OnClick(MainMenu_OnExitClick)
                .And()
                .MenuItem.WithIcons(icons.EnabledTimeIcon)
                    .WithLabel(EnabledTimeLabel)
                    .WithSecodaryLabel(EnabledTimeDaysLabel)
                    .OnClick(EnabledTimeOnClick)
                .And
                .MenuItem.WithIcons(icons.VolumeIcon, icons.VolumeDisabledIcon)
                    .OfRangeType(userPreferences.Volume)
                    .WithLabel(VolumeLabel)
                    .OnClick(MainMenu_OnVolumeClick)
                .And
                .MenuItem.WithIcons(icons.SettingsIcon, icons.SettingsDisabledIcon)
                    .WithLabel(SettingsLabel)
                    .OnClick(MainMenu_OnSettingsClick)
                .And
                .MenuItem.WithIcons(icons.HelpIcon)
                    .WithLabel(HelpLabel)
                    .OnClick(MainMenu_OnHelpClick)
                .And;
            // The pro-version entry is appended after help, and only in the free build.
            if (isFreeVersion)
            {
                menuBuilder.MenuItem.WithIcons(icons.ProVersion)
                    .WithLabel(ProVersionLabel)
                    .OnClick(ProVersionClick);
            }

            menu = menuBuilder.Build();

            // The control is found here, but the menu is not attached until OnResume, which runs
            // after OnCreate.
            menuControl = FindViewById<FlowerMenuControl>(Resource.Id.FlowerMenu);

            ShowWhatsNew();
        }

        /// <summary>
        /// Logs the click with the device locale's country. The null-conditional chain records null
        /// if any step is missing. It then opens the pro listing through a market URI.
        /// </summary>
        private void ProVersionClick(object sender, EventArgs e)
        {
            const string eventName = "Get Pro clicked";
            var values = new Dictionary<string, string>();
            values.Add("Country", ApplicationContext?.Resources?.Configuration?.Locale?.DisplayCountry);
            Analytics.TrackEvent(eventName, values);
            var intent = new Intent(Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse("market://details?id=com.evlaren.hourlychimepro"));
            StartActivity(intent);
        }

        /// <summary>
        /// LaunchTime is set to now before the time-change strategy runs. Preferences are stored
        /// both before and after StartAlarms, so the saved state holds the new LaunchTime and
        /// anything StartAlarms changes on the object it is passed. A short toast confirms that the
        /// service started.
        /// </summary>
        private void ScheduleAlarms()
        {
            userPreferences.LaunchTime = DateTime.Now;
            new TimeChangeCalculationStrategy(this).ApplicationRun();
            userPreferences.Store(this);
            scheduleService.StartAlarms(this, userPreferences);
            userPreferences.Store(this);
            var notificationText = Resources.GetString(Resource.String.menu_service_started);
            Analytics.TrackEvent("Service run", userPreferences.ValuesForAnalytics);
            notificationText.ShowAsToast(this, ToastLength.Short, GravityFlags.Center);
        }

        /// <summary>
        /// Runs only in the paid build. GetPackageInfo throws NameNotFoundException when the free
        /// package is not installed; that exception is swallowed and nothing is launched. If the
        /// package is found, an activity is started with the package name as an extra.
        /// </summary>
        private void UninstallFreeVersion()
        {
            if (!isFreeVersion)
            {
                try
                {
                    var packageName = "com.evlaren.hourlychime";
                    PackageManager.GetPackageInfo(packageName, PackageInfoFlags.MatchAll);
                    var intent = new Intent(this, typeof(UninstallFreeVersionActivity));
                    intent.PutExtra("packageName", packageName);
                    StartActivity(intent);
                }
                catch (PackageManager.NameNotFoundException) { /* ignore */ }
            }
        }

        /// <summary>
        /// Reloads the preferences, since a sub-activity or the service may have changed them. It
        /// then reattaches the menu and forces a redraw.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            LoadUserPreferences();
            menuControl.SetMenu(menu);
            menuControl.Invalidate();
        }

        /// <summary>
        /// Any difference between the installed version name and the stored WhatsNewVersion opens
        /// the what's-new screen, including when the stored value was never set. This method does
        /// not update WhatsNewVersion itself.
        /// </summary>
        private void ShowWhatsNew()
        {
            var curVersion = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            var prefVersion = userPreferences.WhatsNewVersion;
            if (prefVersion != curVersion)
            {
                var intent = new Intent(this, typeof(WhatsNewActivity));
                StartActivity(intent);
            }
        }

        /// <summary>
        /// After loading, the free build forces fixed values: sound 1, custom interval on at 30,
        /// vibration on with the pattern mode, all days and no do-not-disturb. It also raises a
        /// stored volume of 30 to 50, while leaving 80 unchanged. The result is stored at once, so
        /// the forced values persist.
        /// </summary>
        private void LoadUserPreferences()
        {
            userPreferences.Load(this);
            userPreferences.IsFreeVersion = isFreeVersion;
            if (isFreeVersion)
            {
                userPreferences.SelectedSoundIndex = 1;
                userPreferences.IsCustomIntervalEnabled = true;
                userPreferences.IsVibrationEnabled = true;
                userPreferences.HourlyVibrationMode = VibrationModeEnum.Pattern;
                userPreferences.CustomIntervalValue = 30;
                userPreferences.WakeDays = new List<int>();
                userPreferences.DnDMode = DnDMode.None;
                if (userPreferences.Volume < minVolumeForFreeVersion)
                {
                    userPreferences.Volume = minVolumeForFreeVersion;
                }
            }
            userPreferences.Store(this);
        }

        #endregion

        #region Menu Item Handlers

        private void MainMenu_OnExitClick(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Help uses the fixed prefix "help" and last image index 4, not the HelpFilePrefix
        /// property.
        /// </summary>
        private void MainMenu_OnHelpClick(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof (HelpDialogActivity));
            intent.PutExtra("help_file_prefix", "help");
            intent.PutExtra("last_image_index", 4);
            StartActivity(intent);
        }

        /// <summary>
        /// The settings screen gets the free-version flag. An OK result makes OnActivityResult
        /// reload and renormalize the preferences.
        /// </summary>
        private void MainMenu_OnSettingsClick(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(SettingsMenuActivity));
            intent.SetIsFreeVersion(isFreeVersion);
            StartActivityForResult(intent, SETTINGS_MENU_REQUEST);
        }

        /// <summary>
        /// The picker gets the current volume and sound. Its minimum is 50 in the free build and 0
        /// otherwise, so a lower choice is clamped there as well.
        /// </summary>
        private void MainMenu_OnVolumeClick(object sender, EventArgs e)
        {
            currentlyEditingItem = (MenuItem)sender;
            var intent = new Intent(this, typeof(RangePickerActivity));
            intent.SetVolume(userPreferences.Volume);
            intent.SetSelectedSoundIndex(userPreferences.SelectedSoundIndex);

            var minVolumeValue = isFreeVersion ? minVolumeForFreeVersion : 0;
            intent.PutExtra("min_volume", minVolumeValue);
            StartActivityForResult(intent, VOLUME_SELECT_REQUEST);
        }

        private void EnabledTimeOnClick(object sender, EventArgs e)
        {
            currentlyEditingItem = (MenuItem)sender;
            var intent = new Intent(this, typeof(WorkingDateAndTimeActivity));
            intent.SetIsFreeVersion(isFreeVersion);
            StartActivityForResult(intent, ENABLED_TIME_SELECT_REQUEST);
        }

        #endregion

        /// <summary>
        /// Any non-OK result returns at once, so nothing is reloaded, stored or redrawn. Each OK
        /// result updates the preferences for its request, then falls through to the shared store
        /// and redraw below.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (resultCode != Result.Ok)
            {
                return;
            }

            switch (requestCode)
            {
                case ENABLED_TIME_SELECT_REQUEST:
                    // Enabled-time results are read back from storage, not from data. The alarms
                    // are then stopped and started again so the new window and days take effect.
                    userPreferences.Load(this);
                    currentlyEditingItem.Label = EnabledTimeLabel;
                    currentlyEditingItem.SecondaryLabel = EnabledTimeDaysLabel;
                    EnabledTimeChangedNotificationText.ShowAsToast(this, ToastLength.Short, GravityFlags.Center);
                    scheduleService.StopAlarms(this, userPreferences);
                    scheduleService.StartAlarms(this, userPreferences);
                    break;
                case VOLUME_SELECT_REQUEST:
                    // The volume comes from the result extras. Here only the item's range value
                    // and label change, and the alarms are not restarted.
                    userPreferences.Volume = data.GetVolume();
                    currentlyEditingItem.RangeValue.Value = userPreferences.Volume;
                    currentlyEditingItem.Label = VolumeLabel;
                    break;
                case SETTINGS_MENU_REQUEST:
                    LoadUserPreferences();
                    break;
                default:
                    break;
            }
            // Storing after every OK result also saves the new volume, which the volume case sets
            // only in memory.
            userPreferences.Store(this);
            menuControl.SetMenu(menu);
            menuControl.Invalidate();
        }
    }
}
