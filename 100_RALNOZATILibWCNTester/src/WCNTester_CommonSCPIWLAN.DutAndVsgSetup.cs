/*
 * Builds SCPI command strings that set DUT path-loss correction tables and load VSG waveforms, and
 * keeps the PHY-to-DUT table in WlanConfigurationParameters. The _scpi2Cmw flag picks between the
 * CMW command set and the OBVIRO command set, and _scpiForm picks long or short OBVIRO keywords.
 * SetPhyDutIndex sorts the PHY rows, stores them and sets validPhyDutIndex.
 * SetInstrumentMeasuredPhyDutIndex refuses to run until that flag is set, then looks up a row,
 * applies its DUT index through SetDutIndex and records the row in phyIdentifier. The VSG
 * port-mask overloads check the mask and any 80+80 bonding, call SetVsgPortMask, then send one
 * concatenated load command.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Text;
using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        #region Device Under Test (DUT) Related Methods

        /// <summary>
        /// The three arrays are parallel: entry i pairs a table name with a DUT index and an RF
        /// port. An entry is used only when its trimmed name is non-empty and its port is non-zero.
        /// The CMW path sends one CONFigure:CMWS:FDC:ACTivate:TX command per used entry. The other
        /// path sends one SOURce correction command that lists all used entries. If no entry is
        /// used, that command is still sent with only its header.
        /// </summary>
        public void SetDutRxPathLossCorrectionTable(string[] correctionTableName, int[] dutIndex, int[] rfPortIndex)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetDutRxPathLossCorrectionTable(): called");
            try
            {
                // The null tests come first so Length is never read on a null array. These
                // exceptions are caught below and wrapped again, so callers see this message
                // nested inside a second WCNCustomException.
                if (correctionTableName == null || dutIndex == null || correctionTableName.Length != dutIndex.Length)
                    throw new WCNCustomException("SetDutRxPathLossCorrectionTable() failed: Correction Table array size does not equal the DUT Index array size");
                if (rfPortIndex == null || correctionTableName.Length != rfPortIndex.Length)
                    throw new WCNCustomException("SetDutRxPathLossCorrectionTable() failed: Correction Table array size does not equal the RF Port Index array size");

                String corrTableName;
                int nCorrTableCnt = correctionTableName.Length;

                if (_scpi2Cmw == true) //CMW specific code
                {
                    for (int i = 0; i < nCorrTableCnt; i++)
                    {
                        StringBuilder cmw_sb = new StringBuilder("CONFigure:CMWS:FDC:ACTivate:TX ");

                        // A null name becomes empty and is then skipped, as is a name made only of
                        // whitespace.
                        corrTableName = (correctionTableName[i] == null ? "" : correctionTableName[i].Trim());
                        if ((corrTableName.Length > 0) && (rfPortIndex[i] != 0))
                        {
                            // On a CMW100, ports 1 to 8 map to R11 to R18. On other CMW models,
                            // ports 1 to 4 map to RF1C to RF4C and ports 5 to 8 reuse RF1C to
                            // RF4C, so port 6 gives "RF2C,". A port outside 1 to 8 matches no
                            // case, and the command goes out without a port token.
                            switch (rfPortIndex[i])
                            {
                                case 0:
                                case 1:
                                    cmw_sb.Append(_cmw100 ? "R11," : "RF1C,");
                                    break;
                                case 2:
                                    cmw_sb.Append(_cmw100 ? "R12," : "RF2C,");
                                    break;
                                case 3:
                                    cmw_sb.Append(_cmw100 ? "R13," : "RF3C,");
                                    break;
                                case 4:
                                    cmw_sb.Append(_cmw100 ? "R14," : "RF4C,");
                                    break;
                                case 5:
                                    cmw_sb.Append(_cmw100 ? "R15," : "RF1C,");
                                    break;
                                case 6:
                                    cmw_sb.Append(_cmw100 ? "R16," : "RF2C,");
                                    break;
                                case 7:
                                    cmw_sb.Append(_cmw100 ? "R17," : "RF3C,");
                                    break;
                                case 8:
                                    cmw_sb.Append(_cmw100 ? "R18," : "RF4C,");
                                    break;
                            }
                            // For example, port 2 with table "loss" on a CMW100 yields
                            // CONFigure:CMWS:FDC:ACTivate:TX R12, 'loss'.
                            cmw_sb.Append(" '");
                            cmw_sb.Append(corrTableName);
                            cmw_sb.Append("'");

                            SendCommand(cmw_sb);
                        }
                    }
                }
                else //Non-CMW specific code
                {
                    // _scpiForm selects the long keyword spelling; both spellings start the same
                    // single command that the loop below extends.
                    StringBuilder scpi_sb = new StringBuilder(_scpiForm ? ":OBVIRO:WLAN:SOURce:CORRection:LOSS " : ":OBVIRO:WLAN:SOUR:CORR ");

                    // append_comma makes the first entry open with a quote and each later entry
                    // open with a comma and a quote. The result is 'A',1,1,'B',2,3 with no leading
                    // or trailing comma.
                    var append_comma = false;
                    for (int i = 0; i < nCorrTableCnt; i++)
                    {
                        corrTableName = (correctionTableName[i] == null ? "" : correctionTableName[i].Trim());
                        if ((corrTableName.Length > 0) && (rfPortIndex[i] != 0))
                        {
                            if (append_comma)
                                scpi_sb.Append(",\'");
                            else
                            {
                                scpi_sb.Append("\'");
                                append_comma = true;
                            }

                            scpi_sb.Append(corrTableName);
                            scpi_sb.Append("\',");
                            // Negative indexes are made positive and zero becomes 1. For example,
                            // dutIndex -2 with port 3 and table "T" appends 'T',2,3. Math.Abs
                            // throws OverflowException on int.MinValue, and the catch below wraps
                            // that exception.
                            scpi_sb.Append((Math.Max(Math.Abs(dutIndex[i]), 1)));
                            scpi_sb.Append(",");
                            scpi_sb.Append((Math.Max(Math.Abs(rfPortIndex[i]), 1)));
                        }
                    }
                    SendCommand(scpi_sb);
                }
            }
            catch (Exception e)
            {
                // The exception is joined with a plus sign, so the message carries the inner
                // exception's full ToString text, including its type and stack trace.
                throw new WCNCustomException("SetDutRxPathLossCorrectionTable() failed: " + e);
            }
        }

        /// <summary>
        /// Mirrors SetDutRxPathLossCorrectionTable with the same validation, skipping and index
        /// clamping. The CMW path uses the ACTivate:RX keyword and the other path uses the SENSe
        /// correction header.
        /// </summary>
        public void SetDutTxPathLossCorrectionTable(string[] correctionTableName, int[] dutIndex, int[] rfPortIndex)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetDutTxPathLossCorrectionTable(): called");
            try
            {
                if (correctionTableName == null || dutIndex == null || correctionTableName.Length != dutIndex.Length)
                    throw new WCNCustomException("SetDutTxPathLossCorrectionTable() failed: Correction Table array size does not equal the DUT Index array size");
                if (rfPortIndex == null || correctionTableName.Length != rfPortIndex.Length)
                    throw new WCNCustomException("SetDutTxPathLossCorrectionTable() failed: Correction Table array size does not equal the RF Port Index array size");

                String corrTableName;
                int nCorrTableCnt = correctionTableName.Length;

                if (_scpi2Cmw == true) //CMW specific code
                {
                    for (int i = 0; i < nCorrTableCnt; i++)
                    {
                        StringBuilder cmw_sb = new StringBuilder("CONFigure:CMWS:FDC:ACTivate:RX ");

                        corrTableName = (correctionTableName[i] == null ? "" : correctionTableName[i].Trim());
                        if ((corrTableName.Length > 0) && (rfPortIndex[i] != 0))
                        {
                            switch (rfPortIndex[i])
                            {
                                case 0:
                                case 1:
                                    cmw_sb.Append(_cmw100 ? "R11," : "RF1C,");
                                    break;
                                case 2:
                                    cmw_sb.Append(_cmw100 ? "R12," : "RF2C,");
                                    break;
                                case 3:
                                    cmw_sb.Append(_cmw100 ? "R13," : "RF3C,");
                                    break;
                                case 4:
                                    cmw_sb.Append(_cmw100 ? "R14," : "RF4C,");
                                    break;
                                case 5:
                                    cmw_sb.Append(_cmw100 ? "R15," : "RF1C,");
                                    break;
                                case 6:
                                    cmw_sb.Append(_cmw100 ? "R16," : "RF2C,");
                                    break;
                                case 7:
                                    cmw_sb.Append(_cmw100 ? "R17," : "RF3C,");
                                    break;
                                case 8:
                                    cmw_sb.Append(_cmw100 ? "R18," : "RF4C,");
                                    break;
                            }
                            cmw_sb.Append(" '");
                            cmw_sb.Append(corrTableName);
                            cmw_sb.Append("'");

                            SendCommand(cmw_sb);
                        }
                    }
                }
                else //Non-CMW specific code
                {
                    // Entries are joined exactly as in the receive method: quoted name, clamped
                    // DUT index, clamped port.
                    StringBuilder scpi_sb = new StringBuilder(_scpiForm ? ":OBVIRO:WLAN:SENSe:CORRection:LOSS " : ":OBVIRO:WLAN:SENS:CORR ");

                    var append_comma = false;
                    for (int i = 0; i < nCorrTableCnt; i++)
                    {
                        corrTableName = (correctionTableName[i] == null ? "" : correctionTableName[i].Trim());
                        if ((corrTableName.Length > 0) && (rfPortIndex[i] != 0))
                        {
                            if (append_comma)
                                scpi_sb.Append(",\'");
                            else
                            {
                                scpi_sb.Append("\'");
                                append_comma = true;
                            }

                            scpi_sb.Append(corrTableName);
                            scpi_sb.Append("\',");
                            scpi_sb.Append((Math.Max(Math.Abs(dutIndex[i]), 1)));
                            scpi_sb.Append(",");
                            scpi_sb.Append((Math.Max(Math.Abs(rfPortIndex[i]), 1)));
                        }
                    }
                    SendCommand(scpi_sb);
                }
            }
            catch (Exception e)
            {
                throw new WCNCustomException("SetDutTxPathLossCorrectionTable() failed: " + e);
            }
        }

        /// <summary>
        /// The path is only trimmed and stored for later use by other members. A null path throws
        /// NullReferenceException from Trim.
        /// </summary>
        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
            _scpiExternalRoutingConfigFile = configurationFilePath.Trim();
        }

        /// <summary>
        /// Scans the stored PHY rows in the sorted order that SetPhyDutIndex left them. It takes
        /// the first row whose ID matches and whose validMeasurementTx flag is set, and the
        /// returned value is that row's index. The &amp; operator evaluates both sides on every
        /// row, so validMeasurementTx must be at least as long as phyIdValue.
        /// </summary>
        public int SetInstrumentMeasuredPhyDutIndex(int phyIdValue, out int dutIndex)
        {
            if (!WlanConfigurationParameters.validPhyDutIndex)
                throw new WCNCustomException("SetInstrumentMeasuredPhyDutIndex() failed: NO PHY data, please run the SetPhyDutIndex routine");

            int numberOfPhys = WlanConfigurationParameters.phyIdValue.Length;
            for (int i = 0; i < numberOfPhys; i++)
                if ((phyIdValue == WlanConfigurationParameters.phyIdValue[i]) & WlanConfigurationParameters.validMeasurementTx[i])
                {
                    // phyIdentifier is recorded before SetDutIndex runs, so it still names the new
                    // row if SetDutIndex throws.
                    WlanConfigurationParameters.phyIdentifier = i;
                    dutIndex = WlanConfigurationParameters.phyDutIndex[i];
                    SetDutIndex(dutIndex);
                    return i;
                }

            // Reached when no row has both a matching ID and a set measurement flag.
            throw new WCNCustomException("SetInstrumentMeasuredPhyDutIndex() failed: phyIdentifier (" + phyIdValue + ") was not measured");
        }

        /// <summary>
        /// GetPhyDutIndex resolves the DUT index, and SetDutIndex applies it. phyIdentifier is
        /// stored only after both calls succeed.
        /// </summary>
        public int SetInstrumentPhyDutIndex(int phyIdValue, uint phyLowPortMask, uint phyHighPortMask)
        {
            int phyIdentifier;
            SetDutIndex(GetPhyDutIndex(phyIdValue, phyLowPortMask, phyHighPortMask, out phyIdentifier));
            WlanConfigurationParameters.phyIdentifier = phyIdentifier;

            return phyIdentifier;
        }

        /// <summary>
        /// Same as the overload above, but it also hands the resolved DUT index back to the caller.
        /// </summary>
        public int SetInstrumentPhyDutIndex(int phyIdValue, uint phyLowPortMask, uint phyHighPortMask, out int dutIndex)
        {
            int phyIdentifier;
            dutIndex = GetPhyDutIndex(phyIdValue, phyLowPortMask, phyHighPortMask, out phyIdentifier);
            SetDutIndex(dutIndex);
            WlanConfigurationParameters.phyIdentifier = phyIdentifier;

            return phyIdentifier;
        }

        /// <summary>
        /// Sorts the caller's four arrays in place as one table and stores references to them.
        /// Later changes the caller makes to those arrays therefore change the stored table. It
        /// also derives bit masks from the port counts. The flag is cleared first, so a failure
        /// anywhere leaves the table marked invalid.
        /// </summary>
        public bool SetPhyDutIndex(int[] phyIdValue, int[] phyLowPortMaskCount, int[] phyHighPortMaskCount, int[] phyDutIndex)
        {
            WlanConfigurationParameters.validPhyDutIndex = false;

            var numberOfPhys = phyIdValue.Length;

            // This check and the Length read above sit outside the try. A length mismatch or a
            // null array therefore escapes without the catch's wrapping. The flag is already false
            // at that point.
            if ((numberOfPhys != phyLowPortMaskCount.Length) || (numberOfPhys != phyHighPortMaskCount.Length) || (numberOfPhys != phyDutIndex.Length))
                throw new WCNCustomException("SetPhyDutIndex() failed: unequal array lengths");

            try
            {
                int index;
                int minIndex;
                var totalPortCount = new int[numberOfPhys];

                // A row's total port count is its low count plus its high count; for example, 2
                // and 2 give 4.
                for (int i = 0; i < numberOfPhys; i++)
                    totalPortCount[i] = phyLowPortMaskCount[i] + phyHighPortMaskCount[i];

                //sort based upon the total port count
                var loopEnd = numberOfPhys - 1;
                // Selection sort by total port count. With zero or one PHY, loopEnd is at most 0
                // and no pass runs.
                for (int currentIndex = 0; currentIndex < loopEnd; currentIndex++)
                {
                    minIndex = currentIndex;
                    for (index = currentIndex + 1; index < numberOfPhys; index++)
                        if (totalPortCount[index] < totalPortCount[minIndex])
                            minIndex = index;

                    // All five parallel arrays swap together so every row stays aligned. A swap
                    // where minIndex equals currentIndex leaves the row unchanged.
                    var phyIdTemp = phyIdValue[currentIndex];
                    var phyDutIndexTemp = phyDutIndex[currentIndex];
                    var phyLowPortMaskCountTemp = phyLowPortMaskCount[currentIndex];
                    var phyHighPortMaskCountTemp = phyHighPortMaskCount[currentIndex];
                    var totalPortCountTemp = totalPortCount[currentIndex];

                    phyIdValue[currentIndex] = phyIdValue[minIndex];
                    phyDutIndex[currentIndex] = phyDutIndex[minIndex];
                    phyLowPortMaskCount[currentIndex] = phyLowPortMaskCount[minIndex];
                    totalPortCount[currentIndex] = totalPortCount[minIndex];
                    phyHighPortMaskCount[currentIndex] = phyHighPortMaskCount[minIndex];

                    phyIdValue[minIndex] = phyIdTemp;
                    phyDutIndex[minIndex] = phyDutIndexTemp;
                    phyLowPortMaskCount[minIndex] = phyLowPortMaskCountTemp;
                    phyHighPortMaskCount[minIndex] = phyHighPortMaskCountTemp;
                    totalPortCount[minIndex] = totalPortCountTemp;
                }

                //sort phyIdValue based upon the phyIdValue column
                for (int currentIndex = 0; currentIndex < loopEnd; currentIndex++)
                {
                    // Second selection sort, by PHY ID, which sets the final ascending-ID order.
                    // Selection sort does not keep equal keys in place, so rows with the same ID
                    // are not guaranteed to keep their port-count order.
                    minIndex = currentIndex;
                    for (index = currentIndex + 1; index < numberOfPhys; index++)
                        if (phyIdValue[index] < phyIdValue[minIndex])
                            minIndex = index;

                    var phyIdTemp = phyIdValue[currentIndex];
                    var phyDutIndexTemp = phyDutIndex[currentIndex];
                    var phyLowPortMaskCountTemp = phyLowPortMaskCount[currentIndex];
                    var phyHighPortMaskCountTemp = phyHighPortMaskCount[currentIndex];
                    var totalPortCountTemp = totalPortCount[currentIndex];

                    phyIdValue[currentIndex] = phyIdValue[minIndex];
                    phyDutIndex[currentIndex] = phyDutIndex[minIndex];
                    phyLowPortMaskCount[currentIndex] = phyLowPortMaskCount[minIndex];
                    totalPortCount[currentIndex] = totalPortCount[minIndex];
                    phyHighPortMaskCount[currentIndex] = phyHighPortMaskCount[minIndex];

                    phyIdValue[minIndex] = phyIdTemp;
                    phyDutIndex[minIndex] = phyDutIndexTemp;
                    phyLowPortMaskCount[minIndex] = phyLowPortMaskCountTemp;
                    phyHighPortMaskCount[minIndex] = phyHighPortMaskCountTemp;
                    totalPortCount[minIndex] = totalPortCountTemp;
                }

                // These are the caller's own array objects, now reordered, not copies.
                WlanConfigurationParameters.phyIdValue = phyIdValue;
                WlanConfigurationParameters.phyDutIndex = phyDutIndex;
                WlanConfigurationParameters.phyLowPortCount = phyLowPortMaskCount;
                WlanConfigurationParameters.phyHighPortCount = phyHighPortMaskCount;
                WlanConfigurationParameters.phyTotalPortCount = totalPortCount;

                WlanConfigurationParameters.phyLowPortMask = new uint[numberOfPhys];
                WlanConfigurationParameters.phyHighPortMask = new uint[numberOfPhys];
                WlanConfigurationParameters.phyTotalPortMask = new uint[numberOfPhys];

                const uint one = 1;

                for (int i = 0; i < numberOfPhys; i++)
                {
                    // A count n below 32 sets the low n bits. For example, 3 gives (1 << 3) - 1 =
                    // 7, and 0 gives 0. A count of 32 or more gives all 32 bits. The low and high
                    // masks both start at bit 0, and the total mask uses the summed count, so low
                    // 2 plus high 2 gives 0xF.
                    WlanConfigurationParameters.phyLowPortMask[i] = (uint)(phyLowPortMaskCount[i] < 32 ? ((one << phyLowPortMaskCount[i]) - 1) : 0xFFFFFFFF);
                    WlanConfigurationParameters.phyHighPortMask[i] = (uint)(phyHighPortMaskCount[i] < 32 ? ((one << phyHighPortMaskCount[i]) - 1) : 0xFFFFFFFF);
                    WlanConfigurationParameters.phyTotalPortMask[i] = (uint)(totalPortCount[i] < 32 ? ((one << totalPortCount[i]) - 1) : 0xFFFFFFFF);
                }

                // The table is marked valid only after every array and mask has been stored.
                WlanConfigurationParameters.validPhyDutIndex = true;

                return true;
            }
            catch (Exception e)
            {
                WlanConfigurationParameters.validPhyDutIndex = false;
                throw new WCNCustomException("SetPhyDutIndex() failed: " + e);
            }
        }

        /// <summary>
        /// Stores the choice only; nothing is sent to the instrument here.
        /// </summary>
        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            _scpiRfPortRouting = routingOption;
        }

        /// <summary>
        /// Always throws, because this protocol path has no delayed capture.
        /// </summary>
        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double channelFreqMhz, double powerLevelDbm, double[] pathLossDb, double[] vsaTriggerLevelOffsetDbr, ChainMask dutChainMask, double captureTimeSecs, double offsetSec, double timeoutSec)
        {
            throw new WCNCustomException("The SCPI protocol does not support SetupVSAForDelayedCapture().");
        }

        #endregion

        #region Vector Signal Generator (VSG) Related Methods

        /// <summary>
        /// The chain mask is cast directly to a port mask. The call then follows the no-bonding
        /// path of SetVsgModulationPortMask.
        /// </summary>
        public void SetVSGModulation(WLAN_RATE rate, ChainMask dutChainMask)
        {
            SetVsgModulationPortMask((uint)dutChainMask, rate);
        }

        /// <summary>
        /// Always throws; callers must use the port-mask variant.
        /// </summary>
        public void SetVSGModulationMode(Boolean FECCodingType, STBC_Enable STBC)
        {
            throw new WCNCustomException("The SCPI protocol does not support SetVSGModulationMode().  Please use SetVSGModulationModePortMask()");
        }

        /// <summary>
        /// Wraps the single LDPC and STBC values in one-element arrays for the array-based
        /// SetVsgModulationMode overload.
        /// </summary>
        public void SetVsgModulationModePortMask(uint dutPortMask, bool FECCodingType, STBC_Enable STBC)
        {
            bool[] LDPC_Enabled = {FECCodingType};
            STBC_Enable[] STBC_Enabled = {STBC};
            SetVsgModulationMode(dutPortMask, LDPC_Enabled, STBC_Enabled);
        }

        public void SetVsgModulationPortMask(uint dutPortMask, WLAN_RATE rate)
        {
            // A one-element zero array means no bonding for the first port, and it lets the
            // non-empty check for 80+80 rates pass.
            uint[] portBond = {0};
            SetVsgModulationPortMask(dutPortMask, rate, portBond);
        }

        /// <summary>
        /// Validates the mask and any 80+80 bonding, routes the VSG with SetVsgPortMask, then sends
        /// one command. On CMW the command loads and triggers an ARB file. Otherwise it loads the
        /// ARB with the port mask and, for 80+80, appends a port-bonding command.
        /// </summary>
        public void SetVsgModulationPortMask(uint dutPortMask, WLAN_RATE rate, uint[] portBonding)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgModulationPortMask(): called");

            // 80+80 rates are recognised by the enum name containing "80P80". An empty or null
            // bonding array is rejected before the mask is checked.
            if (rate.ToString().Contains("80P80") && ((portBonding == null) || (portBonding.Length == 0)))
                throw new WCNCustomException("SetVsgModulationPortMask() failed: portBonding array size = zero (0)");

            // The returned mask replaces the argument, so every later step uses the checked value.
            dutPortMask = CheckZeroMaskError(dutPortMask);
            CheckMaskVsStreamCountError(dutPortMask, rate);

            // totalCount sets both the bonding array length expected below and the highest bit the
            // loop visits.
            var totalCount = MaskTotalCount(dutPortMask);
            FillArrayElements(totalCount, ref portBonding, null);

            // Holds one paired mask per 80+80 port, filled from index 0 in bit order.
            var coreTurnAroundMask = new uint[totalCount];
            var masterPortMask = 0u;
            const uint one = 1;

            // while doing 80+80 calcs for all ports, also calc and store the Active mask
            var coreTurnAroundMaskIndex = 0;
            // For an 80+80 rate, every set port needs its own bonding entry. For example, mask 3
            // with bonding {2, 1} passes all checks and gives masterPortMask 3 and
            // coreTurnAroundMask {3, 3}.
            for (var i = 0; i < totalCount; i++)
                if (((dutPortMask >> i) & 1) != 0)
                {
                    if (rate.ToString().Contains("80P80"))
                    {
                        if (portBonding[i] == 0)
                            throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate must specify the port-bonding for port-mask " + (one << i));

                        // The port's own bit combined with its bonding must count as exactly two.
                        // A bonding that names only the port itself, such as 1 for port 0, gives a
                        // count of one and fails.
                        if (MaskActiveCount(one << i | portBonding[i]) != 2)
                            throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate must use TWO bonded ports; port-mask " + (one << i) + " port-bonding (" + ((one << i) | portBonding[i]) + ") is NOT two bonded ports");

                        // The bonded port must also be part of the mask being driven.
                        if ((dutPortMask & portBonding[i]) != portBonding[i])
                            throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate portBonding (" + portBonding[i] + ") is NOT a subset of port mask (" + dutPortMask + ")");

                        masterPortMask |= one << i;
                        coreTurnAroundMask[coreTurnAroundMaskIndex++] = (one << i) | portBonding[i];
                    }

                }

            //Route the VSG output signal to the DUT and close all switches
            SetVsgPortMask(dutPortMask, ":WLAN");

            var sb = new StringBuilder();
            // The CMW path loads a .wv file from a fixed instrument directory, named by
            // GetWaveformParameters, then triggers it manually. The port mask and bonding are not
            // part of this command.
            if (_scpi2Cmw == true) //CMW specific code
            {
                int arbIndex;  //must have a ARB file for all WLAN rates
                sb.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                sb.Append(":SOURce:GPRF:GEN:ARB:FILE \"C:\\ProgramData\\Rohde-Schwarz\\CMW\\Data\\waveform\\library1\\");
                sb.Append(GetWaveformParameters(rate, out arbIndex));
                sb.Append(".wv\"");
                sb.Append(_scpiConcatenationToken);
                sb.Append(":TRIGger:GPRF:GEN:ARB:MANual:EXECute");

            }
            else //Non-CMW specific code
            {
                int arbIndex; //must have a ARB file for all WLAN rates
                if (!_scpiForm)
                {
                    sb.Append(":OBVIRO:WLAN:SOUR:ARB:LOAD");
                    sb.Append(_scpiPmas);
                }
                else
                {
                    sb.Append(":OBVIRO:WLAN:SOURce:ARB:LOAD:PMASk");
                    sb.Append(_scpiDutIndex);
                }

                sb.Append(" ");
                sb.Append(dutPortMask);
                sb.Append(",\x27");
                sb.Append(GetWaveformParameters(rate, out arbIndex));
                sb.Append("\x27,");
                sb.Append(arbIndex);

                // The bonding command is added only when some port was marked as an 80+80 master.
                // It is joined with _scpiConcatenationToken so both parts go out in one
                // SendCommand.
                if (masterPortMask != 0)
                {
                    sb.Append(_scpiConcatenationToken);

                    if (!_scpiForm)
                    {
                        sb.Append(":OBVIRO:WLAN:SOUR:PBON");
                        sb.Append(_scpiPmas);
                    }
                    else
                    {
                        sb.Append(":OBVIRO:WLAN:SOURce:PBONd:PMASk");
                        sb.Append(_scpiDutIndex);
                    }

                    sb.Append(" ");
                    AppendActiveMaskParameters(sb, masterPortMask, coreTurnAroundMask);
                }
            }
            // Exactly one command string is sent, after SetVsgPortMask has already been called.
            SendCommand(sb);
        }

        /// <summary>
        /// Applies the same 80+80 bonding rules as the overload above. This overload always builds
        /// the OBVIRO command form.
        /// </summary>
        public void SetVsgModulationPortMask(uint dutPortMask, WLAN_RATE rate, string[] ruTonePlan, uint[] portBonding)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgModulationPortMask(): called");

            if (rate.ToString().Contains("80P80") && ((portBonding == null) || (portBonding.Length == 0)))
                throw new WCNCustomException("SetVsgModulationPortMask() failed: portBonding array size = zero (0)");

            dutPortMask = CheckZeroMaskError(dutPortMask);
            CheckMaskVsStreamCountError(dutPortMask, rate);

            var totalCount = MaskTotalCount(dutPortMask);
            FillArrayElements(totalCount, ref portBonding, null);

            var coreTurnAroundMask = new uint[totalCount];
            var masterPortMask = 0u;

            // while doing 80+80 calcs for all ports, also calc and store the Active mask
            var coreTurnAroundMaskIndex = 0;
            // Uses the same per-port bonding rules as the overload above, with 1u in place of the
            // constant one.
            for (var i = 0; i < totalCount; i++)
                if (((dutPortMask >> i) & 1) != 0)
                {
                    if (rate.ToString().Contains("80P80"))
                    {
                        if (portBonding[i] == 0)
                            throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate must specify the port-bonding for port-mask " + (1u << i));

                        if (MaskActiveCount(1u << i | portBonding[i]) != 2)
                            throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate must use TWO bonded ports; port-mask " + (1u << i) + " port-bonding (" + ((1u << i) | portBonding[i]) + ") is NOT two bonded ports");

                        if ((dutPortMask & portBonding[i]) != portBonding[i])
                            throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate portBonding (" + portBonding[i] + ") is NOT a subset of port mask (" + dutPortMask + ")");

                        masterPortMask |= 1u << i;
                        coreTurnAroundMask[coreTurnAroundMaskIndex++] = (1u << i) | portBonding[i];
                    }
                }

            //Route the VSG output signal to the DUT and close all switches
            SetVsgPortMask(dutPortMask, ":WLAN");

            var sb = new StringBuilder();

            int arbIndex; //must have a ARB file for all WLAN rates

            // The _scpi2Cmw flag is not checked here, so the OBVIRO load header is built even on a
            // CMW setup.
            if (!_scpiForm)
            {
                sb.Append(":OBVIRO:WLAN:SOUR:ARB:LOAD");
                sb.Append(_scpiPmas);
            }
            else
            {
                sb.Append(":OBVIRO:WLAN:SOURce:ARB:LOAD:PMASk");
                sb.Append(_scpiDutIndex);
            }

            sb.Append(" ");
            sb.Append(dutPortMask);
            sb.Append(",\x27");
            sb.Append(GetWaveformParameters(rate, out arbIndex));
            sb.Append("\x27,");
            sb.Append(arbIndex);

            // As above, the bonding command is appended only when an 80+80 master port exists, and
            // it shares the single send.
            if (masterPortMask != 0)
            {
                sb.Append(_scpiConcatenationToken);

                if (!_scpiForm)
                {
                    sb.Append(":OBVIRO:WLAN:SOUR:PBON");
                    sb.Append(_scpiPmas);
                }
                else
                {
                    sb.Append(":OBVIRO:WLAN:SOURce:PBONd:PMASk");
                    sb.Append(_scpiDutIndex);
                }

                sb.Append(" ");
                AppendActiveMaskParameters(sb, masterPortMask, coreTurnAroundMask);
            }
            SendCommand(sb);
        }

        #endregion
    }
}
