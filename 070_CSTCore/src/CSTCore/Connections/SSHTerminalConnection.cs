/*
 * Runs plink as a hidden child process with redirected standard streams, so commands reach a
 * remote host over SSH through the child's stdin. The constructor builds the plink argument
 * string, and Connect starts the process and returns without waiting for a login banner. Two event
 * handlers running on other threads append every stdout and stderr line to one shared buffer under
 * outputLock. SendCommand writes the command, polls that buffer until the constructor's prompt
 * shows up or the timeout passes, and returns the lines that do not contain the prompt.
 * ReadExisting hands over and empties the buffer.
 */
using System;
using System.Net.Sockets;
using CSTCore.Logging;
using CSTCore.CommonStructures;
using System.Threading;
using CSTCore.Utils;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;

namespace CSTCore.Connections
{
    /// <summary>
    /// Connect to SSH server.
    /// Requires a user name name where .@  matches 192.168.0.1
    /// Requires a password, where -pw  matches ipassword
    /// Putty link need to be in user path.
    /// </summary>
    public class SSHTerminalConnection : ITerminalConnection
    {
        private string ipAddress;
        private string userName;
        private string password;
        /// <summary>
        /// Holds "user@address -pw password" as plink arguments. It is built once here, so a later
        /// change through the IPAddress setter only alters log text, not the host plink connects
        /// to.
        /// </summary>
        private string cmdPrefix;
        /// <summary>
        /// This is the only prompt used for matching and for reporting Prompt; the expectedPrompt
        /// parameters of Connect and SendCommand are never read.
        /// </summary>
        private string expectedPrompt;
        private Process sshProcess;
        /// <summary>
        /// Guards processOutputData, which the output handlers write on their own threads while
        /// caller methods read and trim it.
        /// </summary>
        private readonly object outputLock = new object();

        public string IPAddress
        {
            get { return ipAddress; }
            set
            {
                ipAddress = value;
            }
        }
        /// <summary>
        /// Holds stdout and stderr text merged in arrival order, each line ending in "\r\n"; it is
        /// emptied by ReadExisting and just before the process starts.
        /// </summary>
        String processOutputData = "";

        public SSHTerminalConnection(string ipAddress,string userName,string password, string expectedprompt)
        {
            this.ipAddress = ipAddress;
            this.userName = userName;
            this.password = password;
            this.cmdPrefix = this.userName + "@" + this.ipAddress + " -pw " + this.password;
            this.expectedPrompt = expectedprompt;
        }
        /// <summary>
        /// Both timeouts and the prompt argument are ignored; the returned ConnectionOutput is
        /// empty because no output is collected here.
        /// </summary>
        public ConnectionOutput Connect(int connectionTimeoutMs, int initialDataReceiveTimeoutMs, string expectedPrompt = "")
        {
            ConnectionOutput retVal = new ConnectionOutput();
            sshProcess = new Process();
            StartCmdShell();

            return retVal;
        }

        /// <summary>
        /// If Connect never ran, sshProcess is null and this throws NullReferenceException; the
        /// finalizer catches and logs that case.
        /// </summary>
        public void Close()
        {
            sshProcess.Close();
        }

        /// <summary>
        /// The timeout is passed on to ExecuteCommandSync; Prompt is always the prompt given to the
        /// constructor.
        /// </summary>
        public CommonStructures.ConnectionOutput SendCommand(string command, int timeoutMs = 1000, string expectedPrompt = "")
        {
            ConnectionOutput retVal = new ConnectionOutput();

            String resp = ExecuteCommandSync(command, timeoutMs);
            retVal.DataReceived = resp;
            retVal.CommandSent = command;
            retVal.Prompt = this.expectedPrompt;

            return retVal;
        }

        /// <summary>
        /// Returns an empty output without sending the command.
        /// </summary>
        public CommonStructures.ConnectionOutput SendCommand(string command, int timeoutMs, string[] expectedPrompts)
        {
            return new ConnectionOutput();
        }

        /// <summary>
        /// CRLF is added when missing, and WriteLine then appends the process's own line terminator
        /// after it.
        /// </summary>
        public void SendString(string s)
        {
            if (!s.EndsWith("\r\n"))
            {
                s += "\r\n";
            }

            Logger.EnqueueSpecialLogText("Command (" + this.ipAddress.ToString() + "): " + s, "SSH");
            sshProcess.StandardInput.WriteLine(s);
        }

        public void SendBytes(byte[] bytes, int count)
        {
        }

