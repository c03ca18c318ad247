/*
 * Keeps one static partial wake lock shared across the process. AcquirePartial releases any
 * previous lock before creating and acquiring a new one, and Release frees it and clears the
 * field.
 */
using Android.Content;
using Android.OS;

namespace WearBeeping.Common
{
    public class WakeLocker
    {
        private static PowerManager.WakeLock _wakeLock;

        public static void AcquirePartial(Context ctx, string appTag)
        {
            _wakeLock?.Release();

            var powerManager = (PowerManager)ctx.GetSystemService(Context.PowerService);
            // A partial lock keeps the CPU running while the screen may turn off.
            _wakeLock = powerManager.NewWakeLock(WakeLockFlags.Partial, appTag);

            _wakeLock.Acquire();
        }

        public static void Release()
        {
            if (_wakeLock != null && _wakeLock.IsHeld)
            {
                _wakeLock.Release();
                _wakeLock = null;
            }
        }
    }
}
