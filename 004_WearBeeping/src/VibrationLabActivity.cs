/*
 * Lets the user pick a time on a custom control and feel the vibration pattern for that hour
 * through the system Vibrator, starting from the current system time.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Steps.Controls;
using WearBeeping.Common;
using Android.App;

namespace WearBeeping.Impl
{
    [Activity(Label = "VibrationLabActivity")]
	public class VibrationLabActivity : BaseActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			Icons icons = Icons.Instance(this);

			SetContentView(Resource.Layout.VibrationLabDialog);

			var vibrationLabControl = FindViewById<VibrationLabControl>(Resource.Id.VibrationLab);
			vibrationLabControl.OkIcon = icons.Vibrate;
			//use system time
			vibrationLabControl.CurrentTime = System.DateTime.Now;

			var vibrator = (Vibrator)this.GetSystemService(Context.VibratorService);
            vibrationLabControl.OnNewTimeSelected += (sender, newValue) =>
            {
                // A repeat index of -1 plays the pattern once without looping.
                vibrator.Vibrate(VibrationUtil.GetVibrationPatternForHour(newValue), -1);
            };
		}
	}
}
