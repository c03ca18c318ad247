/*
 * Lets the user pick the custom interval, from 1 to 55 minutes, on a circular selector and mirrors
 * each change in a text view as two-digit minutes. The round OK button stores the value, returns
 * Result.Ok to the caller and records an analytics event with the chosen interval. The button's
 * size and position are derived from the display size.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Steps.Controls;
using System.Collections.Generic;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    [Activity(Label = "CustomIntervalSelectorActivity")]

    public class CustomIntervalSelectorActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CustomIntervalSelector);

            Point point = new Point();
            WindowManager.DefaultDisplay.GetSize(point);
            var userPreferences = new UserPreferences(this);

            var okIcon = GetDrawable(Resource.Drawable.save);
            var okButton = FindViewById<RoundButtonControl>(Resource.Id.OkButton);
            var selector = FindViewById<CircleValueSelectorControl>(Resource.Id.CircleValueSelector);
            var selectedValueText = FindViewById<TextView>(Resource.Id.SelectedValueText);

            // D2 pads to two digits, so 5 is shown as "05 mins".
            selectedValueText.Text =  string.Format("{0:D2} mins", userPreferences.CustomIntervalValue);
            selector.MinValue = 1;
            selector.MaxValue = 55;
            // Rotation stops at the ends rather than wrapping from 55 back to 1.
            selector.RestrictRotationToMinAndMax = true;
            selector.SelectedValue = userPreferences.CustomIntervalValue;
            selector.RulerValuesScale = 3;

            selector.SelectedItemChanged +=(sender, newValue)=>
            {
                selectedValueText.Text = string.Format("{0:D2} mins", newValue);
            };
            okButton.OnClick = (sender, args) =>
            {
                userPreferences.CustomIntervalValue = selector.SelectedValue;
                userPreferences.Store(this);
                // Finish does not end this handler, so the analytics event below is still sent.
                this.SetResult(Result.Ok);
                Finish();

                var intervalChangedEvent = "Custom interval changed";
                var intervalProperties = new Dictionary<string, string>
                {
                    { "Interval", userPreferences.CustomIntervalValue.ToString() }
                };
                Microsoft.Azure.Mobile.Analytics.Analytics.TrackEvent(intervalChangedEvent, intervalProperties);
            };
            okButton.Icon = okIcon;
            okButton.IconSize = 62;
            // Example: on a display 320 pixels wide the button is 86 pixels, centred at x 160 and
            // 61 pixels below the vertical middle, because 86 divided by 1.4 truncates to 61.
            var size = (int)(point.X * 0.27);
            RoundButtonTheme theme = new RoundButtonTheme
            {
                DropShadow = true,
                Size = size,
                CenterX = point.X / 2,
                CenterY = (point.Y / 2) + (int)(size/1.4),
                Color = Color.ParseColor("#2196F3")
            };
            theme.PressedPaint.Color = Color.ParseColor("#1976D2");
            okButton.SetTheme(theme);
        }

    }
}
