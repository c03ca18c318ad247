/*
 * Fluent sound contract: WithVolume and WithVibrationPattern return an ISound to chain before
 * calling Play.
 */
namespace WearBeeping.Common
{
    public interface ISound
    {
        void Play(bool vibrate = true);
        void Play(int vol, bool vibrate = true);
        ISound WithVolume(int volume);
        ISound WithVibrationPattern(long[] vibrationPattern);

    }
}
