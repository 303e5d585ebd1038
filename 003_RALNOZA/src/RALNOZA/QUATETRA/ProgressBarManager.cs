namespace RALNOZA.QUATETRA
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Generic progres bar manager
    /// </summary>
    public class ProgressBarManager
    {
        private enum ProgressBarState {Waiting, Running, Failed, Success};
        private const int PERCENTAGE_CAP = 98;

        /// <summary>
        /// The limit used to estimate the number of tests that will run. 
        /// </summary>
        private const double TEST_COUNT_MULTIPLIER = 1.1;

        /// <summary>
        /// Update frequency
        /// </summary>
        private const int UPDATE_FREQUENCY = 300;

        /// <summary>
        /// The approximate number of tests this calibration file will run. 
        /// </summary>
        private const int DEFAULT_NUMBER_OF_TESTS = 25;

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Threading.Timer updateTimer;

        private double averageTime; // The average amount of seconds per test
        private int numberOfCompletions; // The number of test trees that have run to completion
        private int appxNumTests; // Estimated approximate number of tests to run
        private ProgressBarState currentState; // Set to waiting by default

        private DateTime testTreeStartTime; // Set when the first test starts
        private int currentTestNumber; // Incremented each time a test completes

        private int recordProgressOnFailure; // Records the progress for progress reporting on a failure

        public ProgressBarManager(ProgressBar ProgressBarToManage, int numTests = DEFAULT_NUMBER_OF_TESTS)
        {
            SetApproximateNumberOfTests(numTests);

            progressBar = ProgressBarToManage;
        }

        /// <summary>
        /// Start the timer that controls the progress bar. 
        /// 
        /// This function does nothing if a test is already running.
        /// </summary>
        public void StartRunning() {

            if (currentState != ProgressBarState.Running)
            {
                currentState = ProgressBarState.Running;

                SetProgressBarColor(Color.Green);

                // Counting starts at 1 so that the running estimate, which uses currentTestNumber
                // - 1, reads 0% before any test has completed.
                currentTestNumber = 1;
                testTreeStartTime = DateTime.Now;
                // The state object is never read by UpdateProgressBar. Due time 0 runs the first
                // update immediately, and updates then repeat every 300 ms. The timer fires on a
                // thread-pool thread, not the UI thread.
                updateTimer = new System.Threading.Timer(UpdateProgressBar, new AutoResetEvent(false), 0, UPDATE_FREQUENCY);
            }
        }

        /// <summary>
        /// Signifies a test has completed
        /// </summary>
        public void TestCompleted()
        {
            if (currentState == ProgressBarState.Running)
            {
                currentTestNumber++;
            }
        }

        /// <summary>
        /// Signal to the progress bar that a failure has occurred
        /// </summary>
        public void Fail()
        {
            // The estimate must be taken while the state is still Running. If it were taken after
            // the state is set to Failed, it would just return the previously recorded value.
            recordProgressOnFailure = EstimatePercentComplete();
            currentState = ProgressBarState.Failed;

            SetProgressBarColor(Color.Red);
           
            // Refresh the progress bar one more time to show red. 
            UpdateProgressBar(null);
        }

        /// <summary>
        /// Signal to the progress bar that the tests have completed successfully.
        /// </summary>
        public void Success()
        {
            if (currentState == ProgressBarState.Running)
            {
                currentState = ProgressBarState.Success;
                // Update the statistics
                averageTime = (numberOfCompletions * averageTime + System.DateTime.Now.Subtract(testTreeStartTime).TotalSeconds) / (numberOfCompletions + 1);
                numberOfCompletions++;
            }
        }

        /// <summary>
        /// Signal to the progress bar that it should be waiting.
        /// </summary>
        public void Wait()
        {
            currentState = ProgressBarState.Waiting;
        }

        /// <summary>
        /// Estimates the percentage complete based on the current state of the process. 
        /// 
        /// If a test is in progress, use the current test number and approximate number
        /// of tests. If it has run before, the estimate will be more accurate. 
        /// 
        /// If the test failed, return the last recorded percent complete.
        /// 
        /// If the test has completed, returns 100.
        /// 
        /// </summary>
        /// <returns></returns>
        public int EstimatePercentComplete()
        {
            double percent;

            switch (currentState)
            {
                case ProgressBarState.Waiting:
                    return 0;

                case ProgressBarState.Failed:
                    return recordProgressOnFailure;
                
                case ProgressBarState.Success:
                    return 100;

                case ProgressBarState.Running:

                    // Until one run has succeeded, there is no average time, so progress comes
                    // from the test count instead. This also avoids dividing by an averageTime of
                    // 0.
                    if (numberOfCompletions == 0)
                    {
                        // If we aren't sure how many tests there are, estimate with the 
                        // approximate number of tests
                        percent = Convert.ToDouble(currentTestNumber - 1) / appxNumTests;
                        return Math.Min(PERCENTAGE_CAP, Convert.ToInt32(percent * PERCENTAGE_CAP));
                    }
                    else
                    {
                        // If we've run the test before and no have a good estimate, use that 
                        // average time to determine the percent. 
                        percent = System.DateTime.Now.Subtract(testTreeStartTime).TotalSeconds
                                                    / averageTime;
                        // Elapsed time can exceed the average, so the result is capped at 98. Only
                        // Success ever reports 100.
                        return Math.Min(PERCENTAGE_CAP, Convert.ToInt32(percent * PERCENTAGE_CAP));
                    };
                default:
                    return 0;
            }

        }


        /// <summary>
        /// Updates the progress bar
        /// 
        /// Must use function in order to prevent the application from locking up.
        /// </summary>
        /// <param name="stateInfo"></param>
        private void UpdateProgressBar(Object stateInfo)
        {
            // Ensures that the progress bar is updated from the same
            // thread and the progress bar, which prevents lock ups
            try
            {
                // Invoke marshals the update onto the thread that owns the bar. Any exception,
                // such as one raised while the control is being disposed, is swallowed so that the
                // timer thread survives.
                progressBar.Invoke(new MethodInvoker(delegate {
                    progressBar.Value = EstimatePercentComplete();
                }));
            }
            catch {}
        }

        /// <summary>
        /// Sets the approximated number of tests to be run.
        /// </summary>
        /// <param name="appxNumber"></param>
        public void SetApproximateNumberOfTests(int appxNumber)
        {
            if (appxNumber > 0)
            {
                // Pads the count by 10%, rounded by Convert (25 becomes 27.5, which rounds to 28
                // under banker's rounding). Zero or negative input leaves the previous value
                // unchanged.
                appxNumTests = Convert.ToInt32(appxNumber * TEST_COUNT_MULTIPLIER);
            }
        }


        private void SetProgressBarColor(Color color)
        {
            try
            {
                progressBar.Invoke(new MethodInvoker(delegate {
                    // The colour is changed together with setting the Continuous style.
                    progressBar.Style = ProgressBarStyle.Continuous;
                    progressBar.ForeColor = color;
                }));
            }
            catch { }
        }


    }
}
