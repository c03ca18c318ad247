/*
 * Settings screen for the hourly chime: a flower menu toggles sound and vibration, opens the sound
 * library, cycles the vibration mode and opens the vibration training screen. In the free version
 * the sound toggle, sound library and vibration mode items are disabled, and tapping them shows a
 * buy-pro toast instead. Changes go to an in-memory UserPreferences that is written out in
 * OnPause, so leaving by any route, including the Done button, saves them. The sound and vibration
 * toggles refuse to turn both off, and the chosen sound index comes back from SelectSoundActivity
 * through OnActivityResult.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Steps.Controls;
using System;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    [Activity(Label = "HourlyChimeSettingsActivity")]
    public class HourlyChimeSettingsActivity : BaseActivity 
    {
        /// <summary>
        /// Request code that OnActivityResult matches to the sound picker's reply.
        /// </summary>
        private const int SELECT_SOUND_REQUEST = 5;

        /// <summary>
        /// Replaced in OnCreate by the value carried in the launching intent.
        /// </summary>
        bool isFreeVersion = true;
        private FlowerMenuControl menuControl;
        private Menu menu;
        private Icons icons;

        private UserPreferences userPreferences;
        Vibrator vibrator;
        protected override string HelpFilePrefix => "hourly_chime_help";
        protected override int HelpFilesCount => 5;

        private string SoundOnOffLabel => Resources.GetString(Resource.String.hourly_sound_on_off_label);

        private string SoundModeText
        {
            get
            {
                if(!userPreferences.IsSoundEnabled)
                {
                    return Resources.GetString(Resource.String.sound_turned_off);
                }
                else
                {
                    return Resources.GetString(Resource.String.sound_turned_on);
                }
            }
        }

        private string SoundDisableValidationMessage => Resources.GetString(Resource.String.sound_disable_validation_message);
        private string PaidFeatureMessage => Resources.GetString(Resource.String.buy_pro_version_message);
        private string AudioLibraryLabel => Resources.GetString(Resource.String.audio_library_label);
        private string VibrationModeLabel => Resources.GetString(Resource.String.vibration_mode_label);
        private string VibrationOnOffLabel => Resources.GetString(Resource.String.hourly_vibration_label);
        private string CurrentVibrationMode => userPreferences.HourlyVibrationMode.ToString();
        private string VibrationNotificationText
        {
            get
            {
                if (!userPreferences.IsVibrationEnabled)
                {
                    return Resources.GetString(Resource.String.vibration_turned_off);
                }
                else
                {
                    return Resources.GetString(Resource.String.vibration_turned_on);
                }
            }
        }
        private string VibrationDisableValidationMessage => Resources.GetString(Resource.String.vibration_disable_validation_message);

        private string VibrationTrainingLabel => Resources.GetString(Resource.String.vibration_training);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.HourlyChimeSettingsDialog);
            this.vibrator = Vibrator.FromContext(this);
            this.isFreeVersion = this.Intent.GetIsFreeVersion();
            this.userPreferences = new UserPreferences(this);

            menuControl = FindViewById<FlowerMenuControl>(Resource.Id.FlowerMenu);

            this.icons = Icons.Instance(this);

            // Item icons are picked once here from the loaded state, and later the click handlers
            // change the icon, label or secondary label on the clicked item itself.
            menu = new MenuBuilder()
                .ActionButton.WithIcons(icons.Done).OnClick((sender, e) =>
                {
                    Finish();
                }).And()
                .MenuItem
                .WithIcons(userPreferences.IsSoundEnabled ? icons.HourlySoundOn : icons.HourlySoundOff)
                .WithLabel(SoundOnOffLabel)
                .WhichIsDisabled(isFreeVersion)
                .OnClick(OnSoundEnabledClick)
                .OnDisabledClick(ShowProFeatureMessage).And
                .MenuItem
                .WithIcons(userPreferences.IsVibrationEnabled ? icons.HourlyVibrationOn : icons.HourlyVibrationOff)
                .WithLabel(VibrationOnOffLabel).
                OnClick(OnVibrationOnOffClick).And
                .MenuItem
                .WithIcons(icons.AudioLibrary)
                .WhichIsDisabled(isFreeVersion)
                .WithLabel(AudioLibraryLabel)
                .OnClick(OnAudioLibraryClick)
                .OnDisabledClick(ShowProFeatureMessage).And
                .MenuItem
                .WithIcons(icons.VibrationSettings)
                .WhichIsDisabled(isFreeVersion)
                .WithLabel(VibrationModeLabel)
                .WithSecodaryLabel(CurrentVibrationMode)
                .OnDisabledClick(ShowProFeatureMessage)
                .OnClick(OnVibrationSettingsClick).And
                .MenuItem
                .WithIcons(icons.VibrationTraining)
                .WithLabel(VibrationTrainingLabel)
                .DoNotHightlightWhenClicked
                .OnClick(OnVibrationTrainingClick).And
                .Build();

            menuControl.SetMenu(menu);

        }

        private void OnVibrationOnOffClick(object sender, EventArgs e)
        {
            // The change is allowed unless it would turn vibration off while sound is already off:
            // with sound off and vibration on, the tap is refused and the validation toast is
            // shown, so at least one alert stays enabled.
            if (userPreferences.IsSoundEnabled || !userPreferences.IsVibrationEnabled)
            {
                userPreferences.IsVibrationEnabled = !userPreferences.IsVibrationEnabled;
                (sender as MenuItem).Icon = userPreferences.IsVibrationEnabled ? icons.HourlyVibrationOn : icons.HourlyVibrationOff;
                // Setting the menu again and invalidating redraws the control with the new icon.
                menuControl.SetMenu(menu);
                menuControl.Invalidate();
                VibrationNotificationText.ShowAsToast(this);
            }
            else
            {
                VibrationDisableValidationMessage.ShowAsToast(this);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Storing on every pause is the only place this screen writes the preferences.
            userPreferences.Store(this);
        }

        private void OnVibrationTrainingClick(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(VibrationLabActivity));
            StartActivity(intent);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnumAttribute]Result resultCode, Intent data)
        {
            // A result other than Ok keeps the current sound; on Ok the new index is read from the
            // returned intent.
            if(resultCode != Result.Ok)
            {
                return;
            }
            if (requestCode == SELECT_SOUND_REQUEST)
            {
                userPreferences.SelectedSoundIndex = data.GetSelectedSoundIndex();
            }
        }

        private void ShowProFeatureMessage(object sender, EventArgs e)
        {
            PaidFeatureMessage.ShowAsToast(this);
        }

        private void OnAudioLibraryClick(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(SelectSoundActivity));
            // The picker receives the current volume and sound index through intent extras.
            intent.SetVolume(userPreferences.Volume);
            intent.SetSelectedSoundIndex(userPreferences.SelectedSoundIndex);
            StartActivityForResult(intent, SELECT_SOUND_REQUEST);
        }

        private void OnSoundEnabledClick(object sender, EventArgs e)
        {
            // This mirrors the vibration rule: sound can be turned on at any time but turned off
            // only while vibration is on.
            if(!userPreferences.IsSoundEnabled || userPreferences.IsVibrationEnabled)
            {
                userPreferences.IsSoundEnabled = !userPreferences.IsSoundEnabled;
                (sender as MenuItem).Label = SoundOnOffLabel;
                (sender as MenuItem).Icon = userPreferences.IsSoundEnabled ? icons.HourlySoundOn : icons.HourlySoundOff;
                menuControl.SetMenu(menu);
                menuControl.Invalidate();
                SoundModeText.ShowAsToast(this);
            }
            else
            {
                SoundDisableValidationMessage.ShowAsToast(this);
            }
        }

        private void OnVibrationSettingsClick(object sender, EventArgs e)
        {
            // In the free version this handler also falls back to the buy-pro toast.
            if (isFreeVersion)
            {
                ShowProFeatureMessage(sender, e);
            }
            else
            {
                // Cycles Single to Double to Pattern and back to Single; any value other than
                // Single or Double becomes Single.
                userPreferences.HourlyVibrationMode = userPreferences.HourlyVibrationMode == VibrationModeEnum.Single ? VibrationModeEnum.Double : userPreferences.HourlyVibrationMode == VibrationModeEnum.Double ? VibrationModeEnum.Pattern : VibrationModeEnum.Single;
                (sender as MenuItem).SecondaryLabel = CurrentVibrationMode;
                // A redraw is enough here because the secondary label was changed on the item
                // itself.
                menuControl.Invalidate();
                // Previews the new mode with the pattern for hour 4, and a repeat index of -1
                // plays it once without repeating.
                var vibrationPattern = VibrationUtil.GetVibrationPatternForHour(4, userPreferences.HourlyVibrationMode);
                vibrator.Vibrate(vibrationPattern, -1);
            }
        }
    }

}
