/*
 * Runs the app's screens on a fresh 320 by 320 device as a user would: it starts from the
 * launcher, taps, drags and swipes at screen coordinates, then checks the top activity, the device
 * log, the stored preferences and the drawn pixels. Taps on the flower menus go through
 * Watch.TapAt with petal angles such as those below, 72 degrees apart. A tap at 160,160 hits the
 * middle of the screen, and drags along y 40 turn a ring one degree per pixel. NextAwake rebuilds
 * the alarm times that the first start is expected to set.
 */
using System;
using System.Linq;
using Android.Content;
using StandIn;
using WearBeeping.Common;
using WearBeeping.Impl;
using Xunit;

namespace HourlyChime.Tests
{
    /// <summary>Jobs 1 to 9: the screens, started from the launcher and used by taps, drags and swipes.</summary>
    public class ScreenTests
    {
        // petals of the main menu: enabled time, volume, settings, help, pro version
        private const double TimePetal = 54, VolumePetal = -18, SettingsPetal = -90, HelpPetal = -162, ProPetal = -234;

        public ScreenTests()
        {
            Watch.Install();
        }

        private static DateTime NextAwake(DateTime from, int minute)
        {
            // Starts at the given minute in from's hour and steps one hour at a time while the
            // time is not after from or falls in hours 21 to 6. From 20:40 with 30: 20:30 is not
            // after from, 21:30 to 06:30 are asleep, so the result is 07:30 the next day.
            var candidate = from.Date.AddHours(from.Hour).AddMinutes(minute);
            while (candidate <= from || candidate.Hour >= 21 || candidate.Hour < 7)
            {
                candidate = candidate.AddHours(1);
            }
            return candidate;
        }

        [Fact]
        public void PhoneShowsTheMessagePage()
        {
            // A phone-sized screen is expected to bring up the phone's MainActivity with its HTML
            // page, and the watch screens never start.
            Watch.Install(width: 1080, height: 1920);
            Device.Start();

            Assert.IsType<PhoneBeeping.MainActivity>(Device.Top);
            Watch.AssertLogged("WebView: loaded text/html; charset=utf-8: Hourly Chime Hourly Chime is an app for Android Wear watches");
            Assert.False(Watch.Logged("started WearBeeping.Impl.MainActivity"));
        }

        [Fact]
        public void WatchStartsTheAlarmsAndShowsWhatsNewOnce()
        {
            // Read before the start. The alarms are expected at NextAwake of this time, for minute
            // 0 and minute 30.
            var now = DateTime.Now;
            Device.Start();

            Assert.IsType<WhatsNewActivity>(Device.Top);
            Watch.AssertLogged("Toast: Hourly chime started");
            Watch.AssertLogged("Analytics: event \"Service run\"");
            // Ordering by whether an alarm names the half hour puts hour_beep first, whatever
            // order the device lists them in.
            Assert.Equal(new[] { $"{NextAwake(now, 0):yyyy-MM-dd HH:mm:ss} hour_beep", $"{NextAwake(now, 30):yyyy-MM-dd HH:mm:ss} half_hour_beep" },
                Device.DescribeAlarms().OrderBy(a => a.Contains("half")));
            Assert.True((DateTime.Now - new UserPreferences(Device.AppContext).LaunchTime).TotalMinutes < 1);

            // The middle tap closes What's New. After leaving and starting again, the app goes
            // straight to its main menu, so What's New shows only once.
            Device.Tap(160, 160);
            Device.Back();
            Device.Back();
            Device.Start();
            Assert.IsType<WearBeeping.Impl.MainActivity>(Device.Top);
        }

        [Fact]
        public void MainMenuOpensHelpAndTheProPageAndExits()
        {
            var icons = Icons.Instance(Device.AppContext); // as the main menu asks for them, just before it builds its menu
            Assert.NotNull(icons.Vibrate); // the last one loaded
            Watch.StartToMainMenu();

            Watch.TapAt(HelpPetal);
            Assert.IsType<HelpDialogActivity>(Device.Top);
            // The help has four pages, each closed by a tap in the middle. After the fourth, the
            // main menu is back on top.
            for (int page = 1; page <= 4; page++)
            {
                Assert.IsType<HelpDialogActivity>(Device.Top);
                Device.Tap(160, 160);
            }
            Assert.IsType<WearBeeping.Impl.MainActivity>(Device.Top);

            Watch.TapAt(ProPetal);
            Watch.AssertLogged("intent for another app: android.intent.action.VIEW market://details?id=com.evlaren.hourlychimepro");
            Watch.AssertLogged("Analytics: event \"Get Pro clicked\"");

            // A tap in the middle of the main menu exits the app.
            Device.Tap(160, 160);
            Watch.AssertLogged("finished WearBeeping.Impl.MainActivity");
            Assert.Null(Device.Top); // the launcher finished when it started the watch's screens
        }

