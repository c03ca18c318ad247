/*
 * Picks the playback volume for a chime from the edition, the sound setting, the requested volume,
 * the Do Not Disturb state and the music-stream volume. The rules are checked in order, and the
 * first match wins. For the free edition, every path returns at least minFreeVersionVolume. The
 * paid edition gets the requested volume or 0.
 */
using Android.Content;
using Android.Media;
using WearBeeping.Common;

namespace WearBeeping.Impl.Receiver {
    public class VolumeCalculationStrategy {
        private readonly Context _context;
        private readonly GetNotificationManagerDelegate _getNotificationManager;
        private readonly GetAudioManagerDelegate _getAudioManager;

        public VolumeCalculationStrategy(
            Context context,
            GetNotificationManagerDelegate getNotificationManager,
            GetAudioManagerDelegate getAudioManager) {
            _context = context;
            _getNotificationManager = getNotificationManager;
            _getAudioManager = getAudioManager;
        }

        public int Execute(
            bool isFreeVersion, 
            bool isSoundEnabled,
            int volume,
            int minFreeVersionVolume, 
            DnDMode dndMode = DnDMode.All) {

            // A free user who turned sound off still hears the chime at the minimum volume.
            if (isFreeVersion && !isSoundEnabled) {
                return minFreeVersionVolume;
            }

            // Example: free edition, volume 10, minimum 20, returns 20.
            if (isFreeVersion && volume < minFreeVersionVolume) {
                return minFreeVersionVolume;
            }

            var isDndMode = _getNotificationManager(_context).IsDnDMode;
            // A free user in DnD gets the minimum unless the mode is All. With mode All, the check
            // falls through to the stream test.
            if (isFreeVersion & isDndMode && dndMode != DnDMode.All) {
                return minFreeVersionVolume;
            }

            var streamVolume = _getAudioManager(_context).GetStreamVolume(Stream.Music);

            // A muted music stream does not silence the free edition.
            if (isFreeVersion && streamVolume == 0) {
                return minFreeVersionVolume;
            }

            // Example: paid edition, DnD on, mode OnlyChime, volume 40, returns 40. With a mode
            // other than All or OnlyChime, the next check returns 0.
            if (isDndMode && (dndMode == DnDMode.All || dndMode == DnDMode.OnlyChime)) {
                return volume;
            }

            // For the paid edition, a muted music stream or a restrictive DnD mode gives silence.
            if (streamVolume == 0 | isDndMode) {
                return 0;
            }

            if (isSoundEnabled) {
                return volume;
            }

            return 0;
        }
    }
}
