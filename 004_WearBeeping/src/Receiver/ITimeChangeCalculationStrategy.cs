/*
 * Measures wall-clock jumps: ApplicationRun sets the baseline and CalculateCurrentDelta reports
 * the shift since.
 */
using Java.Lang;

namespace WearBeeping.Impl.Receiver {
    public interface ITimeChangeCalculationStrategy {
        long CalculateCurrentDelta();

        void ApplicationRun();
    }
}
