using System;
using System.Text;
using System.Threading;
using CSTCore.Utils;

namespace CSTCore.Logging
{
    /// <summary>
    /// Buffers text and appends it to the file from a one-shot 100 ms timer, so callers never wait
    /// on file I/O.
    /// </summary>
    public class StringToFileObserver : CSTCore.Utils.IObserver<string>
    {

        private string filename = "";
        private bool addTimestamps = true;
        private StringBuilder queuedText = new StringBuilder();
        private bool enabled = true;
        private Timer writeToFileTimer;

        public StringToFileObserver(string filename, bool addTimestamps)
        {
            this.filename = filename;
            this.addTimestamps = addTimestamps;
            // One-shot timer, re-armed at the end of each tick, so ticks never overlap.
            this.writeToFileTimer = new Timer(WriteToFileTimerTick, null, 100, Timeout.Infinite);
        }

        #region IObserver Members

        public void NotifyObserver(string text)
        {
            if (!enabled)
            {
                return;
            }

            lock (queuedText)
            {
                string prefix = "";
                if (addTimestamps)
                {
                    prefix = GetTimestampString() + ":\t";
                }
                // No line break is added. Callers must put their own line ends in the text.
                queuedText.Append(prefix + text);
            }
        }

        #endregion

        public void Shutdown()
        {
            enabled = false;
            // Waits until the timer has flushed the buffer. Once disabled, a failed append drops the
            // buffer instead of keeping it for a retry, so this wait ends.
            while (queuedText.Length > 0) 
            {
                Thread.Sleep(100);
            }
        }

        private void WriteToFileTimerTick(object o)
        {
            lock (queuedText)
            {
                if (queuedText.Length > 0)
                {
                    if (FileUtils.AppendAllTextWithRetry(filename, queuedText.ToString()) || !enabled)
                    {
                        // Cleared on success, or after shutdown; otherwise a failed write is retried on the next tick.
                        queuedText.Clear();
                    }
                }
            }
            writeToFileTimer.Change(100, Timeout.Infinite);
        }

        private string GetTimestampString()
        {
            DateTime t = DateTime.Now;
            return string.Format("{0}.{1}", t.ToString("MM/dd/yy HH:mm:ss"), t.Millisecond.ToString("000"));
        }
    }
}
