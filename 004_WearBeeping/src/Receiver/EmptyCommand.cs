/*
 * Receiver command that does nothing; the factory returns it for any unrecognized intent action.
 */
using Android.App;
using Android.Content;
using WearBeeping.Common;

namespace WearBeeping.Impl.Receiver {
    public class EmptyCommand : IPlaySoundReceiverCommand {
        public void Execute(Context context, Intent intent) {
            /*noop*/
        }
    }
}
