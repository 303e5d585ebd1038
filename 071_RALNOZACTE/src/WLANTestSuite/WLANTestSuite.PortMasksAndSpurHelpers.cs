/*
 * Helpers for a WLAN test class that prepare tester waveform and path-loss data and drive an RF
 * switch and a spectrum analyzer. Per-PHY resource-unit settings are flattened into per-RU arrays
 * filtered by port-mask bits, with small bit-counting and all-ones mask helpers alongside. Station
 * calibration lookups over fixed 2.3–7.2 GHz grids become path-loss tables that are registered
 * with the tester and then bound to DUT TX or RX paths. Instance fields are shared across calls:
 * swInterface and lastSwitchPos for the switch, and saHandle, saOneButtonHandle,
 * saChannelPowerHandle and SA_operationSettings for the analyzer. getSpecAnalyzer must run before
 * getSaOneButtonMeasHandle, and SetupSAForSpur stores the settings that CalculateRefLevel and
 * RefreshSAParameterForMeasureSpur read later.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RALNOZA.TestResource;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.ResourceManager;

using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.TILib.SpectrumAnalyzer;


using QC.QMSLPhone;
using Phone = QC.QMSLPhone.Phone;


using System.Numerics;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>
        /// Gets RU-specific SCPI parameters for a particular PHY-ID as well as a list of ofdmaPortMasks corresponding to each RU.
        /// </summary>
        private void GetScpiRuDataFromPhyRuParameters(Phone.WLAN_UniversalPhyID phyId, uint dutOfdmaPortMask, uint[] phyPortMask, int[] phyIdValue, double[] phyChannelBandwidthHz, string[] phyTonePlan, int[] phyRuCount, uint[][] phyRuAssociationIdentifier, int[][] phyRuModulationCodingScheme, int[][] phyRuSpatialStreamCount, CodingType[][] phyRuForwardErrorCorrection, bool[][] phyRuDualCarrierModulation, double[][] phyRuPowerBoostFactor, int[][] phyRuPayloadLen, int[][] phyRuPacketExt, out uint ruPortMask, out double[] ruChannelBandwidthHz, out string[] ruTonePlan, out string[] ruRxMacAddress, out string[] ruTxMacAddress, out uint[] ruAssociationIdentifier, out int[] ruModulationCodingScheme, out int[] ruSpatialStreamCount, out CodingType[] ruForwardErrorCorrection, out bool[] ruDualCarrierModulation, out double[] ruPowerBoostFactor, out int[] ruPayloadLen, out int[] ruPacketExt, bool macInc = true)
        {
            // ruPortMask starts empty and gains bit k only for ports set in both dutOfdmaPortMask
            // and phyPortMask[i], so it is a subset of both masks.
            ruPortMask = 0;
            int i = 0; //hard-coded array index for phyId being 0
            UInt32 totalTableElements = (UInt32)Math.Min(phyPortMask.Length, phyRuCount.Length);
            int totalRuCount;
            // Bit length of the DUT mask (highest set bit + 1), so the loop visits every bit up to
            // the top one; e.g. mask 0b1010 gives 4, visiting bits 0 to 3.
            int totalPortCount = MaskTotalCount(dutOfdmaPortMask);
            // j stays 1 and is shifted by k below to form the single-bit mask for port k.
            uint j = 1;
            uint k;
            // Six-byte MAC buffers, reloaded from the shared override station addresses for every
            // matching port before its RUs are generated.
            byte[] ruTx = new byte[6];
            byte[] ruRx = new byte[6];

            // Lists
            List<double> listRuChannelBandwidthHz = new List<double>();
            List<string> listRuTonePlan = new List<string>();
            List<string> listRuRxMacAddress = new List<string>();
            List<string> listRuTxMacAddress = new List<string>();
            List<uint> listRuAssociationIdentifier = new List<uint>();
            List<int> listRuModulationCodingScheme = new List<int>();
            List<int> listRuSpatialStreamCount = new List<int>();
            List<CodingType> listRuForwardErrorCorrection = new List<CodingType>();
            List<bool> listRuDualCarrierModulation = new List<bool>();
            List<double> listRuPowerBoostFactor = new List<double>();
            List<int> listRuPayloadLen = new List<int>();
            List<int> listRuPacketExt = new List<int>();

            // Every matching port appends totalRuCount entries to the per-RU lists but only one
            // entry to the bandwidth and tone-plan lists; e.g. two matching ports with
            // phyRuCount[0] = 3 yield 2 bandwidth entries and 6 MCS entries.
            totalRuCount = phyRuCount[i];
            for (k = 0; k < totalPortCount; k++)
            {
                // A port is used only when its bit is set in the DUT mask and in the PHY table
                // mask; a bit set in just one of them is skipped.
                if ((((j << (int)k) & dutOfdmaPortMask) & phyPortMask[i]) != 0)
                {
                    listRuChannelBandwidthHz.Add(phyChannelBandwidthHz[i]);
                    ruPortMask |= (j << (int)k);
                    listRuTonePlan.Add(phyTonePlan[i]);

                    // The buffers are reset per port, so with macInc each port's RU address
                    // sequence restarts from the same base addresses instead of continuing from
                    // the previous port.
                    for (int m = 0; m < 6; m++)
                    {
                        ruTx[m] = WlanTestSharedInfo.override_txStation_addr[m];
                        ruRx[m] = WlanTestSharedInfo.override_rxStation_addr[m];
                    }

                    //Each entry into the lists represents an RU structure
                    for (int n = 0; n < totalRuCount; n++)
                    {
                        // The address is rendered as an ASCII hex string before incrementing, so
                        // the first RU gets the base address; with macInc, byte 5 increases by one
                        // per RU and, being a byte in the default unchecked context, wraps from
                        // 0xFF to 0x00 without carrying into byte 4.
                        listRuRxMacAddress.Add(ConvertByteArrayToAsciiHexMacAddress(ruTx));
                        if (macInc)
                            ruTx[5]++;
                        //don't increment if the MAC addr are supposed to be the same to enable packet capture
                        //for the ap to adapt tx power for 3 links sequentially

                        listRuTxMacAddress.Add(ConvertByteArrayToAsciiHexMacAddress(ruRx));
                        if (macInc)
                            ruRx[5]++;
                        //don't increment if the MAC addr are supposed to be the same to enable packet capture
                        //for the ap to adapt tx power for 3 links sequentially

                        listRuAssociationIdentifier.Add(phyRuAssociationIdentifier[i][n]);
                        listRuModulationCodingScheme.Add(phyRuModulationCodingScheme[i][n]);
                        listRuSpatialStreamCount.Add(phyRuSpatialStreamCount[i][n]);
                        listRuForwardErrorCorrection.Add(phyRuForwardErrorCorrection[i][n]);
                        listRuDualCarrierModulation.Add(phyRuDualCarrierModulation[i][n]);
                        listRuPowerBoostFactor.Add(phyRuPowerBoostFactor[i][n]);
                        listRuPayloadLen.Add(phyRuPayloadLen[i][n]);
                        listRuPacketExt.Add(phyRuPacketExt[i][n]);
                    }
                }
            }

            // If no port matches, every output array is empty and ruPortMask stays 0; otherwise
            // the per-RU arrays are parallel and share one index per RU.
            ruChannelBandwidthHz = listRuChannelBandwidthHz.ToArray();
            ruTonePlan = listRuTonePlan.ToArray();
            ruRxMacAddress = listRuRxMacAddress.ToArray();
            ruTxMacAddress = listRuTxMacAddress.ToArray();
            ruAssociationIdentifier = listRuAssociationIdentifier.ToArray();
            ruModulationCodingScheme = listRuModulationCodingScheme.ToArray();
            ruSpatialStreamCount = listRuSpatialStreamCount.ToArray();
            ruForwardErrorCorrection = listRuForwardErrorCorrection.ToArray();
            ruDualCarrierModulation = listRuDualCarrierModulation.ToArray();
            ruPowerBoostFactor = listRuPowerBoostFactor.ToArray();
            ruPayloadLen = listRuPayloadLen.ToArray();
            ruPacketExt = listRuPacketExt.ToArray();
        }

        /// <summary>
        /// Counts set bits while also reporting the bit length; e.g. 0b1011 returns 3 with
        /// totalPortCount 4, and 0 returns 0 with totalPortCount 0.
        /// </summary>
        private int MaskActiveCount(uint portMask, out int totalPortCount)
        {
            uint activePortCount = 0;
            totalPortCount = 0;
            // The 32 limit is needed because C# masks a uint shift count to its low five bits, so
            // shifting by 32 equals shifting by 0 and a nonzero mask would never reach zero.
            while (totalPortCount < 32 && (portMask >> totalPortCount) != 0)
            {
                activePortCount += ((portMask >> totalPortCount) & 1);
                totalPortCount++;
            }
            return (int)activePortCount;
        }

        /// <summary>
        /// Returns the position of the highest set bit plus one; e.g. 0b0100 gives 3 and 0 gives 0;
        /// the same 32 limit stops the loop at bit length 32.
        /// </summary>
        private int MaskTotalCount(uint portMask)
        {
            int totalPortCount = 0;
            while (totalPortCount < 32 && (portMask >> totalPortCount) != 0)
            {
                totalPortCount++;
            }
            return totalPortCount;
        }

        /// <summary>
        /// Builds an all-ones mask covering every bit up to the highest set bit; e.g. 0b0100 gives
        /// 3 bits and returns 0b0111, and 0 returns 0. A negative int has bit 31 set after the cast
        /// and therefore yields 0xFFFFFFFF.
        /// </summary>
        private uint MaskTotalPortMask(int chainMask)
        {
            int totalPortCount;
            uint chainMask_ui = (uint)chainMask;
            totalPortCount = 0;
            while (totalPortCount < 32 && (chainMask_ui >> totalPortCount) != 0)
            {
                totalPortCount++;
            }
            // A full 32-bit length is handled separately because 1U << 32 is evaluated as 1U << 0
            // in C#, which would make the result 0 instead of all ones.
            if (totalPortCount >= 32)
                return 0xFFFFFFFF;
            return ((1U << totalPortCount) - 1);
        }

        /// <summary>
        /// Same all-ones-up-to-highest-bit calculation for a raw uint mask; e.g. 0x9 returns 0xF.
        /// </summary>
        private uint MaskTotalPortMask(uint portMask)
        {
            int totalPortCount = 0;
            while (totalPortCount < 32 && (portMask >> totalPortCount) != 0)
            {
                totalPortCount++;
            }
            if (totalPortCount >= 32)
                return 0xFFFFFFFF;
            return ((1U << totalPortCount) - 1);
        }

        /// <summary>
        /// Same calculation after casting the ChainMask enum value to uint, so only the numeric
        /// value of the enum matters.
        /// </summary>
        private uint MaskTotalPortMask(ChainMask chainMask)
        {
            int totalPortCount;
            uint chainMask_ui = (uint)chainMask;
            totalPortCount = 0;
            while (totalPortCount < 32 && (chainMask_ui >> totalPortCount) != 0)
            {
                totalPortCount++;
            }
            if (totalPortCount >= 32)
                return 0xFFFFFFFF;
            return ((1U << totalPortCount) - 1);
        }

        /// <summary>
        /// Same calculation for the phone library's chain-mask enum, again working only on its
        /// numeric value.
        /// </summary>
        private uint MaskTotalPortMask(Phone.WLAN_CHAIN_MASK chainMask)
        {
            int totalPortCount;
            uint chainMask_ui = (uint)chainMask;
            totalPortCount = 0;
            while (totalPortCount < 32 && (chainMask_ui >> totalPortCount) != 0)
            {
                totalPortCount++;
            }
            if (totalPortCount >= 32)
                return 0xFFFFFFFF;
            return ((1U << totalPortCount) - 1);
        }

        /// <summary>
        /// Removes exactly one enclosing pair of matching quotes: straight double, straight single,
        /// backtick, or curly single or double with the opening and closing forms. Mismatched ends,
        /// single characters, null and empty strings are returned unchanged, and "''a''" becomes
        /// "'a'", not "a".
        /// </summary>
        private string RemoveLeadingAndTrailingQuotes(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                char leadingChr = text[0];
                char trailingChr = text[text.Length - 1];
                // The end characters are read before this check, so a one-character string such as
                // "\"" is left alone instead of being stripped to empty.
                if (text.Length > 1)
                {
                    if ((leadingChr == '\"' && trailingChr == '\"') ||
                        (leadingChr == '\'' && trailingChr == '\'') ||
                        (leadingChr == '`' && trailingChr == '`') ||
                        (leadingChr == '‘' && trailingChr == '’') ||
                        (leadingChr == '“' && trailingChr == '”'))
                    {
                        text = text.Remove(text.Length - 1).Remove(0, 1);
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Builds one path-loss table per distinct calibration path name and binds the name list to
        /// the DUT TX or RX side. It returns false for a null, empty or all-blank name list, and
        /// for any exception thrown outside the per-probe and per-frequency catches; it returns
        /// true otherwise.
        /// </summary>
        private bool SetPathLossCorrectionTables(bool dutTxTable, int dutIndex, string[] calPathNames)
        {
            try
            {
                // Return if there's no path name given
                if (calPathNames == null || calPathNames.Length == 0)
                    return false;

                // Load the 2.4 GHz/DFS/5 GHz tables
                // Try each path sequentially, ignoring failures so that the user doesn't have to specifically map each one to  a vsg/vsa channel
                int pathCount = 0;
                // All four arrays are sized to the input count; calPaths receives the distinct
                // non-empty names packed at its front, and pathCount tracks how many are filled.
                int calPathNameCount = calPathNames.Length;
                int[] dutIndexList = new int[calPathNameCount];
                int[] dutChannelList = new int[calPathNameCount];
                string[] dutPathNameList = new string[calPathNameCount];
                string[] calPaths = new string[calPathNameCount];

                for (int i = 0; i < calPathNameCount; i++)
                {
                    // Names are trimmed and null becomes empty, so " A " and "A" count as the same
                    // path.
                    string calPathName = (String.IsNullOrEmpty(calPathNames[i])) ? String.Empty : calPathNames[i].Trim();

                    // De-duplication uses Array.IndexOf over calPaths, whose unfilled slots are
                    // null and never match a name; e.g. {"A", " A ", "B", ""} gives calPaths {"A",
                    // "B", null, null} and pathCount 2.
                    if ((pathCount == 0) || (Array.IndexOf(calPaths, calPathName) == -1))
                    {
                        if (!String.IsNullOrEmpty(calPathName))
                            calPaths[pathCount++] = calPathName;
                    }

                    // Make the association, use path index 0/NA for empty path name allocation
                    dutPathNameList[i] = calPathName;
                    dutIndexList[i] = dutIndex;
                    // The channel is the 1-based input position, or 0 for an empty name; the
                    // example list above maps to channels {1, 2, 3, 0}, while all four entries
                    // keep the same dutIndex.
                    dutChannelList[i] = (String.IsNullOrEmpty(calPathName)) ? 0 : (i + 1);
                } // end for
                // Without a single usable name nothing is sent to the tester.
                if (pathCount == 0)
                {
                    return false;
                }

                // Generate the pathloss tables, ignore lookup errors for missing frequencies
                for (int i = 0; i < pathCount; i++)
                {
                    if (!String.IsNullOrEmpty(calPaths[i]))
                    {
                        // Compute band 1 (2.3 GHz to 2.410 GHz)
                        int band2_3_LowerFreq = 2300;
                        int band2_3_UpperFreq = 2410;
                        int band2_3_FreqCount = 0;
                        int band2_FreqCount = 0;
                        int band3_FreqCount = 0;
                        double[] band2_3_FreqList = new double[0];
                        double[] band2_FreqList = new double[0];
                        double[] band3_FreqList = new double[0];
                        try
                        {
                            // These lookups only probe the band edges; if either 2300 or 2700 MHz
                            // throws, the counts become -1 and both the 2.3 GHz and the 2.485–2.7
                            // GHz segments are left out of this path's table.
                            double f1 = QTAStationCalMgr.GetPathLoss(calPaths[i], 2300);
                            double f2 = QTAStationCalMgr.GetPathLoss(calPaths[i], 2700);
                        }
                        catch (Exception e)
                        {
                            string err_msg = e.Message;
                            band2_3_FreqCount = -1;
                            band3_FreqCount = -1;
                        }
                        if (band2_3_FreqCount >= 0)
                        {
                            band2_3_LowerFreq = 2300;
                            band2_3_UpperFreq = 2410;
                            // (2410 - 2300) / 5 + 1 = 23 points: 2300, 2305, ..., 2410 MHz.
                            band2_3_FreqCount = ((band2_3_UpperFreq - band2_3_LowerFreq) / 5) + 1;
                            band2_3_FreqList = new double[band2_3_FreqCount];
                            for (int j = 0, freq = band2_3_LowerFreq; j < band2_3_FreqCount; j++, freq += 5)
                                band2_3_FreqList[j] = (double)freq;
                        }
                        // Compute band 2 (2.412 GHz to 2.484 GHz)
                        int band2_LowerFreq = 2412;
                        int band2_UpperFreq = 2484;
                        // (2484 - 2412 + 4) / 5 + 1 = 16 slots; the loop fills the first 15 with
                        // 2412 to 2482 in 5 MHz steps, and the last slot is set to 2484 so the
                        // grid ends exactly on the upper edge.
                        band2_FreqCount = ((band2_UpperFreq - band2_LowerFreq + 4) / 5) + 1;
                        band2_FreqList = new double[band2_FreqCount];
                        for (int j = 0, freq = band2_LowerFreq; j < band2_FreqCount - 1; j++, freq += 5)
                            band2_FreqList[j] = (double)freq;
                        band2_FreqList[band2_FreqCount - 1] = (double)band2_UpperFreq;
                        // Compute band 3 (2.485 GHz to 2.7 GHz)
                        if (band3_FreqCount >= 0)
                        {
                            int band3_LowerFreq = 2485;
                            int band3_UpperFreq = 2700;
                            // (2700 - 2485) / 5 + 1 = 44 points: 2485 to 2700 MHz.
                            band3_FreqCount = ((band3_UpperFreq - band3_LowerFreq) / 5) + 1;
                            band3_FreqList = new double[band3_FreqCount];
                            for (int j = 0, freq = band3_LowerFreq; j < band3_FreqCount; j++, freq += 5)
                                band3_FreqList[j] = (double)freq;
                        }

                        // Combine the arrays
                        int totalFreqCount = ((band2_3_FreqCount > 0) ? (band2_3_FreqCount) : (0)) + band2_FreqCount + ((band3_FreqCount > 0) ? (band3_FreqCount) : (0));
                        double[] combinedFreqList = new double[totalFreqCount];
                        int combinedIndex = 0;
                        if (band2_3_FreqCount > 0)
                        {
                            // Copy starting at destination index 0
                            band2_3_FreqList.CopyTo(combinedFreqList, 0);
                            combinedIndex += band2_3_FreqCount;
                        }

                        band2_FreqList.CopyTo(combinedFreqList, combinedIndex);
                        combinedIndex += band2_FreqCount;

                        if (band3_FreqCount > 0)
                            band3_FreqList.CopyTo(combinedFreqList, combinedIndex);

                        // Compute band 5 lower (4.9 GHz to 5.9 GHz)
                        int band5_LowerFreq = 4900;
                        int band5_UpperFreq = 5900;
                        // (5900 - 4900) / 5 + 1 = 201 points, added for every path with no edge
                        // probe.
                        int band5_LowerFreqCount = ((band5_UpperFreq - band5_LowerFreq) / 5) + 1;
                        double[] band5_LowerFreqList = new double[band5_LowerFreqCount];
                        for (int j = 0, freq = band5_LowerFreq; j < band5_LowerFreqCount; j++, freq += 5)
                            band5_LowerFreqList[j] = (double)freq;

                        // Compute band 5 upper (5.905 GHz to 5.920 GHz)
                        int band5_UpperFreqCount = 0;
                        double[] band5_UpperFreqList = new double[0];
                        try
                        {
                            // The following statement is just to test the validity of the path loss cal name
                            // It will throw an exception if the cal name is not defined
                            double f1 = QTAStationCalMgr.GetPathLoss(calPaths[i], 5905);
                            double f2 = QTAStationCalMgr.GetPathLoss(calPaths[i], 5920);
                            int band5_MidLowerFreq = 5905;
                            int band5_MidUpperFreq = 5920;
                            // (5920 - 5905) / 5 + 1 = 4 points: 5905, 5910, 5915 and 5920 MHz; if
                            // either probe above throws, this segment is dropped instead.
                            band5_UpperFreqCount = ((band5_MidUpperFreq - band5_MidLowerFreq) / 5) + 1;
                            band5_UpperFreqList = new double[band5_UpperFreqCount];
                            for (int j = 0, freq = band5_MidLowerFreq; j < band5_UpperFreqCount; j++, freq += 5)
                                band5_UpperFreqList[j] = (double)freq;
                        }
                        catch (Exception e)
                        {
                            string err_msg = e.Message;
                            band5_UpperFreqCount = 0;
                            band5_UpperFreqList = new double[0];
                        }

                        // Compute band 5 upper (5.925 GHz to 7.2 GHz)
                        int band5_HighLowerFreq = 5925;
                        int band5_HighUpperFreq = 7200;
                        // (7200 - 5925) / 5 + 1 = 256 points, always included.
                        int band5_UpperFreqCount2 = ((band5_HighUpperFreq - band5_HighLowerFreq) / 5) + 1;
                        double[] band5_UpperFreqList2 = new double[band5_UpperFreqCount2];
                        for (int j = 0, freq = band5_HighLowerFreq; j < band5_UpperFreqCount2; j++, freq += 5)
                            band5_UpperFreqList2[j] = (double)freq;

                        // Combine the arrays
                        int totalFreqCount2 = (totalFreqCount + band5_LowerFreqCount + band5_UpperFreqCount2) +
                            ((band5_UpperFreqCount > 0) ? (band5_UpperFreqCount) : (0));
                        // Segments are laid out as the 2.x GHz grid, then 4900–5900, then
                        // 5925–7200, and the 5905–5920 points are appended last, so the array is
                        // not in ascending frequency order; the most it can hold is 83 + 201 + 256
                        // + 4 = 544 entries.
                        double[] combinedFreqList2 = new double[totalFreqCount2];
                        combinedFreqList.CopyTo(combinedFreqList2, 0);
                        band5_LowerFreqList.CopyTo(combinedFreqList2, totalFreqCount);
                        band5_UpperFreqList2.CopyTo(combinedFreqList2, totalFreqCount + band5_LowerFreqCount);
                        if (band5_UpperFreqCount > 0)
                            band5_UpperFreqList.CopyTo(combinedFreqList2, totalFreqCount + band5_LowerFreqCount + band5_UpperFreqCount2);
                        double[] tableFreqMHz = combinedFreqList2;
                        // The tester table takes hertz, while the calibration lookups below still
                        // use the MHz values; e.g. 2412 becomes 2.412e9.
                        double[] tableFreqHz = new double[totalFreqCount2];
                        double[] tablePathLoss = new double[totalFreqCount2];
                        // Block-copy list of frequencies in table
                        for (int j = 0; j < totalFreqCount2; j++)
                            tableFreqHz[j] = tableFreqMHz[j] * 1e6;

                        for (int j = 0; j < totalFreqCount2; j++)
                        {
                            try
                            {
                                // If a frequency cannot be looked up, the previous entry's loss is
                                // reused (0 dB for the first entry), so every slot gets a value
                                // and table creation is never skipped.
                                tablePathLoss[j] = QTAStationCalMgr.GetPathLoss(calPaths[i], tableFreqMHz[j]);
                            }
                            catch
                            {
                                tablePathLoss[j] = (j > 0) ? (tablePathLoss[j - 1]) : 0;
                            }
                        }
                        ((IWCNTesterInterface_SCPI)WLANTestBox).CreatePathLossCorrectionTable(calPaths[i], tableFreqHz, tablePathLoss);
                    } // end if
                } // end for

                // Associate path loss tables with the dut tx or rx path
                if (dutTxTable)
                    ((IWCNTesterInterface_SCPI)WLANTestBox).SetDutTxPathLossCorrectionTable(dutPathNameList, dutIndexList, dutChannelList);
                else
                    ((IWCNTesterInterface_SCPI)WLANTestBox).SetDutRxPathLossCorrectionTable(dutPathNameList, dutIndexList, dutChannelList);
                // Reached only after every distinct path has a table and the name, index and
                // channel lists have been bound to the chosen direction.
                return true;
            }
            catch
            {
                // Failures can be expected if the cal names are not defined or they do not apply to a particular frequency range
                // Return false in this event so that the Tx power level correctly defaults to zero dB (maximum attenuation)
                return false;
            }
        }

        /// <summary>
        /// Fills fixed waveform inputs (2412 MHz centre, no offset, 0 total power, uplink, VHT
        /// trigger type, no MAC payload, no RTT) and converts them to SCPI channel arrays. It then
        /// resolves the instrument DUT index for the chain masks and passes the derived port masks
        /// to the VSG. Any exception is logged and reported as false.
        /// </summary>
        private bool SetVsgModulationPortMask(Phone.WLAN_UniversalPhyID phyId, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw,
            Phone.WLAN_UniversalNSS nss, Phone.WLAN_CHAIN_MASK2 chainMask, Phone.WLAN_CHAIN_MASK2 chainMaskH, Phone.WLAN_Gen6_ChannelBondingState cbState)
        {
            try
            {
                double channelCenterFreq_MHz = 2412;
                double freqOffset_Hz = 0;
                uint ruPortMask = 0;
                double totalTxPower = 0;
                bool setMacPayload = false;
                bool mac2xLtfSgi = false;
                Phone.WLAN_UniversalGuardInterval phyDataGi = Phone.WLAN_UniversalGuardInterval.LEGACY_SGI;
                LINK_DIRECTION linkDirection = LINK_DIRECTION.UPLINK;
                PPDU_TYPE triggerPpduType = PPDU_TYPE.VHT;
                bool rtt = false;
                bool ulDlExtMuAcq = false;

                // The two 320 MHz bonding states select different EHT guard intervals; every other
                // state keeps LEGACY_SGI.
                if (cbState == Phone.WLAN_Gen6_ChannelBondingState.TD_320MHz_1)
                    phyDataGi = Phone.WLAN_UniversalGuardInterval.EHT_P16us_MU;

                if (cbState == Phone.WLAN_Gen6_ChannelBondingState.TD_320MHz_2)
                    phyDataGi = Phone.WLAN_UniversalGuardInterval.EHT_N16us_MU;
                WLAN_STANDARD[] standard;
                double[] chanCenterFreqHz;
                uint[] ofdmaPortMask;
                int[] rxAid, phyDataMcs;
                double[] txPowerDb;
                int[] phyDataLen;
                bool[] dcm;
                LINK_DIRECTION[] phyLinkDirection;
                PPDU_TYPE[] phyDataPpduType;
                FORWARD_ERROR_CORRECTION[] phyDataFec;
                bool[] triggerFrameDependentUserInfoEnable, usePhyDataRate;
                double[] phyDataRate, phyChannelBandwidthHz;

                // ruPortMask is passed in as 0 and is overwritten through the out argument, so the
                // mask sent to the VSG comes only from the conversion.
                bool success = ConvertDutToScpiChannelWaveformParameters(phyId, channelCenterFreq_MHz, freqOffset_Hz, cbState, rate, rateBw, nss,
                    chainMask, chainMaskH, ruPortMask, totalTxPower, setMacPayload, mac2xLtfSgi, phyDataGi, linkDirection, triggerPpduType,
                    rtt, ulDlExtMuAcq, out ruPortMask, out standard, out chanCenterFreqHz, out ofdmaPortMask, out rxAid,
                    out phyDataMcs, out txPowerDb, out phyDataLen, out dcm, out phyLinkDirection, out phyDataPpduType, out phyDataFec,
                    out triggerFrameDependentUserInfoEnable, out usePhyDataRate, out phyDataRate, out phyChannelBandwidthHz);

                // On a failed conversion the tester is not touched.
                if (!success)
                    return false;

                int sessionIndex;
                // The index returned here, not phyId itself, identifies the DUT in the VSG call
                // that follows.
                int data0 = ((IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentPhyDutIndex((int)phyId, (uint)chainMask, (uint)chainMaskH, out sessionIndex);
                ((IWCNTesterInterface_SCPI)WLANTestBox).SetVsgModulationPortMask(data0, ruPortMask, standard, chanCenterFreqHz, ofdmaPortMask, rxAid, phyDataMcs, 100);
            }
            catch (Exception ex)
            {
                // The exception message is logged; the caller only sees false.
                LogError("SetVsgModulationPortMask() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts a port count into a mask with that many low bits set; e.g. 3 returns 0x7 and 0
        /// returns 0; counts of 32 or more return all ones, because a shift by 32 would wrap to 0
        /// in C#.
        /// </summary>
        private uint TotalPortMask(int maskTotalCount)
        {
            return (maskTotalCount >= 32) ? (0xFFFFFFFF) : ((1U << maskTotalCount) - 1);
        }

        /// <summary>
        /// Looks up the RU allocation subfield byte in AxRuAllocationTable and returns its RU count
        /// with the segment bandwidth and central-80 MHz RU count; an unknown byte throws instead
        /// of returning a default.
        /// </summary>
        private static int GetAxRuToneAllocationSegment(byte ruAllocationSubfield, out int segmentBandwidthMhz, out int central80MhzRuCount)
        {
            AxRuToneAllocation toneAllocation;
            if (AxRuAllocationTable.TryGetValue(ruAllocationSubfield, out toneAllocation))
            {
                segmentBandwidthMhz = toneAllocation.SegmentBandwidthMhz;
                central80MhzRuCount = toneAllocation.Central80MhzRuCount;
                return toneAllocation.RuCount;
            }
            throw new WCNCustomException("GetAxRuToneAllocationSegment() failed: invalid ruAllocationSubfield (" + ruAllocationSubfield + ")");
        }

        /// <summary>
        /// Same table lookup, also returning the hex index string, RU arrangement and entry count
        /// of the matched row; an unknown byte throws before any out value is used.
        /// </summary>
        private static int GetAxRuToneAllocation(byte ruAllocationSubfield, out string allocationTableIndicesHex, out int[] allocationTableRuArrangement, out int allocationTableNumberOfEntries, out int segmentBandwidthMhz, out int central80MhzRuCount)
        {
            AxRuToneAllocation toneAllocation;
            if (AxRuAllocationTable.TryGetValue(ruAllocationSubfield, out toneAllocation))
            {
                allocationTableIndicesHex = toneAllocation.IndicesHex;
                allocationTableRuArrangement = toneAllocation.RuArrangement;
                allocationTableNumberOfEntries = toneAllocation.NumberOfEntries;
                segmentBandwidthMhz = toneAllocation.SegmentBandwidthMhz;
                central80MhzRuCount = toneAllocation.Central80MhzRuCount;
                return toneAllocation.RuCount;
            }
            throw new WCNCustomException("GetAxRuToneAllocation() failed: invalid ruAllocationSubfield (" + ruAllocationSubfield + ")");
        }

        /// <summary>
        /// An unknown bonding state is logged and answered with "none" instead of an exception, so
        /// callers must handle that string.
        /// </summary>
        private string GetChannelPrimary(Phone.WLAN_Gen6_ChannelBondingState state)
        {
            ChannelPositionParameter parameter;
            if (ChannelPositionParameters.TryGetValue(state, out parameter))
            {
                return parameter.PrimaryParameter;
            }
            else
            {
                LogError("GetChannelPrimary() failed: invalid Phone.WLAN_Gen6_ChannelBondingState");
                return "none";
            }
        }

        /// <summary>
        /// Unknown states are logged and produce "0" bandwidth strings and zero offsets, so callers
        /// continue with neutral values instead of stopping.
        /// </summary>
        private void GetPrimaryChannelParameters(Phone.WLAN_Gen6_ChannelBondingState state, out string stateBwMhz, out string primaryBwMhz, out double centerFreqOffsetHz, out double highCenterFreqOffsetHz)
        {
            PrimaryChannelParameter parameters;
            if (PrimaryChannelParameters.TryGetValue(state, out parameters))
            {
                stateBwMhz = parameters.WaveformBwMhz;
                primaryBwMhz = parameters.PrimaryBwMhz;
                centerFreqOffsetHz = parameters.CenterFreqOffsetHz;
                highCenterFreqOffsetHz = parameters.HighCenterFreqOffsetHz;
            }
            else
            {
                stateBwMhz = "0";
                primaryBwMhz = "0";
                centerFreqOffsetHz = 0;
                highCenterFreqOffsetHz = 0;
                LogError("GetPrimaryChannelParameters() failed: invalid Phone.WLAN_Gen6_ChannelBondingState");
            }
        }

        /// <summary>
        /// Rates with an entry in WaveformParameters80p80 are replaced by that entry's rate; all
        /// other rates pass through unchanged.
        /// </summary>
        private WLAN_RATE GetRate80p80(WLAN_RATE rate)
        {
            WaveformParameter80p80 params80p80;
            if (WaveformParameters80p80.TryGetValue(rate, out params80p80))
            {
                return params80p80.WlanRate; //The "80+80" rate that the vector signal generator will ultimately output at
            }
            else
            {
                return rate; //The original rate value.
            }
        }

        /// <returns>The "80+80" rate that the vector signal generator will ultimately output at, and the original rate value if no rate modification has been made</returns>
        private WLAN_RATE GetWaveformParameters(WLAN_RATE rate, out int streamCount)
        {
            WaveformParameter80p80 params80p80;
            if (WaveformParameters80p80.TryGetValue(rate, out params80p80))
            {
                streamCount = params80p80.StreamCount;
                return params80p80.WlanRate; //The "80+80" rate that the vector signal generator will ultimately output at
            }
            else
            {
                // Unmapped rates are reported with one stream alongside the unchanged rate.
                streamCount = 1;
                return rate; //The original rate value.
            }
        }

        /// <summary>
        /// Counts set bits across all eight bits of the byte; e.g. 0b1011_0001 returns 4.
        /// </summary>
        private int BitCount(byte mask)
        {
            int count = 0;
            for (int i = 0; i < 8; ++i)
            {
                count += (mask & 1);
                mask = (byte)(mask >> 1);
            }
            return count;
        }

        /// <summary>
        /// Returns the bit position of the (enabledChainIndex + 1)-th set bit among the low eight
        /// bits of the mask; e.g. mask 0b1010 with index 0 returns 1 and with index 1 returns 3. A
        /// negative index or one beyond the number of set bits throws WLANCustomException.
        /// </summary>
        private int findEnabledChainIndexFromMask(Phone.WLAN_CHAIN_MASK mask, int enabledChainIndex)
        {
            int cnt = 0;
            byte b = (byte)mask;
            uint zerobased = (uint)enabledChainIndex + 1;
            for (int i = 0; i < 8; ++i)
            {
                cnt += (b & 1);
                b = (byte)(b >> 1);
                if (cnt == zerobased)
                {
                    return i;
                }
            }
            throw new WLANCustomException("Could not find bit \"1\" with count " + zerobased.ToString() + " in mask " + mask);
        }

        //region for RF switch
        private void OpenRFSwitch(string switchName)
        {
            // An empty name throws; the Length check assumes the name is not null.
            if (switchName.Length == 0)
            {
                throw new WLANCustomException("Switch resource name not specified");
            }

            // getRFSwitch replaces swInterface with the looked-up instrument, so every open
            // re-resolves the resource before connecting.
            getRFSwitch(switchName);
            swInterface.ConnectToSwitch();
        }

        /// <summary>
        /// Requires a prior OpenRFSwitch; without a handle it throws instead of returning quietly.
        /// </summary>
        private void CloseRFSwitch()
        {
            if (swInterface == null)
            {
                throw new WLANCustomException("Switch resource not initialized");
            }
            swInterface.DisconnectFromSwitch();
        }

        private void SetRFSwitch(string switchName, int chainNum)
        {
            // An empty name is treated as "no switch in this setup" and leaves both the switch and
            // lastSwitchPos unchanged.
            if (switchName.Length == 0)
            {
                //ignore empty switch name
                return;
            }

            // lastSwitchPos caches the last chain across calls, so a repeated chain skips the
            // reopen and reposition entirely.
            if (lastSwitchPos != chainNum)
            {
                OpenRFSwitch(switchName);
                // Chains are 0-based here but switch positions are 1-based; e.g. chain 0 selects
                // position 1.
                int actualChainNum = chainNum + 1;
                swInterface.SetSwitchPosition(1, actualChainNum);
                // Updated only after SetSwitchPosition returns, so a failure leaves the cache
                // unchanged and the next call tries again.
                lastSwitchPos = chainNum;
            }
        }

        //region for sa
        private double CalculateRefLevel(double startScanFreq, double stopScanFreq, double targetedNoiseFloor)
        {
            // Iteratively adjusts the reference level until the measured level at the span
            // midpoint lands within 4 dB of targetedNoiseFloor, starting at 5 dBm. It returns the
            // rounded-up level that met the target, or 30 dBm once the level reaches that ceiling.
            double measResults = 0;
            double refLevel_dBm_Curr = 5;
            double refLevel_dBm_Max = 30;

            // Auto attenuation and 5 trace averages apply only during the search; the configured
            // average count is restored from SA_operationSettings on both exits, so SetupSAForSpur
            // must have stored settings first.
            saHandle.SetAttLevelAuto();
            saHandle.SetNumAverage(5);

            do
            {
                saHandle.SetRefLevel(Math.Ceiling(refLevel_dBm_Curr));
                double freq;
                MeasureSpur((startScanFreq + stopScanFreq) / 2, startScanFreq, stopScanFreq, out measResults, out freq);
                // Worked step: with a target of -90 dBm and a reading of -80 dBm, delta is 10 and
                // the level drops from 5 to -5 dBm; a reading below target gives a negative delta
                // and raises the level toward the 30 dBm limit.
                double delta = measResults - targetedNoiseFloor;
                if (Math.Abs(delta) < 4.0)
                {
                    // Restore trace average count
                    saHandle.SetNumAverage(SA_operationSettings.spur_traceAverages);
                    return Math.Ceiling(refLevel_dBm_Curr);
                }
                refLevel_dBm_Curr -= delta;
            }
            while (refLevel_dBm_Curr < refLevel_dBm_Max);

            // Restore trace average count
            saHandle.SetNumAverage(SA_operationSettings.spur_traceAverages);
            return refLevel_dBm_Max;
        }

        private void MeasureSpur(double channelCF,
                                 double startScanFreq, double stopScanFreq,
                                 out double spurDetectedPeakPower, out double spurDetectedPeakFreq,
                                 SAAbsolutePosition positionSA = SAAbsolutePosition.CENTER_FREQ,
                                 SAPositionOffset saPositionOffset = SAPositionOffset.NONE, double userSelectedMarkerFrequency = 0.0)
        {
            // Placeholder results that the marker readings below replace.
            spurDetectedPeakPower = -999;
            spurDetectedPeakFreq = 0;

            // Frequencies are in MHz; centre, start and stop are all written before a single sweep
            // is triggered, and the marker is read afterwards.
            saHandle.SetCenterFreq(channelCF, SAFrequencyUnit.MHz);
            saHandle.SetStartFreq(startScanFreq, SAFrequencyUnit.MHz);
            saHandle.SetStopFreq(stopScanFreq, SAFrequencyUnit.MHz);
            saHandle.SetSingleSweep();

            // If a marker frequency is not specified, default to the channel carrier frequency.
            userSelectedMarkerFrequency = (userSelectedMarkerFrequency > 0) ? userSelectedMarkerFrequency : channelCF;
            // A zero or negative marker frequency falls back to channelCF; positionSA and the
            // offset decide how the marker is placed.
            saHandle.SetMarker(positionSA, saPositionOffset, userSelectedMarkerFrequency, SAFrequencyUnit.MHz);
            spurDetectedPeakPower = saHandle.GetMarkerLevel();
            spurDetectedPeakFreq = saHandle.GetMarkerFreq();
        }

        /// <summary>
        /// Measures integrated channel power across the scan range, preferring the one-button
        /// interface and falling back to channel-power mode. The SA_operationSettings parameter
        /// shadows the field of the same name, so this method uses only the settings passed in.
        /// With neither handle set, rmsPower stays -999 and no error is raised.
        /// </summary>
        private void MeasureRmsPower(int channelCF, double startScanFreq, double stopScanFreq, double txPower, double pathLossDB, SA_Settings SA_operationSettings, out double rmsPower)
        {
            double ChannelPowerDynamicRange = 10;

            rmsPower = -999;
            double refLevel_dBm_Curr = 0;

            if (SA_operationSettings.AutoAttenuatonEnable)
            {
                // Reference level = ceiling(expected power at the analyzer + 10 dB of headroom);
                // e.g. txPower 18 dBm and pathLossDB 3.5 give ceiling(24.5) = 25 dBm.
                refLevel_dBm_Curr = Math.Ceiling(txPower - pathLossDB + ChannelPowerDynamicRange);
                //6.7.5.1
                saHandle.SetAttLevel(30);
                // Attenuation is first set to 30 and then switched to auto; the reference level is
                // applied afterwards.
                saHandle.SetAttLevelAuto();
                saHandle.SetRefLevel(refLevel_dBm_Curr);
            }
            else
            {
                saHandle.SetAttLevel(SA_operationSettings.CP_attenuation);
                saHandle.SetRefLevel(SA_operationSettings.CP_refLevel);
            }
            //step2
            saHandle.SetCenterFreq((double)channelCF, SAFrequencyUnit.MHz);
            saHandle.SetStartFreq(startScanFreq, SAFrequencyUnit.MHz);
            saHandle.SetStopFreq(stopScanFreq, SAFrequencyUnit.MHz);

            ChannelPowerParams channelPowerParams = new ChannelPowerParams();
            ChannelPowerBWParams channelPowerBwParams = new ChannelPowerBWParams();
            ChannelPowerDTParams channelPowerDTParams = new ChannelPowerDTParams();

            //step3
            channelPowerParams.averageOn = true;
            // Auto mode fixes 10 averages; otherwise the configured CP count is used.
            if (SA_operationSettings.AutoTraceAveragesEnable)
            {
                channelPowerParams.averageNum = 10;
            }
            else
            {
                channelPowerParams.averageNum = SA_operationSettings.CP_traceAverages;
            }

            // The integration bandwidth is the full scan width in MHz, so start and stop must
            // bracket the channel exactly.
            channelPowerParams.integBW = stopScanFreq - startScanFreq;
            channelPowerParams.span = 1.5 * channelPowerParams.integBW; //e.g. integration BW=20MHz, span should be 30MHz. step4 is also taken into account
            saHandle.SetFreqSpan(channelPowerParams.span, SAFrequencyUnit.MHz);

            //step5
            channelPowerDTParams.detector = SA_operationSettings.CP_detectorType;
            channelPowerDTParams.trace = SA_operationSettings.CP_traceType;

            if (saOneButtonHandle != null)
            {
                saOneButtonHandle.ConfigureChannelPowerDetectorTraceType(channelPowerDTParams);
                saOneButtonHandle.ConfigureChannelPower(channelPowerParams);
                // The one-button bandwidth parameters receive the CP values divided by 1000, while
                // SetResBW and SetVidBW below receive the same values in Hz.
                channelPowerBwParams.rbw = SA_operationSettings.CP_rbw / 1000.0;
                channelPowerBwParams.vbw = SA_operationSettings.CP_vbw / 1000.0;
                saOneButtonHandle.ConfigureChannelPowerBW(channelPowerBwParams);
                saHandle.SetResBW((double)SA_operationSettings.CP_rbw, SAFrequencyUnit.Hz);
                saHandle.SetVidBW((double)SA_operationSettings.CP_vbw, SAFrequencyUnit.Hz);
                //step6
                //optinal and not applicable

                //step7
                if (SA_operationSettings.AutoSweepTimeEnable)
                {
                    // In auto mode the spur default constant is used as the channel-power sweep
                    // time in milliseconds.
                    saOneButtonHandle.ConfigureChannelPowerSweepTimeMS(DEFAULT_spur_sweepTime);
                }
                else
                {
                    saOneButtonHandle.ConfigureChannelPowerSweepTimeMS(SA_operationSettings.CP_sweepTime);
                }
                //step8
                ChannelPowerResults result = saOneButtonHandle.GetChannelPower();
                // The measurement is switched off only after the result is read, so the analyzer
                // returns to normal mode for later spur sweeps.
                rmsPower = result.channelPower;

                //step 9
                saOneButtonHandle.ConfigureMeasureOff();
            }
            else if (saChannelPowerHandle != null)
            {
                // Fallback path: channel-power mode with the same averaging and integration
                // parameters, but without detector, trace or sweep-time configuration.
                saChannelPowerHandle.SetIntoCHPMode();
                saChannelPowerHandle.ConfigChPwr(channelPowerParams);
                saHandle.SetResBW((double)SA_operationSettings.CP_rbw, SAFrequencyUnit.Hz);
                saHandle.SetVidBW((double)SA_operationSettings.CP_vbw, SAFrequencyUnit.Hz);
                ChannelPowerResults result = saChannelPowerHandle.MeasureChPwr();
                rmsPower = result.channelPower;
            }
        }

        private void getRFSwitch(string swResourceId)
        {
            // The resource manager lookup is cast with "as", so a missing instrument or one that
            // is not an IRFSwitch both end up null and raise the exception below.
            swInterface = RALNOZA.TILib.ResourceManager.ResourceManager.GetAnInstrument(swResourceId, this) as IRFSwitch;

            if (swInterface == null)
                throw new WLANCustomException("Could not get switch handle; Null ." + swResourceId);
        }

        private void getSpecAnalyzer(string saResourceId)
        {
            // Same pattern for the spectrum analyzer; the stored saHandle is what every analyzer
            // helper in this class uses.
            saHandle = RALNOZA.TILib.ResourceManager.ResourceManager.GetAnInstrument(saResourceId, this) as ISpectrumAnalyzer;

            if (saHandle == null)
                throw new WLANCustomException("Could not get spec analyzer handle; Null ." + saResourceId);
        }

        private void getSaOneButtonMeasHandle()
        {
            // Must run after getSpecAnalyzer because it casts saHandle; a null saHandle falls
            // through to the final throw.
            saOneButtonHandle = saHandle as ISpectrumAnalyzer_OneButtonMeasurement;

            if (saOneButtonHandle != null)
            {
                // Only one measurement handle stays set, so MeasureRmsPower takes exactly one
                // branch.
                saChannelPowerHandle = null;
            }
            else
            {
                RALNOZA.TestResource.QTALogMgr.Log("SA doesn't support OneButtonMeasurement");
                saChannelPowerHandle = saHandle as ISpectrumAnalyzer_ChannelPowerMeasurement;
                if (saChannelPowerHandle != null)
                    RALNOZA.TestResource.QTALogMgr.Log("SA only support ChannelPowerMeasurement");
                else
                {
                    RALNOZA.TestResource.QTALogMgr.Log("SA doesn't support ChannelPowerMeasurement too");
                    // Neither measurement interface is available, so later channel-power calls
                    // would have nothing to use; failing here stops that early.
                    throw new WLANCustomException("Spectrum analyzer one button measurement handle is null " +
                                                          " - please run init first and make sure selected driver supports channel power measurement");
                }
            }
        }

        private void checkSAHandle()
        {
            // Guard for analyzer calls that need getSpecAnalyzer to have run.
            if (saHandle == null)
                throw new WLANCustomException("Spectrum analyzer handle is null - please run init first");
        }

        private void checkSAOneButtonHandle()
        {
            // Passes when either measurement handle exists, matching the two branches in
            // MeasureRmsPower.
            if (saOneButtonHandle == null && saChannelPowerHandle == null)
                throw new WLANCustomException("Spectrum analyzer one button measurement handle is null - please run init first");
        }

        private void checkRFSWHandle()
        {
            // Guard for switch calls; swInterface is set only by getRFSwitch.
            if (swInterface == null)
                throw new WLANCustomException("Switch handle is null - please run connect first");
        }

        #region support repeatative settings
        /// <summary>
        /// Stores the settings in SA_operationSettings, where CalculateRefLevel and
        /// RefreshSAParameterForMeasureSpur read them later, then programs attenuation, reference
        /// level, averaging, FFT filtering, sweep time, bandwidths, trace and detector for spur
        /// scans.
        /// </summary>
        private void SetupSAForSpur(SA_Settings sa_Settings)
        {
            SA_operationSettings = sa_Settings;

            // Auto mode ends with automatic attenuation; otherwise the fixed spur attenuation is
            // applied.
            if (SA_operationSettings.AutoAttenuatonEnable)
            {
                saHandle.SetAttLevel(DEFAULT_spur_sweepTime);
                saHandle.SetAttLevelAuto();
            }
            else
            {
                saHandle.SetAttLevel(SA_operationSettings.spur_attenuation);
            }

            saHandle.SetRefLevel(SA_operationSettings.spur_refLevel);

            // Auto mode fixes 10 averages; the configured spur count is also the value
            // CalculateRefLevel restores.
            if (SA_operationSettings.AutoTraceAveragesEnable)
            {
                saHandle.SetNumAverage(10);
            }
            else
            {
                saHandle.SetNumAverage(SA_operationSettings.spur_traceAverages);
            }

            saHandle.EnableAveraging(true);

            // FFT resolution-bandwidth filtering with a 5e+7 FFT width and a flat-top window is
            // applied in both branches.
            saHandle.SetRBWType(RBWType.FFT);
            saHandle.SetFFTWidth(5e+7);
            saHandle.SetFFTWindowType(FFTWindowType.FLATTOP);
            if (SA_operationSettings.AutoSweepTimeEnable)
                saHandle.SetSweepTimeAuto();
            else
                saHandle.SetSweepTimeMS(SA_operationSettings.spur_sweepTime);

            // Auto spur settings use 3 kHz VBW, 1 kHz RBW, max-hold trace and positive-peak
            // detection; otherwise every one of these comes from the stored settings.
            if (SA_operationSettings.AutoSpuriousMeasurementSettingsEnable)
            {
                saHandle.SetVidBW(3000, SAFrequencyUnit.Hz);
                saHandle.SetResBW(1000, SAFrequencyUnit.Hz);
                saHandle.SetTraceType(TraceTypeOption.MAX_HOLD);
                saHandle.SetDetectorType(DetectionTypeOption.POSITIVE);
            }
            else
            {
                saHandle.SetVidBW((double)SA_operationSettings.spur_vbw, SAFrequencyUnit.Hz);
                saHandle.SetResBW((double)SA_operationSettings.spur_rbw, SAFrequencyUnit.Hz);
                saHandle.SetTraceType(SA_operationSettings.spur_traceType);
                saHandle.SetDetectorType(SA_operationSettings.spur_detectMode);
            }
        }

        private void RefreshSAParameterForMeasureSpur()
        {
            // Reapplies the last stored settings, which undoes changes such as the reference level
            // set during CalculateRefLevel or a channel-power measurement.
            SetupSAForSpur(SA_operationSettings);
        }
        #endregion
    }
}
