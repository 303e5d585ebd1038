/*
 * Keeps one shell session to a Linux device over Telnet, SSH or a serial port, and runs commands
 * on it. Every constructor stores its settings and then calls ConnectToDevice, so construction
 * blocks while the link opens and throws if an IP login fails. For Telnet and SSH, NewIPConnection
 * logs in, checks that uname reports Linux, and runs sudo su; a serial link is only opened and
 * sent uname. RunShellCommand sends a command on the chosen link, logs both directions tagged with
 * the address or port, and trims an echoed first line from the reply. StartStreamingCommand
 * instead opens a new Telnet session on each call and streams its output to observers.
 */
using System;
using System.Collections.Generic;
using CSTCore.Connections;
using CSTCore.CommonStructures;
using System.Linq;

namespace CSTCore.Utils
{
    public class LinuxShellWrapper
    {
        /// <summary>
        /// One minute; the default wait for a command's output in RunShellCommand.
        /// </summary>
        public const int RUN_COMMAND_DEFAULT_TIMEOUT_MS = 1000 * 60;

        /// <summary>
        /// Holds the IP address for Telnet and SSH, or the port name for SerialPort. Both
        /// NewIPConnection and ConnectToComPort read it.
        /// </summary>
        private string connectionPort;
        private Connection connection;
        string username;
        string password;
        string loginUsernamePrompt;
        string loginPasswordPrompt;
        string prompt;
        bool runShellCommandsInteractively;
        /// <summary>
        /// Set only for Telnet and SSH. RunShellCommand casts it to TelnetTerminalConnection or
        /// SSHTerminalConnection to read the address, and the cast matches because NewIPConnection
        /// creates the type named by the same connection value.
        /// </summary>
        ITerminalConnection ipTerminalConnection;
        /// <summary>
        /// Constructors that take no mode leave this at the enum's default value. It is passed to
        /// every Telnet connection, including those StartStreamingCommand opens.
        /// </summary>
        TelnetConnectionMode telnetConnectionMode;
        SerialPortConnection serialPortConnection;
        /// <summary>
        /// Leaves username, password and both login prompts null, which suits the serial path
        /// because that path sends no credentials. The prompt defaults to an empty string.
        /// </summary>
        public LinuxShellWrapper(Connection connection, string ComPort, bool runShellCommandsInteractively, string prompt = "")
        {
            this.connection = connection;
            this.runShellCommandsInteractively = runShellCommandsInteractively;
            this.connectionPort = ComPort;
            this.prompt = prompt;            
            ConnectToDevice();
        }

        /// <summary>
        /// Uses Prompt as the shell prompt and also as both login prompts, so the username and
        /// password are each sent expecting the shell prompt.
        /// </summary>
        public LinuxShellWrapper(Connection connection, string IpAddress, string UserName, string Password, string Prompt, bool runShellCommandsInteractively)
        {
            this.connection = connection;
            this.runShellCommandsInteractively = runShellCommandsInteractively;
            connectionPort = IpAddress;
            username = UserName;
            password = Password;
            prompt = Prompt;
            loginUsernamePrompt = Prompt;
            loginPasswordPrompt = Prompt;
            ConnectToDevice();
        }

        public LinuxShellWrapper(Connection connection, TelnetConnectionMode telnetConnectionMode, string IpAddress, string UserName, string Password, string Prompt, bool runShellCommandsInteractively)
        {
            this.connection = connection;
            this.runShellCommandsInteractively = runShellCommandsInteractively;
            connectionPort = IpAddress;
            username = UserName;
            password = Password;
            prompt = Prompt;
            loginUsernamePrompt = Prompt;
            loginPasswordPrompt = Prompt;
            this.telnetConnectionMode = telnetConnectionMode;
            ConnectToDevice();
        }

        /// <summary>
        /// The only constructor that takes both a Telnet mode and separate prompts for the username
        /// and password steps of login.
        /// </summary>
        public LinuxShellWrapper(Connection connection, TelnetConnectionMode telnetConnectionMode, string IpAddress, string UserName, string Password, string Prompt, string LoginUsernamePrompt, string LoginPasswordPrompt, bool runShellCommandsInteractively)
        {
            this.connection = connection;
            this.runShellCommandsInteractively = runShellCommandsInteractively;
            connectionPort = IpAddress;
            username = UserName;
            password = Password;
            prompt = Prompt;
            loginUsernamePrompt = LoginUsernamePrompt;
            loginPasswordPrompt = LoginPasswordPrompt;
            this.telnetConnectionMode = telnetConnectionMode;
            ConnectToDevice();
        }

