/*
 * Drives a SCPI test instrument over a stream connection. It opens the link and loads instrument
 * settings, reports identity and version text, and starts or stops the signal generator on a chain
 * mask. It also waits for generation to finish and sends queries whose replies are parsed into
 * error lists, double arrays or mixed number/text arrays. Most query helpers clamp the requested
 * timeout, set it on streamInterface.IOTimeout, and put back _ioTimeoutDefault on failure,
 * wrapping any error in WCNCustomException. _scpi2Cmw switches the identity and completion code to
 * CMW-style commands. _waveformChainMask carries the ports chosen by WaveformGenerationStart to
 * WaveformGenerationStop.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using RALNOZA.TILib;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPICommon : StreamInstrument
    {
        /// <summary>
        /// When true, GetTesterVersion delegates to GetTesterVersionCmw and VSGSentDone also polls
        /// the generator's ARB repetition and sequencer state.
        /// </summary>
        protected bool                  _scpi2Cmw = false;                                  
        protected RFPortRouting         _scpiRfPortRouting;
        protected double                _wlan80p80PowerOffsetDb = 0.0;
        /// <summary>
        /// Chain mask stored by WaveformGenerationStart so that WaveformGenerationStop switches off
        /// the same ports; it stays 1 until a start call replaces it.
        /// </summary>
        protected uint                  _waveformChainMask = 1;
 
        /// <summary>
        /// Opens the hardware interface if needed, restores the default I/O timeout, marks the SCPI
        /// protocol as enabled and then loads the instrument settings through
        /// GetInstrumentSettingsXml.
        /// </summary>
        public void ScpiOpenSocketToHw()
        {
            Logger.Log.Add(new Logger.Message(Logger.MessageType.DRIVER_VERBOSE_USER_MESSAGE, "WLAN SCPI Version", ("WLAN SCPI Ver.: " + _scpiFirmwareRev).ToString()));
            // Skipping Open when the interface is already open lets this method be called again on
            // a live connection.
            if (!HWInterface.IsOpen())
            {
                HWInterface.Open();
            }
            streamInterface.IOTimeout = _ioTimeoutDefault;
            _scpiProtocolEnabled = true;
            GetInstrumentSettingsXml();
        }
        
        /// <summary>
        /// Runs the same connect sequence as ScpiOpenSocketToHw: log the firmware revision, open if
        /// closed, reset the timeout, set the protocol flag, then read instrument settings; the
        /// wlan argument is not read here.
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            Logger.Log.Add(new Logger.Message(Logger.MessageType.DRIVER_VERBOSE_USER_MESSAGE, "WLAN SCPI Version", ("WLAN SCPI Ver.: " + _scpiFirmwareRev).ToString()));

            if (!HWInterface.IsOpen())
                HWInterface.Open();
            streamInterface.IOTimeout = _ioTimeoutDefault;
            _scpiProtocolEnabled = true;
            GetInstrumentSettingsXml();
        }

        /// <summary>
        /// Closes the hardware interface; _scpiProtocolEnabled is left as it was.
        /// </summary>
        public void DisconnectToTester()
        {
            HWInterface.Close();
        }

        /// <summary>
        /// Sends *IDN? with a 5000 ms timeout and returns the reply prefixed with "Instrument ID =
        /// ". As a side effect it sets _cmw100, so this call must run before code that reads that
        /// flag.
        /// </summary>
        public string GetTesterVersionCmw()
        {
            try
            {
                StringBuilder deviceId = new StringBuilder("Instrument ID = ");
                deviceId.Append(SendReceiveQuery("*IDN?", 5000));
                // The match is made on the upper-cased text, so "2k50" or "k75" in the reply also
                // set _cmw100 to false; any other reply, including an empty one, sets it to true.
                if (deviceId.ToString().ToUpper().Contains("2K50") || deviceId.ToString().ToUpper().Contains("K75"))
                {
                    _cmw100 = false;
                }
                else
                {
                    _cmw100 = true;
                }
                return (deviceId.ToString());
            }
            catch (Exception exc)
            {
                throw (new WCNCustomException("GetTesterVersionCmw() failed: " + exc));
            }
        }

        /// <summary>
        /// Builds one semicolon-separated summary from the stored firmware revision and four
        /// instrument queries; in CMW mode it returns the GetTesterVersionCmw string instead.
        /// </summary>
        public string GetTesterVersion()
        {
            if (_scpi2Cmw)
            {
                return (GetTesterVersionCmw());
            }
            else
            {
                try
                {
                    StringBuilder   sb = new StringBuilder("SCPI Firmware Rev.= ");

                    sb.Append(_scpiFirmwareRev);
                    sb.Append(" ; Instrument ID= ");
                    sb.Append(SendReceiveQuery("*IDN?", 5000));
                    sb.Append(" ; System Ver.= ");
                    // _scpiForm picks the long or short mnemonic spelling of the same query.
                    sb.Append(SendReceiveQuery(_scpiForm ? ":OBVIRO:SYSTem:VERSion?" : ":OBVIRO:SYST:VERS?", 5000));
                    sb.Append(" ; WLAN Ver.= ");
                    sb.Append(SendReceiveQuery(_scpiForm ? ":OBVIRO:SYSTem:VERSion? WLAN" : ":OBVIRO:SYST:VERS? WLAN", 5000));
                    sb.Append(" ; Instrument Ver.= ");
                    // Only this last query may fail without aborting: its failure appends "NOT
                    // supported." instead, whereas a failure in any earlier query is wrapped and
                    // thrown by the outer catch.
                    try
                    {
                        sb.Append(SendReceiveQuery(_scpiForm ? ":OBVIRO:SYSTem:INSTrument:VERSion? WLAN" : ":OBVIRO:SYST:INST:VERS? WLAN", 5000));
                    }
                    catch
                    {
                        sb.Append("NOT supported.");
                    }
                    return (sb.ToString());
                }
                catch (Exception exc)
                {
                    throw (new WCNCustomException("GetTesterVersion() failed: " + exc));
                }
            }
        }

        /// <summary>
        /// Always throws, whatever the arguments, pointing callers to the port-mask method instead.
        /// </summary>
        public void VSGEnableRF(bool rfEnable, int numOfFramesZeroForContinuous)
        {
            throw (new WCNCustomException("The SCPI protocol does not support VSGEnableRF().  Please use VsgEnableRfPortMask()"));
        }

        /// <summary>
        /// Returns true once generation is judged complete and false on a wait timeout or in
        /// continuous mode. It first blocks on operation-complete for the WLAN subsystem using the
        /// configuration timeout. In CMW mode it then polls the ARB sequencer until the last cycle
        /// is reached.
        /// </summary>
        public bool VSGSentDone()
        {
            StringBuilder sb = new StringBuilder();

            // The longer configuration timeout is needed only for this wait; both the failure path
            // and the success path restore the default afterward.
            streamInterface.IOTimeout = _ioTimeoutConfig;
            if (!BlockReturnUntilOperationCompleted(sb, (long) _ioTimeoutConfig.TotalMilliseconds, 250, ":WLAN"))
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return false; 
            }
            streamInterface.IOTimeout = _ioTimeoutDefault;
            
            // Outside CMW mode, a successful operation-complete wait is enough, and the method
            // returns true at the end.
            if (_scpi2Cmw)
            {
                String[] tokens = null;
                int seconds = 60;  // this is the timeout
                int total;  
                int iteration=0;
                String repType,nCycles;

                WriteString("SOUR:GPRF:GEN:ARB:REP?");
                repType = ReadString();
                WriteString("SOUR:GPRF:GEN:ARB:CYCL?");
                // The Replace strips the literal two-character text backslash-n, not a newline
                // character, before the count is parsed. UInt16.Parse throws on any other leftover
                // text, or on a value above 65535, and this happens even when the mode turns out
                // to be continuous.
                nCycles=ReadString().Replace("\\n","");
                total = UInt16.Parse(nCycles);


                //if continuous mode return false.
                if (repType.StartsWith("CONT"))
                    return false;

                // Polls every 100 ms. The counter drops once per poll, so after 60 unfinished
                // polls the 61st poll returns false regardless of its reading. With a cycle count
                // of 3 the loop ends when the second field of the status reply reads 2.
                do
                {
                    System.Threading.Thread.Sleep(100);

                    WriteString("SOUR:GPRF:GEN:ARB:SCO?");
                    tokens = ReadString().Split(',');
                    // The second comma-separated field of the sequencer status is taken as the
                    // current iteration; a reply with no comma makes tokens[1] throw.
                    iteration = Int32.Parse(tokens[1]);

                    if (seconds <= 0) return false;  //timeout, return false.

                    seconds--;
                } while (iteration != total - 1);  //scenario end reached

                return true; //scenario end reached so return true
            }

            // Reached only in non-CMW mode after a successful operation-complete wait.
            return (true);
        }
        
        /// <summary>
        /// Always throws; the out parameter is set to null before the throw.
        /// </summary>
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string waveFileNameArb)
        {
            waveFileNameArb = null;
            throw (new WCNCustomException("The SCPI protocol does not support LoadArbWaveformFile()."));
        }

        /// <summary>
        /// Starts the generator on the given chains with a single frequency and level. The mask is
        /// checked and saved first, then frequency and level are set, and only then is RF enabled.
        /// numOfFramesZeroForContinuous is passed to the enable call; zero requests continuous
        /// output.
        /// </summary>
        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            double[] frequenciesHz = { frequencyHz };
            double[] signalLevelsdBm = { signalLeveldBm };
            // The checked mask is stored in _waveformChainMask as well as used here, so a later
            // WaveformGenerationStop disables exactly these chains.
            uint chainMask = _waveformChainMask = CheckZeroMaskError((UInt32)CHAIN_MASK);

            SetVsgFreqLevel(chainMask, frequenciesHz, signalLevelsdBm,":WLAN");
            SetVsgRfEnable(chainMask, true, numOfFramesZeroForContinuous, ":WLAN");
        }

        /// <summary>
        /// Disables RF on the chains saved by the last WaveformGenerationStart, or on mask 1 if
        /// none was started, and returns forceStop unchanged.
        /// </summary>
        public bool WaveformGenerationStop(bool forceStop)
        {
            SetVsgRfEnable(_waveformChainMask, false, 0, ":WLAN");
        
            return (forceStop);
        }

        /// <summary>
        /// Prints a program message to the console with each query and each concatenated command on
        /// its own line, preceded by a blank line. The caller's StringBuilder is modified in place.
        /// </summary>
        public void ScpiProgramMessageConsoleWrite(StringBuilder programMessage)
        {
            if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ScpiProgramMessageConsoleWrite(): called");

            // Character 25 is inserted only as a split marker and is removed by Split, so it never
            // reaches the console.
            char[]      splitterArray = new char[] { (char) 25 };

            // A query mark followed by the terminator token becomes a query mark followed by the
            // marker, so the terminator itself is dropped and the next command starts a new line.
            programMessage.Replace("?" + _scpiTerminatorToken,     "?" + splitterArray[0]);
            // The marker goes between the concatenation token and the following colon, so the
            // token stays at the end of the previous line. For example, with ";" as the token,
            // "A;:B" prints as "A;" and ":B".
            programMessage.Replace(_scpiConcatenationToken.ToString() + ":",  _scpiConcatenationToken.ToString()  + splitterArray[0] + ":");

            String[]    lines = programMessage.ToString().Split(splitterArray);
            int         len   = lines.Length;

            for (int i = 0; i < len; i++)
            {
                Console.WriteLine();
                Console.WriteLine(lines[i]);
            }
        }

        /// <summary>
        /// Reports the flag that both connect methods in this class set to true.
        /// </summary>
        public Boolean ScpiProtocolEnabled()
        {
            if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ScpiProtocolEnabled(): called");

            return (_scpiProtocolEnabled);
        }

        /// <summary>
        /// Repeats an error query until the instrument reports error 0, collecting every
        /// number/description pair from the replies. Returns true if at least one reply came before
        /// the 0, and false if the first reply already ended in 0. It stops after 256 replies if 0
        /// never appears. Any malformed reply is recorded in the lists and thrown as
        /// WCNCustomException.
        /// </summary>
        public bool ScpiQueryErrors(string query, out string errorQuery, out int[] errorNumber, out string[] errorDescription, long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ScpiQueryErrors(): called");

            // The query text is unquoted once and returned to the caller through errorQuery.
            errorQuery = RemoveLeadingAndTrailingQuotes(query);

            List<int>    errorNumberList    = new List<int>();
            List<String> errorDescritionList = new List<String>();

            try
            {
                int             errorNumberReturned     = 0;
                int             iCount                  = 0;
                int             iLen;
                int             iLast;
                int             iSeparator;
                int             lastBreakCharacterIndex = -1;
                String          sResults                = ""; 
                
                // Timeouts are clamped to between 1 ms and 900000 ms, which keeps the int cast in
                // the TimeSpan constructor in range.
                timeoutMsec  = Math.Min(Math.Max(timeoutMsec, 1), 900000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);
                for (iCount = 0;  iCount < 256; iCount++)
                {
                    sResults = SendReceiveQuery(errorQuery, timeoutMsec);
                    // A null or blank reply counts as a failure: it goes to the else branch and
                    // throws instead of ending the loop.
                    if (sResults != null && sResults.Trim().Length != 0)
                    {
                        iLen = sResults.Length;
                        iLast = 0;

                        do
                        {
                            // Each pass of the inner loop parses one pair of the form number,
                            // comma, quoted text. A reply such as -113,"Undefined header",0,"No
                            // error" yields two pairs in one pass.
                            iSeparator = sResults.IndexOf(',', iLast);

                            String errorNumberText = sResults.Substring(iLast, ((iSeparator != -1) ? iSeparator : iLen) - iLast);
                            // The number text must parse as an integer under _numberStyleFloat and
                            // _formatProvider; otherwise two _qsprIntError entries are added, one
                            // naming the bad field and one showing the whole reply.
                            if (!Int32.TryParse(errorNumberText.Trim(), _numberStyleFloat, _formatProvider, out errorNumberReturned))
                            {
                                streamInterface.IOTimeout = _ioTimeoutDefault;
                                errorNumberList.Add(_qsprIntError);
                                errorDescritionList.Add("ScpiQueryErrors() failed: NO error number '" + errorNumberText + "'");
                                errorNumberList.Add(_qsprIntError);
                                errorDescritionList.Add("ScpiQueryErrors() failed: NO error number '" + sResults + "'");
                                errorNumber = errorNumberList.ToArray();
                                errorDescription = errorDescritionList.ToArray();
                                if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryErrors() failed: NO error number '" + sResults + "'");
                                throw (new WCNCustomException("ScpiQueryErrors() failed: NO error number '" + sResults + "'"));
                            }
                            errorNumberList.Add(errorNumberReturned);

                            // A number with no following comma has no description, so an empty
                            // description is stored to keep the two lists aligned before the error
                            // entry is added.
                            if (iSeparator == -1)
                            {
                                streamInterface.IOTimeout = _ioTimeoutDefault;
                                errorDescritionList.Add("");
                                errorNumberList.Add(_qsprIntError); 
                                errorDescritionList.Add("ScpiQueryErrors() failed: missing the data separator character (,) '" + sResults + "'");
                                errorNumber = errorNumberList.ToArray();
                                errorDescription = errorDescritionList.ToArray();
                                if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryErrors() failed: missing the data separator character (,) '" + sResults + "'");
                                throw (new WCNCustomException("ScpiQueryErrors() failed: missing the data separator character (,) '" + sResults + "'"));
                            }

                            // The description may be quoted with double or single quotes;
                            // whichever of the two appears first after the comma is taken as the
                            // opening quote.
                            lastBreakCharacterIndex = sResults.IndexOf('"', iSeparator);
                            int breakCharacterIndexSecond = sResults.IndexOf('\'', iSeparator);
                            if (lastBreakCharacterIndex == -1 && breakCharacterIndexSecond == -1)
                            {
                                streamInterface.IOTimeout = _ioTimeoutDefault;
                                errorNumberText = ((iSeparator + 1) == iLen ? "" : sResults.Substring(iSeparator + 1, iLen - iSeparator - 1));
                                errorDescritionList.Add("ScpiQueryErrors() failed: missing the opening quote delimiting character (\" or ') " + errorNumberText);
                                errorNumberList.Add(_qsprIntError);
                                errorDescritionList.Add("ScpiQueryErrors() failed: missing the opening quote delimiting character (\" or ') " + errorNumberText);
                                errorNumber = errorNumberList.ToArray();
                                errorDescription = errorDescritionList.ToArray();
                                if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryErrors() failed: missing the opening quote delimiting character (\" or ') " + errorNumberText);
                                throw (new WCNCustomException("ScpiQueryErrors() failed: missing the opening quote delimiting character (\" or ') " + errorNumberText));
                            }

                            // When a single quote comes first, or no double quote exists, the
                            // closing quote is searched as a single quote; otherwise a double
                            // quote is searched, so mixed quote pairs are not matched.
                            if ((breakCharacterIndexSecond != -1) && ((lastBreakCharacterIndex == -1) || (lastBreakCharacterIndex > breakCharacterIndexSecond)))
                            {
                                lastBreakCharacterIndex = breakCharacterIndexSecond;
                                iSeparator = sResults.IndexOf('\'', lastBreakCharacterIndex + 1);
                            }
                            else
                            {
                                iSeparator = sResults.IndexOf('"', lastBreakCharacterIndex + 1);
                            }

                            // No matching closing quote leaves the description unterminated; the
                            // rest of the reply after the opening quote is reported in the error
                            // text.
                            if (iSeparator == -1)
                            {
                                streamInterface.IOTimeout = _ioTimeoutDefault;
                                errorNumberText = ((lastBreakCharacterIndex + 1) == iLen ? "" : sResults.Substring(lastBreakCharacterIndex + 1, iLen - lastBreakCharacterIndex - 1).Trim());
                                errorDescritionList.Add("ScpiQueryErrors() failed: missing the closing quote delimiting character (\" or ') " + errorNumberText);
                                errorNumberList.Add(_qsprIntError);
                                errorDescritionList.Add("ScpiQueryErrors() failed: missing the closing quote delimiting character (\" or ') " + errorNumberText);
                                errorNumber = errorNumberList.ToArray();
                                errorDescription = errorDescritionList.ToArray();
                                if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryErrors() failed: missing the closing quote delimiting character (\" or ') " + errorNumberText);
                                throw (new WCNCustomException("ScpiQueryErrors() failed: missing the closing quote delimiting character (\" or ') " + errorNumberText));
                            }

                            // The description is the trimmed text between the quotes. In the
                            // example -113,"Undefined header" this gives "Undefined header".
                            errorDescritionList.Add(sResults.Substring(lastBreakCharacterIndex + 1, iSeparator - lastBreakCharacterIndex - 1).Trim());

                            // Looks for a comma after the closing quote; if one is found, parsing
                            // continues with the next number just past it, and if none is found
                            // the reply is finished.
                            iSeparator = sResults.IndexOf(',', iSeparator + 1);
                            iLast = iSeparator + 1;
                        }
                        while (iSeparator != -1);
                    }
                    else
                    {
                        // Every throw inside the try lands in the outer catch, which appends one
                        // more _qsprIntError entry and wraps the message again.
                        streamInterface.IOTimeout = _ioTimeoutDefault;
                        errorNumberList.Add(_qsprIntError);
                        errorDescritionList.Add("ScpiQueryErrors() failed: NO response '" + query + "'");
                        errorNumber = errorNumberList.ToArray();
                        errorDescription = errorDescritionList.ToArray();
                        if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryErrors() failed: NO response '" + query + "'");
                        throw (new WCNCustomException("ScpiQueryErrors() failed: NO response '" + query + "'"));
                    }

                    // errorNumberReturned holds the last number parsed in this reply, so a reply
                    // ending in a 0 pair ends the loop even if earlier pairs were nonzero.
                    if (errorNumberReturned == 0)
                    {
                        break;
                    }
                }

                streamInterface.IOTimeout = _ioTimeoutDefault;
                errorNumber = errorNumberList.ToArray();
                errorDescription = errorDescritionList.ToArray();
                // Example: first reply -113, second reply 0 means the break happens at iCount 1,
                // so the method returns true; a first reply of 0 returns false.
                return (iCount != 0);
            }
            catch (Exception exc)
            {
                // Restores the default timeout and records the exception as a final _qsprIntError
                // entry before wrapping it.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                errorNumberList.Add(_qsprIntError);
                errorDescritionList.Add("ScpiQueryErrors() failed: '" + query + "', " + exc);
                errorNumber = errorNumberList.ToArray();
                errorDescription = errorDescritionList.ToArray();
                if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryErrors() failed: '" + query + "', " + exc);
                throw (new WCNCustomException("ScpiQueryErrors() failed: '" + query + "', " + exc));
            }
        }

        /// <summary>
        /// Sends the unquoted query as a command and lets ReceiveQueryArbitraryBlock read and
        /// decode the binary block into the array matching resultsType, using the clamped timeout.
        /// On failure the default timeout is restored and the error is wrapped.
        /// </summary>
        public void ScpiQueryParseArbitraryBlock(string query, DataResultsType resultsType, out int[] intResults, out float[] singleResults, out double[] doubleResults, long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ScpiQueryParseArbitraryBlock(): called");

            try
            {
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);
                SendCommand(new StringBuilder(RemoveLeadingAndTrailingQuotes(query)));
                ReceiveQueryArbitraryBlock(resultsType, out intResults, out singleResults, out doubleResults, timeoutMsec);
            }
            catch (Exception exc)
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryParseArbitraryBlock() failed: '" + query + "', " + exc);
                throw (new WCNCustomException("ScpiQueryParseArbitraryBlock() failed: '" + query + "', " + exc));
            }
        }

        /// <summary>
        /// Sends a query, splits the reply on the separator and parses every field as a double.
        /// When an index list is given, it also copies the chosen elements into
        /// resultsSelectedElements. Both output arrays start empty, so they stay empty if the query
        /// or the parsing fails.
        /// </summary>
        public void ScpiQueryParseDoubles(string query, out string resultsQuery, out double[] results, out double[] resultsSelectedElements, char resultsSeparatorCharacter = ',', string resultsSelectedElementsIndex = "", long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ScpiQueryParseDouble(): called");

            results                 = new double[0];
            resultsSelectedElements = new double[0];
            resultsQuery            = RemoveLeadingAndTrailingQuotes(query);

            try
            {
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);
                // Any field that does not parse, including an empty field from a trailing or
                // doubled separator, throws and is wrapped by the catch below.
                String queryResult = SendReceiveQuery(resultsQuery, timeoutMsec);                
                // double.Parse here uses _numberStyleFloat and _formatProvider, as elsewhere in
                // this class.
                results            = Array.ConvertAll(queryResult.Split(resultsSeparatorCharacter), s => double.Parse(s, _numberStyleFloat, _formatProvider));
               // The default timeout is restored as soon as the reply is parsed, before index
               // selection.
               streamInterface.IOTimeout = _ioTimeoutDefault;

                if (results != null && results.Length != 0)
                {
                    int maxIndex;
                    // The index text is parsed with the same separator character as the reply and
                    // with the result count as context; maxIndex comes back as the largest index
                    // it found.
                    int[] selectedIndexes = ParseTextIndexes(resultsSelectedElementsIndex, out maxIndex, resultsSeparatorCharacter, results.Length);
                    if (selectedIndexes.Length == 0)
                        return;

                    // An index past the end fails the whole call; for 4 results, an index of 4 is
                    // rejected because the upper bound is 3.
                    if (maxIndex >= results.Length)
                        throw (new WCNCustomException("ScpiQueryParseDoubles() failed: the maximum text index value (" + maxIndex + ") is greater than the 'results' array upper bound index (" + (results.Length - 1) + ")"));

                    int selectedIndexesCount = selectedIndexes.Length;
                    resultsSelectedElements = new double[selectedIndexesCount];
                    for (int i = 0; i < selectedIndexesCount; i++)
                    {
                        resultsSelectedElements[i] = results[selectedIndexes[i]];
                    }
                }
            }
            catch (Exception exc)
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryParseDouble() failed: '" + query + "', " + exc);
                throw (new WCNCustomException("ScpiQueryParseDouble() failed: '" + query + "', " + exc));
            }
        }


        /// <summary>
        /// Sends a query and returns the raw reply. The out array holds each separated field as a
        /// double when it parses and as its text otherwise. Optionally the raw reply and the parsed
        /// array are written to files. A null or empty reply gives an empty array and no files.
        /// </summary>
        public String ScpiQueryParseResponse(String query, out object[] results, String responseFileName = "", String resultsFileName = "",
                                        char resultsSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ScpiQueryParse(): called");

            try
            {
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);
                String response = SendReceiveQuery(RemoveLeadingAndTrailingQuotes(query), timeoutMsec);
                streamInterface.IOTimeout = _ioTimeoutDefault;

                if (!String.IsNullOrEmpty(response))
                {
                    // Sizing: one more element than there are separators, minus one if the reply
                    // ends in a separator. For 1.5,abc,2, with a trailing comma this gives 4 minus
                    // 1, so 3 elements.
                    int numOfSepecterCharacters = 1;
                    int responseMaximuimIndexValue = 0;
                    int responseLength = response.Length;
                    // Determine the response maximuim index value by evaluating the separartor character count
                    for (int i = 0; i < responseLength; i++)
                    {
                        if (response[i] == resultsSeparatorCharacter)
                        {
                            numOfSepecterCharacters++;
                        }
                    }
                    // Without this adjustment, a trailing separator would leave an unused null
                    // slot at the end of the array.
                    if (response[responseLength - 1] == resultsSeparatorCharacter)
                        numOfSepecterCharacters--;

                    // Results from scopeQuery are stored in this variable
                    results = new object[numOfSepecterCharacters];

                    int nextindex = 0;
                    int separatorIndex;
                    String individualValue;
                    double convertedValue;

                    // Parse 
                    separatorIndex = response.IndexOf(resultsSeparatorCharacter, responseMaximuimIndexValue);
                    // Walks the reply field by field. In the 1.5,abc,2, example it stores 1.5 as a
                    // double, abc as a string and 2 as a double. It then stops because the index
                    // after the last comma equals the length.
                    while (true)
                    {                        
                        individualValue = response.Substring(responseMaximuimIndexValue, (separatorIndex != -1 ? separatorIndex : responseLength) - responseMaximuimIndexValue);
                        // An empty field between two separators fails TryParse and is stored as an
                        // empty string.
                        if (double.TryParse(individualValue, _numberStyleFloat, _formatProvider, out convertedValue))
                        {
                            results[nextindex++] = convertedValue;
                        }
                        else
                        {
                            results[nextindex++] = individualValue;
                        }
                        // When no separator is left, separatorIndex is -1, so the next start
                        // becomes 0; the break on -1 right after stops the loop before that value
                        // is used.
                        responseMaximuimIndexValue = separatorIndex + 1;
                        if (separatorIndex == -1 || responseMaximuimIndexValue >= responseLength) break;
                        separatorIndex = response.IndexOf(resultsSeparatorCharacter, responseMaximuimIndexValue);

                    }

                    // File names are unquoted and trimmed, so a name made only of quotes or blanks
                    // counts as empty and nothing is written.
                    if (responseFileName != null) responseFileName = RemoveLeadingAndTrailingQuotes(responseFileName).Trim();
                    if (!String.IsNullOrEmpty(responseFileName))
                    {
                        // The unparsed reply is saved as it was received.
                        FileSaveString(responseFileName, ref response);
                    }

                    if (resultsFileName != null) resultsFileName = RemoveLeadingAndTrailingQuotes(resultsFileName).Trim();
                    if (!String.IsNullOrEmpty(resultsFileName))
                    {
                        try
                        {
                            Boolean setSeparator = false;
                            String separatorString = "";

                            // Overwrites the file with the parsed values joined by the separator
                            // character. Doubles are written with ToString(), which formats by the
                            // current culture.
                            using (StreamWriter outputFile = new StreamWriter(resultsFileName, false))
                            {
                                foreach (object resultsElement in results)
                                {
                                    if (resultsElement is double)
                                    {
                                        outputFile.Write(separatorString  + ((double)resultsElement).ToString());
                                    }
                                    else
                                    {
                                        outputFile.Write(separatorString + resultsElement);
                                    }
                                    // The separator is empty before the first element and set once
                                    // after it, so none is written in front of the first value.
                                    if (!setSeparator)
                                    {
                                        separatorString = resultsSeparatorCharacter.ToString(CultureInfo.InvariantCulture);
                                        setSeparator = true;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // A write failure is rethrown as WCNCustomException and then wrapped
                            // once more by the outer catch, which also resets results to an empty
                            // array.
                            if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryParse() failed; Could not write results array file: " + resultsFileName);
                            throw (new WCNCustomException("ScpiQueryParse() failed; Could not write results array file: " + resultsFileName));
                        }
                    }
                }
                else
                {
                    // Null and empty replies both end here, and the reply itself is still returned
                    // unchanged.
                    results = new object[0];
                }

                return (response);
            }
            catch (Exception exc)
            {
                // Any failure restores the default timeout and replaces results with an empty
                // array before the exception is wrapped and thrown.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                results = new object[0];
                if (_scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryParse() failed: '" + query + "', " + exc);
                throw (new WCNCustomException("ScpiQueryParse() failed: '" + query + "', " + exc));
            }
        }
    }
}
