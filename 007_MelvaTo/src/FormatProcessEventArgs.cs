using System;

namespace MelvaTo
{
    /// <summary>
    /// FormatProcessEventArgs contains data necessary for updating the status
    /// of the data being imported
    /// </summary>
    /// <remarks>FormatProcessEventArgs object is sent to the client as a Event Argument
    /// when the FormatProcessEventHandlers are fired. It basically stores the current 
    /// row being processed and the number of rows in total.
    /// </remarks>
    public class FormatProcessEventArgs : EventArgs
    {
        public int CurrentCount;
        public int TotalCount;
        private int inc;
        /// <summary>
        /// Returns the Percentage of file completed 
        /// </summary>
        public int Percentage
        {
            // Integer percentage that truncates, e.g. 7 of 9 gives 77. Throws
            // DivideByZeroException while TotalCount is 0, so set TotalCount first.
            get { return ((CurrentCount * 100) / TotalCount); }
        }
        /// <summary>
        /// Returns the idea of how frequently updates should be
        /// made whenever an event is received.
        /// </summary>
        public int Increment
        {
            // Set only through the constructor, so it stays fixed for the life of the instance.
            get { return inc; }
        }
        /// <summary>
        /// Constructor Method. Sets the Increment field 
        /// </summary>
        /// <param name="step">Step Value</param>
        public FormatProcessEventArgs(int step)
        {
            inc = step;
        }
    }
}
