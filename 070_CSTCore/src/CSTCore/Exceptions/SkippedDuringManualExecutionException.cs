/*
 * Marks a step skipped during manual execution; Message is overridden to return the constructor's
 * text, which is empty by default.
 */
using System;

namespace CSTCore.Exceptions
{
    public class SkippedDuringManualExecutionException : Exception
    {
        string message;

        public override string Message
        {
            get
            {
                return this.message;
            }
        }

        public SkippedDuringManualExecutionException(string message = "")
        {
            this.message = message;
        }
    }
}
