// Stand-in for Android.OS and Android.Media: the device's vibrator, wake lock, clocks, audio
// streams and media player, each reporting what it does to the device log.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using StandIn;

namespace Android.OS
{
    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        Marshmallow = 23,
        NMr1 = 25
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// A fixed API level 25 in this stub, unlike Android, which reports the device's own.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.NMr1;
        }
    }

    public static class SystemClock
    {
        /// <summary>Milliseconds since the machine booted, as Android counts since the device booted.</summary>
        public static long ElapsedRealtime() => Environment.TickCount64;
    }

    public class Vibrator
    {
        public static Vibrator FromContext(Context context) => (Vibrator)context.GetSystemService(Context.VibratorService);

        public void Vibrate(long[] pattern, int repeat)
        {
            // Only logs the pattern and ignores repeat, where Android vibrates by the pattern and
            // repeats from that index unless it is -1.
            Device.Log("Vibrator", $"vibrate [{string.Join(", ", pattern)}]");
        }
    }

    public enum WakeLockFlags
    {
        Partial = 1
    }

    public class PowerManager
    {
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock(tag);

        public class WakeLock
        {
            private readonly string tag;

            internal WakeLock(string tag)
            {
                this.tag = tag;
            }

            public bool IsHeld { get; private set; }

            public void Acquire()
            {
                // Not counted here: one Release clears IsHeld after any number of Acquire calls,
                // while Android's wake locks are reference-counted by default.
                IsHeld = true;
                Device.Log("PowerManager", $"wake lock {tag} acquired");
            }

            public void Release()
            {
                IsHeld = false;
                Device.Log("PowerManager", $"wake lock {tag} released");
            }
        }
    }
}

namespace Android.Media
{
    public enum Stream
    {
        Music = 3
    }

    public enum Adjust
    {
        ToggleMute = 101
    }

    [Flags]
    public enum VolumeNotificationFlags
    {
        PlaySound = 4
    }

    public class AudioManager
    {
        public const int MaxMusicVolume = 15;
        private readonly Dictionary<Stream, int> volumes = new Dictionary<Stream, int>();
        private readonly HashSet<Stream> muted = new HashSet<Stream>();

        public int GetStreamMaxVolume(Stream streamType) => MaxMusicVolume;

        public int GetStreamVolume(Stream streamType)
        {
            lock (volumes)
            {
                return muted.Contains(streamType) ? 0 : volumes.TryGetValue(streamType, out var v) ? v : 10;
            }
        }

        public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags)
        {
            lock (volumes)
            {
                volumes[streamType] = Math.Max(0, Math.Min(MaxMusicVolume, index));
                if (index > 0)
                {
                    muted.Remove(streamType);
                }
            }
        }

        public void AdjustStreamVolume(Stream streamType, Adjust direction, VolumeNotificationFlags flags)
        {
            lock (volumes)
            {
                // The direction is ignored and each call toggles mute in this stub, while Android
                // raises, lowers or mutes as the direction says.
                if (!muted.Remove(streamType))
                {
                    muted.Add(streamType);
                }
            }
        }
    }

    public class MediaPlayer
    {
        private readonly string name;
        private readonly long durationMs;
        private float left = 1f;
        private float right = 1f;

        private MediaPlayer(string name, long durationMs)
        {
            this.name = name;
            this.durationMs = durationMs;
        }

        public event EventHandler Completion;

        /// <summary>Opens a raw resource; as on Android, answers null where it can't be opened.</summary>
        public static MediaPlayer Create(Context context, int resid)
        {
            using (var stream = Device.OpenResource(resid))
            {
                if (stream == null)
                {
                    return null;
                }
                var wav = new BinaryReader(stream);
                wav.ReadBytes(28);
                var byteRate = wav.ReadInt32();
                wav.ReadBytes(8);
                var dataSize = wav.ReadInt32();
                return new MediaPlayer(Device.ResourceName(resid).Name, dataSize * 1000L / Math.Max(1, byteRate));
            }
        }

        public void SetVolume(float leftVolume, float rightVolume)
        {
            left = leftVolume;
            right = rightVolume;
        }

        public void Start()
        {
            var audio = (AudioManager)Device.AppContext.GetSystemService(Context.AudioService);
            Device.Log("MediaPlayer", $"play {name} volume {left:0.00}/{right:0.00} music stream {audio.GetStreamVolume(Stream.Music)}/{AudioManager.MaxMusicVolume}");
            Device.Post(() => Completion?.Invoke(this, EventArgs.Empty), durationMs);
        }

        public void Reset()
        {
        }

        public void Release()
        {
        }
    }
}
