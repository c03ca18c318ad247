/*
 * Plays one raw resource through MediaPlayer, raising the music stream to its maximum for the
 * duration and unmuting it if it was muted, while scaling the player's own gain by a logarithmic
 * volume, with optional vibration. Play creates the player lazily; its completion handler restores
 * the saved stream volume and mute state and calls Dispose, which releases the player so the next
 * Play builds a new one.
 */
using System;
using Android.Content;
using Android.Media;
using Android.OS;

namespace WearBeeping.Common
{
    public class Sound : IDisposable, ISound
    {
        #region Fields

        private MediaPlayer mediaPlayer;

        private readonly Vibrator vibrator;

        private long[] vibrationPattern = new long[] { };

        private readonly int resourceId;

        private readonly Context context;

        private float volume;

        private readonly AudioManager audioManager;

        #endregion

        #region Constructor

        public Sound(Context context, int resourceId)
        {
            this.resourceId = resourceId;
            this.context = context;
            vibrator = (Vibrator) context.GetSystemService(Context.VibratorService);
            this.audioManager = (AudioManager)context.GetSystemService(Context.AudioService);
            // Default volume level 40 on the 0–100 scale that WithVolume expects.
            WithVolume(40);
        }

        #endregion

        #region Functions

        public void Play(bool vibrate = true)
        {
            var wasSilent = false;
            var oldVolume = 0;

            // A player that still exists is restarted as it is, without saving or changing the
            // stream volume again.
            if (mediaPlayer == null)
            {

                if (context.IsSystemVolumeMuted())
                {
                    this.audioManager.AdjustStreamVolume(Android.Media.Stream.Music, Adjust.ToggleMute, VolumeNotificationFlags.PlaySound);
                    oldVolume = audioManager.GetStreamVolume(Stream.Music);
                    wasSilent = true;
                }
                else
                    oldVolume = audioManager.GetStreamVolume(Stream.Music);

                var maxVolume = audioManager.GetStreamMaxVolume(Stream.Music);

                this.audioManager.SetStreamVolume(Android.Media.Stream.Music, maxVolume, VolumeNotificationFlags.PlaySound);

                mediaPlayer = MediaPlayer.Create(context, resourceId);

                // oldVolume and wasSilent are captured per player, so the state restored is the
                // one saved when this player was created.
                mediaPlayer.Completion += (sender, args) =>
                {
                    audioManager.SetStreamVolume(Stream.Music, oldVolume, VolumeNotificationFlags.PlaySound);

                    if (wasSilent)
                        this.audioManager.AdjustStreamVolume(Android.Media.Stream.Music, Adjust.ToggleMute, VolumeNotificationFlags.PlaySound);

                    Dispose();
                };
            }

            // volume holds an attenuation, so the player gain is its complement.
            mediaPlayer.SetVolume(1-volume, 1-volume);

            
            mediaPlayer.Start();

            // A repeat index of −1 plays the pattern once.
            if (vibrate && vibrationPattern.Length > 0)
                vibrator.Vibrate(vibrationPattern, -1);
        }

        public void Play(int vol, bool vibrate = true)
        {
            WithVolume(vol);
            Play(vibrate);
        }

        public void Dispose()
        {
            mediaPlayer?.Reset();
            mediaPlayer?.Release();
            mediaPlayer = null;
        }

        public ISound WithVolume(int vol)
        {
            // Maps 0–100 to an attenuation of log(100 − vol)/log(100): 40 gives log 60 / log 100 ≈
            // 0.89, so gain ≈ 0.11; 99 and above give 0, which is full gain.
            volume = (float) (Math.Log(Math.Max(1, 100 - vol)) / Math.Log(100));
            return this;
        }

        public ISound WithVibrationPattern(long[] pattern)
        {
            this.vibrationPattern = pattern;
            return this;
        }

        #endregion
    }
}
