/*
 * Factory signature that yields an audio-manager wrapper for a given Android context.
 */
using Android.Content;
using WearBeeping.Common;

namespace WearBeeping.Impl.Receiver {
    public delegate IAudioManager GetAudioManagerDelegate(Context ctx);
}
