/*
 * Abstraction over reading one stream's volume, implemented by MyAudioManager.
 */
using Android.Media;

namespace WearBeeping.Common
{
    public interface IAudioManager
    {
        int GetStreamVolume(Stream stream);
    }
}
