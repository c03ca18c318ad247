/*
 * Defines a one-method contract that acts on a received Android intent and its context.
 */
using Android.Content;

namespace WearBeeping.Impl.Receiver {
    public interface IPlaySoundReceiverCommand {
        void Execute(Context context, Intent intent);
    }
}
