/*
 * Helpers for building comma-separated SCPI parameter lists, converting between hex text and
 * bytes, merging two ports' mask results, reading and writing trace files, and padding arrays. The
 * Append methods write into a StringBuilder the caller supplies, as plain or single-quoted lists
 * or prefixed by a port mask and a count. Their array overloads repeat a one-element array count
 * times, and booleans are spelled ON/OFF or 1/0 depending on the _scpiForm field. Dash-separated
 * hex text produced from bytes parses back to the same bytes. Combine80p80MaskResults and
 * FillArrayElements edit the caller's arrays in place, and the failures these methods detect are
 * reported as WCNCustomException.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.TILib.WCNTester
{
    // ***************************** common SCPI class command builder functions

    public partial class WCNTester_CommonSCPICommon : StreamInstrument
    {
        /// <summary>
        /// Appends count values separated by commas, with no leading or trailing comma. A
        /// one-element array is repeated count times, so count 3 and {2.5} give "2.5,2.5,2.5";
        /// otherwise the first count elements are written in order. A count of zero or less appends
        /// nothing.
        /// </summary>
        protected void AppendData(StringBuilder commands, int count, double[] values)
        {
            // values.Length is read before the try, so a null array throws NullReferenceException
            // as is rather than WCNCustomException.
            if (values.Length == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    if (i != 0) commands.Append(",");
                    commands.Append(values[0]);
                }
                return;
            }
            // When count exceeds the array length, the indexer throws partway through. The values
            // already appended stay in the builder, and the error is rethrown as
            // WCNCustomException. An empty array with a positive count fails on its first element.
            try
            {
                for (int i = 0; i < count; i++)
                {
                    if (i != 0) commands.Append(",");
                    commands.Append(values[i]);
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendData() failed: count (" + count + "), value(s)= " + values + ", " + ex);
            }
        }

        /// <summary>
        /// Repeats one string count times with commas between, e.g. count 2 and "AUTO" give
        /// "AUTO,AUTO". The string is written as given, without quotes.
        /// </summary>
        protected void AppendData(StringBuilder commands, int count, string value)
        {
            for (int i = 0; i < count; i++)
            {
                if (i != 0) commands.Append(",");
                commands.Append(value);
            }
        }

        /// <summary>
        /// Follows the same rule as the double[] overload: a single element is repeated, otherwise
        /// the first count elements are written unquoted, and a short array ends in
        /// WCNCustomException.
        /// </summary>
        protected void AppendData(StringBuilder commands, int count, string[] values)
        {
            if (values.Length == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    if (i != 0) commands.Append(",");
                    commands.Append(values[0]);
                }
                return;
            }
            try
            {
                for (int i = 0; i < count; i++)
                {
                    if (i != 0) commands.Append(",");
                    commands.Append(values[i]);
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendData() failed: count (" + count + "), value(s)= " + values + ", " + ex);
            }
        }

        /// <summary>
        /// Like AppendData, but each item is wrapped in single quotes: count 2 and "ab" give
        /// 'ab','ab'. Characters inside value are appended unchanged.
        /// </summary>
        protected void AppendTextData(StringBuilder commands, int count, string value)
        {
            for (int i = 0; i < count; i++)
            {
                // The first item opens with a bare quote and each later one with comma-quote, so
                // the list never starts with a comma.
                if (i != 0) commands.Append(",'");
                else commands.Append("'");
                commands.Append(value);
                commands.Append("'");
            }
        }

        /// <summary>
        /// Quoted counterpart of the string[] AppendData: a one-element array is repeated,
        /// otherwise the first count elements are each quoted in order.
        /// </summary>
        protected void AppendTextData(StringBuilder commands, int count, string[] values)
        {
            if (values.Length == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    if (i != 0) commands.Append(",'");
                    else commands.Append("'");
                    commands.Append(values[0]);
                    commands.Append("'");
                }
                return;
            }
            // A short array fails partway through the list; the items already appended remain and
            // the error comes back as WCNCustomException.
            try
            {
                for (int i = 0; i < count; i++)
                {
                    if (i != 0) commands.Append(",'");
                    else commands.Append("'");
                    commands.Append(values[i]);
                    commands.Append("'");
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendTextData() failed: count (" + count + "), value(s)= " + values + ", " + ex);
            }
        }
        /// <summary>
        /// Builds the port-mask form "mask,count,v1,...": portMask 3, count 2 and value 5 give
        /// "3,2,5,5". Each value carries its own leading comma because the count always comes
        /// before it, so count 0 yields just "3,0".
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, int value)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            for (int i = 0; i < count; i++)
            {
                commands.Append(",");
                commands.Append(value);
            }
        }

        /// <summary>
        /// Array form of the port-mask list. A one-element array is repeated count times; otherwise
        /// elements 0 to count-1 follow the mask and the count. The count written is the argument,
        /// not the array length.
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, int[] values)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            if (values.Length == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[0]);
                }
                return;
            }
            // If the array is shorter than count, the mask, the count and some values are already
            // in the builder when the WCNCustomException is thrown.
            try
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[i]);
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendMaskCountParameters() failed: " + portMask + ", value(s)= " + values + ", " + ex);
            }
        }

        /// <summary>
        /// uint overload with the same "mask,count,values" layout as the int one.
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, uint value)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            for (int i = 0; i < count; i++)
            {
                commands.Append(",");
                commands.Append(value);
            }
        }

        /// <summary>
        /// uint array overload. It uses the same single-element repetition and the same failure on
        /// a short array as the int[] form.
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, uint[] values)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            if (values.Length == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[0]);
                }
                return;
            }
            try
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[i]);
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendMaskCountParameters() failed: " + portMask + ", value(s)= " + values + ", " + ex);
            }
        }
        /// <summary>
        /// double overload with the mask-and-count layout; each value goes through
        /// StringBuilder.Append(double).
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, double value)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            for (int i = 0; i < count; i++)
            {
                commands.Append(",");
                commands.Append(value);
            }
        }

        /// <summary>
        /// double array overload. It repeats a single element or writes the first count elements,
        /// as the int[] form does.
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, double[] values)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            if (values.Length == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[0]);
                }
                return;
            }
            try
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[i]);
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendMaskCountParameters() failed: " + portMask + ", value(s)= " + values + ", " + ex);
            }
        }
        /// <summary>
        /// Strings are written unquoted here; AppendMaskCountTextParameters is the quoted form.
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, string value)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            for (int i = 0; i < count; i++)
            {
                commands.Append(",");
                commands.Append(value);
            }
        }

        /// <summary>
        /// String array overload. A one-element array is repeated, otherwise the first count
        /// elements are written unquoted.
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, string[] values)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            if (values.Length == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[0]);
                }
                return;
            }
            try
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[i]);
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendMaskCountParameters() failed: " + portMask + ", value(s)= " + values + ", " + ex);
            }
        }

        /// <summary>
        /// The boolean is turned into text once, before the loop: ON/OFF when _scpiForm is set, 1/0
        /// otherwise. portMask 1, count 2 and true with _scpiForm false give "1,2,1,1".
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, bool value)
        {
            string str;
            if (_scpiForm) str = value ? ("ON") : ("OFF");
            else str = value ? ("1") : ("0");

            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            for (int i = 0; i < count; i++)
            {
                commands.Append(",");
                commands.Append(str);
            }
        }

        /// <summary>
        /// Boolean array form. A single element is converted once and repeated. Otherwise both
        /// spellings are picked from _scpiForm before the loop and each element chooses one, so
        /// {true,false} with _scpiForm set gives "mask,2,ON,OFF".
        /// </summary>
        protected void AppendMaskCountParameters(StringBuilder commands, uint portMask, int count, bool[] values)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            string str;
            int i;
            if (values.Length == 1)
            {
                if (_scpiForm) str = values[0] ? ("ON") : ("OFF");
                else str = values[0] ? ("1") : ("0");

                for (i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(str);
                }
                return;
            }
            string zero;
            string one;
            if (_scpiForm)
            {
                zero = "OFF";
                one = "ON";
            }
            else
            {
                zero = "0";
                one = "1";
            }
            // An array shorter than count throws partway through; the mask, the count and the
            // earlier values stay in the builder.
            try
            {
                for (i = 0; i < count; i++)
                {
                    commands.Append(",");
                    commands.Append(values[i] ? one : zero);
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendMaskCountParameters() failed: " + portMask + ", value(s)= " + values + ", " + ex);
            }
        }
        /// <summary>
        /// Quoted port-mask list: portMask 1, count 2 and "x" give "1,2,'x','x'". The mask and the
        /// count stay unquoted.
        /// </summary>
        protected void AppendMaskCountTextParameters(StringBuilder commands, uint portMask, int count, string value)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            for (int i = 0; i < count; i++)
            {
                commands.Append(",'");
                commands.Append(value);
                commands.Append("'");
            }
        }

        /// <summary>
        /// Array form of the quoted port-mask list. A single element is repeated, otherwise the
        /// first count elements are quoted in order.
        /// </summary>
        protected void AppendMaskCountTextParameters(StringBuilder commands, uint portMask, int count, string[] values)
        {
            commands.Append(portMask);
            commands.Append(",");
            commands.Append(count);
            if (values.Length == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",'");
                    commands.Append(values[0]);
                    commands.Append("'");
                }
                return;
            }
            try
            {
                for (int i = 0; i < count; i++)
                {
                    commands.Append(",'");
                    commands.Append(values[i]);
                    commands.Append("'");
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("AppendMaskCountTextParameters() failed: " + portMask + ", value(s)= " + values + ", " + ex);
            }
        }

        /// <summary>
        /// Parses hex text into bytes, two digits per byte, with the first digit as the high
        /// nibble. Dashes are removed first, so the output of ConvertByteArrayToAsciiHexRuTonePlan
        /// reads back. Null or empty input returns an empty array.
        /// </summary>
        protected byte[] ConvertAsciiHexRuTonePlanToByteArray(string asciiHex)
        {
            if (asciiHex == null || asciiHex.Length == 0) return new byte[0];
            asciiHex = asciiHex.Replace("-", string.Empty);
            // An odd digit count gets a leading zero so the value stays right-aligned: "1-2A"
            // becomes "12A", then "012A", giving {0x01, 0x2A}.
            if ((asciiHex.Length & 0x01) != 0) asciiHex = "0" + asciiHex;
            byte[] result = new byte[asciiHex.Length >> 1];
            for (int index = 0, result_index = 0; index < asciiHex.Length; result_index++)
            {
                // Both index++ run inside one expression, left operand first, so each pass
                // consumes one pair of characters; the loop header only advances result_index.
                result[result_index] = (byte)((ConvertAsciiHexToInteger(asciiHex[index++]) << 4) | ConvertAsciiHexToInteger(asciiHex[index++]));
            }
            return result;
        }

        /// <summary>
        /// Maps one hex digit by ASCII offset. Characters below ':' subtract 48 ('7' is 7), those
        /// below 'a' subtract 55 ('C' is 12), and the rest subtract 87 ('c' is 12). A character
        /// outside these ranges is not rejected and yields a value outside 0 to 15.
        /// </summary>
        protected int ConvertAsciiHexToInteger(char asciiHexCharacter)
        {
            return asciiHexCharacter - (asciiHexCharacter < ':' ? 48 : (asciiHexCharacter < 'a' ? 55 : 87));
        }

        /// <summary>
        /// Formats bytes as uppercase hex pairs joined by dots, e.g. {0x0A, 0xFF} gives "0A.FF".
        /// Null or empty input returns an empty string.
        /// </summary>
        protected string ConvertByteArrayToAsciiHexMacAddress(byte[] hexBytes)
        {
            if (hexBytes == null || hexBytes.Length == 0) return "";
            string digits = "0123456789ABCDEF";
            // Two characters per byte plus one separator between bytes makes 3n-1, so two bytes
            // need five characters.
            char[] ascii = new char[(hexBytes.Length << 1) + hexBytes.Length - 1];
            for (int index = 0, index_ascii = 0; index < hexBytes.Length; index++)
            {
                if (index != 0) ascii[index_ascii++] = '.';
                ascii[index_ascii++] = digits[hexBytes[index] >> 4];
                ascii[index_ascii++] = digits[hexBytes[index] & 0x0F];
            }
            return new string(ascii);
        }

        /// <summary>
        /// Same layout as the dotted form but joined by dashes, e.g. {0x12, 0x34} gives "12-34",
        /// which ConvertAsciiHexRuTonePlanToByteArray parses back.
        /// </summary>
        protected string ConvertByteArrayToAsciiHexRuTonePlan(byte[] hexBytes)
        {
            if (hexBytes == null || hexBytes.Length == 0) return "";
            string digits = "0123456789ABCDEF";
            char[] ascii = new char[(hexBytes.Length << 1) + hexBytes.Length - 1];
            // index_ascii advances in three places: after a separator, between the two digits, and
            // in the loop header to step past the low digit.
            for (int index = 0, index_ascii = 0; index < hexBytes.Length; index_ascii++, index++)
            {
                if (index != 0) ascii[index_ascii++] = '-';
                ascii[index_ascii] = digits[hexBytes[index] >> 4];
                ascii[++index_ascii] = digits[hexBytes[index] & 0x0F];
            }
            return new string(ascii);
        }

        /// <summary>
        /// Merges the spectral mask margins of two ports into one combined trace. The same trace,
        /// average power and violation percentage are then written into both ports' slots. The
        /// lower port supplies the leading points and the upper port the trailing points. Before
        /// that, the frequencies can be shifted to a common center and the weaker port's margins
        /// raised to the stronger port's power. All array arguments are changed in place.
        /// </summary>
        protected void Combine80p80MaskResults(int lowerPortIndex, int upperPortIndex, double lowerPortFreqHz, double upperPortFreqHz, ref double[] avgTxPowerDbm,
                                               ref double[] marginsViolationPct, ref double[][] marginsDbr, ref double[][] marginsFreqHz,
                                               bool marginDbrAdjustment = true, bool marginFreqHzAdjustment = true, int medianSegmentsAdjustment = 0)
        {

            // All checks run before any change, so a WCNCustomException from them leaves the
            // arrays untouched. The port indices are not range-checked here; an index outside the
            // arrays throws IndexOutOfRangeException when it is used.
            if (avgTxPowerDbm == null || avgTxPowerDbm.Length == 0)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: avgTxPowerDbm array size = zero (0)");
            }
            if (marginsViolationPct == null || marginsViolationPct.Length == 0)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: marginsViolationPct array size = zero (0)");
            }
            if (marginsDbr == null || marginsDbr.Length == 0)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: marginsDbr array size = zero (0)");
            }
            if (marginsFreqHz == null || marginsFreqHz.Length == 0)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: marginsFreqHz array size = zero (0)");
            }
            if (avgTxPowerDbm.Length != marginsFreqHz.Length)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: avgTxPowerDbm array size (" +
                                                avgTxPowerDbm.Length + ") does NOT equal margins array size (" + marginsFreqHz.Length + ")");
            }
            // Both ports must hold the same non-zero number of points in both margin arrays; the
            // halving and copying below depend on that shared length.
            if (marginsDbr[lowerPortIndex].Length == 0 || marginsFreqHz[lowerPortIndex].Length == 0)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: port " + lowerPortIndex + " margins array size = zero (0)");
            }
            if (marginsDbr[upperPortIndex].Length == 0 || marginsFreqHz[upperPortIndex].Length == 0)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: port " + upperPortIndex + " margins array size = zero (0)");
            }
            if (marginsDbr[lowerPortIndex].Length != marginsFreqHz[lowerPortIndex].Length)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: port " + lowerPortIndex + " marginsDbr array size (" +
                        marginsDbr[lowerPortIndex].Length + ") does NOT equal marginsFreqHz array size (" + marginsFreqHz[lowerPortIndex].Length + ")");
            }
            if (marginsDbr[upperPortIndex].Length != marginsFreqHz[upperPortIndex].Length)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: port " + upperPortIndex + " marginsDbr array size (" +
                        marginsDbr[upperPortIndex].Length + ") does NOT equal marginsFreqHz array size (" + marginsFreqHz[upperPortIndex].Length + ")");
            }
            if (marginsDbr[lowerPortIndex].Length != marginsDbr[upperPortIndex].Length)
            {
                throw new WCNCustomException("Combine80p80MaskResults() failed: port " + lowerPortIndex + " marginsDbr array size (" + marginsDbr[lowerPortIndex].Length +
                                                ") does NOT equal port " + upperPortIndex + " marginsDbr array size (" + marginsDbr[upperPortIndex].Length + ")");
            }

            int index1;
            int combineArrCnt = marginsDbr[lowerPortIndex].Length;
            int combineHalfArrCnt = combineArrCnt / 2;
            // medianSegmentsAdjustment is clamped to plus or minus half the point count.
            // combineHalfArrCnt3 (half+m) is how many leading points the lower port keeps, and
            // combineHalfArrCnt2 (half-m) is where the upper port's share begins. For 8 points and
            // m=1, half is 4: the lower port keeps 0..4 and the upper supplies 3..7, 10 points in
            // all. With m=-1 the lower keeps 0..2 and the upper supplies 5..7, 6 points.
            medianSegmentsAdjustment = Math.Min(Math.Max(medianSegmentsAdjustment, -combineHalfArrCnt), combineHalfArrCnt);
            int combineHalfArrCnt2 = combineHalfArrCnt - medianSegmentsAdjustment;
            int combineHalfArrCnt3 = combineHalfArrCnt + medianSegmentsAdjustment;

            double lowerAdjust, upperAdjust;

            // The combined signal is centered midway between the two port frequencies. For 5.21
            // GHz and 5.53 GHz the center is 5.37 GHz, so lower-port frequencies shift by -160 MHz
            // and upper-port frequencies by +160 MHz.
            double centerOfSignalFrequencyHz = (lowerPortFreqHz + upperPortFreqHz) / 2;
            if (marginFreqHzAdjustment)
            {
                lowerAdjust = lowerPortFreqHz - centerOfSignalFrequencyHz;
                // Only the points each port keeps are shifted; the rest are overwritten or dropped
                // further down.
                for (index1 = 0; index1 < combineHalfArrCnt3; index1++)
                {
                    marginsFreqHz[lowerPortIndex][index1] = marginsFreqHz[lowerPortIndex][index1] + lowerAdjust;
                }
                upperAdjust = upperPortFreqHz - centerOfSignalFrequencyHz;
                for (index1 = combineHalfArrCnt2; index1 < combineArrCnt; index1++)
                {
                    marginsFreqHz[upperPortIndex][index1] = marginsFreqHz[upperPortIndex][index1] + upperAdjust;
                }
            }
            // Margins are referred to the stronger port's power. The port with the lower average
            // power has its kept margins raised by the difference and its average power set to the
            // other's. Lower at 10 dBm and upper at 12 dBm add 2 dB to lower margins 0 to
            // combineHalfArrCnt3-1. Equal powers change nothing.
            if (marginDbrAdjustment)
            {
                if (avgTxPowerDbm[lowerPortIndex] < avgTxPowerDbm[upperPortIndex])
                {
                    lowerAdjust = avgTxPowerDbm[upperPortIndex] - avgTxPowerDbm[lowerPortIndex];
                    for (index1 = 0; index1 < combineHalfArrCnt3; index1++)
                    {
                        marginsDbr[lowerPortIndex][index1] = marginsDbr[lowerPortIndex][index1] + lowerAdjust;
                    }
                    avgTxPowerDbm[lowerPortIndex] = avgTxPowerDbm[upperPortIndex];
                }
                else if (avgTxPowerDbm[upperPortIndex] < avgTxPowerDbm[lowerPortIndex])
                {
                    upperAdjust = avgTxPowerDbm[lowerPortIndex] - avgTxPowerDbm[upperPortIndex];
                    for (index1 = combineHalfArrCnt2; index1 < combineArrCnt; index1++)
                    {
                        marginsDbr[upperPortIndex][index1] = marginsDbr[upperPortIndex][index1] + upperAdjust;
                    }
                    avgTxPowerDbm[upperPortIndex] = avgTxPowerDbm[lowerPortIndex];
                }
            }

            // With no median adjustment the length stays the same and the upper port's second half
            // is copied over the lower port's second half; with 8 points, upper 4..7 replace lower
            // 4..7.
            if (medianSegmentsAdjustment == 0)
            {
                Array.Copy(marginsFreqHz[upperPortIndex], combineHalfArrCnt2, marginsFreqHz[lowerPortIndex], combineHalfArrCnt3, combineHalfArrCnt3);
                Array.Copy(marginsDbr[upperPortIndex], combineHalfArrCnt2, marginsDbr[lowerPortIndex], combineHalfArrCnt3, combineHalfArrCnt3);
            }
            else
            {
                // Otherwise the lower rows are first resized to the original count plus 2m so the
                // copy has room. Array.Resize puts a new row into the outer jagged array, so
                // callers see the new length through that same outer array. The upper rows are
                // resized only after their values were read.
                combineArrCnt += 2 * medianSegmentsAdjustment;
                Array.Resize<double>(ref marginsFreqHz[lowerPortIndex], combineArrCnt);
                Array.Resize<double>(ref marginsDbr[lowerPortIndex], combineArrCnt);
                Array.Copy(marginsFreqHz[upperPortIndex], combineHalfArrCnt2, marginsFreqHz[lowerPortIndex], combineHalfArrCnt3, combineHalfArrCnt3);
                Array.Copy(marginsDbr[upperPortIndex], combineHalfArrCnt2, marginsDbr[lowerPortIndex], combineHalfArrCnt3, combineHalfArrCnt3);
                Array.Resize<double>(ref marginsFreqHz[upperPortIndex], combineArrCnt);
                Array.Resize<double>(ref marginsDbr[upperPortIndex], combineArrCnt);
            }

            // Copies the combined result into the upper port so both ports report identical
            // arrays. Negative margins are counted as violations: 2 negatives out of 8 points give
            // 25 percent.
            double violations = 0;
            for (index1 = 0; index1 < combineArrCnt; index1++)
            {
                marginsFreqHz[upperPortIndex][index1] = marginsFreqHz[lowerPortIndex][index1];
                marginsDbr[upperPortIndex][index1] = marginsDbr[lowerPortIndex][index1];
                if (marginsDbr[lowerPortIndex][index1] < 0)
                    violations++;
            }
            marginsViolationPct[lowerPortIndex] = violations * 100 / combineArrCnt;
            marginsViolationPct[upperPortIndex] = marginsViolationPct[lowerPortIndex];
        }


        /// <summary>
        /// Loads a delimited trace file whose first line is a header and each later line one
        /// frequency point: column 0 holds the frequency and each further column one stream's
        /// amplitude. The header's first cell is skipped and the remaining cells become the chain
        /// names. Each detected failure sets the outputs to empty arrays and throws
        /// WCNCustomException. The method returns false whenever it returns normally.
        /// </summary>
        protected bool ReadFftFile(string filePathName, out string[] chain, out double[] traceFreq, out double[][] traceDataAmplitude, char fileRowSeparatorCharacter = ',')
        {
            // Quotes are removed with RemoveLeadingAndTrailingQuotes and whitespace is trimmed
            // before the emptiness check, so the check sees the cleaned path.
            if (filePathName != null) filePathName = RemoveLeadingAndTrailingQuotes(filePathName).Trim();
            if (string.IsNullOrEmpty(filePathName))
            {
                // --- chain array is equal to the number of streams ---
                chain = new string[0];
                // --- traceFreq array is equal to the number of trace samples ---
                traceFreq = new double[0];
                // --- traceDataAmplitude array is equal to the number of trace samples rows by the number of streams columns ---
                traceDataAmplitude = new double[0][];
                throw new WCNCustomException("ReadFftFile() failed: file name error '" + filePathName + "'");
            }

            string line;
            List<string> inFile = new List<string>();
            // The StreamReader is created outside the try, so a file that cannot be opened
            // surfaces as the framework's own exception rather than WCNCustomException. Only
            // errors while reading lines are wrapped.
            using (StreamReader readFile = new StreamReader(filePathName))
            {
                try
                {
                    while ((line = readFile.ReadLine()) != null)
                    {
                        inFile.Add(line);
                    }
                }
                catch (Exception ex)
                {
                    inFile.Clear();
                    // --- chain array is equal to the number of streams ---
                    chain = new string[0];
                    // --- traceFreq array is equal to the number of trace samples ---
                    traceFreq = new double[0];
                    // --- traceDataAmplitude array is equal to the number of trace samples rows by the number of streams columns ---
                    traceDataAmplitude = new double[0][];
                    throw new WCNCustomException("ReadFftFile() failed: " + ex);
                }
            }
            if (inFile.Count == 0)
            {
                // --- chain array is equal to the number of streams ---
                chain = new string[0];
                // --- traceFreq array is equal to the number of trace samples ---
                traceFreq = new double[0];
                // --- traceDataAmplitude array is equal to the number of trace samples rows by the number of streams columns ---
                traceDataAmplitude = new double[0][];
                throw new WCNCustomException("ReadFftFile() failed: '" + filePathName + "' file is null or empty");
            }
            // At least one data row must follow the header.
            if (inFile.Count < 2)
            {
                // --- chain array is equal to the number of streams ---
                chain = new string[0];
                // --- traceFreq array is equal to the number of trace samples ---
                traceFreq = new double[0];
                // --- traceDataAmplitude array is equal to the number of trace samples rows by the number of streams columns ---
                traceDataAmplitude = new double[0][];
                throw new WCNCustomException("ReadFftFile() failed: '" + filePathName + "' file contains NO trace data");
            }
            try
            {
                string[] header = inFile[0].Split(fileRowSeparatorCharacter);
                // The stream count comes from the header alone: "Freq,A,B" gives 2 streams named A
                // and B.
                int streamCount = header.Length - 1;
                // --- chain array is equal to the number of streams ---
                chain = new string[streamCount];
                int rowCount = inFile.Count - 1;
                // --- traceFreq array is equal to the number of trace samples ---
                traceFreq = new double[rowCount];
                // --- traceDataAmplitude array is equal to the number of trace samples rows by the number of streams columns ---
                traceDataAmplitude = new double[streamCount][];
                // The outer index is the stream and the inner index the sample, so
                // traceDataAmplitude[1][0] is stream B at the first frequency.
                for (int stream = 0, n = 1; stream < streamCount; stream++, n++)
                {
                    chain[stream] = header[n];
                    traceDataAmplitude[stream] = new double[rowCount];
                }
                for (int datasample = 0, n = 1; datasample < rowCount; datasample++, n++)
                {
                    // Each row is split on its own. A row with fewer fields than the header, a
                    // blank line or an unparsable number throws inside the try, and the whole read
                    // fails. Fields beyond the header's count are ignored. Numbers are parsed with
                    // the _numberStyleFloat and _formatProvider fields.
                    string[] row = inFile[n].Split(fileRowSeparatorCharacter);
                    // --- the first column holds the frequency of the trace sample ---
                    traceFreq[datasample] = double.Parse(row[0], _numberStyleFloat, _formatProvider); // --- current frequency
                    for (int stream = 0, a = 1; stream < streamCount; stream++, a++)
                    {
                        // --- continue filling the DataIn array with the trace data for the stream chain ---
                        traceDataAmplitude[stream][datasample] = double.Parse(row[a], _numberStyleFloat, _formatProvider); // --- current data amplitude at current frequency
                    }
                }
            }
            catch (Exception ex)
            {
                // --- chain array is equal to the number of streams ---
                chain = new string[0];
                // --- traceFreq array is equal to the number of trace samples ---
                traceFreq = new double[0];
                // --- traceDataAmplitude array is equal to the number of trace samples rows by the number of streams columns ---
                traceDataAmplitude = new double[0][];
                throw new WCNCustomException("ReadFftFile() failed: " + ex);
            }
            return false;
        }


        /// <summary>
        /// Writes a string to a file, creating or overwriting it. A null or blank path returns
        /// silently without writing. Any error is replaced by a WCNCustomException that carries
        /// only the path.
        /// </summary>
        protected void FileSaveString(string filePathName, ref string data)
        {
            if (filePathName != null) filePathName = RemoveLeadingAndTrailingQuotes(filePathName).Trim();
            if (string.IsNullOrEmpty(filePathName))
            {
                return;
            }

            try
            {
                using (var writeFile = new StreamWriter(filePathName))
                {
                    writeFile.Write(data);
                }
            }
            catch { throw new WCNCustomException("FileSaveString() failed; could not write file: " + filePathName); }
        }

        /// <summary>
        /// StringBuilder overload, with the same silent return on a blank path and the same error
        /// wrapping.
        /// </summary>
        protected void FileSaveString(string filePathName, StringBuilder data)
        {
            if (filePathName != null) filePathName = RemoveLeadingAndTrailingQuotes(filePathName).Trim();
            if (string.IsNullOrEmpty(filePathName))
            {
                return;
            }

            try
            {
                using (StreamWriter writeFile = new StreamWriter(filePathName))
                {
                    writeFile.Write(data);
                }
            }
            catch { throw new WCNCustomException("FileSaveString() failed; could not write file: " + filePathName); }
        }

        /// <summary>
        /// Writes the separated values in data to a file, either as one row or as one value per
        /// line, optionally with evenly spaced x-axis values. The x-axis is turned off only when
        /// start and stop are both exactly 0.0. Unlike FileSaveString, a blank path or empty data
        /// throws, and data itself is edited in place when separators are replaced.
        /// </summary>
        protected void FileSaveText(StringBuilder data, char asciiResultsSeparatorCharacter = ',', string filePathName = "",
                                    double fileXaxisStartValue = 0.0, double fileXaxisStopValue = 0,
                                    bool fileDataInColumn = false, char fileRowSeparatorCharacter = ',')
        {
            // Trace output goes through Trace.WriteLineIf only when the _scpiTraceEnabled field is
            // set, at the level checked on _scpiTraceSwitch.
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] FileSaveText(): called");

            if (filePathName != null) filePathName = RemoveLeadingAndTrailingQuotes(filePathName).Trim();
            if (string.IsNullOrEmpty(filePathName))
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError,
                                                            "[SCPI] FileSaveText() failed: filePathName is null or empty");
                throw new WCNCustomException("ScpiQuerySave() failed: FileSaveText is null or empty");
            }

            if (data == null || data.Length == 0)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] FileSaveText() failed '" +
                                                            filePathName + "': data is null or empty");
                throw new WCNCustomException("FileSaveText() failed '" + filePathName + "': data is null or empty");
            }

            // st separates an x-axis value from its data value, and x-axis values from each other.
            string st = char.ToString(fileRowSeparatorCharacter);
            try
            {
                if (fileDataInColumn)
                {
                    // --- the user wants the data in column format ---
                    if (fileXaxisStartValue == 0.0 && fileXaxisStopValue == 0.0)
                    {
                        // --- the user does not want to add the xaxis data to the file ---
                        if (char.ToString(asciiResultsSeparatorCharacter) != Environment.NewLine)
                        {
                            // --- put each value of the data string on its own line ---
                            data.Replace(char.ToString(asciiResultsSeparatorCharacter), Environment.NewLine);
                        }
                        // --- parse the data string and write data amplitude to file for each line ---
                        using (StreamWriter writeFile = new StreamWriter(filePathName))
                        {
                            // The separators in the caller's builder have already been turned into
                            // line breaks, so "1,2,3" is written as three lines.
                            writeFile.WriteLine(data);
                        }
                    }
                    else
                    {
                        // --- the user wants to add the xaxis data to the file ---
                        int counter = 0;
                        int start = 0;
                        int dataCount = data.Length;
                        for (int index = 0; index < dataCount; index++)
                        {
                            // counter is the number of separators, which is the number of
                            // intervals between values; the x step is (stop-start)/counter.
                            if (data[index] == asciiResultsSeparatorCharacter) counter++;
                        }
                        // --- parse the data string and write data amplitude to file for each line ---
                        using (StreamWriter writeFile = new StreamWriter(filePathName))
                        {
                            int n = 0;
                            int i;
                            do
                            {
                                for (i = start; i < dataCount; i++)
                                {
                                    if (data[i] == asciiResultsSeparatorCharacter) break;
                                }
                                // Writes one line per value with its x position: data "a,b,c",
                                // start 0 and stop 10 give "0,a", "5,b", "10,c". With a single
                                // value counter is zero, and the double division makes the
                                // computed x NaN.
                                writeFile.WriteLine(((fileXaxisStopValue - fileXaxisStartValue) / counter * (n++) + fileXaxisStartValue)
                                                        + st + data.ToString(start, i - start));
                                // The loop ends once the scan reaches the end without finding a
                                // separator, so the last value is written before exit. A trailing
                                // separator therefore produces a final line with an empty value.
                                start = i + 1;
                            }
                            while (i < dataCount);
                        }
                    }
                }
                else
                {
                    // --- the user does not want the data in column format ---
                    using (StreamWriter writeFile = new StreamWriter(filePathName))
                    {
                        // Row mode puts the x-axis values on a line of their own: "a,b,c" with 0
                        // to 10 writes "0,5,10" above the data line.
                        if (fileXaxisStartValue != 0.0 || fileXaxisStopValue != 0.0)
                        {
                            // --- the user wants the xaxis data written to the file ---
                            int counter = 0;
                            int dataCount = data.Length;
                            for (int index = 0; index < dataCount; index++)
                            {
                                if (data[index] == asciiResultsSeparatorCharacter) counter++;
                            }
                            // --- write the xaxis values as the first line ---
                            int count = counter + 1;
                            writeFile.Write(fileXaxisStartValue);
                            // count is the number of values. The start value is written first
                            // without a separator, and the other count-1 values follow, each
                            // preceded by st; the last one lands on stop.
                            for (int index = 1; index < count; index++)
                            {
                                writeFile.Write(st + ((fileXaxisStopValue - fileXaxisStartValue) / counter * index + fileXaxisStartValue));
                            }
                            writeFile.WriteLine();
                        }
                        // The data is converted to the file's separator in place, so the caller's
                        // StringBuilder keeps the new separators after the call.
                        if (asciiResultsSeparatorCharacter != fileRowSeparatorCharacter)
                        {
                            data.Replace(asciiResultsSeparatorCharacter, fileRowSeparatorCharacter);
                        }
                        writeFile.WriteLine(data);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while writing is traced and rethrown as WCNCustomException with the
                // path and the original exception text.
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] FileSaveText() failed: '" + filePathName + "', " + ex);
                throw new WCNCustomException("FileSaveText() failed: '" + filePathName + "', " + ex);
            }
        }

        /// <summary>
        /// Pads an array in place to arrayCount elements and never shrinks it. When value is given
        /// the new slots get it: {1,2} padded to 4 with 9 gives {1,2,9,9}. Without value, a
        /// one-element array is repeated ({7} becomes {7,7,7,7}), and a longer array that is still
        /// short throws WCNCustomException.
        /// </summary>
        protected void FillArrayElements(int arrayCount, ref uint[] referenceArray, uint? value = null)
        {
            // --- fill the reference array with 'value' to the required 'arraycount' ---
            int refCount = referenceArray == null ? 0 : referenceArray.Length;
            if (refCount >= arrayCount)
            {
                return;
            }
            if (!value.HasValue && refCount > 1 && refCount < arrayCount) throw new WCNCustomException("FillArrayElements() failed " + referenceArray +
                                    ": array count (" + refCount + ") is incompatible with the fill count of " + arrayCount);
            if (!value.HasValue && refCount != 0) value = referenceArray[0];

            // Array.Resize creates a new array when referenceArray is null, and the ref parameter
            // hands that new array back to the caller.
            Array.Resize<uint>(ref referenceArray, arrayCount);
            for (int index = refCount; index < arrayCount; index++)
            {
                // value.Value throws InvalidOperationException when no value was given and the
                // array started null or empty; by then the caller's array has already been
                // resized.
                referenceArray[index] = value.Value;
            }
        }

        /// <summary>
        /// int overload with the same padding rules as the uint one.
        /// </summary>
        protected void FillArrayElements(int arrayCount, ref int[] referenceArray, int? value = null)
        {
            // --- fill the reference array with 'value' to the required 'arraycount' ---
            int refCount = referenceArray == null ? 0 : referenceArray.Length;
            if (refCount >= arrayCount)
            {
                return;
            }
            if (!value.HasValue && refCount > 1 && refCount < arrayCount) throw new WCNCustomException("FillArrayElements() failed " + referenceArray +
                                    ": array count (" + refCount + ") is incompatible with the fill count of " + arrayCount);
            if (!value.HasValue && refCount != 0) value = referenceArray[0];

            Array.Resize<int>(ref referenceArray, arrayCount);
            for (int index = refCount; index < arrayCount; index++)
            {
                referenceArray[index] = value.Value;
            }
        }

        /// <summary>
        /// double overload with the same padding rules as the uint one.
        /// </summary>
        protected void FillArrayElements(int arrayCount, ref double[] referenceArray, double? value = null)
        {
            // --- fill the reference array with 'value' to the required 'arraycount' ---
            int refCount = referenceArray == null ? 0 : referenceArray.Length;
            if (refCount >= arrayCount)
            {
                return;
            }
            if (!value.HasValue && refCount > 1 && refCount < arrayCount) throw new WCNCustomException("FillArrayElements() failed " + referenceArray +
                                    ": array count (" + refCount + ") is incompatible with the fill count of " + arrayCount);
            if (!value.HasValue && refCount != 0) value = referenceArray[0];

            Array.Resize<double>(ref referenceArray, arrayCount);
            for (int index = refCount; index < arrayCount; index++)
            {
                referenceArray[index] = value.Value;
            }
        }

        /// <summary>
        /// The string overload differs from the numeric ones. A null or blank value counts as
        /// missing after trimming, so the first element is used instead. An array that starts null
        /// or empty is padded with empty strings rather than throwing. An explicit empty string
        /// skips the length check: {"a","b"} padded to 4 with "" gives {"a","b","a","a"}.
        /// </summary>
        protected void FillArrayElements(int arrayCount, ref string[] referenceArray, string value = null)
        {
            // --- fill the reference array with 'value' to the required 'arraycount' ---
            int refCount = referenceArray == null ? 0 : referenceArray.Length;
            if (refCount >= arrayCount)
            {
                return;
            }
            if (value == null && refCount > 1 && refCount < arrayCount) throw new WCNCustomException("FillArrayElements() failed " + referenceArray +
                                    ": array count (" + refCount + ") is incompatible with the fill count of " + arrayCount);
            // A given value is trimmed before use, while a first element used as the fallback is
            // copied exactly as stored.
            value = string.IsNullOrEmpty(value) ? ("") : value.Trim();
            if (value.Length == 0 && refCount != 0) value = referenceArray[0];

            Array.Resize<string>(ref referenceArray, arrayCount);
            for (int index = refCount; index < arrayCount; index++)
            {
                referenceArray[index] = value;
            }
        }
    }
}
