/*
 * Moves data between the instrument stream and files. It reads IEEE 488.2 definite-length
 * arbitrary blocks, which consist of a '#', one digit giving how many length digits follow, those
 * digits giving the byte count, and then the bytes. It also reads terminated text responses and
 * writes numeric or text results to delimited text files. The block readers share one
 * header-parsing sequence; each sets streamInterface.IOTimeout to the caller's timeout and puts
 * back _ioTimeoutDefault afterwards. Failures caught in a method's try block are traced when
 * _scpiTraceEnabled is set and rethrown as a WCNCustomException carrying the inner exception text.
 */
namespace RALNOZA.TILib.WCNTester
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;

    #region Source Code Header
    /// <PRE>
    ///
    /// File path: "Instrument/WCNTester_CommonSCPICommon.cs"
    ///
    /// class WCNTester_CommonSCPICommon
    ///
    /// Common Functions that provide generic SCPI communication between the
    /// instrument and the library. They also provide higher level interfaces to
    /// all of the instrument methods including device reset, self test, error
    /// checking, etc.
    ///
    /// Common functions that may be shared in other Instrument-derived classes
    /// could be placed here first.
    ///
    /// </PRE>
    #endregion

    /// <summary>
    /// Custom instrument driver class that contains SCPI functions and protocol
    /// used in this application.
    /// </summary>
    /// <remarks>
    /// Derived from StreamInstrument
    /// </remarks>
    public partial class WCNTester_CommonSCPICommon : RALNOZA.TILib.Instrument.StreamInstrument
    {
        #region Protected block

        /// <summary>
        /// Saves an arbitrary block of binary data bytes to a text file, converting
        /// the bytes to single or double values.
        /// </summary>
        /// <param name="resultType">Result type DataResultsType.singlePrecision_32bit or DataResultsType.doublePrecision_64bit</param>
        /// <param name="byteOrder">byte order</param>
        /// <param name="binaryByteData">binary data byte array</param>
        /// <param name="filePathName">File path name to save with auto .txt</param>
        /// <param name="fileAppendDateTimeStamp">Flag to append the system
        /// date/time before the file extension</param>
        /// <param name="fileDataInColumn">Flag to save file data in one column
        /// (true) or inline in one row (false)</param>
        /// <param name="fileRowSeparatorCharacter">row separator character (default ',')</param>
        /// <returns>save file name string with path</returns>
        protected string SaveArbitraryBlockData(DataResultsType resultType,
                                                ArbitraryBlockByteOrder byteOrder,
                                                byte[] binaryByteData,
                                                string filePathName = "",
                                                bool fileAppendDateTimeStamp = true,
                                                bool fileDataInColumn = false,
                                                char fileRowSeparatorCharacter = ',')
        {
            // Only the two floating-point types are accepted here; any other resultType goes to
            // the default case and throws before a file name is made or a file is opened.
            switch (resultType)
            {
                case DataResultsType.singlePrecision_32bit:
                case DataResultsType.doublePrecision_64bit:

                    #region Check/make the file name

                    // CheckFileName runs before the try, so an exception from it reaches the
                    // caller without the wrapping done below; ".txt" is passed as the default
                    // extension and the stamp flag is forwarded.
                    string fileName = CheckFileName(filePathName, ".txt", fileAppendDateTimeStamp);

                    #endregion

                    try
                    {
                        // Save to a label file
                        bool swapOrder = (byteOrder == ArbitraryBlockByteOrder.Network_BigEndian);
                        // i counts values, while j holds the byte offset of the value last read;
                        // starting j at -size makes j + size the offset of the next value, and "j
                        // += size" inside the read call advances it.
                        int i;
                        int j;
                        // StreamWriter creates or overwrites the file, and the using block
                        // disposes it even when a later step throws, so text written before a
                        // failure can remain on disk.
                        using (StreamWriter fileWriterData = new StreamWriter(fileName))
                        {
                            // Both branches follow the same pattern and differ only in element
                            // size (4 or 8 bytes) and the BitConverter method used.
                            if (resultType == DataResultsType.singlePrecision_32bit)
                            {
                                int size = 4;
                                // Integer division drops any trailing partial value: a 10-byte
                                // array gives n = 2 floats from bytes 0 to 7, and bytes 8 and 9
                                // are never read.
                                int n = binaryByteData.Length / size;

                                // Column mode writes one value per line, while row mode writes all
                                // values on a single line joined by fileRowSeparatorCharacter.
                                if (fileDataInColumn)
                                {
                                    for (i = 0, j = -size; i < n; i++)
                                    {
                                        if (swapOrder)
                                        {
                                            // Array.Reverse works in place on the caller's array,
                                            // so after a big-endian save the caller's bytes are
                                            // left reversed within each element.
                                            Array.Reverse(binaryByteData, j + size, size);
                                        }
                                        // Traced with size 4: i = 0 reverses bytes 0 to 3 and
                                        // reads at j = 0, then i = 1 reverses bytes 4 to 7 and
                                        // reads at j = 4; each value is formatted with the
                                        // writer's culture.
                                        fileWriterData.WriteLine(BitConverter.ToSingle(binaryByteData, j += size));
                                    }
                                }
                                else
                                {
                                    // The first value is written outside the loop so that the
                                    // separator goes only between values; the n > 0 guard keeps
                                    // Reverse off an array shorter than one element.
                                    if (swapOrder && n > 0)
                                    {
                                        Array.Reverse(binaryByteData, 0, size);
                                    }
                                    // "j = 0" both reads the first value and sets the offset the
                                    // loop advances from; with fewer than 4 bytes there is no
                                    // whole value, so this read throws and the catch below wraps
                                    // the error.
                                    fileWriterData.Write(BitConverter.ToSingle(binaryByteData, j = 0));
                                    // The loop starts at the second value, since the first one has
                                    // already been written without a leading separator.
                                    for (i = 1; i < n; i++)
                                    {
                                        if (swapOrder)
                                        {
                                            // This is the same per-element in-place reversal used
                                            // in column mode, starting at the second element
                                            // because the first was already reversed above.
                                            System.Array.Reverse(binaryByteData, j + size, size);
                                        }
                                        // The char separator concatenated with the value's
                                        // current-culture string gives, for values 1.5 and 2.25
                                        // and a separator of ',', the row "1.5,2.25" when the
                                        // decimal mark is '.'.
                                        fileWriterData.Write(fileRowSeparatorCharacter + BitConverter.ToSingle(binaryByteData, j += size).ToString());
                                    }
                                    // This ends the single row with a line terminator so the file
                                    // finishes with a complete line.
                                    fileWriterData.WriteLine();
                                }
                            }
                            else
                            { // (resultType == DataResultsType.doublePrecision_64bit)
                                // This branch mirrors the single-precision one with 8-byte
                                // elements, so a 24-byte array gives n = 3 doubles.
                                int size = 8;
                                int n = binaryByteData.Length / size;

                                // The output choice is the same as in the float branch: one value
                                // per line, or one separated row.
                                if (fileDataInColumn)
                                {
                                    // The offsets run -8, 0, 8 and so on, because j starts one
                                    // element before the first value.
                                    for (i = 0, j = -size; i < n; i++)
                                    {
                                        if (swapOrder)
                                        {
                                            // Each 8-byte group is reversed in place in the
                                            // caller's array before it is converted.
                                            System.Array.Reverse(binaryByteData, j + size, size);
                                        }
                                        // Traced for three doubles: reads happen at j = 0, 8 and
                                        // 16, and each call reverses the group starting at the
                                        // offset it then reads.
                                        fileWriterData.WriteLine(BitConverter.ToDouble(binaryByteData, j += size));
                                    }
                                }
                                else
                                {
                                    // The guard again skips the reversal when the array holds no
                                    // whole 8-byte value.
                                    if (swapOrder && n > 0)
                                    {
                                        System.Array.Reverse(binaryByteData, 0, size);
                                    }
                                    // With fewer than 8 bytes this read throws, and the exception
                                    // is wrapped by the catch below.
                                    fileWriterData.Write(BitConverter.ToDouble(binaryByteData, j = 0));
                                    // The remaining values start at offset 8.
                                    for (i = 1; i < n; i++)
                                    {
                                        // This reverses the next group before it is read, matching
                                        // the offset that "j += size" is about to produce.
                                        if (swapOrder)
                                        {
                                            System.Array.Reverse(binaryByteData, j + size, size);
                                        }
                                        // Each value after the first is prefixed with the
                                        // separator and formatted with ToString under the current
                                        // culture.
                                        fileWriterData.Write(fileRowSeparatorCharacter + BitConverter.ToDouble(binaryByteData, j += size).ToString());
                                    }
                                    // This closes the single data row.
                                    fileWriterData.WriteLine();
                                }
                            }
                        }
                        // The success trace is written only after the using block has closed the
                        // file.
                        if (_scpiTraceEnabled)
                        {
                            Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SaveArbitraryBlockData(): saved data file: " + fileName);
                        }
                    }
                    catch (Exception exc)
                    {
                        // The name is cleared, but the throw that follows means the caller
                        // receives only the exception, never a return value.
                        fileName = "";
                        if (_scpiTraceEnabled)
                        {
                            // Concatenating the exception into the string calls its ToString, so
                            // the trace includes the inner type, message and stack trace.
                            Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] SaveArbitraryBlockData() failed: " + exc);
                        }
                        // The new exception's message embeds the full text of the original
                        // exception rather than keeping it as an inner exception object.
                        throw new WCNCustomException("SaveArbitraryBlockData() failed: " + exc);
                    }
                    // This returns the name produced by CheckFileName, not filePathName as passed
                    // in.
                    return fileName;

                // This case is reached for every type except the two floating-point ones,
                // including the integer types that SaveResultsData accepts.
                default:
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] SaveArbitraryBlockData() failed: resultType (" + resultType + ") not supported");
                    }
                    // This throw is outside any try, so the caller gets exactly this message with
                    // no further wrapping.
                    throw new WCNCustomException("SaveArbitraryBlockData() failed: resultType (" + resultType + ") not supported");
            }
        }

        /// <summary>
        /// Saves the command result data array to a file.
        /// The file data can be formatted as row or columns of data.
        /// The array matching the resultType parameter is saved.
        /// </summary>
        /// <param name="resultType">Results data type</param>
        /// <param name="textResults">String array</param>
        /// <param name="int8Results">Signed byte array</param>
        /// <param name="uint8Results">Unsigned byte array</param>
        /// <param name="int16Results">16-bit signed integer array</param>
        /// <param name="uint16Results">16-bit unsigned integer array</param>
        /// <param name="int32Results">32-bit signed integer array</param>
        /// <param name="uint32Results">32-bit unsigned integer array</param>
        /// <param name="int64Results">64-bit signed integer array</param>
        /// <param name="uint64Results">64-bit unsigned integer array</param>
        /// <param name="decimal128Results">128-bit decimal array</param>
        /// <param name="singleResults">Single array</param>
        /// <param name="doubleResults">Double array</param>
        /// <param name="resultsSeparatorCharacter">row results separator character (default ',')</param>
        /// <param name="filePathName">File path name to save with auto .txt; empty string not to save</param>
        /// <param name="fileAppendDateTimeStamp">Flag to append the system date/time before the file extension</param>
        /// <param name="fileDataInColumns">Flag to save file data in one column (true) or inline in one row (false)</param>
        /// <param name="fileRowSeparatorCharacter">row separator character (default ',')</param>
        /// <returns>Save file name parameter with path assigned (if given)</returns>
        protected string SaveResultsData(DataResultsType resultType,
                                         string[] textResults,
                                         sbyte[] int8Results,
                                         byte[] uint8Results,
                                         short[] int16Results,
                                         ushort[] uint16Results,
                                         int[] int32Results,
                                         uint[] uint32Results,
                                         long[] int64Results,
                                         ulong[] uint64Results,
                                         decimal[] decimal128Results,
                                         float[] singleResults,
                                         double[] doubleResults,
                                         char resultsSeparatorCharacter = ',',
                                         string filePathName = "",
                                         bool fileAppendDateTimeStamp = true,
                                         bool fileDataInColumns = false,
                                         char fileRowSeparatorCharacter = ',')
        {
            // The name stays empty when filePathName is null or empty, which is how callers skip
            // saving; in that case neither resultType nor any array is examined.
            string fileName = "";

            // A non-empty path is the only trigger for writing; the returned empty string signals
            // that nothing was saved.
            if (!string.IsNullOrEmpty(filePathName))
            {
                #region Check/make the file name

                // Unlike SaveArbitraryBlockData, this try also covers CheckFileName, so a bad path
                // ends in the same "could not write file" exception.
                try
                {
                    // The default extension ".txt" is passed, and the stamp flag is forwarded as
                    // given.
                    fileName = CheckFileName(filePathName, ".txt", fileAppendDateTimeStamp);

                    // The file is created before the type switch runs, so it already exists,
                    // empty, when an unsupported resultType throws in the default case.
                    using (StreamWriter fileWriter = new StreamWriter(fileName))
                    {
                        // Only the array matching resultType is read; the other array arguments
                        // are ignored and may be null.
                        switch (resultType)
                        {
                            case DataResultsType.text:
                                // In column mode each string becomes its own line; strings that
                                // themselves contain line breaks spread over several lines.
                                if (fileDataInColumns)
                                {
                                    // An empty array in column mode produces an empty file and no
                                    // exception.
                                    foreach (string txt in textResults)
                                    {
                                        fileWriter.WriteLine(txt);
                                    }
                                }
                                else
                                {
                                    // Row mode reads element 0 unconditionally, so an empty or
                                    // null array throws here and the catch turns it into a "could
                                    // not write file" exception.
                                    fileWriter.Write(textResults[0]);
                                    for (int i = 1; i < textResults.Length; i++)
                                    {
                                        // Concatenating the char separator with a string gives
                                        // string concatenation, so ',' and "b" produce ",b".
                                        fileWriter.Write(fileRowSeparatorCharacter + textResults[i]);
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.integer_8bit:
                                if (fileDataInColumns)
                                {
                                    foreach (sbyte val in int8Results)
                                    {
                                        // The cast to int selects the integer overload so the
                                        // signed byte prints as a number, for example -5, rather
                                        // than being treated as another type.
                                        fileWriter.WriteLine((int)val);
                                    }
                                }
                                else
                                {
                                    // The first element is written with the same int cast, and
                                    // later elements use ToString, which gives the same digits.
                                    fileWriter.Write((int)(int8Results[0]));
                                    for (int i = 1; i < int8Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + int8Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.unsignedInteger_8bit:
                                if (fileDataInColumns)
                                {
                                    foreach (byte val in uint8Results)
                                    {
                                        // Byte values 0 to 255 print as plain decimal numbers
                                        // through the int overload.
                                        fileWriter.WriteLine((int)val);
                                    }
                                }
                                else
                                {
                                    // Row mode again needs at least one element, or indexing
                                    // element 0 throws.
                                    fileWriter.Write((int)(uint8Results[0]));
                                    for (int i = 1; i < uint8Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + uint8Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.integer_16bit:
                                if (fileDataInColumns)
                                {
                                    foreach (short val in int16Results)
                                    {
                                        // Every short value fits in an int, so the cast changes
                                        // only which overload is used, not the value.
                                        fileWriter.WriteLine((int)val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write((int)(int16Results[0]));
                                    for (int i = 1; i < int16Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + int16Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.unsignedInteger_16bit:
                                if (fileDataInColumns)
                                {
                                    foreach (ushort val in uint16Results)
                                    {
                                        // ushort values up to 65535 fit in an int, so the cast
                                        // cannot overflow.
                                        fileWriter.WriteLine((int)val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write((int)(uint16Results[0]));
                                    for (int i = 1; i < uint16Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + uint16Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.integer_32bit:
                                if (fileDataInColumns)
                                {
                                    foreach (int val in int32Results)
                                    {
                                        // From 32 bits up no cast is needed, because TextWriter
                                        // has direct int, uint, long, ulong, decimal, float and
                                        // double overloads.
                                        fileWriter.WriteLine(val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write(int32Results[0]);
                                    for (int i = 1; i < int32Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + int32Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.unsignedInteger_32bit:
                                if (fileDataInColumns)
                                {
                                    foreach (uint val in uint32Results)
                                    {
                                        // uint values above int.MaxValue print correctly because
                                        // the uint overload is chosen.
                                        fileWriter.WriteLine(val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write(uint32Results[0]);
                                    for (int i = 1; i < uint32Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + uint32Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.integer_64bit:
                                if (fileDataInColumns)
                                {
                                    foreach (long val in int64Results)
                                    {
                                        fileWriter.WriteLine(val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write(int64Results[0]);
                                    for (int i = 1; i < int64Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + int64Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.unsignedInteger_64bit:
                                if (fileDataInColumns)
                                {
                                    foreach (ulong val in uint64Results)
                                    {
                                        // ulong values print in full through the ulong overload.
                                        fileWriter.WriteLine(val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write(uint64Results[0]);
                                    for (int i = 1; i < uint64Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + uint64Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.decimal_128bit:
                                if (fileDataInColumns)
                                {
                                    foreach (decimal val in decimal128Results)
                                    {
                                        // Decimal values are written using the writer's culture,
                                        // keeping their stored scale, so 1.50m prints as 1.50.
                                        fileWriter.WriteLine(val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write(decimal128Results[0]);
                                    for (int i = 1; i < decimal128Results.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + decimal128Results[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.singlePrecision_32bit:
                                if (fileDataInColumns)
                                {
                                    foreach (float val in singleResults)
                                    {
                                        // Float values use the writer's culture, so in a culture
                                        // whose decimal mark is ',' the separator and the decimal
                                        // mark coincide.
                                        fileWriter.WriteLine(val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write(singleResults[0]);
                                    for (int i = 1; i < singleResults.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + singleResults[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            case DataResultsType.doublePrecision_64bit:
                                if (fileDataInColumns)
                                {
                                    foreach (double val in doubleResults)
                                    {
                                        // Double values are formatted the same way as the float
                                        // values, one per line.
                                        fileWriter.WriteLine(val);
                                    }
                                }
                                else
                                {
                                    fileWriter.Write(doubleResults[0]);
                                    for (int i = 1; i < doubleResults.Length; i++)
                                    {
                                        fileWriter.Write(fileRowSeparatorCharacter + doubleResults[i].ToString());
                                    }
                                    fileWriter.WriteLine();
                                }
                                break;

                            default:
                                // The empty name is set here, but the throw below is caught by the
                                // catch at the end of the try.
                                fileName = "";
                                if (_scpiTraceEnabled)
                                {
                                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] SaveResultsData() failed: resultType (" + resultType + ") not supported");
                                }
                                // The bare catch below replaces this exception with a "could not
                                // write file" one, so the unsupported-type text survives only in
                                // the trace line.
                                throw new WCNCustomException("SaveResultsData() failed: resultType (" + resultType + ") not supported");
                        }
                    }
                    // The success trace is written after the using block has flushed and closed
                    // the file.
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SaveResultsData(): saved data file: " + fileName);
                    }
                }
                catch
                {
                    // The bare catch discards the original exception, including its type and
                    // message.
                    fileName = "";
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] SaveResultsData() failed; could not write file: " + filePathName);
                    }
                    // The message names filePathName as passed in, not the stamped name that
                    // CheckFileName produced.
                    throw new WCNCustomException("SaveResultsData() failed; could not write file: " + filePathName);
                }
                #endregion
            }
            // This returns either the written file's name or an empty string when saving was
            // skipped.
            return fileName;
        }

        /// <summary>
        /// Queries the instrument for an expected result to include the possible header indicating
        /// the number of data bytes to read in. This inheritance method does a blocking read 
        /// on the instrument for the query result and does not return until all data read.
        /// </summary>
        /// <param name="resultType">Result type DataResultsType.integer_32bit, DataResultsType.singlePrecision_32bit or DataResultsType.doublePrecision_64bit</param>
        /// <param name="intResults">Query results 32-bit integer array</param>
        /// <param name="singleResults">Query results single float array</param>
        /// <param name="doubleResults">Query results double float array</param>
        /// <param name="timeoutMsec">Timeout value in milliseconds (default 5 seconds)</param>
        /// <remarks>
        /// PreCondition: Instrument must be open.
        /// </remarks>
        protected void ReceiveQueryArbitraryBlock(DataResultsType resultType,
                                                  out int[] intResults,
                                                  out float[] singleResults,
                                                  out double[] doubleResults,
                                                  long timeoutMsec = 5000)
        {

            // Nothing is sent to the instrument here; the matching query must already have been
            // written, and this method reads only its response.
            switch (resultType)
            {
                case DataResultsType.integer_32bit:
                case DataResultsType.singlePrecision_32bit:
                case DataResultsType.doublePrecision_64bit:
                    try
                    {
                        // Math.Max raises a zero or negative timeout to 1 ms before it is
                        // converted to a TimeSpan.
                        streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)Math.Max(timeoutMsec, 1L));

                        // The first two bytes are '#' and the digit count; for the header "#3240"
                        // these are '#' and '3'.
                        Byte[] result = streamInterface.Read(2);
                        if (result[0] != (byte)'#')
                        {
                            if (_scpiTraceEnabled)
                            {
                                Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed: " +
                                                                               "header byte is NOT a '#' character");
                            }
                            throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: header byte " +
                                                             "is NOT a '#' character");
                        }

                        int i;
                        // Only one ASCII character is parsed, so a digit 1 to 9 is valid; '0',
                        // which marks an indefinite-length block, and any non-digit both end up as
                        // i = 0 and are rejected.
                        if (!int.TryParse(Encoding.ASCII.GetString(result, 1, 1), _numberStyleInt, _formatProvider, out i))
                        {
                            i = 0;
                        }
                        if (i == 0)
                        {
                            if (_scpiTraceEnabled)
                            {
                                Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed: " +
                                                                               "#0 indicates an INdefinite Length Arbitrary Block transfer");
                            }
                            throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: " +
                                                             "#0 indicates an INdefinite Length Arbitrary Block transfer");
                        }

                        int n;
                        // Exactly i more bytes are read as the decimal byte count: for "#3240",
                        // Read(3) returns "240", so n = 240.
                        if (!int.TryParse(Encoding.ASCII.GetString(streamInterface.Read(i)),
                                     _numberStyleInt,
                                     _formatProvider, out n))
                        {
                            n = 0;
                        }
                        // A zero or unparsable length is rejected, so the later Read(n) always
                        // requests at least one byte.
                        if (n == 0)
                        {
                            if (_scpiTraceEnabled)
                            {
                                Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed: " +
                                                                               "binary data array size equals ZERO");
                            }
                            throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: " +
                                                             "binary data array size equals ZERO");
                        }

                        int size;
                        switch (resultType)
                        {
                            case DataResultsType.integer_32bit:
                                size = 4;
                                // The array gets n / 4 elements, so 240 bytes give 60 ints.
                                intResults = new int[n / size];
                                // The unused outputs receive empty arrays instead of null, so
                                // callers can test Length without a null check.
                                singleResults = new float[0];
                                doubleResults = new double[0];
                                // All n bytes are read from the stream, but BlockCopy copies only
                                // whole elements (n / size * size bytes); the raw bytes are taken
                                // in the host's byte order with no swapping.
                                Buffer.BlockCopy(streamInterface.Read(n), 0, intResults, 0, n / size * size);
                                // The default timeout is put back only after the whole block has
                                // been read.
                                streamInterface.IOTimeout = _ioTimeoutDefault;
                                if (_scpiTraceEnabled)
                                {
                                    // The trace joins every value into one line, which can be very
                                    // long for large blocks.
                                    Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQueryArbitraryBlock() " +
                                                                                  String.Join(",", intResults));
                                }
                                break;

                            case DataResultsType.singlePrecision_32bit:
                                size = 4;
                                intResults = new int[0];
                                // For 240 bytes, 60 floats are allocated, and any bytes beyond a
                                // multiple of 4 are dropped by the copy.
                                singleResults = new float[n / size];
                                doubleResults = new double[0];
                                Buffer.BlockCopy(streamInterface.Read(n), 0, singleResults, 0, n / size * size);
                                streamInterface.IOTimeout = _ioTimeoutDefault;
                                if (_scpiTraceEnabled)
                                {
                                    Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQueryArbitraryBlock() " +
                                                                                  String.Join(",", singleResults));
                                }
                                break;

                            case DataResultsType.doublePrecision_64bit:
                                size = 8;
                                intResults = new int[0];
                                singleResults = new float[0];
                                // Doubles use 8 bytes each, so 240 bytes give 30 values.
                                doubleResults = new double[n / size];
                                // Bytes left over beyond a multiple of 8 are read from the stream
                                // but not copied.
                                Buffer.BlockCopy(streamInterface.Read(n), 0, doubleResults, 0, n / size * size);
                                streamInterface.IOTimeout = _ioTimeoutDefault;
                                if (_scpiTraceEnabled)
                                {
                                    Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQueryArbitraryBlock() " +
                                                                                  String.Join(",", doubleResults));
                                }
                                break;

                            default:
                                if (_scpiTraceEnabled)
                                {
                                    Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQueryArbitraryBlock() failed: " +
                                                                                  "resultType (" + resultType + ") is not supported.\n");
                                }
                                throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: " +
                                                                 "resultType (" + resultType + ") is not supported.\n");
                        }
                    }
                    catch (Exception e)
                    {
                        // The default timeout is also restored on failure, so later reads do not
                        // inherit the caller's timeout.
                        streamInterface.IOTimeout = _ioTimeoutDefault;

                        if (_scpiTraceEnabled)
                        {
                            Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed " + e);
                        }
                        // Header errors thrown above arrive here as well, so their text appears
                        // nested inside this outer message.
                        throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: " + e);
                    }
                    return;

                // Reached for any type other than the three handled above, before any I/O or
                // timeout change takes place.
                default:
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed: " +
                                                                       "resultType (" + resultType + ") not supported");
                    }
                    throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: " +
                                                     "resultType (" + resultType + ") not supported");

            }
        }

        /// <summary>
        /// Queries the instrument for an expected arbitrary block result, including the possible
        /// header indicating the number of data bytes to read in.
        /// </summary>
        /// <param name="byteData">Query result as a byte array</param>
        /// <param name="timeoutMsec">Timeout value in milliseconds (default 5 seconds)</param>
        protected void ReceiveQueryArbitraryBlock(out Byte[] byteData, long timeoutMsec = 5000L)
        {
            if (_scpiTraceEnabled)
            {
                // This entry trace marks the start of a raw block read in the trace log.
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQueryArbitraryBlock(): called");
            }
            try
            {
                // The timeout is at least 1 ms and applies to every Read in this method.
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)Math.Max(timeoutMsec, 1));

                // This is the same header parse as the typed overload: '#', one length-digit
                // count, then that many digits.
                var result = streamInterface.Read(2);
                if (result[0] != (byte)'#')
                {
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed: " +
                                                                       "header byte is NOT a '#' character");
                    }
                    throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: header byte " +
                                                     "is NOT a '#' character");
                }

                int i;
                // A digit of '0', which marks an indefinite-length block, and a non-digit are both
                // rejected through i = 0.
                if (!int.TryParse(Encoding.ASCII.GetString(result, 1, 1), _numberStyleInt, _formatProvider, out i))
                {
                    i = 0;
                }
                if (i == 0)
                {
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed: " +
                                                                       "#0 indicates an INdefinite Length Arbitrary Block transfer");
                    }
                    throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: " +
                                                     "#0 indicates an INdefinite Length Arbitrary Block transfer");
                }

                int n;
                // For the header "#516384", this reads "16384" and sets n = 16384.
                if (!int.TryParse(Encoding.ASCII.GetString(streamInterface.Read(i)),
                             _numberStyleInt,
                             _formatProvider, out n))
                {
                    n = 0;
                }
                if (n == 0)
                {
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed: " +
                                                                       "binary data array size equals ZERO");
                    }
                    throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: " +
                                                     "binary data array size equals ZERO");
                }
                // Exactly the n announced bytes are requested; this method reads nothing after the
                // block.
                byteData = streamInterface.Read(n);
                // The default timeout is restored on success; the catch below restores it on
                // failure.
                streamInterface.IOTimeout = _ioTimeoutDefault;
            }
            catch (Exception exc)
            {
                // The default timeout is restored before the error is traced and rethrown.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                if (_scpiTraceEnabled)
                {
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlock() failed " + exc);
                }
                // When called from ReceiveQueryArbitraryBlockIq, this exception is wrapped once
                // more by that method's catch.
                throw new WCNCustomException("ReceiveQueryArbitraryBlock() failed: " + exc);
            }
        }

        /// <summary>
        /// Queries the instrument for an expected arbitrary block result for IQ Data format, 
        /// including the possible header indicating the number of data bytes to read in.
        /// </summary>
        /// <param name="byteData">Query result as a byte array</param>
        /// <param name="timeoutMsec">Timeout value in milliseconds (default 5 seconds)</param>
        protected void ReceiveQueryArbitraryBlockIq(out Byte[] byteData, long timeoutMsec = 5000L)
        {
            if (_scpiTraceEnabled)
            {
                // The code below reads a response shaped as "<status>,<pair count>,#<block>".
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQueryArbitraryBlockIq(): called");
            }
            try
            {
                // This timeout covers the status and pair-count reads; the nested block read sets
                // the same value again.
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)Math.Max(timeoutMsec, 1));

                // c counts the reads left in a scan loop; it ends at 0 either when no loop ran or
                // when 32 bytes went by without a comma.
                var c = 0;
                int n;
                var result = new byte[1];
                // This builder collects the ASCII characters of one comma-terminated field; the
                // comma itself is consumed but not stored.
                var asInt = new StringBuilder(32);

                // The first two bytes cover the common status "0," in a single read.
                var result2 = streamInterface.Read(2);
                // Exactly "0," means a zero status, so parsing skips straight to the pair count.
                if (result2[0] != (byte)'0' || result2[1] != (byte)',')
                {
                    // A comma as the very first byte means an empty status field, which is
                    // rejected in the else branch.
                    if (result2[0] != (byte)',')
                    {
                        asInt.Append((char)result2[0]);
                        // When the second byte is a comma, the status was a single character and
                        // no further bytes are read.
                        if (result2[1] != (byte)',')
                        {
                            // get the rest of the status error value
                            asInt.Append((char)result2[1]);
                            // Up to 32 more bytes are read one at a time until a comma is found.
                            for (c = 32; c != 0; c--)
                            {
                                result = streamInterface.Read(1);
                                if (result[0] == (byte)',')
                                {
                                    break;
                                }
                                asInt.Append((char)result[0]);
                            }
                        }
                    }
                    else
                    {
                        if (_scpiTraceEnabled)
                        {
                            Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlockIq() failed: " +
                                                                           "NO status error value");
                        }
                        throw new WCNCustomException("ReceiveQueryArbitraryBlockIq() failed: " +
                                                         "NO status error value");
                    }

                    // An unparsable status becomes -1 so that it fails the zero test below.
                    if (!int.TryParse(asInt.ToString(), _numberStyleInt, _formatProvider, out n))
                    {
                        n = -1;
                    }
                    // Any nonzero status raises an error carrying its text; for a response
                    // starting "-200,", n = -200 and the call fails. A status field of more than
                    // 34 characters without a comma is rejected through c == 0.
                    if (n != 0 || (c == 0))
                    {
                        if (_scpiTraceEnabled)
                        {
                            Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlockIq() failed: " +
                                                                           "status error " + asInt);
                        }
                        throw new WCNCustomException("ReceiveQueryArbitraryBlockIq() failed: " +
                                                         "status error " + asInt);
                    }
                }

                // extract the I/Q pair count
                asInt.Clear();
                // The pair count is scanned the same way: at most 32 bytes, stopping at and
                // consuming the comma.
                for (c = 32; c != 0; c--)
                {
                    result = streamInterface.Read(1);
                    if (result[0] == (byte)',')
                    {
                        break;
                    }
                    asInt.Append((char)result[0]);
                }
                // An unparsable count becomes 0 and so fails the test below.
                if (!int.TryParse(asInt.ToString(), _numberStyleInt, _formatProvider, out n))
                {
                    n = 0;
                }
                // A count such as "4096," passes; zero, unparsable or comma-less counts fail, and
                // the block length itself is taken from the block header that follows.
                if (n == 0 || (c == 0))
                {
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlockIq() failed: " +
                                                                       "I/Q list pair_count = zero");
                    }
                    throw new WCNCustomException("ReceiveQueryArbitraryBlockIq() failed: " +
                                                     "I/Q list pair_count = zero");
                }

                // extract the block data length string
                ReceiveQueryArbitraryBlock(out byteData, timeoutMsec);
            }
            catch (Exception exc)
            {
                // This covers failures in the status and pair-count reads, which occur before the
                // nested call that does its own restore.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                if (_scpiTraceEnabled)
                {
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQueryArbitraryBlockIq() failed " + exc);
                }
                // A failure inside the nested block read arrives here already wrapped once, so the
                // final message contains both texts.
                throw new WCNCustomException("ReceiveQueryArbitraryBlockIq() failed: " + exc);
            }
        }

        /// <summary>
        /// Queries the instrument for an expected result.
        /// This inheritance method does a blocking read on the instrument for the query
        /// result from the last write and does not return until all data read.
        /// </summary>
        /// <param name="response">Query response string</param>
        /// <param name="timeoutMsec">Timeout value in milliseconds (default 5 seconds)</param>
        protected void ReceiveQuery(StringBuilder response, long timeoutMsec = 5000L)
        {
            // Only the response is read here; the query must already have been sent.
            try
            {
                string str;

                // The stopwatch measures the whole receive loop so it can be compared against
                // timeoutMsec.
                Stopwatch stopWatch = Stopwatch.StartNew();

                do
                {
                    // Elapsed time is checked only after each ReadStringBlock call returns, so
                    // time spent inside a single call is not cut short by timeoutMsec.
                    str = streamInterface.ReadStringBlock(32768);

                    // Only the block just read is searched for _eom; once it is present,
                    // everything read so far counts as the full response.
                    if (str.Contains(_eom))
                    {
                        stopWatch.Stop();

                        // The text is appended to the caller's builder without clearing it, so any
                        // earlier content is kept.
                        response.Append(str);
                        if (_scpiTraceEnabled)
                        {
                            Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuery(): " + response);
                        }
                        // Remove EOL terminator value(s) from the response
                        foreach (string x in _eol)
                        {
                            // Replace removes every occurrence of each _eol string anywhere in the
                            // builder, including occurrences in the middle of the response or in
                            // earlier content.
                            response.Replace(x, "");
                        }
                        return;
                    }
                    // A block without _eom is kept, and the loop continues while the elapsed time
                    // is at most timeoutMsec.
                    response.Append(str);
                }
                while (stopWatch.ElapsedMilliseconds <= timeoutMsec);

                // The loop has run out of time without seeing _eom; any partial text stays in the
                // caller's builder.
                stopWatch.Stop();

                if (_scpiTraceEnabled)
                {
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuery() failed timeout " +
                                                                   stopWatch.ElapsedMilliseconds + " milliseconds");
                }
                if (_scpiTraceEnabled)
                {
                    // Only the last block read is traced here, not the whole partial response.
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuery(): " + str);
                }
                // This throw sits inside the try, so the catch below wraps it again and the
                // caller's message carries both failure texts.
                throw new WCNCustomException("ReceiveQuery() failed: timeout " +
                                                 stopWatch.ElapsedMilliseconds + " milliseconds");
            }
            catch (Exception exc)
            {
                if (_scpiTraceEnabled)
                {
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuery() failed " + exc);
                }
                // Every exception, including the timeout above, reaches the caller as a
                // WCNCustomException.
                throw new WCNCustomException("ReceiveQuery() failed: " + exc);
            }
        }

        /// <summary>
        /// Queries the instrument for an expected arbitrary block result, including the possible
        /// header indicating the number of data bytes to read in and performs a binary copy to file.
        /// </summary>
        /// <param name="query">Result query string</param>
        /// <param name="filePathName">File path name to save binary data (optional)</param>
        /// <param name="fileDefaultExtension">Default extension if one is not provide with filePathName</param>
        /// <param name="fileAppendDateTimeStamp">Flag to automatically append datatime stamp to file path name</param>
        /// <param name="timeoutMsec">Timeout value in milliseconds (default 5 seconds)</param>
        /// <returns> file name</returns>
        protected string ReceiveQuerySaveArbitraryBlockBinaryByte(string query,
                                                                  string filePathName = "",
                                                                  string fileDefaultExtension = ".bin",
                                                                  bool fileAppendDateTimeStamp = true,
                                                                  long timeoutMsec = 5000L)
        {
            if (_scpiTraceEnabled)
            {
                // This method both sends the query and reads the block, unlike the receive-only
                // readers above.
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ReceiveQuerySaveArbitraryBlock(): called");
            }

            // Check/make the file name
            string fileName = CheckFileName(filePathName, fileDefaultExtension, fileAppendDateTimeStamp);

            // The try starts after CheckFileName, so an exception from that call is not wrapped.
            try
            {
                // The timeout is clamped to between 1 ms and 15 minutes (900000 ms), so 0 becomes
                // 1 and 3600000 becomes 900000, which keeps the int cast in range.
                timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1L), (15L * 60L * 1000L));
                // The timeout is set before SendCommand so that sending the query runs under the
                // same limit.
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);

                // query the instrument
                SendCommand(new StringBuilder(RemoveLeadingAndTrailingQuotes(query)));
                // This applies the same already-clamped value again before the block is read.
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)Math.Max(timeoutMsec, 1L));

                // The header is read exactly as in ReceiveQueryArbitraryBlock: '#', then one
                // length-digit count.
                var result = streamInterface.Read(2);
                if (result[0] != (byte)'#')
                {
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlock() failed: " +
                                                                       "header byte is NOT a '#' character");
                    }
                    throw new WCNCustomException("ReceiveQuerySaveArbitraryBlock() failed: header byte " +
                                                     "is NOT a '#' character");
                }

                int i;
                // A digit of '0' or a non-digit leaves i = 0, which is rejected as an
                // indefinite-length block.
                if (!int.TryParse(Encoding.ASCII.GetString(result, 1, 1), _numberStyleInt, _formatProvider, out i))
                {
                    i = 0;
                }
                if (i == 0)
                {
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlock() failed: " +
                                                                       "#0 indicates an INdefinite Length Arbitrary Block transfer");
                    }
                    throw new WCNCustomException("ReceiveQuerySaveArbitraryBlock() failed: " +
                                                     "#0 indicates an INdefinite Length Arbitrary Block transfer");
                }

                int n;
                // i ASCII digits give the byte count; "#3512" leads to n = 512.
                if (!int.TryParse(Encoding.ASCII.GetString(streamInterface.Read(i)),
                                _numberStyleInt,
                                _formatProvider, out n))
                {
                    n = 0;
                }
                if (n == 0)
                {
                    if (_scpiTraceEnabled)
                    {
                        Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlock() failed: " +
                                                                       "binary data array size equals ZERO");
                    }
                    throw new WCNCustomException("ReceiveQuerySaveArbitraryBlock() failed: " +
                                                     "binary data array size equals ZERO");
                }

                // Read(n) runs before WriteAllBytes creates the file, so a failed header check or
                // read leaves no new file; otherwise the file is created or overwritten with
                // exactly the n block bytes.
                File.WriteAllBytes(fileName, streamInterface.Read(n));
                // The default timeout is restored once the file has been written.
                streamInterface.IOTimeout = _ioTimeoutDefault;
            }
            catch (Exception exc)
            {
                // The timeout is restored on every failure path inside the try, including header
                // errors.
                streamInterface.IOTimeout = _ioTimeoutDefault;

                if (_scpiTraceEnabled)
                {
                    Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] ReceiveQuerySaveArbitraryBlock() failed " + exc);
                }
                throw new WCNCustomException("ReceiveQuerySaveArbitraryBlock() failed: " + exc);
            }
            // This returns the name from CheckFileName, which is where the bytes were written.
            return fileName;
        }

        #endregion
    }
}
