/*
 * Maps WLAN data rates and channel-bonding states to small numbers, and runs a TX list-mode
 * measurement. In that measurement the phone steps through segments read from a CSV file while a
 * SCPI tester measures them. The list test first checks its timing arguments and stores them in
 * static ListWlan fields. WlanTestSharedInfo then parses the CSV into the input list, and the
 * phone and tester are configured, with a wait for the longer of their setup delays. Next the
 * tester is armed, the phone gets its Go, and the thread sleeps one segment per active entry
 * before results are queried into nine out arrays. Every false return leaves those arrays empty.
 * GetTxcbStateFreqShift relies on txRateBW, whose result it matches against 20, 40, 80 and 160.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Numerics;
using System.Collections.Generic;
using RALNOZA.TestResource;
using RALNOZA.TILib;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using QC.QMSLPhone;
using System.Threading;
using System.Diagnostics;
using RALNOZA.TILib.WCNTester;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {

        ////////////////////////////////////////////////////////////////////////////////////////
        //// RF Impairment Test
        ////////////////////////////////////////////////////////////////////////////////////////

        private uint txRateSS(Phone.WLAN_DataRate rate)
        {
            // Returns a count chosen by enum block, not by the number in the name. WLAN_1_MCS12 to
            // MCS57 give 1 and WLAN_2_MCS58 to MCS103 give 2. WLAN_2_MCS104 to MCS111 and
            // WLAN_3_MCS112 to MCS149 give 3, and WLAN_3_MCS150 to MCS179 give 4. WLAN_3_MCS180 to
            // MCS189 give 1, WLAN_3_MCS190 to MCS199 give 2, and WLAN_4_MCS28 to MCS43 give 4.
            switch (rate)
            {
                case Phone.WLAN_DataRate.WLAN_1_MCS12:
                case Phone.WLAN_DataRate.WLAN_1_MCS13:
                case Phone.WLAN_DataRate.WLAN_1_MCS14:
                case Phone.WLAN_DataRate.WLAN_1_MCS15:
                case Phone.WLAN_DataRate.WLAN_1_MCS16:
                case Phone.WLAN_DataRate.WLAN_1_MCS17:
                case Phone.WLAN_DataRate.WLAN_1_MCS18:
                case Phone.WLAN_DataRate.WLAN_1_MCS19:
                    return 1;
                case Phone.WLAN_DataRate.WLAN_1_MCS20:
                case Phone.WLAN_DataRate.WLAN_1_MCS21:
                case Phone.WLAN_DataRate.WLAN_1_MCS22:
                case Phone.WLAN_DataRate.WLAN_1_MCS23:
                case Phone.WLAN_DataRate.WLAN_1_MCS24:
                case Phone.WLAN_DataRate.WLAN_1_MCS25:
                case Phone.WLAN_DataRate.WLAN_1_MCS26:
                case Phone.WLAN_DataRate.WLAN_1_MCS27:
                    return 1;
                case Phone.WLAN_DataRate.WLAN_1_MCS28:
                case Phone.WLAN_DataRate.WLAN_1_MCS29:
                case Phone.WLAN_DataRate.WLAN_1_MCS30:
                case Phone.WLAN_DataRate.WLAN_1_MCS31:
                case Phone.WLAN_DataRate.WLAN_1_MCS32:
                case Phone.WLAN_DataRate.WLAN_1_MCS33:
                case Phone.WLAN_DataRate.WLAN_1_MCS34:
                case Phone.WLAN_DataRate.WLAN_1_MCS35:
                case Phone.WLAN_DataRate.WLAN_1_MCS36:
                case Phone.WLAN_DataRate.WLAN_1_MCS37:
                    return 1;
                case Phone.WLAN_DataRate.WLAN_1_MCS38:
                case Phone.WLAN_DataRate.WLAN_1_MCS39:
                case Phone.WLAN_DataRate.WLAN_1_MCS40:
                case Phone.WLAN_DataRate.WLAN_1_MCS41:
                case Phone.WLAN_DataRate.WLAN_1_MCS42:
                case Phone.WLAN_DataRate.WLAN_1_MCS43:
                case Phone.WLAN_DataRate.WLAN_1_MCS44:
                case Phone.WLAN_DataRate.WLAN_1_MCS45:
                case Phone.WLAN_DataRate.WLAN_1_MCS46:
                case Phone.WLAN_DataRate.WLAN_1_MCS47:
                    return 1;
                case Phone.WLAN_DataRate.WLAN_1_MCS48:
                case Phone.WLAN_DataRate.WLAN_1_MCS49:
                case Phone.WLAN_DataRate.WLAN_1_MCS50:
                case Phone.WLAN_DataRate.WLAN_1_MCS51:
                case Phone.WLAN_DataRate.WLAN_1_MCS52:
                case Phone.WLAN_DataRate.WLAN_1_MCS53:
                case Phone.WLAN_DataRate.WLAN_1_MCS54:
                case Phone.WLAN_DataRate.WLAN_1_MCS55:
                case Phone.WLAN_DataRate.WLAN_1_MCS56:
                case Phone.WLAN_DataRate.WLAN_1_MCS57:
                    return 1;
                case Phone.WLAN_DataRate.WLAN_2_MCS58:
                case Phone.WLAN_DataRate.WLAN_2_MCS59:
                case Phone.WLAN_DataRate.WLAN_2_MCS60:
                case Phone.WLAN_DataRate.WLAN_2_MCS61:
                case Phone.WLAN_DataRate.WLAN_2_MCS62:
                case Phone.WLAN_DataRate.WLAN_2_MCS63:
                case Phone.WLAN_DataRate.WLAN_2_MCS64:
                case Phone.WLAN_DataRate.WLAN_2_MCS65:
                    return 2;
                case Phone.WLAN_DataRate.WLAN_2_MCS66:
                case Phone.WLAN_DataRate.WLAN_2_MCS67:
                case Phone.WLAN_DataRate.WLAN_2_MCS68:
                case Phone.WLAN_DataRate.WLAN_2_MCS69:
                case Phone.WLAN_DataRate.WLAN_2_MCS70:
                case Phone.WLAN_DataRate.WLAN_2_MCS71:
                case Phone.WLAN_DataRate.WLAN_2_MCS72:
                case Phone.WLAN_DataRate.WLAN_2_MCS73:
                    return 2;
                case Phone.WLAN_DataRate.WLAN_2_MCS74:
                case Phone.WLAN_DataRate.WLAN_2_MCS75:
                case Phone.WLAN_DataRate.WLAN_2_MCS76:
                case Phone.WLAN_DataRate.WLAN_2_MCS77:
                case Phone.WLAN_DataRate.WLAN_2_MCS78:
                case Phone.WLAN_DataRate.WLAN_2_MCS79:
                case Phone.WLAN_DataRate.WLAN_2_MCS80:
                case Phone.WLAN_DataRate.WLAN_2_MCS81:
                case Phone.WLAN_DataRate.WLAN_2_MCS82:
                case Phone.WLAN_DataRate.WLAN_2_MCS83:
                    return 2;
                case Phone.WLAN_DataRate.WLAN_2_MCS84:
                case Phone.WLAN_DataRate.WLAN_2_MCS85:
                case Phone.WLAN_DataRate.WLAN_2_MCS86:
                case Phone.WLAN_DataRate.WLAN_2_MCS87:
                case Phone.WLAN_DataRate.WLAN_2_MCS88:
                case Phone.WLAN_DataRate.WLAN_2_MCS89:
                case Phone.WLAN_DataRate.WLAN_2_MCS90:
                case Phone.WLAN_DataRate.WLAN_2_MCS91:
                case Phone.WLAN_DataRate.WLAN_2_MCS92:
                case Phone.WLAN_DataRate.WLAN_2_MCS93:
                    return 2;
                case Phone.WLAN_DataRate.WLAN_2_MCS94:
                case Phone.WLAN_DataRate.WLAN_2_MCS95:
                case Phone.WLAN_DataRate.WLAN_2_MCS96:
                case Phone.WLAN_DataRate.WLAN_2_MCS97:
                case Phone.WLAN_DataRate.WLAN_2_MCS98:
                case Phone.WLAN_DataRate.WLAN_2_MCS99:
                case Phone.WLAN_DataRate.WLAN_2_MCS100:
                case Phone.WLAN_DataRate.WLAN_2_MCS101:
                case Phone.WLAN_DataRate.WLAN_2_MCS102:
                case Phone.WLAN_DataRate.WLAN_2_MCS103:
                    return 2;
                case Phone.WLAN_DataRate.WLAN_2_MCS104:
                case Phone.WLAN_DataRate.WLAN_2_MCS105:
                case Phone.WLAN_DataRate.WLAN_2_MCS106:
                case Phone.WLAN_DataRate.WLAN_2_MCS107:
                case Phone.WLAN_DataRate.WLAN_2_MCS108:
                case Phone.WLAN_DataRate.WLAN_2_MCS109:
                case Phone.WLAN_DataRate.WLAN_2_MCS110:
                case Phone.WLAN_DataRate.WLAN_2_MCS111:
                    return 3;
                case Phone.WLAN_DataRate.WLAN_3_MCS112:
                case Phone.WLAN_DataRate.WLAN_3_MCS113:
                case Phone.WLAN_DataRate.WLAN_3_MCS114:
                case Phone.WLAN_DataRate.WLAN_3_MCS115:
                case Phone.WLAN_DataRate.WLAN_3_MCS116:
                case Phone.WLAN_DataRate.WLAN_3_MCS117:
                case Phone.WLAN_DataRate.WLAN_3_MCS118:
                case Phone.WLAN_DataRate.WLAN_3_MCS119:
                    return 3;
                case Phone.WLAN_DataRate.WLAN_3_MCS120:
                case Phone.WLAN_DataRate.WLAN_3_MCS121:
                case Phone.WLAN_DataRate.WLAN_3_MCS122:
                case Phone.WLAN_DataRate.WLAN_3_MCS123:
                case Phone.WLAN_DataRate.WLAN_3_MCS124:
                case Phone.WLAN_DataRate.WLAN_3_MCS125:
                case Phone.WLAN_DataRate.WLAN_3_MCS126:
                case Phone.WLAN_DataRate.WLAN_3_MCS127:
                case Phone.WLAN_DataRate.WLAN_3_MCS128:
                case Phone.WLAN_DataRate.WLAN_3_MCS129:
                    return 3;
                case Phone.WLAN_DataRate.WLAN_3_MCS130:
                case Phone.WLAN_DataRate.WLAN_3_MCS131:
                case Phone.WLAN_DataRate.WLAN_3_MCS132:
                case Phone.WLAN_DataRate.WLAN_3_MCS133:
                case Phone.WLAN_DataRate.WLAN_3_MCS134:
                case Phone.WLAN_DataRate.WLAN_3_MCS135:
                case Phone.WLAN_DataRate.WLAN_3_MCS136:
                case Phone.WLAN_DataRate.WLAN_3_MCS137:
                case Phone.WLAN_DataRate.WLAN_3_MCS138:
                case Phone.WLAN_DataRate.WLAN_3_MCS139:
                    return 3;
                case Phone.WLAN_DataRate.WLAN_3_MCS140:
                case Phone.WLAN_DataRate.WLAN_3_MCS141:
                case Phone.WLAN_DataRate.WLAN_3_MCS142:
                case Phone.WLAN_DataRate.WLAN_3_MCS143:
                case Phone.WLAN_DataRate.WLAN_3_MCS144:
                case Phone.WLAN_DataRate.WLAN_3_MCS145:
                case Phone.WLAN_DataRate.WLAN_3_MCS146:
                case Phone.WLAN_DataRate.WLAN_3_MCS147:
                case Phone.WLAN_DataRate.WLAN_3_MCS148:
                case Phone.WLAN_DataRate.WLAN_3_MCS149:
                    return 3;
                case Phone.WLAN_DataRate.WLAN_3_MCS150:
                case Phone.WLAN_DataRate.WLAN_3_MCS151:
                case Phone.WLAN_DataRate.WLAN_3_MCS152:
                case Phone.WLAN_DataRate.WLAN_3_MCS153:
                case Phone.WLAN_DataRate.WLAN_3_MCS154:
                case Phone.WLAN_DataRate.WLAN_3_MCS155:
                case Phone.WLAN_DataRate.WLAN_3_MCS156:
                case Phone.WLAN_DataRate.WLAN_3_MCS157:
                case Phone.WLAN_DataRate.WLAN_3_MCS158:
                case Phone.WLAN_DataRate.WLAN_3_MCS159:
                    return 4;
                case Phone.WLAN_DataRate.WLAN_3_MCS160:
                case Phone.WLAN_DataRate.WLAN_3_MCS161:
                case Phone.WLAN_DataRate.WLAN_3_MCS162:
                case Phone.WLAN_DataRate.WLAN_3_MCS163:
                case Phone.WLAN_DataRate.WLAN_3_MCS164:
                case Phone.WLAN_DataRate.WLAN_3_MCS165:
                case Phone.WLAN_DataRate.WLAN_3_MCS166:
                case Phone.WLAN_DataRate.WLAN_3_MCS167:
                case Phone.WLAN_DataRate.WLAN_3_MCS168:
                case Phone.WLAN_DataRate.WLAN_3_MCS169:
                    return 4;
                case Phone.WLAN_DataRate.WLAN_3_MCS170:
                case Phone.WLAN_DataRate.WLAN_3_MCS171:
                case Phone.WLAN_DataRate.WLAN_3_MCS172:
                case Phone.WLAN_DataRate.WLAN_3_MCS173:
                case Phone.WLAN_DataRate.WLAN_3_MCS174:
                case Phone.WLAN_DataRate.WLAN_3_MCS175:
                case Phone.WLAN_DataRate.WLAN_3_MCS176:
                case Phone.WLAN_DataRate.WLAN_3_MCS177:
                case Phone.WLAN_DataRate.WLAN_3_MCS178:
                case Phone.WLAN_DataRate.WLAN_3_MCS179:
                    return 4;
                case Phone.WLAN_DataRate.WLAN_3_MCS180:
                case Phone.WLAN_DataRate.WLAN_3_MCS181:
                case Phone.WLAN_DataRate.WLAN_3_MCS182:
                case Phone.WLAN_DataRate.WLAN_3_MCS183:
                case Phone.WLAN_DataRate.WLAN_3_MCS184:
                case Phone.WLAN_DataRate.WLAN_3_MCS185:
                case Phone.WLAN_DataRate.WLAN_3_MCS186:
                case Phone.WLAN_DataRate.WLAN_3_MCS187:
                case Phone.WLAN_DataRate.WLAN_3_MCS188:
                case Phone.WLAN_DataRate.WLAN_3_MCS189:
                    return 1;
                case Phone.WLAN_DataRate.WLAN_3_MCS190:
                case Phone.WLAN_DataRate.WLAN_3_MCS191:
                case Phone.WLAN_DataRate.WLAN_3_MCS192:
                case Phone.WLAN_DataRate.WLAN_3_MCS193:
                case Phone.WLAN_DataRate.WLAN_3_MCS194:
                case Phone.WLAN_DataRate.WLAN_3_MCS195:
                case Phone.WLAN_DataRate.WLAN_3_MCS196:
                case Phone.WLAN_DataRate.WLAN_3_MCS197:
                case Phone.WLAN_DataRate.WLAN_3_MCS198:
                case Phone.WLAN_DataRate.WLAN_3_MCS199:
                    return 2;
                case Phone.WLAN_DataRate.WLAN_4_MCS28:
                case Phone.WLAN_DataRate.WLAN_4_MCS29:
                case Phone.WLAN_DataRate.WLAN_4_MCS30:
                case Phone.WLAN_DataRate.WLAN_4_MCS31:
                case Phone.WLAN_DataRate.WLAN_4_MCS32:
                case Phone.WLAN_DataRate.WLAN_4_MCS33:
                case Phone.WLAN_DataRate.WLAN_4_MCS34:
                case Phone.WLAN_DataRate.WLAN_4_MCS35:
                    return 4;
                case Phone.WLAN_DataRate.WLAN_4_MCS36:
                case Phone.WLAN_DataRate.WLAN_4_MCS37:
                case Phone.WLAN_DataRate.WLAN_4_MCS38:
                case Phone.WLAN_DataRate.WLAN_4_MCS39:
                case Phone.WLAN_DataRate.WLAN_4_MCS40:
                case Phone.WLAN_DataRate.WLAN_4_MCS41:
                case Phone.WLAN_DataRate.WLAN_4_MCS42:
                case Phone.WLAN_DataRate.WLAN_4_MCS43:
                    return 4;
                // No listed block returns 0, so 0 is the only sign that the rate matched none of
                // the cases above.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns true for exactly the four CB40 states (P20N, P20S, S20N, S20S); every CB20 state
        /// and any other value falls to the default and gives false.
        /// </summary>
        private bool cbStateSecondary(Phone.WLAN_Gen6_ChannelBondingState cbState)
        {
            bool retVal = false;
            switch (cbState)
            {
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB40_P20N:
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB40_P20S:
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB40_S20N:
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB40_S20S:
                    retVal = true;
                    break;
                default:
                    break;
            }
            return retVal;
        }


        /// <summary>
        /// Looks up a signed offset from the bonding state and the bandwidth value txRateBW gives
        /// for the rate. The P20N, P20S, S20N and S20S states give -30, -10, 10 and 30 at bandwidth
        /// 20, and -20, -20, 20 and 20 at bandwidth 40. For example, CB20_S20S with a rate of
        /// bandwidth 20 yields 30.
        /// </summary>
        private double GetTxcbStateFreqShift(Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate)
        {
            // Stays 0.00 when the state is none of the eight listed or txRateBW returns anything
            // other than 20, 40, 80 or 160, so such inputs look the same as the 160 case.
            double retVal = 0.00;
            switch (cbState)
            {
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB20_P20N:
                    // txRateBW is called only inside a matched state's case, so an unlisted state
                    // never evaluates it.
                    switch (txRateBW(rate))
                    {
                        case 20:
                            retVal = -30;
                            break;
                        case 40:
                            retVal = -20;
                            break;
                        case 80:
                            // All eight states give -1 for bandwidth 80 and 0 for 160, so those
                            // two results never depend on the primary or secondary position.
                            retVal = -1;
                            break;
                        case 160:
                            retVal = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB20_P20S:
                    switch (txRateBW(rate))
                    {
                        case 20:
                            retVal = -10;
                            break;
                        case 40:
                            retVal = -20;
                            break;
                        case 80:
                            retVal = -1;
                            break;
                        case 160:
                            retVal = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB20_S20N:
                    switch (txRateBW(rate))
                    {
                        case 20:
                            retVal = 10;
                            break;
                        case 40:
                            retVal = 20;
                            break;
                        case 80:
                            retVal = -1;
                            break;
                        case 160:
                            retVal = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB20_S20S:
                    switch (txRateBW(rate))
                    {
                        case 20:
                            retVal = 30;
                            break;
                        case 40:
                            retVal = 20;
                            break;
                        case 80:
                            retVal = -1;
                            break;
                        case 160:
                            retVal = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                // The four CB40 cases repeat the CB20 values exactly, so CB20_P20N and CB40_P20N,
                // for instance, return the same offset for every bandwidth.
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB40_P20N:
                    switch (txRateBW(rate))
                    {
                        case 20:
                            retVal = -30;
                            break;
                        case 40:
                            retVal = -20;
                            break;
                        case 80:
                            retVal = -1;
                            break;
                        case 160:
                            retVal = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB40_P20S:
                    switch (txRateBW(rate))
                    {
                        case 20:
                            retVal = -10;
                            break;
                        case 40:
                            retVal = -20;
                            break;
                        case 80:
                            retVal = -1;
                            break;
                        case 160:
                            retVal = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB40_S20N:
                    switch (txRateBW(rate))
                    {
                        case 20:
                            retVal = 10;
                            break;
                        case 40:
                            retVal = 20;
                            break;
                        case 80:
                            retVal = -1;
                            break;
                        case 160:
                            retVal = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TX_CB40_S20S:
                    switch (txRateBW(rate))
                    {
                        case 20:
                            retVal = 30;
                            break;
                        case 40:
                            retVal = 20;
                            break;
                        case 80:
                            retVal = -1;
                            break;
                        case 160:
                            retVal = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;

            }
            return retVal;
        }
        ////////////////////////////////////////////////////////////////////////////////////////
        //// TX WLAN List Mode Test
        ////////////////////////////////////////////////////////////////////////////////////////

        public bool TxWlanListModeTest_(string csvFileNamePath, int measurementOffsetMsec, int measurementDurationMsec,
            int segmentDurationMsec, int vsaNumAverages, out double[] evmDb, out double[] evmRateMbps, out double[] ampImbDb,
            out double[] phaseImbDeg, out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm, out double[] loLeakageDbc,
            out double[] powerAvgDbm, out double[] marginsViolationPct)
        {
            // Init
            evmDb = new double[] { };
            // Every out array starts as an empty, non-null array, so each early false return below
            // gives the caller zero-length results rather than null.
            evmRateMbps = new double[] { };
            ampImbDb = new double[] { };
            phaseImbDeg = new double[] { };
            carrierFreqErrorPpm = new double[] { };
            symbolClockErrorPpm = new double[] { };
            loLeakageDbc = new double[] { };
            powerAvgDbm = new double[] { };
            marginsViolationPct = new double[] { };
            // Anything thrown inside this block is caught at the end and turned into a false
            // return, while argument and tester checks log their own message and return false
            // directly.
            try
            {
                // Refreshes WLANTestBox before it is checked. Every tester call below casts it to
                // IWCNTesterInterface_SCPI, so a box that does not implement that interface throws
                // InvalidCastException, which the catch turns into false.
                getWLANTestBox();

                // Check WLAN tester libary
                if (WLANTestBox == null)
                {
                    QTALogMgr.Error("TxWlanListModeTest() failed: " +
                        "WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // Check parameters
                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    // Every list command below goes through the SCPI interface, so a tester with
                    // that protocol off is rejected before any phone or tester state is changed.
                    QTALogMgr.Error("TxWlanListModeTest() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                // Zero counts as invalid for all three timing values, so each must be at least 1
                // ms.
                if (measurementOffsetMsec <= 0)
                {
                    QTALogMgr.Error("Failed TxWlanListModeTest(): measurementOffsetMsec <= zero (0).\n");
                    return false;
                }
                if (measurementDurationMsec <= 0)
                {
                    QTALogMgr.Error("Failed TxWlanListModeTest(): measurementDurationMsec <= zero (0).\n");
                    return false;
                }
                if (segmentDurationMsec <= 0)
                {
                    QTALogMgr.Error("Failed TxWlanListModeTest(): segmentDurationMsec <= zero (0).\n");
                    return false;
                }
                // A segment must leave 400 ms after the measurement window. For example, offset
                // 100 ms and duration 200 ms need a segment of at least 100 + 200 + 400 = 700 ms,
                // and 699 is rejected.
                int minimumProcessTimeMsec = 400;
                if (measurementOffsetMsec + measurementDurationMsec + minimumProcessTimeMsec > segmentDurationMsec)
                {
                    QTALogMgr.Error("Failed TxWlanListModeTest(): measurementOffsetMsec + measurementDurationMsec + " +
                        "minimumProcessTimeMsec > segmentDurationMsec.\n");
                    return false;
                }

                // Setup
                List<ListWlan> inputList = new List<ListWlan>();
                // These ListWlan members are set through the type name, so they are static, shared
                // by all ListWlan users and overwritten on each call. ListCount is reset to 0
                // before the CSV is read.
                ListWlan.ListCount = 0;
                ListWlan.MeasurementOffsetMsec = measurementOffsetMsec;
                ListWlan.MeasurementDurationMsec = measurementDurationMsec;
                ListWlan.SegmentDurationMsec = segmentDurationMsec;
                ListWlan.VsaNumAverages = vsaNumAverages;
                ListWlan.VsgNumPackets = 0;
                List<ListWlanEnum> enabledListItems = new List<ListWlanEnum>();
                List<WlanTestSharedInfo.ListWlanPhoneEnum> resultsEnum = new List<WlanTestSharedInfo.ListWlanPhoneEnum>();
                // The comma is passed as fillValue together with the path, and the three new lists
                // are handed to the CSV reader.
                char fillValue = ',';
                WlanTestSharedInfo.GetTxWlanListCsvParameters(csvFileNamePath, inputList, enabledListItems, resultsEnum, fillValue);

                // Compute phone sleep time
                int listModeSleepDurationMsec = 0;
                // The loops index inputList up to ListWlan.ListCount, not inputList.Count. After
                // the CSV call, ListCount must not exceed the list's length, or inputList[i]
                // throws ArgumentOutOfRangeException and the test returns false.
                for (int i = 0; i < ListWlan.ListCount; i++)
                {
                    // Each entry with a nonzero Operation adds one full segment, and entries with
                    // Operation 0 add nothing. For example, five entries with three active and
                    // 1000 ms segments give a 3000 ms sleep.
                    listModeSleepDurationMsec += inputList[i].Operation == 0 ? 0 : segmentDurationMsec;
                }

                // Sanity check
                if (listModeSleepDurationMsec == 0)
                {
                    // An empty list, or one in which every Operation is 0, ends here before the
                    // phone or tester is configured.
                    QTALogMgr.Error("Failed TxWlanListModeTest(): listModeSleepDurationMsec = zero (0).\n");
                    return false;
                }

                // Config TX list WLAN test
                long commandTimeMs = WlanTestSharedInfo.Dut.SetUpListMode();
                Stopwatch stopWatch = Stopwatch.StartNew();
                // The tester reports its own configuration delay, which becomes the lower bound of
                // the wait below; the configure initiate is sent before any waiting.
                long wlanConfigDelayMs = ((IWCNTesterInterface_SCPI)WLANTestBox).ConfigureScpiTxWlanList(inputList, enabledListItems);
                ((IWCNTesterInterface_SCPI)WLANTestBox).InitiateScpiTxWlanListConfigure();
                // Waits for the longer of two times: what remains of the phone's command time, or
                // the tester's delay. For example, commandTimeMs 500 with 120 ms elapsed and
                // wlanConfigDelayMs 200 gives max(380, 200) = 380 ms. If both are zero or
                // negative, no sleep happens.
                long sleepTimeMs = Math.Max(commandTimeMs - stopWatch.ElapsedMilliseconds, wlanConfigDelayMs);
                if (sleepTimeMs > 0) { Thread.Sleep((int)sleepTimeMs); }
                stopWatch.Stop();
                ((IWCNTesterInterface_SCPI)WLANTestBox).QueryWlanOperationComplete();
                ((IWCNTesterInterface_SCPI)WLANTestBox).CheckForListModeError("ListModeConfiguration");

                // Start list with Go packet
                ((IWCNTesterInterface_SCPI)WLANTestBox).InitiateScpiTxWlanList();
                // The tester's list is initiated before the phone receives SetUpListModeOPC and
                // then ListModeGo. ListModeGo gets the same three timing values checked above.
                WlanTestSharedInfo.Dut.SetUpListModeOPC();
                WlanTestSharedInfo.Dut.ListModeGo(measurementOffsetMsec, measurementDurationMsec, segmentDurationMsec);
                // Sleeps for the summed active-segment time, then asks the tester whether the
                // operation has completed; the wait cannot end early.
                Thread.Sleep(listModeSleepDurationMsec);
                ((IWCNTesterInterface_SCPI)WLANTestBox).QueryWlanOperationComplete();

                // Format port mask for query call
                uint[] portMask = new uint[ListWlan.ListCount];
                // The mask array has one slot per counted entry, in list order. An entry with
                // Operation 0 gets 0 whatever its PortMask, and active entries pass their PortMask
                // converted to uint.
                for (int i = 0; i < ListWlan.ListCount; i++)
                {
                    portMask[i] = (uint)(inputList[i].Operation == 0 ? 0 : inputList[i].PortMask);
                }

                // Query WLAN list response
                ((IWCNTesterInterface_SCPI)WLANTestBox).QueryScpiTxWlanList(portMask,
                    out evmDb, out evmRateMbps, out ampImbDb, out phaseImbDeg, out carrierFreqErrorPpm,
                    out symbolClockErrorPpm, out loLeakageDbc, out powerAvgDbm, out marginsViolationPct);

                // Error check
                ((IWCNTesterInterface_SCPI)WLANTestBox).CheckForListModeError("ListModeTest");
            }
            catch (Exception e)
            {
                // Clean up for bad exit
                evmDb = new double[] { };
                // Resets all nine outputs even if QueryScpiTxWlanList had already filled them and
                // a later call threw. A false return therefore never comes with partial results.
                evmRateMbps = new double[] { };
                ampImbDb = new double[] { };
                phaseImbDeg = new double[] { };
                carrierFreqErrorPpm = new double[] { };
                symbolClockErrorPpm = new double[] { };
                loLeakageDbc = new double[] { };
                powerAvgDbm = new double[] { };
                marginsViolationPct = new double[] { };

                // Validation failures are logged through QTALogMgr.Error, while exceptions go
                // through LogError with only the exception message.
                LogError("TxWlanListModeTest_() failed: " + e.Message);
                return false;

            }
            // True only means every step finished without an exception; the measured values are
            // not compared against any limit here.
            return true;
        }
    }
}