        /// <summary>
        /// Swapping the buffer out under the lock means each line appended by a handler comes back
        /// exactly once, either in this call or in a later one.
        /// </summary>
        public string ReadExisting()
        {
            string retVal = "";

            lock (outputLock)
            {
                {
                    retVal = processOutputData;
                    processOutputData = "";

                }
            }
            return retVal;
        }

        public bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// filename is always empty at the test, so "plink" is started and the operating system
        /// resolves it through the path.
        /// </summary>
        private void StartCmdShell()
        {
            string filename = "";

            ProcessStartInfo info = new ProcessStartInfo();
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.RedirectStandardInput = true;
            // Stream redirection needs UseShellExecute set to false.
            info.UseShellExecute = false;
            if (string.IsNullOrEmpty(filename))
            {
                filename = @"plink";
            }
            info.FileName = filename;
            info.Arguments = cmdPrefix;

            sshProcess = new Process();
            sshProcess.StartInfo = info;
            sshProcess.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
            sshProcess.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);
            try
            {
                // Clearing the buffer first keeps text from an earlier process out of the new
                // session.
                processOutputData = "";
                sshProcess.Start();
                // Asynchronous line reading starts only after Start; from then on the handlers
                // fire once per line.
                sshProcess.BeginErrorReadLine();
                sshProcess.BeginOutputReadLine();
            }
            catch (Exception ex)
            {
                // Start failures are logged and then swallowed, so Connect returns normally. The
                // one exception is an error whose message contains the missing-file text, which is
                // rethrown as a plain Exception carrying an install hint.
                Logger.EnqueueVerboseText("Getting the Error - " + ex.ToString());

                if (ex.Message.Contains("system cannot find the file"))
                {
                    string exceptionString = "plink.exe not found on system path folders. \r\nDownload plink from web and install in a system path folder";
                    Logger.EnqueueVerboseText(exceptionString);

                    throw new Exception(exceptionString);
                }
            }
        }

        /// <summary>
        /// Logs and discards any leftover output, sends the command, and polls every 100 ms. Once
        /// the echoed command appears, everything in front of it is cut off. The loop stops when
        /// the prompt appears or the timeout passes. The text is then split on CRLF, and empty
        /// lines and lines containing the prompt are dropped. Example: the buffer
        /// "x\r\nls\r\nf1\r\nme$ \r\n" with command "ls" and prompt "$" returns "ls\r\nf1\r\n". If
        /// the prompt is "", Contains matches at once and every line is dropped, so "" is returned.
        /// </summary>
        private string ExecuteCommandSync(string command, int timeout)
        {
            string retVal = string.Empty;

            string prevOutput = ReadExisting();
            if (prevOutput.CompareTo("") != 0)
            {
                Logger.EnqueueSpecialLogText("Old output (" + this.ipAddress.ToString() + "): " + prevOutput, "SSH");
            }
            SendString(command);

            Stopwatch sw = new Stopwatch();
            sw.Start();

            while (sw.ElapsedMilliseconds < timeout)
            {
                if(processOutputData.Contains(command))
                {
                    lock(outputLock)
                    {
                        // After the first trim the command sits at index 0, so later passes remove
                        // nothing.
                        processOutputData = processOutputData.Remove(0,  processOutputData.IndexOf(command)); 
                    }
                }
                if (processOutputData.Contains(expectedPrompt))
                {
                    break;
                }

                Thread.Sleep(100);
            }

            // The buffer is not cleared here; the next call's ReadExisting logs the remainder as
            // old output and drops it.
            string[] lines = processOutputData.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                if (!line.Contains(expectedPrompt))
                {
                    retVal = retVal + line + "\r\n";
                }
            }

            return retVal;
        }

        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            
            // A null Data marks the end of the stream and adds nothing to the buffer.
            if (e.Data != null)
            {
                lock (outputLock)
                {
                    processOutputData = processOutputData + e.Data + "\r\n";
                }
                Logger.EnqueueSpecialLogText("Response (" + this.ipAddress.ToString() + "): " + e.Data + "\r\n", "SSH");
            }
        }

        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                lock (outputLock)
                {
                    processOutputData = processOutputData + e.Data + "\r\n";
                }


                Logger.EnqueueSpecialLogText("Response (" + this.ipAddress.ToString() + "): " + e.Data + "\r\n", "SSH");
            }
        }

        /// <summary>
        /// Exceptions must not escape a finalizer, so any failure from Close is logged instead.
        /// </summary>
        ~SSHTerminalConnection()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Logger.EnqueueExceptionMsg(ex);
            }
        }
    }
}
