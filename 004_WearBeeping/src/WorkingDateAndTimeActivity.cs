/*
 * Lets the user choose the sleep and wake hours and the wake days of the week, and saves them to
 * UserPreferences when OK is pressed. One 0–23 circular selector edits both hours;
 * isSleepHourChanging decides which hour it writes to, and tapping the sleep or wake text switches
 * it. The days appear on an arc menu whose selected items become WakeDays. An empty list stands
 * for every day, both when loading and when saving. The preferences are loaded once in OnCreate
 * and written only by an explicit Store in the OK handler, so leaving any other way saves nothing.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Steps.Controls;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    [Activity(Label = "WorkingDateAndTimeActivity")]
    public class WorkingDateAndTimeActivity : BaseActivity
    {
        private UserPreferences userPreferences;
        private Icons icons;
        private CircleValueSelectorControl circleSelector;
        /// <summary>
        /// This starts as true to match the selector, which opens on the sleep hour.
        /// </summary>
        private bool isSleepHourChanging = true;
        private int sleepHour, wakeHour;
        private TextView wakeValue, sleepValue;
        private TextView sleepLabel;
        private TextView wakeLabel;
        private Paint borderPaint = new Paint();
        private Paint daysLabelPaint = new Paint();
        private Paint selectedDayPaint = new Paint();
        private Menu weekDaysMenu;
        private bool isFreeVersion;
        private int radius;
        private int daysLabelYAdjustment;
        private readonly Color deactiveColor = Color.ParseColor("#EBEBEB");
        private readonly Color activeColor = Color.ParseColor("#E3F2FD");

        protected override string HelpFilePrefix => "working_day_time_help";

        protected override int HelpFilesCount => 3;

        private string ProFeatureNotificationText => Resources.GetString(Resource.String.disable_day_pro_feature_message);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The free-version flag comes from the launching intent, not from the stored
            // preferences.
            isFreeVersion = Intent.GetIsFreeVersion();

            Android.Graphics.Point screenSize = new Point();
            WindowManager.DefaultDisplay.GetSize(screenSize);

            icons = Icons.Instance(this);
            SetContentView(Resource.Layout.WorkingDateAndTimeSelector);

            userPreferences = new UserPreferences(this);

            sleepValue = FindViewById<TextView>(Resource.Id.SleepValue);
            sleepHour = userPreferences.StartSleep.Hour;
            sleepValue.Text = sleepHour.ToString("D2");
            sleepValue.Click += OnSleepClicked;

            sleepLabel = FindViewById<TextView>(Resource.Id.SleepLabel);
            sleepLabel.Click += OnSleepClicked;

            wakeValue = FindViewById<TextView>(Resource.Id.WakeValue);
            wakeHour = userPreferences.EndSleep.Hour;
            wakeValue.Text = wakeHour.ToString("D2");
            wakeValue.Click += OnWakeClicked;

            wakeLabel = FindViewById<TextView>(Resource.Id.WakeLabel);
            wakeLabel.Click += OnWakeClicked;

            circleSelector = FindViewById<CircleValueSelectorControl>(Resource.Id.CircleValueSelector);
            circleSelector.MinValue = 0;
            circleSelector.MaxValue = 23;
            // The selector starts on the sleep hour, matching the initial value of
            // isSleepHourChanging.
            circleSelector.SelectedValue = userPreferences.StartSleep.Hour;
            // The rotation limit keeps the selection within 0 to 23.
            circleSelector.RestrictRotationToMinAndMax = true;
            circleSelector.SelectedItemChanged += (sender, newValue) =>
            {
                // The new value goes to whichever hour is active. After a wake tap, turning the
                // selector to 8 sets wakeHour to 8 and shows "08".
                if (isSleepHourChanging)
                {
                    sleepValue.Text = newValue.ToString("D2");
                    sleepHour = newValue;
                }
                else
                {
                    wakeValue.Text = newValue.ToString("D2");
                    wakeHour = newValue;
                }
            };

            RoundButtonControl okButton = FindViewById<RoundButtonControl>(Resource.Id.OkButton);
            okButton.Icon = icons.Save;
            // Sizes come from the screen width. On a 320 px wide screen, the icon is 40, the
            // button is 80 and the centre is (160, 160).
            okButton.IconSize = screenSize.X / 8;
            okButton.OnClick += OkButton_Click;

            RoundButtonTheme okButtonTheme = new RoundButtonTheme();
            okButtonTheme.CenterX = screenSize.X / 2;
            // Both centre coordinates use the width, so the button sits at the same distance from
            // the top and the left edge.
            okButtonTheme.CenterY = screenSize.X / 2;
            okButtonTheme.Color = Color.ParseColor("#2196F3");
            Paint okButtonPressedPaint = new Paint()
            {
                Color = Color.ParseColor("#2196F3")
            };
            okButtonTheme.PressedPaint = okButtonPressedPaint;
            okButtonTheme.DropShadow = true;
            okButtonTheme.Size = screenSize.X / 4;
            okButton.SetTheme(okButtonTheme);

            InitWeekDays(screenSize);
        }

        private void InitWeekDays(Android.Graphics.Point screenSize)
        {
            InitWeekDaysPaints();

            var menuTheme = new MenuTheme();
            menuTheme.MenuItemMargin = 3;
            menuTheme.MenuItemTopMargin = 3;
            // On a 320 px wide screen, each day icon is 42 px, because the cast truncates 42.44.
            menuTheme.IconSize = (int) (screenSize.X / 7.54);
            menuTheme.SetMainColor(Color.ParseColor("#64B5F6"));

            // Items are added from Sun down to Mon, each with a day number from Sun = 1 to Sat =
            // 7. An empty WakeDays list makes every item start selected.
            weekDaysMenu = new MenuBuilder()
                .MenuItem
                    .WithLabel("Sun").WithData(1)
                    .WhichIsSelected(userPreferences.WakeDays.Count == 0 || userPreferences.WakeDays.Contains(1))
                    .DrawUsing(DrawDayItem)
                    .OnClick(ShowProFeatureMessageIfFreeVersion)
                .And.MenuItem
                    .WithLabel("Sat").WithData(7)
                    .WhichIsSelected(userPreferences.WakeDays.Count == 0 || userPreferences.WakeDays.Contains(7))
                    .DrawUsing(DrawDayItem)
                    .OnClick(ShowProFeatureMessageIfFreeVersion)
                .And.MenuItem
                    .WithLabel("Fri").WithData(6)
                    .WhichIsSelected(userPreferences.WakeDays.Count == 0 || userPreferences.WakeDays.Contains(6))
                    .DrawUsing(DrawDayItem)
                    .OnClick(ShowProFeatureMessageIfFreeVersion)
                .And.MenuItem
                    .WithLabel("Thu").WithData(5)
                    .WhichIsSelected(userPreferences.WakeDays.Count == 0 || userPreferences.WakeDays.Contains(5))
                    .DrawUsing(DrawDayItem)
                    .OnClick(ShowProFeatureMessageIfFreeVersion)
                .And.MenuItem
                    .WithLabel("Wed").WithData(4)
                    .WhichIsSelected(userPreferences.WakeDays.Count == 0 || userPreferences.WakeDays.Contains(4))
                    .DrawUsing(DrawDayItem)
                    .OnClick(ShowProFeatureMessageIfFreeVersion)
                .And.MenuItem
                    .WithLabel("Tue").WithData(3)
                    .WhichIsSelected(userPreferences.WakeDays.Count == 0 || userPreferences.WakeDays.Contains(3))
                    .DrawUsing(DrawDayItem)
                    .OnClick(ShowProFeatureMessageIfFreeVersion)
                .And.MenuItem
                    .WithLabel("Mon").WithData(2)
                    .WhichIsSelected(userPreferences.WakeDays.Count == 0 || userPreferences.WakeDays.Contains(2))
                    .DrawUsing(DrawDayItem)
                    .OnClick(ShowProFeatureMessageIfFreeVersion)
                    .And
                    .Build();

            var daysOfWeekMenuControl = FindViewById<ArcMenuControl>(Resource.Id.DaysOfWeek);
            daysOfWeekMenuControl.MenuMiddlePointAngle = 90;
            daysOfWeekMenuControl.MenuRadius = screenSize.X / 3;
            daysOfWeekMenuControl.SetMenu(weekDaysMenu);
            daysOfWeekMenuControl.SetTheme(menuTheme);
        }

        private void ShowProFeatureMessageIfFreeVersion(object sender, EventArgs e)
        {
            // On the free version a tap shows the pro-feature toast and sets the item back to
            // selected, so free users cannot turn off a day.
            if (isFreeVersion)
            {
                ProFeatureNotificationText.ShowAsToast(this, ToastLength.Short, GravityFlags.Center);
                ((MenuItem) sender).IsSelected = true;
            }
        }

        private void InitWeekDaysPaints()
        {
            borderPaint.Color = Color.ParseColor("#1565C0");
            borderPaint.AntiAlias = true;
            borderPaint.StrokeWidth = 1f;
            borderPaint.SetStyle(Paint.Style.Stroke);

            selectedDayPaint.Color = Color.ParseColor("#2196F3");
            selectedDayPaint.AntiAlias = true;

            daysLabelPaint.Color = Color.ParseColor("#FFFFFF");
            daysLabelPaint.AntiAlias = true;
            daysLabelPaint.TextSize = 20;
            daysLabelPaint.TextAlign = Paint.Align.Center;

            Rect bounds = new Rect();
            // Only the first character of "Mon" is measured. Half its height is added to the
            // baseline to centre a label vertically; a height of 14 shifts it down 7.
            daysLabelPaint.GetTextBounds("Mon".ToCharArray(), 0, 1, bounds);
            daysLabelYAdjustment = bounds.Height() / 2;
        }

        private void DrawDayItem(Canvas canvas, Rect rect, Android.Graphics.Point center, MenuItem item)
        {
            // The radius is set again from each item's rect on every draw.
            radius = rect.Width() / 2;

            // The fill is drawn first, then the label, then the border, so the border stays
            // visible on top of the fill.
            if (item.IsSelected)
            {
                canvas.DrawCircle(center.X, center.Y, radius, selectedDayPaint);
            }

            canvas.DrawText(item.Label, center.X, center.Y + daysLabelYAdjustment, daysLabelPaint);
            canvas.DrawCircle(center.X, center.Y, radius, borderPaint);
        }

        void OkButton_Click(object sender, EventArgs e)
        {
            // A fixed calendar day is used because only the hour carries the user's choice.
            userPreferences.StartSleep = new DateTime(2017, 1, 1, sleepHour, 0, 0);
            userPreferences.EndSleep = new DateTime(2017, 1, 1, wakeHour, 0, 0);
            // If any day is unselected, the selected day numbers are saved; with Sun and Mon off,
            // that is [7, 6, 5, 4, 3]. If all days are selected, an empty list is saved, which
            // means every day.
            userPreferences.WakeDays = weekDaysMenu.Items.Any(item => item.IsSelected == false) ?
                weekDaysMenu.Items.Where(item => item.IsSelected).Select(item => (int) item.Data).ToList()
                : new System.Collections.Generic.List<int>();
            
            userPreferences.Store(this);

            // The Ok result is set before Finish so that the caller receives it.
            SetResult(Result.Ok);

            Finish();
        }

        void OnSleepClicked(object sender, EventArgs e)
        {
            // The selector is moved to the stored hour before the flag flips, so the handler
            // writes the value back into the hour that now becomes active.
            circleSelector.SelectedValue = sleepHour;
            circleSelector.Update();
            isSleepHourChanging = true;
            UpdateTimeLabels();
        }

        void OnWakeClicked(object sender, EventArgs e)
        {
            circleSelector.SelectedValue = wakeHour;
            circleSelector.Update();
            isSleepHourChanging = false;
            UpdateTimeLabels();
        }

        void UpdateTimeLabels()
        {
            // The hour being edited is shown bold in the light blue active colour, and the other
            // hour is shown in normal weight and grey.
            sleepValue.SetTypeface(Typeface.Default, isSleepHourChanging ? TypefaceStyle.Bold : TypefaceStyle.Normal);
            sleepValue.SetTextColor(isSleepHourChanging ? activeColor : deactiveColor);
            sleepLabel.SetTextColor(isSleepHourChanging ? activeColor : deactiveColor);

            wakeValue.SetTypeface(Typeface.Default, isSleepHourChanging ? TypefaceStyle.Normal : TypefaceStyle.Bold);
            wakeValue.SetTextColor(isSleepHourChanging ? deactiveColor : activeColor);
            wakeLabel.SetTextColor(isSleepHourChanging ? deactiveColor : activeColor);
        }
    }
}
