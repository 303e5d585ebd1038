/*
 * Sends SCPI commands and queries over the instrument's stream interface, saves query responses to
 * text files, and smooths trace arrays in place. The query-and-save methods set the stream timeout
 * to a clamped per-call value, send the command through SendCommand, and read back either a binary
 * arbitrary block or a text response. They put the default timeout back on both the success path
 * and the failure path. SendCommand is the shared send path: it either writes the whole compound
 * command at once or splits it on the concatenation token, and the SendReceiveQuery overloads send
 * through it or write directly before reading one reply. Most failures are traced when SCPI
 * tracing is on and rethrown as WCNCustomException carrying the inner exception text.
 */
namespace RALNOZA.TILib.WCNTester
{
    using RALNOZA.TILib.Instrument;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;

    /// <summary>
    /// WLAN Connectivity Tester (parent StreamInstrument class) for remote control using I/O ports of the GPIB, USB, or M2:VXI family
    ///   of interfaces
    /// </summary>
    /// 
    public partial class WCNTester_CommonSCPICommon : StreamInstrument
    {
        #region methods

        /// <summary>
        /// Sends a query, reads the reply as a binary arbitrary block of 4-byte floats, writes
        /// those values to a text file and returns the file's path. Column mode writes one value
        /// per line. Row mode writes all values on one line, joined by fileRowSeparatorCharacter.
        /// An X axis is added only when the start or stop value is non-zero, and its values are
        /// spread linearly over the points.
        /// </summary>
        protected string ReceiveQuerySaveArbitraryBlockSinglePrecisionText(string query,
            ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Network_BigEndian,
            string filePathName = "", string fileDefaultExtension = ".txt", bool fileAppendDateTimeStamp = true,
            double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0.0, bool fileDataInColumn = false,
            char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo,
                "[SCPI] ReceiveQuerySaveArbitraryBlockSinglePrecisionText(): called");

            // The path is resolved before the try block, so anything CheckFileName throws is
            // neither traced nor wrapped here, and it happens before the query is sent.
            string fullPathName = CheckFileName(filePathName, fileDefaultExtension,
                fileAppendDateTimeStamp);

            try
            {
                // Clamps the timeout to between 1 and 900000 ms so the int cast below cannot
                // overflow; for example, 0 becomes 1 and 1000000 becomes 900000.
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900000);
                // This interface timeout covers both the send and the block read; timeoutMsec is
                // also passed to ReceiveQueryArbitraryBlock.
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                SendCommand(new StringBuilder(RemoveLeadingAndTrailingQuotes(query)));
                byte[] binaryResponse;
                ReceiveQueryArbitraryBlock(out binaryResponse, timeoutMsec);

                // The empty-block exception is thrown inside the try, so the catch below restores
                // the timeout and wraps this exception a second time.
                if ((binaryResponse == null) || (binaryResponse.Length == 0))
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                        "[SCPI] ReceiveQuerySaveArbitraryBlockSinglePrecisionText() failed: " +
                        "binaryResponse is null or empty");

