/*
 * Factory signature that builds a time-change calculation strategy from an Android context.
 */
using Android.Content;
using WearBeeping.Impl.Receiver;

namespace WearBeeping.Receiver {
    public delegate ITimeChangeCalculationStrategy CreateTimeChangeCalculationStrategyDelegate(Context context);
}