        public LinuxShellWrapper(Connection connection, string IpAddress, string UserName, string Password, string Prompt, string LoginUsernamePrompt, string LoginPasswordPrompt, bool runShellCommandsInteractively)
        {
            this.connection = connection;
            this.runShellCommandsInteractively = runShellCommandsInteractively;
            connectionPort = IpAddress;
            username = UserName;
            password = Password;
            prompt = Prompt;
            loginUsernamePrompt = LoginUsernamePrompt;
            loginPasswordPrompt = LoginPasswordPrompt;
            ConnectToDevice();
        }

        /// <summary>
        /// Returns the link that ConnectToDevice created. For any other connection value it throws,
        /// even though construction succeeded without opening a link.
        /// </summary>
        public ITerminalConnection GetTerminalConnection()
        {
            if(connection == Connection.Telnet || connection == Connection.SSH)
            {
                return ipTerminalConnection;
            }
            else if(connection == Connection.SerialPort)
            {
                return serialPortConnection;
            }
            else
            {
                throw new Exception("Unsupported connection mode");
            }
        }

        /// <summary>
        /// Run a shell command and waits for the results to return
        /// </summary>
        /// <param name="commandString">Shell command to run</param>
        /// <param name="timeoutMs">Time to wait for the command output</param>
        /// <returns>Output resulting from the command</returns>
        public string RunShellCommand(string commandString, int timeoutMs = LinuxShellWrapper.RUN_COMMAND_DEFAULT_TIMEOUT_MS, bool skipLoggingOutput = false)
        {
            ConnectionOutput output = new ConnectionOutput();

            // Each branch logs the command with >>, sends it with the shell prompt and timeout,
            // and logs the reply with <<. A connection value not listed here leaves output as a
            // new ConnectionOutput that was never sent.
            if (connection == Connection.Telnet)
            {
                Logging.Logger.EnqueueCmdRspText(((TelnetTerminalConnection)ipTerminalConnection).IPAddress + " >> " + commandString);
                output = ipTerminalConnection.SendCommand(commandString, timeoutMs, prompt);
                Logging.Logger.EnqueueCmdRspText(((TelnetTerminalConnection)ipTerminalConnection).IPAddress + " << " + output.DataReceived);
            }
            else if (connection == Connection.SerialPort)
            {
                Logging.Logger.EnqueueCmdRspText(serialPortConnection.ComPortNo + " >> " + commandString);
                output = serialPortConnection.SendCommand(commandString, timeoutMs, prompt);
                Logging.Logger.EnqueueCmdRspText(serialPortConnection.ComPortNo + " << " + output.DataReceived);
            }
            else if (connection == Connection.SSH)
            {
                Logging.Logger.EnqueueCmdRspText(((SSHTerminalConnection)ipTerminalConnection).IPAddress + " >> " + commandString);
                output = ipTerminalConnection.SendCommand(commandString, timeoutMs, prompt);
                Logging.Logger.EnqueueCmdRspText(((SSHTerminalConnection)ipTerminalConnection).IPAddress + " << " + output.DataReceived);
            }

            // Example: with CommandSent "ls" and DataReceived "ls\r\na.txt\r\nb.txt", the split
            // gives ls, a.txt and b.txt. Since "ls" ends with the first line, that echo is dropped
            // and "a.txt\r\nb.txt\r\n" is returned.
            string[] adbOutput = TextParsing.SplitStringIntoLines(output.DataReceived, StringSplitOptions.RemoveEmptyEntries);
            // When there are no non-empty lines, the raw reply is returned unchanged instead of an
            // empty string.
            if (adbOutput.Length < 1)
                return output.DataReceived;

            string serialPrompt = adbOutput[0];
            int startIndex = 0;
            if (output.CommandSent.EndsWith(serialPrompt))
                startIndex = 1;

            string response = "";
            // Each kept line, the last one included, is ended with \r\n, so the result always uses
            // that line ending whatever the device sent.
            for (int i = startIndex; i < adbOutput.Length; i++)
                response += adbOutput[i] + "\r\n";

            return response;
        }
        /// <summary>
        /// Each call opens its own Telnet connection to connectionPort, with the full login and
        /// sudo steps of NewIPConnection, whatever transport this wrapper uses. It then wraps that
        /// connection in a process runner in Linux list-and-kill mode.
        /// </summary>
        public ProcessRunnerTerminalConnection StartStreamingCommand(
            string command,
            List<IObserver<string>> standardOutputObserverList = null,
            List<IObserver<string>> standardErrorObserverList = null)
        {
            Logging.Logger.EnqueueSpecialLogText("StartStreamingCommand (" + this.connectionPort + "): " + command, "LinuxShell", false);
            var terminalConnection = NewIPConnection(this.connectionPort, Connection.Telnet);
            ProcessRunnerTerminalConnection processRunner = new ProcessRunnerTerminalConnection(terminalConnection, ProcessListAndKillMode.LINUX);

            // Observers are registered before StartInteractiveProcess is called, so they are
            // attached before the process produces any output.
            if (standardOutputObserverList != null)
            {
                foreach (var observer in standardOutputObserverList)
                {
                    processRunner.RegisterStandardOutputObserver(observer);
                }
            }

            if (standardErrorObserverList != null)
            {
                foreach (var observer in standardErrorObserverList)
                {
                    processRunner.RegisterStandardErrorObserver(observer);
                }
            }

            ProcessOutput processOutput = processRunner.StartInteractiveProcess(command, "", "", 100, prompt, 1);
            Logging.Logger.EnqueueVerboseText(String.Format("STREAMING COMMAND: {0}, output: {1}", command, processOutput.StandardOutput));
            // Nothing here keeps a reference to the runner or its Telnet connection, so the caller
            // must end the process through the returned object.
            return processRunner;
        }

