/*
 * Drives a Bluetooth test instrument through SCPI text commands. It routes DUT terminals to
 * analyzer and generator port masks, loads generator waveforms, configures and starts analyzer
 * captures, and parses comma-separated replies into BR, EDR, LE, QHS, list-mode and
 * general-purpose RF results. Routing (SetRFPortRouting or RouteTerminalsXml) stores the two masks
 * that later commands embed. A single measurement sends an analysis waveform name, then runs a
 * capture setup that resets, configures, initiates and fetches, then queries replies shaped as
 * error code, invalid mask and values. Setter methods keep PHY, payload, dirty, PER and CTE state
 * that steers waveform names, and armed CTE state is consumed by one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;
using System.Xml.XPath;
using RALNOZA.TILib.Logger;
using RALNOZA.TILib.GenericInterface;


namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// WCNTester_CommonSCPIBT
    /// 
    /// SCPI version 'BT-SCPI_revision_2018-12-21'
    /// 
    /// * Supporting Bluetooth Test Box equipments
    /// </summary>
    public class WCNTester_CommonSCPIBT : WCNTester_CommonSCPICommon,
        IWCNTesterInterface_BT,
        IWCNTesterInterface_BT_ListMode,
        IOptionalConfigInfo,
        IWCNTesterInterface_BT_QHS,
        IWCNTesterInterface_BT_NS,
        IWCNTesterInterface_BLE,
        IWCNTesterInterface_BT_WLAN,
        IWCNTester,
        IWCNTesterInterface_GPRF

    {
        private double rfFrequencyMHz = 2402;
        /// <summary>
        /// Reference level that SetBTVSA sends when its caller passes exactly 12.0. In
        /// GetTerminalsXml, an optional config key matching the VSA reference level head pattern
        /// overwrites it, so a config file can change the default without touching callers.
        /// </summary>
        private double expectedPowerLevel = 12.0;
        /// <summary>
        /// Trigger level that SetBTVSA sends when its caller passes exactly -25. In
        /// GetTerminalsXml, a config key matching the VSA trigger level max pattern overwrites it.
        /// </summary>
        private double triggerLevel = -25;
        /// <summary>
        /// Sent unchanged as the analyzer trigger timeout on every SetBTVSA call; no caller
        /// parameter replaces it.
        /// </summary>
        private double triggerTimeout = 2000;
        private double triggerpreTime = 1;
        /// <summary>
        /// Number of ACP values read from an ACP reply, taken from field 2 onward after the error
        /// code and the invalid mask, so 7 means fields 2 to 8. Every ACP parser in the class reads
        /// this field, which is why LE_MeasureInbandEmission restores it to 7 in a finally block
        /// after widening it to 13.
        /// </summary>
        private int ThreeChannelACPResultLength = 7;
        /// <summary>
        /// Fixed revision text. ConnectToTester logs it and GetTesterVersion reports it. It is
        /// never read back from the instrument.
        /// </summary>
        private static string _scpiFirmwareRev = "ELBERIA-Conn 1.0.64: BT-SCPI_revision_2018-12-21";
        /// <summary>
        /// Wraps string arguments in SCPI commands, such as waveform names and Bluetooth addresses.
        /// </summary>
        protected static string _scpiSingleQuote = "'";
        /// <summary>
        /// Copy of the routing option that SetRFPortRouting keeps next to the base field
        /// _scpiRfPortRouting. The routing switch in SetPortMaskRoutingIndex reads the base field.
        /// </summary>
        private RFPortRouting scpiRfPortRouting;

        /// <summary>
        /// The single entry handed to the initiate helpers. They only test that an entry is
        /// positive and then write the _scpiDutIndex text, so the value 1 matters only because it
        /// is above zero.
        /// </summary>
        private int command_dut_index = 1;
        /// <summary>
        /// Generator port mask embedded in source commands, where bit 0 set means port 1.
        /// RouteTerminalsXml replaces it with the mask built from the routing configuration.
        /// </summary>
        private uint command_vsg_port_mask = 0x01;
        /// <summary>
        /// Analyzer port mask embedded in sense commands. VSGLoadWaveform, VSGModulationSet and
        /// VSGSet also use it in their source commands. It stays at port 1 until routing runs.
        /// </summary>
        private uint command_vsa_port_mask = 0x01;

        /// <summary>
        /// Integer factors. Dividing a parsed double by KHz_to_Hz stays floating point, so a reply
        /// of 185000 Hz gives 185 kHz, and 2402 MHz times MHz_to_Hz gives 2402000000.
        /// </summary>
        private int MHz_to_Hz = 1000000;
        private int KHz_to_Hz = 1000;
        private double externalAttenuationDB;

        /// <summary>
        /// Dwell time set before each single-measurement capture. List mode uses
        /// capture_time_listmode (50), and the EDR differential phase encoding test uses the longer
        /// 150.
        /// </summary>
        private double capture_time = 45;
        private double capture_time_listmode = 50;
        private double capture_time_edr_diff_phase_encoding = 150;

        /// <summary>
        /// Set by SetLEDirtyOrClean. It selects the _DIRTY or QHS DS/DL waveform variants in
        /// VSGLoadWaveform, takes precedence over PER there, and multiplies the frame-based I/O
        /// timeout in VSGEnableRF by 20.
        /// </summary>
        private Boolean Dirty = false;
        /// <summary>
        /// When set, VSGLoadWaveform builds a _STABLE waveform name and skips the CTE and payload
        /// branches entirely.
        /// </summary>
        private bool useStableModulation = false;
        /// <summary>
        /// Set by SetPERIntegrity. It picks the _PER waveform variants when Dirty is off, appends
        /// _PER to stable names, and doubles the VSGEnableRF timeout.
        /// </summary>
        private bool IsPerReportIntegrity = false;
        /// <summary>
        /// PHY read by VSGLoadWaveform. The LE measurement methods take their PHY as a parameter
        /// instead, so SetLEPhyMode affects only the generator side.
        /// </summary>
        private LePhyTypeOptions phyModeType = LePhyTypeOptions.LE_1M_PHY;
        /// <summary>
        /// LE payload length in bytes. VSGLoadWaveform recognises 37, 255, 35 and 1023. In the LE
        /// measurement methods, 255 selects the _255 names and any other value uses the _37 ones.
        /// QHS_MeasureTx overwrites it.
        /// </summary>
        private int LePayload = 37;
        /// <summary>
        /// Terminal routing table. SetPortMaskRoutingIndex rebuilds it, and ConfigPortsGPRFVSA
        /// appends to it.
        /// </summary>
        private List<InfoItem> dutTerminalInfo;
        /// <summary>
        /// Name of the last path loss table passed to CreatePathLossCorrectionTable.
        /// DisconnectToTester deletes the table with this name.
        /// </summary>
        private string correctionTableName = "ExternalAttenuation";
        /// <summary>
        /// SetGPRFVSA sends the Milliseconds component of this span as the dwell time, which is 1
        /// here.
        /// </summary>
        private TimeSpan measurementDuration = TimeSpan.FromMilliseconds(1);
        private LECTEType cteType = LECTEType.AOA;
        private LECTESlotDuration cteSlotDuration = LECTESlotDuration._1US;
        /// <summary>
        /// Armed by SetCTEtypeslotDuration for one use only. Whichever of
        /// LE_MeasureOutputPower(phy), the PHY-aware LE_MeasureDeltaF2CarrierFrequencyAndDrift or
        /// VSGLoadWaveform runs first builds a CTE name and then clears it, matched or not.
        /// </summary>
        private bool isCTEenabled = false;

        #region Waveform Parameter

        /// <summary>
        /// Member names are sent verbatim as analysis or generator waveform names, so they must
        /// match the instrument's names exactly. The numbers matter too:
        /// VSASetSignalAnalysisParameters(BTPacketType), VSGLoadWaveform and VSGModulationSet cast
        /// a BTPacketType to int and take the member with the same number. For example, a packet
        /// type valued 15 selects BT_DH5_PRBS9_339.
        /// </summary>
        public enum Waveform_parameter
        {
            BT_DH1_PRBS9_27 = 4,
            BT_DH3_PRBS9_183 = 11,
            BT_DH5_PRBS9_339 = 15,

            BT_2DH1_PRBS9_54 = 36,
            BT_3DH1_PRBS9_83 = 40,

            BT_2DH3_PRBS9_367 = 42,
            BT_3DH3_PRBS9_552 = 43,

            BT_2DH5_PRBS9_679 = 46,
            BT_3DH5_PRBS9_1021 = 47,

            BT_DH5_10101010_339 = 48,
            BT_DH5_11110000_339 = 49,
            BT_LE_PRBS9_37 = 50,
            BT_LE1M_PRBS9_37_DIRTY = 51,
            BT_LE1M_PRBS9_37_PER = 52,
            BT_LE_PRBS9_255 = 53,
            BT_LE1M_PRBS9_255_DIRTY = 54,
            BT_LE1M_PRBS9_255_PER = 55,
            BT_LE_10101010_37 = 56,
            BT_LE_11110000_37 = 57,
            BT_LE_10101010_255 = 58,
            BT_LE_11110000_255 = 59,
            BT_NULL_DH1_DH5_2DH5_3DH5_LE = 60,
            BT_NULL_DH1_DH5_2DH5_3DH5 = 61,
            BT_LE2M_PRBS9_37 = 62,
            BT_LE2M_PRBS9_37_DIRTY = 63,
            BT_LE2M_PRBS9_37_PER = 64,
            BT_LE2M_PRBS9_255 = 65,
            BT_LE2M_PRBS9_255_DIRTY = 66,
            BT_LE2M_PRBS9_255_PER = 67,
            BT_LE2M_10101010_37 = 68,
            BT_LE2M_11110000_37 = 69,
            BT_LE2M_10101010_255 = 70,
            BT_LE2M_11110000_255 = 71,
            BT_LELR8_11111111_37 = 72,
            BT_LELR8_11111111_255 = 73,
            BT_LELR2_11111111_37 = 74,
            BT_LELR2_11111111_255 = 75,
            BT_LELR8_PRBS9_37 = 76,
            BT_LELR8_PRBS9_255 = 77,
            BT_LELR2_PRBS9_37 = 78,
            BT_LELR2_PRBS9_255 = 79,
            BT_LELR8_PRBS9_37_DIRTY = 80,
            BT_LELR8_PRBS9_255_DIRTY = 81,
            BT_LELR2_PRBS9_37_DIRTY = 82,
            BT_LELR2_PRBS9_255_DIRTY = 83,
            BT_LELR8_PRBS9_37_PER = 84,
            BT_LELR8_PRBS9_255_PER = 85,
            BT_LELR2_PRBS9_37_PER = 86,
            BT_LELR2_PRBS9_255_PER = 87,
            BT_QHS2_PRBS9_35 = 88,
            BT_QHS2_PRBS9_1023 = 89,
            BT_QHS3_PRBS9_35 = 90,
            BT_QHS3_PRBS9_1023 = 91,
            BT_QHS4_PRBS9_35 = 92,
            BT_QHS4_PRBS9_1023 = 93,
            BT_QHS5_PRBS9_35 = 94,
            BT_QHS5_PRBS9_1023 = 95,
            BT_QHS6_PRBS9_35 = 96,
            BT_QHS6_PRBS9_1023 = 97,
            QHS2_CS_PRBS9 = 98,
            QHS2_CL_PRBS9 = 99,
            QHS3_CS_PRBS9 = 100,
            QHS3_CL_PRBS9 = 101,
            QHS4_CS_PRBS9 = 102,
            QHS4_CL_PRBS9 = 103,
            QHS5_CS_PRBS9 = 104,
            QHS5_CL_PRBS9 = 105,
            QHS6_CS_PRBS9 = 106,
            QHS6_CL_PRBS9 = 107,
            QHS2_DS_PRBS9 = 108,
            QHS2_DL_PRBS9 = 109,
            QHS3_DS_PRBS9 = 110,
            QHS3_DL_PRBS9 = 111,
            QHS4_DS_PRBS9 = 112,
            QHS4_DL_PRBS9 = 113,
            QHS5_DS_PRBS9 = 114,
            QHS5_DL_PRBS9 = 115,
            QHS6_DS_PRBS9 = 116,
            QHS6_DL_PRBS9 = 117,
            QHS2_CS_PER_PRBS9 = 118,
            QHS2_CL_PER_PRBS9 = 119,
            QHS3_CS_PER_PRBS9 = 120,
            QHS3_CL_PER_PRBS9 = 121,
            QHS4_CS_PER_PRBS9 = 122,
            QHS4_CL_PER_PRBS9 = 123,
            QHS5_CS_PER_PRBS9 = 124,
            QHS5_CL_PER_PRBS9 = 125,
            QHS6_CS_PER_PRBS9 = 126,
            QHS6_CL_PER_PRBS9 = 127,

            /// <summary>
            /// CTE members are found by building their names as strings: pattern, payload, CTE_20,
            /// AOA or AOD, then _1US or _2US. For LE 1M, payload 37, AOA and a 1 us slot, the built
            /// string BT_LE_PRBS9_37_CTE_20_AOA_1US matches this member.
            /// </summary>
            BT_LE_PRBS9_37_CTE_20_AOA_1US = 128,
            BT_LE_PRBS9_37_CTE_20_AOA_2US = 129,
            BT_LE_PRBS9_255_CTE_20_AOA_1US = 130,
            BT_LE_PRBS9_255_CTE_20_AOA_2US = 131,
            BT_LE2M_PRBS9_37_CTE_20_AOA_1US = 132,
            BT_LE2M_PRBS9_37_CTE_20_AOA_2US = 133,
            BT_LE2M_PRBS9_255_CTE_20_AOA_1US = 134,
            BT_LE2M_PRBS9_255_CTE_20_AOA_2US = 135,
            BT_LE_11110000_37_CTE_20_AOA_1US = 136,
            BT_LE_11110000_37_CTE_20_AOA_2US = 137,
            BT_LE_11110000_255_CTE_20_AOA_1US = 138,
            BT_LE_11110000_255_CTE_20_AOA_2US = 139,
            BT_LE2M_11110000_37_CTE_20_AOA_1US = 140,
            BT_LE2M_11110000_37_CTE_20_AOA_2US = 141,
            BT_LE2M_11110000_255_CTE_20_AOA_1US = 142,
            BT_LE2M_11110000_255_CTE_20_AOA_2US = 143,
            BT_LE_PRBS9_37_CTE_20_AOD_1US = 144,
            BT_LE_PRBS9_37_CTE_20_AOD_2US = 145,
            BT_LE_PRBS9_255_CTE_20_AOD_1US = 146,
            BT_LE_PRBS9_255_CTE_20_AOD_2US = 147,
            BT_LE2M_PRBS9_37_CTE_20_AOD_1US = 148,
            BT_LE2M_PRBS9_37_CTE_20_AOD_2US = 149,
            BT_LE2M_PRBS9_255_CTE_20_AOD_1US = 150,
            BT_LE2M_PRBS9_255_CTE_20_AOD_2US = 151,
        }
        #endregion

        #region Properties
        /// <summary>
        /// Parsed VSG port mask
        /// </summary>
        protected uint ScpiVsgPortMask
        {
            get
            {
                return command_vsg_port_mask;
            }
        }
        /// <summary>
        /// Parsed VSA port mask
        /// </summary>
        public uint ScpiVsaPortMask
        {
            get
            {
                return command_vsa_port_mask;
            }
        }
        protected LePhyTypeOptions PhyModeType
        {
            get
            {
                return phyModeType;
            }
        }

        protected bool IsDirty
        {
            get
            {
                return Dirty;
            }
        }
        protected List<InfoItem> DutTerminalInfo
        {
            get
            {
                return dutTerminalInfo;
            }
        }

        /// <summary>
        /// The only property here with a setter. Writing it changes the CTE type used the next time
        /// an armed CTE name is built.
        /// </summary>
        protected LECTEType CTEType
        {
            get 
            {
                return cteType;
            }
            set 
            { 
                cteType = value; 
            }    
        }
        protected LECTESlotDuration CTESlotDuration
        {
            get
            {
                return cteSlotDuration;
            }
        }
        protected bool ISCTEEnabled
        {
            get
            {
                return isCTEenabled;
            }
        }
        #endregion

        #region Test Control Mathods

        /// <summary>
        /// Sends the analysis settings for the packet type, captures, then reads the power reply.
        /// All measurement replies are parsed as field 0 error code, field 1 invalid mask and field
        /// 2 onward values. A nonzero error code throws WCNCustomException, and the value is
        /// returned as the instrument reports it, without unit conversion.
        /// </summary>
        public double MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            // The analysis name has to be in place before SetupPowerAndModulation, because that
            // method starts and fetches the capture that the following queries read.
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulation();
            // The second argument is the query timeout passed to SendReceiveQuery, 5000 here as in
            // every result query of the class.
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:POWer" + _scpiDutIndex + "?", 5000);
            string[] resultArr = resultsStr.Split(',');
            
            // Example reply 0,0,10.3 gives error 0, mask 0 and the value 10.3. A zero error code
            // with only two fields makes the indexing below throw IndexOutOfRangeException, and
            // non-numeric text makes int.Parse throw FormatException.
            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            // The invalid mask goes to MaskTotalCount and its count is not kept, so a set mask bit
            // alone does not fail the measurement; only the error code decides.
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                // NumberStyles.Any without a format provider parses with the current thread
                // culture, so the reply's decimal point has to match that culture's separator.
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Same flow as MeasureOutputPower, but the true argument swaps PRBS9 for 11110000 in the
        /// analysis name, so BT_DH5_PRBS9_339 becomes BT_DH5_11110000_339. Field 2, the average
        /// delta F1, is returned unscaled.
        /// </summary>
        public double MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            VSASetSignalAnalysisParameters(packetType, true);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FONE:AVERage?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Analyzes the 10101010 variant of the packet's name (BT_DH5_PRBS9_339 becomes
        /// BT_DH5_10101010_339) and returns field 2 of the delta F2 reply, the average, unscaled.
        /// </summary>
        public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType)
        {
            VSASetSignalAnalysisParameters(packetType, false, true);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Same capture and query as MeasureDeltaF2Average. Only the field differs: field 3 holds
        /// the maximum.
        /// </summary>
        public double MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            VSASetSignalAnalysisParameters(packetType, false, true);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[3];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Analyzes the packet's PRBS9 name and returns field 2 of the drift reply. Field 3 of that
        /// reply, the drift rate, is read by MeasureGFSKDeltaF2AndCarrierDrift.
        /// </summary>
        public double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DRIFt?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// One capture on the 10101010 analysis name serves two queries. The drift reply gives
        /// carrier drift (field 2) and drift rate (field 3), then the delta F2 reply gives its
        /// field 3, the maximum, as DeltaF2. All values are unscaled.
        /// </summary>
        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate)
        {
            VSASetSignalAnalysisParameters(packetType, false, true);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DRIFt?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                CarrierDrift = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                strValue = resultArr[3];
                CarrierDriftRate = double.Parse(strValue, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            // No new capture is made; this query reads the same acquisition as the drift query
            // above.
            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[3];
                DeltaF2 = double.Parse(strValue, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Returns field 2 of the modulation frequency-error reply for the PRBS9 capture, unscaled.
        /// </summary>
        public double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EFRequency?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Needs spectrum results, so it uses SetupPowerAndModulationAndSpectrum. Fields 2 and 3 of
        /// the frequency range reply become the lowest and the highest frequency, with no unit
        /// conversion.
        /// </summary>
        public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency)
        {
            lowestFrequency = -999;
            highestFrequency = -999;
            
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulationAndSpectrum();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:SPECtrum" + _scpiDutIndex + ":FREQuency:RANGe?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue;
                strValue = resultArr[2];
                lowestFrequency = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                strValue = resultArr[3];
                highestFrequency = double.Parse(strValue, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Captures with capture_time_edr_diff_phase_encoding (150) instead of the default 45. The
        /// false argument keeps the ACP setting optional. Returns field 2 of the differential phase
        /// encoding reply.
        /// </summary>
        public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType)
        {
            double ret = -999;
            
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulationAndSpectrum(false, capture_time_edr_diff_phase_encoding);
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EDR:DPEncoding?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                ret = (double.Parse(strValue, System.Globalization.NumberStyles.Any));
                return ret;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Reads two results from one capture: power from the power reply and frequency error from
        /// the modulation reply, both from field 2 and unscaled. If the first reply fails, it
        /// throws before the second query is sent.
        /// </summary>
        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance)
        {
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:POWer" + _scpiDutIndex + "?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                PowerdBm = value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EFRequency?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                FrequencyTolerance = value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Returns field 2 of the EDR DEVM reply, the average. MeasureEDRPeakDEVM reads field 3 of
        /// the same reply after its own capture, and MeasureEDRDEVM reads both at once.
        /// </summary>
        public double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EDR:DEVM?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[2];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Same capture and reply as MeasureEDRAverageDEVM, but returns field 3, the peak.
        /// </summary>
        public double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EDR:DEVM?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strValue = resultArr[3];
                double value = double.Parse(strValue, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// One capture and one DEVM reply fill both outputs: field 2 is the average and field 3 the
        /// peak.
        /// </summary>
        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EDR:DEVM?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string avgStrValue = resultArr[2];
                string peakStrValue = resultArr[3];
                AverageDEVM = double.Parse(avgStrValue, System.Globalization.NumberStyles.Any);
                PeakDEVM = double.Parse(peakStrValue, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Four queries run on one spectrum-enabled capture, in this order: power, frequency error,
        /// ACP and 20 dB bandwidth. A nonzero error code on any reply throws and leaves the later
        /// queries unsent.
        /// </summary>
        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance, out double FH_FL, out double[] results)
        {
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulationAndSpectrum();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:POWer" + _scpiDutIndex + "?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strPowerValue = resultArr[2];
                double value = double.Parse(strPowerValue, System.Globalization.NumberStyles.Any);
                PowerdBm = value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EFRequency?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strFreqValue = resultArr[2];
                double fVlaue = double.Parse(strFreqValue, System.Globalization.NumberStyles.Any);
                FrequencyTolerance = fVlaue;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:SPECtrum" + _scpiDutIndex + ":ACP?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                // For the default length of 7, the ACP values come from fields 2 through 8. A
                // shorter reply throws IndexOutOfRangeException.
                double[] ACP = new double[ThreeChannelACPResultLength];
                for (int i = 0; i < ThreeChannelACPResultLength; i++)
                {
                    string strACPValue = resultArr[i + 2];
                    ACP[i] = double.Parse(strACPValue, System.Globalization.NumberStyles.Any);
                }
                results = ACP;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
            
            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:SPECtrum" + _scpiDutIndex + ":BANDwidth?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strFacVlaue = resultArr[2];
                FH_FL = double.Parse(strFacVlaue, System.Globalization.NumberStyles.Any);
                // Converts Hz to MHz, so a bandwidth of 1020000 Hz becomes 1.02.
                FH_FL = FH_FL / 1E6;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Reads from one capture, in order: average power, EDR relative power, DEVM average and
        /// peak, the three omega values and the 99 percent DEVM. Omega results are divided by 1000,
        /// so a reply of 4500 gives 4.5.
        /// </summary>
        public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o)
        {
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:POWer" + _scpiDutIndex + "?", 5000);
            string[] resultArr = resultsStr.Split(',');
            
            int errorCode = Int32.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strPowerValue = resultArr[2];
                AvgPower = Double.Parse(strPowerValue, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:POWer" + _scpiDutIndex + ":EDR:RELative?", 5000);
            resultArr = resultsStr.Split(',');
            
            errorCode = Int32.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);
        
            if (errorCode == 0)
            {
                string strRePowerValue = resultArr[2];
                RelativeTxPower = Double.Parse(strRePowerValue, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EDR:DEVM?", 5000);
            resultArr = resultsStr.Split(',');
            
            errorCode = Int32.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string rmsDEVM = resultArr[2];
                string peakDEVM = resultArr[3];
                EDRAverageDEVM = Double.Parse(rmsDEVM, System.Globalization.NumberStyles.Any);
                EDRPeakDEVM = Double.Parse(peakDEVM, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EDR:OMEGa?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = Int32.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string fiDEVM = resultArr[2];
                string foDEVM = resultArr[3];
                string fio_DEVM = resultArr[4];
                Omega_i = Double.Parse(fiDEVM, System.Globalization.NumberStyles.Any) / 1000;
                Omega_o = Double.Parse(foDEVM, System.Globalization.NumberStyles.Any) / 1000;
                Omega_i_o = Double.Parse(fio_DEVM, System.Globalization.NumberStyles.Any) / 1000;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
            
            // Only the 99 percent query itself is wrapped. A failure to send or receive is
            // rethrown with a support message. A received reply with a nonzero error code falls
            // through to the generic invalid-result exception below.
            try
            {
                resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EDR:PERCent:DEVM?", 5000);
            }
            catch (Exception)
            {
                DEVM99Percent = -888;
                throw new WCNCustomException("DEVM 99% absolute value measurement is not supported by Vendor, please contact test equipment manufacturer");
            };

            resultArr = resultsStr.Split(',');

            errorCode = Int32.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string DEVM99Percent_ = resultArr[2];
                DEVM99Percent = Double.Parse(DEVM99Percent_, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// LE 1M delta F1 on the 11110000 payload-37 capture. Field 2 is divided by KHz_to_Hz, so
        /// 250000 Hz returns 250.
        /// </summary>
        public double LE_MeasureDeltaF1Average(int txChannel)
        {
            VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_11110000_37);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FONE:AVERage?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string Measured_deltaF1average = resultArr[2];
                double value = double.Parse(Measured_deltaF1average, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Chooses the analysis name from LePayload and phyType. 255 selects the _255 names and
        /// every other payload the _37 ones. 2M uses the 11110000 name, coded S8 and S2 use the
        /// 11111111 LELR names, and any other PHY falls back to LE 1M. Field 2 is returned in kHz.
        /// </summary>
        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType)
        {
            if (LePayload == 255)
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_11110000_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_255);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_11110000_255);
                }
            }
            else
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_11110000_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_37);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_11110000_37);
                }
            }

            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FONE:AVERage?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string Measured_deltaF1average = resultArr[2];
                double value = double.Parse(Measured_deltaF1average, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Returns field 2 of the delta F2 reply for the LE 1M 10101010 payload-37 capture. Unlike
        /// the PHY-aware overload, it does not divide by KHz_to_Hz.
        /// </summary>
        public double LE_MeasureDeltaF2Average(int txChannel)
        {
            VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_37);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = Int32.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string Measured_deltaF2average = resultArr[2];
                double value = double.Parse(Measured_deltaF2average, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Same name choice as the PHY-aware delta F1 overload, but with the 10101010 pattern for
        /// 1M and 2M. Field 2, the average, is returned in kHz, so 190000 gives 190.
        /// </summary>
        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType)
        {
            if (LePayload == 255)
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_10101010_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_255);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_255);
                }
            }
            else
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_10101010_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_37);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_37);
                }
            }

            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = Int32.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string Measured_deltaF2average = resultArr[2];
                double value = double.Parse(Measured_deltaF2average, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Returns field 3, the maximum, of the delta F2 reply for the LE 1M 10101010 capture,
        /// unscaled.
        /// </summary>
        public double LE_MeasureDeltaF2Max(int txChannel)
        {
            VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_37);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string Measured_deltaF2max = resultArr[3];
                double value = double.Parse(Measured_deltaF2max, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// PHY and payload choose the name as in LE_MeasureDeltaF2Average. Field 3, the maximum, is
        /// returned without the kHz division that overload applies.
        /// </summary>
        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType)
        {
            if (LePayload == 255)
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_10101010_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_255);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_255);
                }
            }
            else
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_10101010_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_37);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_37);
                }
            }

            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string Measured_deltaF2max = resultArr[3];
                double value = double.Parse(Measured_deltaF2max, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// LE 1M PRBS9 payload-37 capture with spectrum enabled. Returns
        /// ThreeChannelACPResultLength ACP values from field 2 onward.
        /// </summary>
        public void LE_MeasureInbandEmission(int txChannel, out double[] results)
        {
            VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_PRBS9_37);
            SetupPowerAndModulationAndSpectrum();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:SPECtrum" + _scpiDutIndex + ":ACP?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                double[] ACP = new double[ThreeChannelACPResultLength];
                for (int i = 0; i < ThreeChannelACPResultLength; i++)
                {
                    string strACPValue = resultArr[i + 2];
                    ACP[i] = double.Parse(strACPValue, System.Globalization.NumberStyles.Any);
                }
                results = ACP;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Name choice: 2M and 1M use PRBS9 names, coded PHYs use the 11111111 LELR names, and each
        /// takes _255 or _37 from LePayload.
        /// </summary>
        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType)
        {
            if (LePayload == 255)
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_PRBS9_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_255);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_PRBS9_255);
                }
            }
            else
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_PRBS9_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_37);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_PRBS9_37);
                }
            }

            SetupPowerAndModulationAndSpectrum();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:SPECtrum" + _scpiDutIndex + ":ACP?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            // LE2M returns 13 ACP values instead of 7. The field is temporarily widened for this
            // parse and set back afterwards, even when it throws, because the other ACP parsers share it.
            if (phyType == LePhyTypeOptions.LE_2M_PHY)
            {
                ThreeChannelACPResultLength = 13;
            }

            try
            {
                if (errorCode == 0)
                {
                    double[] ACP = new double[ThreeChannelACPResultLength];
                    for (int i = 0; i < ThreeChannelACPResultLength; i++)
                    {
                        string strACPValue = resultArr[i + 2];
                        ACP[i] = double.Parse(strACPValue, System.Globalization.NumberStyles.Any);
                    }

                    results = ACP;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            finally
            {
                ThreeChannelACPResultLength = 7; // Set back to initial value
            }
        }

        /// <summary>
        /// Power of the LE 1M PRBS9 payload-37 capture, read from field 2 of the power reply.
        /// </summary>
        public double LE_MeasureOutputPower(int txChannel)
        {
            VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_PRBS9_37);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:POWer" + _scpiDutIndex + "?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string Measured_power = resultArr[2];
                double value = double.Parse(Measured_power, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// When CTE is armed, the analysis name is built from CTE type, slot duration, PHY and
        /// LePayload. Otherwise it follows the usual PHY and payload choice, with PRBS9 names for
        /// 1M and 2M.
        /// </summary>
        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType)
        {
            if (isCTEenabled)
            {
                string cteSetup = "";
                string ctemode = "";
                // Holds the CTE type text despite its name: AOA unless CTEType is AOD.
                string duration = "AOA";
                switch (CTEType)
                {
                    case LECTEType.AOA:
                        duration = "AOA";
                        break;
                    case LECTEType.AOD:
                        duration = "AOD";
                        break;
                }

                if (CTESlotDuration == LECTESlotDuration._2US)
                {
                    ctemode = "_2US";
                }
                else
                {
                    ctemode = "_1US";
                }

                // Only 1M and 2M build a name. Coded PHYs leave cteSetup empty, so no member can
                // match it.
                if (phyType == LePhyTypeOptions.LE_1M_PHY)
                {
                    cteSetup = "BT_LE_PRBS9_" + LePayload + "_CTE_20_" + duration + ctemode;
                }
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    cteSetup = "BT_LE2M_PRBS9_" + LePayload + "_CTE_20_" + duration + ctemode;
                }

                // Linear search over member names. When none equals cteSetup, as with payload 100
                // or a coded PHY, no analysis command is sent and the instrument keeps its
                // previous analysis settings. Enum.Parse only runs on a name already known to
                // exist.
                string[] possibleCTEvalues = Enum.GetNames(typeof(Waveform_parameter));
                foreach (string cte in possibleCTEvalues)
                {
                    if (cte == cteSetup)
                    {
                        VSASetSignalAnalysisParameters((Waveform_parameter)Enum.Parse(typeof(Waveform_parameter), cte));
                        break;
                    }
                }
                // Cleared whether or not a name matched, so the next call uses the regular
                // waveforms unless SetCTEtypeslotDuration runs again.
                isCTEenabled = false;
            }
            else
            {
                if (LePayload == 255)
                {
                    if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_PRBS9_255);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_255);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_255);
                    }
                    else
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_PRBS9_255);
                    }
                }
                else
                {
                    if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_PRBS9_37);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_37);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_37);
                    }
                    else
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_PRBS9_37);
                    }
                }
            }

            // The capture and power query are the same for both branches above.
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:POWer" + _scpiDutIndex + "?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string Measured_power = resultArr[2];
                double value = double.Parse(Measured_power, System.Globalization.NumberStyles.Any);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Reads three replies from one LE 1M 10101010 capture: delta F2 maximum (field 3),
        /// frequency error (field 2), and drift with drift rate (fields 2 and 3). All are divided
        /// by KHz_to_Hz, so a drift reply of 0,0,-15000,8000 gives -15 and 8.
        /// </summary>
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate)
        {
            VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_37);
            SetupPowerAndModulation();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string DeltaF2_ = resultArr[3];
                deltaF2 = double.Parse(DeltaF2_, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EFRequency?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string frqOffset = resultArr[2];
                frequencyOffset = double.Parse(frqOffset, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DRIFt?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string freqDrift = resultArr[2];
                string maxDrift = resultArr[3];
                frequencyDrift = double.Parse(freqDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
                maxDriftRate = double.Parse(maxDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// PHY-aware variant that also reads the initial frequency offset. deltaF2 and
        /// initialFrequencyOffset start at -999 and keep that value when their query is skipped or
        /// fails.
        /// </summary>
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset, LePhyTypeOptions phyType)
        {
            initialFrequencyOffset = -999;
            deltaF2 = -999;

            if (isCTEenabled)
            {
                string cteSetup = "";
                string ctemode = "";
                string duration = "AOA";
                switch (CTEType)
                {
                    case LECTEType.AOA:
                        duration = "AOA";
                        break;
                    case LECTEType.AOD:
                        duration = "AOD";
                        break;
                }

                if (CTESlotDuration == LECTESlotDuration._2US)
                {
                    ctemode = "_2US";
                }
                else
                {
                    ctemode = "_1US";
                }

                if (phyType == LePhyTypeOptions.LE_1M_PHY)
                {
                    // CTE names here use the 11110000 pattern, so 2M with payload 255, AOA and a 2
                    // us slot gives BT_LE2M_11110000_255_CTE_20_AOA_2US. The enum has no 11110000
                    // AOD members, so AOD finds no name and the previous analysis settings stay.
                    cteSetup = "BT_LE_11110000_" + LePayload + "_CTE_20_" + duration + ctemode;
                }
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    cteSetup = "BT_LE2M_11110000_" + LePayload + "_CTE_20_" + duration + ctemode;
                }

                string[] possibleCTEvalues = Enum.GetNames(typeof(Waveform_parameter));
                foreach (string cte in possibleCTEvalues)
                {
                    if (cte == cteSetup)
                    {
                        VSASetSignalAnalysisParameters((Waveform_parameter)Enum.Parse(typeof(Waveform_parameter), cte));
                        break;
                    }
                }
                // Consumes the armed CTE state, as LE_MeasureOutputPower does.
                isCTEenabled = false;
            }
            else
            {
                if (LePayload == 255)
                {
                    if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_10101010_255);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_255);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_255);
                    }
                    else
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_255);
                    }
                }
                else
                {
                    if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_10101010_37);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_37);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_37);
                    }
                    else
                    {
                        VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_10101010_37);
                    }
                }
            }

            SetupPowerAndModulation();

            string resultsStr = "";
            // Coded PHYs skip the delta F2 query, so deltaF2 keeps -999 for S2 and S8.
            if (phyType != LePhyTypeOptions.LE_Coded_PHY_S2 && phyType != LePhyTypeOptions.LE_Coded_PHY_S8)
            {
                resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
                string[] resultArr1 = resultsStr.Split(',');

                int errorCode1 = int.Parse(resultArr1[0]);
                uint invalidMask1 = uint.Parse(resultArr1[1]);
                MaskTotalCount(invalidMask1);

                if (errorCode1 == 0)
                {
                    string DeltaF2_ = resultArr1[3];
                    deltaF2 = double.Parse(DeltaF2_, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":EFRequency?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string frqOffset = resultArr[2];
                frequencyOffset = double.Parse(frqOffset, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            // Any exception in this block is swallowed, including an invalid-result code or an
            // unsupported query, and initialFrequencyOffset then stays at -999.
            try
            {
                resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":INIT:FREQ:OFFS?", 5000);
                string[] resultArr2 = resultsStr.Split(',');

                int errorCode2 = int.Parse(resultArr2[0]);
                uint invalidMask2 = uint.Parse(resultArr2[1]);
                MaskTotalCount(invalidMask2);

                if (errorCode2 == 0)
                {
                    string frqOffset1 = resultArr2[2];
                    initialFrequencyOffset = double.Parse(frqOffset1, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            catch (Exception) { };

            // Drift and drift rate are fields 2 and 3, converted to kHz like the other results of
            // this method.
            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":DRIFt?", 5000);
            string[] resultArr0 = resultsStr.Split(',');

            int errorCode0 = int.Parse(resultArr0[0]);
            uint invalidMask0 = uint.Parse(resultArr0[1]);
            MaskTotalCount(invalidMask0);

            if (errorCode0 == 0)
            {
                string freqDrift = resultArr0[2];
                string maxDrift = resultArr0[3];
                frequencyDrift = double.Parse(freqDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
                maxDriftRate = double.Parse(maxDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// The LE carrier frequency offset and drift from the same captures as
        /// LE_MeasureDeltaF2CarrierFrequencyAndDrift: fn max is the EFRequency offset, f0 to fn and
        /// fn to fn-5 the DRIFt reply's drift and drift rate, f1 to f0 the initial frequency offset
        /// (-999 where the instrument gives none).
        /// </summary>
        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffsetKHz, out double driftFnMaxKHz, out double driftF0_FnMaxKHz,
                                                       out double driftF1_F0MaxKHz, out double driftF1_Fn5KHz, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            // Delegates to the PHY-aware overload, so armed CTE state is consumed here as well. It
            // then stores magnitudes: an offset of -12.5 kHz gives driftFnMaxKHz 12.5, while
            // frequencyOffsetKHz keeps the sign.
            double deltaF2, frequencyDrift, maxDriftRate, initialFrequencyOffset;
            LE_MeasureDeltaF2CarrierFrequencyAndDrift(txChannel, out deltaF2, out frequencyOffsetKHz, out frequencyDrift, out maxDriftRate, out initialFrequencyOffset, phyType);
            driftFnMaxKHz = Math.Abs(frequencyOffsetKHz);
            driftF0_FnMaxKHz = Math.Abs(frequencyDrift);
            // -999 passes through as the not-available marker instead of being folded into a
            // magnitude.
            driftF1_F0MaxKHz = initialFrequencyOffset == -999 ? -999 : Math.Abs(initialFrequencyOffset);
            driftF1_Fn5KHz = Math.Abs(maxDriftRate);
        }

        /// <summary>
        /// Reads ACP across all channels. PHY and payload pick the name as in
        /// LE_MeasureInbandEmission, the capture turns ACP on as a required setting, and 80 values
        /// from fields 2 through 81 are returned.
        /// </summary>
        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType)
        {
            int numResults = 80;
            // Placeholder array; on success it is replaced by the parsed one.
            results = Enumerable.Repeat(-999.0, numResults).ToArray();

            if (LePayload == 255)
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_PRBS9_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_255);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_255);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_PRBS9_255);
                }
            }
            else
            {
                if (phyType == LePhyTypeOptions.LE_2M_PHY)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE2M_PRBS9_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR8_11111111_37);
                }
                else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S2)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LELR2_11111111_37);
                }
                else
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_LE_PRBS9_37);
                }
            }

            SetupPowerAndModulationAndSpectrum(true);
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:SPECtrum" + _scpiDutIndex + ":ACP:ALL?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                double[] ACP = new double[numResults];
                for (int i = 0; i < numResults; i++)
                {
                    string strACPValue = resultArr[i + 2];
                    ACP[i] = double.Parse(strACPValue, System.Globalization.NumberStyles.Any);
                }
                results = ACP;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// BR/EDR counterpart of the LE all-channel read. It analyzes the packet's name and returns
        /// 79 values from fields 2 through 80.
        /// </summary>
        public void MeasureACPAllChannels(BTPacketType packetType, out double[] results)
        {
            int numResults = 79;
            results = Enumerable.Repeat(-999.0, numResults).ToArray();
            
            VSASetSignalAnalysisParameters(packetType);
            SetupPowerAndModulationAndSpectrum(true);
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:SPECtrum" + _scpiDutIndex + ":ACP:ALL?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = Int32.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                double[] ACP = new double[numResults];
                for (int i = 0; i < numResults; i++)
                {
                    string strACPValue = resultArr[i + 2];
                    ACP[i] = double.Parse(strACPValue, System.Globalization.NumberStyles.Any);
                }
                results = ACP;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Only VSGLoadWaveform reads this PHY; the measurement methods take theirs as a parameter.
        /// </summary>
        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
            this.phyModeType = phyMode;
        }

        /// <summary>
        /// isQTISCPI mirrors the request: it is true exactly when dirty is true.
        /// </summary>
        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            isQTISCPI = false;
            Dirty = dirty;
            if(dirty)
            {
                isQTISCPI = true;
            }
        }
        /// <summary>
        /// While set, VSGLoadWaveform skips the CTE and payload branches and builds a _STABLE name
        /// from PHY, payload, Dirty and PER.
        /// </summary>
        public void SetLEStableModulation(bool useStableModulation)
        {
            this.useStableModulation = useStableModulation;
        }
        /// <summary>
        /// Stored as given. Waveform selection recognises 37, 255, 35 and 1023; in the LE
        /// measurement methods any value other than 255 selects the _37 names.
        /// </summary>
        public void SetLEPayloadExtension(int lePayload)
        {
            LePayload = lePayload;
        }
        /// <summary>
        /// Arms CTE for the next name-building call. Whichever of LE_MeasureOutputPower(phy), the
        /// PHY-aware LE_MeasureDeltaF2CarrierFrequencyAndDrift or VSGLoadWaveform runs first clears
        /// the flag.
        /// </summary>
        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration)
        {
            cteType = type;
            cteSlotDuration = duration;
            isCTEenabled = true;
        }

        #endregion

        #region List Mode Implementation
        /// <summary>
        /// Reads per-segment results after a capture prepared by SetupBTListMode with the same
        /// txMode. Segments follow the order SetupBTListMode_Segments sets: the BR/EDR block (DH1,
        /// DH5, DH5 11110000, DH5 10101010, 2-DH5, 3-DH5), then LE 1M, LE 2M and LE coded S8.
        /// segmentCount advances only for included blocks, so for LE2M alone the LE 2M power is
        /// segment 1. Fields a mode does not measure stay -999.
        /// </summary>
        public BTListMode_TXResults MeasureBTTXListMode(BTTxListModeType txMode)
        {
            BTListMode_TXResults retVal = new BTListMode_TXResults();

            // Setting segment result values as -999 as default values.

            //DH 1 results
            retVal.AveragePower_DH1 = -999;

            //DH 5 results
            retVal.AveragePower_DH5 = -999;
            // Every field starts at -999 so a caller can tell which results the chosen mode did
            // not produce.
            retVal.FreqOffset_GFSK = -999;
            retVal.Bandwidth_20dB = -999;
            retVal.DeltaF1_GFSK = -999;
            retVal.DeltaF2AVG_GFSK = -999;
            retVal.DeltaF2Max_GFSK = -999;
            retVal.FreqDrift_GFSK = -999;
            retVal.MaxDriftRate_GFSK = -999;

            //2DH5 results
            retVal.AveragePower_2DH5 = -999;
            retVal.DEVM_AVG_2DH5 = -999;
            retVal.DEVM_Peak_2DH5 = -999;

            //3DH5 results
            retVal.AveragePower_3DH5 = -999;
            retVal.DEVM_AVG_3DH5 = -999;
            retVal.DEVM_Peak_3DH5 = -999;

            //LE 1M results
            retVal.AveragePower_LE1M = -999;
            retVal.DeltaF1_LE1M = -999;
            retVal.DeltaF2_LE1M = -999;
            retVal.FreqOffset_LE1M = -999;
            retVal.FreqDrift_LE1M = -999;
            retVal.MaxDriftRate_LE1M = -999;

            //LE 2M results
            retVal.AveragePower_LE2M = -999;
            retVal.DeltaF1_LE2M = -999;
            retVal.DeltaF2_LE2M = -999;
            retVal.FreqOffset_LE2M = -999;
            retVal.FreqDrift_LE2M = -999;
            retVal.MaxDriftRate_LE2M = -999;

            //LE_r8 results
            retVal.AveragePower_LELR8 = -999;
            retVal.DeltaF1_LELR8 = -999;
            retVal.FreqOffset_LELR8 = -999;
            retVal.FreqDrift_LELR8 = -999;
            retVal.MaxDriftRate_LELR8 = -999;

            int segmentCount = 0;
            string[] resultsArr;
            int errorCode;
            uint invalidMask;

            // BR/EDR block of six segments, run for every mode that starts with BR_EDR.
            if (txMode == BTTxListModeType.BR_EDR
                || txMode == BTTxListModeType.BR_EDR_LE1M 
                || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M
                || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8)
            {
                segmentCount++;

                // The list fetch is sent here, before the first segment query, and only on this
                // path.
                StringBuilder fetchSegment = new StringBuilder(String.Format(":OBVIRO:BT:SENSe:LIST:FETCh (@{0})", _scpiDutIndex));
                SendCommand(fetchSegment);

                // Segment query form: list segment number, then the measurement name with
                // _scpiDutIndex appended, as in the single-capture queries.
                string resultsStrDH1Pow = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":POWer" + _scpiDutIndex + "?", 5000);
                resultsArr = resultsStrDH1Pow.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.AveragePower_DH1 = value;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 1 - DH1 Average power");
                }

	            string resultsStrDH1Offset = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" +_scpiDutIndex + ":EFRequency?", 5000);
                resultsArr = resultsStrDH1Offset.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    // Frequency error is divided by 1000, so a reply of 12000 becomes 12.
                    retVal.FreqOffset_GFSK = value / 1000;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 1 - DH1 Frequency Accuracy");
                }

	            segmentCount++;

                string resultsStrDH5Pow = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":POWer" + _scpiDutIndex + "?", 5000);
                resultsArr = resultsStrDH5Pow.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.AveragePower_DH5 = value;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 2 - DH5 Average power");
                }

                // Checked like the other replies: a nonzero error code throws and stops the whole
                // list read.
                string resultsStrDH5ACP = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":SPECtrum" + _scpiDutIndex + ":ACP?", 5000);
                resultsArr = resultsStrDH5ACP.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    double[] ACP = new double[ThreeChannelACPResultLength];
                    for (int i = 0; i < ThreeChannelACPResultLength; i++)
                    {
                        string strACPValue = resultsArr[i + 2];
                        ACP[i] = double.Parse(strACPValue, System.Globalization.NumberStyles.Any);
                    }
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }

                string resultsStrDH520dbBW = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":SPECtrum" + _scpiDutIndex + ":BANDwidth?", 5000);
                resultsArr = resultsStrDH520dbBW.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strFacVlaue = resultsArr[2];
                    double bandwidth = double.Parse(strFacVlaue, System.Globalization.NumberStyles.Any);
                    // A reply of 950000 becomes 0.95.
                    retVal.Bandwidth_20dB = bandwidth/1000000; //units are in MHz
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 1 - DH5 20dB bandwidth");
                }

                segmentCount++;

                // Segment 3 holds the DH5 11110000 capture used for delta F1, which is converted
                // to kHz.
                string resultsStrDH5DeltaF1 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation"+_scpiDutIndex + ":DELTa:FONE:AVERage?", 5000);
                resultsArr = resultsStrDH5DeltaF1.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));
                    retVal.DeltaF1_GFSK = value / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 3 - DH5 Delta F1");
                }

	            segmentCount++;

                // Segment 4, the DH5 10101010 capture, gives delta F2 average and maximum (fields
                // 2 and 3) and, in the next query, the GFSK drift values.
                string resultsStrDH5DeltaF2 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation"+_scpiDutIndex + ":DELTa:FTWO?", 5000);
                resultsArr = resultsStrDH5DeltaF2.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strDeltaF2AVG = resultsArr[2];
                    double deltaF2AVG = (double.Parse(strDeltaF2AVG, System.Globalization.NumberStyles.Any));
                    retVal.DeltaF2AVG_GFSK = deltaF2AVG / KHz_to_Hz;

                    string strDeltaF2Max = resultsArr[3];
                    double deltaF2Max = (double.Parse(strDeltaF2Max, System.Globalization.NumberStyles.Any));
                    retVal.DeltaF2Max_GFSK = deltaF2Max / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 4 - DH5 Delta F2 Max or DH5 Delta F2 AVG");
                }

                string resultsStrDH5DF1 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation"+_scpiDutIndex + ":DRIFt?", 5000);
                resultsArr = resultsStrDH5DF1.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strFreqDrift = resultsArr[2];
                    string strMaxDriftRate = resultsArr[3];
                    double freqDrift = (double.Parse(strFreqDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz);
                    double maxDrift = (double.Parse(strMaxDriftRate, System.Globalization.NumberStyles.Any) / KHz_to_Hz);

                    retVal.FreqDrift_GFSK = freqDrift;
                    retVal.MaxDriftRate_GFSK = maxDrift;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 4 - DH5 GFSK Freq Drift");
                }

                segmentCount++;

                // Segment 5 is 2-DH5: power, DEVM average and peak, then the omega and percent
                // replies.
                string resultsStr2DH5Pow = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":POWer" + _scpiDutIndex + "?", 5000);
                resultsArr = resultsStr2DH5Pow.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.AveragePower_2DH5 = value;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 5 - 2-DH5 Power");
                }

                string resultsStr3DH5DEVM = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":EDR:DEVM?", 5000);
                resultsArr = resultsStr3DH5DEVM.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValueRaw = resultsArr[2];
                    double rmsDEVM = (double.Parse(strValueRaw, System.Globalization.NumberStyles.Any));
                    retVal.DEVM_AVG_2DH5 = rmsDEVM;

                    string strPeakDEVM = resultsArr[3];
                    double peakDEVM = (double.Parse(strPeakDEVM, System.Globalization.NumberStyles.Any));
                    retVal.DEVM_Peak_2DH5 = peakDEVM;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 5 - 2-DH5 RMS DEVM or 2-DH5 PEAK DEVM");
                }

                // The omega and percent replies are also checked, so a nonzero code in either one
                // throws and ends the read.
                string resultsStr3DH5OMEGA = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":EDR:OMEGa?", 5000);
                resultsArr = resultsStr3DH5OMEGA.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string fiDEVM = resultsArr[2];
                    string foDEVM = resultsArr[3];
                    string fio_DEVM = resultsArr[4];
                    double Omega_i = Double.Parse(fiDEVM, System.Globalization.NumberStyles.Any) / 1000;
                    double Omega_o = Double.Parse(foDEVM, System.Globalization.NumberStyles.Any) / 1000;
                    double Omega_i_o = Double.Parse(fio_DEVM, System.Globalization.NumberStyles.Any) / 1000;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }

                string resultsStr3DH5DEVM99 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":EDR:PERCent?", 5000);
                resultsArr = resultsStr3DH5DEVM99.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string DEVM99Percent_ = resultsArr[2];
                    double DEVM99Percent = Double.Parse(DEVM99Percent_, System.Globalization.NumberStyles.Any);
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }

                segmentCount++;

                // Segment 6 is 3-DH5: power and DEVM average and peak.
                string resultsStrDH3Pow = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":POWer" + _scpiDutIndex + "?", 5000);
                resultsArr = resultsStrDH3Pow.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.AveragePower_3DH5 = value;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 6 - 2-DH5 Power");
                }

                string resultsStr3DH3DEVM = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":EDR:DEVM?", 5000);
                resultsArr = resultsStr3DH3DEVM.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string stringVlaue = resultsArr[2];
                    string strValueEdr = resultsArr[3];
                    double AvgEdrStrValue = (double.Parse(stringVlaue, System.Globalization.NumberStyles.Any));
                    double PeakEdrStrValue = (double.Parse(strValueEdr, System.Globalization.NumberStyles.Any));

                    retVal.DEVM_AVG_3DH5 = AvgEdrStrValue;
                    retVal.DEVM_Peak_3DH5 = PeakEdrStrValue;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 6 - 2-DH5 RMS DEVM or 2-DH5 PEAK DEVM");
                }
            }

            // LE 1M block of three segments: PRBS9 power, 11110000 delta F1, then 10101010 delta
            // F2 with drift and frequency error. The segment numbers in the exception messages
            // follow the full 13-segment order.
            if (txMode == BTTxListModeType.BR_EDR_LE1M
                || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M
                || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8
                || txMode == BTTxListModeType.LE1M
                || txMode == BTTxListModeType.LE1M_LE2M_LELR8)
            {
                segmentCount++;

                string resultsStrLE1MPow = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":POWer" + _scpiDutIndex + "?", 5000);
                resultsArr = resultsStrLE1MPow.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.AveragePower_LE1M = value;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 7 - LE1M Power");
                }

                segmentCount++;

                string resultsStrLE1MDeltaF1 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation"+_scpiDutIndex + ":DELTa:FONE:AVERage?", 5000);
                resultsArr = resultsStrLE1MDeltaF1.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.DeltaF1_LE1M = value / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 8 - LE1M Delta F1");
                }

                segmentCount++;

                string resultsStrLE1MDeltaF2 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation"+_scpiDutIndex + ":DELTa:FTWO?", 5000);
                resultsArr = resultsStrLE1MDeltaF2.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strDeltaF2AVG = resultsArr[2];
                    double deltaF2AVG = (double.Parse(strDeltaF2AVG, System.Globalization.NumberStyles.Any));
                    retVal.DeltaF2_LE1M = deltaF2AVG / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 9 - LE1M Delta F2 Max or LE1M Delta F2 AVG");
                }

                string resultsStrLE1MDF1 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation"+_scpiDutIndex + ":DRIFt?", 5000);
                resultsArr = resultsStrLE1MDF1.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strFreqDrift = resultsArr[2];
                    string strMaxDrift = resultsArr[3];
                    double freqDrift = (double.Parse(strFreqDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz);
                    double maxDrift = (double.Parse(strMaxDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz);

                    retVal.FreqDrift_LE1M = freqDrift;
                    retVal.MaxDriftRate_LE1M = maxDrift;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 9 - LE1M Max Drift Rate");
                }

                string resultsStrLE1MOffset = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation"+_scpiDutIndex + ":EFRequency?", 5000);
                resultsArr = resultsStrLE1MOffset.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    // Divided by 1000 like the other frequency results; BTSystemPreset sets the
                    // instrument frequency unit to Hz.
                    retVal.FreqOffset_LE1M = value / 1000;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 9 - LE1M Freq Offset");
                }

            }

            // The LE 2M block mirrors LE 1M with its own three segments.
            if (txMode == BTTxListModeType.BR_EDR_LE1M_LE2M
                || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8
                || txMode == BTTxListModeType.LE1M_LE2M_LELR8
                || txMode == BTTxListModeType.LE2M)
            {
                segmentCount++;

                string resultsStrLE2MPow = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":POWer" + _scpiDutIndex + "?", 5000);
                resultsArr = resultsStrLE2MPow.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.AveragePower_LE2M = value;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 10 - LE2M Power");
                }

                segmentCount++;

                string resultsStrLE2MDeltaF1 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":DELTa:FONE:AVERage?", 5000);
                resultsArr = resultsStrLE2MDeltaF1.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.DeltaF1_LE2M = value / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 11 - LE2M Delta F1");
                }

                segmentCount++;

                string resultsStrLE2MDeltaF2 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":DELTa:FTWO?", 5000);
                resultsArr = resultsStrLE2MDeltaF2.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strDeltaF2AVG = resultsArr[2];
                    double deltaF2AVG = (double.Parse(strDeltaF2AVG, System.Globalization.NumberStyles.Any));
                    retVal.DeltaF2_LE2M = deltaF2AVG / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 12 - LE2M Delta F2 Max or LE2M Delta F2 AVG");
                }

                string resultsStrLE2MDF1 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":DRIFt?", 5000);
                resultsArr = resultsStrLE2MDF1.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strFreqDrift = resultsArr[2];
                    string strMaxDrift = resultsArr[3];
                    double freqDrift = (double.Parse(strFreqDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz);
                    double maxDrift = (double.Parse(strMaxDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz);

                    retVal.FreqDrift_LE2M = freqDrift;
                    retVal.MaxDriftRate_LE2M = maxDrift;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 12 - LE2M Max Drift Rate");
                }

                string resultsStrLE2MOffset = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":EFRequency?", 5000);
                resultsArr = resultsStrLE2MOffset.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.FreqOffset_LE2M = value / 1000;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 12 - LE2M Freq Offset");
                }
            }

            // LE coded S8 uses a single 11111111 segment for power, delta F1, drift and frequency
            // error, so segmentCount advances once.
            if (txMode == BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8
                || txMode == BTTxListModeType.LE1M_LE2M_LELR8
                || txMode == BTTxListModeType.LELR8)
            {
                segmentCount++;

                string resultsStrLR9Pow = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":POWer" + _scpiDutIndex + "?", 5000);
                resultsArr = resultsStrLR9Pow.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.AveragePower_LELR8 = value;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 13 - LELR (S=8) Power");
                }

                string resultsStrLR9DeltaF1 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":DELTa:FONE:AVERage?", 5000);
                resultsArr = resultsStrLR9DeltaF1.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.DeltaF1_LELR8 = value / KHz_to_Hz;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 13 - LE Coded (S=8) Delta F1");
                }

                string resultsStrLR9DF1 = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":DRIFt?", 5000);
                resultsArr = resultsStrLR9DF1.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strFreqDrift = resultsArr[2];
                    string strMaxDrift = resultsArr[3];
                    double freqDrift = (double.Parse(strFreqDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz);
                    double maxDrift = (double.Parse(strMaxDrift, System.Globalization.NumberStyles.Any) / KHz_to_Hz);

                    retVal.FreqDrift_LELR8 = freqDrift;
                    retVal.MaxDriftRate_LELR8 = maxDrift;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 13 - LE Coded (S=8) Max Drift Rate");
                }

                string resultsStrLR9Offset = SendReceiveQuery(":OBVIRO:BT:CALCulate:LIST:SEGMent" + segmentCount + ":MODulation" + _scpiDutIndex + ":EFRequency?", 5000);
                resultsArr = resultsStrLR9Offset.Split(',');

                errorCode = int.Parse(resultsArr[0]);
                invalidMask = uint.Parse(resultsArr[1]);
                MaskTotalCount(invalidMask);

                if (errorCode == 0)
                {
                    string strValue = resultsArr[2];
                    double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));

                    retVal.FreqOffset_LELR8 = value / 1000;
                }
                else
                {
                    throw new WCNCustomException("Failed to parse result for Segment 13 - LE Coded (S=8) Freq Offset");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Tells the instrument how many segments to expect, then configures each one. Counts per
        /// mode are: BR_EDR 6, LE1M or LE2M 3, LELR8 1, LE1M_LE2M_LELR8 7, BR_EDR_LE1M 9,
        /// BR_EDR_LE1M_LE2M 12 and BR_EDR_LE1M_LE2M_LELR8 13. Each count equals the number of
        /// parameter commands the blocks below add for that mode. A mode outside the switch leaves
        /// the count at 0.
        /// </summary>
        private void SetupBTListMode_Segments(BTTxListModeType txMode)
        {
            int segmentCount = 0;

            switch (txMode)
            {
                case BTTxListModeType.BR_EDR_LE1M:
                    segmentCount = 9;
                    break;
                case BTTxListModeType.BR_EDR:
                    segmentCount = 6;
                    break;
                case BTTxListModeType.LE1M:
                case BTTxListModeType.LE2M:
                    segmentCount = 3;
                    break;
                case BTTxListModeType.LELR8:
                    segmentCount = 1;
                    break;
                case BTTxListModeType.LE1M_LE2M_LELR8:
	                segmentCount=7;
	                break;
                case BTTxListModeType.BR_EDR_LE1M_LE2M:
                    segmentCount = 12;
                    break;
                case BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8:
                    segmentCount = 13;
                    break;
            }

            // Example with DUT index text 1, mask 1 and BR_EDR: the segments command gets the
            // arguments 1,6.
            StringBuilder setupCmdsList = new StringBuilder(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMents:PMASk{0} {1},{2}",
                                                            _scpiDutIndex, command_vsa_port_mask, segmentCount));

            SendCommand(setupCmdsList);
            CheckForError(setupCmdsList.ToString());

            StringBuilder setupCmds = new StringBuilder();
            StringBuilder setupPowerCmds = new StringBuilder();
            StringBuilder setupSpectrumCmds = new StringBuilder();
            StringBuilder setupParameterCmds = new StringBuilder();

            // Every segment enables modulation, power and spectrum with count 1. Each builder
            // collects one concatenated command line, sent with a single SendCommand.
            for (int i = 1; i <= segmentCount; i++)
            {
                int packetLength = 1;
                setupCmds.Append(String.Format(":OBVIRO:BT:SENSe:CONFigure:LIST:SEGMENT{0}:MODulation:PMASk{1} {2},{3}", i, _scpiDutIndex, command_vsa_port_mask, packetLength));
                setupCmds.Append(_scpiConcatenationToken);

                setupPowerCmds.Append(String.Format(":OBVIRO:BT:SENSe:CONFigure:LIST:SEGMENT{0}:POWer:PMASk{1} {2},{3}", i, _scpiDutIndex, command_vsa_port_mask, packetLength));
                setupPowerCmds.Append(_scpiConcatenationToken);

                setupSpectrumCmds.Append(String.Format(":OBVIRO:BT:SENSe:CONFigure:LIST:SEGMENT{0}:SPECtrum:PMASk{1} {2},{3}", i, _scpiDutIndex, command_vsa_port_mask, packetLength));
                setupSpectrumCmds.Append(_scpiConcatenationToken);
            }

            // i advances only inside the blocks, by i++, once per segment. For any listed mode the
            // blocks add exactly segmentCount segments, so the body runs once and leaves i at
            // segmentCount + 1. The block order fixes the segment numbering that
            // MeasureBTTXListMode relies on.
            for (int i = 1; i <= segmentCount;)
            {
                if (txMode == BTTxListModeType.BR_EDR
                    || txMode == BTTxListModeType.BR_EDR_LE1M
                    || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M
                    || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8)
                {
                    // Each enum member prints as its name inside single quotes, with the
                    // concatenation token after each command.
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_DH1_PRBS9_27, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_DH5_PRBS9_339, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_DH5_11110000_339, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_DH5_10101010_339, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_2DH5_PRBS9_679, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_3DH5_PRBS9_1021, _scpiConcatenationToken));
                }

                if (txMode == BTTxListModeType.BR_EDR_LE1M
                    || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M
                    || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8
                    || txMode == BTTxListModeType.LE1M
                    || txMode == BTTxListModeType.LE1M_LE2M_LELR8)
                {
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_LE_PRBS9_37, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_LE_11110000_37, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_LE_10101010_37, _scpiConcatenationToken));
                }

                if (txMode == BTTxListModeType.BR_EDR_LE1M_LE2M
                    || txMode == BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8
                    || txMode == BTTxListModeType.LE1M_LE2M_LELR8
                    || txMode == BTTxListModeType.LE2M)
                {
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_LE2M_PRBS9_37, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_LE2M_11110000_37, _scpiConcatenationToken));
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_LE2M_10101010_37, _scpiConcatenationToken));
                }

                if (txMode == BTTxListModeType.BR_EDR_LE1M_LE2M_LELR8
                    || txMode == BTTxListModeType.LE1M_LE2M_LELR8
                    || txMode == BTTxListModeType.LELR8)
                {
                    setupParameterCmds.Append(String.Format(":OBVIRO:BT:SENSe:LIST:SEGMENT{0}:PARameters:PMASk{1} {2},'{3}'{4}", i++, _scpiDutIndex, command_vsa_port_mask, Waveform_parameter.BT_LELR8_11111111_37, _scpiConcatenationToken));
                }
            }//for loop

            // Each group is sent and checked separately, so an instrument error names the group
            // that caused it.
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());

            SendCommand(setupPowerCmds);
            CheckForError(setupPowerCmds.ToString());

            SendCommand(setupSpectrumCmds);
            CheckForError(setupSpectrumCmds.ToString());

            SendCommand(setupParameterCmds);
            CheckForError(setupParameterCmds.ToString());

            // The list capture is started last, after all segment settings have been accepted.
            int[] dutIndex = new int[1] { command_dut_index };
            VsaListmodeInitiateDutIndexList(dutIndex);
        }

        /// <summary>
        /// Prepares a list-mode capture in this order: reset analysis, set list capture time 50,
        /// set the analysis address from config, set the averaging count, then configure segments
        /// and initiate. It always returns true; failures surface as exceptions.
        /// </summary>
        public bool SetupBTListMode(int NumberOfAverages, BTTxListModeType txMode)
        {
            ResetBTAnalysisInstrument();
            SetBTCaptureTime(capture_time_listmode);

            string BTaddress = GetWaveformBluetoothAddressSCPI();
            SetBTAnlaysisAddress(BTaddress);

            SetupBTAverages(NumberOfAverages);
            SetupBTListMode_Segments(txMode);

            return true;
        }
        #endregion

        /// <summary>
        /// Parses the configured address, six comma-separated hex bytes, into a byte array in
        /// reverse order: 00,11,22,33,44,55 gives element 0 = 0x55 and element 5 = 0x00. A missing
        /// option, a wrong count or non-hex text throws.
        /// </summary>
        public byte[] GetWaveformBluetoothAddress()
        {
            string configStr = GetConfigOptionString("WaveformBluetoothAddress");

            if (configStr == null)
            {
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");
            }
            string btStr = configStr;
            string[] btStrArr = btStr.Split(',');
            if (btStrArr.Length != 6)
            {
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }
            byte[] btAddr = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                // 5 - i stores the last text byte first.
                btAddr[5 - i] = byte.Parse(btStrArr[i], System.Globalization.NumberStyles.HexNumber);
            }
            return btAddr;
        }



        /// <summary>
        /// Same validation of the config address, but it returns the text with commas replaced by
        /// colons, for example 00:11:22:33:44:55, for SCPI commands. The bytes are not parsed as
        /// hex here.
        /// </summary>
        public string GetWaveformBluetoothAddressSCPI()
        {
            string configStr = GetConfigOptionString("WaveformBluetoothAddress");

            if (configStr == null)
            {
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");
            }
            string btStr = configStr;
            string[] btStrArr = btStr.Split(',');
            if (btStrArr.Length != 6)
            {
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }
            
            string addr840 = configStr.Replace(",",":");
            return addr840;
        }

        /// <summary>
        /// Fills the list-mode receive address: the BD address reversed as in
        /// GetWaveformBluetoothAddress, plus an LT address from the ListMode-LTADDRESS option.
        /// </summary>
        public void GetListModeWaveformBD_LTAddress(out ListModeRxBD_LTAddress BD_LTAddress)
        {
            BD_LTAddress = new ListModeRxBD_LTAddress();
            string configStr = GetConfigOptionString("WaveformBluetoothAddress");
            if (configStr == null)
            {
                throw new WCNCustomException("Failed to find Bluetooth list mode Rx address from the config file");
            }
            string btStr = configStr;
            string[] btStrArr = btStr.Split(',');
            if (btStrArr.Length != 6)
            {
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }
            byte[] btAddr = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                btAddr[5 - i] = byte.Parse(btStrArr[i], System.Globalization.NumberStyles.HexNumber);
            }
            BD_LTAddress.BDAddress = btAddr;

            string rxLTAddress = GetConfigOptionString("ListMode-LTADDRESS");
            if (rxLTAddress == null)
            {
                BD_LTAddress.LTAddress = 0;  // If LTAddress is not defined, default to zero
            }
            else
            {
                byte tryParseValue;
                // byte.TryParse with default style takes decimal text from 0 to 255, so 7 parses
                // while 0x07 or 300 throw.
                if (!byte.TryParse(rxLTAddress, out tryParseValue))
                {
                    throw new WCNCustomException("LT Address not in correct format");
                }
                else
                {
                    BD_LTAddress.LTAddress = tryParseValue;
                }
            }
        }

        /// <summary>
        /// Lists each optional config entry, with its current value as the default value, in the
        /// enumeration order of OptionalConfigureInfoList.
        /// </summary>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            List<IOptionalConfigInfo_ItemInfo> retItems = new List<IOptionalConfigInfo_ItemInfo>();

            RALNOZA.TILib.GenericInterface.IOptionalConfigInfo_ItemInfo info;

            foreach (var kvp in OptionalConfigureInfoList)
            {
                info = new RALNOZA.TILib.GenericInterface.IOptionalConfigInfo_ItemInfo();
                info.name = kvp.Key;
                info.defaultValue = kvp.Value;

                retItems.Add(info);
            }


            return retItems;
        }

        // Like the other drivers of the family (WCNTester_CommonSCPIWPAN15p4), the settings are
        // listed only.
        public Type GetUnderlyingType()
        {
            throw new NotSupportedException();
        }

        public bool IsEntryValid(string key, string value)
        {
            throw new NotSupportedException();
        }

        public void SetItemInfo(string key, string value)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Builds terminal routing entries from the optional config list and appends them, sorted,
        /// to the given list. Keys are normalised by dropping whitespace and - _ , ; : and
        /// upper-casing, then matched against the reference level, trigger level and DUT port
        /// patterns; any other key is ignored. Throws when the config list is empty.
        /// </summary>
        protected void GetTerminalsXml(ref List<InfoItem> dutTerminalInfo)
        {
            if (OptionalConfigureInfoList.Count == 0)
            {
                throw new WCNCustomException("Failed GetTerminalsXml(): the OptionalConfigInfoList is empty");
            }

            int mode;
            int dutIndex;
            int portIndex;
            int portTerminal;
            double refLevel;
            double trigLevel;
            string portTerminalText;
            string[] terminalsText = new string[0];
            string tech = "BT";
            string techLabel = tech;
            Regex whiteSpaceRemover = new Regex(@"\s+");
            Regex spaceDashUnderscoreDelimiter = new Regex(@"[\s\-_,;:]+");
            // Example: VSA_Reference_Level_Head normalises to VSAREFERENCELEVELHEAD and matches,
            // and VSA-Trig-Level-Max becomes VSATRIGLEVELMAX and matches the trigger pattern.
            Regex refLevelParser = new Regex(@"VSAREF(ERENCE)?LEV(EL)?HEAD");
            Regex trigLevelParser = new Regex(@"VSATRIG(GER)?LEV(EL)?MAX");
            Regex systemTerminalParser = new Regex(@"(DUT|UUT)(?<dutIndex>[\d]+)[RTX]*PORT(?<portIndex>[\d]+)[VSAGRFTXB]*(ERM|CONN)");
            // Port keys look like DUT1_TX_PORT2_VSA_TERM, normalised to DUT1TXPORT2VSATERM. DUT
            // may also be UUT, and the key may end in CONN.
            Regex portNameParser = new Regex(@"(DUT|UUT)[\d]*[RTX]*PORT[\d]*[VSAGRFTXB]*(ERM|CONN)");
            Regex portDutIndexParser = new Regex(@"(DUT|UUT)(?<index>[\d]+)");
            Regex portIndexParser = new Regex(@"PORT(?<index>[\d]+)");
            // These static counts cap the physical ports that SetPortMaskRoutingIndex and
            // ConfigPortsGPRFVSA route, so with 1 the resulting masks are 1.
            InfoItem.MimoTxCount = 1;
            InfoItem.MimoRxCount = 1;
            List<string> openTechs = new List<string>(new string[] { tech });
            string tm_bands = "";
            string tm_desc = "";
            string calDbTxPathID = "0";
            string calDbRxPathID = "0";

            foreach (var kvp in OptionalConfigureInfoList)
            {
                portTerminalText = spaceDashUnderscoreDelimiter.Replace(kvp.Key, "").ToUpper();
                if (!string.IsNullOrEmpty(refLevelParser.Match(portTerminalText).ToString()))
                {
                    // A value that fails to parse leaves the previous level in place.
                    if (kvp.Value != null && double.TryParse(kvp.Value.Trim(), _numberStyleFloat, _formatProvider, out refLevel))
                    {
                        expectedPowerLevel = refLevel;
                    }
                }
                else if (!string.IsNullOrEmpty(trigLevelParser.Match(portTerminalText).ToString()))
                {
                    if (kvp.Value != null && double.TryParse(kvp.Value.Trim(), _numberStyleFloat, _formatProvider, out trigLevel))
                    {
                        triggerLevel = trigLevel;
                    }
                }
                else if (!string.IsNullOrEmpty(portNameParser.Match(portTerminalText).ToString()))
                {
                    // Any G or RX in the normalised key marks a generator entry with mode -1. All
                    // other port keys become analyzer entries with mode 1.
                    mode = portTerminalText.Contains("G") || portTerminalText.Contains("RX") ? -1 : 1;
                    // Missing DUT digits give DUT index 0, and missing port digits give port 1.
                    if (!int.TryParse(portDutIndexParser.Match(portTerminalText).Groups["index"].Value, _numberStyleInt, _formatProvider, out dutIndex)) dutIndex = 0;
                    if (!int.TryParse(portIndexParser.Match(portTerminalText).Groups["index"].Value, _numberStyleInt, _formatProvider, out portIndex)) portIndex = 1;

                    // A numeric value is taken directly as the terminal index; any other value is
                    // treated as a terminal label.
                    if (!int.TryParse(kvp.Value.Trim(), _numberStyleInt, _formatProvider, out portTerminal))
                    {
                        if (terminalsText.Length == 0)
                        {
                            // Labels are fetched once, on the first non-numeric value, and
                            // normalised the same way as the value.
                            GetTerminalsRfLabels(out terminalsText);
                            for (int i = 0, length = terminalsText.Length; i < length; i++)
                            {
                                terminalsText[i] = whiteSpaceRemover.Replace(terminalsText[i], "").ToUpper();
                            }
                        }

                        // Position plus one gives a 1-based terminal index. A label RF 2 found at
                        // position 1 gives 2, and an unknown label gives 0.
                        portTerminal = 1 + Array.IndexOf<string>(terminalsText, whiteSpaceRemover.Replace(kvp.Value, "").ToUpper());
                        portTerminalText = kvp.Value.Trim();
                    }
                    else
                    {
                        portTerminalText = "";
                    }

                    // SortWeight example: DUT 1, port 2, terminal 3 gives 102003 for mode 1 and
                    // -102003 for mode -1. PortIndex is clamped to 1..32, the number of terminal
                    // slots the routing code fills.
                    dutTerminalInfo.Add( new InfoItem()
                    {
                        Mode = mode,
                        DutIndex = dutIndex,
                        PortIndex = Math.Min(Math.Max(portIndex, 1), 32),
                        TerminalIndex = portTerminal,
                        TerminalLabel = portTerminalText,
                        SortWeight = (dutIndex * 100000 + portIndex * 1000 + portTerminal) * mode,
                        PortNames = techLabel,
                        Technology = openTechs[0],
                        Bands = tm_bands,
                        ManagerDescription = tm_desc,
                        CalDbTxPathId = calDbTxPathID,
                        CalDbRxPathId = calDbRxPathID
                    });
                }
            }

            // Sorted with InfoItem's own ordering. SetPortMaskRoutingIndex groups consecutive
            // entries, so entries with the same technology, mode and DUT must end up adjacent.
            dutTerminalInfo.Sort();
        }

        /// <summary>
        /// Returns the config value for the key. It throws a message naming the config entry to add
        /// when the value is missing or empty.
        /// </summary>
        private string GetWavefileName(string rateName)
        {
            string configStr = GetConfigOptionString(rateName);
            if (string.IsNullOrEmpty(configStr))
            {
                throw new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"" + rateName + "\" Value =\"wave file name\" />" );
            }
            return configStr;
        }

        /// <summary>
        /// Stores a named frequency/path-loss table on the instrument in one concatenated command:
        /// a store naming the table, then an add with frequency and loss pairs. For name T,
        /// frequency 2402000000 and loss 3.5, the store for 'T' is followed by an add of
        /// 'T',2402000000,3.5. Numbers are appended with the current culture's formatting.
        /// </summary>
        public void CreatePathLossCorrectionTable(string correctionTableName, double[] frequencyHz, double[] pathLossDb)
        {
            // The field keeps the name as passed, before trimming, and DisconnectToTester later
            // deletes by that value.
            this.correctionTableName = correctionTableName;

            if (!string.IsNullOrEmpty(correctionTableName))
            {
                correctionTableName = correctionTableName.Trim();
            }
            if (string.IsNullOrEmpty(correctionTableName))
            {
                throw new WCNCustomException("Failed CreatePathLossCorrectionTable(): Correction Table name is null or empty");
            }
            // Both arrays are required and must pair up one to one.
            if (frequencyHz == null || pathLossDb == null || !(frequencyHz.Length == pathLossDb.Length))
            {
                throw new WCNCustomException("Failed CreatePathLossCorrectionTable(): Frequency array size does not equal the Path Loss array size");
            }

            try
            {
                int rows = frequencyHz.Length;

                StringBuilder commands = new StringBuilder(0);

                commands.Append(":OBVIRO:BT:MMEM:STORe:CORRection");
                commands.Append(" '");
                commands.Append(correctionTableName);
                commands.Append("'");

                commands.Append(_scpiConcatenationToken);
                commands.Append(":OBVIRO:BT:MMEM:ADD:CORRection");
                commands.Append(" '");
                commands.Append(correctionTableName);
                commands.Append("'");

                // Append Frequency, PathLoss
                //
                for (int rowIndex = 0; rowIndex < rows; rowIndex++)
                {
                    commands.Append(",");
                    commands.Append(frequencyHz[rowIndex]);
                    commands.Append(",");
                    commands.Append(pathLossDb[rowIndex]);
                }

                SendCommand(commands);
                CheckForError(commands.ToString());
            }
            catch (Exception ex)
            {
                // Every failure, including instrument errors from CheckForError, is rethrown as
                // WCNCustomException with the inner exception text.
                throw new WCNCustomException("Failed CreatePathLossCorrectionTable(): " + ex);
            }
        }

        /// <summary>
        /// Sends the delete without reading the error queue.
        /// </summary>
        protected void DeletePathLossCorrectionTable(string correctionTableName)
        {
            StringBuilder deleteCorrectionTable = new StringBuilder(
                        ":OBVIRO:BT:MMEMory:DELete:CORRection '" + correctionTableName + "'");

            SendCommand(deleteCorrectionTable);
        }

        /// <summary>
        /// Applies one table to the generator (source) side, which is the path into the DUT
        /// receiver. It accepts exactly one table name and one port index. An entry with an empty
        /// name or port 0 adds no arguments. A port is sent as its absolute value, at least 1, so
        /// -3 sends 3.
        /// </summary>
        public void SetDutRxPathLossCorrectionTable(string[] correctionTableName, string dutIndex, int[] rfPortIndex)
        {
            try
            {
                if (correctionTableName == null || dutIndex == null || !(correctionTableName.Length == 1))
                {
                    throw new WCNCustomException("Failed SetDutRxPathLossCorrectionTable(): Correction Table array size does not equal the DUT Index array size");
                }
                if (rfPortIndex == null || !(correctionTableName.Length == rfPortIndex.Length))
                {
                    throw new WCNCustomException("Failed SetDutRxPathLossCorrectionTable(): Correction Table array size does not equal the RF Port Index array size");
                }

                System.Text.StringBuilder commands = new System.Text.StringBuilder(0);
                commands.Append(":OBVIRO:BT:SOURce:CORRection:LOSS ");

                string corName;
                int size = correctionTableName.Length;
                string delimiter = "";

                for (int i = 0; i < size; i++)
                {
                    corName = correctionTableName[i].Trim();
                    if (!string.IsNullOrEmpty(corName) && rfPortIndex[i] != 0)
                    {
                        // Append <Cor._Table_Name> comma <DUT Index> comma <Physical RF Port Index>
                        //
                        commands.Append(delimiter);
                        commands.Append("'");
                        commands.Append(corName);
                        commands.Append("',");
                        commands.Append(dutIndex);
                        commands.Append(",");
                        commands.Append(Math.Max(Math.Abs(rfPortIndex[i]), 1));
                        delimiter = ",";
                    }
                }

                SendCommand(commands);
                CheckForError(commands.ToString());
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed SetDutRxPathLossCorrectionTable(): " + ex);
            }
        }

        /// <summary>
        /// Same rules as the receive version, applied to the analyzer (sense) side, which is the
        /// DUT transmit path.
        /// </summary>
        public void SetDutTxPathLossCorrectionTable(string[] correctionTableName, string dutIndex, int[] rfPortIndex)
        {
            try
            {
                if (correctionTableName == null || dutIndex == null || !(correctionTableName.Length == 1))
                {
                    throw new WCNCustomException("Failed SetDutTxPathLossCorrectionTable(): Correction Table array size does not equal the DUT Index array size");
                }
                if (rfPortIndex == null || !(correctionTableName.Length == rfPortIndex.Length))
                {
                    throw new WCNCustomException("Failed SetDutTxPathLossCorrectionTable(): Correction Table array size does not equal the RF Port Index array size");
                }

                System.Text.StringBuilder commands = new System.Text.StringBuilder(250);
                commands.Append(":OBVIRO:BT:SENSe:CORRection:LOSS ");

                string corName;
                int size = correctionTableName.Length;
                string delimiter = "";

                for (int i = 0; i < size; i++)
                {
                    corName = correctionTableName[i].Trim();
                    if (!string.IsNullOrEmpty(corName) && rfPortIndex[i] != 0)
                    {
                        // Append <Cor._Table_Name> comma <DUT Index> comma <Physical RF Port Index>
                        //
                        commands.Append(delimiter);
                        commands.Append("'");
                        commands.Append(corName);
                        commands.Append("',");
                        commands.Append(dutIndex);
                        commands.Append(",");
                        commands.Append(Math.Max(Math.Abs(rfPortIndex[i]), 1));
                        delimiter = ",";
                    }
                }

                SendCommand(commands);
                CheckForError(commands.ToString());
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed SetDutTxPathLossCorrectionTable(): " + ex);
            }
        }

        /// <summary>
        /// Clears the error queue, routes from the configured source, optionally presets the
        /// instrument, and then stores the resulting masks in the fields that every later sense and
        /// source command uses.
        /// </summary>
        public void RouteTerminalsXml(out uint dutPortMaskForVsa, out uint dutPortMaskForVsg,
                                    bool systemPreset = false, long timeoutMsec = 6000)
        {
            ClearErrorQueue();
            SetPortMaskRoutingIndex(out dutPortMaskForVsa, out dutPortMaskForVsg, timeoutMsec);
            if (systemPreset)
            {
                BTSystemPreset();    // sets vsa/vsg mask
            }

            command_vsa_port_mask = dutPortMaskForVsa;
            command_vsg_port_mask = dutPortMaskForVsg;
        }

        /// <summary>
        /// Routes analyzer ports. A zero mask, or fewer terminal indexes than set mask bits, throws
        /// before anything is sent. Example: mask 3 with terminals {4, 6} sends the arguments
        /// 3,4,6.
        /// </summary>
        public void SetVsaRoutingIndex(uint dutPortMask, int[] terminalsCatalogIndexes, long timeoutMsec = 6000)
        {
            if (dutPortMask == 0)
            {
                throw new WCNCustomException("Failed SetVsaRoutingIndex(): No specified ports, port mask = zero (0)");
            }

            int NumOfTerminalsCatalogIndexes = terminalsCatalogIndexes == null ? 0 : terminalsCatalogIndexes.Length;
            if (NumOfTerminalsCatalogIndexes < MaskTotalCount(dutPortMask))
            {
                throw new WCNCustomException("Failed SetVsaRoutingIndex(): terminal count: " + NumOfTerminalsCatalogIndexes + " less than port count: " + MaskTotalCount(dutPortMask));
            }

            try
            {
                StringBuilder commands = new StringBuilder(":OBVIRO:BT:SENSe:ROUTe:PMASk" + _scpiDutIndex + " ");
                AppendActiveMaskParameters(commands, dutPortMask, terminalsCatalogIndexes);
                SendCommand(commands);
                CheckForError(commands.ToString());
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed SetVsaRoutingIndex(): " + ex);
            }
        }

        /// <summary>
        /// Generator counterpart with the same checks, written to the source route command.
        /// </summary>
        public void SetVsgRoutingIndex(uint dutPortMask, int[] terminalsCatalogIndexes, long timeoutMsec = 6000)
        {
            if (dutPortMask == 0)
            {
                throw new WCNCustomException("Failed SetVsgRoutingIndex(): No specified ports, port mask = zero (0)");
            }

            int NumOfTerminalsCatalogIndexes = terminalsCatalogIndexes == null ? 0 : terminalsCatalogIndexes.Length;
            if (NumOfTerminalsCatalogIndexes < MaskTotalCount(dutPortMask))
            {
                throw new WCNCustomException("Failed SetVsgRoutingIndex(): terminal count: " + NumOfTerminalsCatalogIndexes + " less than port count: " + MaskTotalCount(dutPortMask));
            }

            try
            {
                StringBuilder commands = new StringBuilder(":OBVIRO:BT:SOURce:ROUTe:PMASk" + _scpiDutIndex + " ");
                AppendActiveMaskParameters(commands, dutPortMask, terminalsCatalogIndexes);
                SendCommand(commands);
                CheckForError(commands.ToString());
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed SetVsgRoutingIndex(): " + ex);
            }
        }

        /// <summary>
        /// Appends the mask, then one value per set bit from bit 0 upward. A single value is
        /// repeated: mask 5 and {7} give 5,7,7. With several values, the index follows the bit
        /// position, clear bits included: mask 5 and {10, 20, 30} give 5,10,30. portMask is a value
        /// parameter, so the shifting does not affect the caller.
        /// </summary>
        protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, int[] values)
        {
            commands.Append(portMask);

            if (values.Length == 1)
            {
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(",");
                        commands.Append(values[0]);
                    }
                } while ((portMask >>= 1) != 0);
            }
            else
            {
                try
                {
                    int terminalsIndex = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(",");
                            commands.Append(values[terminalsIndex++]);
                        }
                        else
                        {
                            terminalsIndex++;
                        }
                    } while ((portMask >>= 1) != 0);
                }
                catch (Exception ex)
                {
                    // Reached when a set bit lies beyond the end of the values array, for example
                    // mask 4 with two values.
                    throw new WCNCustomException("Failed AppendActiveMaskParameters(): " + portMask + ", value(s)= " + values + ", " + ex);
                }
            }
        }

        /// <summary>
        /// Sets the averaging count for the stored analyzer ports, followed by the usual error
        /// check.
        /// </summary>
        private void SetupBTAverages(int NumberOfAverages)
        {
            StringBuilder setupCmds = new StringBuilder("OBVIRO:BT:SENSe:AVERage:COUNt:PMASk" +
                                                       _scpiDutIndex + " " + command_vsa_port_mask + "," + NumberOfAverages);
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());
        }

        /// <summary>
        /// Configures analyzer frequency, reference level, trigger level, timeout and offset, then
        /// creates the ExternalAttenuation table and applies it to the transmit path. Each command
        /// is checked before the next is sent.
        /// </summary>
        public void SetBTVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            ClearErrorQueue();

            // MHz to Hz: 2402 becomes 2402000000.
            StringBuilder setupCmds = new StringBuilder(":OBVIRO:BT:SENSe:FREQuency:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + rfFreqMHz * MHz_to_Hz);
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());

            StringBuilder setupCmds2 = new StringBuilder(":OBVIRO:BT:SENSe:POWer:REFerence:LEVel:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + expectedPowerLevel);
            // 12.0 acts as the use-default value. Passing it sends the expectedPowerLevel field,
            // which GetTerminalsXml may have set from config; any other value is sent as given.
            if (expectedPowerLeveldB != 12.0)
            {
                setupCmds2 = new StringBuilder(":OBVIRO:BT:SENSe:POWer:REFerence:LEVel:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + expectedPowerLeveldB);                
            }
            SendCommand(setupCmds2);
            CheckForError(setupCmds2.ToString());

            StringBuilder setupCmds3 = new StringBuilder(":OBVIRO:BT:SENSe:TRIGger:LEVel:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + triggerLevel);
            // -25 plays the same role for the trigger level and the triggerLevel field.
            if (triggerLevelDb != -25)
            {
                setupCmds3 = new StringBuilder(":OBVIRO:BT:SENSe:TRIGger:LEVel:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + triggerLevelDb);
            }
            SendCommand(setupCmds3);
            CheckForError(setupCmds3.ToString());

            StringBuilder setupCmds4 = new StringBuilder(":OBVIRO:BT:SENSe:TRIGger:TIMEout:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + triggerTimeout);
            SendCommand(setupCmds4);
            CheckForError(setupCmds4.ToString());

            // The pre-time is sent negated and multiplied by 1000, so 1 becomes -1000.
            StringBuilder setupCmds5 = new StringBuilder(":OBVIRO:BT:SENSe:TRIGger:OFFSet:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + ((-1.0 * triggerPreTime) * 1000.0));
            SendCommand(setupCmds5);
            CheckForError(setupCmds5.ToString());

            string correctionTableName = "ExternalAttenuation";
            double[] frequencyHz = new double[] { rfFreqMHz * MHz_to_Hz };
            double[] pathLossDb = new double[] { externalAttenuation };
            // One-point table at the analyzer frequency carrying externalAttenuation, assigned
            // below to port 1 of the current DUT on the sense side. This call also sets the
            // correctionTableName field.
            CreatePathLossCorrectionTable(correctionTableName, frequencyHz, pathLossDb);

            string[] corName = new string[] { correctionTableName };
            int[] portIndex = new int[] { 1 };
            SetDutTxPathLossCorrectionTable(corName, _scpiDutIndex, portIndex);
        }

        /// <summary>
        /// Sets the dwell time on the stored analyzer ports; the value is sent as given.
        /// </summary>
        public void SetBTCaptureTime(double captureTime)
        {
            StringBuilder setupCmds = new StringBuilder(":OBVIRO:BT:SENSe:DWELl:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + captureTime);
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());
        }

        /// <summary>
        /// Expects the colon form produced by GetWaveformBluetoothAddressSCPI and wraps it in
        /// single quotes.
        /// </summary>
        public void SetBTAnlaysisAddress(string analysisAddress)
        {
            StringBuilder setupCmds = new StringBuilder(":OBVIRO:BT:SENSe:BDADdress:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + ",'"+analysisAddress+_scpiSingleQuote);
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());
        }
        /// <summary>
        /// Full single-measurement cycle: clear errors, reset analysis, set capture time 45 and the
        /// analysis address, enable modulation and power with count 1, send spectrum and optional
        /// ACP with 0, then initiate and fetch, blocking until the instrument reports completion.
        /// Result queries issued afterwards read this capture.
        /// </summary>
        private void SetupPowerAndModulation()
        {
            ClearErrorQueue();
            ResetBTAnalysisInstrument();
            SetBTCaptureTime(capture_time);

            string BTaddress = GetWaveformBluetoothAddressSCPI();
            SetBTAnlaysisAddress(BTaddress);

            int packetLength = 1;
            StringBuilder setupCmds = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:MODulation:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + packetLength);
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());

            StringBuilder setupCmds2 = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:POWer:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + packetLength);
            SendCommand(setupCmds2);
            CheckForError(setupCmds2.ToString());

            int PowIsZero = 0;
            // Spectrum gets 0 here, unlike modulation and power;
            // SetupPowerAndModulationAndSpectrum sends 1.
            StringBuilder setupCmds3 = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:SPECtrum:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + PowIsZero);
            SendCommand(setupCmds3);
            CheckForError(setupCmds3.ToString());
 
            // This allows the command to fail if the SCPI implementation is missing this command
            try
            {
                PowIsZero = 0;
                StringBuilder setupCmds4 = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:ACP:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + PowIsZero);
                SendCommand(setupCmds4);
                CheckForError(setupCmds4.ToString());
            }
            catch (Exception) { };

            // Must stay last, so the capture starts with every setting above already applied.
            int[] dutIndex = new int[1] { command_dut_index };
            VsaInitiateDutIndexList(dutIndex);
        }

        /// <summary>
        /// Variant that also enables spectrum with count 1. With acpAllChannels, ACP is sent with 1
        /// and a failure is fatal, as used by the all-channel ACP reads. Otherwise ACP is sent with
        /// 0 and failures are ignored. A negative captureTime selects the default 45, and the EDR
        /// phase encoding measurement passes 150.
        /// </summary>
        private void SetupPowerAndModulationAndSpectrum(bool acpAllChannels = false, double captureTime = -1)
        {
            ClearErrorQueue();
            ResetBTAnalysisInstrument();
            if (captureTime < 0)
            {
                SetBTCaptureTime(this.capture_time);
            }
            else
            {
                SetBTCaptureTime(captureTime);
            }

            string BTaddress = GetWaveformBluetoothAddressSCPI();
            SetBTAnlaysisAddress(BTaddress);

            int packetLength = 1;
            StringBuilder setupCmds = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:MODulation:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + packetLength);
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());

            StringBuilder setupCmds2 = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:POWer:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + packetLength);
            SendCommand(setupCmds2);
            CheckForError(setupCmds2.ToString());

            StringBuilder setupCmds3 = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:SPECtrum:PMASk" + _scpiDutIndex + " "+command_vsa_port_mask + "," + packetLength);
            SendCommand(setupCmds3);
            CheckForError(setupCmds3.ToString());

            if (acpAllChannels)
            {
                StringBuilder setupCmds4 = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:ACP:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + packetLength);
                SendCommand(setupCmds4);
                CheckForError(setupCmds4.ToString());
            }
            else
            {
                // This allows the command to fail if the SCPI implementation is missing this command
                try
                {
                    int PowIsZero = 0;
                    StringBuilder setupCmds4 = new StringBuilder(":OBVIRO:BT:SENSe:CONFigure:ACP:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + PowIsZero);
                    SendCommand(setupCmds4);
                    CheckForError(setupCmds4.ToString());
                }
                catch (Exception) { };
            }

            int[] dutIndex = new int[1] { command_dut_index };
            VsaInitiateDutIndexList(dutIndex);
        }

        /// <summary>
        /// Maps the packet type, by its integer value, to the Waveform_parameter member with the
        /// same number and sends that name as the analysis parameter. pattern_10101010 wins over
        /// pattern_11110000, and each replaces PRBS9 in the name. If no member has that number,
        /// GetName returns null, and a set pattern flag then makes Replace throw.
        /// </summary>
        public void VSASetSignalAnalysisParameters(BTPacketType packetType, bool pattern_11110000 = false, bool pattern_10101010 = false)
        {
            ClearErrorQueue();
            string configFile = Enum.GetName(typeof(Waveform_parameter), (int)packetType);

            if (pattern_10101010)
            {
                configFile = configFile.Replace("PRBS9", "10101010");                
            }
            else if (pattern_11110000)
            {
                configFile = configFile.Replace("PRBS9", "11110000");                
            }

            StringBuilder setupCmds = new StringBuilder(":OBVIRO:BT:SENSe:PARameters:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask +
                                                        "," + _scpiSingleQuote + configFile + _scpiSingleQuote);
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());
        }
        /// <summary>
        /// Sends the member name as it prints, for example BT_LE2M_PRBS9_37.
        /// </summary>
        public void VSASetSignalAnalysisParameters(Waveform_parameter SCPI_waveFilename)
        {
            ClearErrorQueue();
            StringBuilder setupCmds = new StringBuilder(":OBVIRO:BT:SENSe:PARameters:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask +
                                                        "," + _scpiSingleQuote+ SCPI_waveFilename + _scpiSingleQuote);
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());
        }

        /// <summary>
        /// Chooses a generator waveform name and loads it into the ARB. The starting name is the
        /// key itself for QHS PHYs, the null-packet list waveform for keys containing list, or else
        /// the member numbered like the key's BTPacketType. Stable modulation, then armed CTE, then
        /// the LE payload and PHY branches may replace it. With the default PHY LE 1M and payload
        /// 37, the payload branch makes any key load BT_LE_PRBS9_37.
        /// </summary>
        public void VSGLoadWaveform(string ConfigFileKey)
        {
            ClearErrorQueue();

            string configFile1 = ConfigFileKey;

            BTPacketType packetType;
            // A key that is not a BTPacketType name leaves packetType at its default value, and
            // the lookup below then uses that number.
            Enum.TryParse<BTPacketType>(configFile1, out packetType);

            string configFile = Enum.GetName(typeof(Waveform_parameter), (int)packetType);

            // For QHS PHY Modes
            if ((phyModeType >= LePhyTypeOptions.LE_HS_2M) &&
               (phyModeType <= LePhyTypeOptions.LE_HS_6M))
            {
                // The range test relies on LE_HS_2M through LE_HS_6M being numbered consecutively
                // in LePhyTypeOptions; for these PHYs the key is taken verbatim as the waveform
                // name.
                configFile = ConfigFileKey;
            }
            else if (ConfigFileKey.ToLower().Contains("list"))
            {
                // The match is case-insensitive, so ListMode and LIST both select the null-packet
                // list waveform.
                configFile = Waveform_parameter.BT_NULL_DH1_DH5_2DH5_3DH5.ToString();
            }

            if (useStableModulation)
            {

                string phy;
                // Any PHY not listed, QHS ones included, falls to LE1M.
                switch (phyModeType)
                {
                    case LePhyTypeOptions.LE_2M_PHY:
                        phy = "LE2M";
                        break;
                    case LePhyTypeOptions.LE_Coded_PHY_S2:
                        phy = "LELR2";
                        break;
                    case LePhyTypeOptions.LE_Coded_PHY_S8:
                        phy = "LELR8";
                        break;
                    default:
                    case LePhyTypeOptions.LE_1M_PHY:
                        phy = "LE1M";
                        break;
                }

                // Example: LE 2M, payload 255, Dirty set and PER off give
                // BT_LE2M_PRBS9_255_STABLE_DIRTY. Stable names are not Waveform_parameter members;
                // they are sent exactly as built.
                string DirtyClean = Dirty ? "_DIRTY" : "";
                string PerReportEnabled = IsPerReportIntegrity ? "_PER" : "";
                //BT_LE1M_PRBS9_37_STABLE

                configFile = String.Format("{0}_{1}_PRBS9_{2}_STABLE{3}{4}", "BT", phy, LePayload, DirtyClean, PerReportEnabled);
            }
            else if (isCTEenabled)
            {
                string cteSetup = "";
                
                string ctemode = "";
                string duration = "AOA";
                switch (CTEType)
                {
                    case LECTEType.AOA:
                        duration = "AOA";
                        break;
                    case LECTEType.AOD:
                        duration = "AOD";
                        break;
                }

                if (CTESlotDuration == LECTESlotDuration._2US)
                {
                    ctemode = "_2US";
                }
                else
                {
                    ctemode = "_1US";
                }

                // Only 1M and 2M build a CTE name. For other PHYs, or a payload with no CTE
                // member, the earlier name stays.
                if (phyModeType == LePhyTypeOptions.LE_1M_PHY)
                {
                    cteSetup = "BT_LE_PRBS9_" + LePayload + "_CTE_20_" + duration + ctemode;
                }
                if (phyModeType == LePhyTypeOptions.LE_2M_PHY)
                {
                    cteSetup = "BT_LE2M_PRBS9_" + LePayload + "_CTE_20_" + duration + ctemode;
                }

                string[] possibleCTEvalues = Enum.GetNames(typeof(Waveform_parameter));
                foreach (string cte in possibleCTEvalues)
                {
                    if (cte == cteSetup)
                    {
                        configFile = cte;
                        break;
                    }
                }
                // Cleared even when no CTE name matched.
                isCTEenabled = false;
            }
            else
            {
                // Within each payload, Dirty takes precedence over PER. A PHY not listed under
                // that payload keeps the earlier name; for example, payload 37 with a QHS PHY
                // keeps the key.
                if (LePayload == 37)
                {
                    if (phyModeType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.BT_LE1M_PRBS9_37_DIRTY.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.BT_LE1M_PRBS9_37_PER.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.BT_LE_PRBS9_37.ToString();
                        }

                    }
                    else if (phyModeType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.BT_LE2M_PRBS9_37_DIRTY.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.BT_LE2M_PRBS9_37_PER.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.BT_LE2M_PRBS9_37.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.BT_LELR8_PRBS9_37_DIRTY.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.BT_LELR8_PRBS9_37_PER.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.BT_LELR8_PRBS9_37.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_Coded_PHY_S2)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.BT_LELR2_PRBS9_37_DIRTY.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.BT_LELR2_PRBS9_37_PER.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.BT_LELR2_PRBS9_37.ToString();
                        }
                    }
                }
                else if (LePayload == 255)
                {
                    if (phyModeType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.BT_LE1M_PRBS9_255_DIRTY.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.BT_LE1M_PRBS9_255_PER.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.BT_LE_PRBS9_255.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.BT_LE2M_PRBS9_255_DIRTY.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.BT_LE2M_PRBS9_255_PER.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.BT_LE2M_PRBS9_255.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.BT_LELR8_PRBS9_255_DIRTY.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.BT_LELR8_PRBS9_255_PER.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.BT_LELR8_PRBS9_255.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_Coded_PHY_S2)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.BT_LELR2_PRBS9_255_DIRTY.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.BT_LELR2_PRBS9_255_PER.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.BT_LELR2_PRBS9_255.ToString();
                        }
                    }
                }
                else if (LePayload == 35) // QHS Packet
                {
                    // QHS payload 35 maps Dirty to the DS names, PER to CS_PER and the default to
                    // CS.
                    if (phyModeType == LePhyTypeOptions.LE_HS_2M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS2_DS_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS2_CS_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS2_CS_PRBS9.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_HS_3M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS3_DS_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS3_CS_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS3_CS_PRBS9.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_HS_4M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS4_DS_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS4_CS_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS4_CS_PRBS9.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_HS_5M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS5_DS_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS5_CS_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS5_CS_PRBS9.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_HS_6M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS6_DS_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS6_CS_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS6_CS_PRBS9.ToString();
                        }
                    }
                }
                else if (LePayload == 1023) //QHS Packet
                {
                    // Payload 1023 uses the DL, CL_PER and CL names in the same way.
                    if (phyModeType == LePhyTypeOptions.LE_HS_2M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS2_DL_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS2_CL_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS2_CL_PRBS9.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_HS_3M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS3_DL_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS3_CL_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS3_CL_PRBS9.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_HS_4M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS4_DL_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS4_CL_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS4_CL_PRBS9.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_HS_5M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS5_DL_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS5_CL_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS5_CL_PRBS9.ToString();
                        }
                    }
                    else if (phyModeType == LePhyTypeOptions.LE_HS_6M)
                    {
                        if (Dirty)
                        {
                            configFile = Waveform_parameter.QHS6_DL_PRBS9.ToString();
                        }
                        else if (IsPerReportIntegrity)
                        {
                            configFile = Waveform_parameter.QHS6_CL_PER_PRBS9.ToString();
                        }
                        else
                        {
                            configFile = Waveform_parameter.QHS6_CL_PRBS9.ToString();
                        }
                    }
                }
            }
            
            // The load command takes its port mask from command_vsa_port_mask.
            StringBuilder sb = new StringBuilder(":OBVIRO:BT:SOURce:ARB:LOAD:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask +
                                                 "," + _scpiSingleQuote + configFile + _scpiSingleQuote);
            SendCommand(sb);
            CheckForError(sb.ToString());
        }

        /// <summary>
        /// Starts and fetches the analyzer capture in one concatenated command, then blocks until
        /// operation complete. Each positive entry adds the _scpiDutIndex text rather than its own
        /// value, so {1} gives one copy of that text in each list. A null or empty array, or one
        /// with no positive entry, throws, and so does a false result from the completion wait.
        /// </summary>
        public void VsaInitiateDutIndexList(params int[] dutIndex)
        {
            int i;
            int count = dutIndex == null ? 0 : dutIndex.Length;
            if (count == 0)
            {
                throw new WCNCustomException("Failed InitiateVsaDutIndexList(): NO DUT Index");
            }

            bool delim = false;
            string delimToken = ",";

            StringBuilder sb = new StringBuilder(":OBVIRO:BT:SENSe:INITiate (@");
            for (i = 0; i < count; i++)
            {
                if (dutIndex[i] > 0)
                {
                    if (delim)
                    {
                        sb.Append(delimToken);
                    }
                    else
                    {
                        delim = true;
                    }
                    sb.Append(_scpiDutIndex);
                }
            }
            sb.Append(")");

            sb.Append(_scpiConcatenationToken);

            delim = false;
            sb.Append(":OBVIRO:BT:SENSe:FETCh (@");
            for (i = 0; i < count; i++)
            {
                if (dutIndex[i] > 0)
                {
                    if (delim)
                    {
                        sb.Append(delimToken);
                    }
                    else
                    {
                        delim = true;
                    }
                    sb.Append(_scpiDutIndex);
                }
            }

            // delim is true only if some entry was positive, so this also catches arrays holding
            // only zeros or negatives.
            if (delim)
            {
                sb.Append(")");
                if (!BlockReturnUntilOperationCompleted(sb))
                {
                    throw new WCNCustomException("Failed InitiateVsaDutIndexList(): timeout");
                }
            }
            else
            {
                throw new WCNCustomException("Failed InitiateVsaDutIndexList(): NO DUT Index");
            }
        }

        /// <summary>
        /// List-mode initiate, built the same way but without the fetch. The completion result is
        /// not checked, so a timeout returns normally.
        /// </summary>
        public void VsaListmodeInitiateDutIndexList(params int[] dutIndex)
        {
            int i;
            int count = dutIndex == null ? 0 : dutIndex.Length;
            if (count == 0)
            {
                throw new WCNCustomException("Failed VsaListmodeInitiateDutIndexList(): NO DUT Index");
            }

            bool delim = false;
            string delimToken = ",";

            StringBuilder sb = new StringBuilder(":OBVIRO:BT:SENSe:LIST:INITiate (@");
            for (i = 0; i < count; i++)
            {
                if (dutIndex[i] > 0)
                {
                    if (delim)
                    {
                        sb.Append(delimToken);
                    }
                    else
                    {
                        delim = true;
                    }
                    sb.Append(_scpiDutIndex);
                }
            }
            sb.Append(")");

            BlockReturnUntilOperationCompleted(sb);
        }

        /// <summary>
        /// Stores the file that the external routing option reads. A null path throws on Trim.
        /// </summary>
        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
            _scpiExternalRoutingConfigFile = configurationFilePath.Trim();
        }

        protected void SetVsaPortMask(uint dutPortMask)
        {
            StringBuilder commands = new StringBuilder(":OBVIRO:BT:SENSe:PMASk" + _scpiDutIndex + " ");
            commands.Append(dutPortMask);
            SendCommand(commands);
            CheckForError(commands.ToString());
        }

        /// <summary>
        /// Builds the terminal table from config or external routing. For each open technology it
        /// walks consecutive entries with equal technology, mode and DUT index, collects their
        /// terminal indexes by port slot, and routes them as one analyzer or generator mask. Only
        /// groups for DUT 0, or the DUT matching _scpiDutIndex, are routed. Returns the largest
        /// masks seen and throws when both are zero.
        /// </summary>
        protected void SetPortMaskRoutingIndex(out uint dutPortMaskForVsa, out uint dutPortMaskForVsg, long timeoutMsec = 10000)
        {
            dutPortMaskForVsa = 0;
            dutPortMaskForVsg = 0;

            try
            {
                // A fresh table is built on every call, replacing the previous one.
                dutTerminalInfo = new List<InfoItem>();
                string[] openTechs;
                switch (_scpiRfPortRouting)
                {
                    case RFPortRouting.USE_CFG_FILE_OPTCONFIG:
                        openTechs = new string[] { "BT" };
                        GetTerminalsXml(ref dutTerminalInfo);
                        break;

                    case RFPortRouting.USE_EXTERNAL_ROUTING:
                        openTechs = new string[] { "BT", "WLAN" };
                        GetMultiplexManagerXml(ref dutTerminalInfo, _scpiExternalRoutingConfigFile, openTechs);
                        break;

                    default:
                        throw new WCNCustomException("Failed SetPortMaskRoutingIndex(): RFPortRouting not supported '" + _scpiRfPortRouting.ToString() + "'");
                }

                int vsaVsgMask = 1;
                int[] terminals = new int[32];
                int itemCount = dutTerminalInfo.Count;
                int terminalsLength = terminals.Length;
                int[] terminalIndex = new int[terminalsLength];
                StringBuilder commands = new StringBuilder();

                for (int whichTech = 0; whichTech < openTechs.Length; whichTech++)
                {
                    string currentTech = openTechs[whichTech];

                    uint portMask = 0;
                    int portIndex = 0;
                    commands.Clear();

                    // index through all terminals for given technology...
                    // 
                    for (int index = 0; index < itemCount; )
                    {
                        // Entries of other technologies are skipped one by one until the next
                        // group start.
                        if (dutTerminalInfo[index].Technology != currentTech)
                        {
                            index++;
                            continue;
                        }

                        // matched given tech, gather all terminals for this group...
                        // 
                        int mode = dutTerminalInfo[index].Mode;
                        int dutIdx = dutTerminalInfo[index].DutIndex;

                        // terminals is never written, so copying it clears all 32 slots before
                        // each group.
                        Array.Copy(terminals, terminalIndex, terminalsLength);

                        int physicalPorts = 0;
                        do
                        {
                            portIndex = Math.Max(dutTerminalInfo[index].PortIndex, 1);
                            physicalPorts = Math.Max(portIndex, physicalPorts);
                            // Port n fills slot n - 1, and a later entry for the same port
                            // overwrites an earlier one.
                            terminalIndex[portIndex - 1] = dutTerminalInfo[index].TerminalIndex;
                        }
                        // The walk stops at the first entry with another technology, mode or DUT,
                        // so it needs those entries adjacent, which the sort in GetTerminalsXml
                        // provides.
                        while (++index < itemCount
                                && currentTech == dutTerminalInfo[index].Technology
                                && mode == dutTerminalInfo[index].Mode
                                && dutIdx == dutTerminalInfo[index].DutIndex);

                        // DUT index 0 entries are treated as shared and routed under the current
                        // DUT.
                        if (dutIdx == 0 || dutIdx.ToString().Equals(_scpiDutIndex))
                        {
                            // set dut index to map to the previously routed terminals for the current technology...
                            // (SetDutIndex last terminal group processed (in order to preserver SCPI security areas))
                            SetDutIndex(dutTerminalInfo[index - 1].DutIndex);

                            // A negative mode marks a generator group, capped by the receive
                            // count. Positive modes go to the analyzer and are capped by the
                            // transmit count.
                            if (Math.Sign(dutTerminalInfo[index - 1].Mode) < 0)
                            {
                                physicalPorts = Math.Min(physicalPorts, InfoItem.MimoRxCount);
                                // n ports give a mask of the n low bits, so 1 gives 1 and 3 gives
                                // 7; 32 or more give all bits set through the -1 cast.
                                portMask = (uint)(physicalPorts < 32 ? (vsaVsgMask << physicalPorts) - 1 : -1);
                                if (portMask != 0)
                                {
                                    SetVsgRoutingIndex(portMask, terminalIndex, timeoutMsec, ":" + currentTech);
                                }

                                // Math.Max keeps the numerically widest mask across groups, not
                                // their union.
                                dutPortMaskForVsg = Math.Max(dutPortMaskForVsg, portMask);
                            }
                            else
                            {
                                physicalPorts = Math.Min(physicalPorts, InfoItem.MimoTxCount);
                                portMask = (uint)(physicalPorts < 32 ? (vsaVsgMask << physicalPorts) - 1 : -1);
                                if (portMask != 0)
                                {
                                    SetVsaRoutingIndex(portMask, terminalIndex, timeoutMsec, ":" + currentTech);
                                }
                                dutPortMaskForVsa = Math.Max(dutPortMaskForVsa, portMask);
                            }
                        }
                    } // terminals iterations

                    // Resets the DUT index after each technology, so later commands are not bound
                    // to the last routed group.
                    SetDutIndex(0);

                } // open techs iterations
            }
            catch (Exception ex)
            {
                // Reset before rethrowing, so a failed routing leaves no DUT index set.
                SetDutIndex(0);
                throw new WCNCustomException("Failed SetPortMaskRoutingIndex(): " + ex);
            }

            if (dutPortMaskForVsa == 0 && dutPortMaskForVsg == 0)
            {
                throw new WCNCustomException("Failed SetPortMaskRoutingIndex(): No chains");
            }
        }

        public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation)
        {
        }

        /// <summary>
        /// Builds one concatenated source command. For continuous output (0 frames), ARB and RF
        /// state are set on for the port bits and the sweep count is 0. For a frame count, the RF
        /// state argument is written with 0 for the ports. Disabling turns ARB and RF state off.
        /// Each form ends with the initiate command, plus the DUT index list when one is set. No
        /// error check follows the send.
        /// </summary>
        protected void SetVsgRfEnable(uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            // enable arb (state is not saved when toggling RF on vs. off)
            StringBuilder commands = new StringBuilder();

            if (rfEnable)
            {
                if (numOfFramesZeroForContinuous == 0)
                {
                    // arb state on
                    commands.Append(":OBVIRO:BT:SOURce:ARB:STATe:PMASk").Append(_scpiDutIndex).Append(" ");
                    AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                    commands.Append(_scpiConcatenationToken);

                    // Sweep count
                    commands.Append(":OBVIRO:BT:SOURce:SWEep:COUNt:PMASk").Append(_scpiDutIndex).Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, numOfFramesZeroForContinuous);
                    commands.Append(_scpiConcatenationToken);

                    // RF State
                    commands.Append(":OBVIRO:BT:SOURce:STATe:PMASk").Append(_scpiDutIndex).Append(" ");
                    AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                    commands.Append(_scpiConcatenationToken);

                    // Initiate
                    commands.Append(":OBVIRO:BT:SOURce:INITiate");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList))
                    {
                        commands.Append(_scpiDutIndexList);
                    }

                }
                else
                {
                    // arb state on
                    commands.Append(":OBVIRO:BT:SOURce:ARB:STATe:PMASk").Append(_scpiDutIndex).Append(" ");
                    AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                    commands.Append(_scpiConcatenationToken);

                    // Sweep count
                    commands.Append(":OBVIRO:BT:SOURce:SWEep:COUNt:PMASk").Append(_scpiDutIndex).Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, numOfFramesZeroForContinuous);
                    commands.Append(_scpiConcatenationToken);

                    // RF State
                    commands.Append(":OBVIRO:BT:SOURce:STATe:PMASk").Append(_scpiDutIndex).Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, 0);
                    commands.Append(_scpiConcatenationToken);

                    // Initiate
                    commands.Append(":OBVIRO:BT:SOURce:INITiate");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList))
                    {
                        commands.Append(_scpiDutIndexList);
                    }
                }
            }
            else
            {
                // RF STATE OFF - (after to avoid power search detect in exported APIs)
                // arb state off
                commands.Append(":OBVIRO:BT:SOURce:ARB:STATe:PMASk").Append(_scpiDutIndex).Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, 0);
                commands.Append(_scpiConcatenationToken);

                // RF State
                commands.Append(":OBVIRO:BT:SOURce:STATe:PMASk").Append(_scpiDutIndex).Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, 0);
                commands.Append(_scpiConcatenationToken);

                // Initiate
                commands.Append(":OBVIRO:BT:SOURce:INITiate");
                if (!string.IsNullOrEmpty(_scpiDutIndexList))
                {
                    commands.Append(_scpiDutIndexList);
                }
            }
            SendCommand(commands);
        }

        /// <summary>
        /// Sets generator center frequency and level for the mask's ports in one concatenated
        /// command. Both arrays must be non-empty.
        /// </summary>
        protected void SetVsgFreqLevel(uint dutPortMask, double[] chFreqHz, double[] signalLeveldBm)
        {
            if (chFreqHz == null || chFreqHz.Length == 0)
            {
                throw new WCNCustomException("Failed SetVsgFreqLevel(): chFreqHz array size = zero (0)");
            }
            if (signalLeveldBm == null || signalLeveldBm.Length == 0)
            {
                throw new WCNCustomException("Failed SetVsgFreqLevel(): signalLeveldBm array size = zero (0)");
            }

            StringBuilder commands = new StringBuilder();

            commands.Append(":OBVIRO:BT:SOURce:FREQuency:CENTer:PMASk").Append(_scpiDutIndex).Append(" ");
            AppendBitMaskParameters(commands, dutPortMask, chFreqHz);
            commands.Append(_scpiConcatenationToken);

            commands.Append(":OBVIRO:BT:SOURce:POWer:LEVel:PMASk").Append(_scpiDutIndex).Append(" ");
            AppendBitMaskParameters(commands, dutPortMask, signalLeveldBm);

            SendCommand(commands);
            CheckForError(commands.ToString());
        }

        protected void SetVsgPortMask(uint dutPortMask)
        {
            StringBuilder commands = new StringBuilder(":OBVIRO:BT:SOURce:PMASk" + _scpiDutIndex + " ");
            commands.Append(dutPortMask);
            SendCommand(commands);
            CheckForError(commands.ToString());
        }

        /// <summary>
        /// Creates the ExternalAttenuation table with 0 dB at the channel frequency and applies it
        /// to the generator side. Then it sets frequency (2402 MHz becomes 2402000000 Hz) and
        /// level. The source commands take their mask from command_vsa_port_mask.
        /// </summary>
        public void VSGSet(double chFreqMHz, double signalLeveldBm)
        {
            //                     CREATE PATH LOSS CORRECTION TABLE
            string correctionTableName = "ExternalAttenuation";
            double[] frequencyHz = new double[] { chFreqMHz * MHz_to_Hz };
            double[] pathLossDb = new double[] { 0 };
            CreatePathLossCorrectionTable(correctionTableName, frequencyHz, pathLossDb);

            //                     SET CORRECTION TABLE
            string[] corName = new string[] { correctionTableName };
            int[] portIndex = new int[] { 1 };
            SetDutRxPathLossCorrectionTable(corName, _scpiDutIndex, portIndex);

            // Frequency
            StringBuilder commands = new StringBuilder(":OBVIRO:BT:SOURce:FREQuency:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + chFreqMHz * MHz_to_Hz);
            SendCommand(commands);
            CheckForError(commands.ToString());

            // Amplitude
            StringBuilder commands2 = new StringBuilder(":OBVIRO:BT:SOURce:POWer:LEVel:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," +  signalLeveldBm);
            SendCommand(commands2);
            CheckForError(commands2.ToString());
        }

        /// <summary>
        /// For a positive frame count, the I/O timeout is stretched to 24 ms per frame, times 20
        /// when dirty and times 2 with PER. VSGSentDone restores the default, so the two are called
        /// in that order. Zero frames, meaning continuous, leaves the timeout unchanged.
        /// </summary>
        public void VSGEnableRF(bool rfEnable, int numOfFramesZeroForContinuous)
        {
            // enable arb (state is not saved when toggling RF on vs. off)
            StringBuilder commands = new StringBuilder();

            if (rfEnable)
            {                           
                // customize for side effect of exported API implementation:
                if (numOfFramesZeroForContinuous > 0)
                {
                    int frames = numOfFramesZeroForContinuous;

                    if(IsDirty)
                    {
                        frames *= 20;
                    }
                    if (IsPerReportIntegrity)
                    {
                        frames *= 2;
                    }

                    // ticks per millisecond
                    int framesToMicroSec = 10000;

                    // 24 ms per frame
                    var timeDelay = new System.TimeSpan((long)((double)(24 * framesToMicroSec) * frames));
                    // TimeSpan ticks are 100 ns. Example: 100 frames with dirty and PER set give
                    // 100 * 20 * 2 = 4000 frames, and 4000 * 24 ms = 96 s.
                    streamInterface.IOTimeout = timeDelay;
                }

                // Enable order: ARB on, RF on, sweep count (0 for continuous), then initiate. The
                // disable path below turns RF off before ARB.
                commands.Append(":OBVIRO:BT:SOURce:ARB:STATe:PMASk").Append(_scpiDutIndex).Append(" ").Append(command_vsg_port_mask).Append(",1");
                commands.Append(_scpiConcatenationToken);
                // rf state ON
                commands.Append(":OBVIRO:BT:SOURce:STATe:PMASk").Append(_scpiDutIndex).Append(" ").Append(command_vsg_port_mask).Append(",1");
                commands.Append(_scpiConcatenationToken);
                commands.Append(":OBVIRO:BT:SOURce:SWEep:COUNt:PMASk" + _scpiDutIndex + " " + command_vsg_port_mask + "," + numOfFramesZeroForContinuous);

                commands.Append(_scpiConcatenationToken);
                commands.Append(":OBVIRO:BT:SOURce:INITiate");
                if (!string.IsNullOrEmpty(_scpiDutIndexList))
                {
                    commands.Append(_scpiDutIndexList);
                }
            }
            else
            {
                // RF STATE OFF - (after to avoid power search detect in exported APIs)
                // rf state OFF
                commands.Append(":OBVIRO:BT:SOURce:STATe:PMASk").Append(_scpiDutIndex).Append(" ").Append(command_vsg_port_mask).Append(",0");
                commands.Append(_scpiConcatenationToken);
                // arb state OFF
                commands.Append(":OBVIRO:BT:SOURce:ARB:STATe:PMASk").Append(_scpiDutIndex).Append(" ").Append(command_vsg_port_mask).Append(",0");
                
            }
            SendCommand(commands);
        }

        /// <summary>
        /// Takes an explicit mask instead of the stored one and, unlike VSGEnableRF, leaves the I/O
        /// timeout unchanged.
        /// </summary>
        public void VsgEnableRfPortMask(uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            SetVsgRfEnable(dutPortMask, rfEnable, numOfFramesZeroForContinuous);
        }

        /// <summary>
        /// Single-frequency wrapper: 2402 MHz becomes 2402000000 Hz, applied with the level to
        /// every port of the mask.
        /// </summary>
        public void VsgSetPortMask(uint dutPortMask, double frequencyMHz, double signalLeveldBm)
        {
            double[] chFreqHz = new double[] { frequencyMHz * 1E6 };
            double[] signalLeveldBm2 = new double[] { signalLeveldBm };
            SetVsgFreqLevel(dutPortMask, chFreqHz, signalLeveldBm2);
        }

        /// <summary>
        /// Polls the generator's completed flag for the stored generator mask and returns true once
        /// transmission is done.
        /// </summary>
        public bool VSGSentDone()
        {
            StringBuilder commands = new StringBuilder(":OBVIRO:BT:SOURce:COMPleted:PMASk" + _scpiDutIndex + "?");
            commands.Append(" ");
            commands.Append(command_vsg_port_mask);

            string returnValue;
            string[] returnValueArr;
            int isCompleted = 0;
            bool isCompletedBool = false;
            Stopwatch sw = new Stopwatch();
            
	        sw.Start();
	        // Polls every 100 ms for up to 36,000,000 ms, which is ten hours, until the first
	        // reply field is nonzero.
	        while (!isCompletedBool && sw.ElapsedMilliseconds <= 36000000)
	        {
                returnValue = SendReceiveQuery(commands, 5000);
                returnValueArr = returnValue.Split(',');
                isCompleted = int.Parse(returnValueArr[0]);
                // Convert.ToBoolean maps any nonzero integer to true, so a reply of 1,... ends the
                // loop.
                isCompletedBool = Convert.ToBoolean(isCompleted);
                
                // Each poll also reads the system error queue, not the BT one, and a nonzero code
                // throws and ends the wait.
                string error = SendReceiveQuery(":OBVIRO:SYST:ERR?", 5000);
                if (error.Substring(0, error.IndexOf(',')).Trim() != "0")
                {
                    throw new WCNCustomException(string.Format("got Instrument System Error: {0}, '{1}", error, commands));
                }

                Thread.Sleep(100);
	        }

            // Restores the default I/O timeout that VSGEnableRF may have stretched, once the loop
            // finishes normally.
            streamInterface.IOTimeout = _ioTimeoutDefault;
            return isCompletedBool;
        }

        /// <summary>
        /// CW loads a generic CW waveform without the Bluetooth path. Any other packet type loads
        /// the Waveform_parameter member with the same number into the ARB on the
        /// command_vsa_port_mask ports.
        /// </summary>
        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            ClearErrorQueue();
            string configFile;
            if (packetType == BTPacketType.CW)
            {
                configFile = ":OBVIRO:SOURce:WAVeform 'CW'";
            }
            else
            {
                configFile = Enum.GetName(typeof(Waveform_parameter), (int)packetType);
                configFile = ":OBVIRO:BT:SOURce:ARB:LOAD:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask
                   + "," + _scpiSingleQuote + configFile + _scpiSingleQuote;
            }

            StringBuilder sb = new StringBuilder(configFile);
            SendCommand(sb);
            CheckForError(sb.ToString());
        }

        /// <summary>
        /// isQTISCPI is true exactly when status is true. The flag steers waveform names in
        /// VSGLoadWaveform and doubles the VSGEnableRF timeout.
        /// </summary>
        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            isQTISCPI = false;
            IsPerReportIntegrity = status;
            if (status)
            {
                isQTISCPI = true;
            }
        }

        /// <summary>
        /// Runs full self-calibration with the I/O timeout raised to timeMaxSec seconds and the
        /// completion wait given timeMaxSec * 1000 ms. The wait clamps that to 15 minutes, so above
        /// 900 s only the I/O timeout grows. The default timeout is restored on every exit.
        /// </summary>
        public void InstrumentSelfCal(long timeMaxSec = 600)
        {
            try
            {
                streamInterface.IOTimeout = new System.TimeSpan(0, 0, 0, (int)timeMaxSec, 0);

                StringBuilder cmd = new StringBuilder(":OBVIRO:BT:SYSTem:CALibration:ALL");
                if (!BlockReturnUntilOperationCompleted(cmd, timeMaxSec * 1000))
                {
                    // reset
                    streamInterface.IOTimeout = _ioTimeoutDefault;

                    // This exception is caught by the handler below, which restores the timeout
                    // again and wraps it a second time.
                    throw new WCNCustomException("Failed InstrumentSelfCal(): timeout");
                }
            }
            catch (Exception ex)
            {
                // reset
                streamInterface.IOTimeout = _ioTimeoutDefault;

                throw new WCNCustomException("Failed InstrumentSelfCal(): " + ex);
            }

            // reset
            streamInterface.IOTimeout = _ioTimeoutDefault;
        }

        /// <summary>
        /// Check for error on the instrument.  Accepts parameter scpiCommand to log the current SCPI
        /// command which generated an error.
        /// Reads only one error - next error is returned on next call.
        /// Call this to verify that the instrument completed command without error.
        /// </summary>
        protected void CheckForError(string scpiCommand)
        {
            // check device error queue
            string error;

            // Reads a single queue entry, so an error left by an earlier command would be reported
            // against this one. That is why the setup methods call ClearErrorQueue first.
            error = SendReceiveQuery(":OBVIRO:BT:ERRor?", 5000);
            // The code is the text before the first comma. A reply with no comma makes Substring
            // throw ArgumentOutOfRangeException.
            if (error.Substring(0, error.IndexOf(',')).Trim() != "0")
            {
                throw new WCNCustomException(string.Format("Failed CheckForError(): Instrument Error: {0}, '{1}'", error, scpiCommand));
            }
        }

        /// <summary>
        /// Drains the instrument error queue, reading at most 256 entries and stopping at the first
        /// reply whose code is 0.
        /// </summary>
        protected void ClearErrorQueue()
        {
            string error;
            // _scpiForm selects the long ERRor spelling; otherwise the short ERR form of the same
            // query is used.
            if (!_scpiForm)
            {
                for (int j = 0; j < 256; j++)
                {
                    error = SendReceiveQuery(":OBVIRO:BT:ERR?", 5000);
                    if (error.Substring(0, error.IndexOf(',')).Trim() == "0")
                    {
                        break;
                    }
                }
            }
            else
            {
                for (int j = 0; j < 256; j++)
                {
                    error = SendReceiveQuery(":OBVIRO:BT:ERRor?", 5000);
                    if (error.Substring(0, error.IndexOf(',')).Trim() == "0")
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Resets analysis on the stored analyzer ports. Each capture setup calls it first, after
        /// the analysis waveform name has already been sent.
        /// </summary>
        private void ResetBTAnalysisInstrument()
        {
            StringBuilder setupCmds = new StringBuilder(":OBVIRO:BT:SENSe:RESet:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + ",1");
            SendCommand(setupCmds);
            CheckForError(setupCmds.ToString());
        }

        /// <summary>
        /// Opens the hardware interface only when it is not open, so repeated calls reuse an open
        /// connection. It then sets the default I/O timeout and turns on the base class protocol
        /// flag.
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            Log.Add(new Message(MessageType.DRIVER_USER_MESSAGE, "BT SCPI Version", "BT SCPI Ver.: " + _scpiFirmwareRev));
            if (!HWInterface.IsOpen())
            {
                HWInterface.Open();
            }
            streamInterface.IOTimeout = _ioTimeoutDefault;

            // ensure protocol setting
            _scpiProtocolEnabled = true;
        }

        /// <summary>
        /// Stores the routing option in this class's field and the base field, then routes with a
        /// system preset; the resulting masks land in command_vsa_port_mask and
        /// command_vsg_port_mask.
        /// </summary>
        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            scpiRfPortRouting = routingOption;
            _scpiRfPortRouting = routingOption;
            uint vsaPortMask, vsgPortMask;
            RouteTerminalsXml(out vsaPortMask, out vsgPortMask, true);
        }

        /// <summary>
        /// Re-sends the stored masks as the active analyzer and generator port sets.
        /// </summary>
        public void SetActivePortMaskRouting()
        {
            SetVsaPortMask(command_vsa_port_mask);
            SetVsgPortMask(command_vsg_port_mask);
        }

        /// <summary>
        /// BT system preset.  Reset instrument.
        /// </summary>
        /// <param name="timeMax">Maximum time to complete in seconds.</param>
        protected void BTSystemPreset(long timeMaxSec = 120)
        {
            // Cleared first so the CheckForError after the preset reports only what the preset
            // caused.
            ClearErrorQueue();

            try
            {
                // The timeout is raised to timeMaxSec seconds for the preset only and restored on
                // every path below.
                streamInterface.IOTimeout = new System.TimeSpan(0, 0, 0, (int)timeMaxSec, 0);

                // set command string container
                StringBuilder commands = new StringBuilder(_scpiForm ? ":OBVIRO:SYSTem:PRESet" : ":OBVIRO:SYST:PRES");

                // reset instruments
                if (!BlockReturnUntilOperationCompleted(commands, timeMaxSec * 1000))
                {
                    // reset timeout before throwing exception...
                    streamInterface.IOTimeout = _ioTimeoutDefault;

                    throw new WCNCustomException("Failed BTSystemPreset(): timeout");
                }
            }
            catch (Exception ex)
            {
                // reset timeout before throwing exception...
                streamInterface.IOTimeout = _ioTimeoutDefault;

                throw new WCNCustomException("Failed BTSystemPreset(): " + ex);
            }

            // reset timeout
            streamInterface.IOTimeout = _ioTimeoutDefault;

            // Check if instrument is ready to receive commands
            CheckForError(":OBVIRO:SYSTem:PRESet");

            // set units
            try
            {
                // Sets the units that replies are parsed in: frequency in Hz (hence the divisions
                // by 1000 and 1E6 elsewhere), power in dBm and dBc, time in ms. _scpiForm picks
                // the long or short keyword spelling.
                if (!_scpiForm)
                {
                    StringBuilder commands = new StringBuilder(":OBVIRO:UNIT:FREQ HZ");
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:UNIT:POW:ABS DBM");
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:UNIT:POW:REL DBC");
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:UNIT:TIME MS");
                    SendCommand(commands);
                    CheckForError(commands.ToString());
                }
                else
                {
                    StringBuilder commands = new StringBuilder(":OBVIRO:UNIT:FREQuency HZ");
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:UNIT:POWer:ABSolute DBM");
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:UNIT:POWer:RELative DBC");
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO:UNIT:TIME MS");
                    SendCommand(commands);
                    CheckForError(commands.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed BTSystemPreset() :UNITs; " + ex);
            }
        }

        /// <summary>
        /// Disconnect from the Test Solution Instrument.
        /// </summary>
        void IWCNTester.DisconnectToTester()
        {
            // Deletes the table named by correctionTableName, which is ExternalAttenuation unless
            // another name was stored, and then closes the interface.
            DeletePathLossCorrectionTable(correctionTableName);
            HWInterface.Close();
        }

        /// <summary>
        /// Get instrument version information.
        /// </summary>
        /// <returns></returns>
        string IWCNTester.GetTesterVersion()
        {
            // Joins the fixed revision text with three live queries. Any failure is rethrown as
            // WCNCustomException.
            try
            {
                StringBuilder version = new StringBuilder("SCPI Firmware Rev.= ");
                version.Append(_scpiFirmwareRev);
                version.Append(" ; Instrument ID= ");
                version.Append(SendReceiveQuery("*IDN?", 5000));
                version.Append(" ; System Ver.= ");
                version.Append(SendReceiveQuery(":OBVIRO:SYSTem:VERSion?", 5000));
                version.Append(" ; BT Ver.= ");
                version.Append(SendReceiveQuery(":OBVIRO:SYSTem:VERSion? BT", 5000));
                return version.ToString();
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed GetTesterVersion(): " + ex);
            }
        }

        /// <summary>
        /// Pause software operation while the device completes operation
        /// Verify Command completed - to handle commands that require additional processing time.
        /// </summary>
        protected bool BlockReturnUntilOperationCompleted(StringBuilder scpiCommands, long timeoutMsec = 5000, long intervalMsec = 250)
        {
            // Clamps the timeout to 1..900000 ms (15 minutes) and the poll interval to 1..5000 ms,
            // so a request of 1200000 ms waits at most 900000.
            timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 15L * 60 * 1000);
            intervalMsec = Math.Min(Math.Max(intervalMsec, 1), 5 * 1000);

            bool opc = false;
            long previousMsec = 0;
            long elapsedMsec = 0;
            long deltaMsec = 0;
            Stopwatch sw = Stopwatch.StartNew();

            try
            {
                // Adds the separator only when the batch does not already end with it, so the OPC
                // query travels in the same send as the commands. The caller's StringBuilder is
                // modified.
                if (scpiCommands != null &&
                    0 < scpiCommands.Length &&
                    scpiCommands[scpiCommands.Length - 1] != _scpiConcatenationToken)
                {
                    scpiCommands.Append(_scpiConcatenationToken);
                }
                // Test if operation performed has been completed. Design intention is to only call
                // this method after using commands that require extra time to perform but do not
                // include functionality to block return until operation completed.
                // 
                scpiCommands.Append(_scpiForm ? ":OBVIRO:BT:SYSTem:OPC?" : ":OBVIRO:BT:SYST:OPC?");

                // Completion means a reply of exactly 1 after trimming.
                opc = (SendReceiveQuery(scpiCommands, timeoutMsec).Trim() == "1");
                while (!(opc) && (elapsedMsec = sw.ElapsedMilliseconds) < timeoutMsec)
                {
                    // Sleeps only the part of the interval not yet spent: with an interval of 250
                    // and 40 ms since the previous poll, it sleeps 210.
                    if ((deltaMsec = intervalMsec - (elapsedMsec - previousMsec)) > 0)
                    {
                        Thread.Sleep((int)deltaMsec);
                    }
                    previousMsec = sw.ElapsedMilliseconds;
                    opc = (SendReceiveQuery(_scpiForm ? ":OBVIRO:BT:SYSTem:OPC?" : ":OBVIRO:BT:SYST:OPC?", timeoutMsec).Trim() == "1");
                }
            }
            catch
            {
                // Any exception, a null builder included, yields false instead of propagating.
                sw.Stop();

                return false;
            }

            sw.Stop();
            return opc;
        }

        /// <summary>
        /// Measures a QHS packet. PHY and payload (35 or 1023) pick the analysis name, then a
        /// spectrum-enabled capture runs. It reads power (average field 2, peak field 3), ACP, DEVM
        /// average and peak, 99 percent DEVM, and the three omega values divided by 1000.
        /// </summary>
        public void QHS_MeasureTx(int txChannel, LePhyTypeOptions phyType, int payloadLength, out double avgPower, out double peakPower, 
            out double[] acpResults, out double avgDEVM, out double peakDEVM, out double DEVM99, out double initialFreqError_Omega_i, 
            out double frequencyError_Omega_o, out double blockFreqError_Omega_i_o)
        {
            // Stored before validation and shared with VSGLoadWaveform and the LE measurement
            // methods, so it stays in effect after this call.
            LePayload = payloadLength;

            avgPower = -888;
            peakPower = -888;
            // Seven zeros until the ACP reply replaces the array.
            acpResults = new double[7];
            avgDEVM = -888;
            peakDEVM = -888;
            DEVM99 = -888;
            initialFreqError_Omega_i = -888;
            blockFreqError_Omega_i_o = -888;
            frequencyError_Omega_o = -888;

            // A non-HS PHY matches no branch, so no analysis name is sent for it.
            if (LePayload == 1023)
            {
                if (phyType == LePhyTypeOptions.LE_HS_2M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS2_PRBS9_1023);
                }
                else if (phyType == LePhyTypeOptions.LE_HS_3M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS3_PRBS9_1023);
                }
                else if (phyType == LePhyTypeOptions.LE_HS_4M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS4_PRBS9_1023);
                }
                else if (phyType == LePhyTypeOptions.LE_HS_5M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS5_PRBS9_1023);
                }
                else if (phyType == LePhyTypeOptions.LE_HS_6M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS6_PRBS9_1023);
                }
            }
            else if (LePayload == 35)
            {
                if (phyType == LePhyTypeOptions.LE_HS_2M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS2_PRBS9_35);
                }
                else if (phyType == LePhyTypeOptions.LE_HS_3M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS3_PRBS9_35);
                }
                else if (phyType == LePhyTypeOptions.LE_HS_4M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS4_PRBS9_35);
                }
                else if (phyType == LePhyTypeOptions.LE_HS_5M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS5_PRBS9_35);
                }
                else if (phyType == LePhyTypeOptions.LE_HS_6M)
                {
                    VSASetSignalAnalysisParameters(Waveform_parameter.BT_QHS6_PRBS9_35);
                }
            }
            else
            {
                // Only 35 and 1023 are accepted.
                throw new WCNCustomException(string.Format("Incorrect payload length {0}, supported 35 and 1023", payloadLength));
            }

            SetupPowerAndModulationAndSpectrum();
            string resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:POWer" + _scpiDutIndex + "?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            uint invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strPowerValue = resultArr[2];
                avgPower = double.Parse(strPowerValue, System.Globalization.NumberStyles.Any);

                strPowerValue = resultArr[3];
                peakPower = double.Parse(strPowerValue, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result invalid for QHS Power values.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:SPECtrum" + _scpiDutIndex + ":ACP?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                double[] ACP = new double[ThreeChannelACPResultLength];
                for (int i = 0; i < ThreeChannelACPResultLength; i++)
                {
                    string strACPValue = resultArr[i + 2];
                    ACP[i] = double.Parse(strACPValue, System.Globalization.NumberStyles.Any);
                }
                acpResults = ACP;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":QHS:DEVM?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string avgStrValue = resultArr[2];
                string peakStrValue = resultArr[3];
                avgDEVM = double.Parse(avgStrValue, System.Globalization.NumberStyles.Any);
                peakDEVM = double.Parse(peakStrValue, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result invalid for QHS DEVM values.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":QHS:PERCent:DEVM?", 5000); 
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string strPeakDEVM = resultArr[2];
                DEVM99 = double.Parse(strPeakDEVM, System.Globalization.NumberStyles.Any);
            }
            else
            {
                throw new WCNCustomException("Result invalid for QHS DEVM 99 absolute values.");
            }

            resultsStr = SendReceiveQuery(":OBVIRO:BT:CALCulate:MODulation" + _scpiDutIndex + ":QHS:OMEGa?", 5000);
            resultArr = resultsStr.Split(',');

            errorCode = int.Parse(resultArr[0]);
            invalidMask = uint.Parse(resultArr[1]);
            MaskTotalCount(invalidMask);

            if (errorCode == 0)
            {
                string initialOffset = resultArr[2];
                string offset = resultArr[3];
                string blockOffset = resultArr[4];
                // 4500 in the reply becomes 4.5.
                initialFreqError_Omega_i = Double.Parse(initialOffset, System.Globalization.NumberStyles.Any) / 1000;
                frequencyError_Omega_o = Double.Parse(offset, System.Globalization.NumberStyles.Any) / 1000;
                blockFreqError_Omega_i_o = Double.Parse(blockOffset, System.Globalization.NumberStyles.Any) / 1000;
            }
            else
            {
                throw new WCNCustomException("Result invalid for QHS OMEGA values.");
            }
        }

        /// <summary>
        /// Configures the general-purpose analyzer without the Bluetooth path. It routes ports,
        /// then sets the averaging count, dwell from measurementDuration, a free-running trigger,
        /// center frequency (MHz to Hz) and reference level. Finally it applies the
        /// ExternalAttenuation table on the transmit side.
        /// </summary>
        public void SetGPRFVSA(double frequency, double refLevel, double externalAttenuation, int statistics = 10)
        {
            ClearErrorQueue();
            ConfigPortsGPRFVSA();  // Switch between DUT and VSA

            // Statistical count
            StringBuilder commands = new StringBuilder(":OBVIRO:SENSe:SWEep:COUNt " + statistics);
            SendCommand(commands);
            CheckForError(commands.ToString());

            // Measurement duration (ms)
            StringBuilder commands2 = new StringBuilder(":OBVIRO:SENSe:DWELl " + measurementDuration.Milliseconds);
            // Milliseconds is the span's component, not its total: 1 for the 1 ms field, and a
            // span of 1.5 s would send 500.
            SendCommand(commands2);
            CheckForError(commands2.ToString());

            // Free running trigger
            StringBuilder commands3 = new StringBuilder(":OBVIRO:SENSe:TRIGger:TYPE FREE ");
            SendCommand(commands3);
            CheckForError(commands3.ToString());

            StringBuilder commands4 = new StringBuilder(":OBVIRO:SENSe:FREQuency:CENTer "+ (frequency * MHz_to_Hz));
            SendCommand(commands4);
            CheckForError(commands4.ToString());

            StringBuilder commands5 = new StringBuilder(":OBVIRO:SENSe:POWer:REFerence:LEVel "+ refLevel);
            SendCommand(commands5);
            CheckForError(commands5.ToString());

            //                     CREATE PATH LOSS CORRECTION TABLE
            string correctionTableName = "ExternalAttenuation";
            double[] frequencyHz = new double[] { frequency * MHz_to_Hz };
            double[] pathLossDb = new double[] { externalAttenuation };
            CreatePathLossCorrectionTable(correctionTableName, frequencyHz, pathLossDb);

            //                     SET CORRECTION TABLE
            string[] corName = new string[] { correctionTableName };
            int[] portIndex = new int[] { 1 };
            SetDutTxPathLossCorrectionTable(corName, _scpiDutIndex, portIndex);

        }

        /// <summary>
        /// Routes analyzer ports for the general-purpose mode. It reads the terminal config into
        /// the existing table, duplicates one entry with its technology blanked, then routes every
        /// blank-technology group with a route-close command that carries no technology segment.
        /// Errors are cleared before and after the send rather than checked, so a routing error
        /// does not throw here.
        /// </summary>
        private void ConfigPortsGPRFVSA(long timeoutMsec = 10000)
        {
            string currentTech = "";
            // Appends to dutTerminalInfo as it stands, so the list must already exist, as it does
            // after SetPortMaskRoutingIndex.
            GetTerminalsXml(ref dutTerminalInfo);
            bool stop = false;
            int i = 0;

            while (!stop)
            {
                
                // The post-increment leaves i on the entry after the first positive-mode one. That
                // following entry is appended and blanked, and it supplies mode and DUT index
                // below, so the list needs an entry after the first positive-mode one or the
                // indexer throws.
                if (dutTerminalInfo[i++].Mode > 0)
                {
                    // The list now holds that item twice. Technology is assigned through the
                    // indexer, which compiles only for a class, so both positions see the blank
                    // value.
                    dutTerminalInfo.Add(dutTerminalInfo[i]);
                    dutTerminalInfo[dutTerminalInfo.Count - 1].Technology = "";
                    stop = true;
                }
            }

            int vsaVsgMask = 1;
            int[] terminals = new int[32];
            int physicalPorts = 0;
            int itemCount = dutTerminalInfo.Count;
            int terminalsLength = terminals.Length;
            int[] terminalIndex = new int[terminalsLength];
            Array.Copy(terminals, terminalIndex, terminalsLength);

            int mode = dutTerminalInfo[i].Mode;
            int dutIdx = dutTerminalInfo[i].DutIndex;
            StringBuilder commands = new StringBuilder();
            uint portMask = 0;
            int portIndex = 0;

            commands.Clear();
            int index;
            // Only entries whose technology equals currentTech, the empty string, are grouped and
            // routed.
            for (index = 0; index < itemCount;)
            {
                string technology = dutTerminalInfo[index].Technology;
                if (technology != currentTech)
                {
                    index++;
                    continue;
                }

                // matched given tech, gather all terminals for this group...
                //
                do
                {
                    portIndex = Math.Max(dutTerminalInfo[index].PortIndex, 1);
                    physicalPorts = Math.Max(portIndex, physicalPorts);
                    terminalIndex[portIndex - 1] = dutTerminalInfo[index].TerminalIndex; // dut port provided 
                }
                while (++index < itemCount
                        && currentTech == dutTerminalInfo[index].Technology
                        && mode == dutTerminalInfo[index].Mode
                        && dutIdx == dutTerminalInfo[index].DutIndex);

                physicalPorts = Math.Min(physicalPorts, InfoItem.MimoTxCount);
                // Mask of the n low bits capped by MimoTxCount, which gives 1 with the count
                // GetTerminalsXml sets.
                portMask = (uint)(physicalPorts < 32 ? (vsaVsgMask << physicalPorts) - 1 : -1);
                if (portMask != 0)
                {
                    string ctechLabel = "";
                    if (currentTech.Length > 0)
                    {
                        ctechLabel = ":" + currentTech;
                    }       
                    commands.Clear();
                    // With no technology, the command has no technology segment; for terminal 5
                    // the argument list reads (@5).
                    commands.Append(":OBVIRO" + ctechLabel + ":SENS:ROUT:PORT" + _scpiDutIndex);
                    commands.Append(":CLOS (@");
                    AppendActiveTerminals(commands, portMask, terminalIndex);
                    commands.Append(")");
                    // The queue is cleared on both sides of the send, so instrument errors from
                    // this route are discarded.
                    ClearErrorQueue();
                    SendCommand(commands);
                    ClearErrorQueue();                       
                }                  
                
            } // terminals iterations

        }

        /// <summary>
        /// Appends the terminal indexes for the set bits of portMask, comma separated, with no mask
        /// prefix. The comma is added inside the loop condition, where Append(...).Length &gt; 0 is
        /// always true, and only while bits remain.
        /// </summary>
        private void AppendActiveTerminals(StringBuilder commands, uint portMask, int[] terminalIndexes)
        {
            // With one index it is repeated for each set bit, so mask 3 and {9} give 9,9.
            if (terminalIndexes.Length == 1)
            {
                do
                {
                    if ((portMask & 1) != 0)
                    {
                        commands.Append(terminalIndexes[0]);
                    }
                    if ((portMask >>= 1) == 0)
                    {
                        break;
                    }
                } while (commands.Append(",").Length > 0);
            }
            else
            {
                // With several indexes, the index follows the bit position. ConfigPortsGPRFVSA
                // passes 32 slots and a mask of contiguous low bits, so mask 3 with slots holding
                // 4 and 6 gives 4,6.
                try
                {
                    int index = 0;
                    do
                    {
                        if ((portMask & 1) != 0)
                        {
                            commands.Append(terminalIndexes[index++]);
                        }
                        else
                        {
                            index++;
                        }
                    } while ((portMask >>= 1) != 0 && commands.Append(",").Length > 0);
                }
                catch (Exception ex)
                {
                    throw new WCNCustomException("Failed AppendActiveTerminals(): " + portMask + ", terminalIndexes(s)= " + terminalIndexes + ", " + ex);
                }
            }
        }

        /// <summary>
        /// Starts a power measurement and fetches it. This reply has no invalid mask, so the error
        /// code is field 0 and the power is field 1.
        /// </summary>
        public double Measure_OutputPower_GPRF()
        {
            ClearErrorQueue();

            StringBuilder commands = new StringBuilder(":OBVIRO:SENSe:POWer:INITiate");
            SendCommand(commands);
            CheckForError(commands.ToString());

            string resultsStr = SendReceiveQuery(":OBVIRO:FETCh:SENSe:POWer?", 5000);
            string[] resultArr = resultsStr.Split(',');

            int errorCode = int.Parse(resultArr[0]);
            if (errorCode == 0)
            {
                // The value is field 1 here, one earlier than in the Bluetooth replies, because
                // this reply has no mask field.
                string strValue = resultArr[1];
                double value = (double.Parse(strValue, System.Globalization.NumberStyles.Any));
                return value;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }            
        }
    }
}