        [Fact]
        public void EnabledTimeStoresTheHoursAndSetsTheAlarmsAgain()
        {
            Watch.Install(height: 290); // a round watch whose screen is cut off at the bottom
            Watch.StartToMainMenu();
            Watch.TapAt(TimePetal);
            Assert.IsType<WorkingDateAndTimeActivity>(Device.Top);
            // Keeps the pixels below the middle from before the drag. A drag from OK down to y 215
            // in three moves must leave them unchanged, so no press stays drawn and the screen
            // stays open.
            var unpressed = Watch.ScreenBelowItsMiddle();
            Device.Drag(160, 160, 160, 215, 3); // OK pressed, then released away from it
            Assert.Equal(unpressed, Watch.ScreenBelowItsMiddle());

            // Dragging 30 pixels to the right along the top turns the ring 30 degrees clockwise,
            // which is two hours at 15 degrees an hour.
            Device.Drag(60, 40, 90, 40, 1); // the ring: sleep 21 -> 19
            Device.Tap(195, 70); // Wake
            Device.Drag(90, 40, 60, 40, 1); // the ring: wake 07 -> 09
            // In the free version, choosing days only shows a message, so WakeDays stays empty.
            Device.Tap(160, 255); // Thursday, below its middle
            Watch.AssertLogged("Toast: Choosing days is a pro feature");
            Watch.Clear();
            // The middle tap confirms: the hours are stored and the alarms are cancelled and set
            // again.
            Device.Tap(160, 160);

            Assert.IsType<WearBeeping.Impl.MainActivity>(Device.Top);
            var prefs = new UserPreferences(Device.AppContext);
            Assert.Equal((19, 9), (prefs.StartSleep.Hour, prefs.EndSleep.Hour));
            Assert.Empty(prefs.WakeDays);
            Watch.AssertLogged("Toast: Enabled time changed");
            Watch.AssertLogged("AlarmManager: cancelled hour_beep");
            Watch.AssertLogged("hour_beep");
        }

        [Fact]
        public void VolumeBelowTheFreeMinimumGoesBackTo50()
        {
            Watch.StartToMainMenu();
            Watch.TapAt(VolumePetal);
            Assert.IsType<RangePickerActivity>(Device.Top);

            Device.Drag(60, 40, 260, 40, 1); // 60 -> 100
            // The sound for a new value is expected in the log only after a wait.
            Device.Wait(1500);
            Watch.AssertLogged("MediaPlayer: play _1 volume 1.00/1.00");

            Watch.Clear();
            Device.Drag(90, 40, 60, 40, 1); // 100 -> 92: plays, no message
            Device.Wait(1500);
            Watch.AssertLogged("MediaPlayer: play _1");
            Assert.False(Watch.Logged("Minimum volume"));

            // A slow ten-step drag of 200 pixels to the left takes the volume below 50, and the
            // free version answers with a message.
            Device.Drag(260, 60, 60, 60, 10);
            Device.Wait(1500);
            Watch.AssertLogged("Toast: Minimum volume is 50 in the free version");

            // OK at the bottom stores 50, not the lower value that was picked.
            Device.Tap(160, 213);
            Assert.IsType<WearBeeping.Impl.MainActivity>(Device.Top);
            Assert.Equal(50, new UserPreferences(Device.AppContext).Volume);
        }

        [Fact]
        public void SettingsShowThePaidFeaturesRateAndReturn()
        {
            Watch.StartToMainMenu();
            Watch.TapAt(SettingsPetal);
            Assert.IsType<SettingsMenuActivity>(Device.Top);

            Watch.TapAt(80); // custom interval, near its border with Rate
            Watch.AssertLogged("Toast: This is a paid feature");
            Watch.Clear();
            // Both paid features answer with the same message in the free version.
            Watch.TapAt(-135); // do not disturb
            Watch.AssertLogged("Toast: This is a paid feature");
            Watch.TapAt(100); // rate, across the border
            Watch.AssertLogged("intent for another app: android.intent.action.VIEW market://details?id=com.evlaren.hourlychime");
            Watch.AssertLogged("Analytics: event \"Rating app clicked\"");
            Watch.Clear();
            Device.Tap(160, 60); // exactly above the middle: the first petal, custom interval
            Watch.AssertLogged("Toast: This is a paid feature");

            Device.Tap(160, 160);
            Assert.IsType<WearBeeping.Impl.MainActivity>(Device.Top);
        }

