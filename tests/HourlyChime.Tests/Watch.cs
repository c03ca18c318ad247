using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HourlyChime.Tests
{
    /// <summary>Installs an app on a new stand-in device and looks at what the device logged.</summary>
    public static class Watch
    {
        public static void Install(Assembly app = null, int width = 320, int height = 320)
        {
            // Each install gets a new data folder, so no preferences or alarms carry over between
            // tests.
            Device.Install(app ?? typeof(PhoneBeeping.MainActivity).Assembly, Path.Combine(Path.GetTempPath(), "hourlychime-tests", Guid.NewGuid().ToString()));
            Device.ScreenWidth = width;
            Device.ScreenHeight = height;
            // a new device starts the app in a new process, with none of its statics set
            typeof(WearBeeping.Impl.Icons).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Starts the app from its launcher and closes What's New, as a first start shows it.</summary>
        public static void StartToMainMenu()
        {
            Device.Start();
            Device.Tap(160, 160);
            Assert.IsType<WearBeeping.Impl.MainActivity>(Device.Top);
        }

        /// <summary>The menu that a screen built and shows.</summary>
        public static Steps.Controls.Menu MenuOf(Android.App.Activity screen) =>
            (Steps.Controls.Menu)screen.GetType().GetField("menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);

        /// <summary>Turns a ring by drags across its top, a degree a pixel: anticlockwise, or clockwise where negative.</summary>
        public static void Turn(int degrees)
        {
            while (degrees != 0)
            {
                // Each drag stays within 35 to 285 on a 320-pixel screen. For example, 300 degrees
                // becomes a drag of 250 and then one of 50.
                var step = Math.Clamp(degrees, -250, 250);
                var from = step > 0 ? 285 : 35;
                Device.Drag(from, 40, from - step, 40, 1);
                degrees -= step;
            }
        }

        /// <summary>The screen as the device draws it.</summary>
        public static SkiaSharp.SKBitmap Screen()
        {
            // A new file for each shot, so one shot never reads another's image.
            var file = Path.Combine(Path.GetTempPath(), "hourlychime-tests", Guid.NewGuid() + ".png");
            Device.Shot(file);
            return SkiaSharp.SKBitmap.Decode(file);
        }

        /// <summary>The screen's pixels below its middle, where no toast is drawn.</summary>
        public static byte[] ScreenBelowItsMiddle()
        {
            var screen = Screen();
            // This skips the top half of the rows. At a height of 320 the bytes start at row 160.
            return screen.Bytes.Skip(screen.RowBytes * screen.Height / 2).ToArray();
        }

        public static void Clear() => Device.LogLines.Clear();

        /// <summary>
        /// This matches substrings, so a short text matches any line that contains it.
        /// </summary>
        public static bool Logged(string text) => Device.LogLines.Any(l => l.Contains(text));

        public static void AssertLogged(string text) => Assert.True(Logged(text), $"not in the device log: {text}\n{string.Join("\n", Device.LogLines)}");

        /// <summary>Taps the petal of a flower menu of n petals whose middle lies at the given angle (degrees, counter-clockwise from 3 o'clock).</summary>
        public static void TapAt(double angle, int radius = 100)
        {
            var rad = angle * Math.PI / 180;
            // Screen y grows downwards, so the sine is subtracted. The centre 160,160 assumes a
            // 320-pixel screen. For example, 54 degrees at radius 100 taps near (218.8, 79.1).
            Device.Tap(160 + (float)(radius * Math.Cos(rad)), 160 - (float)(radius * Math.Sin(rad)));
        }
    }
}
