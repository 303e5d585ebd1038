using System;
using System.IO;
using System.IO.Ports;


using QC.QMSLPhone;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;

using WLAN_CHAIN_MASK = QC.QMSLPhone.Phone.WLAN_CHAIN_MASK;
using WLAN_CHAIN_MASK2 = QC.QMSLPhone.Phone.WLAN_CHAIN_MASK2;
using WLAN_UniversalPhyID = QC.QMSLPhone.Phone.WLAN_UniversalPhyID;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region WLAN ////////////////////////////////////////////////////////////////////

        #region Waveform generation //////////////////

        /// <summary>
        /// Generate a continuous WLAN waveform file from the arbitrary waveform generator, 
        /// playback memory, associated to the rxChainMask
        /// </summary>
        /// <param name="waveFileNames">File name(s) of the waveform(s) to be loaded into the ARB playback memory</param>
        /// <param name="waveNamesArb">Name(s) of the waveform in the ARB playback memory</param>
        /// <param name="rxChainMask">WLAN chain mask to transmit</param> 
        /// <returns>status: true = passed, false = failed</returns>
        [
        QTMTest("Generate a continuous WLAN waveform file from the arbitrary waveform generator, playback memory, associated to the rxChainMask"),

        QTMParameter("portBonding", "0", " ", " ", "port_mask", "DUT ports 80+80 waveform bonding: NOT bonded = 0, ports 1 & 2 = 3 , 1 & 3 = 5 , 1 & 4 = 9 , 2 & 3 = 6 , 2 & 4 = 10 , 3 & 4 = 12", NumberOfElements = 4),

        QTMParameter("wlanRate", "14", " ", " ", "WLAN_MODE", "WLAN Mode Enums", DisplayHint = DisplayHints.NORMAL),

        QTMParameter("channelFreqMhz", "2412", " ", " ", "MHz", "WLAN channel center frequency", NumberOfElements = 4),

        QTMParameter("powerLevelDbm", "-10.0", " ", " ", "dBm", "Expected RX Power Level", NumberOfElements = 4),

        QTMParameter("sweepCount", "0", " ", " ", "count", "The number of times the waveform generation is repeated, zero (0) is continuous", NumberOfElements = 4),
        QTMParameter("waveFileNames", "", " ", " ", "fileName", "File name(s) of the waveform(s) to be loaded into the ARB playback memory", DisplayHint = DisplayHints.NORMAL, NumberOfElements = 4),

        QTMParameter("waveNamesArb", "", " ", " ", "fileName", "Name(s) of the waveform in the ARB playback memory"),
        QTMParameter("rxChainMask", "1", " ", " ", "WLAN_CHAIN_MASK", "WLAN chain mask to transmit", DisplayHint = DisplayHints.NORMAL)

        ]
        public bool RxWlanGenerateWaveformFiles(WLAN_RATE wlanRate,
                                                uint[] portBonding,
                                                double[] channelFreqMhz,
                                                double[] powerLevelDbm,
                                                int[] sweepCount,
                                                string[] waveFileNames,
                                                out string[] waveNamesArb,
                                                WLAN_CHAIN_MASK rxChainMask)
        {
            int chainCount;
            double[] chainFreqHz;
            uint chainMask;
            WLAN_RATE[] wlanRateArray;

            // The output starts empty so that the early returns give a non-null array. On success
            // the driver's out value replaces it.
            waveNamesArb = new string[] { };
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxWlanGenerateWaveformFiles() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // The waveform file commands are only available over SCPI, so the step stops
                // before any instrument traffic if SCPI is disabled.
                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("RxWlanGenerateWaveformFiles() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                chainCount = channelFreqMhz.Length;

                chainFreqHz = new double[chainCount];
                for (int i = 0; i < chainCount; i++)
                {
                    // Frequencies arrive in MHz and the driver takes Hz; for example, 2412 MHz
                    // becomes 2.412e9 Hz. One frequency is kept per chain, in input order.
                    chainFreqHz[i] = channelFreqMhz[i] * 1e6;
                }

                chainMask = (uint)rxChainMask;

                // The driver takes an array of rates, and this step always supplies exactly one.
                wlanRateArray = new WLAN_RATE[] { wlanRate };

                ((IWCNTesterInterface_SCPI)WLANTestBox).RxGenerateWaveformFiles(chainMask, 
                                                    wlanRateArray, 
                                                    portBonding, 
                                                    chainFreqHz, 
                                                    powerLevelDbm, 
                                                    sweepCount,
                                                    waveFileNames, 
                                                    out waveNamesArb);
            }
            catch (Exception ex)
            { 
                // On a thrown exception the output is reset so that no partial list of ARB names
                // escapes with a false result.
                waveNamesArb = new string[]{};
                LogError("RxWlanGenerateWaveformFiles() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Start the WLAN waveform generation from the vector signal generator
        /// </summary>
        /// <param name="phyId">The PHY identifier in a DUT; 0 (default), 1, 2, 3</param>
        /// <param name="chainMask">The DUT PHY port chain mask for the physical PHY ID</param>
        /// <param name="chainMaskH">The DUT PHY port chain mask for the secondary PHY ID of an 80+80; only used with 80+80 MHz</param>
        /// <param name="vsgPortMask">The instrument Port Mask associated to the PHY ID</param>
        /// <param name="channelFreqMHz">The WLAN channel frequency, in MHz, associated to the phyId</param>
        /// <param name="channelPowerLevelDbm">The power level of the channel center, in dBm, associated to the phyId</param>
        public bool RxGenerateWaveformFreqPower(WLAN_UniversalPhyID phyId,
                                                WLAN_CHAIN_MASK2 chainMask,
                                                WLAN_CHAIN_MASK2 chainMaskH,
                                                uint vsgPortMask,
                                                double[] channelFreqMHz,
                                                double[] channelPowerLevelDbm)
        {
            int instrMaskCount;
            int freqTotalCount;
            int phyIndex;
            int arrayIndex;
            double[] chainFreqHz;

            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxGenerateWaveformFreqPower() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("RxGenerateWaveformFreqPower() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // A zero port mask selects no generator port, so it is rejected before any
                // instrument call is made.
                if (vsgPortMask == 0)
                {
                    LogError("RxGenerateWaveformFreqPower() failed: dutRxPortMask = zero");
                    return false;
                }

                // The instrument port count comes from the number of set bits in vsgPortMask, not
                // from the length of the frequency array. For example, mask 0b1011 gives 3 ports.
                instrMaskCount = MaskTotalCount(vsgPortMask);

                freqTotalCount = channelFreqMHz.Length;
                chainFreqHz = new double[freqTotalCount];
                for (arrayIndex = 0; arrayIndex < freqTotalCount; arrayIndex++)
                {
                    chainFreqHz[arrayIndex] = channelFreqMHz[arrayIndex] * 1e6;
                }

                //resize the array size to "num" elements
                //convert default value to nullable type (double?)
                FillArrayElements(instrMaskCount, ref chainFreqHz, default(double?));

                // The PHY ID and its low and high chain masks are turned into the instrument's DUT
                // index first. The generate call addresses the DUT by that index, so this call
                // must come before it.
                phyIndex = ((IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentPhyDutIndex((int)phyId, (uint)chainMask, (uint)chainMaskH);
                ((IWCNTesterInterface_SCPI)WLANTestBox).RxGenerateWaveformFreqPower(phyIndex, vsgPortMask, chainFreqHz, channelPowerLevelDbm);
            }
            catch (Exception ex) { LogError("RxGenerateWaveformFreqPower() failed: " + ex.Message); return false; }

            return true;
        }

        /// <summary>
        /// Start the WLAN arb waveform generation; does NOT wait for the command to finish
        /// For multiple statements seperate them with a pipe "|" character
        /// </summary>
        /// <param name="phyId">The PHY identifier in a DUT; 0 (default), 1, 2, 3</param>
        /// <param name="chainMask">The DUT PHY port chain mask for the physical PHY ID</param>
        /// <param name="chainMaskH">The DUT PHY port chain mask for the secondary PHY ID of an 80+80; only used with 80+80 MHz</param>
        /// <param name="vsgPortMask">The instrument Port Mask associated to the PHY ID</param>
        /// <param name="channelFreqMHz">The WLAN channel frequency, in MHz, associated to the phyId</param>
        /// <param name="channelPowerLevelDbm">The power level of the channel center, in dBm, associated to the phyId</param>
        /// <param name="prefixScpiStream">Instrument-specific commands to prefix the 'Generate waveform' command</param>
        /// <param name="vsgSweepCount">The number of times to repeat the command; 0 is continuous</param>
        public bool RxGenerateWaveformFreqPowerInitiate(WLAN_UniversalPhyID phyId,
                                                        WLAN_CHAIN_MASK2 chainMask,
                                                        WLAN_CHAIN_MASK2 chainMaskH,
                                                        uint vsgPortMask,
                                                        double[] channelFreqMHz,
                                                        double[] channelPowerLevelDbm,
                                                        string prefixScpiStream = "",
                                                        int vsgSweepCount = 100)
        {
            int instrMaskCount;
            int freqTotalCount;
            int phyIndex;
            int arrayIndex;
            double[] chainFreqHz;

            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxGenerateWaveformFreqPowerInitiate() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("RxGenerateWaveformFreqPowerInitiate() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                if (vsgPortMask == 0)
                {
                    LogError("RxGenerateWaveformFreqPowerInitiate() failed: dutRxPortMask = zero");
                    return false;
                }

                instrMaskCount = MaskTotalCount(vsgPortMask);

                freqTotalCount = channelFreqMHz.Length;
                chainFreqHz = new double[freqTotalCount];
                for (arrayIndex = 0; arrayIndex < freqTotalCount; arrayIndex++)
                {
                    chainFreqHz[arrayIndex] = channelFreqMHz[arrayIndex] * 1e6;
                }

                // Frequencies are padded to one per port in vsgPortMask, as in
                // RxGenerateWaveformFreqPower.
                FillArrayElements(instrMaskCount, ref chainFreqHz, default(double?));

                // The DUT index must be resolved before the initiate call. The command is then
                // started without waiting for it to finish, so a later step has to allow for the
                // generator still running.
                phyIndex = ((IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentPhyDutIndex((int)phyId, (uint)chainMask, (uint)chainMaskH);
                ((IWCNTesterInterface_SCPI)WLANTestBox).RxGenerateWaveformFreqPowerInitiate(phyIndex, vsgPortMask, chainFreqHz, channelPowerLevelDbm, prefixScpiStream, vsgSweepCount);
            }
            catch (Exception ex) { LogError("RxGenerateWaveformFreqPowerInitiate() failed: " + ex.Message); return false; }

            return true;
        }

        #endregion

        #region save IQ ////////////////////////////////////////////////////////////
        /// <summary>
        /// Get the IQ binary traces from the last measurement and save the single-precision (32 bit) 
        /// values to a file. Append the date-time stamp to the file name (_yyyyMMdd-HHmmssff), 
        /// associated to the dutPortMask
        /// </summary>
        /// <param name="iqFileName">The file names to save the single-precision (32 bit) I/Q traces into</param>
        /// <param name="savedIqFileName">The names of the files (with the appended date-time stamp) that were saved</param>
        /// <param name="fileAppendDateTimeStamp">Append a date-time stamp into the iqFileName ('_yyyyMMdd-HHmmssff')</param>
        /// <param name="dataInColumns">File data format: false (default) = I & Q data in rows ; true = I & Q data in columns</param>
        /// <param name="rowSeparatorCharacter">The file parse character token, used to separate the file row data, default is a comma (,)</param>
        /// <param name="txChainMask">The DUT PHY port chain mask for the physical PHY ID</param>
        [
        QTMTest("Get the IQ binary traces from the last measurement and save the single-precision (32 bit) values to a file. Append the date-time stamp to the file name (_yyyyMMdd-HHmmssff), associated to the dutPortMask"),
        QTMParameter("iqFileName", "", " ", " ", "fileName", "The file names to save the single-precision (32 bit) I/Q traces into"),
        QTMParameter("savedIqFileName", "", " ", " ", "fileName", "The names of the files (with the appended date-time stamp) that were saved", DisplayHint = DisplayHints.NORMAL),

        QTMParameter("fileAppendDateTimeStamp", "1", " ", " ", "boolean", "Append a date-time stamp into the iqFileName ('_yyyyMMdd-HHmmssff')", DisplayHint = DisplayHints.NORMAL),
        QTMParameter("dataInColumns", "0", " ", " ", "boolean", "File data format: false (default) = I & Q data in rows ; true = I & Q data in columns", DisplayHint = DisplayHints.NORMAL),
        QTMParameter("rowSeparatorCharacter", ",", " ", " ", "character", "The file parse character token, used to separate the file row data, default is a comma (,)"),
        QTMParameter("txChainMask", "1", " ", " ", "WLAN_CHAIN_MASK", "WLAN chain mask to analyze", DisplayHint = DisplayHints.NORMAL)
        ]

        public bool SaveIqTraces(string[] iqFileName,
                                 out string[] savedIqFileName,
                                 bool fileAppendDateTimeStamp = true,
                                 bool dataInColumns = false,
                                 string rowSeparatorCharacter = ",",
                                 WLAN_CHAIN_MASK txChainMask = 0)
        {
            uint chainMask;
            char resultsSeparatorCharToken;

            savedIqFileName = new string[] { };
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("SaveIqTraces() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("SaveIqTraces() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                chainMask = (uint)txChainMask;
                // A zero mask selects no chain, so there is no trace to save.
                if (chainMask == 0)
                {
                    LogError("SaveIqTraces() failed: rNo chains selected.\n");
                    return false;
                }

                if (CheckQsprNullOrEmpty(rowSeparatorCharacter))
                {
                    LogError("SaveIqTraces() failed: resultsSeparatorCharacter can NOT be null.\n");
                    return false;
                }

                // Quotes are stripped first and then only the first character is used as the
                // separator. A multi-character value is therefore cut down to its first character.
                // An input made only of quotes leaves an empty string, and indexing it throws,
                // which the catch turns into a false result.
                rowSeparatorCharacter = RemoveLeadingAndTrailingQuotes(rowSeparatorCharacter);
                resultsSeparatorCharToken = rowSeparatorCharacter[0];

                // One file is written per chain in the mask. The returned names include the
                // date-time stamp when fileAppendDateTimeStamp is set, and these names, not
                // iqFileName, are what was saved.
                savedIqFileName = ((IWCNTesterInterface_SCPI)WLANTestBox).SaveIqTracesBlock(chainMask, iqFileName, fileAppendDateTimeStamp, dataInColumns, resultsSeparatorCharToken);
            }
            catch (Exception ex)
            {
                savedIqFileName = new string[]{};
                LogError("SaveIqTraces() failed: " + ex.Message); return false;
            }

            return true;
        }

        #endregion

        #region miscellaneous ////////////////////////////////////////////////////
        /// <summary>
        /// Set the DUT index(es) for a single (0) or multiple (1+) DUT test environment, for the SCPI commands/queries
        /// </summary>
        /// <param name="dutIndex">The DUT index for a single (0) or mutltiple (1+) DUT test environment</param>
        [
        QTMTest("Set the DUT index(es) for a single (0) or multiple (1+) DUT test environment, for the SCPI commands/queries"),
        QTMParameter("dutIndex", "0", " ", " ", "DutIndexToTest", "The DUT index for a single (0) or mutltiple (1+) DUT test environment", NumberOfElements = 2)
        ]
        public bool SetDutIndex(int[] dutIndex)
        {
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("SetDutIndex() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("SetDutIndex() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // A null or empty list is rejected here, so the driver never receives an empty
                // index set.
                if (dutIndex == null || dutIndex.Length == 0)
                {
                    LogError("SetDutIndex() failed: dutIndex is empty.\n");
                    return false;
                }
                
                ((IWCNTesterInterface_SCPI)WLANTestBox).SetDutIndexes(dutIndex);
            }
            catch (Exception ex) { LogError("SetDutIndex() failed: " + ex.Message); return false; }
            
            return true;
        }

        /// <summary>
        /// Routes DUT ports to instrument RF terminals. routeType false maps the analyzer (VSA)
        /// path and true maps the generator (VSG) path. Both use the "WLAN" technology tag and the
        /// given timeout.
        /// </summary>
        public bool SetDutRfTerminalIndexes(bool routeType, uint dutPortMask, int[] terminalsCatalogIndexes, long timeoutMsec = 6000)
        {
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("SetDutRfTerminalIndexes() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("SetDutRfTerminalIndexes() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // Each terminal index is matched to a port in dutPortMask, so an empty list is
                // rejected before routing.
                if (terminalsCatalogIndexes == null || terminalsCatalogIndexes.Length == 0)
                {
                    LogError("SetDutsRfTerminalIndexes() failed: terminalsCatalogIndexes is empty.\n");
                    return false;
                }

                if (routeType == false)
                {
                    ((IWCNTesterInterface_SCPI)WLANTestBox).SetVsaRoutingIndex(dutPortMask, terminalsCatalogIndexes, timeoutMsec, "WLAN");
                }
                else
                {
                    ((IWCNTesterInterface_SCPI)WLANTestBox).SetVsgRoutingIndex(dutPortMask, terminalsCatalogIndexes, timeoutMsec, "WLAN");
                }
            }
            catch (Exception ex) { LogError("SetDutsRfTerminalIndexes() failed: " + ex.Message); return false; }

            return true;
        }

        [
        QTMTest("Associate the DUT phyIndex enumeration value(s) to the instrument DUT index number(s) and port mask count(s)"),

        QTMParameter("phyId", "0", " ", " ", "phyId", "The PHY identifier in a DUT", DisplayHint = DisplayHints.NORMAL, NumberOfElements = 4),
        QTMParameter("dutIndex", "0", " ", " ", "DutIndex", "The instrument DUT index associated to the phyId", NumberOfElements = 4),
        QTMParameter("chainMaskCount", "4", " ", " ", "count", "The number of low-phyPortMask ports, associated to the phyId", NumberOfElements = 4),
        QTMParameter("chainMaskHighCount", "0", " ", " ", "count", "The number of high-phyPortMask ports, associated to the phyId", NumberOfElements = 4)

        ]
        public bool SetPhyDutIndex(WLAN_UniversalPhyID[] phyId,
                                   int[] dutIndex,
                                   int[] chainMaskCount,
                                   int[] chainMaskHighCount)
        {

            // Unlike the other steps, this one does not check for SCPI. It only needs the test box
            // to exist.
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("SetPhyDutIndex() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // The PHY enums are copied into plain ints because the driver takes int
                // identifiers. The three count arrays and dutIndex are passed through as given,
                // matched by position.
                int[] phyId_temp = new int[phyId.Length];
                WLAN_UniversalPhyID phyIdItem;
                string convParam = "phyId";

                // The inner try keeps a conversion failure separate from a driver failure, and
                // logs which input parameter caused it.
                try
                {
                    convParam = "phyId";
                    for (int i = 0; i < phyId.Length; i++)
                    {
                        phyIdItem = phyId[i];
                        phyId_temp[i] = (int)phyIdItem;
                    }
                }
                catch(Exception _ex)
                {
                    //a conversion error?
                    LogError("SetPhyDutIndex() failed: " +
                             "QSPR phyId input parameter (" + convParam + ") error: " + _ex
                             );
                    return false;
                }
                
                ((IWCNTesterInterface_SCPI)WLANTestBox).SetPhyDutIndex(phyId_temp, 
                                           chainMaskCount, 
                                           chainMaskHighCount, 
                                           dutIndex);
            }
            catch (Exception ex) { LogError("SetPhyDutIndex() failed: " + ex.Message); return false; }
            
            return true;
        }

        /// <summary>
        /// Set the power offset for the 80+80 waveforms, per port, from the specified power level
        /// </summary>
        /// <param name="powerOffsetDb">The power offset for the 80+80 waveforms, from the specified power level</param>
        [
        QTMTest("Set the power offset for the 80+80 waveforms, per port, from the specified power level"),
        QTMParameter("powerOffsetDb", "0", " ", " ", "dB", "The power offset for the 80+80 waveforms, from the specified power level")
        ]
        public bool SetWlan80p80PowerOffsetDb(double powerOffsetDb = 0)
        {
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("SetWlan80p80PowerOffsetDb() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("SetWlan80p80PowerOffsetDb() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // The offset applies only to 80+80 waveforms generated after this call.
                ((IWCNTesterInterface_SCPI)WLANTestBox).Wlan80p80PowerOffsetDb(powerOffsetDb);
            }
            catch (Exception ex) { LogError("SetWlan80p80PowerOffsetDb() failed: " + ex.Message); return false; }
            
            return true;
        }


        /// <summary>
        /// Set the Mac address Individual/Group bit status; unicast = 0, multicast = 1
        /// </summary>
        /// <param name="chainMask">The ChainMask to set/clear the I/G bit</param>
        /// <param name="IgBit">The Mac address Individual/Group bit status; unicast = 0, multicast = 1 (default)</param>
        [
        QTMTest("Set the Mac address Individual/Group bit status; unicast = 0, multicast = 1"),
        QTMParameter("chainMask", "1", " ", " ", "chainMask", "The ChainMask to set/clear the I/G bit", DisplayHint = DisplayHints.NORMAL),
        QTMParameter("IgBit", "1", " ", " ", "IgBitType", "The Mac address Individual/Group bit status; unicast = 0, multicast = 1 (default)", DisplayHint = DisplayHints.NORMAL)
        ]
        public bool SetWlanMacAddressIgBit(WLAN_CHAIN_MASK2 chainMask, IgBitType IgBit = IgBitType.multicast)
        {
            uint chainMask_;
            bool boolMulticast;

            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("SetWlanMacAddressIgBit() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("SetWlanMacAddressIgBit() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                
                chainMask_ = (uint)chainMask;
                // Any IgBit value other than multicast, including unicast, clears the bit.
                boolMulticast = IgBit == IgBitType.multicast;
                ((IWCNTesterInterface_SCPI)WLANTestBox).SetWlanMacAddressIgBit(chainMask_, boolMulticast);
            }
            catch (Exception ex) { LogError("SetWlanMacAddressIgBit() failed: " + ex.Message); return false; }

            return true;
        }


        /// <summary>
        /// Set the head space for the VSA reference level, above the expected input power level
        /// </summary>
        /// <param name="vsaRefLevelHeadspaceDbr">Head space for the VSA reference level, above the expected input power level</param>
        [
        QTMTest("Set the head space for the VSA reference level, above the expected input power level"),
        QTMParameter("vsaRefLevelHeadspaceDbr", "10", " ", " ", "dBr", "Head space for the VSA reference level, above the expected input power level")
        ]
        public bool SetWlanVsaRefLevelHeadspaceDbr(double vsaRefLevelHeadspaceDbr = 10)
        {
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("SetWlanVsaRefLevelHeadspaceDbr() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("SetWlanVsaRefLevelHeadspaceDbr() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // This only stores the headspace in the driver. It affects the reference level of
                // later analyzer measurements, so it must be set before them.
                ((IWCNTesterInterface_SCPI)WLANTestBox).WlanVsaRefLevelHeadspaceDbr(vsaRefLevelHeadspaceDbr);
            }
            catch (Exception ex) { LogError("SetWlanVsaRefLevelHeadspaceDbr() failed: " + ex.Message); return false; }
            
            return true;
        }


        /// <summary>
        /// Set the maximum VSA trigger level limit
        /// </summary>
        /// <param name="vsaTriggerLevelLimitMaxDbm">The maximum VSA trigger level limit</param>
        [
        QTMTest("Set the maximum VSA trigger level limit"),
        QTMParameter("vsaTriggerLevelLimitMaxDbm", "-20", " ", " ", "dBm", "The maximum VSA trigger level limit")
        ]
        public bool SetWlanVsaTriggerLevelLimitMaxDbm(double vsaTriggerLevelLimitMaxDbm = -20)
        {
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("SetWlanVsaTriggerLevelLimitMaxDbm() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("SetWlanVsaTriggerLevelLimitMaxDbm() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // Stored as an upper limit for the analyzer trigger level used by later
                // measurements. It does not set the trigger itself.
                ((IWCNTesterInterface_SCPI)WLANTestBox).WlanVsaTriggerLevelLimitMaxDbm(vsaTriggerLevelLimitMaxDbm);
            }
            catch (Exception ex) { LogError("SetWlanVsaTriggerLevelLimitMaxDbm() failed: " + ex.Message); return false; }
            
            return true;
        }

        [
        QTMTest("Initiate the VSA the DUT Index(es) list"),
        QTMParameter("dutIndex", "0", " ", " ", "DutIndexToInitiate", "The list of DUT index(es) to Initiate", NumberOfElements = 2)
        ]
        public bool TxInitiateDutIndexList(params int[] dutIndex)
        {
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("TxInitiateDutIndexList() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("TxInitiateDutIndexList() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // A params array can be empty when the caller passes no arguments, so this check
                // covers more than just null.
                if (dutIndex == null || dutIndex.Length == 0)
                {
                    LogError("TxInitiateDutIndexList() failed: dutIndex is empty.\n");
                    return false;
                }

                ((IWCNTesterInterface_SCPI)WLANTestBox).VsaInitiateDutIndexList(dutIndex);
            }
            catch (Exception ex) { LogError("TxInitiateDutIndexList() failed: " + ex.Message); return false; }

            return true;
        }

        #endregion ////////////////////////////////////////


        /// <summary>
        /// pass/fail measurement of DUT WLAN Channel EVM
        /// </summary>
        /// <param name="wlanRate">A WLAN mode, in all rate the PSDU is 4096 bytes</param>
        /// <param name="portBonding">DUT ports 80+80 waveform bonding: NOT bonded = 0, ports 1 & 2 = 3 , 1 & 3 = 5 , 1 & 4 = 9 , 2 & 3 = 6 , 2 & 4 = 10 , 3 & 4 = 12</param>
        /// <param name="channelFreqMhz">WLAN channel center frequency</param>
        /// <param name="powerLevelDbm">Expected RX Power Level</param>
        /// <param name="vsaTriggerLevelOffsetDbr">Head space for the VSA reference level, above the expected input power level</param>
        /// <param name="vsaNumAverages">The number of discontinuous measurements to average for the power result</param>
        /// <param name="chEstimationMethod">Enum {fourPilot = 0, eightPilot = 1}</param>
        /// <param name="channelEVM">Chain or aggregated estimation mode for channel EVM test</param>
        /// <param name="evmDb">returns the average EVM(db) from the Vsa</param>
        /// <param name="evmRateMbps">Returns the measured data rate in bps</param>
        /// <param name="avgTxPowerDbm">Transmit power, in dBm</param>
        /// <param name="avgTxPowerDeltaDb">Tx Power delta in dBm, from the commanded power</param>
        /// <param name="txChainMask">The DUT PHY port chain mask for the physical PHY ID</param>
        /// <returns>status: true = passed, false = failed</returns>
        public bool TxWlanEvmTest_(WLAN_RATE wlanRate,
                                  uint[] portBonding,
                                  double[] channelFreqMhz,
                                  double[] powerLevelDbm,
                                  double[] vsaTriggerLevelOffsetDbr,
                                  int[] vsaNumAverages,
                                  ChannelEstimationOption chEstimationMethod,
                                  ChainOrStream channelEVM,
                                   out double[] evmDb,
                                   out double[] evmRateMbps,
                                   out double[] avgTxPowerDbm,
                                   out double[] avgTxPowerDeltaDb,
                                   WLAN_CHAIN_MASK txChainMask)
        {
            int instrMaskCount;

            // All four outputs start as the same empty array, so a caller that returns early still
            // gets non-null, zero-length results. They are reassigned separately before any of
            // them is filled.
            evmDb = evmRateMbps = avgTxPowerDbm = avgTxPowerDeltaDb = new double[] { };
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("TxWlanEvmTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    LogError("TxWlanEvmTest() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                WLAN_RATE[] wlanRatecArray = new WLAN_RATE[] { wlanRate };
                ChannelEstimationOption[] chEstScpiArray = new ChannelEstimationOption[] { chEstimationMethod };
                ChainOrStream[] chainOrStream = new ChainOrStream[] { channelEVM };

                //convert MHz values to Hertz
                int chainCount_Temp = channelFreqMhz.Length;
                double[] chainFreqHz_Temp = new double[chainCount_Temp];
                for (int i = 0; i < chainCount_Temp; i++)
                {
                    chainFreqHz_Temp[i] = channelFreqMhz[i] * 1e6;
                }

                uint chainMask = (uint)txChainMask;
                // MaskTotalCount gives the number of instrument ports selected by the mask. It
                // sets how many power-level entries the driver and the delta loop expect.
                instrMaskCount = MaskTotalCount(chainMask);

                //resize the array size to "num" elements
                //convert default value to nullable type (double?)
                //power/offset
                FillArrayElements(instrMaskCount, ref powerLevelDbm, default(double?));
                
                //EVM == ChainOrStream
                //convert from enumeration to type on the instrument driver layer
                int chanStreamCount = chainOrStream.Length;
                RALNOZA.TILib.WCNTester.ChainOrStream[] chainOrStreamQsta = new RALNOZA.TILib.WCNTester.ChainOrStream[chanStreamCount];
                for (int i = 0; i < chanStreamCount; i++)
                {
                    // The local ChainOrStream enum is mapped by value, not by cast: Chain becomes
                    // 1 and anything else becomes 0 on the driver type. Casting the enum directly
                    // would tie this code to both enums keeping the same numbering.
                    chainOrStreamQsta[i] = (RALNOZA.TILib.WCNTester.ChainOrStream)(chainOrStream[i] == ChainOrStream.Chain ? 1 : 0);
                }

                ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureEvm(chainMask,
                                         wlanRatecArray,
                                         portBonding,
                                         chainFreqHz_Temp,
                                         powerLevelDbm,
                                         vsaTriggerLevelOffsetDbr,
                                         vsaNumAverages,
                                         chEstScpiArray,
                                         chainOrStreamQsta,
                                         out evmDb,
                                         out evmRateMbps,
                                         out avgTxPowerDbm);

                //if Tx power output is received from the instrument driver AND
                //channelEVM == Chain (1), build delta power array
                if (avgTxPowerDbm.Length > 0 && channelEVM != ChainOrStream.Stream)
                {
                    int pwrCount = avgTxPowerDbm.Length;
                    avgTxPowerDeltaDb = new double[pwrCount];
                    //builder commanded power delta from measured power
                    for (int i = 0; i < pwrCount; i++)
                    {
                        // Only chains whose bit is set in chainMask get a real delta; other slots
                        // hold the unused-port indicator. Bit i maps to array slot i, so with mask
                        // 0b0101 slots 0 and 2 get measured minus commanded power (e.g. 15.2 -
                        // 16.0 = -0.8 dB), while slots 1 and 3 get the indicator. This relies on
                        // powerLevelDbm having at least as many elements as avgTxPowerDbm, which
                        // the earlier FillArrayElements call is there to provide.
                        avgTxPowerDeltaDb[i] = ((chainMask >> i) & 1) != 0
                                             ? avgTxPowerDbm[i] - powerLevelDbm[i]
                                             : _qsprUnUsedPortIndicator;
                    }
                }
                else //clear the input to this scope instance, when the tx power delta array has nothing to build
                { avgTxPowerDeltaDb = new double[] { }; }
            }
            catch (Exception ex)
            {
                // The outputs are reset so that a half-finished measurement never returns partial
                // arrays together with a false status.
                evmDb = evmRateMbps = avgTxPowerDbm = avgTxPowerDeltaDb = new double[] { };
                LogError("TxMeasureEvm() failed: " + ex.Message); 
                return false;
            }

            return true;
        }

        #endregion
    }
}
