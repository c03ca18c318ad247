/*
 * Shows the settings menu with four entries: custom interval, hourly chime settings,
 * do-not-disturb mode and rate app. The custom interval and DnD entries are disabled when
 * isFreeVersion, taken from the intent, is true; tapping them then shows the paid-feature toast.
 * OnResume reloads preferences and rebuilds the whole menu, so its labels and icons match what is
 * stored. Preferences are stored on pause and right after each DnD change. When
 * CustomChimeActivity returns Ok, preferences are reloaded, the first item's icon is refreshed and
 * alarms are restarted through ScheduleService.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using WearBeeping.Impl.Receiver;
using WearBeeping.Common;

using Android.Graphics.Drawables;
using System;
using Steps.Controls;
using System.Collections.Generic;
using Microsoft.Azure.Mobile.Analytics;

namespace WearBeeping.Impl
{
    [Activity(Label = "SettingsMenuActivity")]
    public class SettingsMenuActivity : BaseActivity
    {
        /// <summary>
        /// This request code lets OnActivityResult recognise the result coming back from
        /// CustomChimeActivity.
        /// </summary>
        private const int CUSTOM_INTERVAL_REQUEST = 6;
        private Icons icons;
        private UserPreferences userPreferences;
        private Steps.Controls.Menu menu;
        private FlowerMenuControl menuControl;

        /// <summary>
        /// Stays true until OnCreate overwrites it from the intent.
        /// </summary>
        private bool isFreeVersion = true;

        protected override string HelpFilePrefix
        {
            get { return "settings_menu_help"; }
        }
        protected override int HelpFilesCount
        {
            get { return 5; }
        }
        private Drawable CustomIntervalSoundIconOnOff
        {
            get { return this.userPreferences.IsCustomIntervalEnabled ? icons.CustomIntervalOn : icons.CustomIntervalOff; }
        }
       
        private string CustomChimeLabel
        {
            get { return this.Resources.GetString(Resource.String.custom_interval_settings_label); }
        }
        private string CustomChimeSecondaryLabel
        {
            // For example, a CustomIntervalValue of 15 gives "15 mins".
            get { return String.Format("{0} mins", this.userPreferences.CustomIntervalValue); }
        }
        private string PaidFeatureMessage
        {
            get { return this.Resources.GetString(Resource.String.paid_feature_message); }
        }
        private string RateAppLabel
        {
            get { return this.Resources.GetString(Resource.String.rate_app_label); }
        }
        private string HourlyChimeSettingsLabel
        {
            get { return this.Resources.GetString(Resource.String.hourly_chime_settings_label); }
        }
        private string DnDModeSettingsLabel
        {
            get { return this.Resources.GetString(Resource.String.do_not_disturb_mode_settings_label); }
        }
        public string DnDModeLabel
        {
            get
            {
                // Off is shown as "Vibration + Chime". Any other mode shows its enum name, such as
                // "OnlyVibration".
                if (this.userPreferences.DnDMode != DnDMode.Off)
                    return this.userPreferences.DnDMode.ToString();
                else 
                    return "Vibration + Chime";
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.SettingsMenuDialog);
            isFreeVersion = Intent.GetIsFreeVersion();
            userPreferences = new UserPreferences();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Preferences are reloaded before the menu is built, so values stored while this
            // activity was paused are picked up.
            userPreferences.Load(this);

            this.icons = Icons.Instance(this);

            menuControl = FindViewById<FlowerMenuControl>(Resource.Id.FlowerMenu);
            // The custom interval item is added first because OnActivityResult updates it as
            // menu.Items[0]. Reordering the items would make that update change the wrong entry.
            menu = new MenuBuilder()
                      .ActionButton
                          .WithIcons(icons.Done, icons.Done)
                          .IsPressed(false)
                          .OnClick(OnActionButtonClick)
                      .And()
                      .MenuItem
                          .WithIcons(CustomIntervalSoundIconOnOff)
                          .WhichIsDisabled(this.isFreeVersion)
                          .WithLabel(CustomChimeLabel)
                          .WithSecodaryLabel(CustomChimeSecondaryLabel)
                          .OnClick(OnCustomChimeClick)
                          .OnDisabledClick(ShowProFeatureMessage)
                      .And.MenuItem
                          .WithIcons(icons.HourlyChime)
                          .WithLabel(HourlyChimeSettingsLabel)
                          .OnClick(HourlyChimeSettingsOnClick)
                      .And.MenuItem
                          .WithIcons(icons.DnDMode)
                          .WithLabel(DnDModeSettingsLabel)
                          .WhichIsDisabled(this.isFreeVersion)
                          .WithSecodaryLabel(DnDModeLabel)
                          .OnDisabledClick(ShowProFeatureMessage)
                          .OnClick(DnDModeSettingsOnClick)
                      .And.MenuItem
                          .WithIcons(icons.RateApp)
                          .WithLabel(RateAppLabel)
                          .OnClick(OnRateClick)
                      .And.Build();
            menuControl.SetMenu(menu);
        }

        private void DnDModeSettingsOnClick(object sender, EventArgs e)
        {
            // Cycles Off to OnlyVibration, OnlyVibration to OnlyChime, and anything else back to
            // Off.
            userPreferences.DnDMode = this.userPreferences.DnDMode == DnDMode.Off ? DnDMode.OnlyVibration : this.userPreferences.DnDMode == DnDMode.OnlyVibration ? DnDMode.OnlyChime : DnDMode.Off;
            ((Steps.Controls.MenuItem)sender).SecondaryLabel = this.DnDModeLabel;
            // Only the tapped item's label changes, so a redraw is enough. The new mode is stored
            // at once instead of waiting for OnPause.
            menuControl.Invalidate();
            userPreferences.Store(this);
        }

        private void HourlyChimeSettingsOnClick(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(HourlyChimeSettingsActivity));
            intent.SetIsFreeVersion(this.isFreeVersion);
            StartActivity(intent);
        }

        private void OnRateClick(object sender, EventArgs e)
        {
            var eventName = "Rating app clicked";
            // The null-conditional chain lets Country be null instead of throwing when any part of
            // the configuration is missing.
            var eventProperties = new Dictionary<string, string>
            {
                {"Country", this.ApplicationContext?.Resources?.Configuration?.Locale?.DisplayCountry},
            };
            Analytics.TrackEvent(eventName, eventProperties);
            Intent intent = new Intent(Intent.ActionView);
            // The market URI built from this app's own package name opens its store page.
            intent.SetData(Android.Net.Uri.Parse(string.Format("market://details?id={0}", this.PackageName)));
            StartActivity(intent);
        }

        private void ShowProFeatureMessage(object sender, EventArgs e)
        {
            this.PaidFeatureMessage.ShowAsToast(this);
        }
        
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Cancelled or failed child results leave the menu and alarms untouched.
            if (resultCode != Result.Ok)
                return;
            switch (requestCode)
            {
                case CUSTOM_INTERVAL_REQUEST:
                    // Preferences are reloaded so that the icon and the alarms use the values as
                    // they are stored after the child activity returned.
                    userPreferences.Load(this);
                    this.menu.Items[0].Icon = this.CustomIntervalSoundIconOnOff;
                    menuControl.SetMenu(menu);
                    menuControl.Invalidate();
                    // Alarms are restarted with the freshly loaded preferences so they follow the
                    // new custom interval setting.
                    ScheduleService service = new ScheduleService();
                    service.StartAlarms(this, userPreferences);
                    break;
            }
        }

        void OnActionButtonClick(object sender, EventArgs e)
        {
            SetResult(Result.Ok);
            Finish();
        }

        protected override void OnPause()
        {
            // Pending changes are stored before the base pause logic runs.
            userPreferences.Store(this);
            base.OnPause();
        }

        private void OnCustomChimeClick(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(CustomChimeActivity));
            StartActivityForResult(intent, CUSTOM_INTERVAL_REQUEST);
        }
    }
}
