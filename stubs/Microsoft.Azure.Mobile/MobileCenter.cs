// Stand-in for the MobileCenter SDK (Microsoft.Azure.Mobile): analytics events go to the device
// log, with their names and properties; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Azure.Mobile
{
    public static class MobileCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            Android.Util.Log.Info("MobileCenter", $"started {string.Join(", ", services.Select(s => s.Name))}");
        }
    }
}

namespace Microsoft.Azure.Mobile.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            var values = properties == null ? "" : " " + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            Android.Util.Log.Info("Analytics", $"event \"{name}\"{values}");
        }
    }
}

namespace Microsoft.Azure.Mobile.Crashes
{
    public static class Crashes
    {
    }
}
