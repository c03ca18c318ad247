/*
 * Shows a volume picker dialog and returns the chosen volume to the caller. It reads the starting
 * volume, the selected sound index and a minimum volume from the launching intent. Each value
 * change plays the sound at the new volume. A value below the minimum is clamped, with a toast and
 * a reset of the control. On OK, the clamped value is put in the result intent and the activity
 * finishes with Result.Ok.
 */
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Steps.Controls;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    [Activity(Label = "RangePickerActivity", Theme = "@style/SwipeDismiss")]
    public class RangePickerActivity : Activity
    {
        /// <summary>
        /// Sound played at each value change so the user hears the chosen volume.
        /// </summary>
        private Sound currentSound;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.RequestWindowFeature(WindowFeatures.NoTitle);
            var icons = Icons.Instance(this);

            SetContentView(Resource.Layout.RangePickerDialog);
            InitSound();

            // Falls back to 50 when the caller passes no min_volume extra.
            var minVolumeValue = Intent.GetIntExtra("min_volume", 50);

            var rangeSelector = FindViewById<RangeSelectorControl>(Resource.Id.RangePicker);
            rangeSelector.DialogLabel = "Volume";
            rangeSelector.OkButtonIcon = icons.Save;
            rangeSelector.Value = Intent.GetVolume();
            rangeSelector.OnValueChanged += (sender, newValue) =>
            {
                // Clamps the value, e.g. 30 with a minimum of 50 becomes 50. The toast and the
                // control reset run on the UI thread, and the sound still plays at the clamped
                // value.
                if (newValue < minVolumeValue)
                {
                    newValue = minVolumeValue;
                    RunOnUiThread(() =>
                    {
                        string.Format(GetString(Resource.String.volume_is_too_low_message), minVolumeValue)
                            .ShowAsToast(this, ToastLength.Short, GravityFlags.Center);
                        rangeSelector.Value = minVolumeValue;
                        rangeSelector.Invalidate();
                    });
                }
                currentSound.Play(newValue, true);
            };

            rangeSelector.OnOkClick += (sender, newValue) =>
            {
                var result = new Intent();
                // Clamped again so the returned volume never falls below the minimum, even if the
                // control still shows a lower value.
                if (newValue < minVolumeValue)
                {
                    newValue = minVolumeValue;
                }
                result.SetVolume(newValue);
                SetResult(Result.Ok, result);
                Finish();
            };
        }

        /// <summary>
        /// Finds the raw sound resource by reflection, from the field named "_" plus the index, so
        /// index 3 looks up _3. When no such public static field exists, it keeps _1.
        /// </summary>
        private void InitSound()
        {
            var soundIndex = Intent.GetSelectedSoundIndex();
            var field = typeof (Resource.Raw).GetField($"_{soundIndex}", BindingFlags.Static | BindingFlags.Public);
            var soundId = Resource.Raw._1;
            if (field != null)
            {
                soundId = (int) field.GetValue(null);
            }
            currentSound = new Sound(this, soundId);
        }
    }
}
