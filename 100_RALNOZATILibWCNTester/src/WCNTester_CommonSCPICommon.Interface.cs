// The piece of WCNTester_CommonSCPICommon that held its IWCNTesterInterface_SCPI members between
// ScpiQueryParseResponse (WCNTester_CommonSCPICommon.cs) and the protected helpers (.OpcErrorsAndXmlConfig.cs) is in no
// part. These members are written from the interface's comments and from their callers: the WLAN test
// suite's Scpi* steps, SetPortMaskRoutingIndex, GetTerminalsXml and GetInstrumentSettingsXml.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPICommon : RALNOZA.TILib.Instrument.StreamInstrument
    {
        public double Wlan80p80PowerOffsetDb()
        {
            return _wlan80p80PowerOffsetDb;
        }

        public void Wlan80p80PowerOffsetDb(double powerOffsetDb)
        {
            _wlan80p80PowerOffsetDb = powerOffsetDb;
        }

        public void WlanVsaTriggerLevelLimitMaxDbm(double vsaTriggerLevelLimitMaxDbm = -20d)
        {
            _vsaTriggerLevelMaxDbm = vsaTriggerLevelLimitMaxDbm;
        }

        public void WlanVsaRefLevelHeadspaceDbr(double vsaRefLevelHeadspaceDbr = 10d)
        {
            _vsaRefLevelHeadspaceDbr = vsaRefLevelHeadspaceDbr;
        }

        /// <summary>
        /// Parses a text reply into the array of resultsType; the other arrays are left empty.
        /// resultsSelectedElementsIndex picks elements of the parsed array as in ScpiQueryParseDoubles.
        /// </summary>
        public void ScpiQueryParseResults(string query, DataResultsType resultsType, out string resultsQuery,
                                          out string[] textResults, out sbyte[] int8Results, out byte[] uint8Results,
                                          out short[] int16Results, out ushort[] uint16Results, out int[] int32Results,
                                          out uint[] uint32Results, out long[] int64Results, out ulong[] uint64Results,
                                          out decimal[] decimal128Results, out float[] singleResults, out double[] doubleResults,
                                          out object[] resultsSelectedElements, char resultsSeparatorCharacter = ',',
                                          string resultsSelectedElementsIndex = "", long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ScpiQueryParseResults(): called");

            textResults = new string[0]; int8Results = new sbyte[0]; uint8Results = new byte[0];
            int16Results = new short[0]; uint16Results = new ushort[0]; int32Results = new int[0];
            uint32Results = new uint[0]; int64Results = new long[0]; uint64Results = new ulong[0];
            decimal128Results = new decimal[0]; singleResults = new float[0]; doubleResults = new double[0];
            resultsSelectedElements = new object[0];
            resultsQuery = RemoveLeadingAndTrailingQuotes(query);

            try
            {
                string response = ScpiQueryText(resultsQuery, out resultsQuery, timeoutMsec);
                string[] fields = response.Length == 0 ? new string[0] : response.Split(resultsSeparatorCharacter);
                Array results;
                switch (resultsType)
                {
                    case DataResultsType.text: results = textResults = fields; break;
                    case DataResultsType.integer_8bit: results = int8Results = Array.ConvertAll(fields, f => sbyte.Parse(f, _numberStyleInt, _formatProvider)); break;
                    case DataResultsType.unsignedInteger_8bit: results = uint8Results = Array.ConvertAll(fields, f => byte.Parse(f, _numberStyleInt, _formatProvider)); break;
                    case DataResultsType.integer_16bit: results = int16Results = Array.ConvertAll(fields, f => short.Parse(f, _numberStyleInt, _formatProvider)); break;
                    case DataResultsType.unsignedInteger_16bit: results = uint16Results = Array.ConvertAll(fields, f => ushort.Parse(f, _numberStyleInt, _formatProvider)); break;
                    case DataResultsType.integer_32bit: results = int32Results = Array.ConvertAll(fields, f => int.Parse(f, _numberStyleInt, _formatProvider)); break;
                    case DataResultsType.unsignedInteger_32bit: results = uint32Results = Array.ConvertAll(fields, f => uint.Parse(f, _numberStyleInt, _formatProvider)); break;
                    case DataResultsType.integer_64bit: results = int64Results = Array.ConvertAll(fields, f => long.Parse(f, _numberStyleInt, _formatProvider)); break;
                    case DataResultsType.unsignedInteger_64bit: results = uint64Results = Array.ConvertAll(fields, f => ulong.Parse(f, _numberStyleInt, _formatProvider)); break;
                    case DataResultsType.decimal_128bit: results = decimal128Results = Array.ConvertAll(fields, f => decimal.Parse(f, _numberStyleFloat, _formatProvider)); break;
                    case DataResultsType.singlePrecision_32bit: results = singleResults = Array.ConvertAll(fields, f => float.Parse(f, _numberStyleFloat, _formatProvider)); break;
                    case DataResultsType.doublePrecision_64bit: results = doubleResults = Array.ConvertAll(fields, f => double.Parse(f, _numberStyleFloat, _formatProvider)); break;
                    default: throw new WCNCustomException("results type not supported: " + resultsType);
                }

                int maxIndex;
                int[] selectedIndexes = ParseTextIndexes(resultsSelectedElementsIndex, out maxIndex, resultsSeparatorCharacter, results.Length);
                if (selectedIndexes.Length == 0)
                    return;
                if (maxIndex >= results.Length)
                    throw new WCNCustomException("the maximum text index value (" + maxIndex + ") is greater than the 'results' array upper bound index (" + (results.Length - 1) + ")");
                resultsSelectedElements = Array.ConvertAll(selectedIndexes, i => results.GetValue(i));
            }
            catch (Exception exc)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryParseResults() failed: '" + query + "', " + exc);
                throw new WCNCustomException("ScpiQueryParseResults() failed: '" + query + "', " + exc);
            }
        }

        /// <summary>
        /// Saves the reply of a query to a file: text replies as they are, arbitrary blocks by their
        /// element type. Returns the name of the file written.
        /// </summary>
        public string ScpiQuerySaveFile(string query, DataResultsType resultsType, out string resultsQuery,
                                        char asciiResultsSeparatorCharacter = ',',
                                        ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Network_BigEndian,
                                        string filePathName = "", bool fileAppendDateTimeStamp = true,
                                        double fileXaxisStartValue = 0d, double fileXaxisStopValue = 0d,
                                        bool fileDataInColumn = false, char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            resultsQuery = RemoveLeadingAndTrailingQuotes(query);
            Func<string, ArbitraryBlockByteOrder, string, string, bool, double, double, bool, char, long, string> saveBlock;
            switch (resultsType)
            {
                case DataResultsType.text:
                    return ReceiveQuerySaveResponseText(resultsQuery, asciiResultsSeparatorCharacter, filePathName, ".txt", fileAppendDateTimeStamp,
                        fileXaxisStartValue, fileXaxisStopValue, fileDataInColumn, fileRowSeparatorCharacter, timeoutMsec);
                case DataResultsType.unsignedInteger_8bit:
                    return ReceiveQuerySaveArbitraryBlockBinaryByte(resultsQuery, filePathName, ".bin", fileAppendDateTimeStamp, timeoutMsec);
                case DataResultsType.integer_8bit: saveBlock = ReceiveQuerySaveArbitraryBlockInt8Text; break;
                case DataResultsType.integer_16bit: saveBlock = ReceiveQuerySaveArbitraryBlockInt16Text; break;
                case DataResultsType.integer_32bit: saveBlock = ReceiveQuerySaveArbitraryBlockInt32Text; break;
                case DataResultsType.integer_64bit: saveBlock = ReceiveQuerySaveArbitraryBlockInt64Text; break;
                case DataResultsType.singlePrecision_32bit: saveBlock = ReceiveQuerySaveArbitraryBlockSinglePrecisionText; break;
                case DataResultsType.doublePrecision_64bit: saveBlock = ReceiveQuerySaveArbitraryBlockDoublePrecisionText; break;
                default:
                    throw new WCNCustomException("ScpiQuerySaveFile() failed: results type not supported: " + resultsType);
            }
            return saveBlock(resultsQuery, arbitraryBlockByteOrder, filePathName, ".txt", fileAppendDateTimeStamp,
                fileXaxisStartValue, fileXaxisStopValue, fileDataInColumn, fileRowSeparatorCharacter, timeoutMsec);
        }

        public string ScpiQueryText(string query, out string responseQuery, long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ScpiQueryText(): called");

            responseQuery = RemoveLeadingAndTrailingQuotes(query);
            try
            {
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);
                string response = SendReceiveQuery(responseQuery, timeoutMsec);
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return response;
            }
            catch (Exception exc)
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiQueryText() failed: '" + query + "', " + exc);
                throw new WCNCustomException("ScpiQueryText() failed: '" + query + "', " + exc);
            }
        }

        /// <summary>
        /// Repeats the query every intervalMsec (1 to 5000 ms) until the reply equals matchResponse or
        /// timeoutMsec (1 ms to 15 minutes) has passed.
        /// </summary>
        public bool ScpiQueryUntilMatch(string query, string matchResponse, long timeoutMsec = 5000, long intervalMsec = 250)
        {
            string responseQuery;
            timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900000);
            intervalMsec = Math.Min(Math.Max(intervalMsec, 1), 5000);
            Stopwatch timer = Stopwatch.StartNew();
            while (true)
            {
                long start = timer.ElapsedMilliseconds;
                if (ScpiQueryText(query, out responseQuery, timeoutMsec) == matchResponse)
                    return true;
                if (timer.ElapsedMilliseconds >= timeoutMsec)
                    return false;
                long sleep = intervalMsec - (timer.ElapsedMilliseconds - start);
                if (sleep > 0)
                    Thread.Sleep((int)sleep);
            }
        }

        /// <summary>
        /// Sends each line of the script: a line holding a query character '?' is a query whose reply
        /// is read, any other one a command. The error queue is read once the script has run.
        /// </summary>
        public void ScpiRunScriptFile(string scriptFilePathName, out string[] responseQuery, out string[] responseText,
                                      out string[] errorQueue, long timeoutMsec = 5000, long intervalMsec = 250)
        {
            List<string> queries = new List<string>();
            List<string> responses = new List<string>();
            string sent;
            foreach (string line in File.ReadAllLines(RemoveLeadingAndTrailingQuotes(scriptFilePathName).Trim()))
            {
                if (line.Trim().Length == 0)
                    continue;
                if (line.Contains("?"))
                {
                    responses.Add(ScpiQueryText(line, out sent, timeoutMsec));
                    queries.Add(sent);
                }
                else
                {
                    ScpiSendText(line);
                }
            }
            responseQuery = queries.ToArray();
            responseText = responses.ToArray();
            SendCommandGetErrorQueue(new StringBuilder(), null, out errorQueue, timeoutMsec);
        }

        public void ScpiSendCommands(string[] commands)
        {
            foreach (string command in commands)
            {
                if (!string.IsNullOrEmpty(command))
                    ScpiSendText(command);
            }
        }

        public void ScpiSendCommandsFile(string commandsFilePathName)
        {
            ScpiSendCommands(File.ReadAllLines(RemoveLeadingAndTrailingQuotes(commandsFilePathName).Trim()));
        }

        /// <summary>
        /// Sends the values of a file (rows split by line ends and fileRowSeparatorCharacter) as the
        /// data of command: text joined by asciiDataSeparatorCharacter, any other format as a
        /// definite-length arbitrary block in the given byte order. Values of a file of several columns
        /// go column after column unless interleavedDataStream keeps them in their row order.
        /// </summary>
        public void ScpiSendDataFile(string command, DataResultsType dataFormat, string filePathName = "",
                                     char fileRowSeparatorCharacter = ',', char asciiDataSeparatorCharacter = ',',
                                     ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Network_BigEndian,
                                     bool interleavedDataStream = false)
        {
            try
            {
                List<string[]> rows = new List<string[]>();
                foreach (string line in File.ReadAllLines(RemoveLeadingAndTrailingQuotes(filePathName).Trim()))
                {
                    if (line.Trim().Length != 0)
                        rows.Add(line.Split(fileRowSeparatorCharacter));
                }
                List<string> values = new List<string>();
                int columns = rows.Count == 0 ? 0 : rows[0].Length;
                if (interleavedDataStream || columns < 2)
                    rows.ForEach(row => values.AddRange(row));
                else
                    for (int column = 0; column < columns; column++)
                        rows.ForEach(row => values.Add(row[column]));
                values = values.ConvertAll(value => value.Trim());

                StringBuilder message = new StringBuilder(RemoveLeadingAndTrailingQuotes(command).Trim());
                message.Append(_scpiHeaderSeparatorToken);
                if (dataFormat == DataResultsType.text)
                {
                    message.Append(string.Join(asciiDataSeparatorCharacter.ToString(), values.ToArray()));
                    SendCommand(message);
                    return;
                }

                MemoryStream block = new MemoryStream();
                foreach (string value in values)
                {
                    byte[] bytes;
                    switch (dataFormat)
                    {
                        case DataResultsType.integer_8bit: bytes = new byte[] { (byte)sbyte.Parse(value, _numberStyleInt, _formatProvider) }; break;
                        case DataResultsType.unsignedInteger_8bit: bytes = new byte[] { byte.Parse(value, _numberStyleInt, _formatProvider) }; break;
                        case DataResultsType.integer_16bit: bytes = BitConverter.GetBytes(short.Parse(value, _numberStyleInt, _formatProvider)); break;
                        case DataResultsType.unsignedInteger_16bit: bytes = BitConverter.GetBytes(ushort.Parse(value, _numberStyleInt, _formatProvider)); break;
                        case DataResultsType.integer_32bit: bytes = BitConverter.GetBytes(int.Parse(value, _numberStyleInt, _formatProvider)); break;
                        case DataResultsType.unsignedInteger_32bit: bytes = BitConverter.GetBytes(uint.Parse(value, _numberStyleInt, _formatProvider)); break;
                        case DataResultsType.integer_64bit: bytes = BitConverter.GetBytes(long.Parse(value, _numberStyleInt, _formatProvider)); break;
                        case DataResultsType.unsignedInteger_64bit: bytes = BitConverter.GetBytes(ulong.Parse(value, _numberStyleInt, _formatProvider)); break;
                        case DataResultsType.singlePrecision_32bit: bytes = BitConverter.GetBytes(float.Parse(value, _numberStyleFloat, _formatProvider)); break;
                        case DataResultsType.doublePrecision_64bit: bytes = BitConverter.GetBytes(double.Parse(value, _numberStyleFloat, _formatProvider)); break;
                        default: throw new WCNCustomException("data format not supported: " + dataFormat);
                    }
                    if ((arbitraryBlockByteOrder == ArbitraryBlockByteOrder.Network_BigEndian) == BitConverter.IsLittleEndian)
                        Array.Reverse(bytes);
                    block.Write(bytes, 0, bytes.Length);
                }
                string length = block.Length.ToString(CultureInfo.InvariantCulture);
                message.Append("#").Append(length.Length).Append(length);
                byte[] header = Encoding.ASCII.GetBytes(message.ToString());
                byte[] data = block.ToArray();
                byte[] whole = new byte[header.Length + data.Length + 1];
                header.CopyTo(whole, 0);
                data.CopyTo(whole, header.Length);
                whole[whole.Length - 1] = (byte)_scpiTerminatorToken;
                streamInterface.Write(whole);
            }
            catch (Exception exc)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ScpiSendDataFile() failed: '" + command + "', " + exc);
                throw new WCNCustomException("ScpiSendDataFile() failed: '" + command + "', " + exc);
            }
        }

        /// <summary>
        /// Builds one program message: the header, then each data item with its suffix; a null
        /// separator is left out.
        /// </summary>
        public void ScpiSendProgramMessage(string programHeader, string[] programData, string[] programDataSuffix,
                                           char? programHeaderPostSeparatorCharacter = ' ',
                                           char? programDataPostSeparatorCharacter = ',',
                                           char? programDataSuffixPreSeparatorCharacter = ' ')
        {
            StringBuilder programMessage = new StringBuilder(programHeader);
            int count = programData == null ? 0 : programData.Length;
            if (count != 0 && programHeaderPostSeparatorCharacter.HasValue)
                programMessage.Append(programHeaderPostSeparatorCharacter.Value);
            for (int i = 0; i < count; i++)
            {
                if (i != 0 && programDataPostSeparatorCharacter.HasValue)
                    programMessage.Append(programDataPostSeparatorCharacter.Value);
                programMessage.Append(programData[i]);
                if (programDataSuffix != null && i < programDataSuffix.Length && !string.IsNullOrEmpty(programDataSuffix[i]))
                {
                    if (programDataSuffixPreSeparatorCharacter.HasValue)
                        programMessage.Append(programDataSuffixPreSeparatorCharacter.Value);
                    programMessage.Append(programDataSuffix[i]);
                }
            }
            if (_scpiTraceEnabled) ScpiProgramMessageConsoleWrite(programMessage);
            SendCommand(programMessage);
        }

        public void ScpiSendText(string message)
        {
            SendCommand(new StringBuilder(message));
        }

        /// <summary>
        /// true: GPIB, USB and TCP/IP (a compound message goes out whole); false: RS232.
        /// </summary>
        public void ScpiSetCommunicationType(bool communicationType)
        {
            _scpiGpibUsbTcp = communicationType;
        }

        /// <summary>
        /// formType true selects the long form of the commands.
        /// </summary>
        public void ScpiSetFormType(bool formType = false, bool removeLeadingRootColon = false)
        {
            _scpiForm = formType;
            _scpiLongFormLeadingColon = !removeLeadingRootColon;
        }

        public void ScpiSetTraceLevel(TraceLevel tracingLevel = TraceLevel.Off)
        {
            _scpiTraceSwitch.Level = tracingLevel;
            _scpiTraceEnabled = tracingLevel != TraceLevel.Off;
        }

        public void GetDutIndexes(out int[] dutIndexes)
        {
            dutIndexes = (int[])_scpiDutIndexes.Clone();
        }

        public void SetDutIndex(int dutIndex)
        {
            SetDutIndexes(dutIndex);
        }

        /// <summary>
        /// The first index addresses the PMASk of the commands (index 0: the instrument's default, no
        /// number); all of them follow the INITiate commands.
        /// </summary>
        public void SetDutIndexes(params int[] dutIndexes)
        {
            List<int> indexes = new List<int>();
            foreach (int dutIndex in dutIndexes ?? new int[0])
            {
                if (dutIndex > 0 && !indexes.Contains(dutIndex))
                    indexes.Add(dutIndex);
            }
            _scpiDutIndexes = indexes.ToArray();
            _scpiDutIndex = indexes.Count == 0 ? "" : indexes[0].ToString(CultureInfo.InvariantCulture);
            _scpiPmas = ":PMAS" + _scpiDutIndex;
            _scpiPmask = ":PMASk" + _scpiDutIndex;
            _scpiDutIndexesList = string.Join(_scpiDataSeparatorToken.ToString(), Array.ConvertAll(_scpiDutIndexes, i => i.ToString(CultureInfo.InvariantCulture)));
            _scpiDutIndexList = _scpiDutIndexesList.Length == 0 ? "" : _scpiHeaderSeparatorToken + _scpiDutIndexesList;
        }

        public void GetTerminalsRfDirections(out string[] directionList)
        {
            directionList = QueryTerminalsCatalog("DIRection", "DIR");
        }

        public void GetTerminalsRfLabels(out string[] labelList)
        {
            labelList = QueryTerminalsCatalog("LABel", "LAB");
        }

        public void GetTerminalsRfTechnologies(out string[] technologyList)
        {
            technologyList = QueryTerminalsCatalog("TECHnology", "TECH");
        }

        /// <summary>
        /// The instrument's catalog of RF terminals, one quoted text a terminal; a terminal's
        /// position (from 1) is its catalog index.
        /// </summary>
        private string[] QueryTerminalsCatalog(string keyword, string shortKeyword)
        {
            string query = _scpiForm ? ":OBVIRO:SYSTem:TERMinal:RF:" + keyword + ":CATalog?" : ":OBVIRO:SYST:TERM:RF:" + shortKeyword + ":CAT?";
            string response = SendReceiveQuery(query, 5000).Trim();
            if (response.Length == 0)
                return new string[0];
            return Array.ConvertAll(response.Split(_scpiDataSeparatorToken), text => RemoveLeadingAndTrailingQuotes(text.Trim()));
        }

        /// <summary>
        /// Routes the DUT ports to the instrument terminals (SetPortMaskRoutingIndex), presets the
        /// WLAN instrument when asked, and sets the analyzer and generator port masks found.
        /// </summary>
        public void RouteTerminalsXml(out uint dutPortMaskForVsa, out uint dutPortMaskForVsg, bool systemPreset = false, long timeoutMsec = 6000)
        {
            ClearErrorQueue();
            SetPortMaskRoutingIndex(out dutPortMaskForVsa, out dutPortMaskForVsg, timeoutMsec);
            if (systemPreset)
            {
                WlanSystemPreset();
            }
            _scpiDutPortMaskForVsa = dutPortMaskForVsa;
            _scpiDutPortMaskForVsg = dutPortMaskForVsg;
            if (dutPortMaskForVsa != 0) SetVsaPortMask(dutPortMaskForVsa);
            if (dutPortMaskForVsg != 0) SetVsgPortMask(dutPortMaskForVsg);
        }

        public void SetVsaRoutingIndex(uint dutPortMask, int[] terminalsCatalogIndexes, long timeoutMsec = 6000, string technology = "WLAN")
        {
            SetRoutingIndex("SetVsaRoutingIndex", _scpiForm ? ":SENSe:ROUTe" : ":SENS:ROUT", dutPortMask, terminalsCatalogIndexes, timeoutMsec, technology);
        }

        public void SetVsgRoutingIndex(uint dutPortMask, int[] terminalsCatalogIndexes, long timeoutMsec = 6000, string technology = "WLAN")
        {
            SetRoutingIndex("SetVsgRoutingIndex", _scpiForm ? ":SOURce:ROUTe" : ":SOUR:ROUT", dutPortMask, terminalsCatalogIndexes, timeoutMsec, technology);
        }

        /// <summary>
        /// One catalog terminal for each port of the mask, sent to the PMASk of the current DUT index.
        /// </summary>
        private void SetRoutingIndex(string name, string node, uint dutPortMask, int[] terminalsCatalogIndexes, long timeoutMsec, string technology)
        {
            if (dutPortMask == 0)
                throw new WCNCustomException(name + "() failed: No specified ports, port mask = zero (0)");

            int terminalCount = terminalsCatalogIndexes == null ? 0 : terminalsCatalogIndexes.Length;
            if (terminalCount < MaskTotalCount(dutPortMask))
                throw new WCNCustomException(name + "() failed: terminal count: " + terminalCount + " less than port count: " + MaskTotalCount(dutPortMask));

            technology = technology == null ? "" : technology.Trim();
            if (technology.Length != 0 && technology[0] != ':')
                technology = ":" + technology;

            try
            {
                if (_scpi2Cmw)
                {
                    // the CMW routes by the port tables (WCNTester_CommonSCPICommon.CmwPortTables.cs)
                    SetCmwPortTable(name == "SetVsaRoutingIndex", dutPortMask, terminalsCatalogIndexes);
                    return;
                }
                StringBuilder commands = new StringBuilder(":OBVIRO" + technology + node + (_scpiForm ? _scpiPmask : _scpiPmas) + " ");
                AppendActiveMaskParameters(commands, dutPortMask, terminalsCatalogIndexes);
                SendCommandCheckForError(commands, timeoutMsec, technology);
            }
            catch (Exception ex)
            {
                throw new WCNCustomException(name + "() failed: " + ex);
            }
        }

        public void SetVsgRfConfigureEnable(uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous, string technology = ":WLAN")
        {
            SetVsgRfConfigureEnable(new StringBuilder(), dutPortMask, rfEnable, numOfFramesZeroForContinuous, technology);
        }
    }
}
