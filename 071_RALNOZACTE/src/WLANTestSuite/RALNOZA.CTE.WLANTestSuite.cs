using static QC.QMSLPhone.Phone;
using RALNOZA.TILib.WCNTester;
using System;
using System.Text;
using System.Text.RegularExpressions;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    /// <summary>
    /// WLAN Test Suite
    /// </summary>
    public partial class WLANTestSuite
    {
        #region Misc Methods
        /// <summary>
        /// Known rates resolve through the WaveformParameters80p80 table first. Only rates missing
        /// from it fall through to the name-based rules below.
        /// </summary>
        private WLAN_RATE ConvertWaveformParameters160To80p80(WLAN_RATE rate, out int streamCount)
        {
            WaveformParameter80p80 value;
            if (WaveformParameters80p80.TryGetValue(rate, out value))
            {
                streamCount = value.StreamCount;
                return value.WlanRate;
            }
            // Rate names containing "MBPS" are treated as single-stream rates.
            if (rate.ToString().Contains("MBPS"))
            {
                streamCount = 1;
            }
            else
            {
                // Other rate names must end in digits; int.Parse throws if there are none. The
                // tens digit and above give the stream count minus one, so a name ending in "23"
                // gives 23 / 10 + 1 = 3 streams.
                streamCount = (int.Parse(Regex.Match(rate.ToString(), @"(\d+)$").Value) / 10) + 1;
            }
            // When the table has no entry, the rate is returned unchanged and only streamCount is
            // derived.
            return rate;
        }
        /// <summary>
        /// Joins all TxWlanMeasureSelect names with commas, in enum declaration order, with no
        /// leading or trailing comma.
        /// </summary>
        private string EnumToStringArray()
        {
            // The flag becomes true after the first name, so a comma goes only between names. An
            // enum with no names gives an empty string.
            bool firstLoop = false;

            StringBuilder builder = new StringBuilder();
            foreach (string item in Enum.GetNames(typeof(TxWlanMeasureSelect)))
            {
                if (firstLoop == true)
                { 
                builder.Append(",");
                }
                else
                { 
                firstLoop = true;
                }
            builder.Append(item);
            }

            return builder.ToString();
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref uint[] referenceArray, uint? value = default(uint?))
        {
            #region Parameters Checking
            // A null array is treated as length 0, so Array.Resize below creates a new array for
            // it.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            // The method only ever grows an array and never truncates it. An array already at or
            // above arrayCount is returned as is, and so is any arrayCount of zero or less.
            if (arrayLength >= arrayCount) { return; }
            // Without an explicit value, only a single-element array can be padded. Two or more
            // elements that fall short of arrayCount are logged and left unchanged, because there
            // is no one value to repeat.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            // With no value given, a single element is repeated. For example, [7] with arrayCount
            // 3 becomes [7, 7, 7].
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            // Array.Resize allocates a new array and copies the existing elements into it. The
            // parameter is passed by ref so the caller receives that new array.
            Array.Resize<uint>(ref referenceArray, arrayCount);
            // Only the new slots from the old length up to arrayCount are written. Existing
            // elements keep their values.
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref int[] referenceArray, int? value = default(int?))
        {
            #region Parameters Checking
            // Same rules as the uint overload: a null array counts as length 0, and the array is
            // never truncated.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            // A single existing element becomes the fill value when none is given.
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<int>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref double[] referenceArray, double? value = default(double?))
        {
            #region Parameters Checking
            // Same rules as the uint overload: a null array counts as length 0, and the array is
            // never truncated.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            // A single existing element becomes the fill value. For example, [20e6] with
            // arrayCount 2 becomes [20e6, 20e6].
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<double>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref string[] referenceArray, string value = default(string))
        {
            #region Parameters Checking
            // Same length rules as the other overloads, but here a null value also covers the
            // empty-string case further down.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, arrays longer than one element that fall short of arrayCount
            // are logged and left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            // The fill value is trimmed, and a null value becomes "". A whitespace-only value
            // therefore counts as no value.
            value = string.IsNullOrEmpty(value) ? "" : value.Trim();
            // An empty fill value falls back to the first element. When the array started null or
            // empty, the new slots are filled with "".
            if (value.Length == 0 && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<string>(ref referenceArray, arrayCount);
            // Unlike the nullable overloads, this one needs no .Value, because a string fill value
            // is never null at this point.
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref bool[] referenceArray, bool? value = default(bool?))
        {
            #region Parameters Checking
            // Same rules as the uint overload: a null array counts as length 0, and the array is
            // never truncated.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            // A single existing element becomes the fill value when none is given.
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<bool>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref CfoEstimationOption[] referenceArray, CfoEstimationOption? value = default(CfoEstimationOption?))
        {
            #region Parameters Checking
            // Same rules as the uint overload, applied to CfoEstimationOption arrays.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<CfoEstimationOption>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref ChannelEstimationOption[] referenceArray, ChannelEstimationOption? value = default(ChannelEstimationOption?))
        {
            #region Parameters Checking
            // Same rules as the uint overload, applied to ChannelEstimationOption arrays.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<ChannelEstimationOption>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref WLAN_P_TRANSMIT_POWER_CLASS[] referenceArray, WLAN_P_TRANSMIT_POWER_CLASS? value = default(WLAN_P_TRANSMIT_POWER_CLASS?))
        {
            #region Parameters Checking
            // Same rules as the uint overload, applied to WLAN_P_TRANSMIT_POWER_CLASS arrays.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<WLAN_P_TRANSMIT_POWER_CLASS>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref WLAN_RATE[] referenceArray, WLAN_RATE? value = default(WLAN_RATE?))
        {
            #region Parameters Checking
            // Same rules as the uint overload, applied to WLAN_RATE arrays.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<WLAN_RATE>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref WLAN_STANDARD[] referenceArray, WLAN_STANDARD? value = default(WLAN_STANDARD?))
        {
            #region Parameters Checking
            // Same rules as the uint overload, applied to WLAN_STANDARD arrays.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<WLAN_STANDARD>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref LINK_DIRECTION[] referenceArray, LINK_DIRECTION? value = default(LINK_DIRECTION?))
        {
            #region Parameters Checking
            // Same rules as the uint overload, applied to LINK_DIRECTION arrays.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<LINK_DIRECTION>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref PPDU_TYPE[] referenceArray, PPDU_TYPE? value = default(PPDU_TYPE?))
        {
            #region Parameters Checking
            // Same rules as the uint overload, applied to PPDU_TYPE arrays.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<PPDU_TYPE>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Fill the referenced array with values.
        /// </summary>
        /// <param name="arrayCount">The number of required array members.<para>Default: 'value' setting.</para></param>
        /// <param name="referenceArray">The reference to the array to be fileld.<para>Default: 'value' setting.</para></param>
        /// <param name="value">The value to be filled in the array.<para>Default: 'arrayCount' number of existing array members; array first element.</para></param>
        private void FillArrayElements(int arrayCount, ref FORWARD_ERROR_CORRECTION[] referenceArray, FORWARD_ERROR_CORRECTION? value = default(FORWARD_ERROR_CORRECTION?))
        {
            #region Parameters Checking
            // Same rules as the uint overload, applied to FORWARD_ERROR_CORRECTION arrays.
            int arrayLength = referenceArray == null ? 0 : referenceArray.Length;
            if (arrayLength >= arrayCount) { return; }
            // With no value given, more than one element cannot be padded; this is logged and the
            // array is left unchanged.
            if (value == null && arrayLength > 1 && arrayLength < arrayCount)
            { LogError("FillArrayElements() failed " + referenceArray + ": array count (" + arrayLength + ") is incompatible with the fill count of " + arrayCount); return; }
            if (value == null && arrayLength != 0) { value = referenceArray[0]; }
            #endregion
            Array.Resize<FORWARD_ERROR_CORRECTION>(ref referenceArray, arrayCount);
            for (int i = arrayLength; i < arrayCount; i++) { referenceArray[i] = value.Value; }
        }
        /// <summary>
        /// Converts the 802.11ax (HE) LTF mode from enum to string value that can be 'parsed' to double and integer values.
        /// </summary>
        /// <param name="ltfMode">qats.HE_LTF_MODE: LTF mode like HE_2X_LTF_GI_0P8_US, etc.</param>
        /// <param name="ltfType">Integer like '2', etc.</param>
        /// <returns>Double like "0.8", etc.</returns>
        private double GetAxLtfMode(WLAN_UniversalGuardInterval ltfMode, out int ltfType)
        {
            // The enum's default value means no LTF mode. It is returned as type 0 and 0.0 before
            // any name parsing, which would otherwise fail on it.
            if (ltfMode == default(WLAN_UniversalGuardInterval))
            {
                ltfType = 0;
                return 0.0;
            }
            string ltfGuardInterval = ltfMode.ToString();
            // The LTF type is the single character just before "_GI", so the enum name must carry
            // one digit there. A name such as "..._4_GI_3200" gives 4.
            ltfType = int.Parse(ltfGuardInterval.Substring(ltfGuardInterval.IndexOf(@"_GI") - 1, 1));
            // The text after the last underscore is read as a number and divided by 1000. For the
            // same name, "3200" gives 3.2. A suffix that is not numeric makes double.Parse throw.
            return (double.Parse(ltfGuardInterval.Substring(ltfGuardInterval.LastIndexOf(@"_") + 1)) / 1000.0);
        }
        /// <summary>
        ///  Parses the Tone Wizard47 database, distills the PHY and RU parameter arrays and sends each RU 'source' value separately.
        /// </summary>
        /// <param name="phyIdValue">Returns an int array of discrete increasing PyhId values (starting at zero).<para>
        /// Usage for tone plan selection by the port index ('phyId' value): 'portOfdmaToneToneTotalMask = ((1 &lt;&lt; phyPpduBwCount[phyId]) - 1);'.</para> 
        /// <para>Minimum size array: [0] = 0 (standard case, no elements).</para></param>
        /// <param name="phyChannelBandwidthHz">Returns a double array of PHY/PPDU bandwidths (Hz; 20MHz, etc.).<para>
        /// Minimum size array: [0] = 20e6 (default 20MHz assumed if nothing found in the database).</para></param>
        /// <param name="phyTonePlan">Returns a string array of PPDU bandwidths tone plan descriptor.<para>
        /// Minimum size array: [0] = "000000000000001" (no RU ports; default 20MHz assumed).</para></param>
        /// <param name="phyPpduBwCount">Returns an int arrays of the number of PPDU bandwidth elements per PHY (suitable for index calculation).<para>
        /// Minimum size array: [0] = 1 (default 20MHz assumed if nothing found in the database).</para></param>
        /// <param name="phyRuCount">Returns an int array of the number of RU elements per PHY entry.<para>0 - no RU structures found.</para></param>
        /// <param name="phyRuTonePlanIndices">Returns a jagged byte array of tone WZ indices per PHY RU element (one index per bandwidth element).<para>
        /// Minimum size array: [0][0] = FSS_TONE_PLAN_NONE.</para></param>
        /// <param name="phyRuAssociationIdentifier">Returns a jagged uint array of association identifier (AID) for each user in a PHY RU element(s).<para>
        /// Suitable for program tones for 802.11ax 992 tone user or 802.11be 484-996 tone user - NOT suitable for program tones for 242 tone user OFDMA scheduled.<para>
        /// Minimum size array: [0][0] = 0.</para></para></param>
        /// <param name="phyRuModulationCodingScheme">Returns a jagged int array of rate (MCS|PHY) for each user in a PHY RU element(s).<para>
        /// Minimum size array: [0][0] = WLAN_RATE.N1MBPS_LONG.</para></param>
        /// <param name="phyRuSpatialStreamCount">Returns a jagged int array of nssNum for each user in a PHY RU element(s).<para>
        /// Minimum size array: [0][0] = 1.</para></param>
        /// <param name="phyRuForwardErrorCorrection">Returns a jagged int array of fec (CodingType) for each user in a PHY RU element(s).<para>
        /// Minimum size array: [0][0] = CodingType.BCC.</para></param>
        /// <param name="phyRuDualCarrierModulation">Returns a jagged boolean array of dcm (false) for each user in a PHY RU element(s).<para>
        /// Minimum size array: [0][0] = false.</para></param>
        /// <param name="phyRuPowerBoostFactor">Returns a jagged double array of pwrBoost for each user in a PHY RU element(s).<para>
        /// Minimum size array: [0][0] = 1.0.</para></param>
        /// <param name="phyRuPayloadLen">Returns a jagged int array of payloadLen for each user in the RU element(s).<para>
        /// Minimum size array: [0][0] = 0.</para></param>
        /// <param name="phyRuPacketExt">Returns a jagged int array of packetExt for each user in a PHY RU element(s).<para>
        /// Minimum size array: [0][0] = PE_TYPE.PE_NONE.</para></param>
        /// <returns>Returns true if successful.<para>Returns false if failed - all out parameters are set to an empty array(s).</para></returns>
        private bool GetPhyRuParametersFromToneWizard(out int[] phyIdValue, out double[] phyChannelBandwidthHz, out string[] phyTonePlan, out int[] phyPpduBwCount, out int[] phyRuCount,
            out byte[][] phyRuTonePlanIndices, out uint[][] phyRuAssociationIdentifier, out int[][] phyRuModulationCodingScheme, out int[][] phyRuSpatialStreamCount, out CodingType[][] phyRuForwardErrorCorrection,
            out bool[][] phyRuDualCarrierModulation, out double[][] phyRuPowerBoostFactor, out int[][] phyRuPayloadLen, out int[][] phyRuPacketExt)
        {
            // Asserts (multiple, not all).
            phyIdValue = new int[0];
            // Every out array is set to empty before any check, so each early return hands back
            // defined, zero-length results.
            phyChannelBandwidthHz = new double[0];
            phyTonePlan = new string[0];
            phyPpduBwCount = new int[0];
            phyRuCount = new int[0];
            phyRuTonePlanIndices = new byte[0][];
            phyRuAssociationIdentifier = new uint[0][];
            phyRuModulationCodingScheme = new int[0][];
            phyRuSpatialStreamCount = new int[0][];
            phyRuForwardErrorCorrection = new CodingType[0][];
            phyRuDualCarrierModulation = new bool[0][];
            phyRuPowerBoostFactor = new double[0][];
            phyRuPayloadLen = new int[0][];
            phyRuPacketExt = new int[0][];
            // A missing or zero-length RuHolder means there are no PHY entries, so nothing can be
            // distilled.
            if (WlanTestSharedInfo.RuHolder == null || WlanTestSharedInfo.RuHolder.Length == 0)
            {
                LogError("GetPhyRuParametersFromToneWizard() failed: the OFDMA Tone Wizard data base PHY count = zero"); return false;
            }
            // Only entry 0 is checked here. Later entries are indexed without this check, and any
            // failure there is caught below.
            if (WlanTestSharedInfo.RuHolder[0].ruInfo == null || WlanTestSharedInfo.RuHolder[0].ruInfo.Length == 0)
            {
                LogError("GetPhyRuParametersFromToneWizard() failed: the OFDMA Tone Wizard data base is empty"); return false;
            }
            // PHY/PPDU bandwidths.
            try
            {
                double phyBwHzValue;
                byte toneWzIndexValue;
                uint roLength, aidLength, ruTotalCount = 0;
                int i, j, phyBwCount, ruTotalIndex, phyPpduBwCountValue, phyRuCountValue = 0;
                // The result has one slot per RuHolder entry, and the PHY id is simply that
                // entry's index.
                int phyBwArrayLength = WlanTestSharedInfo.RuHolder.Length;
                phyIdValue = new int[phyBwArrayLength];
                phyPpduBwCount = new int[phyBwArrayLength];
                phyRuCount = new int[phyBwArrayLength];
                // The first pass only counts users, so the jagged per-user arrays can be sized
                // exactly in the second pass.
                for (i = 0; i < phyBwArrayLength; i++)
                {
                    phyRuCountValue = 0;
                    phyIdValue[i] = i;
                    // The bandwidth enum is used as a power of two giving the number of 20 MHz
                    // segments. For example, a value of 2 gives 1 << 2 = 4 segments.
                    phyBwCount = 1 << (int)WlanTestSharedInfo.RuHolder[i].bandwidth;
                    phyPpduBwCount[i] = phyBwCount;
                    // Count RU cumulatively.
                    for (j = 0; j < phyBwCount; j++) { phyRuCountValue = phyRuCountValue + (int)WlanTestSharedInfo.RuHolder[i].ruInfo[j].userEntries; }
                    // Per-PHY user totals are summed over all of that PHY's segments.
                    phyRuCount[i] = phyRuCountValue;
                    ruTotalCount = ruTotalCount + (uint)phyRuCountValue;
                }
                // When no PHY has any user, it is treated as a failure, and the arrays already
                // filled are reset so the caller sees only empty results.
                if (ruTotalCount == 0)
                {
                    phyIdValue = new int[0];
                    phyPpduBwCount = new int[0];
                    phyRuCount = new int[0];
                    LogError("GetPhyRuParametersFromToneWizard() failed: NO resource units in OFDMA Tone Wizard data base"); return false;
                }
                // PHY RU
                phyChannelBandwidthHz = new double[phyBwArrayLength];
                phyTonePlan = new string[phyBwArrayLength];
                phyRuTonePlanIndices = new byte[phyBwArrayLength][];
                phyRuAssociationIdentifier = new uint[phyBwArrayLength][];
                phyRuModulationCodingScheme = new int[phyBwArrayLength][];
                phyRuSpatialStreamCount = new int[phyBwArrayLength][];
                phyRuForwardErrorCorrection = new CodingType[phyBwArrayLength][];
                phyRuDualCarrierModulation = new bool[phyBwArrayLength][];
                phyRuPowerBoostFactor = new double[phyBwArrayLength][];
                phyRuPayloadLen = new int[phyBwArrayLength][];
                phyRuPacketExt = new int[phyBwArrayLength][];
                // The second pass fills the arrays sized in the first pass, and it must read the
                // same segments in the same order.
                for (i = 0; i < phyBwArrayLength; i++)
                {
                    // PHY/PPDU bandwidths (Hz).
                    phyPpduBwCountValue = phyPpduBwCount[i];
                    // Bandwidth is 20 MHz times the segment count. For example, 4 segments give
                    // 80e6 Hz and 8 segments give 160e6 Hz.
                    phyBwHzValue = phyChannelBandwidthHz[i] = phyPpduBwCountValue * 20e6;
                    // There is one tone plan index per 20 MHz segment. Segments skipped below keep
                    // the default byte 0.
                    phyRuTonePlanIndices[i] = new byte[phyPpduBwCountValue];
                    phyRuAssociationIdentifier[i] = new uint[phyRuCount[i]];
                    phyRuModulationCodingScheme[i] = new int[phyRuCount[i]];
                    phyRuSpatialStreamCount[i] = new int[phyRuCount[i]];
                    phyRuForwardErrorCorrection[i] = new CodingType[phyRuCount[i]];
                    phyRuDualCarrierModulation[i] = new bool[phyRuCount[i]];
                    phyRuPowerBoostFactor[i] = new double[phyRuCount[i]];
                    phyRuPayloadLen[i] = new int[phyRuCount[i]];
                    phyRuPacketExt[i] = new int[phyRuCount[i]];
                    // The user index restarts for each PHY. Users from all of a PHY's segments are
                    // packed end to end in segment order, so one flat position maps to one user.
                    ruTotalIndex = 0;
                    // PHY/PPDU bandwidth WZ indices & RU entries.
                    for (j = 0; j < phyPpduBwCountValue; j++)
                    {
                        roLength = WlanTestSharedInfo.RuHolder[i].ruInfo[j].userEntries;
                        // Segments with no users add no entries and leave their tone plan index at
                        // 0.
                        if (roLength == 0) { continue; }
                        // userIndices is narrowed to a byte, so only its low 8 bits reach the tone
                        // plan.
                        toneWzIndexValue = (byte)WlanTestSharedInfo.RuHolder[i].ruInfo[j].userIndices;
                        phyRuTonePlanIndices[i][j] = toneWzIndexValue;
                        for (aidLength = 0; aidLength < roLength; aidLength++)
                        {  // RU parameters arrays.
                            phyRuAssociationIdentifier[i][ruTotalIndex] = WlanTestSharedInfo.RuHolder[i].ruInfo[j].aid[aidLength];
                            phyRuModulationCodingScheme[i][ruTotalIndex] = (int)WlanTestSharedInfo.RuHolder[i].ruInfo[j].dataRates[aidLength];
                            phyRuSpatialStreamCount[i][ruTotalIndex] = (int)WlanTestSharedInfo.RuHolder[i].ruInfo[j].nss[aidLength];
                            phyRuForwardErrorCorrection[i][ruTotalIndex] = (CodingType)WlanTestSharedInfo.RuHolder[i].ruInfo[j].fec[aidLength];
                            // DCM is always reported as off; it is not read from the database.
                            phyRuDualCarrierModulation[i][ruTotalIndex] = false;
                            phyRuPowerBoostFactor[i][ruTotalIndex] = WlanTestSharedInfo.RuHolder[i].ruInfo[j].pwrBoost[aidLength];
                            phyRuPayloadLen[i][ruTotalIndex] = (int)WlanTestSharedInfo.RuHolder[i].ruInfo[j].payloadLen[aidLength];
                            phyRuPacketExt[i][ruTotalIndex] = (int)WlanTestSharedInfo.RuHolder[i].ruInfo[j].packetExt[aidLength];
                            ruTotalIndex++;
                        }
                    }
                    // The tone plan string is built from the per-segment indices only after every
                    // segment of this PHY has been read.
                    phyTonePlan[i] = ConvertByteArrayToAsciiHexRuTonePlan(phyRuTonePlanIndices[i]);
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the database resets the outputs to empty arrays and
                // reports failure.
                phyIdValue = new int[0];
                phyChannelBandwidthHz = new double[0];
                phyTonePlan = new string[0];
                phyPpduBwCount = new int[0];
                phyRuCount = new int[0];
                phyRuTonePlanIndices = new byte[0][];
                phyRuAssociationIdentifier = new uint[0][];
                phyRuModulationCodingScheme = new int[0][];
                phyRuSpatialStreamCount = new int[0][];
                phyRuForwardErrorCorrection = new CodingType[0][];
                phyRuDualCarrierModulation = new bool[0][];
                phyRuPowerBoostFactor = new double[0][];
                LogError("GetPhyRuParametersFromToneWizard() failed: " + ex); return false;
            }
            return true;
        }
        /// <summary>
        /// Maps the potential 80+80MHz WLAN_RATE to the corrsponding 80MHz type.
        /// </summary>
        /// <param name="portMask">Port map mask (single port only).</param>
        /// <param name="rate">80+80MHz WLAN_RATE rate type.</param>
        /// <param name="channel2">Secondary Channel for 80+80MHz.</param>
        /// <param name="portBonding">Each element specifies the port that is bonded on that channel number.</param>
        private void GetPortBonding80p80(uint portMask, WLAN_RATE rate, uint channel2, out uint[] portBonding)
        {
            // Bonding is produced only when a second channel is given and the rate name contains
            // "80P80". Otherwise every port reports 0, meaning not bonded.
            if (channel2 != 0 && rate.ToString().Contains("80P80"))
            {
                // Entry i holds the mask of the port pair that port i belongs to, and 0 means port
                // i is not bonded. A two-bit mask bonds exactly those two ports.
                switch ((int)portMask)
                {
                    case 0x3:
                        portBonding = new uint[] { 0x3, 0x3, 0x0, 0x0 };
                        break;
                    case 0x5:
                        portBonding = new uint[] { 0x5, 0x0, 0x5, 0x0 };
                        break;
                    case 0x6:
                        portBonding = new uint[] { 0x0, 0x6, 0x6, 0x0 };
                        break;
                    case 0x9:
                        portBonding = new uint[] { 0x9, 0x0, 0x0, 0x9 };
                        break;
                    case 0xA:
                        portBonding = new uint[] { 0x0, 0xA, 0x0, 0xA };
                        break;
                    case 0xC:
                        portBonding = new uint[] { 0x0, 0x0, 0xC, 0xC };
                        break;
                    // With all four ports enabled, the ports are paired as 0 with 2 (0x5) and 1
                    // with 3 (0xA).
                    case 0xF:
                        portBonding = new uint[] { 0x5, 0xA, 0x5, 0xA };
                        break;
                    // Masks other than the listed pairs, such as a single port or three ports,
                    // give no bonding.
                    default:
                        portBonding = new uint[] { 0x0, 0x0, 0x0, 0x0 };
                        break;
                }
            }
            else
            {
                portBonding = new uint[] { 0x0, 0x0, 0x0, 0x0 };
            }
        }
        /// <summary>
        /// Maps the potential 80+80MHz WLAN_RATE to the corresponding 80MHz type.
        /// </summary>
        /// <param name="portMask">Port map mask (single port only).</param>
        /// <param name="rateBw">80+80MHz WLAN_RATE rate type.</param>
        /// <param name="channel2">Secondary Channel for 80+80MHz.</param>
        /// <param name="portBonding">Each element specifies the port that is bonded on that channel number.</param>
        private void GetPortBonding80p802(uint portMask, WLAN_UniversalRateBW rateBw, uint channel2, out uint[] portBonding)
        {
            // This is the eight-port form of GetPortBonding80p80. The rate bandwidth name must
            // also contain "80P80" and a second channel must be given.
            if (channel2 != 0 && rateBw.ToString().Contains("80P80"))
            {
                switch (portMask)
                {
                    // Four-port masks fill only entries 0 to 3, and entries 4 to 7 stay unbonded.
                    case 0x3://3
                        portBonding = new uint[] { 0x3, 0x3, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0 };
                        break;
                    case 0x5://5
                        portBonding = new uint[] { 0x5, 0x0, 0x5, 0x0, 0x0, 0x0, 0x0, 0x0 };
                        break;
                    case 0x6://6
                        portBonding = new uint[] { 0x0, 0x6, 0x6, 0x0, 0x0, 0x0, 0x0, 0x0 };
                        break;
                    case 0x9://9
                        portBonding = new uint[] { 0x9, 0x0, 0x0, 0x9, 0x0, 0x0, 0x0, 0x0 };
                        break;
                    case 0xA://10
                        portBonding = new uint[] { 0x0, 0xA, 0x0, 0xA, 0x0, 0x0, 0x0, 0x0 };
                        break;
                    case 0xC://12
                        portBonding = new uint[] { 0x0, 0x0, 0xC, 0xC, 0x0, 0x0, 0x0, 0x0 };
                        break;
                    case 0xF://15
                        portBonding = new uint[] { 0x5, 0xA, 0x5, 0xA, 0x0, 0x0, 0x0, 0x0 };
                        break;
                    // A mask in the upper nibble repeats the lower-nibble pairing for ports 4 to
                    // 7. For example, 0x33 bonds 0 with 1 and 4 with 5.
                    case 0x33://51
                        portBonding = new uint[] { 0x3, 0x3, 0x0, 0x0, 0x3, 0x3, 0x0, 0x0 };
                        break;
                    case 0x55://85
                        portBonding = new uint[] { 0x5, 0x0, 0x5, 0x0, 0x5, 0x0, 0x5, 0x0 };
                        break;
                    case 0x66://102
                        portBonding = new uint[] { 0x0, 0x6, 0x6, 0x0, 0x0, 0x6, 0x6, 0x0 };
                        break;
                    case 0x99://153
                        portBonding = new uint[] { 0x9, 0x0, 0x0, 0x9, 0x9, 0x0, 0x0, 0x9 };
                        break;
                    case 0xAA://170
                        portBonding = new uint[] { 0x0, 0xA, 0x0, 0xA, 0x0, 0xA, 0x0, 0xA };
                        break;
                    case 0xCC://204
                        portBonding = new uint[] { 0x0, 0x0, 0xC, 0xC, 0x0, 0x0, 0xC, 0xC };
                        break;
                    // With all eight ports enabled, even ports pair within 0x5 and odd ports
                    // within 0xA in each nibble.
                    case 0xFF://255
                        portBonding = new uint[] { 0x5, 0xA, 0x5, 0xA, 0x5, 0xA, 0x5, 0xA };
                        break;
                    // Any mask that is not a listed pair pattern gives no bonding on any of the
                    // eight ports.
                    default:
                        portBonding = new uint[] { 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0 };
                        break;
                }
            }
            else
            {
                // When no 80+80 case applies, a four-entry array of zeros is returned.
                portBonding = new uint[] { 0x0, 0x0, 0x0, 0x0 };
            }
        }
        /// <summary>
        /// Gets the primary channel for 160MHz, 80+80MHz and 80MHz operation.
        /// </summary>
        /// <param name="portMask">Port map mask to be changed if the primary channel was selected to set port enable.</param>
        /// <param name="rate">80+80MHz or 160MHz Wlan_Rate type.</param>
        /// <param name="portBonding">Array contains the channel bonded for 80+80MHz.</param>
        /// <param name="channelFreqHz">Default Tx/Rx frequency (Hz).</param>
        /// <param name="state">Corresponding Gen6_ChannelBondState.</param>
        /// <param name="centerFreqOffsetHz">Frequency to be set based on the primary channel for default or low band channel.</param>
        /// <param name="highCenterFreqOffsetHz">Frequency to be set based on the primary channel for high band channel.</param>
        private void GetPrimaryChannel(ref uint portMask, ref WLAN_RATE rate, uint[] portBonding, ref double[] channelFreqHz, WLAN_Gen6_ChannelBondingState state, out double centerFreqOffsetHz, out double highCenterFreqOffsetHz)
        {
            // The offsets are zeroed first so that every return path, including a logged failure,
            // leaves them defined.
            centerFreqOffsetHz = 0;
            highCenterFreqOffsetHz = 0;
            uint portLen = 1;
            int htLen;
            bool setPortMask = false;
            try
            {
                // The bandwidth token is the text after "HT" made of digits, 'C' and 'P'. For
                // example, an "HT80P80" rate gives "80P80".
                Regex ltfPattern = new Regex("HT(?<htRate>[0-9CP]+)");
                string htRate = ltfPattern.Match(rate.ToString()).Groups["htRate"].Value;
                string primaryChannel;
                string newPrimaryChannel;
                // The state supplies both the current and the new primary bandwidth strings,
                // together with the low and high offsets.
                GetPrimaryChannelParameters(state, out primaryChannel, out newPrimaryChannel, out centerFreqOffsetHz, out highCenterFreqOffsetHz);
                // The rate and the bonding state must describe the same bandwidth; otherwise
                // nothing is changed.
                if (String.Equals(htRate, primaryChannel) == false)
                {
                    LogError("GetPrimaryChannel() failed: WLAN_RATE bandwidth (" + rate + ") does NOT match ChannelBondingState bandwidth (" + state + ").\n");
                    return;
                }
                // The port mask is touched only when the new primary is narrower than the current
                // bandwidth. A 20 MHz rate never changes.
                switch (htRate)
                {
                    case "20":
                        break;
                    case "40":
                        if (String.Equals(newPrimaryChannel, "20"))
                        {
                            setPortMask = true;
                        }
                        break;
                    case "80":
                        if (String.Equals(newPrimaryChannel, "20") || String.Equals(newPrimaryChannel, "40"))
                        {
                            setPortMask = true;
                        }
                        break;
                    case "80P80":
                        if (String.Equals(newPrimaryChannel, "20") || String.Equals(newPrimaryChannel, "40"))
                        {
                            setPortMask = true;
                        }
                        break;
                    case "160":
                        if (String.Equals(newPrimaryChannel, "20") || String.Equals(newPrimaryChannel, "40") || String.Equals(newPrimaryChannel, "80"))
                        {
                            setPortMask = true;
                        }
                        break;
                }
                if (setPortMask == true)
                {
                    // With both offsets at zero, the rate, mask and frequencies are all left
                    // unchanged, even when the bandwidth narrows.
                    if (centerFreqOffsetHz != 0 || highCenterFreqOffsetHz != 0)
                    {
                        Regex htPattern = new Regex("HT[0-9CP]*");
                        // The rate is rewritten to the new primary bandwidth by swapping the HT
                        // token. The resulting name must exist in WLAN_RATE, or Enum.Parse throws
                        // and the failure is logged.
                        rate = (WLAN_RATE)Enum.Parse(typeof(WLAN_RATE), htPattern.Replace(rate.ToString(), "HT" + newPrimaryChannel));
                        // The loop runs over every frequency entry, so portBonding must have at
                        // least as many entries whenever the rate is 80P80.
                        portLen = (uint)channelFreqHz.Length;
                        htLen = (int)portLen;
                        for (uint i = 0; i < htLen; i++)
                        {
                            if (String.Equals(htRate, "80P80") && portBonding[i] != 0)
                            {
                                // Subtracting this port's own bit leaves the partner's bit. A
                                // partner bit that is higher makes this port the low segment. For
                                // example, with portBonding[0] = 0x5, port 0 gives 1 < 4, so it is
                                // low, and port 2 gives 4 < 1, false, so it is high.
                                if (((1u << (int)i)) < (portBonding[i] - (1u << (int)i)))
                                {
                                    // A low-segment port stays enabled only if the low offset is
                                    // nonzero and the port was already enabled. Otherwise its bit
                                    // is cleared.
                                    if (centerFreqOffsetHz == 0 || ((portMask >> (int)i) & 0x1) == 0)//No low primary change
                                    {
                                        portMask &= ~((1u << (int)i));
                                    }
                                    else
                                    {
                                        // The offset is added in place, so the caller's frequency
                                        // array is changed directly.
                                        channelFreqHz[i] += centerFreqOffsetHz;
                                        portMask |= ((1u << (int)i));
                                    }
                                }
                                else
                                {
                                    // The same rule applies to the high segment using the high
                                    // offset.
                                    if (highCenterFreqOffsetHz == 0 || ((portMask >> (int)i) & 0x1) == 0)//No high primary change
                                    {
                                        portMask &= ~((1u << (int)i));
                                    }
                                    else
                                    {
                                        channelFreqHz[i] += highCenterFreqOffsetHz;
                                        portMask |= ((1u << (int)i));
                                    }
                                }
                            }
                            else
                            {
                                // Ports that are not bonded for 80+80 keep their mask bit, and
                                // only enabled ones are shifted by the low offset.
                                if (((portMask >> (int)i) & 0x1) != 0)
                                {
                                    channelFreqHz[i] += centerFreqOffsetHz;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is logged. Any changes already made to the rate, mask or
                // frequencies stay in place.
                LogError("GetPrimaryChannel() failed: " + e.Message);
            }
        }
        /// <summary>
        /// Distills the RU parameter arrays from the Tone Wizard47 database and sends the RU 'source' values.
        /// </summary>
        /// <param name="phyId">Select PHY (bandwidth) value.<para>Range: [0..N-1] where N is the size of the Tone Wizard47 database.</para></param>
        /// <param name="dutOfdmaPortMask">Select the ports by PHY to which the OFDMA RU parameters shall be applied.<para>
        /// For 802.11ax, the uint value, though expressed in hex, represents a 'bit per port' mask, i.e. 'portOfdmaToneToneTotalMask'.</para>
        /// <para>For 802.11be, the uint value, though expressed in hex, represents a 'nibble per port' mask, i.e. 'portOfdmaToneToneTotalMask'.</para>
        /// <para>Typical 802.11ax example to set the OFDMA 20/80/160/320 tone plan using 20MHz (PHY=0) for ports 2 and 3: PHY=0; dutOfdmaPortMask=0xC.</para>
        /// <para>Typical 802.11be example to set the OFDMA 20/80/160/320 tone plan using 20MHz (PHY=0) for ports 1 and 3: PHY=0; dutOfdmaPortMask=0xA.</para>
        /// <para>If a PHY selected value of 'phyId' exceeds the available PHY ports as defined by the database, it is a failure and throws an ArgumentException (PHY too large).</para>
        /// <para>Minimum value 'ruPortMask' returned is: ruPortMask = 0</para></param>
        /// <param name="ruPortMask">Returns the bitmask (802.11ax) nibble mask (802.11be) of RU-enabled ports usable for SCPI commands,
        /// which are required for setting the OFDMA RU ports.<para>
        /// Defines the ports associated with the assumed tone plan that is defined by the RU database (base RU element index 0).</para>
        /// <para>Typical 802.11ax example of OFDMA ports ofdmaToneToneTotalMask=0xB (ports 1, 2 and 4) must conform to the 20/80/160/320 tone plan using 20MHz: portRuEnable=0xB.</para>
        /// <para>Typical 802.11be example of OFDMA ports ofdmaToneToneTotalMask=0xB (ports 1, 2 and 4) must conform to the 20/80/160/320 tone plan using 20MHz: portRuEnable=0xF.</para>
        /// <para>Minimum value is: ruPortMask = 0.</para></param>
        /// <param name="ruChannelBandwidthHz">Returns a double array of applied channel assumptions (Hz; 20MHz, etc.).
        /// <para>Minimum size array: [0] = 20e6 (default 20MHz assumed).</para></param>
        /// <param name="ruTonePlan">Returns a string array of RU bandwidths tone plan descriptors.<para>
        /// Value either derived from reading the wave file header or from the "Source" object nuerical values.</para>
        /// <para>Minimum size array: [0] = "000000000000001" (no RU ports; default 20MHz assumed).</para></param>
        /// <param name="ruRxMacAddress">Returns a string array of RU Rx mac addresses (null default; no input MAC address assumptions).
        /// <para>Minimum size array: [0] = null.</para></param>
        /// <param name="ruTxMacAddress">Returns a string array of RU transmit mac addresses (null default; no input Tx MAC address assumptions).
        /// <para>Minimum size array: [0] = null.</para></param>
        /// <param name="ruAssociationIdentifier">Returns a uint array of association identifier (AID) for each RU applied entry found.
        /// Suitable for program tones for 802.11ax 992 tone user or 802.11be 484-996 tone user - NOT suitable for program tones for 242 tone user OFDMA scheduled.
        /// <para>Minimum size array: [0] = 0.</para></param>
        /// <param name="ruModulationCodingScheme">Returns a jagged int array of rate (MCS|PHY) for each user in an RU element(s).<para>
        /// Minimum size array: [0] = WLAN_RATE.N1MBPS_LONG.</para></param>
        /// <param name="ruSpatialStreamCount">Returns an int array of nssNum for each user in an RU element(s).<para>
        /// Minimum size array: [0] = 1.</para></param>
        /// <param name="ruForwardErrorCorrection">Returns an int array of fec (CodingType) for each user in an RU element(s).<para>
        /// Minimum size array: [0] = CodingType.BCC.</para></param>
        /// <param name="ruDualCarrierModulation">Returns a bool array of dcm (false) for each user in an RU element(s).<para>
        /// Minimum size array: [0] = false.</para></param>
        /// <param name="ruPowerBoostFactor">Returns an double array of pwrBoost for each user in an RU element(s).<para>
        /// Minimum size array: [0] = 1.0.</para></param>
        /// <param name="ruPayloadLen">Returns a jagged int array of payloadLen for each user in an RU element(s).<para>
        /// Minimum size array: [0] = 0.</para></param>
        /// <param name="ruPacketExt">Returns a jagged int array of packetExt for each user in an RU element(s).<para>
        /// Minimum size array: [0] = PE_TYPE.PE_NONE.</para></param>
        private void GetScpiRuDataFromToneWizard(WLAN_UniversalPhyID phyId, uint dutOfdmaPortMask,
            out uint ruPortMask, out double[] ruChannelBandwidthHz, out string[] ruTonePlan, out string[] ruRxMacAddress, out string[] ruTxMacAddress,
            out uint[] ruAssociationIdentifier, out int[] ruModulationCodingScheme, out int[] ruSpatialStreamCount, out CodingType[] ruForwardErrorCorrection,
            out bool[] ruDualCarrierModulation, out double[] ruPowerBoostFactor, out int[] ruPayloadLen, out int[] ruPacketExt, bool macInc)
        {
            // Asserts (multiple, not all).
            ruPortMask = 0;
            // All out values start empty so that every early return, including after a caught
            // exception, gives defined results.
            ruChannelBandwidthHz = new double[0];
            ruTonePlan = new string[0];
            ruRxMacAddress = new string[0];
            ruTxMacAddress = new string[0];
            ruAssociationIdentifier = new uint[0];
            ruModulationCodingScheme = new int[0];
            ruSpatialStreamCount = new int[0];
            ruForwardErrorCorrection = new CodingType[0];
            ruDualCarrierModulation = new bool[0];
            ruPowerBoostFactor = new double[0];
            ruPayloadLen = new int[0];
            ruPacketExt = new int[0];
            int[] phyTotalPortMaskIndices;
            // Port masks come from the tester through its SCPI interface. Without any masks, no RU
            // data can be mapped to ports.
            uint[] wlanPhyTotalPhysPortMasks = ((IWCNTesterInterface_SCPI)WLANTestBox).GetPhyTotalPortMasks(out phyTotalPortMaskIndices);
            if (wlanPhyTotalPhysPortMasks == null || wlanPhyTotalPhysPortMasks.Length == 0)
            {
                LogError("GetScpiRuDataFromToneWizard() failed: NO PHY ports defined"); return;
            }
            try
            {
                bool resultPhyRu = GetPhyRuParametersFromToneWizard(out int[] phyIdValue, out double[] phyChannelBandwidthHz, out string[] phyTonePlan, out int[] phyPpduBwCount, out int[] phyRuCount,
                    out byte[][] phyRuTonePlanIndices, out uint[][] phyRuAssociationIdentifier,
                    out int[][] phyRuModulationCodingScheme, out int[][] phyRuSpatialStreamCount, out CodingType[][] phyRuForwardErrorCorrection,
                    out bool[][] phyRuDualCarrierModulation, out double[][] phyRuPowerBoostFactor, out int[][] phyRuPayloadLen, out int[][] phyRuPacketExt);
                // A failed database read has already been logged, and the outputs stay at the
                // empty values set above.
                if (resultPhyRu == false) { return; }
                // The per-PHY tables are mapped here to the selected PHY and the DUT port mask to
                // produce the returned RU arrays.
                GetScpiRuDataFromPhyRuParameters(phyId, dutOfdmaPortMask, wlanPhyTotalPhysPortMasks, phyIdValue, phyChannelBandwidthHz, phyTonePlan, phyRuCount,
                    phyRuAssociationIdentifier, phyRuModulationCodingScheme, phyRuSpatialStreamCount, phyRuForwardErrorCorrection,
                    phyRuDualCarrierModulation, phyRuPowerBoostFactor, phyRuPayloadLen, phyRuPacketExt,
                    out ruPortMask, out ruChannelBandwidthHz, out ruTonePlan, out ruRxMacAddress, out ruTxMacAddress,
                    out ruAssociationIdentifier, out ruModulationCodingScheme, out ruSpatialStreamCount, out ruForwardErrorCorrection,
                    out ruDualCarrierModulation, out ruPowerBoostFactor, out ruPayloadLen, out ruPacketExt, macInc);
            }
            catch (Exception ex)
            {
                LogError("GetScpiRuDataFromToneWizard() failed: " + ex.Message);
            }
        }
        #endregion
    }
}
