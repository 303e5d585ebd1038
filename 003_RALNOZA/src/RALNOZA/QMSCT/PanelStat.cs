/*
 * Keeps running counts and timing for devices tested on a panel. Calls are meant to come in pairs:
 * DeviceStartedExecution stamps the start and counts the device, and DeviceCompleted adds the
 * elapsed time to a total kept as DateTime ticks and counts a pass or fail. The getters derive
 * yield and times from these fields, and ResetStats returns everything to zero.
 */
using System;

namespace RALNOZA.QMSCT
{
    public class PanelStat
    {
        DateTime lastCompletionTime = DateTime.Now;
        /// <summary>
        /// Used as a duration accumulator: its ticks are the summed test time.
        /// </summary>
        DateTime totalTestTime = new DateTime(0);
        DateTime startTime = DateTime.Now;
        DateTime completionTime = DateTime.Now;
        int devicesTested = 0;
        int devicesPassed = 0;
        int devicesFailed = 0;

        public enum TestResult
        {
            Passed, Failed
        };

        public void DeviceStartedExecution()
        {
            startTime = DateTime.Now;
            ++devicesTested;
        }

        public void DeviceCompleted(TestResult state)
        {
            lastCompletionTime = DateTime.Now;
            completionTime = DateTime.Now;

            //compute test time
            //add to total test time
            TimeSpan diff = completionTime.Subtract(startTime);
            Int64 totalTicks = diff.Ticks;
            totalTicks += totalTestTime.Ticks;
            DateTime newTime = new DateTime(totalTicks);
            totalTestTime = newTime;

            //set pass/fail status
            if (state == TestResult.Passed)
                ++devicesPassed;
            else if (state == TestResult.Failed)
                ++devicesFailed;
        }

        /// <summary>
        /// Yield is the percentage of started devices that passed, so a device started but not
        /// completed lowers it: 3 passed of 4 gives 75.0.
        /// </summary>
        public void GetYieldStats(out double yield, out int passed, out int failed)
        {
            yield = passed = failed = 0;
            passed = devicesPassed;
            failed = devicesFailed;
            if (devicesTested > 0)
            {
                yield = passed / (double)devicesTested;
                yield *= 100.0;
            }
        }

        /// <summary>
        /// Only the minute and second components are returned, so a 1 h 5 min 10 s test gives 5 and
        /// 10.
        /// </summary>
        public void GetTestTime(out double mins, out double secs)
        {
            TimeSpan diff = completionTime.Subtract(startTime);
            mins = diff.Minutes;
            secs = diff.Seconds;
        }

        /// <summary>
        /// The average is total ticks divided by devices started: 3 minutes over 4 devices gives 0
        /// minutes and 45 seconds.
        /// </summary>
        public void GetAvgTestTime(out double mins, out double secs)
        {
            Int64 ticks = totalTestTime.Ticks;
            if (devicesTested > 0)
                ticks /= devicesTested;
            DateTime test = new DateTime(ticks);
            mins = test.Minute;
            secs = test.Second;
        }

        /// <summary>
        /// Reports the accumulated test time, not wall-clock time, as hour and minute; whole days
        /// are dropped.
        /// </summary>
        public void GetTotalUpTime(out double hours, out double mins)
        {
            hours = totalTestTime.Hour;
            mins = totalTestTime.Minute;
        }

        public double TimeElapsedSinceLastTest()
        {
            return DateTime.Now.Subtract(lastCompletionTime).TotalSeconds;
        }


        public void ResetLastCompletionTime()
        {
            lastCompletionTime = DateTime.Now;
        }


        public void ResetStats()
        {
            DateTime newTime = new DateTime(0);
            totalTestTime = newTime;
            startTime = DateTime.Now;
            completionTime = DateTime.Now;
            lastCompletionTime = DateTime.Now;
            devicesTested = 0;
            devicesPassed = 0;
            devicesFailed = 0;
        }
    }
}
