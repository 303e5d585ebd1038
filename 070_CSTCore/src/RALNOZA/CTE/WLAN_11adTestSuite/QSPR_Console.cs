/*
 * Formats test-run console messages as "time|test name|text" and sends them to named DebugMessage
 * channels: "Devmon" for command and response traffic, "Log" for the running log, and "Error" for
 * failures. Each public method builds its text from the local long-time string and GetRunTestName,
 * writes it to one or two channels, and returns true. Any exception while formatting or writing is
 * written as its message to "Error" and makes the method return false. Channel names are kept in
 * private fields, though some writes repeat the names as literals.
 */
using System;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    public class QSPR_Console : Common_Helper
    {
        /// <summary>
        /// Write qspr Console - console cmd-response wins
        /// </summary>        
        /// <param name="command">Command to QSPR</param>
        /// <param name="response">Response to QSPR</param>
        private string nameDevmonConsole = "Devmon";

        /// <summary>
        /// Logs one exchange as two lines, command first and then response, each copied to both
        /// "Devmon" and "Log". For example, command "ver" gives "time|test|Command: ver".
        /// </summary>
        public bool writeDevmonConsole(string command, string response)
        {
            string qsprConsoleMessage;

            try
            {
                qsprConsoleMessage = string.Format("{0}|{1}|{2}{3}", DateTime.Now.ToLongTimeString(), GetRunTestName, "Command: ", command);
                DebugMessage.Write(nameDevmonConsole, qsprConsoleMessage);
                DebugMessage.Write(nameLogConsole, qsprConsoleMessage);

                // The time is read again here, so the response line can carry a later second than
                // the command line.
                qsprConsoleMessage = string.Format("{0}|{1}|{2}{3}", DateTime.Now.ToLongTimeString(), GetRunTestName, "Response: ", response);
                // These literals equal the values of nameDevmonConsole and nameLogConsole, so
                // changing only a field leaves these two writes on the old channel name.
                DebugMessage.Write("Devmon", qsprConsoleMessage);
                DebugMessage.Write("Log", qsprConsoleMessage);
            }
            catch (Exception exMessage)
            {
                // Lines written before the exception stay written, so a false result can follow a
                // command line that was already logged. An exception thrown by this write itself
                // is not caught.
                DebugMessage.Write("Error", exMessage.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write QSPR Error Console
        /// </summary>
        /// <param name="msg">Message need to dhow in Error Console</param>
        private string nameErrorConsole = "Error";

        public bool writeErrorConsole(string msg)
        {
            try
            {
                // The parameter is reassigned, so only the stamped text reaches the channel.
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameErrorConsole, msg);
            }
            catch (Exception exMessage)
            {
                DebugMessage.Write("Error", exMessage.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write QSPR Log Console
        /// </summary>
        /// <param name="msg">Message need to dhow in Log Console</param>
        private string nameLogConsole = "Log";

        public bool writeLogConsole(string msg)
        {
            try
            {
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameLogConsole, msg);
            }
            catch (Exception exMessage)
            {
                DebugMessage.Write("Error", exMessage.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write QSPR Error and Log Console
        /// </summary>
        /// <param name="msg">Message need to dhow in Error and Log Console</param>
        /// 		
	public bool writeLogAndErrorConsole(string msg)
        {
            try
            {
                // One stamped string goes to both channels, so both entries carry the same time.
                msg = string.Format("{0}|{1}|{2}", DateTime.Now.ToLongTimeString(), GetRunTestName, msg);
                DebugMessage.Write(nameErrorConsole, msg);
                DebugMessage.Write(nameLogConsole, msg);
            }
            catch (Exception exMessage)
            {
                DebugMessage.Write("Error", exMessage.Message);
                return false;
            }
            return true;
        }
       
        /// <summary>
        /// Write reagister to QSPR Console
        /// </summary>
        /// <param name="addressChip"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public bool readRegisterDevmonConsole(UInt32 addressChip, int response)
        {

            string qsprConsoleMessage;

            try
            {
                // The address is written in uppercase hex with no padding: 0x1A2B gives "Command:
                // r 0x1A2B" and 5 gives "Command: r 0x5".
                qsprConsoleMessage = string.Format("{0}|{1}|{2}{3}", DateTime.Now.ToLongTimeString(), GetRunTestName, "Command: r 0x", string.Format("{0:X}", addressChip));
                DebugMessage.Write(nameDevmonConsole, qsprConsoleMessage);
                DebugMessage.Write(nameLogConsole, qsprConsoleMessage);

                // The response is written in decimal, so 255 appears as "Response: 255", not in
                // hex like the address.
                qsprConsoleMessage = string.Format("{0}|{1}|{2}{3}", DateTime.Now.ToLongTimeString(), GetRunTestName, "Response: ", Convert.ToString(response));
                DebugMessage.Write("Devmon", qsprConsoleMessage);
                DebugMessage.Write("Log", qsprConsoleMessage);
            }
            catch (Exception exMessage)
            {
                // Callers learn only success or failure; the exception detail goes to the "Error"
                // channel.
                DebugMessage.Write("Error", exMessage.Message);
                return false;
            }
            return true;
        }
    }
}
