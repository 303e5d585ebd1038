/*
 * Sends a SCPI query to the instrument, reads back its binary arbitrary-block response and writes
 * the decoded values to a delimited text file, with one method per element type: unsigned bytes,
 * signed bytes, 16-, 32- and 64-bit integers, and doubles. Every method follows the same path:
 * resolve the output file name, clamp the timeout and apply it to the shared stream interface,
 * send the query, receive the block, restore the default timeout, then decode and write. The byte
 * and 16-bit methods strip trailing line-end bytes before decoding, while the multi-byte methods
 * reverse each element in place when the block is not little-endian. Values are written either one
 * per line or as a single row, optionally paired with a linearly spaced X axis. Any failure after
 * the file name is resolved puts the default timeout back and is rethrown as a WCNCustomException.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;

using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// For the purpose of sharing code, derive a piece of instrument driver class from StreamInstrument class.
    /// </summary>
    public partial class WCNTester_CommonSCPICommon : StreamInstrument
    {
        #region Query Saving Binary methods for WCN-Tester
        //The following methods are used for saving ArbitraryBlock APIs to text files (csv)
        protected string ReceiveQuerySaveArbitraryBlockCharacterText(string query, ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Windows_LittleEndian, string filePathName = "", string fileDefaultExtension = ".txt", bool fileAppendDateTimeStamp = true, double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0.0, bool fileDataInColumn = false, char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            // Writes each response byte as an unsigned number from 0 to 255 and returns the name
            // of the file written. Each element is a single byte, so no bytes are reordered
            // whatever byte order is passed.
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuerySaveArbitraryBlockCharacterText(): called");

            // Resolved before the try block, so an exception from CheckFileName reaches the caller
            // unwrapped and leaves the stream timeout untouched.
            string checkedFileName = CheckFileName(filePathName, fileDefaultExtension, fileAppendDateTimeStamp);
            try
            {
                // Clamps the timeout to the range 1 ms to 900,000 ms (15 minutes) so the int cast
                // below cannot overflow; e.g. 0 becomes 1 and 1,200,000 becomes 900,000.
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1000 / 1000), 15 * 60 * 1000);
                // The shared stream timeout is changed for this transfer only; both the normal
                // path and the catch block set it back to _ioTimeoutDefault.
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                // Quotes wrapping the query are removed before it is sent, and the reply read next
                // is taken as the answer to this command.
                StringBuilder commandString = new StringBuilder(RemoveLeadingAndTrailingQuotes(query));
                SendCommand(commandString);

                byte[] binaryResponse;
                // The block is read with the same clamped timeout that was just applied to the
                // stream.
                ReceiveQueryArbitraryBlock(out binaryResponse, timeoutMsec);   // could throw exception

                // The throw is inside the try, so the catch below logs this case a second time and
                // wraps it in another WCNCustomException.
                if ((binaryResponse == null) || (binaryResponse.Length == 0))
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlockCharacterText() failed: binaryResponse is null or empty");
                    throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockCharacterText() failed: binaryResponse is null or empty"));
                }
                // Restored as soon as the data is in hand, so later instrument I/O is not left
                // with the per-query timeout.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // There might be settings of Trim End. Don't assume there must be one in the end.                
                string fileRowSeparatorString = Char.ToString(fileRowSeparatorCharacter);

                // Explicitly looking for charaters added by Trim End "\n" and "\r\n".
                // Other Trim Ends (also for Leading Header and Footer) will not be automatically handled.
                int indexUpperBound = binaryResponse.Length;    //at least one byte
                // Worked cases by trailing bytes: '\n' drops 1; '\r','\n' drops 2; 'A','\\','\n'
                // drops 2; '\\','\r','\\','\n' drops 4. A lone '\\','\r','\n' drops only 2 and
                // keeps its backslash, because the backslash before the CR is removed only when
                // one was also found before the LF.
                if (binaryResponse[indexUpperBound - 1] == '\n')
                {
                    indexUpperBound--;
                    // Records whether a backslash sat directly before the LF; only then is a
                    // second backslash before the CR treated as part of the ending.
                    bool trailingBackslash = false;
                    if (binaryResponse[indexUpperBound - 1] == '\\')
                    {
                        indexUpperBound--;
                        trailingBackslash = true;
                    }
                    // A CR before the LF, or before the escaped LF, is dropped whether or not a
                    // backslash was found.
                    if (binaryResponse[indexUpperBound - 1] == '\r')
                    {
                        indexUpperBound--;
                    }
                    if (trailingBackslash && (binaryResponse[indexUpperBound - 1] == '\\'))
                    {
                        indexUpperBound--;
                    }
                }
                
                // A StreamWriter built from a path alone creates the file or overwrites an
                // existing one; the using block closes it even when a write throws, and the catch
                // then wraps that error.
                using (StreamWriter writer = new StreamWriter(checkedFileName))
                {
                    // Column layout writes one element per line; row layout writes all elements on
                    // one line, optionally preceded by an X-axis line.
                    if (fileDataInColumn)
                    {
                        // Start and stop both equal to 0.0 means no X axis; any other pair adds
                        // one, including a pair where stop is below start.
                        if (fileXaxisStartValue == 0.0 && fileXaxisStopValue == 0.0)
                        {
                            // responseIndex trails i by one and is pre-incremented, so element i
                            // reads byte i of the trimmed range.
                            int i = 0, responseIndex = -1;
                            for (; i < indexUpperBound; i++)
                                writer.WriteLine((int)binaryResponse[++responseIndex]);
                        }
                        else
                        {
                            // The X value for element i is start + (stop - start) / (count - 1) *
                            // i, so the first line gets start and the last gets stop; e.g. start
                            // 0, stop 100 and 5 elements give 0, 25, 50, 75, 100.
                            int indexSubOne = indexUpperBound - 1;
                            int i = 0, responseIndex = -1;
                            // Each line is the X value, the separator, then the byte as a number;
                            // e.g. with ',' a line reads "25,17".
                            for (; i < indexUpperBound; i++)
                                writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + (int)binaryResponse[++responseIndex]);
                        }

                    }
                    else
                    {
                        // indexSubOne is the number of intervals between the first and last X
                        // value.
                        int indexSubOne = indexUpperBound - 1;
                        // The X row is written only when an axis was requested, giving a two-line
                        // file; otherwise the file holds just the data row.
                        if (fileXaxisStartValue != 0.0 || fileXaxisStopValue != 0.0)
                        {
                            // The first value is written without a separator and each later one is
                            // prefixed by it, so the row never ends with a separator.
                            writer.Write(fileXaxisStartValue);
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + ((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue));
                            writer.WriteLine();
                        }

                        int responseIndex = -1;
                        // The data row uses the same first-without, rest-with-separator pattern as
                        // the X row, so each value lines up under its X value.
                        writer.Write((int)binaryResponse[++responseIndex]);
                        for (int i = 1; i < indexUpperBound; i++)
                            writer.Write(fileRowSeparatorString + (int)binaryResponse[++responseIndex]);
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                // Runs on every failure path, including failures during file writing after the
                // timeout was already restored.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] " + "ReceiveQuerySaveArbitraryBlockCharacterText() failed " + e.ToString());
                // The caught exception is passed on as e.ToString() text, so the new message
                // carries the original type, message and stack trace.
                throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockCharacterText() failed: " + e.ToString()));
            }
            // Returns the name produced by CheckFileName, which tells the caller which file was
            // written.
            return checkedFileName;
        }
        protected string ReceiveQuerySaveArbitraryBlockDoublePrecisionText(string query, ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Windows_LittleEndian, string filePathName = "", string fileDefaultExtension = ".txt", bool fileAppendDateTimeStamp = true, double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0.0, bool fileDataInColumn = false, char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuerySaveArbitraryBlockDoublePrecisionText(): called");

            // Any exception from CheckFileName propagates unwrapped, because this call sits
            // outside the try.
            string checkedFileName = CheckFileName(filePathName, fileDefaultExtension, fileAppendDateTimeStamp);
            try
            {
                // Same clamp as the other methods: 1 ms minimum and 15 minutes maximum before the
                // int conversion.
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1000 / 1000), 15 * 60 * 1000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                StringBuilder commandString = new StringBuilder(RemoveLeadingAndTrailingQuotes(query));
                SendCommand(commandString);

                byte[] binaryResponse;
                ReceiveQueryArbitraryBlock(out binaryResponse, timeoutMsec);   // could throw exception
                // An empty or null block is thrown here and then wrapped again by the catch below.
                if ((binaryResponse == null) || (binaryResponse.Length == 0))
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlockDoublePrecisionText() failed: binaryResponse is null or empty");
                    throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockDoublePrecisionText() failed: binaryResponse is null or empty"));
                }
                // The default timeout is restored before decoding, so only the send and receive
                // use the per-query value.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // Network_BigEndian selects the branch that reverses each element's bytes before
                // BitConverter reads them (least significant first). The other order is read as stored.
                bool isLittleEndian = (arbitraryBlockByteOrder == ArbitraryBlockByteOrder.Windows_LittleEndian);

                string fileRowSeparatorString = Char.ToString(fileRowSeparatorCharacter);

                int typeSize = sizeof(double);
                // Bytes past the last whole 8-byte element, such as a terminator, are never read.
                int indexUpperBound = binaryResponse.Length / typeSize;

                using (StreamWriter writer = new StreamWriter(checkedFileName))
                {
                    // Column layout writes one value per line; row layout writes one line of
                    // values, with an optional X row above it.
                    if (fileDataInColumn)
                    {
                        if (fileXaxisStartValue == 0.0 && fileXaxisStopValue == 0.0)
                        {
                            // Big-endian elements are reversed in place in binaryResponse just
                            // before each read, so after the loop the buffer holds little-endian
                            // bytes and must not be reversed again.
                            if (!isLittleEndian)
                            {
                                // responseIndex starts at -8. Reverse works on the element at
                                // responseIndex + 8, and the += inside the read then moves
                                // responseIndex onto that same element, so both steps touch the
                                // same 8 bytes.
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                {
                                    Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                    writer.WriteLine(BitConverter.ToDouble(binaryResponse, responseIndex += typeSize));
                                }
                            }
                            else
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                    writer.WriteLine(BitConverter.ToDouble(binaryResponse, responseIndex += typeSize));
                            }
                        }
                        else
                        {
                            // The count minus one is the number of X intervals, so the last line's
                            // X value equals fileXaxisStopValue.
                            int indexSubOne = indexUpperBound - 1;
                            if (!isLittleEndian)
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                {
                                    Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                    // Each line is the X value, the separator, then the decoded
                                    // double.
                                    writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + BitConverter.ToDouble(binaryResponse, responseIndex += typeSize));
                                }
                            }
                            else
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                    writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + BitConverter.ToDouble(binaryResponse, responseIndex += typeSize));
                            }
                        }

                    }
                    else
                    {
                        // The row form needs the same interval count for its optional X row.
                        int indexSubOne = indexUpperBound - 1;
                        // The X row is written only when start or stop is nonzero.
                        if (fileXaxisStartValue != 0.0 || fileXaxisStopValue != 0.0)
                        {
                            writer.Write(fileXaxisStartValue);
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + ((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue));
                            writer.WriteLine();
                        }

                        // The first element is reversed at offset 0 outside the loop because it is
                        // written without a leading separator; the loop reverses each later
                        // element just before reading it.
                        if (!isLittleEndian)
                        {
                            int responseIndex = -typeSize;
                            Array.Reverse(binaryResponse, 0, typeSize);
                            writer.Write(BitConverter.ToDouble(binaryResponse, responseIndex += typeSize));
                            for (int i = 1; i < indexUpperBound; i++)
                            {
                                Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                writer.Write(fileRowSeparatorString + BitConverter.ToDouble(binaryResponse, responseIndex += typeSize));
                            }
                        }
                        else
                        {
                            int responseIndex = -typeSize;
                            // Little-endian data is read as stored, 8 bytes per value, with the
                            // separator placed before every value except the first.
                            writer.Write(BitConverter.ToDouble(binaryResponse, responseIndex += typeSize));
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + BitConverter.ToDouble(binaryResponse, responseIndex += typeSize));
                        }
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                // Restores the shared timeout on any failure, whether it happened during the
                // transfer or the file writing.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] " + "ReceiveQuerySaveArbitraryBlockDoublePrecisionText() failed " + e.ToString());
                // Wraps the failure with its full text in a WCNCustomException named after this
                // method.
                throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockDoublePrecisionText() failed: " + e.ToString()));
            }
            return checkedFileName;
        }
        /// <summary>
        /// Works like the unsigned byte method, including the same trailing line-end trimming,
        /// except that each byte is read as signed before being written, so byte 200 is written as
        /// -56 and 127 stays 127.
        /// </summary>
        protected string ReceiveQuerySaveArbitraryBlockInt8Text(string query, ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Windows_LittleEndian, string filePathName = "", string fileDefaultExtension = ".txt", bool fileAppendDateTimeStamp = true, double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0.0, bool fileDataInColumn = false, char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuerySaveArbitraryBlockInt8Text(): called");

            // The file name is resolved outside the try, so CheckFileName errors are not wrapped.
            string checkedFileName = CheckFileName(filePathName, fileDefaultExtension, fileAppendDateTimeStamp);
            try
            {
                // Clamps the timeout to 1 ms through 900,000 ms before it is converted to int
                // milliseconds.
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1000 / 1000), 15 * 60 * 1000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                StringBuilder commandString = new StringBuilder(RemoveLeadingAndTrailingQuotes(query));
                SendCommand(commandString);

                byte[] binaryResponse;
                ReceiveQueryArbitraryBlock(out binaryResponse, timeoutMsec);   // could throw exception

                // A null or empty block throws here, and the catch below wraps it again.
                if ((binaryResponse == null) || (binaryResponse.Length == 0))
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlockInt8Text() failed: binaryResponse is null or empty");
                    throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockInt8Text() failed: binaryResponse is null or empty"));
                }
                // Puts the default timeout back once the block has been received.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // There might be settings of Trim End. Don't assume there must be one in the end.                
                string fileRowSeparatorString = Char.ToString(fileRowSeparatorCharacter);

                // Explicitly looking for charaters added by Trim End "\n" and "\r\n".
                // Other Trim Ends (also for Leading Header and Footer) will not be automatically handled.
                int indexUpperBound = binaryResponse.Length;    //at least one byte
                // Drops '\n', an optional backslash before it, an optional CR, and a second
                // backslash only when the first was seen; e.g. '\\','\r','\\','\n' removes 4 bytes
                // and '\r','\n' removes 2.
                if (binaryResponse[indexUpperBound - 1] == '\n')
                {
                    indexUpperBound--;
                    bool trailingBackslash = false;
                    if (binaryResponse[indexUpperBound - 1] == '\\')
                    {
                        indexUpperBound--;
                        trailingBackslash = true;
                    }
                    if (binaryResponse[indexUpperBound - 1] == '\r')
                    {
                        indexUpperBound--;
                    }
                    if (trailingBackslash && (binaryResponse[indexUpperBound - 1] == '\\'))
                    {
                        indexUpperBound--;
                    }
                }
                
                // Opening the file creates it or overwrites an existing one.
                using (StreamWriter writer = new StreamWriter(checkedFileName))
                {
                    if (fileDataInColumn)
                    {
                        if (fileXaxisStartValue == 0.0 && fileXaxisStopValue == 0.0)
                        {
                            // (sbyte) reinterprets the byte in two's complement before widening,
                            // giving values from -128 to 127.
                            int i = 0, responseIndex = -1;
                            for (; i < indexUpperBound; i++)
                                writer.WriteLine((int)(sbyte)binaryResponse[++responseIndex]);
                        }
                        else
                        {
                            // The X value for element i runs linearly from start at i = 0 to stop
                            // at the last element.
                            int indexSubOne = indexUpperBound - 1;
                            int i = 0, responseIndex = -1;
                            for (; i < indexUpperBound; i++)
                                writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + (int)(sbyte)binaryResponse[++responseIndex]);
                        }

                    }
                    else
                    {
                        // The row form writes an optional X row, then one row of signed values.
                        int indexSubOne = indexUpperBound - 1;
                        if (fileXaxisStartValue != 0.0 || fileXaxisStopValue != 0.0)
                        {
                            writer.Write(fileXaxisStartValue);
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + ((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue));
                            writer.WriteLine();
                        }

                        int responseIndex = -1;
                        // The first value is written without a separator; each later value is
                        // prefixed by one.
                        writer.Write((int)(sbyte)binaryResponse[++responseIndex]);
                        for (int i = 1; i < indexUpperBound; i++)
                            writer.Write(fileRowSeparatorString + (int)(sbyte)binaryResponse[++responseIndex]);
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                // Restores the default timeout before logging and rethrowing.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] " + "ReceiveQuerySaveArbitraryBlockInt8Text() failed " + e.ToString());
                throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockInt8Text() failed: " + e.ToString()));
            }
            return checkedFileName;
        }
        /// <summary>
        /// Decodes the block as signed 16-bit integers in the given byte order, after dropping one
        /// or two trailing elements that hold line-end bytes.
        /// </summary>
        protected string ReceiveQuerySaveArbitraryBlockInt16Text(string query, ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Windows_LittleEndian, string filePathName = "", string fileDefaultExtension = ".txt", bool fileAppendDateTimeStamp = true, double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0.0, bool fileDataInColumn = false, char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuerySaveArbitraryBlockInt16Text(): called");

            // Resolved outside the try, so errors from CheckFileName are not wrapped.
            string checkedFileName = CheckFileName(filePathName, fileDefaultExtension, fileAppendDateTimeStamp);
            try
            {
                // The timeout is clamped to 1 ms through 15 minutes before being applied to the
                // shared stream.
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1000 / 1000), 15 * 60 * 1000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                StringBuilder commandString = new StringBuilder(RemoveLeadingAndTrailingQuotes(query));
                SendCommand(commandString);

                byte[] binaryResponse;
                ReceiveQueryArbitraryBlock(out binaryResponse, timeoutMsec);   // could throw exception

                // A null or empty block throws here and is wrapped again by the catch.
                if ((binaryResponse == null) || (binaryResponse.Length == 0))
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlockInt16Text() failed: binaryResponse is null or empty");
                    throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockInt16Text() failed: binaryResponse is null or empty"));
                }
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // Only Windows_LittleEndian reads elements as stored; any other value reverses
                // each 2-byte element in place before BitConverter.ToInt16 reads it.
                bool isLittleEndian = (arbitraryBlockByteOrder == ArbitraryBlockByteOrder.Windows_LittleEndian);

                // There might be settings of Trim End. Don't assume there must be one in the end.                
                string fileRowSeparatorString = Char.ToString(fileRowSeparatorCharacter);

                // Explicitly looking for charaters added by Trim End "\n" and "\r\n".
                // Other Trim Ends (also for Leading Header and Footer) will not be automatically handled.
                int typeSize = sizeof(short);
                // Integer division drops an odd trailing byte, so 8 data bytes plus a lone LF give
                // 9 / 2 = 4 elements, and that LF never reaches the checks below.
                int indexUpperBound = binaryResponse.Length / typeSize;
                // A CR LF filling the last whole element removes that element; e.g. 8 data bytes
                // plus CR LF give 10 / 2 = 5 elements, trimmed to 4.
                if ((binaryResponse[indexUpperBound * typeSize - 2] == '\r') && (binaryResponse[indexUpperBound * typeSize - 1] == '\n'))
                {
                    indexUpperBound--;
                }
                // Next, the four bytes ending the remaining range are checked for backslash, CR,
                // backslash, LF, and a match removes those two elements; e.g. 8 data bytes plus
                // that ending give 12 / 2 = 6 elements, trimmed to 4. This check runs on the range
                // left after the CR LF check, so both can apply.
                if ((binaryResponse[indexUpperBound * typeSize - 4] == '\\') && (binaryResponse[indexUpperBound * typeSize - 3] == '\r') &&
                    (binaryResponse[indexUpperBound * typeSize - 2] == '\\') && (binaryResponse[indexUpperBound * typeSize - 1] == '\n'))
                {
                    indexUpperBound -= 2;
                }

                // Creates or overwrites the output file; the using block closes it on both success
                // and failure.
                using (StreamWriter writer = new StreamWriter(checkedFileName))
                {
                    if (fileDataInColumn)
                    {
                        if (fileXaxisStartValue == 0.0 && fileXaxisStopValue == 0.0)
                        {
                            // Each big-endian element is reversed in place right before it is
                            // read, so every element is reversed exactly once.
                            if (!isLittleEndian)
                            {
                                // responseIndex starts one element before the buffer; Reverse
                                // targets responseIndex + 2, and the += in the read then lands on
                                // that same offset.
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                {
                                    Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                    writer.WriteLine((int)BitConverter.ToInt16(binaryResponse, responseIndex += typeSize));
                                }
                            }
                            else
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                    writer.WriteLine((int)BitConverter.ToInt16(binaryResponse, responseIndex += typeSize));
                            }
                        }
                        else
                        {
                            // The interval count makes the last X value equal fileXaxisStopValue.
                            int indexSubOne = indexUpperBound - 1;
                            if (!isLittleEndian)
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                {
                                    Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                    writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + BitConverter.ToInt16(binaryResponse, responseIndex += typeSize));
                                }
                            }
                            else
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                    writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + BitConverter.ToInt16(binaryResponse, responseIndex += typeSize));
                            }
                        }

                    }
                    else
                    {
                        // The row form may write an X row first, then a single data row.
                        int indexSubOne = indexUpperBound - 1;
                        if (fileXaxisStartValue != 0.0 || fileXaxisStopValue != 0.0)
                        {
                            writer.Write(fileXaxisStartValue);
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + ((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue));
                            writer.WriteLine();
                        }

                        if (!isLittleEndian)
                        {
                            int responseIndex = -typeSize;
                            // The first element is reversed at offset 0 outside the loop, since it
                            // is the one written without a leading separator.
                            Array.Reverse(binaryResponse, 0, typeSize);
                            writer.Write((int)BitConverter.ToInt16(binaryResponse, responseIndex += typeSize));
                            for (int i = 1; i < indexUpperBound; i++)
                            {
                                Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                writer.Write(fileRowSeparatorString + BitConverter.ToInt16(binaryResponse, responseIndex += typeSize));
                            }
                        }
                        else
                        {
                            int responseIndex = -typeSize;
                            // Little-endian elements are read as stored, 2 bytes apart.
                            writer.Write((int)BitConverter.ToInt16(binaryResponse, responseIndex += typeSize));
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + BitConverter.ToInt16(binaryResponse, responseIndex += typeSize));
                        }
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                // Restores the default timeout on any failure before wrapping the error.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] " + "ReceiveQuerySaveArbitraryBlockInt16Text() failed " + e.ToString());
                throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockInt16Text() failed: " + e.ToString()));
            }
            return checkedFileName;
        }
        /// <summary>
        /// Decodes the block as signed 32-bit integers in the given byte order. Like the double
        /// method, it searches for no line-end bytes and relies on integer division by 4 to drop a
        /// trailing partial element, so 40 data bytes plus CR LF give 42 / 4 = 10 values.
        /// </summary>
        protected string ReceiveQuerySaveArbitraryBlockInt32Text(string query, ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Windows_LittleEndian, string filePathName = "", string fileDefaultExtension = ".txt", bool fileAppendDateTimeStamp = true, double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0.0, bool fileDataInColumn = false, char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuerySaveArbitraryBlockInt32Text(): called");

            // File name errors from CheckFileName escape unwrapped because this call is outside
            // the try.
            string checkedFileName = CheckFileName(filePathName, fileDefaultExtension, fileAppendDateTimeStamp);
            try
            {
                // The timeout is clamped to 1 ms through 900,000 ms so the int conversion below
                // stays in range.
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1000 / 1000), 15 * 60 * 1000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                StringBuilder commandString = new StringBuilder(RemoveLeadingAndTrailingQuotes(query));
                SendCommand(commandString);

                byte[] binaryResponse;
                ReceiveQueryArbitraryBlock(out binaryResponse, timeoutMsec);   // could throw exception
                // An empty or null block throws here, and the catch logs and wraps it a second
                // time.
                if ((binaryResponse == null) || (binaryResponse.Length == 0))
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlockInt32Text() failed: binaryResponse is null or empty");
                    throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockInt32Text() failed: binaryResponse is null or empty"));
                }
                // The per-query timeout applies only to the send and receive; the default is
                // restored before decoding.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // Any byte order other than Windows_LittleEndian takes the in-place reversal
                // branches below.
                bool isLittleEndian = (arbitraryBlockByteOrder == ArbitraryBlockByteOrder.Windows_LittleEndian);

                string fileRowSeparatorString = Char.ToString(fileRowSeparatorCharacter);

                int typeSize = sizeof(int);
                // Trailing bytes that do not fill a whole 4-byte element are ignored.
                int indexUpperBound = binaryResponse.Length / typeSize;

                using (StreamWriter writer = new StreamWriter(checkedFileName))
                {
                    if (fileDataInColumn)
                    {
                        if (fileXaxisStartValue == 0.0 && fileXaxisStopValue == 0.0)
                        {
                            // Reversal happens in the buffer itself, one element just before its
                            // read, so no element is reversed twice.
                            if (!isLittleEndian)
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                {
                                    Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                    writer.WriteLine(BitConverter.ToInt32(binaryResponse, responseIndex += typeSize));
                                }
                            }
                            else
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                    writer.WriteLine(BitConverter.ToInt32(binaryResponse, responseIndex += typeSize));
                            }
                        }
                        else
                        {
                            // Each line's X value is start + (stop - start) / (count - 1) * i;
                            // e.g. start 10, stop 20 and 3 values give 10, 15, 20.
                            int indexSubOne = indexUpperBound - 1;
                            if (!isLittleEndian)
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                {
                                    Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                    writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + BitConverter.ToInt32(binaryResponse, responseIndex += typeSize));
                                }
                            }
                            else
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                    writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + BitConverter.ToInt32(binaryResponse, responseIndex += typeSize));
                            }
                        }

                    }
                    else
                    {
                        // The row form writes an optional X row, then one data row.
                        int indexSubOne = indexUpperBound - 1;
                        if (fileXaxisStartValue != 0.0 || fileXaxisStopValue != 0.0)
                        {
                            writer.Write(fileXaxisStartValue);
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + ((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue));
                            writer.WriteLine();
                        }

                        if (!isLittleEndian)
                        {
                            int responseIndex = -typeSize;
                            // Element 0 is reversed outside the loop because it is written without
                            // a separator; each later element is reversed inside the loop just
                            // before it is read.
                            Array.Reverse(binaryResponse, 0, typeSize);
                            writer.Write(BitConverter.ToInt32(binaryResponse, responseIndex += typeSize));
                            for (int i = 1; i < indexUpperBound; i++)
                            {
                                Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                writer.Write(fileRowSeparatorString + BitConverter.ToInt32(binaryResponse, responseIndex += typeSize));
                            }
                        }
                        else
                        {
                            int responseIndex = -typeSize;
                            writer.Write(BitConverter.ToInt32(binaryResponse, responseIndex += typeSize));
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + BitConverter.ToInt32(binaryResponse, responseIndex += typeSize));
                        }
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                // The shared timeout is restored before the error is logged and wrapped.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] " + "ReceiveQuerySaveArbitraryBlockInt32Text() failed " + e.ToString());
                throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockInt32Text() failed: " + e.ToString()));
            }
            return checkedFileName;
        }
        /// <summary>
        /// Decodes the block as signed 64-bit integers in the given byte order, using the same
        /// steps as the 32-bit method with 8-byte elements; e.g. 24 data bytes plus LF give 25 / 8
        /// = 3 values, and the LF is ignored.
        /// </summary>
        protected string ReceiveQuerySaveArbitraryBlockInt64Text(string query, ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Windows_LittleEndian, string filePathName = "", string fileDefaultExtension = ".txt", bool fileAppendDateTimeStamp = true, double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0.0, bool fileDataInColumn = false, char fileRowSeparatorCharacter = ',', long timeoutMsec = 5000)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuerySaveArbitraryBlockInt64Text(): called");

            // Resolved outside the try, so a failure here is not wrapped in WCNCustomException.
            string checkedFileName = CheckFileName(filePathName, fileDefaultExtension, fileAppendDateTimeStamp);
            try
            {
                // The timeout is clamped to 1 ms through 15 minutes before being set on the
                // stream.
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1000 / 1000), 15 * 60 * 1000);
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                StringBuilder commandString = new StringBuilder(RemoveLeadingAndTrailingQuotes(query));
                SendCommand(commandString);

                byte[] binaryResponse;
                ReceiveQueryArbitraryBlock(out binaryResponse, timeoutMsec);   // could throw exception
                // A null or empty block throws here and is wrapped again by the catch.
                if ((binaryResponse == null) || (binaryResponse.Length == 0))
                {
                    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlockInt64Text() failed: binaryResponse is null or empty");
                    throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockInt64Text() failed: binaryResponse is null or empty"));
                }
                streamInterface.IOTimeout = _ioTimeoutDefault;

                // Only Windows_LittleEndian is read as stored; every other value reverses each
                // 8-byte element before it is read.
                bool isLittleEndian = (arbitraryBlockByteOrder == ArbitraryBlockByteOrder.Windows_LittleEndian);

                string fileRowSeparatorString = Char.ToString(fileRowSeparatorCharacter);

                int typeSize = sizeof(long);
                // Bytes beyond the last whole 8-byte element are never read.
                int indexUpperBound = binaryResponse.Length / typeSize;

                using (StreamWriter writer = new StreamWriter(checkedFileName))
                {
                    if (fileDataInColumn)
                    {
                        if (fileXaxisStartValue == 0.0 && fileXaxisStopValue == 0.0)
                        {
                            // Each big-endian element is reversed in place right before
                            // BitConverter.ToInt64 reads it.
                            if (!isLittleEndian)
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                {
                                    Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                    writer.WriteLine(BitConverter.ToInt64(binaryResponse, responseIndex += typeSize));
                                }
                            }
                            else
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                    writer.WriteLine(BitConverter.ToInt64(binaryResponse, responseIndex += typeSize));
                            }
                        }
                        else
                        {
                            // With an X axis, the first line gets fileXaxisStartValue and the last
                            // gets fileXaxisStopValue, with equal steps between.
                            int indexSubOne = indexUpperBound - 1;
                            if (!isLittleEndian)
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                {
                                    Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                    writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + BitConverter.ToInt64(binaryResponse, responseIndex += typeSize));
                                }
                            }
                            else
                            {
                                int i = 0, responseIndex = -typeSize;
                                for (; i < indexUpperBound; i++)
                                    writer.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue) + fileRowSeparatorString + BitConverter.ToInt64(binaryResponse, responseIndex += typeSize));
                            }
                        }

                    }
                    else
                    {
                        // The row form may write an X row first, then one line holding every
                        // value.
                        int indexSubOne = indexUpperBound - 1;
                        if (fileXaxisStartValue != 0.0 || fileXaxisStopValue != 0.0)
                        {
                            writer.Write(fileXaxisStartValue);
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + ((fileXaxisStopValue - fileXaxisStartValue) / indexSubOne * i + fileXaxisStartValue));
                            writer.WriteLine();
                        }

                        if (!isLittleEndian)
                        {
                            int responseIndex = -typeSize;
                            // The first element is reversed at offset 0 separately because it is
                            // written without a leading separator.
                            Array.Reverse(binaryResponse, 0, typeSize);
                            writer.Write(BitConverter.ToInt64(binaryResponse, responseIndex += typeSize));
                            for (int i = 1; i < indexUpperBound; i++)
                            {
                                Array.Reverse(binaryResponse, responseIndex + typeSize, typeSize);
                                writer.Write(fileRowSeparatorString + BitConverter.ToInt64(binaryResponse, responseIndex += typeSize));
                            }
                        }
                        else
                        {
                            int responseIndex = -typeSize;
                            writer.Write(BitConverter.ToInt64(binaryResponse, responseIndex += typeSize));
                            for (int i = 1; i < indexUpperBound; i++)
                                writer.Write(fileRowSeparatorString + BitConverter.ToInt64(binaryResponse, responseIndex += typeSize));
                        }
                        // Ends the data row; the file then holds one or two lines in row layout.
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                // Restores the default timeout on any failure, then logs and rethrows it wrapped
                // in WCNCustomException.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] " + "ReceiveQuerySaveArbitraryBlockInt64Text() failed " + e.ToString());
                throw (new WCNCustomException("ReceiveQuerySaveArbitraryBlockInt64Text() failed: " + e.ToString()));
            }
            return checkedFileName;
        }
		#endregion

    }
}
