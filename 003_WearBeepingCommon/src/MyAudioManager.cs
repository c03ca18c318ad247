/*
 * Implements IAudioManager by forwarding to the platform AudioManager obtained once from the given
 * context.
 */
using Android.Content;
using Android.Media;

namespace WearBeeping.Common
{
    /// <summary>
    /// Standard audio manager
    /// </summary>
    public class MyAudioManager : IAudioManager  
    {
        private readonly AudioManager _audioManager;

        public MyAudioManager(Context ctx)
        {
            _audioManager = (AudioManager)ctx.GetSystemService(Context.AudioService);
        }

        public int GetStreamVolume(Stream stream)
        {
            // Returns the raw stream index, from 0 to the stream's maximum, not a percentage like
            // GetCurrentSystemVolume.
            return _audioManager.GetStreamVolume(stream);
        }
    }
}