                    throw new WCNCustomException(
                        "ReceiveQuerySaveArbitraryBlockSinglePrecisionText() failed: binaryResponse is null or empty");
                }
                // The default timeout is restored here only after a non-empty block; every failure
                // path restores it in the catch instead.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // arKind is true for big-endian data, where each 4-byte group must be reversed
                // before BitConverter reads it on a little-endian host.
                bool arKind = arbitraryBlockByteOrder == ArbitraryBlockByteOrder.Network_BigEndian;
                string fsc = fileRowSeparatorCharacter.ToString();
                // Integer division drops any trailing bytes that do not fill a whole float: a
                // 10-byte block gives 2 values and its last 2 bytes are ignored.
                int i, j, floatSizeInBytes = 4, arLength = binaryResponse.Length / floatSizeInBytes;

                // Creating the writer from a path alone creates or overwrites the file; numbers
                // are formatted with the current culture through ToString and string
                // concatenation.
                using (StreamWriter streamWriter = new StreamWriter(fullPathName))
                {
                    if (fileDataInColumn)
                    {
                        if ((fileXaxisStartValue == 0.0) && (fileXaxisStopValue == 0.0))
                        {
                            if (arKind)
                            {
                                // BIG ENDIAN
                                for (i = 0, j = -floatSizeInBytes; i < arLength; i++)
                                {
                                    // j starts at -4 and is advanced before each use, so reads
                                    // fall at offsets 0, 4, 8 and so on; the reversal is done in
                                    // place on binaryResponse.
                                    Array.Reverse(binaryResponse, (j += floatSizeInBytes), floatSizeInBytes);
                                    streamWriter.WriteLine(BitConverter.ToSingle(binaryResponse, j));
                                }
                            }
                            else
                            {
                                // LITTLE ENDIAN
                                for (i = 0, j = -floatSizeInBytes; i < arLength; i++)
                                    streamWriter.WriteLine(BitConverter.ToSingle(binaryResponse, j += floatSizeInBytes));
                            }
                        }
                        else
                        {
                            // The X value for point i is start + (stop - start) / (arLength - 1) *
                            // i, so the first line holds start and the last holds stop; for
                            // example, start 1000, stop 2000 and 3 points give 1000, 1500 and
                            // 2000.
                            int arLengthMinusOne = arLength - 1;

                            if (arKind)
                            {
                                // BIG ENDIAN
                                for (i = 0, j = -floatSizeInBytes; i < arLength; i++)
                                {
                                    Array.Reverse(binaryResponse, (j += floatSizeInBytes), floatSizeInBytes);
                                    // The X value is computed as a double before the concatenation
                                    // turns it into text, followed by the separator and then the
                                    // float.
                                    streamWriter.WriteLine((fileXaxisStopValue - fileXaxisStartValue) /
                                        arLengthMinusOne * i + fileXaxisStartValue + fsc +
                                        BitConverter.ToSingle(binaryResponse, j));
                                }
                            }
                            else
                            {
                                // LITTLE ENDIAN
                                for (i = 0, j = -floatSizeInBytes; i < arLength; i++)
                                    streamWriter.WriteLine((fileXaxisStopValue - fileXaxisStartValue) /
                                        arLengthMinusOne * i + fileXaxisStartValue + fsc +
                                        BitConverter.ToSingle(binaryResponse, j += floatSizeInBytes));
                            }
                        }
                    }
                    else
                    {
                        // Row mode writes an optional X-axis line first, then one line holding all
                        // data values.
                        int arLengthMinusOne = arLength - 1;

                        if ((fileXaxisStartValue != 0.0) || (fileXaxisStopValue != 0.0))
                        {
                            // The first X value is written without a leading separator and each
                            // later value is prefixed with one, so no separator trails the row.
                            streamWriter.Write(fileXaxisStartValue);

                            for (i = 1; i < arLength; i++)
                                streamWriter.Write(fsc + ((fileXaxisStopValue - fileXaxisStartValue) /
                                    arLengthMinusOne * i + fileXaxisStartValue));

                            streamWriter.WriteLine();
                        }

                        if (arKind)
                        {
                            // BIG ENDIAN
                            Array.Reverse(binaryResponse, 0, floatSizeInBytes);
                            // The first group is read at offset 0 with no separator, and each
                            // later group is read 4 bytes further on with the separator in front.
                            // A block of 1 to 3 bytes makes this read throw, and the catch wraps
                            // that exception.
                            streamWriter.Write(BitConverter.ToSingle(binaryResponse, j = 0));

                            for (i = 1; i < arLength; i++)
                            {
                                Array.Reverse(binaryResponse, (j += floatSizeInBytes), floatSizeInBytes);
                                streamWriter.Write(fsc + BitConverter.ToSingle(binaryResponse, j));
                            }
                        }
                        else
                        {
                            // LITTLE ENDIAN
                            streamWriter.Write(BitConverter.ToSingle(binaryResponse, j = 0));

                            for (i = 1; i < arLength; i++)
                                streamWriter.Write(fsc + BitConverter.ToSingle(binaryResponse, j += floatSizeInBytes));
                        }

                        streamWriter.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                // Restores the default timeout on any failure, including the empty-block exception
                // above, before tracing and rethrowing; the file may already exist and be partly
                // written.
                streamInterface.IOTimeout = _ioTimeoutDefault;
    
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] ReceiveQuerySaveArbitraryBlockSinglePrecisionText() failed " + e);

                throw new WCNCustomException(
                    "ReceiveQuerySaveArbitraryBlockSinglePrecisionText() failed: " + e);
            }
            // Returns the path that CheckFileName resolved, not the filePathName argument.
            return fullPathName;
        }

        /// <summary>
        /// Follows the same query-and-save flow as the binary method, but reads the reply as text
        /// and leaves splitting on asciiResultsSeparatorCharacter and the file layout to
        /// FileSaveText.
        /// </summary>
        protected string ReceiveQuerySaveResponseText(string query, char asciiResultsSeparatorCharacter = ',',
            string filePathName = "", string fileDefaultExtension = ".txt", bool fileAppendDateTimeStamp = true,
            double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0.0, bool fileDataInColumn = false,
            char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo,
                "[SCPI] ReceiveQuerySaveResponseText(): called");

            string fullPathName = CheckFileName(filePathName, fileDefaultExtension,
                fileAppendDateTimeStamp);

            try
            {
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                SendCommand(new StringBuilder(RemoveLeadingAndTrailingQuotes(query)));
                StringBuilder response = new StringBuilder();
                ReceiveQuery(response, timeoutMsec);
                // In this method the timeout is restored before the empty check, so the catch
                // restores it a second time when the response is empty.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // response cannot be null here because it was created above, so only the length
                // test can trigger this branch.
                if ((response == null) || (response.Length == 0))
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                        "[SCPI] ReceiveQuerySaveResponseText() failed: '" + query + "', response is null or empty");

                    throw new WCNCustomException(
                        "ReceiveQuerySaveResponseText() failed: '" + query + "', response is null or empty");
                }

                // FileSaveText writes the file; any exception it raises is wrapped by the catch
                // below in the same way as a query failure.
                FileSaveText(response, asciiResultsSeparatorCharacter, fullPathName, fileXaxisStartValue,
                    fileXaxisStopValue, fileDataInColumn, fileRowSeparatorCharacter);
            }
            catch (Exception e)
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
    
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] ReceiveQuerySaveResponseText() failed: '" + query + "', " + e);

                throw new WCNCustomException(
                    "ReceiveQuerySaveResponseText() failed: '" + query + "', " + e);
            }
            return fullPathName;
        }

        /// <summary>
        /// Writes the array one byte at a time through WriteByte, with no timeout change and no
        /// tracing. An empty array sends nothing, and a null array throws directly because no try
        /// wraps it.
        /// </summary>
        protected void Send(byte[] buff)
        {
            if (buff == null)
                throw new WCNCustomException("Send() failed: buff array = null");

            foreach (byte x in buff)
                WriteByte(x);
        }

        /// <summary>
        /// Checks an IEEE 488.2 definite-length arbitrary block header and then writes the block.
        /// The header is '#', then one digit n giving how many length digits follow, then n ASCII
        /// digits giving the data length; for example, "#3100" followed by 100 data bytes.
        /// </summary>
        protected void SendArbitraryBlock(byte[] byteData, long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo,
                "[SCPI] SendArbitraryBlock(): called");

            try
            {
                // Only a lower bound of 1 ms is applied here, whereas the query-and-save methods
                // also cap the timeout at 900000.
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)Math.Max(timeoutMsec, 1));
    
                // check the header of the definite length arbitrary block to write
                byte[] ab = byteData;

                // A null or empty byteData fails on this index, and the catch wraps that failure
                // in the same way as the header errors.
                if (ab[0] != '#')
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                        "[SCPI] SendArbitraryBlock() failed: header byte is NOT a '#' character");

                    throw new WCNCustomException(
                        "SendArbitraryBlock() failed: header byte is NOT a '#' character");
                }
    
                int count;
                // Byte 1 must be a digit from 1 to 9. A non-digit fails to parse and is treated as
                // 0, the indefinite-length form, which is rejected below.
                if (!int.TryParse(Encoding.ASCII.GetString(ab, 1, 1), _numberStyleInt, _formatProvider, out count))
                    count = 0;

                if (count == 0)
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                        "[SCPI] SendArbitraryBlock() failed: #0 indicates an INdefinite Length Arbitrary Block transfer");

                    throw new WCNCustomException(
                        "SendArbitraryBlock() failed: #0 indicates an INdefinite Length Arbitrary Block transfer");
                }

                // count is reused: it held the number of length digits and now holds the parsed
                // data length. If the array is shorter than 2 plus that many digits, GetString
                // throws and the catch wraps the exception.
                if (!int.TryParse(Encoding.ASCII.GetString(ab, 2, count), _numberStyleInt,
                    _formatProvider, out count))
                    count = 0;
                
                if (count == 0)
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                        "[SCPI] SendArbitraryBlock() failed: binary data array size equals ZERO");

                    throw new WCNCustomException(
                        "SendArbitraryBlock() failed: binary data array size equals ZERO");

                }

                // The caller's block is written whole, header and data bytes as given.
                streamInterface.Write(byteData);
                // The default timeout is restored after a successful write as well as in the
                // catch.
                streamInterface.IOTimeout = _ioTimeoutDefault;
            }
            catch (Exception e)
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
    
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] SendArbitraryBlock() failed " + e);

                throw new WCNCustomException(
                    "SendArbitraryBlock() failed: " + e);
            }
        }

        /// <summary>
        /// Sends a compound command either in one write or as separate writes split on the
        /// concatenation token. The StringBuilder passed in can be edited in place by the colon
        /// removal, so the caller sees the edited text afterward.
        /// </summary>
        protected void SendCommand(StringBuilder compoundCommand)
        {
            try
            {
                // The empty-command exception is thrown inside the try, so the catch traces it
                // again and wraps it in a second WCNCustomException.
                if (compoundCommand.Length == 0)
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                        "[SCPI] SendCommand() failed: empty command");

                    throw new WCNCustomException("SendCommand() failed: empty command");
                }

                // With _scpiGpibUsbTcp set, the whole compound string goes out in one write with
                // its tokens still included.
                if (_scpiGpibUsbTcp)
                {
                    streamInterface.WriteString(compoundCommand.ToString());

                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo,
                        "[SCPI] SendCommand() " + compoundCommand);
                }
                else
                {
                    // Colon stripping runs only when _scpiForm is true and
                    // _scpiLongFormLeadingColon is false; with a token of ';', ":FREQ 1;:POW 2"
                    // becomes "FREQ 1;POW 2".
                    if (_scpiForm && !_scpiLongFormLeadingColon)
                    {
                        // received a request for a short form command?

                        // check for leading colon (i.e. check for optional long form rule)
                        if (compoundCommand[0] == ':') compoundCommand.Remove(0, 1);

                        // replace all optional long form leading colon delimiters with empty strings
                        compoundCommand.Replace(_scpiConcatenationToken + ":", _scpiConcatenationToken.ToString());
                    }

                    // Each fragment is written separately and in order, so "FREQ 1;POW 2" goes out
                    // as two writes: "FREQ 1", then "POW 2".
                    string[] s = compoundCommand.ToString().Split(_scpiConcatenationToken);
                    int i, j;

                    for (i = 0, j = s.Length; i < j; i++)
                    {
                        streamInterface.WriteString(s[i]);
    
                        if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo,
                            "[SCPI] SendCommand() " + s[i]);
                    }
                }
            }
            catch (Exception e)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] SendCommand() failed '" + compoundCommand + "', " + e);

                throw new WCNCustomException(
                    "SendCommand() failed: '" + compoundCommand + "', " + e);
            }
        }

        /// <summary>
        /// Sends a string query, then reads one response and returns it. A null or empty query
        /// skips the send, so the call only reads whatever response is pending. This method strips
        /// no quotes and leaves IOTimeout unchanged; timeoutMsec goes only to ReceiveQuery.
        /// </summary>
        protected string SendReceiveQuery(string query, long timeoutMsec = 5000)
        {
            try
            {
                if (!string.IsNullOrEmpty(query))
                {
                    // The query is written here in one piece; SendCommand would write it the same
                    // way on this flag but trace it under its own name.
                    if (_scpiGpibUsbTcp)
                    {
                        streamInterface.WriteString(query);

                        if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo,
                            "[SCPI] SendReceiveQuery() " + query);
                    }
                    else
                        SendCommand(new StringBuilder(query));
                }

                // if the SCPI instruction is a setting and NOT a query, the acknowledgement (if any)
                // will be handled by the query reciept
                StringBuilder response = new StringBuilder();
                ReceiveQuery(response, timeoutMsec);

                return response.ToString();
            }
            catch (Exception e)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] SendReceiveQuery() failed: '" + query + "', " + e);

                throw new WCNCustomException(
                    "SendReceiveQuery() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// Works like the string-returning overload, but fills the caller's response builder
        /// instead of creating a new one.
        /// </summary>
        protected void SendReceiveQuery(string query, StringBuilder response, long timeoutMsec = 5000)
        {
            try
            {
                if (!string.IsNullOrEmpty(query))
                {
                    if (_scpiGpibUsbTcp)
                    {
                        streamInterface.WriteString(query);

                        if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo,
                            "[SCPI] SendReceiveQuery() " + query);
                    }
                    else
                        SendCommand(new StringBuilder(query));
                }

                // if the SCPI instruction is a setting and NOT a query, the acknowledgement (if any)
                // will be handled by the query reciept
                ReceiveQuery(response, timeoutMsec);
            }
            catch (Exception e)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] SendReceiveQuery() failed: '" + query + "', " + e);

                throw new WCNCustomException(
                    "SendReceiveQuery() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// Always sends through SendCommand, so the caller's query builder may be edited in place
        /// by colon stripping; a null query fails on ToString and the catch wraps that failure.
        /// </summary>
        protected string SendReceiveQuery(StringBuilder query, long timeoutMsec = 5000)
        {
            try
            {
                if (!string.IsNullOrEmpty(query.ToString()))
                    SendCommand(query);

                // if the SCPI instruction is a setting and NOT a query, the acknowledgement (if any)
                // will be handled by the query reciept
                StringBuilder response = new StringBuilder();
                ReceiveQuery(response, timeoutMsec);

                return response.ToString();
            }
            catch (Exception e)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] SendReceiveQuery() failed: '" + query + "', " + e);

                throw new WCNCustomException(
                    "SendReceiveQuery() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// Combines the StringBuilder send path with a response builder supplied by the caller; an
        /// empty query skips the send, leaving only the read.
        /// </summary>
        protected void SendReceiveQuery(StringBuilder query, StringBuilder response, long timeoutMsec = 5000)
        {
            try
            {
                if (!string.IsNullOrEmpty(query.ToString()))
                    SendCommand(query);

                // if the SCPI instruction is a setting and NOT a query, the acknowledgement (if any)
                // will be handled by the query reciept
                ReceiveQuery(response, timeoutMsec);
            }
            catch (Exception e)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] SendReceiveQuery() failed: '" + query + "', " + e);

                throw new WCNCustomException(
                    "SendReceiveQuery() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// Triangle smoothing of trace data in dB: the data is converted to watts, smoothed, and the
        /// result is converted back to dB.
        /// </summary>
        /// <param name="traceDataAmplitudeDb">A double-precision floating-point array containing the trace data
        /// in amplitude resolution, dB.  Array size min = aperture width.</param>
        /// <param name="numberOfSmoothingIterations">Positive integer indicating the number of smoothing
        /// operations.  (min = 1, default = 1).</param>
        /// <param name="apertureWidth">Positive integer indicating the number of points to smooth
        /// simultaneously (i.e. the baseline width) (min = 3, default = 5).  Must be an odd number.</param>
        protected void TraceDbWattTriangleSmoothing(ref double[] traceDataAmplitudeDb,
            int numberOfSmoothingIterations = 1, int apertureWidth = 5)
        {
            if ((traceDataAmplitudeDb == null) || (traceDataAmplitudeDb.Length == 0))
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] TraceDbWattTriangleSmoothing() failed: NO trace data");

                throw new WCNCustomException(
                    "TraceDbWattTriangleSmoothing() failed: NO trace data");
            }

            // The checks run in order: data present, length at least the aperture, iterations at
            // least 1, aperture odd, aperture at least 3.
            if (traceDataAmplitudeDb.Length < apertureWidth)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] TraceDbWattTriangleSmoothing() failed: trace array size (" +
                    traceDataAmplitudeDb.Length + ") < aperture width");

                throw new WCNCustomException(
                    "TraceDbWattTriangleSmoothing() failed: trace array size (" + traceDataAmplitudeDb.Length +
                    ") < aperture width)");
            }

            if (numberOfSmoothingIterations < 1)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] TraceDbWattTriangleSmoothing() failed: smoothing iterations (" +
                    numberOfSmoothingIterations + ") < 1");

                throw new WCNCustomException(
                    "TraceDbWattTriangleSmoothing() failed: smoothing iterations (" + numberOfSmoothingIterations +
                    ") < 1");
            }

            // The low-bit test rejects even widths such as 4 first. Odd widths, including 1 and
            // negative values such as -3, pass this test and then fail the check against 3.
            if ((apertureWidth & 1) != 1)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] TraceDbWattTriangleSmoothing() failed: aperture width (" + apertureWidth +
                    ") NOT an odd number");

                throw new WCNCustomException(
                    "TraceDbWattTriangleSmoothing() failed: aperture width (" + apertureWidth +
                    ") NOT an odd number");
            }

            if (apertureWidth < 3)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] TraceDbWattTriangleSmoothing() failed: aperture width (" + apertureWidth +
                    ") < 3");

                throw new WCNCustomException(
                    "TraceDbWattTriangleSmoothing() failed: aperture width (" + apertureWidth +
                    ") < 3");
            }

            // Converts each dB value to linear power as 10^(dB/10), so -30 dB becomes 0.001, 0 dB
            // becomes 1 and 10 dB becomes 10; the smoothing then averages power rather than dB.
            int i, j = traceDataAmplitudeDb.Length;
            for (i = 0; i < j; i++)
                traceDataAmplitudeDb[i] = Math.Pow(10, traceDataAmplitudeDb[i] / 10);

            // TraceTriangleSmoothing does the averaging in place, and its exceptions reach the
            // caller unwrapped because no try surrounds this call.
            TraceTriangleSmoothing(ref traceDataAmplitudeDb, numberOfSmoothingIterations, apertureWidth);

            // Converts back with 10 * log10, using the length j that was read before smoothing.
            for (i = 0; i < j; i++)
            {
                // Only an exact zero is rejected. When it occurs, the caller's array is left
                // mixed: entries before it are back in dB, while that entry and those after it are
                // still linear.
                if (traceDataAmplitudeDb[i] != 0)
                    traceDataAmplitudeDb[i] = Math.Log10(traceDataAmplitudeDb[i]) * 10;
                else
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                        "[SCPI] TraceDbWattTriangleSmoothing() failed: zero (0) watts can NOT be converted to dB");

                    throw new WCNCustomException(
                        "TraceDbWattTriangleSmoothing() failed: zero (0) watts can NOT be converted to dB");
                }
            }
        }

        /// <summary>
        /// Fills narrow dips in place. Each interior point strictly lower than both neighbours is
        /// replaced by their average and the other interior points are kept, while each end point
        /// becomes the larger of itself and its neighbour. No point ever decreases, and each
        /// iteration works on the values the previous one left.
        /// </summary>
        protected void TraceLowerEnvelope3PointSmoothing(ref double[] traceDataAmplitude,
            int numberOfSmoothingIterations = 1)
        {
            if ((traceDataAmplitude == null) || (traceDataAmplitude.Length == 0))
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] TraceLowerEnvelope3PointSmoothing() failed: NO trace data");

                throw new WCNCustomException(
                    "TraceLowerEnvelope3PointSmoothing() failed: NO trace data");
            }

            if (traceDataAmplitude.Length < 3)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] TraceLowerEnvelope3PointSmoothing() failed: trace array size (" +
                    traceDataAmplitude.Length + ") < 3 points");

                throw new WCNCustomException(
                    "TraceLowerEnvelope3PointSmoothing() failed: trace array size (" + traceDataAmplitude.Length +
                    ") < 3 points");
            }

            if (numberOfSmoothingIterations < 1)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                    "[SCPI] TraceLowerEnvelope3PointSmoothing() failed: smoothing iterations (" +
                    numberOfSmoothingIterations + ") < 1");

                throw new WCNCustomException(
                    "TraceLowerEnvelope3PointSmoothing() failed: smoothing iterations (" + numberOfSmoothingIterations +
                    ") < 1");
            }

            // l is initialised here, but each pass of the loop below resets it to 2.
            int i, j, k, l = traceDataAmplitude.Length;
            double x, y;

            for (i = 0; i < numberOfSmoothingIterations; i++)
            {
                // x holds the new value for position j and is written one step late, so the window
                // j, k, l always reads values not yet changed in this pass.
                x = Math.Max(traceDataAmplitude[0], traceDataAmplitude[1]);

                for (j = 0, k = 1, l = 2; l < traceDataAmplitude.Length; l++)
                {
                    // Worked example on [5, 1, 5, 4]: x starts at 5. At k = 1 the 1 is below both
                    // 5s, so y = 5. At k = 2 the 5 is not a dip, so y = 5. The tail then sets a[3]
                    // to max(5, 4) = 5, giving [5, 5, 5, 5].
                    y = (traceDataAmplitude[j] > traceDataAmplitude[k]) &&
                        (traceDataAmplitude[l] > traceDataAmplitude[k]) ?
                        (traceDataAmplitude[j] + traceDataAmplitude[l]) * 0.5 :
                        traceDataAmplitude[k];

                    traceDataAmplitude[j++] = x;
                    x = y;
                    k++;
                }

                // After the loop, j is Length - 2 and k is Length - 1. The last point is computed
                // before a[j] is overwritten, so the max uses the unchanged a[Length - 2].
                traceDataAmplitude[k] = Math.Max(traceDataAmplitude[j], traceDataAmplitude[k]);
                traceDataAmplitude[j] = x;
            }
        }

        #endregion
    }
}
