using Android.App;
using Android.OS;
using Android.Widget;
using Steps.Controls;

namespace TimePickerExample
{
    /// <summary>Hosts the controls library's TimePicker full screen and shows the time chosen with its button.</summary>
    [Activity(Label = "TimePicker", MainLauncher = true)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The picker is built in code and set as the whole content view, so it fills the
            // activity.
            var timePicker = new Steps.Controls.TimePicker(this);
            timePicker.OnNewTimeSelected += (sender, e) =>
                Toast.MakeText(this, string.Format("Selected time {0:HH:mm}", e.SelectedTime), ToastLength.Short).Show();

            SetContentView(timePicker);
        }
    }
}
