/*
 * Clock source for milliseconds since boot; the strategy defaults it to
 * SystemClock.ElapsedRealtime.
 */
namespace WearBeeping.Receiver{
    public delegate long GetElapsedRealTimeDelegate();
}
