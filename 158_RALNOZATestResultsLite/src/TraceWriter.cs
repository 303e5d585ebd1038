/*
 * Writes trace and exception messages to one file through a single TextWriterTraceListener. Calls
 * are serialized by a Mutex with no name, which orders threads within this process. The static
 * constructor truncates the file at every start and also registers the listener with
 * Trace.Listeners, so plain Trace output goes to the same file. WriteLine writes only while
 * Enabled is true, and Enabled starts false.
 */
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace RALNOZA.TestResultsLite
{
    public class TraceWriter
    {
        //Create new file to log exception
        private static TextWriterTraceListener myListener;
        private static bool enabled=false;
        public static Mutex mutMessage = new Mutex( false);

        static TraceWriter()
        {
            try
            {
                const string path = "C:\\Talvavan\\QSPR\\TraceLogs\\UltraResults.txt";
                FileStream strm = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                myListener = new TextWriterTraceListener(strm);
                Trace.Listeners.Add(myListener);
            }
            catch
            {
            }
        }
        public static void WriteLine(string traceLog, string category)
        {
            // Errors, including a null listener when the file could not be opened, are swallowed
            // inside the try, so the mutex is still released afterward.
            mutMessage.WaitOne();
            try
            {
                if (Enabled)
                {
                    myListener.WriteLine(traceLog, category);
                    myListener.Flush();
                }
            }
            catch
            {
            }
            mutMessage.ReleaseMutex();
        }
        public static void WriteLine(string traceLog)
        {
            mutMessage.WaitOne();
            try
            {
                if (Enabled)
                {
                    myListener.WriteLine(traceLog, "Trace");
                    myListener.Flush();
                }
            }
            catch
            {
            }
            mutMessage.ReleaseMutex();
        }
        public static bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
