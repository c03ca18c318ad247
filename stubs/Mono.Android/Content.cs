// Stand-in for Android.Content, Android.Content.Res and Android.Content.PM: contexts and their
// system services, intents, receivers, shared preferences kept in the device's data folder,
// the app's resources and its package information.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using StandIn;

namespace Android.Content
{
    public class Context
    {
        public const string AlarmService = "alarm";
        public const string AudioService = "audio";
        public const string NotificationService = "notification";
        public const string VibratorService = "vibrator";
        public const string PowerService = "power";

        public Resources Resources { get; } = new Resources();
        public string PackageName => Device.PackageName;
        public Context ApplicationContext => Device.AppContext;
        public PackageManager PackageManager { get; } = new PackageManager();

        public object GetSystemService(string name)
        {
            lock (Device.Services)
            {
                if (!Device.Services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        AlarmService => new AlarmManager(),
                        AudioService => new Media.AudioManager(),
                        NotificationService => new NotificationManager(),
                        VibratorService => new OS.Vibrator(),
                        PowerService => new OS.PowerManager(),
                        _ => null
                    };
                    Device.Services[name] = service;
                }
                return service;
            }
        }

        public string GetString(int resId) => Resources.GetString(resId);

        public Drawable GetDrawable(int id) => Resources.GetDrawable(id);

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public virtual void StartActivity(Intent intent) => Device.StartActivity(intent, null, -1);
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public class ComponentName
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionTimeSet = "android.intent.action.TIME_SET";
        public const string ActionTimezoneChanged = "android.intent.action.TIMEZONE_CHANGED";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionUninstallPackage = "android.intent.action.UNINSTALL_PACKAGE";
        public const string ExtraReturnResult = "android.intent.extra.RETURN_RESULT";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext.PackageName, Java.Lang.Class.FromType(type).Name);
        }

        public string Action { get; set; }
        public Net.Uri Data { get; private set; }
        public ComponentName Component { get; private set; }
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent SetData(Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent PutExtra(string name, bool value) => Put(name, value);

        public Intent PutExtra(string name, int value) => Put(name, value);

        public Intent PutExtra(string name, long value) => Put(name, value);

        public Intent PutExtra(string name, string value) => Put(name, value);

        private Intent Put(string name, object value)
        {
            Extras[name] = value;
            return this;
        }

        public bool GetBooleanExtra(string name, bool defaultValue) => Extras.TryGetValue(name, out var v) && v is bool b ? b : defaultValue;

        public int GetIntExtra(string name, int defaultValue) => Extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;

        public string GetStringExtra(string name) => Extras.TryGetValue(name, out var v) ? v as string : null;

        /// <summary>Android's filterEquals: action, data and component, not the extras.</summary>
        public bool FilterEquals(Intent other) =>
            Action == other.Action && Data?.ToString() == other.Data?.ToString() && Component?.ClassName == other.Component?.ClassName;
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface ISharedPreferences : IDisposable
    {
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IDisposable
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    /// <summary>Preferences kept as Android keeps them: one XML file a name under shared_prefs/.</summary>
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        private readonly string file;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, object> edits = new Dictionary<string, object>();

        private SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
            {
                foreach (var e in XElement.Load(file).Elements())
                {
                    var value = (string)e.Attribute("value");
                    values[(string)e.Attribute("name")] = e.Name.LocalName switch
                    {
                        "int" => int.Parse(value),
                        "long" => long.Parse(value),
                        "boolean" => bool.Parse(value),
                        _ => e.Value
                    };
                }
            }
        }

        internal static void Reset()
        {
            lock (open)
            {
                open.Clear();
            }
        }

        internal static SharedPreferences Open(string name)
        {
            var file = Path.Combine(Device.DataDir, "shared_prefs", name + ".xml");
            lock (open)
            {
                if (!open.TryGetValue(file, out var prefs))
                {
                    open[file] = prefs = new SharedPreferences(file);
                }
                return prefs;
            }
        }

        /// <summary>
        /// A stored value of another type gives defValue here; Android's typed getters throw a
        /// ClassCastException for it.
        /// </summary>
        private T Get<T>(string key, T defValue)
        {
            lock (values)
            {
                return values.TryGetValue(key, out var v) && v is T t ? t : defValue;
            }
        }

        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        /// <summary>
        /// Answers the preferences object itself, so every editor shares one set of pending edits
        /// and one Commit; Android's edit() hands out a new Editor each time.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;

        private ISharedPreferencesEditor Put(string key, object value)
        {
            lock (values)
            {
                edits[key] = value;
            }
            return this;
        }

        public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
        public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
        public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
        public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

        public bool Commit()
        {
            lock (values)
            {
                foreach (var edit in edits)
                {
                    values[edit.Key] = edit.Value;
                }
                edits.Clear();
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                new XElement("map", values.Select(v => v.Value switch
                {
                    int i => new XElement("int", new XAttribute("name", v.Key), new XAttribute("value", i)),
                    long l => new XElement("long", new XAttribute("name", v.Key), new XAttribute("value", l)),
                    bool b => new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b)),
                    _ => new XElement("string", new XAttribute("name", v.Key), v.Value)
                })).Save(file);
                return true;
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Configuration Configuration { get; } = new Configuration();

        public string GetString(int id) => Device.GetString(id);

        public Drawable GetDrawable(int id) => GetDrawable(id, null);

        /// <summary>
        /// The packaged file is always decoded as a bitmap and the theme is ignored; Android also
        /// inflates XML drawables such as shapes and vectors and applies the theme to them.
        /// </summary>
        public Drawable GetDrawable(int id, Theme theme)
        {
            using (var stream = Device.OpenResource(id))
            {
                if (stream == null)
                {
                    throw new NotFoundException($"Drawable {Device.ResourceName(id).Name} with resource ID #0x{id:x}");
                }
                return new BitmapDrawable(SkiaSharp.SKBitmap.Decode(stream));
            }
        }

        public class Theme
        {
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class Configuration
    {
        public Java.Util.Locale Locale { get; } = new Java.Util.Locale();
    }
}

namespace Android.Content.PM
{
    public enum PackageInfoFlags
    {
        MatchAll = 0x20000
    }

    public class PackageInfo
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager
    {
        /// <summary>
        /// Only the app's own package is known and the flags are ignored; any other name throws
        /// NameNotFoundException, even where Android would find an installed package.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Device.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }
            return new PackageInfo { VersionName = Device.VersionName };
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
