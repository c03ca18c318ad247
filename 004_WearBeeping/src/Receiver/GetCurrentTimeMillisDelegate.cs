/*
 * Clock source for wall-clock milliseconds; the strategy defaults it to
 * JavaSystem.CurrentTimeMillis.
 */
namespace WearBeeping.Receiver{
    public delegate long GetCurrentTimeMillisDelegate();
}