        void ConnectToDevice()
        {
            // Any other connection value opens nothing and leaves both connection fields null.
            if(connection == Connection.Telnet || connection == Connection.SSH)                            
            {
                ipTerminalConnection = NewIPConnection(this.connectionPort, this.connection);                
            }
            else if (connection == Connection.SerialPort)
            {
                ConnectToComPort(this.connectionPort);
            }
        }

        void ConnectToComPort(string connectionPort)
        {
            serialPortConnection = new SerialPortConnection(connectionPort, 115200, false, true);
            // Unlike the IP path, the output of this uname is not checked, so a serial link is
            // never verified to be Linux.
            serialPortConnection.Connect(5000, 2000, "");
            serialPortConnection.SendCommand("uname", 3000, prompt);
        }

        ITerminalConnection NewIPConnection(string IpAddress, Connection connectionType)
        {            
            // This local hides the connection field, so inside this method the name refers to the
            // new terminal connection, not the transport setting.
            ITerminalConnection connection;
            if(connectionType == Connection.Telnet)
                connection = new TelnetTerminalConnection(IpAddress, 23, true, telnetConnectionMode, true, false);
            else if (connectionType == Connection.SSH)
                connection = new SSHTerminalConnection(IpAddress, username, password, prompt);                
            else
                throw new Exception("Not supported connection type!");

            // Login sequence: wait for the login prompt, send the username and password, then run
            // uname. The output of Connect is overwritten, and only the uname reply is examined.
            var output = connection.Connect(5000, 5000, "login: ");

            connection.SendCommand(username, 3000, loginUsernamePrompt);
            connection.SendCommand(password, 3000, loginPasswordPrompt);
            output = connection.SendCommand("uname", 3000, loginPasswordPrompt);

            // A reply containing Linux counts as a successful login. The session is then raised
            // with sudo su, and the password is sent again in reply to sudo.
            if (output.DataReceived.Contains("Linux"))
            {
                connection.SendCommand("sudo su", 3000, prompt);
                connection.SendCommand(password, 3000, prompt);
                return connection;
            }
            else
            {
                // On failure the connection is closed before the exception is thrown, so the
                // caller never receives it.
                connection.Close();
                if(connectionType == Connection.Telnet)
                    throw new Exception("Error attach the device by telnet");
                else
                    throw new Exception("Error attach the device by SSH");
            }
        }
    }
}