        [Fact]
        public void HourlyChimeSettingsToggleVibrationAndOpenTheLab()
        {
            Watch.StartToMainMenu();
            Watch.TapAt(SettingsPetal);
            // In the settings menu, the petal at -45 degrees opens the hourly chime settings.
            Watch.TapAt(-45);
            Assert.IsType<HourlyChimeSettingsActivity>(Device.Top);

            // In the free version these three petals are pro features, and each gives the same
            // message.
            foreach (var proPetal in new[] { 54.0, -90, -162 })
            {
                Watch.Clear();
                Watch.TapAt(proPetal);
                Watch.AssertLogged("Toast: Available in the pro version");
            }
            // The petal at -18 turns vibration off.
            Watch.TapAt(-18);
            Watch.AssertLogged("Toast: Vibration is off");
            // After the screen is left and reopened, the second item shows HourlyVibrationOff, so
            // the new setting survives reopening.
            Device.Back();
            Watch.TapAt(-45);
            Assert.Same(Icons.Instance(Device.AppContext).HourlyVibrationOff, Watch.MenuOf(Device.Top).Items[1].Icon);

            // The petal at -234 opens the vibration lab.
            Watch.TapAt(-234);
            Assert.IsType<VibrationLabActivity>(Device.Top);
            Assert.False(new UserPreferences(Device.AppContext).IsVibrationEnabled);
        }

        [Fact]
        public void VibrationLabVibratesThePickedHour()
        {
            Watch.StartToMainMenu();
            Watch.TapAt(SettingsPetal);
            Watch.TapAt(-45);
            Watch.TapAt(-234);
            // The hour the lab is expected to show after the drag below: now plus two, wrapped at
            // 24.
            var hour = (DateTime.Now.Hour + 2) % 24;
            var picked = -1;
            Device.Top.FindViewById<Steps.Controls.VibrationLabControl>(Resource.Id.VibrationLab).OnNewTimeSelected += (sender, h) => picked = h;
            var screen = Watch.Screen(); // the first help line is drawn from a fifth of the height down
            // Looks for a pixel with its red channel over 200 anywhere in x 100 to 219 and y 64 to
            // 71. A fifth of 320 is 64.
            Assert.Contains(Enumerable.Range(100, 120), x => Enumerable.Range(64, 8).Any(y => screen.GetPixel(x, y).Red > 200));

            Device.Drag(90, 40, 60, 40, 1); // the ring follows the finger anticlockwise: two hours on
            Device.Tap(160, 232);
            // The button vibrates the picked hour's pattern.
            Watch.AssertLogged($"Vibrator: vibrate [{string.Join(", ", VibrationUtil.GetVibrationPatternForHour(hour))}]");

            // The ring stands at 15 × hour degrees. Adding 356 − 15 × hour brings it to 356, four
            // degrees short of a full turn.
            Watch.Turn(356 - 15 * hour); // 00 is nearest the top
            Device.Tap(160, 232);
            Assert.Equal(0, picked);
            // 356 − 366 = −10 degrees, five degrees from 23 at −15 and ten from 00 at 0.
            Watch.Turn(-366); // on to -10 degrees: 23 is nearest
            Device.Tap(160, 232);
            Assert.Equal(23, picked);
        }

        [Fact]
        public void SwipeLeftOpensTheScreensOwnHelp()
        {
            Watch.StartToMainMenu();
            Device.Swipe(250, 160, 50, 160);
            // A left swipe opens the help for the screen, named by its file prefix, with 3 as the
            // last image index.
            Assert.Equal(("main_menu_help", 3), (Device.Top.Intent.GetStringExtra("help_file_prefix"), Device.Top.Intent.GetIntExtra("last_image_index", 0)));

            Device.Back();
            Watch.TapAt(SettingsPetal);
            Device.Swipe(250, 160, 50, 160);
            Assert.Equal("settings_menu_help", Device.Top.Intent.GetStringExtra("help_file_prefix"));

            Device.Back();
            Watch.TapAt(-45);
            Watch.TapAt(-234);
            // The lab has no help of its own, so the swipe only shows a message and the lab stays
            // on top.
            Device.Swipe(250, 160, 50, 160);
            Assert.IsType<VibrationLabActivity>(Device.Top);
            Watch.AssertLogged("Toast: No help for this screen");

            Device.Drag(60, 160, 260, 160, 10); // a slow drag is no swipe
            Assert.IsType<VibrationLabActivity>(Device.Top);
        }
    }
}
