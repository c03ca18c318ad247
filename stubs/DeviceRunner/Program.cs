// Runner of the stand-in device: installs an app (PhoneBeeping unless --app names another), then
// reads commands, one a line, from a file or standard input, and prints the device log.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Media;
using StandIn;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: DeviceRunner DATA_DIR [COMMANDS_FILE] [--app ASSEMBLY]");
    return 2;
}
var appIndex = Array.IndexOf(args, "--app");
var appName = appIndex >= 0 ? args[appIndex + 1] : "PhoneBeeping";
var positional = args.Where((a, i) => appIndex < 0 || (i != appIndex && i != appIndex + 1)).ToArray();
var input = positional.Length > 1 ? new StreamReader(positional[1]) : Console.In;

Device.LogSink = Console.WriteLine;
Device.Install(Assembly.Load(appName), positional[0]);
var failed = false;

string line;
while ((line = input.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#"))
    {
        continue;
    }
    float F(int i) => float.Parse(words[i], System.Globalization.CultureInfo.InvariantCulture);
    Console.WriteLine($"> {line.Trim()}");
    try
    {
        switch (words[0])
        {
            case "screen":
                Device.ScreenWidth = (int)F(1);
                Device.ScreenHeight = (int)F(2);
                break;
            case "start":
                Device.Start();
                break;
            case "tap":
                Device.Tap(F(1), F(2));
                break;
            case "swipe":
                Device.Swipe(F(1), F(2), F(3), F(4));
                break;
            case "drag":
                Device.Drag(F(1), F(2), F(3), F(4), words.Length > 5 ? (int)F(5) : 10);
                break;
            case "back":
                Device.Back();
                break;
            case "wait":
                Device.Wait((int)F(1));
                break;
            case "shot":
                Device.Shot(words[1]);
                Console.WriteLine($"screenshot {words[1]}: {Device.Top?.GetType().FullName}");
                break;
            case "broadcast":
                var intent = new Intent(words[1]);
                foreach (var pair in words.Skip(2).Select(w => w.Split('=', 2)))
                {
                    if (int.TryParse(pair[1], out var number))
                    {
                        intent.PutExtra(pair[0], number);
                    }
                    else if (bool.TryParse(pair[1], out var flag))
                    {
                        intent.PutExtra(pair[0], flag);
                    }
                    else
                    {
                        intent.PutExtra(pair[0], pair[1]);
                    }
                }
                Device.SendBroadcast(intent);
                Device.Pump();
                break;
            case "alarms":
                foreach (var alarm in Device.DescribeAlarms())
                {
                    Console.WriteLine($"alarm {alarm}");
                }
                break;
            case "fire":
                if (!Device.FireNextAlarm())
                {
                    Console.WriteLine("no alarm is set");
                }
                break;
            case "dnd":
                Device.InterruptionFilter = Enum.Parse<InterruptionFilter>(words[1], true);
                break;
            case "volume":
                ((AudioManager)Device.AppContext.GetSystemService(Context.AudioService)).SetStreamVolume(Android.Media.Stream.Music, (int)F(1), 0);
                break;
            case "notification":
                Device.TapNotification((int)F(1));
                break;
            default:
                Console.WriteLine($"unknown command: {words[0]}");
                failed = true;
                break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine($"FATAL EXCEPTION: {(e is TargetInvocationException t ? t.InnerException : e)}");
        failed = true;
    }
}
Device.Pump();
return failed ? 1 : 0;
