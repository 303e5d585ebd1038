/*
 * Measures wall-clock time, read from DateTime.Now, since construction or the last Reset.
 */
using System;
using System.Threading;

namespace CSTCore.Utils
{
    public class StopWatch
    {
        private DateTime startTime;

        public StopWatch()
        {
            startTime = DateTime.Now;
        }

        public void Reset()
        {
            startTime = DateTime.Now;
        }

        public TimeSpan GetElapsedTime()
        {
            TimeSpan timeElapsed = DateTime.Now - startTime;
            return timeElapsed;
        }

        public void WaitForTotalMillisecondsToReach(int totalMilliseconds)
        {
            // Polls every 10 ms and returns at the first poll at or past the target; a target
            // already passed returns at once.
            while (GetElapsedTime().TotalMilliseconds < totalMilliseconds)
            {
                Thread.Sleep(10);
            }
        }
    }
}
