/*
 * Drives a WiGig tester over a stream connection. It builds QCOM SCPI text commands, parses
 * comma-separated replies, and exposes the tester through the IWiGigTester and ISpectrumAnalyzer
 * interfaces. Public helpers build command strings and pass them to SendCommand or
 * SendReceiveQuery; SendReceiveQuery writes the query and then calls ReceiveQuery to gather text
 * up to the end marker. CheckForError and an OPC polling loop are used where a step must finish or
 * be verified before the next one. OpenConnection opens the interface and loads the VSA and VSG
 * port numbers from optional configuration, and most generator and analyzer commands address ports
 * through _activeDutPortMask. Measurement replies are read by position, with the value usually in
 * the third field, and many interface members have no instrument mapping and throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Linq;

using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.TILib.WiGigTester
{
    /// <summary>
    /// WiGig Tester instrument object.
    /// This lets you send raw SCPI commands, though it is recommended to use the helper functions.
    /// </summary>
    public class WiGig_EVNEZO_SCPI : RALNOZA.TILib.Instrument.StreamInstrument, IWiGigTester, ISpectrumAnalyzer
    {
        #region members
        //Note: Firmware revision and instrument SW build version can be queried using the GetTesterVersion() function
        private string _scpiFirmwareRev = "WIGIG-SCPI_Revision_Draft_0.4";		// WiGig Firmware version
        /// <summary>
        /// Gates the info and error trace lines; its default level "0" is off unless the
        /// application configuration sets the switch, and writes happen only when _scpiTraceEnabled
        /// is also true.
        /// </summary>
        private TraceSwitch _scpiTraceSwitch = new TraceSwitch("scpiTraceSwitch", "[SCPI] Code Trace Level", "0");
        /// <summary>
        /// Picks short or long mnemonics in GetTesterVersion, 0/1 or OFF/ON in
        /// BitMaskAppendStateMask, and on the split-send path whether leading colons are stripped.
        /// </summary>
        private bool _scpiForm = false;                                         // false=legacy command form; true=Used for STM+, and WiGig (w/o include of token)
        /// <summary>
        /// When true, SendCommand and SendReceiveQuery write the whole string in one call; when
        /// false, SendCommand splits it on the concatenation token and writes each piece
        /// separately.
        /// </summary>
        private bool _scpiGpibUsbTcp = true;                                    // false=port 5033,true=GPIB/USBTMC/TCPIP
        /// <summary>
        /// Master tracing flag: when false no Trace call is made and SetIQSamplesForAnalysis does
        /// not dump its byte buffer to disk.
        /// </summary>
        private bool _scpiTraceEnabled = false;                                 // true=enable tracing, false=disable tracing

        /// <summary>
        /// en-US culture used by CheckForError to parse the error number; other parsing and
        /// formatting in the class uses the invariant culture or, where none is given, the current
        /// culture.
        /// </summary>
        static protected IFormatProvider _formatProvider = CultureInfo.CreateSpecificCulture("en-US");
        static protected NumberStyles _numberStyleInt = NumberStyles.Integer;
        static protected string _scpiSingleQuote = "'";                         // single quote character
        /// <summary>
        /// Joins several commands into one string, and is the character SendCommand splits on when
        /// sending piece by piece; with _scpiForm true a ";:" pair is first collapsed to ";".
        /// </summary>
        static protected char _scpiConcatenationToken = ';';                    // ';' when not missing ':' ;not used for STM+/WiGig; WLAN used token of '#' instead
        /// <summary>
        /// Separator placed before each value appended by the BitMaskAppend helpers.
        /// </summary>
        static protected char _scpiDataSeparatorToken = ',';
        static protected char _scpiTerminatorToken = '\n';
        /// <summary>
        /// Array of delimiters used by the framework when parsing a response of the connected device
        /// </summary>
        static readonly string[] _eol = { @"\r", @"\n", @"\0", "\r", "\n", "\0" };
        /// <summary>
        /// End-of-message marker that ReceiveQuery looks for in each block it reads before it stops
        /// reading.
        /// </summary>
        static readonly string _eom = @"\n";

        /// <summary>
        /// Port numbers sent as the second argument of the sense and source type commands in
        /// OpenConnection; they stay "1" unless the VSGPort or VSAPort options are configured.
        /// </summary>
        private string vsgPort = "1";
        private string vsaPort = "1";
        uint vsgPort_old = 1, vsaPort_old = 1;
        /// <summary>
        /// Port mask sent as the first argument by most generator and analyzer helpers; at 1 only
        /// the first port is addressed, and BitMaskAppendParameters emits one value per set bit of
        /// it.
        /// </summary>
        uint _activeDutPortMask = 1;
        /// <summary>
        /// Dwell time in microseconds sent by TxMeasureEvm and Set_TxMeasureEvm;
        /// TxSetVSACaptureTime and Set_TxMeasureEvm overwrite it.
        /// </summary>
        private double vsaCaptureTimeUSec = 20;
        #endregion


        #region general commands
        /// <summary>
        /// Get the tester version
        /// </summary>
        /// <returns></returns>
        public string GetTesterVersion()
        {
            // Joins the local firmware string with three queries (identity, system version, WiGig
            // version), each allowed 6000 ms, and _scpiForm selects the abbreviated or long
            // mnemonics. Any failure in a query is rethrown as one exception that carries the
            // inner one as text, so the partly built string is discarded.
            try
            {
                StringBuilder sb = new StringBuilder("SCPI Firmware Rev.= ");
                sb.Append(_scpiFirmwareRev);

                sb.Append(" ; Instrument ID= ");
                string idn = SendReceiveQuery("*IDN?", 6000);
                sb.Append(idn);

                sb.Append(" ; System Ver.= ");
                idn = SendReceiveQuery(_scpiForm == false ? ":QCOM:SYST:VERS?" : ":QCOM:SYSTem:VERSion?", 6000);
                sb.Append(idn);

                sb.Append(" ; WIGIG Ver.= ");
                idn = SendReceiveQuery(_scpiForm == false ? ":QCOM:SYST:VERS? WIGIG" : ":QCOM:SYSTem:VERSion? WIGIG", 6000);
                sb.Append(idn);

                return sb.ToString();
            }
            catch (Exception err)
            {
                throw new Exception(string.Concat("Failed GetTesterVersion(): ", err));
            }
        }

        /// <summary>
        /// Gets the instrument information returned in a string array
        /// </summary>
        /// <returns></returns>
        public string[] GetInstrParm()
        {
            // Analyzer port comes first, then generator port; both are strings from configuration
            // or the default "1".
            return (new string[] { vsaPort, vsgPort });
        }

        /// <summary>
        /// Checks to see if the instrument connection is open.
        /// </summary>
        /// <returns>true if open, false if not open</returns>
        public bool IsConnectionOpen()
        {
            // Reports only the state of the hardware interface; no query is sent to the
            // instrument.
            return HWInterface.IsOpen();
        }
        #endregion


        #region Calibration/Correction Setup and Control
        /// <summary>
        /// Create correction table for the pathloss offsets
        /// </summary>
        /// <param name="correctionTableName"> name of correction table</param>
        /// <param name="frequencyHz">list of frequency entries</param>
        /// <param name="pathLossDb">list of correction entries</param>
        public void CreatePathLossCorrectionTable(string correctionTableName, double[] frequencyHz, double[] pathLossDb)
        {
            // Empty or mismatched arrays are rejected before anything is sent, so no partial table
            // is started on the instrument; a null array throws NullReferenceException at this
            // check instead.
            if (frequencyHz.Length <= 0 || frequencyHz.Length != pathLossDb.Length)
            {
                if (frequencyHz.Length == 0)
                {
                    throw new Exception("CreatePathLossCorrectionTable(): frequency array cannot have zero entries!");
                }
                else
                {
                    throw new Exception("CreatePathLossCorrectionTable(): frequency array and pathloss array must have the same number of entries!");
                }
            }

            // start new correction table
            SendCommand(string.Concat("QCOM:WIGIG:MMEM:STOR:CORR '", correctionTableName, "'"));

            // The table is started by one command, and then every frequency and loss pair goes
            // into one ADD command, so a long table yields one long command line.
            string s = string.Concat("QCOM:WIGIG:MMEM:ADD:CORR '", correctionTableName, "'");
            for (int i = 0; i < frequencyHz.Length; i++)
            {
                // Pairs are appended as "freq, loss" in array order. For example, {60e9, 61e9}
                // with {1.5, 2} give "..., 60000000000, 1.5, 61000000000, 2". Number formatting
                // uses the invariant culture.
                s = s + ", " + frequencyHz[i].ToString(CultureInfo.InvariantCulture) + ", " + pathLossDb[i].ToString(CultureInfo.InvariantCulture); // add single frequency and single correction pair
            }
            SendCommand(s);
        }
        #endregion


        #region open/close/preset/error/timeout
        /// <summary>
        /// Opens the interface only when it is closed, so a repeat call leaves the link alone. It
        /// still reloads the port options and resends both type commands every time. The options
        /// must be loaded first because they supply the port argument; for example, a VSAPort of
        /// "2" gives "QCOM:WIG:SENS:TYPe 1,2".
        /// </summary>
        public void OpenConnection()
        {
            if (HWInterface.IsOpen() == false)
            {
                HWInterface.Open();
            }

            getPortMasks();

            SendCommand("QCOM:WIG:SENS:TYPe 1,"+vsaPort);
            SendCommand("QCOM:WIG:SOURce:TYPe 1," + vsgPort);
        }

        /// <summary>
        /// Closes only when open, so a second call or a call before opening does nothing.
        /// </summary>
        public void CloseConnection()
        {
            if (HWInterface.IsOpen() == true)
            {
                HWInterface.Close();
            }
        }

        /// <summary>
        /// Sent without CheckForError or OPC polling, so the call returns as soon as the text is
        /// written.
        /// </summary>
        public void Preset()
        {
            SendCommand("QCOM:WIGig:SYSTem:PRESet");
        }

        /// <summary>
        /// A missing option keeps the current value instead of resetting it to "1", so a value
        /// loaded by an earlier call stays in use.
        /// </summary>
        private void getPortMasks()
        {
            string s = GetConfigOptionString("VSGPort");
            string r = GetConfigOptionString("VSAPort");
            if (s != null)
            {
                vsgPort = s;
            }
            if (r != null)
            {
                vsaPort = r;
            }
        }

        /// <summary>
        /// Clears the error queue of the instrument.
        /// </summary>
        public string ClearError()		//STM+/WiGig style form
        {
            // Reads the error queue up to 10 times and stops early when the leading number parses
            // to 0. Only replies whose first field has '>' after its first character are
            // collected: their fields are joined without separators into one line of the result,
            // and the first field is cut to the text after '>' before it is parsed. Replies
            // without '>' are parsed as they are and not added, and a non-numeric first field
            // makes int.Parse throw. Example: a first field "ab>0" becomes "0" and ends the loop.
            int num = 10;
            string[] retVal;
            string emsg = "";
            string eeid = "";
            do
            {
                // Split returns at least one element, so retVal[0] exists even for an empty reply.
                retVal = SendReceiveQuery("QCOM:WIGig:ERRor?", 6000).Split(',');
                if (retVal[0].IndexOf(">") > 0)
                {
                    eeid = "";
                    foreach (string s in retVal)
                    {
                        eeid = eeid + s;
                    }
                    emsg += eeid + Environment.NewLine;
                    string eemessage = retVal[0].Substring(0, (retVal[0].IndexOf(">") - 2));
                    retVal[0] = retVal[0].Substring(retVal[0].IndexOf(">") + 1);
                }
                num--;
            } while (int.Parse(retVal[0]) != 0 && num > 0);

            return emsg;
        }
        #endregion error

        #region do we need this
        /// <summary>
        /// Both trigger-delay members throw NotSupportedException, so callers cannot set a delay
        /// through this class.
        /// </summary>
        public void SetTriggerDelay(double seconds)
        {
            throw new NotSupportedException();
        }
        public void SetTriggerDelayState(bool state)
        {
            throw new NotSupportedException();
        }
        #endregion


        #region low level protected functions
        protected void ReceiveQuery(StringBuilder response, long timeoutMsec = 6000)
        {
            // Reads blocks of up to 32768 characters into response until a block contains _eom,
            // then strips every _eol entry from the whole accumulated text and returns. The loop
            // runs at least once and checks elapsed time only between reads, so a read that blocks
            // can run past timeoutMsec. The timeout exception thrown below is caught and wrapped
            // again by the catch, so callers see the message nested twice.
            try
            {
                // Check for '\n' terminator; buffer data to response until one is found
                string receiveBuffer;
                Stopwatch stop_watch = Stopwatch.StartNew();
                do
                {
                    receiveBuffer = streamInterface.ReadStringBlock(32768);
                    if (receiveBuffer.Contains(_eom) == true)   // done, we are waiting for the end of message "\n"
                    {
                        stop_watch.Stop();
                        response.Append(receiveBuffer);
                        if (_scpiTraceEnabled == true)
                        {
                            // Logged before stripping, so the trace shows the raw delimiters the
                            // instrument sent.
                            Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuery() " + response.ToString()); // Raw response with delimiter bytes added (ie, '\n')
                        }
                        // Replace acts on the whole builder, including text from earlier blocks
                        // and anything the caller appended beforehand.
                        foreach (string s in _eol)
                        {
                            response.Replace(s, "");
                        }
                        return;
                    }
                    // A block without the marker is kept, so a reply spread over several reads is
                    // joined in order.
                    response.Append(receiveBuffer);
                } while (stop_watch.ElapsedMilliseconds <= timeoutMsec);

                stop_watch.Stop();

                // timed out waiting for response
                if (_scpiTraceEnabled == true)
                {
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] Failed ReceiveQuery() timeout " + stop_watch.ElapsedMilliseconds + " milliseconds"); // Raw response with delimiter bytes added (ie, '\n')
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuery() " + receiveBuffer.ToString()); // Raw response with delimiter bytes added (ie, '\n')
                }
                throw new Exception("Failed ReceiveQuery(): timeout " + stop_watch.ElapsedMilliseconds + " milliseconds");
            }
            catch (Exception err)
            {
                if (_scpiTraceEnabled == true)
                {
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] Failed ReceiveQuery() " + err);
                }
                // Every failure, the timeout included, becomes a plain Exception whose message
                // holds the inner exception text, so the original exception type is not kept.
                throw new Exception("Failed ReceiveQuery(): " + err);
            }
        }

        private void SendCommandPollForCompletion(string command, int TimeOutMs)
        {
            // Sends the command, then polls OPC every 10 ms until the reply no longer starts with
            // "0". The budget is a poll count, TimeOutMs / 10, not elapsed time: 5000 allows 500
            // polls, and each poll can also wait up to 6000 ms for its reply, so the real wait can
            // far exceed TimeOutMs. Running out of polls throws an exception that names the
            // command.
            SendCommand(command);

            int delaycnt = TimeOutMs / 10;
            string opc = "0";
            // An empty reply does not start with "0", so it also ends the loop.
            while (opc.StartsWith("0"))
            {
                opc = SendReceiveQuery("QCOM:WIGig:SYSTem:OPC?", 6000);
                delaycnt--;
                if (delaycnt <= 0)
                {
                    throw new Exception("Error: '" + command + "' command timed out!");
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Sends a command to the instrument
        /// </summary>
        /// <param name="command">The command(s) to be sent.  Note: Multiple commands must be separated by the SCPI token ';'</param>
        protected void SendCommand(string command)
        {
            // An empty command is rejected, and a null command fails on the Length check; both are
            // rewrapped by the catch with the command text.
            try
            {
                if (command.Length == 0)
                {
                    if (_scpiTraceEnabled == true)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] Failed SendCommand() empty command");
                    }
                    throw new Exception("Failed SendCommand(); empty command");
                }

                // On this path the whole string, including any ';'-joined commands, goes out in a
                // single write.
                if (_scpiGpibUsbTcp == true)
                {
                    streamInterface.WriteString(command);
                    if (_scpiTraceEnabled == true)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SendCommand() " + command);
                    }
                }
                else
                {
                    // Remove the optional colon leading in a command because instrument always understands commands without the leading colon
                    if (_scpiForm == true)
                    {
                        // Example with _scpiForm true: ":A;:B" loses its leading colon to become
                        // "A;:B", the ";:" pair becomes ";", and the split then sends "A" and "B"
                        // as two writes.
                        if (command[0] == ':')
                        {
                            command = command.Remove(0, 1);
                        }
                        command = command.Replace(_scpiConcatenationToken.ToString() + ':', _scpiConcatenationToken.ToString());
                    }

                    // A trailing ';' yields an empty last element, which is still written.
                    string[] cmdList = command.Split(_scpiConcatenationToken);
                    for (int n = cmdList.Length, i = 0; i < n; i++)
                    {
                        streamInterface.WriteString(cmdList[i]);
                        if (_scpiTraceEnabled == true)
                        {
                            Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SendCommand() " + cmdList[i]);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                if (_scpiTraceEnabled == true)
                {
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] Failed SendCommand() '" + command + "', " + err);
                }
                throw new Exception("Failed SendCommand(): '" + command + "', " + err);
            }
        }

        /// <summary>
        /// Writes command and reads response
        /// </summary>
        /// <param name="query">A string that can contain multiple commands separated by the SCPI token ';'</param>
        /// <returns>The response from the query</returns>
        protected string SendReceiveQuery(string query, long timeoutMsec = 6000)
        {
            try
            {
                // On the single-write path the query is written directly; otherwise it passes
                // through SendCommand and may be split into several writes. Either way one
                // ReceiveQuery call collects the reply, up to the first block that contains the
                // end marker.
                if (_scpiGpibUsbTcp == true)
                {
                    if (_scpiTraceEnabled == true)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SendReceiveQuery() " + query);
                    }
                    streamInterface.WriteString(query);
                }
                else
                {
                    SendCommand(query);
                }

                StringBuilder sb = new StringBuilder();
                ReceiveQuery(sb, timeoutMsec);
                return sb.ToString();
            }
            catch (Exception err)
            {
                // Adds the query text around the already wrapped ReceiveQuery or SendCommand
                // message.
                throw new Exception("Failed SendReceiveQuery(): '" + query + "', " + err);
            }
        }

        /// <summary>
        /// Gets an optional configuration value
        /// </summary>
        /// <param name="optionName">Name of the option</param>
        /// <returns>The option value, or null if it is not configured</returns>
        private string GetConfigOptionString(string optionName)
        {
            // Checking the key first makes an absent option return null instead of throwing; a key
            // that is present with a null value also returns null.
            if (OptionalConfigureInfoList.ContainsKey(optionName) == false)
            {
                return null;
            }
            return OptionalConfigureInfoList[optionName];
        }

        /// <summary>
        /// Checks for SCPI Device Error and throws an exception if it occurs (added for provisioning of single set command scpi responses)
        /// </summary>
        /// <param name="scpiCommand">Command string</param>
        protected void CheckForError(string scpiCommand)
        {
            // Poll System Error Status
            string SysErrStr = SendReceiveQuery("QCOM:WIGig:ERRor?", 6000);
            // Queries the error queue once. If the first field has '>' after its first character,
            // only the text after '>' is kept. The first field is then parsed as an en-US integer,
            // and any nonzero value counts as an error. For an error, the second field with all
            // single and double quotes removed becomes the message; for example, a reply of 5,"Bad
            // value" throws with "Bad value" and the command text.
            string[] SysErrStrBuffer = SysErrStr.Split(',');
            if (SysErrStrBuffer[0].IndexOf(">") > 0) //added for STM+ format compatibility (no change to legacy error string)
            {
                string num = SysErrStrBuffer[0].Substring(0, (SysErrStrBuffer[0].IndexOf(">") - 2));
                SysErrStrBuffer[0] = SysErrStrBuffer[0].Substring(SysErrStrBuffer[0].IndexOf(">") + 1);
            }

            // 0 = no error, otherwise error exists
            if (int.Parse(SysErrStrBuffer[0], _numberStyleInt, _formatProvider) != 0)
            {
                string errMsg = SysErrStrBuffer[1].Replace("'", "").Replace("\"", "").Trim();
                throw new Exception(string.Format("Failed CheckForError(): Instrument Error: " + errMsg + ", '" + scpiCommand + _scpiSingleQuote));
            }
        }

        /// <summary>
        /// Appends the port mask followed by the value once for each port set in the mask
        /// </summary>
        /// <param name="commands"></param>
        /// <param name="portMask"></param>
        /// <param name="value"></param>
        protected void BitMaskAppendParameters(StringBuilder commands, uint portMask, double value)
        {
            // Writes the mask, then one copy of the value for each set bit, shifting right until
            // no bits remain; the value always uses the invariant culture. Example: mask 5 (binary
            // 101) with 2.5 gives "5,2.5,2.5", and mask 0 gives just "0".
            commands.Append(portMask);
            while (portMask != 0)
            {
                // Shifting by 0 leaves the mask unchanged, so this tests only the lowest bit of
                // what remains.
                if (((portMask >> 0) & 1) != 0)
                {
                    commands.Append(_scpiDataSeparatorToken).Append(value.ToString(CultureInfo.InvariantCulture));
                }
                portMask >>= 1;
            }
        }

        /// <summary>
        /// Appends the bit mask followed by the state of each port set in the mask
        /// </summary>
        /// <param name="commands"></param>
        /// <param name="bitMask"></param>
        /// <param name="statePortMask"></param>
        protected void BitMaskAppendStateMask(StringBuilder commands, uint bitMask, uint statePortMask)
        {
            // Writes the mask, then for each set bit the matching bit of statePortMask, as 0/1 in
            // legacy form or OFF/ON otherwise. i tracks the bit position because bitMask itself is
            // shifted. Example: mask 5 with state 4 gives "5,0,1" or "5,OFF,ON", since bit 0 of
            // the state is clear and bit 2 is set.
            int i = 0;
            commands.Append(bitMask);
            if (_scpiForm == false)
            {
                while (bitMask != 0)
                {
                    if (((bitMask >> 0) & 1) != 0)
                    {
                        commands.Append(_scpiDataSeparatorToken).Append(((statePortMask >> i) & 0x01) == 0 ? 0 : 1);
                    }
                    bitMask >>= 1;
                    i++;
                }
            }
            else
            {
                while (bitMask != 0)
                {
                    if (((bitMask >> 0) & 1) != 0)
                    {
                        commands.Append(_scpiDataSeparatorToken).Append(((statePortMask >> i) & 0x01) == 0 ? "OFF" : "ON");
                    }
                    bitMask >>= 1;
                    i++;
                }
            }
        }
        #endregion


        #region EVNEZO Functions
        #endregion


        #region ILqaFunctions
        /// <summary>
        /// Both port-mask variants throw NotSupportedException; VsgEnable and VsgSetModulation
        /// provide the working paths.
        /// </summary>
        public void VsgEnableRfPortMask(bool rfEnable, uint numOfFramesZeroForContinuous)
        {
            throw new NotSupportedException();
        }

        public void VsgSetModulationPortMask(uint mcs)
        {
            throw new NotSupportedException();
        }
        #endregion


        #region ISpectrumAnalyzer Interface Methods (base on this style)
        public void CalculateEvm(out double evmAvg, out double evmAvgMax, out double evmAvgMin)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Applies a named table to the source side with channel argument 1 and the given port
        /// index; the name is the one under which CreatePathLossCorrectionTable stores a table.
        /// </summary>
        public void SetRxPathLossCorrectionTable(string correctionTableName, int rfPortIndex)
        {
            SendCommand(string.Concat("QCOM:WIGIG:SOURCE:CORR '", correctionTableName, "', 1,", rfPortIndex));
        }

        public void VsgEnableWithoutReset(bool rfEnable, uint numOfFramesZeroForContinuous)
        {
            // Builds all generator commands into one ';'-joined string, sends it once and does not
            // call CheckForError. Enabling with zero frames sets continuous trigger, then waveform
            // on, then output on, and then initiates. A nonzero count uses single trigger and adds
            // a sweep count per port bit; for example, mask 1 and 10 frames give "SWEep:COUNt
            // 1,10". Disabling turns the waveform and the output off without initiating. Unlike
            // VsgEnable, it does not reapply the port mask or reset the ports.
            StringBuilder tmpCmd = new StringBuilder();
            if (rfEnable)
            {
                if (numOfFramesZeroForContinuous == 0)
                {
                    tmpCmd.Append(":QCOM:WIGig:SOURce:TRIG:TYPE " + _activeDutPortMask + ",CONT")
                          .Append(_scpiConcatenationToken)

                          .Append(":QCOM:WIGig:SOURce:ARB:STATe " + _activeDutPortMask + ",ON")
                          .Append(_scpiConcatenationToken)

                          .Append(":QCOM:WIGig:SOURce:STATe " + _activeDutPortMask + ",ON")
                          .Append(_scpiConcatenationToken)

                          .Append(":QCOM:WIGig:SOURce:INITiate");
                }
                else
                {
                    tmpCmd.Append(":QCOM:WIGig:SOURce:TRIG:TYPE " + _activeDutPortMask + ",SING")
                          .Append(_scpiConcatenationToken)

                          .Append(":QCOM:WIGig:SOURce:ARB:STATe " + _activeDutPortMask + ",ON")
                          .Append(_scpiConcatenationToken)

                          .Append(":QCOM:WIGig:SOURce:STATe " + _activeDutPortMask + ",ON")
                          .Append(_scpiConcatenationToken)

                          .Append(":QCOM:WIGig:SOURce:SWEep:COUNt ");
                    // The uint frame count is widened to double and written with the invariant
                    // culture, once for each set bit of the mask.
                    BitMaskAppendParameters(tmpCmd, _activeDutPortMask, numOfFramesZeroForContinuous);
                    tmpCmd.Append(_scpiConcatenationToken)

                          .Append(":QCOM:WIGig:SOURce:INITiate");
                }
            }

            else
            {
                tmpCmd.Append(":QCOM:WIGig:SOURce:ARB:STATe " + _activeDutPortMask + ",OFF")
                      .Append(_scpiConcatenationToken)

                      .Append(":QCOM:WIGig:SOURce:STATe " + _activeDutPortMask + ",OFF");
            }
           SendCommand(tmpCmd.ToString());
        }

        public void VsgEnable(bool rfEnable, uint numOfFramesZeroForContinuous)
        {
            // The port mask and reset step runs CheckForError, so an instrument error there stops
            // the call before the enable string is sent.
            VsgSetPort(_activeDutPortMask);
            VsgEnableWithoutReset(rfEnable, numOfFramesZeroForContinuous);
        }

        public void VsgOnOff(Boolean OnOff)
        {
            StringBuilder tmpCmd = new StringBuilder();
            // INITiate is sent for both states, so switching off also initiates, and no error
            // check follows.
            tmpCmd.Append(":QCOM:WIGig:SOURce:STATe " + _activeDutPortMask + "," + (OnOff == true ? "ON" : "OFF"))
                .Append(_scpiConcatenationToken)
                .Append(":QCOM:WIGig:SOURce:INITiate");
            SendCommand(tmpCmd.ToString());
        }
        
        public void VsgSetFreqLevel(double frequencyGHz, double signalLevelDbm)
        {
            string Cmd1, Cmd2;
            // GHz is converted to Hz for the centre frequency; for example, 60 becomes 60000000000
            // with invariant formatting. Each command here carries a trailing ';'.
            Cmd1 = ":QCOM:WIGig:SOURce:FREQuency:CENTer " + _activeDutPortMask + "," + (frequencyGHz * 1e9).ToString(CultureInfo.InvariantCulture) + _scpiConcatenationToken;
            SendCommand(Cmd1);

            Cmd2 = ":QCOM:WIGig:SOURce:POWer:LEVel " + _activeDutPortMask + "," + signalLevelDbm.ToString(CultureInfo.InvariantCulture) + _scpiConcatenationToken;
            SendCommand(Cmd2);
            // CheckForError runs after the level and again after INITiate, and both checks report
            // the level command text; the frequency command gets no separate check.
            CheckForError(Cmd2.ToString());

            SendCommand(":QCOM:WIGig:SOURce:INITiate");
            CheckForError(Cmd2.ToString());
        }

        public void VsgSetModulation(uint mcs)
        {
            string Cmd1;
            // The MCS number is cast to WIGIGRates and the member name is sent as the waveform to
            // load; a number with no named member is sent as its digits, since enum ToString falls
            // back to the numeric value.
            Cmd1 = ":QCOM:WIGig:SOURce:ARB:LOAD " + _activeDutPortMask + "," + ((WIGIGRates)mcs).ToString() + _scpiConcatenationToken;
            SendCommand(Cmd1);
            CheckForError(Cmd1.ToString());
        }

        public Boolean VSGSentDone()
        {
            // Polls OPC every 100 ms for up to 20 s and treats any nonzero leading integer as
            // done. A timeout returns false instead of throwing, and a non-numeric first field
            // makes int.Parse throw. Each query can itself wait up to 6000 ms, so one pass may
            // take much longer than 100 ms.
            StringBuilder sb = new StringBuilder(":QCOM:WIGig:SYSTem:OPC?");
            string response;
            string[] parts;
            int returnValue = 0;
            Boolean dataSent = false;
            Stopwatch stop_watch = new Stopwatch();
            stop_watch.Start();
            while (!dataSent && stop_watch.ElapsedMilliseconds <= 20000)
            {
                response = SendReceiveQuery(sb.ToString(), 6000);
                parts = response.Split(',');
                returnValue = int.Parse(parts[0]);
                dataSent = Convert.ToBoolean(returnValue);
                System.Threading.Thread.Sleep(100);
            }
            return dataSent;
        }

        public void VsgSetPort(uint port)
        {
            string Cmd1;
            // The port mask and a reset of the same ports go out as one combined string, and only
            // a single error check follows both.
            Cmd1 = ":QCOM:WIGig:SOURce:PMASk " + port + _scpiConcatenationToken;

            Cmd1 += ":QCOM:WIGig:SOURce:RESet " + port + ",1" + _scpiConcatenationToken;		// not supported set ",1" for compatibility
            SendCommand(Cmd1);
            CheckForError(Cmd1.ToString());
        }

        /// <summary>
        /// Sends IQ samples to the analyzer for analysis.
        /// </summary>
        /// <param name="sampleRateHz">Sample rate of the IQ samples</param>
        /// <param name="IQpairs">Interleaved I and Q values; the count must be even</param>
        public void SetIQSamplesForAnalysis(UInt64 sampleRateHz, float[] IQpairs)
        {
            if ((IQpairs.Length & 1) == 1)
            {
                throw new Exception("Wigig SetIQSamplesForAnalysis() Error. Number of IQ Samples must be an even number! Actual count: " + IQpairs.Length);
            }

            // append command string to data two bytes
            string totalbytes = Convert.ToString(IQpairs.Length * 4);
            string numberBytes = (totalbytes.Length).ToString();
            string cmdstr = "QCOM:WIGig:SENSe:IQ:TRACe 1,"+sampleRateHz.ToString() + ",#" + numberBytes + totalbytes;

            // The buffer holds the ASCII header followed directly by the sample bytes;
            // Convert.ToByte works on each header character because the header contains only ASCII
            // characters.
            byte[] bytes = new byte[cmdstr.Length + (IQpairs.Length * 4)];

            for (int i = 0; i < cmdstr.Length; i++)
                bytes[i] = Convert.ToByte(cmdstr[i]);

            int x = 0;
            // x walks the float array while i advances 4 bytes at a time; BitConverter gives bytes
            // in the machine's byte order.
            for (int i = cmdstr.Length; i < bytes.Length; i += 4)
            {
                byte[] valueBytes = BitConverter.GetBytes(IQpairs[x++]);
                for (int j = 0; j < 4; j++)
                    bytes[i + j] = valueBytes[j];
            }
            if (_scpiTraceEnabled == true)
            {
                // When tracing is on, the full buffer is also written to a fixed local file,
                // replacing any earlier copy.
                File.WriteAllBytes("c:\\temp\\SetIQTraceCmd.bin", bytes);
            }
           
            // Sent through Write rather than SendCommand, so the empty-command check, colon
            // stripping and command tracing do not apply to this binary data.
            Write(bytes);
        }

        /// <summary>
        /// From here to the end of this region, each member throws NotSupportedException, so
        /// ISpectrumAnalyzer callers get that exception for these features. Overloads taking WiGig
        /// enum types later in the class cover centre frequency, span, marker and resolution
        /// bandwidth.
        /// </summary>
        public void AdjustRefLevel(double refLevel)
        {
            throw new NotSupportedException();
        }

        public void ApplySelectedCorrectionSets(bool onoff)
        {
            throw new NotSupportedException();
        }

        public void AssignMarkerToTrace(int trace, int marker)
        {
            throw new NotSupportedException();
        }

        public void DisplayLimitLine(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void DisplayTitle(string title)
        {
            throw new NotSupportedException();
        }

        public void EnableAveraging(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableDisplayLine(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableIntPreamp(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableLLMarginTesting(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableLimitLineTesting(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            throw new NotSupportedException();
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {
            throw new NotSupportedException();
        }

        public double GetAttLevel()
        {
            throw new NotSupportedException();
        }

        public SAAverageType GetAverageType()
        {
            throw new NotSupportedException();
        }

        public DisplayOption GetDisplayType()
        {
            throw new NotSupportedException();
        }

        public double GetExtAmpGaindB()
        {
            throw new NotSupportedException();
        }

        public int GetNumAverage()
        {
            throw new NotSupportedException();
        }

        public int GetNumberPoints()
        {
            throw new NotSupportedException();
        }

        public double GetPeakExcursion()
        {
            throw new NotSupportedException();
        }

        public double GetPeakThreshold()
        {
            throw new NotSupportedException();
        }

        public bool GetPreAmplifire()
        {
            throw new NotSupportedException();
        }

        public RadioStandard GetRadioStandard()
        {
            throw new NotSupportedException();
        }

        public double GetRefLevel()
        {
            throw new NotSupportedException();
        }

        public double GetRefLevelOffset()
        {
            throw new NotSupportedException();
        }

        public double GetStartFreq()
        {
            throw new NotSupportedException();
        }

        public double GetStopFreq()
        {
            throw new NotSupportedException();
        }

        public double GetSweepTimeMS()
        {
            throw new NotSupportedException();
        }

        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            throw new NotSupportedException();
        }

        public double GetTraceAverageResults(int traceId)
        {
            throw new NotSupportedException();
        }

        public double GetVbwRbwRatio()
        {
            throw new NotSupportedException();
        }

        public double GetVidBW()
        {
            throw new NotSupportedException();
        }

        public double GetVideoTriggerLevel()
        {
            throw new NotSupportedException();
        }

        public double GetdBperDivision()
        {
            throw new NotSupportedException();
        }

        public bool IsAverageOn()
        {
            throw new NotSupportedException();
        }

        public bool IsMarkerSignalTrackingOn()
        {
            throw new NotSupportedException();
        }

        public bool LoadCorrectionData(int id, string fname)
        {
            throw new NotSupportedException();
        }

        public double MaxFreqRange
        {
            get { throw new NotSupportedException(); }
        }

        public double MaxRefLevel
        {
            get { throw new NotSupportedException(); }
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            throw new NotSupportedException();
        }

        public double MinFreqRange
        {
            get { throw new NotSupportedException(); }
        }

        public bool QueryLLMarginResult()
        {
            throw new NotSupportedException();
        }

        public bool QueryLimitLineResult()
        {
            throw new NotSupportedException();
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            throw new NotSupportedException();
        }

        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            throw new NotSupportedException();
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            throw new NotSupportedException();
        }

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            throw new NotSupportedException();
        }

        public void SetAttLevel(double value)
        {
            throw new NotSupportedException();
        }

        public void SetAttLevelAuto()
        {
            throw new NotSupportedException();
        }

        public void SetAverageType(SAAverageType average)
        {
            throw new NotSupportedException();
        }

        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            throw new NotSupportedException();
        }

        public void SetContinuousSweep()
        {
            throw new NotSupportedException();
        }

        public void SetDetectorType(DetectionTypeOption value)
        {
            throw new NotSupportedException();
        }

        public void SetDisplayLineLevel(double value)
        {
            throw new NotSupportedException();
        }

        public void SetDisplayType(DisplayOption DisplayType)
        {
            throw new NotSupportedException();
        }

        public void SetExtAmpGaindB(double gain)
        {
            throw new NotSupportedException();
        }

        public void SetFFTWidth(double fftWindow)
        {
            throw new NotSupportedException();
        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            throw new NotSupportedException();
        }

        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            throw new NotSupportedException();
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            throw new NotSupportedException();
        }

        public void SetIntoSAMode()
        {
            throw new NotSupportedException();
        }

        public void SetLLMargin(double margin)
        {
            throw new NotSupportedException();
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            throw new NotSupportedException();
        }

        public void SetLimitLine(string fileName)
        {
            throw new NotSupportedException();
        }

        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
        {
            throw new NotSupportedException();
        }

        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            throw new NotSupportedException();
        }

        public void SetMarkerMode(MarkerMode markerMode)
        {
            throw new NotSupportedException();
        }

        public void SetMarkerWidth(MarkerNumber marker, double width)
        {
            throw new NotSupportedException();
        }

        public void SetMeasOff()
        {
            throw new NotSupportedException();
        }

        public void SetNumAverage(int value)
        {
            throw new NotSupportedException();
        }

        public void SetNumberPoints(int NumPts)
        {
            throw new NotSupportedException();
        }

        public void SetOptmizedRefLevel()
        {
            throw new NotSupportedException();
        }

        public void SetPeakExcursion(double excursion)
        {
            throw new NotSupportedException();
        }

        public void SetPeakThreshold(double threshold)
        {
            throw new NotSupportedException();
        }

        public void SetPreAmplifire(bool OnOff)
        {
            throw new NotSupportedException();
        }

        public void SetRBWType(RBWType rbwType)
        {
            throw new NotSupportedException();
        }

        public void SetRadioStandard(RadioStandard RadioStd)
        {
            throw new NotSupportedException();
        }

        public void SetRefLevel(double value)
        {
            throw new NotSupportedException();
        }

        public void SetRefLevelOffset(double refLvlOffset)
        {
            throw new NotSupportedException();
        }

        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            throw new NotSupportedException();
        }

        public void SetResBWAuto()
        {
            throw new NotSupportedException();
        }

        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            throw new NotSupportedException();
        }

        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            throw new NotSupportedException();
        }

        public void SetSweepTimeAuto()
        {
            throw new NotSupportedException();
        }

        public void SetSweepTimeMS(double time)
        {
            throw new NotSupportedException();
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            throw new NotSupportedException();
        }

        public void SetTraceType(TraceTypeOption traceType)
        {
            throw new NotSupportedException();
        }

        public void SetVbwRbwRatio(double ratio)
        {
            throw new NotSupportedException();
        }

        public void SetVbwRbwRatioAuto()
        {
            throw new NotSupportedException();
        }

        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            throw new NotSupportedException();
        }

        public void SetVidBWAuto()
        {
            throw new NotSupportedException();
        }

        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            throw new NotSupportedException();
        }

        public void SetdBperDivision(double value)
        {
            throw new NotSupportedException();
        }

        public void StartAveraging()
        {
            throw new NotSupportedException();
        }

        public void StartSweep()
        {
            throw new NotSupportedException();
        }
        public void WaitCommandComplete(int timeOutMs)
        {
            throw new NotSupportedException();
        }
        #endregion ISpectrumAnalyzer Interface Methods


        #region unique to WiGigTester
        /// <summary>
        /// Prefix that the manual helpers put in front of an exception's Source before rethrowing
        /// it.
        /// </summary>
        public string Header { get { return "WiGig_EVNEZO_SCPI: "; } }

        /// <summary>
        /// Spectrum traces, mask margins and power-only measurements are not mapped and throw
        /// NotSupportedException; TxMeasureEvm reports average power instead.
        /// </summary>
        public void TxGetSpectrumTrace(out double[] spectralPowerTrace, out double[] spectralFrequencyList, out double[] spectralMaskTrace)
        {
            throw new NotSupportedException();
        }

        public void TxMeasureEvm(uint mcs, double chFreqGHz, double powerLevelDbm, double vsaTriggerLevelOffsetDbr, uint vsaAverages, ChannelEstimationOption chEstimationMethod,
            out double evmAvg, out double evmAvgMax, out double evmAvgMin, out double evmDataRate, out double avgTxPowerDbm)
        {
            // Runs a complete EVM measurement on analyzer channel 1. It sets the port mask,
            // enables modulation and power analysis with the spectral mask off, and then loads the
            // MCS parameter set, frequency, reference level, trigger level and averages. Dwell,
            // initiate and fetch follow, each waited on through OPC polling. Three queries then
            // return EVM, average power and data rate, read by position from the third field on,
            // and fields that fail to parse become NaN through convert rather than throwing.
            evmAvg = evmAvgMax = evmAvgMin = avgTxPowerDbm = evmDataRate = 999.99;
            // Convert.ToUInt64 rounds to the nearest integer, so 60.48 GHz gives 60480000000 Hz; a
            // negative frequency throws OverflowException.
            UInt64 freqHz = Convert.ToUInt64((chFreqGHz * 1e9));

            // Set Active port based off of Sense
            VsaSetPort(_activeDutPortMask);

            // Commands
            SendCommand("QCOM:WIG:SENSe:CONFigure:MODulation 1,ON");
            // The channel argument is fixed at 1 throughout this method, while the port mask set
            // just before uses _activeDutPortMask.
            SendCommand("QCOM:WIG:SENSe:CONFigure:POWer 1,ON");
            SendCommand("QCOM:WIG:SENSe:CONFigure:SMASk 1,OFF");
            if (mcs < 0 && mcs > 12)
            {
                throw new Exception("TxMeasureEvm() ERROR: invalid mcs value: " + mcs);
            }

            // The parameter set name is built from the MCS number; for example, MCS 4 gives
            // 'WIFI_11AD_MCS4'.
            SendCommand("QCOM:WIG:SENSe:PARameters 1,'WIFI_11AD_MCS" + mcs + "'");
            SendCommand("QCOM:WIG:SENSe:FREQuency:CENTer 1," + freqHz);
            SendCommand("QCOM:WIG:SENSe:POWer:REFerence:LEVel 1," + powerLevelDbm.ToString(CultureInfo.InvariantCulture));
            // The trigger level and the average count use default string conversion, so the
            // trigger level follows the current culture, unlike the reference level on the line
            // before.
            SendCommand("QCOM:WIG:SENSe:TRIGger:LEVel 1," + vsaTriggerLevelOffsetDbr);
            SendCommand("QCOM:WIG:SENSe:AVERage:COUNt 1," + vsaAverages);

            // Set the units to microseconds for dwell
            SendCommand("QCOM:UNIT:TIME us");

            // Startup measurements and block until measurements are complete
            SendCommandPollForCompletion("QCOM:WIG:SENSe:DWELl 1," + vsaCaptureTimeUSec, 5000);
            // The three polled steps run strictly in order, and each is sent only after OPC
            // reports the previous one complete.
            SendCommandPollForCompletion("QCOM:WIG:SENSe:INITiate", 5000);

            // Get data measured state msr_state[]
            SendCommandPollForCompletion("QCOM:WIG:FETCh", 5000);

            // Get EVM results
            string cmd = "QCOM:WIG:CALCulate:EVM?";
            string response = SendReceiveQuery(cmd, 6000);
            string[] evmResp = response.Split(',');
            // At least five fields are needed because average, maximum and minimum EVM are taken
            // from indexes 2, 3 and 4.
            if (evmResp.Length < 5)
            {
                throw new Exception("Error: '" + cmd + "' invalid response: '" + response + "'");
            }

            // Get TX power results
            cmd = "QCOM:WIGig:CALCulate:POWer:AVERage?";
            string response2 = SendReceiveQuery(cmd, 6000);
            string[] powerResp = response2.Split(',');
            // The power reply is held to five fields, although only index 2 is read from it.
            if (powerResp.Length < 5)
            {
                throw new Exception("Error: '" + cmd + "' invalid response: '" + response2 + "'");
            }

            // Get TX data rate results
            cmd = "QCOM:WIG:CALCulate:RATE?";
            string response3 = SendReceiveQuery(cmd, 6000);
            string[] rateResp = response3.Split(',');
            // Only index 2 is read from the rate reply, so three fields are enough.
            if (rateResp.Length < 3)
            {
                throw new Exception("Error: '" + cmd + "' invalid response: '" + response3 + "'");
            }

            // Outputs are assigned only after all three replies pass their length checks, so a
            // short reply throws before any result replaces the 999.99 defaults.
            evmAvg = convert(evmResp[2]);
            evmAvgMax = convert(evmResp[3]);
            evmAvgMin = convert(evmResp[4]);
            avgTxPowerDbm = convert(powerResp[2]);
            evmDataRate = convert(rateResp[2]);
        }
        private double convert(string value)
        {
            double retValue;
            try
            {
                retValue = Convert.ToDouble(value);
            }
            catch (Exception)
            {
                retValue = Double.NaN;
            }
            return retValue;
        }

        public void TxMeasureMaskMargins(uint mcs, double chFreqGHz, double powerLevelDbm, double vsaTriggerLevelOffsetDbr, uint vsaAverages,
            out double avgTxPowerDbm, out double marginsViolationPct, out double[] marginsDbr, out double[] marginsFreqHz)
        {
            throw new NotSupportedException();
        }

        public void TxMeasurePower(uint mcs, double chFreqGHz, double powerLevelDbm, double vsaTriggerLevelOffsetDbr, uint vsaAverages,
            out double avgTxPowerDbm, out double avgTxPowerMinDbm, out double avgTxPowerMaxDbm, out double pkTxPowerDbm, out double pkTxPowerMinDbm, out double pkTxPowerMaxDbm)
        {
            throw new NotSupportedException();
        }

        public void TxSetVSACaptureTime(double captureTimeMSec)
        {
            // Converts milliseconds to the microseconds stored for the dwell command; for example,
            // 0.05 ms becomes 50. The next TxMeasureEvm uses it, and Set_TxMeasureEvm replaces it
            // with its own argument.
            vsaCaptureTimeUSec = captureTimeMSec * 1e3;
        }

        public void SetTxPathLossCorrectionTable(string correctionTableName, int rfPortIndex)
        {
            // The transmit table is applied on the sense (analyzer) side, the opposite of
            // SetRxPathLossCorrectionTable, which targets the source side.
            SendCommand(string.Concat("QCOM:WIGIG:SENSE:CORR '", correctionTableName, "', 1,", rfPortIndex));
        }

        public void VsaSetPort(uint port)
        {
            string Cmd1;
            // Sets the analyzer port mask and checks the error queue; unlike VsgSetPort, no reset
            // is sent.
            Cmd1 = ":QCOM:WIGig:SENSe:PMASk " + port + _scpiConcatenationToken;

            SendCommand(Cmd1);
            CheckForError(Cmd1.ToString());
        }

        /// <summary>
        /// Split version of TxMeasureEvm where only the Set is performed
        /// </summary>
        /// <param name="SensePort">Analyzer port</param>
        /// <param name="mcs"></param>
        /// <param name="chFreqGHz"></param>
        /// <param name="powerLevelDbm"></param>
        /// <param name="vsaTriggerLevelOffsetDbr"></param>
        /// <param name="vsaAverages"></param>
        /// <param name="chEstimationMethod"></param>
        /// <param name="SenseCaptureTimeUSec"></param>
        public void Set_TxMeasureEvm(uint SensePort, uint mcs, double chFreqGHz, double powerLevelDbm, double vsaTriggerLevelOffsetDbr, uint vsaAverages,
            ChannelEstimationOption chEstimationMethod, double SenseCaptureTimeUSec = 50)
        {
            // Does the same setup as TxMeasureEvm on SensePort, adds a fixed span, and stops once
            // the dwell command completes; Get_TxMeasureEvm then runs the measurement and reads
            // it. The capture time argument replaces the stored dwell time, so later TxMeasureEvm
            // calls use it as well.
            vsaCaptureTimeUSec = SenseCaptureTimeUSec;

            // Same rounding conversion as in TxMeasureEvm, so a negative frequency throws before
            // any command is sent.
            UInt64 freqHz = Convert.ToUInt64((chFreqGHz * 1e9));

            // Commands
            string command = string.Format("QCOM:WIG:SENSe:CONFigure:MODulation {0},ON", SensePort);
            SendCommand(command);
            command = string.Format("QCOM:WIG:SENSe:CONFigure:POWer {0},ON", SensePort);
            SendCommand(command);
            command = string.Format("QCOM:WIG:SENSe:CONFigure:SMASk {0},OFF", SensePort);
            SendCommand(command);
            if (mcs < 0 && mcs > 12)
            {
                throw new Exception("TxMeasureEvm() ERROR: invalid mcs value: " + mcs);
            }

            command = string.Format("QCOM:WIG:SENSe:PARameters {0},'WIFI_11AD_MCS{1}'", SensePort, mcs);
            SendCommand(command);
            command = string.Format("QCOM:WIG:SENSe:FREQuency:CENTer {0},{1}", SensePort, freqHz);
            SendCommand(command);
            // Only this command and the span use the invariant culture; the other string.Format
            // calls here follow the current culture, which affects how the trigger level is
            // written.
            string cmd = string.Format(CultureInfo.InvariantCulture, "QCOM:WIG:SENSe:POWer:REFerence:LEVel {0},{1}", SensePort, powerLevelDbm);
            SendCommand(cmd);
            command = string.Format("QCOM:WIG:SENSe:TRIGger:LEVel {0},{1}", SensePort, vsaTriggerLevelOffsetDbr);
            SendCommand(command);
            command = string.Format("QCOM:WIG:SENSe:AVERage:COUNt {0},{1}", SensePort, vsaAverages);
            SendCommand(command);
            // The span is fixed at 1.76 and the unit text is sent directly after the number,
            // giving "1.76Ghz".
            double value = 1.76;
            string unit = "Ghz";
            command = string.Format(CultureInfo.InvariantCulture, "QCOM:WIGig:SENSe:SPECtrum:SPAN {0},{1}{2}", SensePort, value, unit);
            SendCommand(command);

            // Set the units to microseconds for dwell
            SendCommand("QCOM:UNIT:TIME us");

            // Startup measurements and block until measurements are complete
            SendCommandPollForCompletion(string.Format("QCOM:WIG:SENSe:DWELl {0},{1}", SensePort, vsaCaptureTimeUSec), 5000);
        }

        /// <summary>
        ///  Measurement part of split version of TxMeasureEvm
        /// </summary>
        /// <param name="evmAvg"></param>
        /// <param name="evmAvgMax"></param>
        /// <param name="evmAvgMin"></param>
        /// <param name="evmDataRate"></param>
        /// <param name="avgTxPowerDbm"></param>
        public void Get_TxMeasureEvm(out double evmAvg, out double evmAvgMax, out double evmAvgMin, out double evmDataRate, out double avgTxPowerDbm)
        {
            evmAvg = evmAvgMax = evmAvgMin = avgTxPowerDbm = evmDataRate = 999.99;
            // Works on _activeDutPortMask, not on the port given to Set_TxMeasureEvm. It arms
            // modulation analysis, turns the symbol clock setting off, initiates, waits through
            // OPC, reads the next error entry, applies auto range and polls fetch before the three
            // result queries. Results are rounded to two decimals. A short rate reply gives -999
            // instead of throwing, while short EVM or power replies still throw.
            string command = string.Format("QCOM:WIGig:SENSe:CONFigure:MODulation {0},{1}", _activeDutPortMask, "ON");
            SendCommand(command);
            command = string.Format("QCOM:WIGig:SENSe:DEMod:SYMBclk {0},{1}", _activeDutPortMask, "OFF");
            SendCommand(command);
            SendCommandPollForCompletion("QCOM:WIG:SENSe:INITiate", 5000);
            string err = SendReceiveQuery("QCOM:WIGig:ERRor:NEXT?", 6000);
            string[] info = err.Split(',');

            // Set Auto Range 
            SetAutoRange();
            SendCommandPollForCompletion("QCOM:WIG:FETCh", 5000);
            string cmd = "QCOM:WIG:CALCulate:EVM?";
            string response = SendReceiveQuery(cmd, 6000);
            string[] evmResp = response.Split(',');
            if (evmResp.Length < 5)
            {
                throw new Exception("Error: '" + cmd + "' invalid response: '" + response + "'");
            }

            // Get TX power results
            cmd = "QCOM:WIGig:CALCulate:POWer:AVERage?";
            string response2 = SendReceiveQuery(cmd, 6000);
            string[] powerResp = response2.Split(',');
            if (powerResp.Length < 5)
            {
                throw new Exception("Error: '" + cmd + "' invalid response: '" + response2 + "'");
            }

            // Get TX data rate results
            cmd = "QCOM:WIG:CALCulate:RATE?";
            string response3 = SendReceiveQuery(cmd, 6000);
            string[] rateResp = response3.Split(',');
            if (rateResp.Length < 3)
            {
                // Array.Resize keeps the existing fields and fills new slots with null before
                // index 2 is set; for example, a reply "a,b" becomes {"a","b","-999"}, which
                // yields a rate of -999.
                Array.Resize(ref rateResp, 3);
                rateResp[2] = "-999";
            }

            // Math.Round leaves NaN unchanged, so a field that fails to parse still comes back as
            // NaN.
            evmAvg = Math.Round(convert(evmResp[2]), 2);
            evmAvgMax = Math.Round(convert(evmResp[3]), 2);
            evmAvgMin = Math.Round(convert(evmResp[4]), 2);
            avgTxPowerDbm = Math.Round(convert(powerResp[2]), 2);
            evmDataRate = Math.Round(convert(rateResp[2]), 2);
        }

        /// <summary>
        /// Gets EVM measurement and IQ/DC offset measurement.
        /// </summary>
        /// <param name="evmAvg"></param>
        /// <param name="evmAvgMax"></param>
        /// <param name="evmAvgMin"></param>
        /// <param name="evmDataRate"></param>
        /// <param name="avgTxPowerDbm"></param>
        /// <param name="avgIQ_DcOffset"></param>
        public void Get_TxMeasureEvmAndIqDcOffset(out double evmAvg, out double evmAvgMax, out double evmAvgMin, out double evmDataRate, out double avgTxPowerDbm, out double avgIQ_DcOffset)
        {
            // The 999.99 defaults are replaced by the first call, which runs a full
            // Get_TxMeasureEvm cycle; leakage is then read from the same analyzer state, and only
            // its average is returned.
            evmAvg = evmAvgMax = evmAvgMin = avgTxPowerDbm = evmDataRate = 999.99;

            Get_TxMeasureEvm(out evmAvg, out evmAvgMax, out evmAvgMin, out evmDataRate, out avgTxPowerDbm);

            double avg = 0.0, dcIQMax, dcIQMin;
            Get_TxMeasureIqDcOffset(out avg, out dcIQMax, out dcIQMin);

            avgIQ_DcOffset = avg;
        }

        /// <summary>
        /// Gets EVM measurement, IQ/DC offset measurement, and SNR measurement.
        /// </summary>
        /// <param name="evmAvg"></param>
        /// <param name="evmAvgMax"></param>
        /// <param name="evmAvgMin"></param>
        /// <param name="evmDataRate"></param>
        /// <param name="avgTxPowerDbm"></param>
        /// <param name="avgIQ_DcOffset"></param>
        /// <param name="SNR"></param>
        public void Get_TxMeasureEvmAndAll(out double evmAvg, out double evmAvgMax, out double evmAvgMin, out double evmDataRate, out double avgTxPowerDbm, out double avgIQ_DcOffset, out double SNR)
        {
            evmAvg = evmAvgMax = evmAvgMin = avgTxPowerDbm = evmDataRate = SNR = 999.99;

            // The SNR query runs only after the EVM and leakage reads have succeeded, so a failure
            // earlier in the chain means no SNR query is sent.
            Get_TxMeasureEvmAndIqDcOffset(out evmAvg, out evmAvgMax, out evmAvgMin, out evmDataRate, out avgTxPowerDbm, out avgIQ_DcOffset);
            SNR = GetSNR();
        }

        public void Get_TxMeasureIqDcOffset(out double dcIQAvg, out double dcIQMax, out double dcIQMin)
        {
            // Reads leakage fields 2 to 4 as average, maximum and minimum, each rounded to two
            // decimals; a reply with fewer than five fields throws.
            dcIQAvg = dcIQMax = dcIQMin = 999.99;
            string cmd = "QCOM:WIGig:CALCulate:LEAKage?";
            string response = SendReceiveQuery(cmd, 6000);
            string[] iqResp = response.Split(',');
            if (iqResp.Length < 5)
            {
                throw new Exception("Error: '" + cmd + "' invalid response: '" + response + "'");
            }
            dcIQAvg = Math.Round(convert(iqResp[2]), 2);
            dcIQMax = Math.Round(convert(iqResp[3]), 2);
            dcIQMin = Math.Round(convert(iqResp[4]), 2);
        }

        /// <summary>
        /// Gets SNR measurement
        /// </summary>
        /// <returns></returns>
        public double GetSNR()
        {
            try
            {
                // The third field is parsed in the current culture; a short reply or a bad number
                // is wrapped into one exception.
                string cmd = "QCOM:WIGig:SENSe:POWer:SNR?";
                string response = SendReceiveQuery(cmd, 6000);
                string[] snr = response.Split(',');

                return Convert.ToDouble(snr[2]);
            }
            catch (Exception err)
            {
                throw new Exception("Failed GetSNR: '" + err);
            }
        }

        /// <summary>
        /// Sets Parameters for successive interval measurements
        /// </summary>
        /// <param name="intervalNumbers">number measurements to make</param>
        /// <param name="intervalLength">length of time per measurement in ns</param>
        /// <param name="trigerLevel">trigger level</param>
        public void Set_IntervalMeasureToGetTrigger(UInt32 intervalNumbers, double intervalLength, out double trigerLevel)
        {
            // Switches to free-run trigger, starts interval measurements with derived lengths,
            // waits 1 s and returns the fifth reported power as the trigger level. With
            // intervalLength 100, the first length is 101.3, the sub length 25 and the total 50.
            // The reply must contain at least five numbers, or the index fails and is wrapped. The
            // time unit is not set here, unlike in Set_IntervalMeasure.
            trigerLevel = -30.0;

            try
            {
                double totalLength = intervalLength * 0.5;
                double subLength = intervalLength * 0.25;

                SetHwTriggerStyle(WiGigHWTriggerStyle.FREE);
                // The argument order is mask, interval length plus 1.3, sub length, total length
                // and count, all formatted in the current culture.
                SendCommand(string.Format("QCOM:WIGig:SENSe:CW:INT:MEAS {0},{1},{2},{3},{4}", _activeDutPortMask, intervalLength + 1.3, subLength, totalLength, intervalNumbers));

                // A fixed 1000 ms wait stands in for an OPC poll before the results are read.
                System.Threading.Thread.Sleep(1000);
                double[] amps = Get_IntervalMeasure();
                trigerLevel = amps[4];
            }
            catch (Exception err)
            {
                throw new Exception("Failed Set_IntervalMeasure: '" + err);
            }
        }

        /// <summary>
        /// Sets Parameters for successive interval measurements
        /// </summary>
        /// <param name="intervalNumbers">number measurements to make</param>
        /// <param name="intervalLength">length of time per measurement in ns</param>
        /// <param name="trigerLevel">trigger level</param>
        public void Set_IntervalMeasure(UInt32 intervalNumbers, double intervalLength, double trigerLevel)
        {
            try
            {
                // Uses 0.6 and 0.3 of the interval (100 gives total 60, sub 30 and length 101.3)
                // and sets the reference level 20 dB above the trigger level, so -30 becomes -10.
                // The order is reference level, power trigger style, trigger level, time unit,
                // then the interval command. Any failure along the way is wrapped as one
                // exception.
                double totalLength = intervalLength * 0.6;
                double subLength = intervalLength * 0.3;
                double referenceLevel = trigerLevel + 20;

                // Adjust Reference level to below trigger level
                SetReferenceLevel(referenceLevel);
                SetHwTriggerStyle(WiGigHWTriggerStyle.POWER);
                SetTrigerLevel(trigerLevel);
                SendCommand("QCOM:UNIT:TIME us");			// must change units to microsecs for SetIntervalMeasure();
                SendCommand(string.Format("QCOM:WIGig:SENSe:CW:INT:MEAS {0},{1},{2},{3},{4}", _activeDutPortMask, intervalLength + 1.3, subLength, totalLength, intervalNumbers));
            }
            catch (Exception err)
            {
                throw new Exception("Failed Set_IntervalMeasure: '" + err);
            }
        }

        /// <summary>
        /// Gets Interval Measurements Results.
        /// Note: Instrument must be setup with Set_IntervalMeasure() prior to make measurement.
        /// </summary>
        /// <returns></returns>
        public double[] Get_IntervalMeasure()
        {
            try
            {
                // Strips double quotes, splits on commas and parses every field with Double.Parse
                // in the current culture. No field is skipped, so every field of the reply must be
                // numeric or the whole call fails.
                string cmd = "QCOM:WIGig:SENSe:INTERval:POWer?";
                string response = SendReceiveQuery(cmd, 6000);
                response = response.Replace("\"", string.Empty);
                string[] ampsString = response.Split(',');
                double[] ampsDouble = (from s in ampsString select Double.Parse(s)).ToArray();

                return ampsDouble;
            }
            catch (Exception err)
            {
                throw new Exception("Failed Get_IntervalMeasure: '" + err);
            }
        }

        /// <summary>
        /// Gets Hw Trigger Style
        /// </summary>
        /// <returns></returns>
        public string GetHwTriggerStyle()
        {
            try
            {
                // Returns the third field as text, without trimming or conversion to
                // WiGigHWTriggerStyle.
                string cmd = "QCOM:WIGig:SENSe:TRIGger?";
                string response = SendReceiveQuery(cmd, 6000);
                string[] style = response.Split(',');

                return style[2];
            }
            catch (Exception err)
            {
                throw new Exception("Failed GetHwTriggerStyle: '" + err);
            }
        }

        /// <summary>
        /// Gets center frequency in GHz.
        /// </summary>
        /// <returns></returns>
        public double GetCenterFreq()
        {
            try
            {
                // Each getter from here on reads the third field of its reply; this one parses
                // with the invariant culture, so a comma decimal separator is not accepted.
                string cmd = "QCOM:WIGig:SENSe:FREQuency?";
                string response = SendReceiveQuery(cmd, 6000);
                string[] CenterFreq = response.Split(',');

                return Convert.ToDouble(CenterFreq[2], CultureInfo.InvariantCulture);
            }
            catch (Exception err)
            {
                throw new Exception("Failed GetCenterFreq: '" + err);
            }
        }

        /// <summary>
        /// Gets spectrum analyzer span in GHz
        /// </summary>
        /// <returns></returns>
        public double GetFreqSpan()
        {
            try
            {
                // Parsed with the invariant culture like the centre frequency.
                string cmd = "QCOM:WIGig:SENSe:SPECtrum:SPAN?";
                string response = SendReceiveQuery(cmd, 6000);
                string[] Span = response.Split(',');

                return Convert.ToDouble(Span[2], CultureInfo.InvariantCulture);
            }
            catch (Exception err)
            {
                throw new Exception("Failed GetFreqSpan: '" + err);
            }
        }

        /// <summary>
        /// Gets marker frequency result in GHz
        /// </summary>
        /// <returns></returns>
        public double GetMarkerFreq()
        {
            try
            {
                // Reads the marker X value from the third field with the invariant culture.
                string cmd = "QCOM:WIGig:SENSe:SPECtrum:MARKer:X?";
                string response = SendReceiveQuery(cmd, 6000);
                string[] frequency = response.Split(',');

                return Convert.ToDouble(frequency[2], CultureInfo.InvariantCulture);
            }
            catch (Exception err)
            {
                throw new Exception("Failed GetMarkerLevel: '" + err);
            }
        }

        /// <summary>
        /// Gets marker level result in dBm
        /// </summary>
        /// <returns></returns>
        public double GetMarkerLevel()
        {
            try
            {
                // Unlike the other getters here, the level is parsed in the current culture.
                string cmd = "QCOM:WIGig:SENSe:SPECtrum:MARKer:Y?";
                string response = SendReceiveQuery(cmd, 6000);
                string[] level = response.Split(',');

                return Convert.ToDouble(level[2]);
            }
            catch (Exception err)
            {
                throw new Exception("Failed GetMarkerLevel: '" + err);
            }
        }

        /// <summary>
        /// Gets resolution bandwidth in GHz
        /// </summary>
        /// <returns></returns>
        public double GetResBW()
        {
            try
            {
                // Parsed with the invariant culture; a reply with fewer than three fields fails on
                // the index and is wrapped.
                string cmd = "QCOM:WIGig:SENSe:SPECtrum:RBW?";
                string response = SendReceiveQuery(cmd, 6000);
                string[] rbw = response.Split(',');

                return Convert.ToDouble(rbw[2], CultureInfo.InvariantCulture);
            }
            catch (Exception err)
            {
                throw new Exception("Failed GetResBW: '" + err);
            }
        }

        /// <summary>
        /// Sets manual measurement hardware trigger style.
        /// </summary>
        /// <param name="Style"></param>
        public void SetHwTriggerStyle(WiGigHWTriggerStyle Style)
        {
            try
            {
                // The enum member name is sent as the style text, for example FREE or POWER as
                // used by the interval methods.
                string command = string.Format("QCOM:WIGig:SENSe:TRIGger:STYLe {0},{1}", _activeDutPortMask, Style);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetHwTriggerStyle: '" + err);
            }
        }

        /// <summary>
        /// Sets Hw Adjusted Reference Level in dBm
        /// </summary>
        public void SetReferenceLevel(double refLevel)
        {
            try
            {
                // The reference level is written with the invariant culture, so -30.5 is sent with
                // a dot whatever the machine's culture.
                string command = string.Format(CultureInfo.InvariantCulture, "QCOM:WIGig:SENSe:CW:POWer:REFerence:LEVel {0},{1}", _activeDutPortMask, refLevel);

                // Example: QCOM:WIGig:SENSe:CW:POWer:REFerence:LEVel 1,-30<LF>
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetReferenceLevel: '" + err);
            }
        }

        /// <summary>
        /// Sets Hw Adjusted Trigger Level in dBr
        /// </summary>
        public void SetTrigerLevel(double trigerLevel)
        {
            try
            {
                // The trigger level is formatted in the current culture, unlike the reference
                // level.
                string command = string.Format("QCOM:WIGig:SENSe:TRIGger:LEVel {0},{1}", _activeDutPortMask, trigerLevel);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetTrigerLevel: '" + err);
            }
        }

        /// <summary>
        /// Sets center frequency of spectrum analyzer
        /// </summary>
        /// <param name="Frequency">Center frequency value</param>
        /// <param name="freqUnit">Frequency units</param>
        public void SetCenterFreq(double Frequency, WiGigFrequencyUnit freqUnit)
        {
            try
            {
                // The value is written with the invariant culture, and the unit enum's member name
                // follows directly with no space.
                string command = string.Format(CultureInfo.InvariantCulture, "QCOM:WIG:SENSe:FREQuency:CENTer {0},{1}{2}", _activeDutPortMask, Frequency, freqUnit);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetCenterFreq: '" + err);
            }
        }

        /// <summary>
        /// Sets span of spectrum analyzer
        /// </summary>
        /// <param name="Frequency">Span value</param>
        /// <param name="freqUnit">Frequency units</param>
        public void SetFreqSpan(double Frequency, WiGigFrequencyUnit freqUnit)
        {
            try
            {
                string command = string.Format(CultureInfo.InvariantCulture, "QCOM:WIGig:SENSe:SPECtrum:SPAN {0},{1}{2}", _activeDutPortMask, Frequency, freqUnit);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetFreqSpan: '" + err);
            }
        }

        /// <summary>
        /// Sets marker on spectrum analyzer
        /// </summary>
        /// <param name="absolutePosition"></param>
        /// <param name="offSet"></param>
        /// <param name="frequency"></param>
        /// <param name="unit"></param>
        public void SetMarker(WiGigAbsolutePosition absolutePosition, WiGigPositionOffset offSet, double frequency, WiGigFrequencyUnit unit)
        {
            try
            {
                // Absolute position
                switch (absolutePosition)
                {
                    // The absolute position is sent first and the offset second. An absolute value
                    // outside these two cases sends nothing.
                    case WiGigAbsolutePosition.PEAK:
                        {
                            string command = string.Format("QCOM:WIGig:SENSe:SPECtrum:MARKer:PEAK {0}", _activeDutPortMask);
                            SendCommand(command);
                        }
                        break;
                    case WiGigAbsolutePosition.USER_DEFINED_FREQUENCY:
                        {
                            string command = string.Format(CultureInfo.InvariantCulture, "QCOM:WIGig:SENSe:SPECtrum:MARKer:FREQuency {0},{1}{2}", _activeDutPortMask, frequency, unit);
                            SendCommand(command);
                        }
                        break;
                }

                // Position offset
                switch (offSet)
                {
                    case WiGigPositionOffset.NEXT_PEAK:
                        {
                            string command = string.Format("QCOM:WIGig:SENSe:SPECtrum:MARKer:PEAK:NEXt {0}", _activeDutPortMask);
                            SendCommand(command);
                        }
                        break;
                    // An unsupported offset throws ArgumentOutOfRangeException after any
                    // absolute-position command has already been sent, and the catch rewraps it as
                    // a plain Exception.
                    default:
                        throw new ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
                    // Placing default before NONE does not change matching; NONE still breaks
                    // without sending anything.
                    case WiGigPositionOffset.NONE:
                        break;
                }
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetMarker: '" + err);
            }
        }

        /// <summary>
        /// Sets resolution bandwidth of spectrum analyzer
        /// </summary>
        /// <param name="rbw">Resolution bandwidth value</param>
        /// <param name="freqUnit">Frequency units</param>
        public void SetResBW(double rbw, WiGigFrequencyUnit freqUnit)
        {
            try
            {
                string command = string.Format(CultureInfo.InvariantCulture, "QCOM:WIGig:SENSe:SPECtrum:RBW {0},{1}{2}", _activeDutPortMask, rbw, freqUnit);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetResBW: '" + err);
            }
        }

        /// <summary>
        /// Sets measurement mode of spectrum analyzer
        /// </summary>
        /// <param name="measMode">Measurement mode</param>
        public void SetMeasurementMode(MeasMode measMode)
        {
            try
            {
                // The double space after MODE is part of the text sent, and the measurement mode
                // goes out as its enum member name.
                string command = string.Format("QCOM:WIGig:SENSe:MEAS:MODE  {0},{1}", _activeDutPortMask, measMode);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetMeasurementMode: '" + err);
            }
        }

        /// <summary>
        ///  Sets spectrum analyzer to single sweep mode
        /// </summary>
        public void SetSingleSweep()
        {
            try
            {
                //Turn off continuous sweep and start a single sweep
                SendCommand(":INIT:CONT OFF");
                // Uses generic commands without the QCOM prefix; the *OPC? reply is discarded, but
                // waiting for it keeps the call blocked until a reply arrives or 6000 ms pass.
                SendReceiveQuery(":INIT:IMM;*OPC?", 6000);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetSingleSweep: '" + err);
            }
        }

        /// <summary>
        /// Sets spectrum analyzer auto range
        /// </summary>
        public void SetAutoRange()
        {
            try
            {
                string command = string.Format("QCOM:WIGig:SENSe:AUTO {0}", _activeDutPortMask);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetAutoRange: '" + err);
            }
        }

        /// <summary>
        /// Sets the gap time of the generator's waveform playback
        /// </summary>
        /// <param name="time">Duration for gap period in micro-seconds</param>
        public void SetGapTime(double time)
        {
            // QCOM:WIGig:SOURce:ARB:GAP <num>(0-255)
            try
            {
                // The time is formatted in the current culture, and the 0-255 range noted above is
                // not checked here.
                string command = string.Format("QCOM:WIGig:SOURce:ARB:GAP {0},{1}", _activeDutPortMask, time);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetGapTime: '" + err);
            }
        }

        /// <summary>
        /// Sets the VSG output port; not supported by this instrument
        /// </summary>
        /// <param name="port">The VSG port name</param>
        public void SetSourceOutputPort(WiGigPortName port)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the VSG input port; not supported by this instrument
        /// </summary>
        /// <param name="port">The VSG port name</param>
        public void SetSourceInputPort(WiGigPortName port)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the Source Play Mode to single/continuous; not supported by this instrument
        /// </summary>
        /// <param name="mode">The VSG play mode</param>
        public void SetSourcePlayMode(WiGigSourcePlay mode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the channel power bandwidth and state, then starts the measurement
        /// </summary>
        /// <param name="BWidth">Bandwidth</param>
        /// <param name="state">ON/OFF</param>
        public void SetChannelPower(double BWidth, State state)
        {
            try
            {
                // Sends the bandwidth, then the state as its enum member name, then initiates
                // without polling, so the call returns without waiting for completion.
                string command = string.Format("QCOM:WIGig:SENSe:SPOWer:BANDwidth {0},{1}", _activeDutPortMask, BWidth);
                SendCommand(command);
                command = string.Format("QCOM:WIGig:SENSe:CONFigure:SPOWer {0},{1}", _activeDutPortMask, state);
                SendCommand(command);
                // string.Format with an empty argument array returns the format text unchanged.
                command = string.Format("QCOM:WIGig:SENSe:INITiate", new object[0]);
                SendCommand(command);
            }
            catch (Exception err)
            {
                throw new Exception("Failed SetChannelPower: '" + err);
            }
        }

        /// <summary>
        /// Gets channel power
        /// </summary>
        public void MeasChannelPower(out double chpAvg, out double chpAvgMax, out double chpAvgMin)
        {
            try
            {
                // Initiates again without polling, then reads channel power from the third field;
                // maximum and minimum are not measured and are set to -999.
                string command = string.Format("QCOM:WIGig:SENSe:INITiate", new object[0]);
                SendCommand(command);
                string cmd = "QCOM:WIGig:CALCulate:SPOWer?";
                string response = SendReceiveQuery(cmd, 6000);
                string[] cpow = response.Split(',');
                chpAvg = convert(cpow[2]);
                chpAvgMax = -999.0;
                chpAvgMin = -999.0;
            }
            catch (Exception err)
            {
                throw new Exception("Failed MeasChannelPower: '" + err);
            }
        }

        /// <summary>
        /// manually send commands and query for testing for debugging
        /// </summary>
        /// <param name="command"></param>
        public void manualSendCommand(string command)
        {
            try
            {
                SendCommand(command);
            }
            catch (Exception err)
            {
                // Rethrows the same exception object after prefixing its Source with Header; throw
                // err restarts the stack trace at this method.
                err.Source = Header + "manualSendCommand " + err.Source;
                throw err;
            }
        }

        public void manualSendCommandPollForCompletion(string command, int TimeOutMs)
        {
            // Public copy of the private polling helper, with the same poll-count budget of
            // TimeOutMs / 10 and a 10 ms sleep between polls.
            SendCommand(command);

            int delaycnt = TimeOutMs / 10;
            string opc = "0";
            while (opc.StartsWith("0"))
            {
                opc = SendReceiveQuery("QCOM:WIGig:SYSTem:OPC?", 6000);
                delaycnt--;
                if (delaycnt <= 0)
                {
                    throw new Exception("Error: '" + command + "' command timed out!");
                }
                Thread.Sleep(10);
            }
        }
        public string manualSendReceiveQuery(string query, long timeoutMsec = 6000)
        {

            string retVal;
            
            try
            {
                string query1 = query;
                // The query is passed through with the caller's timeout; an exception reaching the
                // catch is already the wrapped one from SendReceiveQuery and only gets its Source
                // tagged.
                retVal = SendReceiveQuery(query1, timeoutMsec);

                return retVal;
            }
            catch (Exception err)
            {
                err.Source = Header + "manualSendReceiveQuery " + err.Source;
                throw err;
            }
        }
        #endregion
    }
}
