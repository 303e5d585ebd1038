/*
 * Appends timestamped log lines to a text file whose name is fixed when the logger is built. The
 * constructor builds the path under the shared temp directory and creates its Logs folder. Each
 * WriteLog call formats one line, takes a single-slot semaphore, opens the file (creating it and
 * its folder if either is missing), writes the line and closes the file. Exceptions during the
 * write are caught and discarded, so a failed line is lost without notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RALNOZA.ELNEVIK.DM.ServicePlugins.CommandLineService
{
    using System.IO;
    using System.Threading;
    using RALNOZA.ELNEVIK.DM.SharedLibrary;
    using RALNOZA.ELNEVIK.DM.DataStructures;
    
    public class TextLogger:ILogger
    {
        public string CurrentLogFileName { get; set; }       
        /// <summary>
        /// It has one slot, so within this instance only one thread opens and writes the file at a
        /// time.
        /// </summary>
        private readonly Semaphore writeSemaphore = new Semaphore(1, 1);
        public TextLogger()
        {
            // The millisecond timestamp in the name gives each logger instance its own file.
            this.CurrentLogFileName = RALNOZA.ELNEVIK.DM.SharedLibrary.Constants.DefaultTempFilePath + "\\Logs\\" + "Log_PritaLio_" + DateTime.Now.ToString("dd-MMM-yyyy_hh_mm_ss_fff_tt") + ".txt";
            if (!Directory.Exists(Path.GetDirectoryName(this.CurrentLogFileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(this.CurrentLogFileName));
            }
        }        
        public void WriteLog(string message, LogType logType)
        {   
            StringBuilder builder = new StringBuilder();

            // Blank or whitespace-only messages are dropped before any lock is taken.
            if (string.IsNullOrWhiteSpace(message))
                return;

            if (builder.Length > 0)
                builder.Remove(0, builder.Length);

            // Each line reads like "<time> :  Message - Warning:<message>", with the log type's
            // name between the dash and the colon.
            builder.Append(DateTime.Now.ToString("dd-MMM-yyyy hh mm ss fff tt")
                                                            + " : ");
            builder.Append(" Message - " + logType + ":"
                                                        + message);

            Semaphore semaphore = this.writeSemaphore;

            try
            {
                StreamWriter writer = null;
                semaphore.WaitOne();

                // The folder is checked again here because it may have been removed after
                // construction.
                if (!File.Exists(CurrentLogFileName))
                {
                    if (!Directory.Exists(Path.GetDirectoryName(CurrentLogFileName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(CurrentLogFileName));
                    }
                    writer = File.CreateText(CurrentLogFileName);
                }
                else
                {
                    writer = File.AppendText(CurrentLogFileName);
                }
                writer.WriteLine(builder.ToString());
                // Closing after every line means the file is not held open between calls.
                writer.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                semaphore.Release();
            }
        }
    }
}
