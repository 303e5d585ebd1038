/*
 * Implements a Telnet or raw TCP client on a Socket. Connect starts an asynchronous connect, waits
 * on connectDone, sends the WILL/DO offers of the chosen mode and reads the banner. SendCommand
 * sends the command with CRLF; Receive then polls ReadExisting until the text collected so far
 * matches one of the expected prompts or the timeout passes. SetResponse treats the last line as
 * the prompt and the earlier lines as the response. ReadExisting passes each byte through a state
 * machine that strips IAC sequences and answers option negotiation from localWillMap and
 * remoteDoMap. Per-call fields are cleared by Reset and used without locks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using CSTCore.Logging;
using CSTCore.CommonStructures;
using System.Threading;
using System.Text.RegularExpressions;
using CSTCore.Utils;
using System.Net;
using System.Text;

namespace CSTCore.Connections
{
    public class TelnetTerminalConnection : ITerminalConnection
    {
        private int port = 23;
        private string ipAddress;
        /// <summary>
        /// Set by ConnectCallback only when the connect succeeds, waited on by Connect, and cleared
        /// by Reset.
        /// </summary>
        private AutoResetEvent connectDone = new AutoResetEvent(false);
        /// <summary>
        /// Receive checks these prompts. SendCommand replaces them on each call, and Connect clears
        /// them after the initial read.
        /// </summary>
        private List<string> expectedPrompts = new List<string>();
        private string response = string.Empty;
        private string prompt = string.Empty;
        private string commandSent = string.Empty;
        /// <summary>
        /// When true, SetResponse drops the first line, which holds the echoed command.
        /// </summary>
        private bool skipCommandInResponse = false;
        private Socket client;
        /// <summary>
        /// Kept between ReadExisting calls, so an IAC sequence split across two socket reads is
        /// still parsed; it starts as NORMAL.
        /// </summary>
        private ReceiveState receiveState;
        private byte lastCommandVerb;
        private byte lastCommandValue;
        /// <summary>
        /// Data bytes left after Telnet commands are stripped; ReadExisting drains the list each
        /// time it returns text.
        /// </summary>
        private List<byte> normalReceiveDataList = new List<byte>();
        private bool ignoreNonPrintableCharacters = false;
        private bool useRegexToMatchPrompts = false;
        /// <summary>
        /// Send timeout used for negotiation replies and the initial offers.
        /// </summary>
        private int iacSendtimeoutMs = 1000;
        /// <summary>
        /// Maps an option to whether this side agrees to perform it when the server sends DO;
        /// options missing from the map get no reply.
        /// </summary>
        private Dictionary<byte, bool> localWillMap = new Dictionary<byte,bool>();
        /// <summary>
        /// Maps an option to whether the server may perform it when it sends WILL; true entries are
        /// also requested at connect time.
        /// </summary>
        private Dictionary<byte, bool> remoteDoMap = new Dictionary<byte, bool>();

        /// <summary>
        /// No network traffic happens here; the mode only fills the option maps, and an unknown
        /// mode throws. A null ipAddress throws in the logging calls.
        /// </summary>
        public TelnetTerminalConnection(string ipAddress, int port = 23, bool skipCommandInResponse = false, TelnetConnectionMode telnetConnectionMode = TelnetConnectionMode.RAW, bool ignoreNonPrintableCharacters = false, bool useRegexToMatchPrompts = false)
        {
            this.ipAddress = ipAddress;
            this.port = port;
            this.skipCommandInResponse = skipCommandInResponse;
            this.ignoreNonPrintableCharacters = ignoreNonPrintableCharacters;
            this.useRegexToMatchPrompts = useRegexToMatchPrompts;
            Logger.EnqueueVerboseText("Creating new TelnetTerminalConnection object");
            Logger.EnqueueVerboseText("IP address = " + ipAddress.ToString());
            Logger.EnqueueVerboseText("Port = " + port.ToString());
            Logger.EnqueueVerboseText("Skip command in response = " + skipCommandInResponse.ToString());
            Logger.EnqueueVerboseText("Ignore non-printable characters = " + ignoreNonPrintableCharacters.ToString());
            Logger.EnqueueVerboseText("Use regex to match prompts = " + useRegexToMatchPrompts.ToString());
            SetupClientOptions(telnetConnectionMode);
        }

        public bool IsConnected
        {
            get
            {
                // Socket.Connected reflects the state as of the last socket operation, so a peer
                // that closed quietly may still show as connected.
                return (client != null && client.Connected);
            }
        }

        public int Port
        {
            get
            {
                return this.port;
            }
        }

        public string IPAddress
        {
            get
            {
                return this.ipAddress;
            }
        }

        public override string ToString()
        {
            string retVal = String.Format(
@"TelnetTerminalConnection:
IP Address:              {0}
Port :                   {1}
", this.ipAddress, this.port);
            return retVal;
        }

        /// <summary>
        /// A connect that fails or is refused is only logged by ConnectCallback and never sets
        /// connectDone, so it surfaces as this TimeoutException after connectionTimeoutMs. With
        /// expectedPrompt "" there are no prompts, and Receive reads for the whole
        /// initialDataReceiveTimeoutMs.
        /// </summary>
        public ConnectionOutput Connect(int connectionTimeoutMs, int initialDataReceiveTimeoutMs, string expectedPrompt = "")
        {
            // An existing connection is kept and an empty output is returned; no banner is read.
            if (IsConnected)
            {
                return new ConnectionOutput();
            }

            Reset();
            ConnectToServer();
            if (connectDone.WaitOne(connectionTimeoutMs) == false)
            {
                throw new TimeoutException("Timeout occurred when connecting to " + this.ipAddress + ":" + this.port);
            }
            Logger.EnqueueSpecialLogText("Connected to " + this.ipAddress.ToString(), "Telnet");
            // The offers go out before the banner read, so the server's negotiation replies are
            // handled inside the Receive that follows.
            SendInitialWillsAndDos();
            if (expectedPrompt != "")
            {
                expectedPrompts.Add(expectedPrompt);
            }
            Receive(initialDataReceiveTimeoutMs);
            // Clears the prompt list so the prompt given for the banner is not left in it.
            expectedPrompts.Clear();

            ConnectionOutput retVal = new ConnectionOutput();
            retVal.DataReceived = response;
            retVal.CommandSent = "";
            retVal.Prompt = prompt;

            Logger.EnqueueSpecialLogText("Response (" + this.ipAddress.ToString() + "): " + retVal.DataReceived, "Telnet");
            Logger.EnqueueSpecialLogText("Prompt (" + this.ipAddress.ToString() + "): " + retVal.Prompt, "Telnet");

            return retVal;
        }

        public void Close()
        {
            if (IsConnected == false)
            {
                return;
            }
            client.Shutdown(SocketShutdown.Both);
            client.Close();
            client = null;
            Logger.EnqueueSpecialLogText("Disconnected from " + this.ipAddress.ToString(), "Telnet");
        }

        /// <summary>
        /// A prompt of "" becomes an empty array, so the following Receive always runs for the full
        /// timeout.
        /// </summary>
        public ConnectionOutput SendCommand(string command, int timeoutMs, string expectedPrompt = "")
        {
            List<string> tempExpectedPrompts = new List<string>();
            if (expectedPrompt != "")
            {
                tempExpectedPrompts.Add(expectedPrompt);
            }
            return SendCommand(command, (int)timeoutMs, tempExpectedPrompts.ToArray());
        }

        /// <summary>
        /// When not connected this returns an empty output instead of throwing. A command of ""
        /// sends nothing and only collects pending output. A null prompt array is allowed and means
        /// no prompts.
        /// </summary>
        public ConnectionOutput SendCommand(string command, int timeoutMs, string[] expectedPrompts)
        {
            if (!IsConnected)
            {
                return new ConnectionOutput();
            }

            Reset();
            this.expectedPrompts.Clear();
            if (expectedPrompts != null)
            {
                this.expectedPrompts.AddRange(expectedPrompts);
            }
            this.commandSent = command;
            if (command != "")
            {
                Logger.EnqueueSpecialLogText("Command (" + this.ipAddress.ToString() + "): " + command, "Telnet");
                Send(this.commandSent, timeoutMs);
            }
            // Receive reads, matches and then fills response and prompt through SetResponse.
            Receive(timeoutMs);

            ConnectionOutput retVal = new ConnectionOutput();
            retVal.DataReceived = response;
            retVal.CommandSent = commandSent;
            retVal.Prompt = prompt;

            if (command != "")
            {
                Logger.EnqueueSpecialLogText("Response (" + this.ipAddress.ToString() + "): " + retVal.DataReceived, "Telnet", true);
                Logger.EnqueueSpecialLogText("Prompt (" + this.ipAddress.ToString() + "): " + retVal.Prompt, "Telnet");
            }
            return retVal;
        }

        /// <summary>
        /// This method will not handle command verb negotiation and should only be used if negotiation is handled by SendBytes
        /// </summary>
        /// <param name="s"></param>
        public void SendString(string s)
        {
            // this method should never be called for RAW client
            client.Send(Conversions.StringToByteArray(s));
        }

        /// <summary>
        /// This method will not handle command verb negotiation and should only be used if negotiation is handled by the caller
        /// </summary>
        public void SendBytes(byte[] bytes, int count)
        {
            // verb negotiation has to be handled by the caller, this method should never be called for RAW client
            client.Send(bytes, 0, count, SocketFlags.None);
        }

        /// <summary>
        /// Reads only the bytes already available, so it does not block, and returns "" when there
        /// are none. Any negotiation replies are sent during this call. Data is decoded as ASCII,
        /// so any byte above 127, including a literal 0xFF, comes back as '?'.
        /// </summary>
        public string ReadExisting()
        {
            string retVal = "";
            int availableBytes = client.Available;
            if (availableBytes > 0)
            {
                byte[] buffer = new byte[availableBytes];
                client.Receive(buffer, availableBytes, SocketFlags.None);
                DebugLog(buffer);
                foreach (byte currentByte in buffer)
                {
                    HandleReceiveByte(currentByte);
                }
                retVal = Encoding.ASCII.GetString(normalReceiveDataList.ToArray());
                normalReceiveDataList.Clear();
            }
            return retVal;
        }

        /// <summary>
        /// Does not touch expectedPrompts, receiveState or normalReceiveDataList, so a partly
        /// parsed IAC sequence carries over into the next command.
        /// </summary>
        private void Reset()
        {
            response = string.Empty;
            prompt = string.Empty;
            commandSent = string.Empty;
            connectDone.Reset();
        }

        private void ConnectToServer()
        {
            // Only a numeric address is accepted; a host name throws FormatException. The socket
            // is IPv4 only.
            IPAddress address = System.Net.IPAddress.Parse(this.ipAddress);
            IPEndPoint remoteEndPoint = new IPEndPoint(address, this.port);
            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.BeginConnect(remoteEndPoint, new AsyncCallback(ConnectCallback), client);
        }

        /// <summary>
        /// Runs on an I/O thread. The socket arrives as the async state, and the local shadows the
        /// field.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                client.EndConnect(ar);

                Logger.EnqueueInfoText(string.Format("Telnet Client connected to {0}", client.RemoteEndPoint.ToString()));
                connectDone.Set();

            }
            catch (Exception e)
            {
                Logger.EnqueueVerboseText(e.ToString());
            }
        }

        private void Send(string data, int timeoutMs)
        {
            // CRLF is appended when missing, and the text is then encoded as ASCII.
            if (!data.EndsWith("\r\n"))
            {
                data += "\r\n";
            }
            byte[] byteData = Encoding.ASCII.GetBytes(data.Replace("\0xFF", "\0xFF\0xFF"));
            client.SendTimeout = timeoutMs;
            client.Send(byteData);
        }

        private void Send(byte[] data, int timeoutMs)
        {
            client.SendTimeout = timeoutMs;
            client.Send(data);
        }

        private void Receive(int timeoutMs)
        {
            // ReadExisting asks only for the bytes that Available reports, so Receive never waits
            // on the socket and this timeout has no effect in that path.
            client.ReceiveTimeout = Int32.MaxValue;
            StopWatch sw = new StopWatch();
            StringBuilder sb = new StringBuilder();
            bool processed = false;
            // Matching runs over all the text collected so far, not just the newest chunk, and the
            // loop sleeps 1 ms when nothing arrived. Plain matching needs the text to end with the
            // prompt. For example, with the prompt "# ", "ls\r\nf\r\nroot# " matches, but any text
            // after the prompt stops the match. A regex prompt may match anywhere in the text.
            while (sw.GetElapsedTime().TotalMilliseconds < timeoutMs && !processed)
            {
                string received = ReadExisting();
                if (received != "")
                {
                    if (ignoreNonPrintableCharacters)
                    {
                        // Only the NUL, BEL and ESC bytes are removed; the rest of an escape
                        // sequence stays in the text.
                        received = received.Replace("\0", "");
                        received = received.Replace("\x07", "");
                        received = received.Replace("\x1B", "");
                    }
                    sb.Append(received);

                    foreach (string expectedPrompt in expectedPrompts)
                    {
                        if (useRegexToMatchPrompts)
                        {
                            if (Regex.IsMatch(sb.ToString(), expectedPrompt))
                            {
                                processed = true;
                                break;
                            }
                        }
                        else
                        {
                            if (sb.ToString().EndsWith(expectedPrompt))
                            {
                                processed = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Thread.Sleep(1);
                }
            }

            if (expectedPrompts.Count > 0 && !processed)
            {
                Logger.EnqueueSpecialLogText("Did not get expected prompt(s)", "Telnet");
            }
            if (expectedPrompts.Count == 0)
            {
                Logger.EnqueueSpecialLogText("No expected prompt(s)", "Telnet");
            }

            // When nothing arrived, SetResponse leaves response and prompt empty, as Reset set
            // them.
            SetResponse(sb);
        }

        /// <summary>
        /// Example: IAC WILL x gives COMMAND_VERB, then COMMAND_VALUE storing WILL, then
        /// HandleCommand(WILL, x), then NORMAL. 255 255 adds one 255 data byte. 255 250 … 255 240
        /// drops the whole subnegotiation. Any other byte after IAC is dropped along with the IAC.
        /// </summary>
        private void HandleReceiveByte(byte b)
        {
            DebugLog("Handling byte 0x" + b.ToString("X2") + ", current state is " + receiveState.ToString());

            if (receiveState == ReceiveState.NORMAL)
            {
                // 255 is IAC. It starts a command, and the byte after it decides how long that
                // command is (a doubled IAC is a literal 0xFF data byte).
                if (b == 255)
                {
                    receiveState = ReceiveState.COMMAND_VERB;
                    return;
                }
                normalReceiveDataList.Add(b);
            }
            else if (receiveState == ReceiveState.COMMAND_VERB)
            {
                if (b == 255)
                {
                    normalReceiveDataList.Add(b);
                    receiveState = ReceiveState.NORMAL;
                }
                else if (b == (byte)TelnetProtocol.WILL || b == (byte)TelnetProtocol.WONT || b == (byte)TelnetProtocol.DO || b == (byte)TelnetProtocol.DONT)
                {
                    lastCommandVerb = b;
                    receiveState = ReceiveState.COMMAND_VALUE;
                }
                else if (b == 250)
                {
                    receiveState = ReceiveState.SUBNEGOTIATION;
                }
                else
                {
                    receiveState = ReceiveState.NORMAL;
                }
            }
            else if (receiveState == ReceiveState.COMMAND_VALUE)
            {
                lastCommandValue = b;
                HandleCommand(lastCommandVerb, lastCommandValue);
                receiveState = ReceiveState.NORMAL;
            }
            else if (receiveState == ReceiveState.SUBNEGOTIATION)
            {
                // Inside a subnegotiation every byte is discarded until an IAC appears.
                if (b == 255)
                {
                    receiveState = ReceiveState.SUBNEGOTIATION_IAC;
                }
            }
            else if (receiveState == ReceiveState.SUBNEGOTIATION_IAC)
            {
                // Only IAC followed by 240 ends the subnegotiation; any other byte after the IAC
                // returns to discarding.
                receiveState = (b == 240) ? ReceiveState.NORMAL : ReceiveState.SUBNEGOTIATION;
            }
        }

        /// <summary>
        /// When the server sends WILL for a remote option marked false, this replies DONT; for one
        /// marked true it sends nothing, since DO was already offered. When the server sends DO,
        /// this replies WONT or WILL according to localWillMap. WONT, DONT and unlisted options get
        /// no reply.
        /// </summary>
        private void HandleCommand(byte verb, byte command)
        {
            DebugLog("Got command: " + ByteToTelnetProtocolString(verb) + " " + ByteToTelnetProtocolString(command));
            if (verb == (byte)TelnetProtocol.WILL)
            {
                if (remoteDoMap.ContainsKey(command))
                {
                    if (!remoteDoMap[command])
                    {
                        DebugLog("Sending a DONT in response");
                        Send(new byte[] { 255, (byte)TelnetProtocol.DONT, command }, iacSendtimeoutMs);
                    }
                    else
                    {
                        DebugLog("Looks okay, don't nothing");
                    }
                }
                else
                {
                    DebugLog("Ignoring");
                }
            }
            else if (verb == (byte)TelnetProtocol.DO)
            {
                if (localWillMap.ContainsKey(command))
                {
                    if(!localWillMap[command])
                    {
                        DebugLog("Sending a WONT in response");
                        Send(new byte[] { 255, (byte)TelnetProtocol.WONT, command }, iacSendtimeoutMs);
                    }
                    else
                    {
                        DebugLog("Sending a WILL in response");
                        Send(new byte[] { 255, (byte)TelnetProtocol.WILL, command }, iacSendtimeoutMs);
                    }
                }
                else
                {
                    DebugLog("Ignoring");
                }
            }
        }

        /// <summary>
        /// Sends WILL and DO only for options marked true; false entries are sent only as refusals
        /// when the server asks. In RAW mode both maps are empty, so nothing is sent.
        /// </summary>
        private void SendInitialWillsAndDos()
        {
            foreach (byte command in localWillMap.Keys)
            {
                if (localWillMap[command])
                {
                    DebugLog("Sending a WILL for " + ByteToTelnetProtocolString(command));
                    Send(new byte[] { 255, (byte)TelnetProtocol.WILL, command }, iacSendtimeoutMs);
                }
            }

            foreach (byte command in remoteDoMap.Keys)
            {
                if (remoteDoMap[command])
                {
                    DebugLog("Sending a DO for " + ByteToTelnetProtocolString(command));
                    Send(new byte[] { 255, (byte)TelnetProtocol.DO, command }, iacSendtimeoutMs);
                }
            }
        }

        /// <summary>
        /// Returns the TelnetProtocol name that matches the byte, or its hex form such as "0x1F".
        /// </summary>
        private string ByteToTelnetProtocolString(byte b)
        {
            foreach (TelnetProtocol commandByte in Enum.GetValues(typeof(TelnetProtocol)))
            {
                if (b == (byte)commandByte)
                {
                    return commandByte.ToString();
                }
            }
            return "0x" + b.ToString("X2");
        }

        /// <summary>
        /// Both maps are recreated, so the chosen mode completely defines which options are offered
        /// or refused.
        /// </summary>
        private void SetupClientOptions(TelnetConnectionMode telnetConnectionMode)
        {
            localWillMap = new Dictionary<byte, bool>();
            remoteDoMap = new Dictionary<byte, bool>();

            if (telnetConnectionMode == TelnetConnectionMode.RAW)
            {
                return;
            }
            else if (telnetConnectionMode == TelnetConnectionMode.DO_ECHO_ONLY)
            {
                remoteDoMap.Add((byte)(TelnetProtocol.Echo), true);
            }
            else if (telnetConnectionMode == TelnetConnectionMode.SIMPLE_CLIENT_EMULATION)
            {
                localWillMap.Add((byte)(TelnetProtocol.AuthenticationOption), false);
                localWillMap.Add((byte)(TelnetProtocol.BinaryTransmission), false);
                localWillMap.Add((byte)(TelnetProtocol.Echo), false);
                localWillMap.Add((byte)(TelnetProtocol.NegotiateAboutWindowSize), false);
                localWillMap.Add((byte)(TelnetProtocol.NewEnvironmentOption), false);
                localWillMap.Add((byte)(TelnetProtocol.SuppressGoAhead), true);
                localWillMap.Add((byte)(TelnetProtocol.TerminalType), false);

                remoteDoMap.Add((byte)(TelnetProtocol.Echo), false);
                remoteDoMap.Add((byte)(TelnetProtocol.BinaryTransmission), false);
                remoteDoMap.Add((byte)(TelnetProtocol.SuppressGoAhead), true);

                //Adding some other commands
                localWillMap.Add((byte)(TelnetProtocol.DisplayLocation), false);
                localWillMap.Add((byte)(TelnetProtocol.TerminalSpeed), false);
                localWillMap.Add((byte)(TelnetProtocol.Environment), false);
            }
            else
            {
                throw new Exception("Unknown Telnet connection mode: " + telnetConnectionMode.ToString());
            }
        }

        /// <summary>
        /// The last line is always taken as the prompt, even when Receive timed out without a
        /// match. Example: if SplitStringIntoLines returns ["show", "v1.0", "r&gt;"] and
        /// skipCommandInResponse is true, prompt becomes "r&gt;" and response becomes "v1.0\r\n". A
        /// single line becomes the prompt and leaves response empty.
        /// </summary>
        private void SetResponse(StringBuilder sb)
        {
            if (sb.Length == 0)
            {
                return;
            }

            response = sb.ToString();
            string [] tokens = TextParsing.SplitStringIntoLines(response,System.StringSplitOptions.RemoveEmptyEntries);

            prompt = tokens.Length == 0 ? "" : tokens[tokens.Length - 1];

            string tempResponse = "";
            int tokenToCopy = 0;
            // Use skipCommandInResponse flag to determine if we skip the first line of the output
            if (skipCommandInResponse)
            {
                tokenToCopy++;
            }

            // Always skip the prompt at the end of the output
            while (tokenToCopy < tokens.Length - 1)
            {
                tempResponse += tokens[tokenToCopy] + "\r\n";
                tokenToCopy++;
            }
            response = tempResponse;
        }

        private void DebugLog(string message)
        {
        }

        /// <summary>
        /// Formats each byte as " 0xNN" after a fixed prefix.
        /// </summary>
        private void DebugLog(byte[] bytes)
        {
            string byteString = "Got bytes: ";
            foreach (byte currByte in bytes)
            {
                byteString += " 0x" + currByte.ToString("X2");
            }
            DebugLog(byteString);
        }

        /// <summary>
        /// Close returns at once when not connected; any exception is logged because a finalizer
        /// must not throw.
        /// </summary>
        ~TelnetTerminalConnection()
        {
            try
            {
                Close();
            }
            catch (Exception e)
            {
                Logger.EnqueueExceptionMsg(e);
            }
        }

        /// <summary>
        /// NORMAL handles data, COMMAND_VERB follows an IAC, COMMAND_VALUE follows
        /// WILL/WONT/DO/DONT, SUBNEGOTIATION follows IAC 250, and SUBNEGOTIATION_IAC follows an IAC
        /// inside a subnegotiation.
        /// </summary>
        private enum ReceiveState
        {
            NORMAL = 0,
            COMMAND_VERB,
            COMMAND_VALUE,
            SUBNEGOTIATION,
            SUBNEGOTIATION_IAC
        }
    }
}
