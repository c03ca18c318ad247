/*
 * Edits the custom-interval chime settings in a flower menu: an on/off toggle, the interval value,
 * and vibration and sound toggles, with help from four "interval_help" images. Each toggle changes
 * an in-memory UserPreferences, which is written out only when the save button is pressed; that
 * button also returns Result.Ok and closes the screen. Choosing the interval opens
 * CustomIntervalSelectorActivity, which stores its own value, and the result handler copies only
 * that value back so the other unsaved toggles survive.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Steps.Controls;
using System;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    [Activity(Label = "CustomChimeActivity")]

    public class CustomChimeActivity : BaseActivity
    {
        private UserPreferences userPreferences;
        private FlowerMenuControl menuControl;
        private Menu menu;
        /// <summary>
        /// Request code that OnActivityResult matches to recognise the interval selector's reply.
        /// </summary>
        private int SELECT_CUSTOM_INTERVAL_REQUEST_ID = 11;

        protected override string HelpFilePrefix => "interval_help";
        protected override int HelpFilesCount => 4;

        private string FeatureOnOffLabel => GetString(Resource.String.custom_interval_on_off_label);

        private string CustomSoundOnOffMessage => GetString(userPreferences.IsCustomIntervalEnabled ? Resource.String.custom_interval_is_on_message : Resource.String.custom_interval_is_off_message);
        private string CustomIntervalLabel => $"{userPreferences.CustomIntervalValue} mins";
        private string CustomIntervalVibrationLabel => GetString(Resource.String.custom_interval_vibration_label);
        private string VibrationOnOffMessage => GetString(userPreferences.IsCustomPeriodVibrationEnabled ? Resource.String.vibration_turned_on : Resource.String.vibration_turned_off);

        private string CustomIntervalSoundLabel => GetString(Resource.String.custom_interval_sound_label);
        private string SoundOnOffMessage => GetString(userPreferences.IsCustomPeriodSoundEnabled ? Resource.String.sound_turned_on : Resource.String.sound_turned_off);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CustomChimeDialog);
            userPreferences = new UserPreferences();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Preferences are loaded only before the first menu exists, so on later resumes, such
            // as returning from the selector, in-memory edits are kept rather than replaced by
            // stored values.
            if (menu == null)
            {
                userPreferences.Load(this);
            }
            menuControl = FindViewById<FlowerMenuControl>(Resource.Id.FlowerMenu);

            var icons = Icons.Instance(this);
            // The menu is rebuilt on every resume, so labels, icons and disabled states follow the
            // current in-memory preferences.
            menu = new MenuBuilder()
                .ActionButton.WithIcons(icons.Save, icons.Save).IsPressed(false).OnClick((s, e) =>
                {
                    userPreferences.Store(this);
                    SetResult(Result.Ok);
                    Finish();
                }).And()
                .MenuItem.WithLabel(FeatureOnOffLabel).WithToggableIcons(icons.CustomIntervalOn, icons.CustomIntervalOff).
                WithDisplayedPrimaryIcon(userPreferences.IsCustomIntervalEnabled).OnClick((s, e) =>
                {
                    userPreferences.IsCustomIntervalEnabled = !userPreferences.IsCustomIntervalEnabled;
                    CustomSoundOnOffMessage.ShowAsToast(this);
                    // The loop starts at 1 so the on/off item itself stays clickable, while every
                    // later item is disabled when the feature goes off and enabled again when it
                    // comes back on.
                    for (int i = 1; i < menu.Items.Count; i++)
                    {
                        menu.Items[i].IsDisabled = !userPreferences.IsCustomIntervalEnabled;
                    }
                    // Setting the menu again and invalidating redraws the control with the new
                    // disabled states.
                    menuControl.SetMenu(menu);
                    menuControl.Invalidate();
                }).And
                .MenuItem.WithLabel(CustomIntervalLabel).WithIcons(icons.CustomIntervalIcon).WhichIsDisabled(!userPreferences.IsCustomIntervalEnabled).OnClick((s, e) =>{
                    var intent = new Intent(this, typeof(CustomIntervalSelectorActivity));
                    StartActivityForResult(intent, SELECT_CUSTOM_INTERVAL_REQUEST_ID);
                }).And
                .MenuItem.WithLabel(CustomIntervalVibrationLabel).
                WithToggableIcons(icons.VibrationOn, icons.VibrationOff)
                .WithDisplayedPrimaryIcon(userPreferences.IsCustomPeriodVibrationEnabled).WhichIsDisabled(!userPreferences.IsCustomIntervalEnabled)
                .OnClick((s, e) =>
                {
                    userPreferences.IsCustomPeriodVibrationEnabled = !userPreferences.IsCustomPeriodVibrationEnabled;
                    VibrationOnOffMessage.ShowAsToast(this);
                }).And
                .MenuItem.WithLabel(CustomIntervalSoundLabel).
                WithToggableIcons(icons.SoundOn, icons.SoundOff)
                .WithDisplayedPrimaryIcon(userPreferences.IsCustomPeriodSoundEnabled).WhichIsDisabled(!userPreferences.IsCustomIntervalEnabled)
                .OnClick((s, e) =>
                {
                    userPreferences.IsCustomPeriodSoundEnabled = !userPreferences.IsCustomPeriodSoundEnabled;
                    SoundOnOffMessage.ShowAsToast(this);
                }).And.Build();

            menuControl.SetMenu(menu);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Any result other than Ok, such as a selector closed without saving, leaves the
            // preferences and the menu unchanged.
            if(resultCode != Result.Ok)
            {
                return;
            }
            if(requestCode == SELECT_CUSTOM_INTERVAL_REQUEST_ID)
            {
                // A fresh UserPreferences built from this context supplies the value the selector
                // stored, and only the interval is copied from it, so the other unsaved toggles
                // are untouched.
                userPreferences.CustomIntervalValue = new UserPreferences(this).CustomIntervalValue;
                // Index 1 is the item whose label shows the interval, in line with index 0 being
                // the on/off toggle that the loop in the menu leaves enabled.
                this.menu.Items[1].Label = CustomIntervalLabel;
                menuControl.Invalidate();
            }
        }

    }
}
