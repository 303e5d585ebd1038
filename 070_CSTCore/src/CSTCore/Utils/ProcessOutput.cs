/*
 * Holds a run's standard output, standard error and elapsed time, defaulting to empty strings and
 * zero.
 */
using System;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    public class ProcessOutput
    {
        public string StandardOutput = "";
        public string StandardError = "";
        public TimeSpan ElapsedTime = new TimeSpan();
    }
}
