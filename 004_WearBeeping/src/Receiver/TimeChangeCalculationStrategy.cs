/*
 * Measures how far the wall clock has been moved since the app last ran, storing its state in
 * SharedPreferences. ApplicationRun records a baseline pair, the wall time and the
 * elapsed-since-boot time, and clears the stored delta. CalculateCurrentDelta predicts the current
 * wall time from the baseline plus real elapsed time. It treats the difference as the total manual
 * shift, returns only the part not reported before, and adds that part to the stored total.
 */
using Android.Content;
using Android.OS;
using Java.Lang;
using WearBeeping.Receiver;

namespace WearBeeping.Impl.Receiver {
    internal class TimeChangeCalculationStrategy : ITimeChangeCalculationStrategy {
        private const string TimeChangesDeltaKey = "deltakey";
        private const string TimeAppRunKey = "timeAppRunKey";
        private const string ElapsedTimeBeforeRunKey = "elapsedTimeBeforeRunKey";
        private const string ReceiverPreferencesFileName = "com.steps.houlychime.reciverdata";

        private Context context;

        private long delta;
        private long timeOfAppRun;
        private long elapsedTimeBeforeRun;
        private GetCurrentTimeMillisDelegate getCurrentTimeMillis;
        private GetElapsedRealTimeDelegate getElapsedRealTime;

        public TimeChangeCalculationStrategy() {
            getCurrentTimeMillis = () => JavaSystem.CurrentTimeMillis();
            getElapsedRealTime = () => SystemClock.ElapsedRealtime();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the clock delegates are set before the
        /// defaults below call them.
        /// </summary>
        public TimeChangeCalculationStrategy(Context context) : this() {
            this.context = context;
            // On first use the keys are absent, so the baseline defaults to the current readings
            // and the stored delta to 0. A delta computed right afterwards is therefore about
            // zero.
            using (ISharedPreferences prefs = context.GetSharedPreferences(ReceiverPreferencesFileName, FileCreationMode.Private)) {
                delta = prefs.GetLong(TimeChangesDeltaKey, 0L);
                timeOfAppRun = prefs.GetLong(TimeAppRunKey, getCurrentTimeMillis());
                elapsedTimeBeforeRun = prefs.GetLong(ElapsedTimeBeforeRunKey, getElapsedRealTime());
            }
        }

        public void ApplicationRun() {
            long time = getCurrentTimeMillis();

            // Commit writes synchronously, so the new baseline is in storage before this returns.
            using (ISharedPreferences prefs = context.GetSharedPreferences(ReceiverPreferencesFileName, FileCreationMode.Private)) {
                using (ISharedPreferencesEditor edit = prefs.Edit()) {
                    edit.PutLong(TimeAppRunKey, time);
                    edit.PutLong(ElapsedTimeBeforeRunKey, getElapsedRealTime());
                    // Resetting the stored delta matches the new baseline. Without the reset, a
                    // later calculation would subtract shifts already absorbed into the baseline.
                    edit.PutLong(TimeChangesDeltaKey, 0L);

                    edit.Commit();
                }
            }
        }

        public long CalculateCurrentDelta() {
            long currentTime = getCurrentTimeMillis();
            long currentElapsedTime = getElapsedRealTime();

            // Example: the baseline is wall 1,000,000 at elapsed 50,000. Later, elapsed is 110,000
            // and the clock was moved forward 30 s, so wall is 1,090,000. The predicted wall time
            // is 1,060,000, giving a shift of 30,000, minus a stored 0, which returns 30,000.
            long delta = currentTime - (timeOfAppRun + currentElapsedTime - elapsedTimeBeforeRun) - this.delta;

            // Only the stored value changes, not the field. A new instance created after this
            // example reads 30,000 and returns 0 if nothing else moved.
            UpdateDelta(this.delta + delta);

            return delta;
        }

        private void UpdateDelta(long newDelta) {
            using (ISharedPreferences prefs = context.GetSharedPreferences(ReceiverPreferencesFileName, FileCreationMode.Private)) {
                using (ISharedPreferencesEditor edit = prefs.Edit()) {
                    edit.PutLong(TimeChangesDeltaKey, newDelta);
                    edit.Commit();
                }
            }
        }
    }
}
