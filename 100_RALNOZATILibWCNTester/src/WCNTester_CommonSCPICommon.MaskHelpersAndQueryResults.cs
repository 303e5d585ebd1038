/*
 * Holds the shared helpers of the instrument class: converting per-port data between layouts,
 * parsing index lists and quoted text, interpolating measurements, and turning comma-separated or
 * binary instrument replies into arrays. A port mask's set bits mark the ports in use. An "active"
 * array holds one entry per set bit in ascending bit order. A "bit mask" array holds one entry per
 * bit position up to the highest set bit, and the Move helpers convert between the two layouts.
 * The query readers send a command through the stream instrument, split the reply, and use a
 * leading status token to choose between parsing values and filling error indicators, wrapping
 * failures in WCNCustomException. Defining TRACE keeps the Trace.WriteLineIf calls in this file
 * compiled.
 */
#define TRACE

using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.WCNTester;
using System.Xml.Serialization;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Defines the <see cref="WCNTester_CommonSCPICommon"/> class.
    /// </summary>
    public partial class WCNTester_CommonSCPICommon : StreamInstrument
    {
        #region Protected Methods

        /// <summary>
        /// The FillArrayElements.
        /// </summary>
        /// <param name="arrayCount">The arrayCount<see cref="int"/>.</param>
        /// <param name="referenceArray">The referenceArray<see cref="bool[]"/>.</param>
        /// <param name="value">The value<see cref="bool?"/>.</param>
        protected void FillArrayElements(int arrayCount, ref bool[] referenceArray, bool? value = default)
        {
            // Grows referenceArray to arrayCount elements, filling only the new slots; a null
            // array counts as length 0.
            int arrayCountOld = (referenceArray == null) ? 0 : referenceArray.Length;
            // The array is never shrunk, so an equal or longer array is left untouched.
            if (arrayCountOld >= arrayCount) return;
            // A null value is the same as default for bool?. Without an explicit value, only an
            // array of length 0 or 1 may be grown; a partial array of two or more elements cannot
            // be extended in a meaningful way, so it throws.
            if ((value == default) && (arrayCountOld > 1) && (arrayCountOld < arrayCount))
                throw new WCNCustomException("FillArrayElements() failed " + referenceArray + ": array count (" + arrayCountOld + ") is incompatible with the fill count of " + arrayCount);
            // A single-element array repeats its element, e.g. [true] grown to 3 becomes [true,
            // true, true]. When the array was null or empty, a value must be given, because
            // value.Value is read below.
            if ((value == default) && (arrayCountOld != 0))
                value = referenceArray[0];
            // Array.Resize keeps the existing elements and, for a null reference, allocates a new
            // array.
            Array.Resize(ref referenceArray, arrayCount);
            for (int i = arrayCountOld; i < arrayCount; i++)
                referenceArray[i] = value.Value;
        }

        /// <summary>
        /// The DbWattAverage2Points.
        /// </summary>
        /// <param name="xDb">The xDb<see cref="double"/>.</param>
        /// <param name="x1Db">The x1Db<see cref="double"/>.</param>
        /// <returns>The <see cref="double"/>.</returns>
        protected double DbWattAverage2Points(double xDb, double x1Db)
        {
            try
            {
                // Converts both dB values to linear power, averages them and converts back.
                // Example: 0 dB and 10 dB give 1 and 10, average 5.5, so the result is about 7.40
                // dB, not 5 dB.
                double avgW = (Math.Pow(10, xDb / 10) + Math.Pow(10, x1Db / 10)) / 2;
                // Only an exactly zero linear average prints as "0"; it appears when both inputs
                // are so low that Math.Pow underflows. Returning 0 there avoids Log10(0), which
                // would be negative infinity.
                return (avgW.ToString() == "0") ? 0 : 10 * Math.Log10(avgW);
            }
            catch (Exception e)
            {
                // Any arithmetic failure is rethrown as WCNCustomException with the original
                // exception text appended.
                throw new WCNCustomException("DbWattAverage2Points() failed: " + e);
            }
        }

        /// <summary>
        /// The DbWattInterpolate2Points.
        /// </summary>
        /// <param name="xDb">The xDb<see cref="double"/>.</param>
        /// <param name="x0Db">The x0Db<see cref="double"/>.</param>
        /// <param name="x1Db">The x1Db<see cref="double"/>.</param>
        /// <param name="y0Db">The y0Db<see cref="double"/>.</param>
        /// <param name="y1Db">The y1Db<see cref="double"/>.</param>
        /// <returns>The <see cref="double"/>.</returns>
        protected double DbWattInterpolate2Points(double xDb, double x0Db, double x1Db, double y0Db, double y1Db)
        {
            double avgW;
            try
            {
                // If the two x points coincide, interpolation would divide by zero, so the else
                // branch averages the two y values instead.
                if ((x1Db - x0Db).ToString() != "0")
                {
                    // Interpolates x and y both on a linear power scale. Example: x=3, x0=0,
                    // x1=10, y0=0, y1=10 dB gives x about 1.995, x0W=1, x1W=10; (0.995/9)*9+1 =
                    // 1.995, which is back to about 3 dB.
                    double x0W = Math.Pow(10, x0Db / 10), y0W = Math.Pow(10, y0Db / 10);
                    avgW = (Math.Pow(10, xDb / 10) - x0W) / (Math.Pow(10, x1Db / 10) - x0W) * (Math.Pow(10, y1Db / 10) - y0W) + y0W;
                }
                else
                {
                    // Degenerate case: the power average of y0 and y1, the same rule as
                    // DbWattAverage2Points.
                    avgW = (Math.Pow(10, y1Db / 10) + Math.Pow(10, y0Db / 10)) / 2;
                }
                // Same zero guard as the average helper, to keep Log10 away from zero.
                return (avgW.ToString() == "0") ? 0 : 10 * Math.Log10(avgW);
            }
            catch (Exception e)
            {
                throw new WCNCustomException("DbWattInterpolate2Points() failed: " + e);
            }
        }

        /// <summary>
        /// The LinearInterpolate2Points.
        /// </summary>
        /// <param name="x">The x<see cref="double"/>.</param>
        /// <param name="x0">The x0<see cref="double"/>.</param>
        /// <param name="x1">The x1<see cref="double"/>.</param>
        /// <param name="y0">The y0<see cref="double"/>.</param>
        /// <param name="y1">The y1<see cref="double"/>.</param>
        /// <returns>The <see cref="double"/>.</returns>
        protected double LinearInterpolate2Points(double x, double x0, double x1, double y0, double y1)
        {
            try
            {
                // Straight-line interpolation, with no range check, so x outside [x0, x1]
                // extrapolates. Example: x=2, x0=0, x1=4, y0=10, y1=20 gives 0.5*10+10 = 15. Equal
                // x0 and x1 return the mean of y0 and y1.
                return ((x1 - x0).ToString() != "0") ?
                    (x - x0) / (x1 - x0) * (y1 - y0) + y0 :
                    (y0 + y1) / 2;
            }
            catch (Exception e)
            {
                throw new WCNCustomException("LinearInterolate2Points() failed: " + e);
            }
        }

        /// <summary>
        /// The BilinearInterpolate4Points.
        /// </summary>
        /// <param name="x">The x<see cref="double"/>.</param>
        /// <param name="x0">The x0<see cref="double"/>.</param>
        /// <param name="x1">The x1<see cref="double"/>.</param>
        /// <param name="y0">The y0<see cref="double"/>.</param>
        /// <param name="y1">The y1<see cref="double"/>.</param>
        /// <param name="y0P">The y0P<see cref="double"/>.</param>
        /// <param name="y1P">The y1P<see cref="double"/>.</param>
        /// <param name="z">The z<see cref="double"/>.</param>
        /// <param name="z0">The z0<see cref="double"/>.</param>
        /// <param name="z1">The z1<see cref="double"/>.</param>
        /// <returns>The <see cref="double"/>.</returns>
        protected double BilinearInterpolate4Points(double x, double x0, double x1, double y0, double y1, double y0P, double y1P, double z, double z0, double z1)
        {
            try
            {
                // y0/y1 are the values at x0/x1 on the z0 row, and y0P/y1P the values at x0/x1 on
                // the z1 row. The full case interpolates along x in each row, then along z between
                // the rows.
                if ((x1 - x0).ToString() != "0" && (z1 - z0).ToString() != "0")
                {
                    // Example: x=1, x0=0, x1=2 gives xFactor 0.5. With y0=0 and y1=10, avg is 5.
                    // With y0P=20 and y1P=40, the z1 row gives 30. With z=0.25, z0=0, z1=1 the
                    // result is 0.25*(30-5)+5 = 11.25.
                    double xFactor = (x - x0) / (x1 - x0);
                    double avg = xFactor * (y1 - y0) + y0;
                    return (z - z0) / (z1 - z0) * (xFactor * (y1P - y0P) + y0P - avg) + avg;
                }
                // With both axes degenerate, no weighting is possible, so the plain mean of all
                // four corners is returned.
                if ((x1 - x0).ToString() == "0" && (z1 - z0).ToString() == "0")
                    return (y0 + y1 + y0P + y1P) / 4;
                // With only x degenerate, each row collapses to its mean and only the z weighting
                // is applied.
                if ((x1 - x0).ToString() == "0")
                {
                    double avgYs = (y0 + y1) / 2;
                    return (z - z0) / (z1 - z0) * ((y0P + y1P) / 2 - avgYs) + avgYs;
                }
                else
                {
                    // With only z degenerate, each row is interpolated along x and the two row
                    // results are averaged.
                    double xFactor = (x - x0) / (x1 - x0);
                    return (xFactor * (y1 - y0) + y0 + (xFactor * (y1P - y0P) + y0P)) / 2;
                }
            }
            catch (Exception e)
            {
                // Wraps any failure with the method name for the caller.
                throw new WCNCustomException("BilinearInterpolate4Points() failed: " + e);
            }
        }

        /// <summary>
        /// The CheckZeroMaskError.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <returns>The <see cref="uint"/>.</returns>
        protected uint CheckZeroMaskError(uint portMask)
        {
            // Returns the mask unchanged when it is nonzero, so callers can validate and use a
            // mask in one expression.
            if (portMask == 0) throw new WCNCustomException("CheckZeroMaskError() failed: No specified ports, port mask = zero (0)");
            return portMask;
        }

        /// <summary>
        /// The MoveActiveMaskDataToBitMaskData.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <param name="activePortCount">The activePortCount<see cref="int"/>.</param>
        /// <param name="totalPortCount">The totalPortCount<see cref="int"/>.</param>
        /// <param name="portData">The portData<see cref="int[]"/>.</param>
        protected void MoveActiveMaskDataToBitMaskData(uint portMask, int activePortCount, int totalPortCount, ref int[] portData)
        {
            // Nothing to expand for null or empty data, or when every port is active. Callers must
            // pass activePortCount equal to the set bits below totalPortCount, and data with at
            // least that many entries.
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount) return;
            // The unused-port marker is clamped into the int range before the cast, so an
            // out-of-range marker saturates instead of wrapping.
            int _portDataUnsetValue = (int)Math.Min(Math.Max(_qsprUnUsedPortIndicator, int.MinValue), int.MaxValue);
            // Grow first so every bit position has a slot. The original active values still sit at
            // the front.
            Array.Resize(ref portData, totalPortCount);
            // Walks from the top bit down. The read index never exceeds the write index, so no
            // active value is overwritten before it is moved. Example: mask 0b101, data [a,b],
            // total 3 ends as [a, unused, b].
            for (int portIndexTotal = totalPortCount - 1, portIndexActive = activePortCount - 1; portIndexTotal >= 0; portIndexTotal--)
                portData[portIndexTotal] = (((portMask >> portIndexTotal) & 1U) != 0) ? portData[portIndexActive--] : _portDataUnsetValue;
        }

        /// <summary>
        /// The MoveActiveMaskDataToBitMaskData.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <param name="activePortCount">The activePortCount<see cref="int"/>.</param>
        /// <param name="totalPortCount">The totalPortCount<see cref="int"/>.</param>
        /// <param name="portData">The portData<see cref="double[]"/>.</param>
        protected void MoveActiveMaskDataToBitMaskData(uint portMask, int activePortCount, int totalPortCount, ref double[] portData)
        {
            // Same top-down expansion as the int overload, but unused positions receive the marker
            // unclamped as a double.
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount) return;
            Array.Resize(ref portData, totalPortCount);
            for (int portIndexTotal = totalPortCount - 1, portIndexActive = activePortCount - 1; portIndexTotal >= 0; portIndexTotal--)
                portData[portIndexTotal] = (((portMask >> portIndexTotal) & 1U) != 0) ? portData[portIndexActive--] : _qsprUnUsedPortIndicator;
        }

        /// <summary>
        /// The MoveActiveMaskDataToBitMaskData.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <param name="activePortCount">The activePortCount<see cref="int"/>.</param>
        /// <param name="totalPortCount">The totalPortCount<see cref="int"/>.</param>
        /// <param name="portData">The portData<see cref="double[][]"/>.</param>
        protected void MoveActiveMaskDataToBitMaskData(uint portMask, int activePortCount, int totalPortCount, ref double[][] portData)
        {
            // Expands jagged per-port data. Inner arrays are copied element by element rather than
            // by reference.
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount) return;
            // After the outer resize, the new trailing slots are null. Array.Resize on a null slot
            // allocates it.
            Array.Resize(ref portData, totalPortCount);
            for (int portIndexTotal = totalPortCount - 1, portIndexActive = activePortCount - 1; portIndexTotal >= 0; portIndexTotal--)
            {
                if (((portMask >> portIndexTotal) & 1U) != 0)
                {
                    // The destination inner array is sized to the source port's length before
                    // copying, so ports may carry different sample counts.
                    Array.Resize(ref portData[portIndexTotal], portData[portIndexActive].Length);
                    // The active index is decremented only after its length is read for the copy
                    // count.
                    Array.Copy(portData[portIndexActive], portData[portIndexTotal], portData[portIndexActive--].Length);
                }
                else
                    Array.Resize(ref portData[portIndexTotal], 0);
            }
        }

        /// <summary>
        /// The MoveBitMaskDataToActiveMaskData.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <param name="activePortCount">The activePortCount<see cref="int"/>.</param>
        /// <param name="totalPortCount">The totalPortCount<see cref="int"/>.</param>
        /// <param name="portData">The portData<see cref="int[]"/>.</param>
        protected void MoveBitMaskDataToActiveMaskData(uint portMask, int activePortCount, int totalPortCount, ref int[] portData)
        {
            // Inverse of the expansion: compacts a bit-position array down to one entry per set
            // bit, with the same early-return conditions.
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount) return;
            // The test bit doubles each pass. The write index never passes the read index, so
            // in-place compaction is safe from overwrites. Example: [a, unused, b] with mask 0b101
            // becomes [a, b].
            for (int portIndexTotal = 0, portIndexActive = 0, portMaskMemsic = 1; portIndexTotal < totalPortCount; portIndexTotal++, portMaskMemsic = portMaskMemsic << 1)
            {
                if ((portMask & portMaskMemsic) != 0)
                {
                    portData[portIndexActive++] = portData[portIndexTotal];
                }
            }
            // Trims the array to the active count, dropping the leftover tail.
            Array.Resize(ref portData, activePortCount);
        }

        /// <summary>
        /// The MoveBitMaskDataToActiveMaskData.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <param name="activePortCount">The activePortCount<see cref="int"/>.</param>
        /// <param name="totalPortCount">The totalPortCount<see cref="int"/>.</param>
        /// <param name="portData">The portData<see cref="double[]"/>.</param>
        protected void MoveBitMaskDataToActiveMaskData(uint portMask, int activePortCount, int totalPortCount, ref double[] portData)
        {
            // Double overload of the same in-place compaction. Entries for cleared bits are
            // discarded whatever their value.
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount) return;
            for (int portIndexTotal = 0, portIndexActive = 0, portMaskMemsic = 1; portIndexTotal < totalPortCount; portIndexTotal++, portMaskMemsic = portMaskMemsic << 1)
            {
                if ((portMask & portMaskMemsic) != 0)
                {
                    portData[portIndexActive++] = portData[portIndexTotal];
                }
            }
            Array.Resize(ref portData, activePortCount);
        }

        /// <summary>
        /// The MoveBitMaskDataToActiveMaskData.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <param name="activePortCount">The activePortCount<see cref="int"/>.</param>
        /// <param name="totalPortCount">The totalPortCount<see cref="int"/>.</param>
        /// <param name="portData">The portData<see cref="double[][]"/>.</param>
        protected void MoveBitMaskDataToActiveMaskData(uint portMask, int activePortCount, int totalPortCount, ref double[][] portData)
        {
            // Jagged compaction: each selected port's inner array is copied into the next active
            // slot.
            if (portData == null || portData.Length == 0 || activePortCount == totalPortCount) return;
            for (int portIndexTotal = 0, portIndexActive = 0, portMaskMemsic = 1; portIndexTotal < totalPortCount; portIndexTotal++, portMaskMemsic = portMaskMemsic << 1)
            {
                if ((portMask & portMaskMemsic) != 0)
                {
                    // The destination is resized to the source length first, so Array.Copy has
                    // room even when port lengths differ.
                    Array.Resize(ref portData[portIndexActive], portData[portIndexTotal].Length);
                    // Copies values rather than sharing references. When both indexes are equal,
                    // the array is copied onto itself unchanged.
                    Array.Copy(portData[portIndexTotal], portData[portIndexActive++], portData[portIndexTotal].Length);
                }
            }
            // Slots past the active count are dropped together with their inner arrays.
            Array.Resize(ref portData, activePortCount);
        }

        /// <summary>
        /// The MaskActiveCount.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        protected int MaskActiveCount(uint portMask)
        {
            // Counts set bits by shifting the mask right until it is empty. Example: 0b1011 gives
            // 3. A zero mask gives 0.
            uint activePortCount = portMask & (uint)1;
            while ((portMask >>= 1) != 0)
                activePortCount += portMask & (uint)1;
            return (int)activePortCount;
        }

        /// <summary>
        /// The MaskActiveCount.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <param name="totalPortCount">The totalPortCount<see cref="int"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        protected int MaskActiveCount(uint portMask, out int totalPortCount)
        {
            // Counts set bits and also reports totalPortCount, which is the highest set bit
            // position plus one. Example: 0b1010 gives 2 active and a total of 4.
            uint activePortCount = 0;
            totalPortCount = 0;
            // C# masks uint shift counts to five bits, so a shift by 32 acts like a shift by 0.
            // The limit of 32 stops an endless loop on masks with bit 31 set.
            while (totalPortCount < 32 && (portMask >> totalPortCount) != 0)
            {
                activePortCount += (portMask >> totalPortCount) & (uint)1;
                totalPortCount++;
            }
            return (int)activePortCount;
        }

        /// <summary>
        /// The MaskActiveCount.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <param name="activePortIndexes">The activePortIndexes<see cref="int[]"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        protected int MaskActiveCount(uint portMask, out int[] activePortIndexes)
        {
            // Room for every bit of a uint. The array is trimmed to the real count afterwards.
            activePortIndexes = new int[32];//hard-coded 32 value
            int activePortCount = 0;
            // Records set bit positions in ascending order. Example: 0b1010 yields [1, 3] and
            // returns 2. The loop stops as soon as no higher bits remain.
            for (uint test = 0; test < 32 && (portMask >> (int)test) != 0; test++)
            {
                if (((portMask >> (int)test) & (uint)1) != 0)
                {
                    activePortIndexes[activePortCount++] = (int)test;
                }
            }
            // A zero mask leaves an empty array.
            Array.Resize(ref activePortIndexes, activePortCount);
            return activePortCount;
        }

        /// <summary>
        /// The MaskTotalCount.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        protected int MaskTotalCount(uint portMask)
        {
            // Returns the highest set bit position plus one. Examples: 0 gives 0, 0b100 gives 3,
            // 0x80000000 gives 32. The bound of 32 guards against the masked shift count.
            int totalPortCount = 0;
            while (totalPortCount < 32 && (portMask >> totalPortCount) != 0)
                totalPortCount++;
            return totalPortCount;
        }

        /// <summary>
        /// The MaskBitsAllOn.
        /// </summary>
        /// <param name="portMask">The portMask<see cref="uint"/>.</param>
        /// <returns>The <see cref="uint"/>.</returns>
        protected uint MaskBitsAllOn(uint portMask)
        {
            int totalPortCount = 0;
            while (totalPortCount < 32 && (portMask >> totalPortCount) != 0)
                totalPortCount++;
            // Builds a mask with every bit up to the highest set bit turned on. Example: 0b1010
            // gives 0b1111. At 32 bits, 1U<<32 would act as 1U<<0, so all ones is returned
            // directly.
            return (totalPortCount < 32) ? (1U << totalPortCount) - 1 : 0xFFFFFFFF;
        }

        /// <summary>
        /// The ParseTextIndexes.
        /// </summary>
        /// <param name="text">The text<see cref="string"/>.</param>
        /// <param name="maxValue">The maxValue<see cref="int"/>.</param>
        /// <param name="textSeparatorCharacter">The textSeparatorCharacter<see cref="char"/>.</param>
        /// <param name="arrayLength">The arrayLength<see cref="int"/>.</param>
        /// <returns>The <see cref="int[]"/>.</returns>
        protected int[] ParseTextIndexes(string text, out int maxValue, char textSeparatorCharacter = ',', int arrayLength = 0)
        {
            // maxValue stays -1 when nothing is parsed, which includes null or empty text.
            maxValue = -1;
            if (!string.IsNullOrEmpty(text))
            {
                // Every '-' becomes a range separator, so "2-5" parses like "2:5". A minus sign
                // therefore can never mark a negative number.
                text = text.Replace('-', ':'); //correcting potential user input error where: start:end:by becomes start-end:by

                int indexFirstChar = 0;
                int indexNextSeparator;
                int length = text.Length;
                char rangeSeparatorCharacter = ':';
                char rangeWildcardCharacter = '*';
                // A negative array length is treated as 0, which disables the '*' wildcard.
                if (arrayLength < 0) arrayLength = 0;

                List<int> valueList = new List<int>();
                do
                {
                    int valueInt;
                    string valueString;
                    double valueFloat;
                    int indexRangeSeparator, indexNextRangeSeparator, indexWildcard;
                    int valueIntStart, valueIntEnd, valueIntBy, valueIntA, x;

                    // Splits on the item separator. The last item runs to the end of the text.
                    indexNextSeparator = text.IndexOf(textSeparatorCharacter, indexFirstChar);
                    string rangeString = text.Substring(indexFirstChar, ((indexNextSeparator == -1) ? length : indexNextSeparator) - indexFirstChar);

                    // A plain number is tried first and truncated toward zero by the int cast, so
                    // "3.7" adds 3. Items that match no branch, such as an empty item between two
                    // separators, are skipped silently.
                    if (double.TryParse(rangeString, _numberStyleFloat, _formatProvider, out valueFloat))
                    {
                        valueInt = (int)valueFloat;
                        if (maxValue < valueInt) maxValue = valueInt;
                        valueList.Add(valueInt);

                    }
                    else if ((indexRangeSeparator = rangeString.IndexOf(rangeSeparatorCharacter)) != -1)
                    {
                        // Range form is start:end or start:end:by. If the end fails to parse, only
                        // the start is added.
                        int _lengthString = rangeString.Length;

                        //"start" value
                        valueString = rangeString.Substring(0, (indexRangeSeparator != -1) ? indexRangeSeparator : _lengthString);
                        // A '*' anywhere in the start token replaces the whole token with
                        // arrayLength-1. Example: "*:0" with arrayLength 5 counts down 4,3,2,1,0.
                        // Without an array length, the wildcard throws.
                        if ((indexWildcard = valueString.IndexOf(rangeWildcardCharacter)) != -1 && arrayLength == 0)
                            throw new WCNCustomException("ParseTextIndexes() failed: the wildcard character '*' is not supported");
                        if (indexWildcard != -1)
                            valueString = ((int)(arrayLength - 1)).ToString();
                        if (double.TryParse(valueString, _numberStyleFloat, _formatProvider, out valueFloat))
                        {
                            valueIntStart = (int)valueFloat;
                            // Moves past the first ':' so the end token, and the search for a
                            // second ':', start after it.
                            indexRangeSeparator++;

                            //"end" value
                            indexNextRangeSeparator = rangeString.IndexOf(rangeSeparatorCharacter, indexRangeSeparator);
                            // The end token stops at a second ':' or at the end of the item. A '*'
                            // here becomes arrayLength-1, e.g. "0:*" with arrayLength 5 gives
                            // 0..4.
                            valueString = rangeString.Substring(indexRangeSeparator, ((indexNextRangeSeparator != -1) ? indexNextRangeSeparator : _lengthString) - indexRangeSeparator);
                            if ((indexWildcard = valueString.IndexOf(rangeWildcardCharacter)) != -1 && arrayLength == 0)
                                throw new WCNCustomException("ParseTextIndexes() failed: the wildcard character '*' is not supported");
                            if (indexWildcard != -1)
                                valueString = ((int)(arrayLength - 1)).ToString();
                            if (double.TryParse(valueString, _numberStyleFloat, _formatProvider, out valueFloat))
                            {
                                valueIntEnd = (int)valueFloat;
                                // The step defaults to 1 when no third field is given.
                                valueIntBy = 1;

                                //"by" value
                                if (indexNextRangeSeparator != -1)
                                {
                                    indexRangeSeparator = rangeString.IndexOf(rangeSeparatorCharacter, indexRangeSeparator);
                                    // Everything after the second ':' is the step. An unparsable
                                    // step keeps the default of 1.
                                    valueString = rangeString.Substring(indexRangeSeparator + 1);
                                    if (double.TryParse(valueString, _numberStyleFloat, _formatProvider, out valueFloat))
                                        valueIntBy = (int)valueFloat;
                                    // A zero step could never reach the end value, so it is
                                    // rejected.
                                    if (valueIntBy == 0)
                                        throw new WCNCustomException("ParseTextIndexes() failed: the range step cannot be zero");
                                }

                                // Ascending ranges need start below end. Equal values fall to the
                                // descending branch, which adds the single value once.
                                if (valueIntStart < valueIntEnd)
                                {
                                    // maxValue is set to the last value the loop actually reaches,
                                    // not to end. Example: "2:9:3" adds 2,5,8, and ((9-2)/3)*3+2 =
                                    // 8 becomes the max.
                                    if ((valueIntStart + valueIntBy) > valueIntEnd)
                                    {
                                        if (maxValue < valueIntStart) maxValue = valueIntStart;
                                    }
                                    else
                                    {
                                        // Integer division drops the partial step, giving the last
                                        // reachable value.
                                        valueIntA = ((valueIntEnd - valueIntStart) / valueIntBy) * valueIntBy + valueIntStart;
                                        if (maxValue < valueIntA) maxValue = valueIntA;
                                    }
                                    //for ascending value_start:value_end
                                    for (x = valueIntStart; x <= valueIntEnd; x += valueIntBy)
                                        valueList.Add(x);
                                }
                                else
                                {
                                    // In a descending range, start is the largest value. Example:
                                    // "9:2:3" adds 9,6,3 with max 9.
                                    if (maxValue < valueIntStart) maxValue = valueIntStart;
                                    //for descending value_start:value_end
                                    for (x = valueIntStart; x >= valueIntEnd; x -= valueIntBy)
                                        valueList.Add(x);
                                }
                            }
                            else
                            {
                                // Start parsed but end did not, so the item is treated as the
                                // single start value.
                                valueInt = valueIntStart;
                                if (maxValue < valueInt) maxValue = valueInt;
                                valueList.Add(valueInt);
                            }
                        }
                    }
                    else if ((indexWildcard = rangeString.IndexOf(rangeWildcardCharacter)) != -1)
                    {
                        // A bare '*' item means the last index, arrayLength-1, and needs a
                        // positive array length.
                        if (arrayLength == 0)
                            throw new WCNCustomException("ParseTextIndexes() failed: the wildcard character '*' is not supported");
                        valueInt = (int)(arrayLength - 1);
                        if (maxValue < valueInt) maxValue = valueInt;
                        valueList.Add(valueInt);
                    }

                    // After the last item, indexNextSeparator is -1, so this becomes 0 and the
                    // loop ends on the while test.
                    indexFirstChar = indexNextSeparator + 1;

                } while (indexNextSeparator != -1);
                // Values keep input order and may repeat. RemoveDuplicateElements can be applied
                // afterwards.
                return valueList.ToArray<int>();
            }
            // Null or empty text yields an empty array with maxValue -1.
            return new int[0];
        }

        /// <summary>
        /// The RemoveDuplicateElements.
        /// </summary>
        /// <param name="array">The array<see cref="int[]"/>.</param>
        /// <returns>The <see cref="int[]"/>.</returns>
        protected int[] RemoveDuplicateElements(int[] array)
        {
            // Null or empty input returns a new empty array rather than null.
            return (array != null && array.Length != 0) ?
                array.Distinct<int>().ToArray<int>() : new int[0];
        }

        /// <summary>
        /// The RemoveLeadingAndTrailingQuotes.
        /// </summary>
        /// <param name="text">The text<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        protected string RemoveLeadingAndTrailingQuotes(string text)
        {
            // Null or empty text is returned as is. Leading whitespace is not trimmed, so quotes
            // must be the very first and last characters.
            if (!string.IsNullOrEmpty(text))
            {
                char startChar, endChar;
                startChar = text[0];
                endChar = text[text.Length - 1];
                // A straight quote with no matching closing quote, including a lone "'", loses
                // just the leading character. Example: "'abc" becomes "abc".
                if ((text.Length == 1 && startChar == '\'')
                        || (startChar == '\'' && endChar != '\''))
                {
                    text = text.Remove(0, 1);
                }
                else if (text.Length > 1 &&
                        ((startChar == '"' && endChar == '"') || //double quote
                        (startChar == '\'' && endChar == '\'') || //straight quote
                        (startChar == '`' && endChar == '`') || //grave quote
                        (startChar == '\u2018' && endChar == '\u2019') || //single angled quotes
                        (startChar == '\u201c' && endChar == '\u201d'))) //double angled quotes
                {
                    // A matching pair is stripped once, leaving inner quotes. Example: "\"a\""
                    // becomes a, and a curly-quoted name loses both curly marks. The Length > 1
                    // test keeps a single '"' from matching itself as both ends.
                    text = text.Remove(text.Length - 1).Remove(0, 1);
                }
            }
            return text;
        }

        /// <summary>
        /// The QueryResultListDouble.
        /// </summary>
        /// <param name="segmentPortMask">The segmentPortMask<see cref="uint[]"/>.</param>
        /// <param name="query">The query<see cref="StringBuilder"/>.</param>
        /// <param name="timeoutMsec">The timeoutMsec<see cref="long"/>.</param>
        /// <returns>The queried results <see cref="double[]"/>.</returns>
        protected double[] QueryResultListDouble(uint[] segmentPortMask, StringBuilder query, long timeoutMsec = 5000)
        {
            // Reads one reply covering several segments, each with its own port mask.
            int portMaskCount = segmentPortMask.Length;
            int resultCount = 0;
            int portBaseCount = 0;
            int activeXMask = 0;

            //first, estimate buffer memory needed to hold the query results
            int[] xBaseCounts = new int[portMaskCount];
            // Sizes the buffer as active ports plus one per nonzero mask. Example: masks {0b11,
            // 0b1} give counts {2,1} and a buffer of 5.
            for (int imask = 0; imask < portMaskCount; imask++)
            {
                activeXMask = (int)segmentPortMask[imask];
                portBaseCount = MaskActiveCount((uint)activeXMask);
                xBaseCounts[imask] = portBaseCount;
                // A zero mask adds no buffer space but still takes one status token in the reply.
                if (activeXMask != 0)
                    resultCount += portBaseCount + 1; //buffer space for separator # between segments
            }

            //estimated buffer space to hold the results
            double[] resultsList = new double[resultCount];

            // Everything from the send onward is wrapped so the query text appears in any failure.
            try
            {
                string response = SendReceiveQuery(query.ToString(), timeoutMsec);
                string[] results = response.Split(new char[] { ',' });
                // resultCount is reused to hold the token count of the reply.
                resultCount = results.Length; //now read buffer count from response
                if (resultCount != 0)
                {
                    //unpack results
                    int iResult = 0;
                    int iList = 0;
                    string buffer;
                    for (int imask = 0; imask < portMaskCount; imask++)
                    {
                        activeXMask = (int)segmentPortMask[imask];
                        portBaseCount = xBaseCounts[imask];
                        // Each segment starts with one token: '#', a status code of zero, or
                        // another status code.
                        buffer = results[iResult++].Trim();
                        // A '#' stands alone with no values after it. Its slots are skipped and
                        // keep 0.0. Example: masks {0b11,0b1} with reply "0,1.5,2.5,#" return
                        // [1.5,2.5,0,0,0].
                        if (buffer == "#") //if invalid setup for portmask
                        {
                            iList += portBaseCount;
                        }
                        else if (Int32.Parse(buffer, _numberStyleInt, _formatProvider) == 0) //only query data if success (no errors in query request)
                        {
                            // Status zero: the next portBaseCount tokens are parsed in order into
                            // consecutive slots.
                            for (int portIndex = 0; portIndex < portBaseCount; portIndex++)
                                resultsList[iList++] = double.Parse(results[iResult++], _numberStyleFloat, _formatProvider);
                        }
                        else //otherwise load buffer with error indicator
                        {
                            // Nonzero status: the segment's values are still present in the reply,
                            // so they are stepped over while the error marker is written.
                            for (int portIndex = 0; portIndex < portBaseCount; portIndex++)
                            {
                                resultsList[iList++] = _qsprFloatError;
                                iResult++;
                            }
                        }
                    }
                }
                else
                    throw new WCNCustomException("QueryResultListDouble() failed: NO DATA from '" + query + "'");

                // The buffer can be longer than the data because of the separator allowance.
                // Unfilled trailing entries remain 0.0.
                return resultsList;
            }
            catch (Exception e)
            {
                // Parse errors, I/O errors and the no-data exception are all rewrapped here with
                // the query text.
                throw new WCNCustomException("QueryResultListDouble() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// The QueryResultWlanActiveMask.
        /// </summary>
        /// <param name="query">The query<see cref="string"/>.</param>
        /// <returns>The queried results <see cref="double[]"/>.</returns>
        protected double[] QueryResultWlanActiveMask(string query)
        {
            try
            {
                int buffer_index;
                // Reply layout is status, port mask, then one value per set bit. Example:
                // "0,5,1.0,2.0" gives mask 0b101 and returns [1.0, 2.0].
                string response = SendReceiveQuery(query, 5000);
                string[] results = response.Split(new char[] { ',' });
                uint portMask = uint.Parse(results[buffer_index = 1], _numberStyleInt, _formatProvider);

                //memory buffer of unpacked query results
                int activePortCount = MaskActiveCount(portMask);
                // One slot per set bit, in ascending bit order.
                double[] resultsList = new double[activePortCount];

                //only query data if success (no errors in query request)
                if (Int32.Parse(results[0], _numberStyleInt, _formatProvider) == 0)
                {
                    // buffer_index starts at the mask token, so the pre-increment reads the first
                    // value at token 2.
                    for (int x = 0; x < activePortCount; x++)
                        resultsList[x] = double.Parse(results[buffer_index += 1], _numberStyleFloat, _formatProvider);
                }
                else //otherwise load buffer with error indicator
                {
                    // On a nonzero status the value tokens are not read at all, so the reply may
                    // be shorter.
                    for (int x = 0; x < activePortCount; x++)
                        resultsList[x] = _qsprFloatError;
                }

                return resultsList;
            }
            catch (Exception e)
            {
                throw new WCNCustomException("QueryResultWlanActiveMask() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// The QueryResultArrayDouble.
        /// </summary>
        /// <param name="query">The query<see cref="StringBuilder"/>.</param>
        /// <returns>The queried results <see cref="double[]"/>.</returns>
        protected double[] QueryResultArrayDouble(StringBuilder query)
        {
            try
            {
                // Every token must parse as a number. A single bad token makes the whole call
                // fail.
                string[] results = (SendReceiveQuery(query.ToString(), 5000)).Split(new char[] { ',' });
                int buffer_count = results.Length;
                // Split always returns at least one element, so the array length matches the token
                // count.
                double[] resultsList = new double[buffer_count];
                if (buffer_count != 0)
                {
                    for (int buffer_index = 0; buffer_index < buffer_count; buffer_index++)
                        resultsList[buffer_index] = double.Parse(results[buffer_index], _numberStyleFloat, _formatProvider);
                }
                else
                    throw new WCNCustomException("QueryResultArrayDouble() failed: NO DATA from '" + query + "'");

                return resultsList;
            }
            catch (Exception e)
            {
                throw new WCNCustomException("QueryResultArrayDouble() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// The QueryResultWlanBitMask.
        /// </summary>
        /// <param name="query">The query<see cref="string"/>.</param>
        /// <returns>The <see cref="double[]"/>.</returns>
        protected double[] QueryResultWlanBitMask(string query)
        {
            try
            {
                int buffer_index;
                string response = SendReceiveQuery(query, 5000);
                string[] results = response.Split(new char[] { ',' });
                // Same status-then-mask layout as the active-mask reader, but the output is laid
                // out by bit position.
                uint portMask = uint.Parse(results[buffer_index = 1], _numberStyleInt, _formatProvider);

                //memory buffer of unpacked query results
                int totalPortCount = MaskTotalCount(portMask);
                // Length runs up to the highest set bit. Example: mask 0b101 gives 3 slots.
                double[] resultsList = new double[totalPortCount];

                //only query data if success (no errors in query request)
                if (Int32.Parse(results[0], _numberStyleInt, _formatProvider) == 0)
                {
                    // Set bits take the next value token and clear bits get the unused-port
                    // marker. Example: "0,5,1.0,2.0" returns [1.0, unused, 2.0].
                    for (int x = 0; x < totalPortCount; x++)
                        resultsList[x] = ((portMask & (1U << x)) != 0) ?
                        double.Parse(results[buffer_index += 1], _numberStyleFloat, _formatProvider) :
                        _qsprUnUsedPortIndicator;
                }
                else //otherwise load buffer with error indicator
                {
                    for (int x = 0; x < totalPortCount; x++)
                        resultsList[x] = _qsprFloatError;
                }

                return resultsList;
            }
            catch (Exception e)
            {
                throw new WCNCustomException("QueryResultWlanBitMask() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// The QueryResultWlanMaskOfdma.
        /// </summary>
        /// <param name="query">The query<see cref="string"/>.</param>
        /// <returns>The <see cref="double[]"/>.</returns>
        protected double[] QueryResultWlanMaskOfdma(string query)
        {
            try
            {
                int buffer_index;
                string response = SendReceiveQuery(query, 5000);
                string[] results = response.Split(new char[] { ',' });
                // The mask token is parsed, which validates it, but the value count comes from the
                // next token instead.
                uint portMask = uint.Parse(results[buffer_index = 1], _numberStyleInt, _formatProvider);
                // Example: "0,7,2,4.0,5.0" reads count 2 and returns [4.0, 5.0].
                int activePortCount = int.Parse(results[buffer_index += 1], _numberStyleInt, _formatProvider);

                //memory buffer of unpacked query results
                double[] mcsArray = new double[activePortCount];

                //only query data if success (no errors in query request)
                if (Int32.Parse(results[0], _numberStyleInt, _formatProvider) == 0)
                {
                    // Values start right after the count token.
                    for (int x = 0; x < activePortCount; x++)
                        mcsArray[x] = double.Parse(results[buffer_index += 1], _numberStyleFloat, _formatProvider);
                }
                else //otherwise load buffer with error indicator
                {
                    for (int x = 0; x < activePortCount; x++)
                        mcsArray[x] = _qsprFloatError;
                }

                return mcsArray;
            }
            catch (Exception e)
            {
                throw new WCNCustomException("QueryResultWlanMaskOfdma() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// The QueryResultWlanList1Port.
        /// </summary>
        /// <param name="query">The query<see cref="string"/>.</param>
        /// <returns>The <see cref="double[]"/>.</returns>
        protected double[] QueryResultWlanList1Port(string query)
        {
            try
            {
                int buffer_index;
                // Long trace replies need the trace read timeout on the stream as well as on the
                // query call.
                streamInterface.IOTimeout = _ioTimeoutReadTrace;
                string response = SendReceiveQuery(query, (long)_ioTimeoutReadTrace.TotalMilliseconds);
                string[] results = response.Split(new char[] { ',' });
                // The default timeout is restored before parsing, and again in the catch if the
                // query itself fails.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                // Reply layout is status, value count, values. A negative count is clamped to 0 so
                // the allocation cannot fail.
                int count = Math.Max(int.Parse(results[buffer_index = 1], _numberStyleInt, _formatProvider), 0);
                double[] resultsList = new double[count];

                //only query data if success (no errors in query request)
                if (Int32.Parse(results[0], _numberStyleInt, _formatProvider) == 0)
                {
                    // Example: "0,3,1,2,3" returns [1,2,3]. A nonzero status returns three error
                    // markers instead.
                    for (int x = 0; x < count; x++)
                        resultsList[x] = double.Parse(results[buffer_index += 1], _numberStyleFloat, _formatProvider);
                }
                else //otherwise load buffer with error indicator
                {
                    for (int x = 0; x < count; x++)
                        resultsList[x] = _qsprFloatError;
                }

                return resultsList;
            }
            catch (Exception e)
            {
                // Restores the default timeout before rethrowing, so a failed trace read does not
                // leave the long timeout in place.
                streamInterface.IOTimeout = _ioTimeoutDefault;
                throw new WCNCustomException("QueryResultWlanList1Port() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// The QueryResultWlanBinaryBlockIq1Port.
        /// </summary>
        /// <param name="query">The query<see cref="string"/>.</param>
        /// <param name="iTrace">The iTrace<see cref="float[]"/>.</param>
        /// <param name="qTrace">The qTrace<see cref="float[]"/>.</param>
        protected void QueryResultWlanBinaryBlockIq1Port(string query, out float[] iTrace, out float[] qTrace)
        {
            try
            {
                // Sends the command and reads the binary reply as an arbitrary block rather than
                // text.
                streamInterface.IOTimeout = _ioTimeoutReadTrace;
                SendCommand(new StringBuilder(query));
                byte[] buffer;
                ReceiveQueryArbitraryBlockIq(out buffer, (long)_ioTimeoutReadTrace.TotalMilliseconds);
                // The block is read as 4-byte floats interleaved as I,Q pairs. Trailing bytes that
                // do not complete a pair are ignored.
                int bufferLength = buffer.Length / 4;
                int iqLength = bufferLength / 2;
                iTrace = new float[iqLength];
                qTrace = new float[iqLength];
                int bytePlaceHolder = -4;
                for (int i = 0; i < iqLength; i++)
                {
                    // BitConverter decodes in the machine's byte order.
                    iTrace[i] = BitConverter.ToSingle(buffer, bytePlaceHolder += 4);
                    qTrace[i] = BitConverter.ToSingle(buffer, bytePlaceHolder += 4);
                }
                // Full traces are logged only when SCPI tracing is enabled and the switch allows
                // Info level.
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] QueryResultWlanBinaryBlockIq1Port() iTrace: " + string.Join(",", iTrace));
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] QueryResultWlanBinaryBlockIq1Port() qTrace: " + string.Join(",", qTrace));
            }
            catch (Exception e)
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
                throw new WCNCustomException("QueryResultWlanBinaryBlockIq1Port() failed: '" + query + "', " + e);
            }
        }

        /// <summary>
        /// The QueryResultWlanBinaryBlockIq1Port.
        /// </summary>
        /// <param name="query">The query<see cref="String"/>.</param>
        /// <param name="iqFileName">The iqFileName<see cref="String"/>.</param>
        /// <param name="fileAppendDateTimeStamp">The fileAppendDateTimeStamp<see cref="Boolean"/>.</param>
        /// <param name="dataInColumns">The dataInColumns<see cref="Boolean"/>.</param>
        /// <param name="separatorCharacter">The separatorCharacter<see cref="Char"/>.</param>
        /// <returns>The <see cref="String"/>.</returns>
        protected String QueryResultWlanBinaryBlockIq1Port(String query, String iqFileName, Boolean fileAppendDateTimeStamp = true, Boolean dataInColumns = false, Char separatorCharacter = ',')
        {
            String fileName = "";
            // The name is unquoted and trimmed, then checked before any instrument I/O, so a bad
            // name costs no transfer.
            iqFileName = String.IsNullOrEmpty(iqFileName) ? "" : RemoveLeadingAndTrailingQuotes(iqFileName).Trim();
            if (iqFileName.Length == 0)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] QueryResultWlanBinaryBlockIq1Port() failed: iqFileName is null or empty");
                throw new WCNCustomException("QueryResultWlanBinaryBlockIq1Port() failed: iqFileName is null or empty");
            }
            Byte[] writeBuffer;
            // Instrument I/O and file writing sit in separate try blocks so the error message says
            // which stage failed.
            try
            {
                streamInterface.IOTimeout = _ioTimeoutReadTrace;
                SendCommand(new StringBuilder(query));
                ReceiveQueryArbitraryBlockIq(out writeBuffer, (long)_ioTimeoutReadTrace.TotalMilliseconds);
            }
            catch (Exception e)
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] QueryResultWlanBinaryBlockIq1Port() failed: '" + query + "', " + e);
                throw new WCNCustomException("QueryResultWlanBinaryBlockIq1Port() failed: '" + query + "', " + e);
            }

            try
            {
                Int32 bufferLength = writeBuffer.Length / 4;
                Int32 iqLength = bufferLength / 2;
                // Adds .txt if the name has no extension, and by default a time stamp. The
                // resolved name is also the return value.
                fileName = CheckFileName(iqFileName, ".txt", fileAppendDateTimeStamp);
                using (StreamWriter fileStream = new StreamWriter(fileName))
                {
                    Int32 bytePlaceHolder;
                    if (dataInColumns)
                    {
                        // Column layout writes one line per sample as I, separator, Q, reading
                        // consecutive offsets.
                        bytePlaceHolder = -4;
                        for (Int32 i = 0; i < iqLength; i++)
                        {
                            fileStream.Write(BitConverter.ToSingle(writeBuffer, bytePlaceHolder += 4));
                            fileStream.Write(separatorCharacter);
                            fileStream.WriteLine(BitConverter.ToSingle(writeBuffer, bytePlaceHolder += 4));
                        }
                    }
                    else
                    {
                        fileStream.Write(BitConverter.ToSingle(writeBuffer, bytePlaceHolder = 0));
                        for (Int32 i = 1; i < iqLength; i++)
                        {
                            fileStream.Write(separatorCharacter);
                            fileStream.Write(BitConverter.ToSingle(writeBuffer, bytePlaceHolder += 8));
                        }
                        fileStream.WriteLine();
                        // Resets to the first Q value at offset 4 before stepping by 8 again.
                        fileStream.Write(BitConverter.ToSingle(writeBuffer, bytePlaceHolder = 4));
                        for (Int32 i = 1; i < iqLength; i++)
                        {
                            fileStream.Write(separatorCharacter);
                            fileStream.Write(BitConverter.ToSingle(writeBuffer, bytePlaceHolder += 8));
                        }
                        fileStream.WriteLine();
                    }
                }
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] QueryResultWlanBinaryBlockIq1Port(): saved I/Q data file: " + fileName);
            }
            catch
            {
                // The underlying exception is dropped, and only the file name is reported.
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] QueryResultWlanBinaryBlockIq1Port() failed; could not write file: " + iqFileName);
                throw new WCNCustomException("QueryResultWlanBinaryBlockIq1Port() failed; could not write file: " + iqFileName);
            }
            return fileName;
        }

        /// <summary>
        /// The RotateBitMaskLeft.
        /// </summary>
        /// <param name="bitMask">The bitMask<see cref="uint"/>.</param>
        /// <param name="leftRotationCount">The leftRotationCount<see cref="int"/>.</param>
        /// <returns>The <see cref="uint"/>.</returns>
        protected uint RotateBitMaskLeft(uint bitMask, int leftRotationCount)
        {
            // Rotates within 32 bits. C# keeps only the low five bits of a shift count, so ~n acts
            // as 31-n and the extra >>1 completes a shift by 32-n, giving 0 when n is 0. Example:
            // 0x80000001 rotated left by 1 gives 0x00000003.
            return (bitMask << leftRotationCount) | ((bitMask >> ~leftRotationCount) >> 1);
        }

        /// <summary>
        /// The RotateBitMaskRight.
        /// </summary>
        /// <param name="bitMask">The bitMask<see cref="uint"/>.</param>
        /// <param name="rightRotationCount">The rightRotationCount<see cref="int"/>.</param>
        /// <returns>The <see cref="uint"/>.</returns>
        protected uint RotateBitMaskRight(uint bitMask, int rightRotationCount)
        {
            // Mirror of the left rotation. Example: 0x00000003 rotated right by 1 gives
            // 0x80000001, because the low bit wraps into bit 31.
            return (bitMask >> rightRotationCount) | ((bitMask << ~rightRotationCount) << 1);
        }

        /// <summary>
        /// The CheckFileName.
        /// </summary>
        /// <param name="filePathName">The filePathName<see cref="String"/>.</param>
        /// <param name="fileDefaultExtension">The fileDefaultExtension<see cref="String"/>.</param>
        /// <param name="fileAppendDateTimeStamp">The fileAppendDateTimeStamp<see cref="Boolean"/>.</param>
        /// <returns>The <see cref="String"/>.</returns>
        protected String CheckFileName(String filePathName, String fileDefaultExtension = ".txt", Boolean fileAppendDateTimeStamp = false)
        {
            // Strips one pair of quotes and surrounding spaces, and rejects a name left empty.
            filePathName = String.IsNullOrEmpty(filePathName) ? "" : RemoveLeadingAndTrailingQuotes(filePathName).Trim();
            if (filePathName.Length == 0)
            {
                if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceError, "[SCPI] CheckFileName() failed: filePathName is null or empty");
                throw new WCNCustomException("CheckFileName() failed: filePathName is null or empty");
            }
            // A default extension is only added when the name has none. An existing extension,
            // such as .csv, is kept.
            if (String.IsNullOrEmpty(Path.GetExtension(filePathName)))
            {
                fileDefaultExtension = String.IsNullOrEmpty(fileDefaultExtension) ? "" : fileDefaultExtension.Trim();
                // A blank default falls back to .txt, and a missing dot is added, so "csv" becomes
                // ".csv".
                if (fileDefaultExtension.Length == 0) // append .txt extension
                    fileDefaultExtension = ".txt";
                if (fileDefaultExtension[0] != '.') // append dot mark
                    fileDefaultExtension = '.' + fileDefaultExtension;
                filePathName += fileDefaultExtension;
            }
            // The stamp goes between the base name and the extension, e.g. data.txt becomes data_
            // plus yyyyMMdd-HHmmssff plus .txt. The ff field is hundredths of a second, so calls
            // in quick succession still usually differ.
            String fileNameWithDateTimeStamp = fileAppendDateTimeStamp ?
                Path.GetFileNameWithoutExtension(filePathName) + DateTime.Now.ToString("_yyyyMMdd-HHmmssff") + Path.GetExtension(filePathName) : filePathName;
            // A bare file name has an empty directory part, so the result stays relative to the
            // current directory.
            return Path.Combine(Path.GetDirectoryName(filePathName), fileNameWithDateTimeStamp);
        }

        #endregion Protected Methods
    }
}
