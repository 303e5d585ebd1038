/*
 * Measures wall-clock time elapsed since construction or the last Reset by subtracting the stored
 * DateTime.Now from the current one.
 */
using System;

namespace SELSATRO.Framework
{
    public class StopWatch
    {
        private System.DateTime startTime;

        public StopWatch()
        {
            startTime = System.DateTime.Now;
        }

        public void Reset()
        {
            startTime = System.DateTime.Now;
        }

        public System.TimeSpan GetElapsedTime()
        {
            System.TimeSpan elapsed = System.DateTime.Now - startTime;

            return elapsed;
        }
    }
}
