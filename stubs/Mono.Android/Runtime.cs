// Stand-in for Android.Runtime, Android.Net, Android.Annotation, Android.Resource and the Java
// classes the app calls (Java.Lang, Java.Util, Java.Text).
using System;
using System.Globalization;
using System.Reflection;
using StandIn;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        private static Assembly updated;

        /// <summary>As Xamarin does: calls the app's Resource.UpdateIdValues() once, so that library ids become the app's.</summary>
        public static void UpdateIdValues()
        {
            var app = Device.App;
            if (app == null || updated == app)
            {
                return;
            }
            updated = app;
            foreach (var type in app.GetTypes())
            {
                if (type.Name == "Resource")
                {
                    type.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
                }
            }
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string value;

        private Uri(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// A null string is kept here, whereas Android's Uri.parse throws a NullPointerException.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => value;
    }
}

namespace Android.Annotation
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TargetApiAttribute : Attribute
    {
    }
}

namespace Android
{
    public class Resource
    {
        public class Id
        {
            public const int Message = 16908299;
        }
    }
}

namespace Java.Lang
{
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public class Class
    {
        private Class(string name)
        {
            Name = name;
        }

        /// <summary>The Java name of a managed type: its namespace in lower case, then its name.</summary>
        public string Name { get; }

        public static Class FromType(Type type) => new Class(type.Namespace.ToLowerInvariant() + "." + type.Name);
    }
}

namespace Java.Text
{
    public class DateFormat
    {
    }
}

namespace Java.Util
{
    public class Locale
    {
        /// <summary>
        /// Gives the English name of the machine's region whatever the locale, where Java names the
        /// locale's own country in the default locale's language.
        /// </summary>
        public string DisplayCountry => RegionInfo.CurrentRegion.EnglishName;
    }

    public enum CalendarField
    {
        DayOfWeek = 7,
        DayOfYear = 6,
        HourOfDay = 11,
        Minute = 12,
        Millisecond = 14
    }

    /// <summary>Java's lenient calendar in local time: a field set out of its range rolls into the next ones.</summary>
    public abstract class Calendar
    {
        protected DateTime time = DateTime.Now;

        public long TimeInMillis => new DateTimeOffset(DateTime.SpecifyKind(time, DateTimeKind.Local)).ToUnixTimeMilliseconds();

        public int Get(CalendarField field) => field switch
        {
            CalendarField.DayOfWeek => (int)time.DayOfWeek + 1,
            CalendarField.DayOfYear => time.DayOfYear,
            CalendarField.HourOfDay => time.Hour,
            CalendarField.Minute => time.Minute,
            _ => time.Millisecond
        };

        public void Set(CalendarField field, int value)
        {
            time = field switch
            {
                CalendarField.DayOfWeek => time.AddDays(value - Get(field)),
                CalendarField.DayOfYear => time.AddDays(value - time.DayOfYear),
                CalendarField.HourOfDay => time.AddHours(value - time.Hour),
                CalendarField.Minute => time.AddMinutes(value - time.Minute),
                _ => time.AddMilliseconds(value - time.Millisecond)
            };
        }

        public void Set(int year, int month, int date, int hourOfDay, int minute, int second)
        {
            time = new DateTime(year, 1, 1).AddMonths(month).AddDays(date - 1).AddHours(hourOfDay).AddMinutes(minute).AddSeconds(second)
                .AddMilliseconds(time.Millisecond);
        }

        public void Add(CalendarField field, int amount)
        {
            Set(field, Get(field) + amount);
        }
    }

    public class GregorianCalendar : Calendar
    {
    }
}
