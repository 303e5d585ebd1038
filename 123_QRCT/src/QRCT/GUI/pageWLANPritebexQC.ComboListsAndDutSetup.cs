/*
 * Fills the WLAN page's combo boxes with display-label/code pairs through ComboDataBind, and reads
 * the device settings from a DUT setup XML file. LoadHtMode binds one mode list to both the Tx and
 * Rx mode combos and then attaches their SelectedIndexChanged handlers. LoadRxRate picks its rate
 * list from the current text of cmbHtModeRx, so it only yields entries once that combo holds one
 * of the labels LoadHtMode adds. bnLoadDUTSetUpF_Click puts the chosen path into txBLoadDUT and
 * passes it to saveLoadDutConfigFilePath. GetDeviceConfiguration later reads the path from that
 * same text box and sets strDeviceId, strDeviceLibrary and strBoardData from the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using QCN;

namespace QRCT.GUI
{
    public partial class pageWLANPritebexQC : genericTestApi
    {

        #region Load Combo Items Methods

        /// <summary>
        /// Chooses the rate list by exact, case-sensitive comparison of cmbHtModeRx.Text with the
        /// mode labels. Each pair holds a display name and the rate code as a string. If the text
        /// matches no branch, for example when it is empty, no entries are added and an empty list
        /// is bound.
        /// </summary>
        private void LoadRxRate()
        {
            ArrayList l = new ArrayList();
            l.Clear();
            // The mode strings must match the labels added in LoadHtMode character for character,
            // or that mode falls through to the empty list.
            if (cmbHtModeRx.Text == "No HT") {
                l.Add(new CFtmDataPair("RATE_6Mbps", "7"));
                l.Add(new CFtmDataPair("RATE_9Mbps", "8"));
                l.Add(new CFtmDataPair("RATE_12Mbps", "9"));
                l.Add(new CFtmDataPair("RATE_18Mbps", "10"));
                l.Add(new CFtmDataPair("RATE_24Mbps", "11"));
                l.Add(new CFtmDataPair("RATE_36Mbps", "12"));
                l.Add(new CFtmDataPair("RATE_48Mbps", "13"));
                l.Add(new CFtmDataPair("RATE_54Mbps", "14"));
            } else if(cmbHtModeRx.Text == "CCK") {
                l.Add(new CFtmDataPair("RATE_1Mbps_L", "0"));
                l.Add(new CFtmDataPair("RATE_2Mbps_L", "1"));
                l.Add(new CFtmDataPair("RATE_2Mbps_S", "2"));
                l.Add(new CFtmDataPair("RATE_5_5Mbps_L", "3"));
                l.Add(new CFtmDataPair("RATE_5_5Mbps_S", "4"));
                l.Add(new CFtmDataPair("RATE_11Mbps_L", "5"));
                l.Add(new CFtmDataPair("RATE_11Mbps_S", "6"));
            } else if (cmbHtModeRx.Text == "HT20") {
                // HT20 codes come in three blocks rather than one run. MCS 0–7 map to 15–22, MCS
                // 8–15 to 61–68 and MCS 16–23 to 107–114, so no single offset gives the code from
                // the MCS index. For example, MCS 9 gives 62.
                l.Add(new CFtmDataPair("RATE_MCS_0_20", "15"));
                l.Add(new CFtmDataPair("RATE_MCS_1_20", "16"));
                l.Add(new CFtmDataPair("RATE_MCS_2_20", "17"));
                l.Add(new CFtmDataPair("RATE_MCS_3_20", "18"));
                l.Add(new CFtmDataPair("RATE_MCS_4_20", "19"));
                l.Add(new CFtmDataPair("RATE_MCS_5_20", "20"));
                l.Add(new CFtmDataPair("RATE_MCS_6_20", "21"));
                l.Add(new CFtmDataPair("RATE_MCS_7_20", "22"));
                l.Add(new CFtmDataPair("RATE_MCS_8_20", "61"));
                l.Add(new CFtmDataPair("RATE_MCS_9_20", "62"));
                l.Add(new CFtmDataPair("RATE_MCS_10_20", "63"));
                l.Add(new CFtmDataPair("RATE_MCS_11_20", "64"));
                l.Add(new CFtmDataPair("RATE_MCS_12_20", "65"));
                l.Add(new CFtmDataPair("RATE_MCS_13_20", "66"));
                l.Add(new CFtmDataPair("RATE_MCS_14_20", "67"));
                l.Add(new CFtmDataPair("RATE_MCS_15_20", "68"));
                l.Add(new CFtmDataPair("RATE_MCS_16_20", "107"));
                l.Add(new CFtmDataPair("RATE_MCS_17_20", "108"));
                l.Add(new CFtmDataPair("RATE_MCS_18_20", "109"));
                l.Add(new CFtmDataPair("RATE_MCS_19_20", "110"));
                l.Add(new CFtmDataPair("RATE_MCS_20_20", "111"));
                l.Add(new CFtmDataPair("RATE_MCS_21_20", "112"));
                l.Add(new CFtmDataPair("RATE_MCS_22_20", "113"));
                l.Add(new CFtmDataPair("RATE_MCS_23_20", "114"));
            } else if (cmbHtModeRx.Text == "VHT20") {
                // VHT20 codes come in four blocks: MCS 0–9 map to 31–40, 10–19 to 77–86, 20–29 to
                // 123–132 and 30–39 to 153–162. So MCS 25 gives 128.
                l.Add(new CFtmDataPair("RATE_AC_MCS_0_20", "31"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_1_20", "32"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_2_20", "33"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_3_20", "34"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_4_20", "35"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_5_20", "36"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_6_20", "37"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_7_20", "38"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_8_20", "39"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_9_20", "40"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_10_20", "77"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_11_20", "78"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_12_20", "79"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_13_20", "80"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_14_20", "81"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_15_20", "82"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_16_20", "83"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_17_20", "84"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_18_20", "85"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_19_20", "86"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_20_20", "123"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_21_20", "124"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_22_20", "125"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_23_20", "126"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_24_20", "127"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_25_20", "128"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_26_20", "129"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_27_20", "130"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_28_20", "131"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_29_20", "132"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_30_20", "153"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_31_20", "154"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_32_20", "155"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_33_20", "156"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_34_20", "157"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_35_20", "158"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_36_20", "159"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_37_20", "160"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_38_20", "161"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_39_20", "162"));
            } else if ((cmbHtModeRx.Text == "HT40+") || (cmbHtModeRx.Text == "HT40-")) {
                l.Add(new CFtmDataPair("RATE_MCS_0_40", "23"));
                l.Add(new CFtmDataPair("RATE_MCS_1_40", "24"));
                l.Add(new CFtmDataPair("RATE_MCS_2_40", "25"));
                l.Add(new CFtmDataPair("RATE_MCS_3_40", "26"));
                l.Add(new CFtmDataPair("RATE_MCS_4_40", "27"));
                l.Add(new CFtmDataPair("RATE_MCS_5_40", "28"));
                l.Add(new CFtmDataPair("RATE_MCS_6_40", "29"));
                l.Add(new CFtmDataPair("RATE_MCS_7_40", "30"));
                l.Add(new CFtmDataPair("RATE_MCS_8_40", "69"));
                l.Add(new CFtmDataPair("RATE_MCS_9_40", "70"));
                l.Add(new CFtmDataPair("RATE_MCS_10_40", "71"));
                l.Add(new CFtmDataPair("RATE_MCS_11_40", "72"));
                l.Add(new CFtmDataPair("RATE_MCS_12_40", "73"));
                l.Add(new CFtmDataPair("RATE_MCS_13_40", "74"));
                l.Add(new CFtmDataPair("RATE_MCS_14_40", "75"));
                l.Add(new CFtmDataPair("RATE_MCS_15_40", "76"));
                l.Add(new CFtmDataPair("RATE_MCS_16_40", "115"));
                l.Add(new CFtmDataPair("RATE_MCS_17_40", "116"));
                l.Add(new CFtmDataPair("RATE_MCS_18_40", "117"));
                l.Add(new CFtmDataPair("RATE_MCS_19_40", "118"));
                l.Add(new CFtmDataPair("RATE_MCS_20_40", "119"));
                l.Add(new CFtmDataPair("RATE_MCS_21_40", "120"));
                l.Add(new CFtmDataPair("RATE_MCS_22_40", "121"));
                l.Add(new CFtmDataPair("RATE_MCS_23_40", "122"));
            } else if (cmbHtModeRx.Text == "VHT40+" || cmbHtModeRx.Text == "VHT40-") {
                l.Add(new CFtmDataPair("RATE_AC_MCS_0_40", "41"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_1_40", "42"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_2_40", "43"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_3_40", "44"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_4_40", "45"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_5_40", "46"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_6_40", "47"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_7_40", "48"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_8_40", "49"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_9_40", "50"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_10_40", "87"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_11_40", "88"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_12_40", "89"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_13_40", "90"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_14_40", "91"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_15_40", "92"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_16_40", "93"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_17_40", "94"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_18_40", "95"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_19_40", "96"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_20_40", "133"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_21_40", "134"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_22_40", "135"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_23_40", "136"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_24_40", "137"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_25_40", "138"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_26_40", "139"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_27_40", "140"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_28_40", "141"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_29_40", "142"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_30_40", "163"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_31_40", "164"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_32_40", "165"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_33_40", "166"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_34_40", "167"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_35_40", "168"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_36_40", "169"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_37_40", "170"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_38_40", "171"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_39_40", "172"));
            } else if (cmbHtModeRx.Text == "VHT80_0" || cmbHtModeRx.Text == "VHT80_1" || cmbHtModeRx.Text == "VHT80_2" || cmbHtModeRx.Text == "VHT80_3") {
                l.Add(new CFtmDataPair("RATE_AC_MCS_0_80", "51"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_1_80", "52"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_2_80", "53"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_3_80", "54"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_4_80", "55"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_5_80", "56"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_6_80", "57"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_7_80", "58"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_8_80", "59"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_9_80", "60"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_10_80", "97"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_11_80", "98"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_12_80", "99"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_13_80", "100"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_14_80", "101"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_15_80", "102"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_16_80", "103"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_17_80", "104"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_18_80", "105"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_19_80", "106"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_20_80", "143"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_21_80", "144"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_22_80", "145"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_23_80", "146"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_24_80", "147"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_25_80", "148"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_26_80", "149"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_27_80", "150"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_28_80", "151"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_29_80", "152"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_30_80", "173"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_31_80", "174"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_32_80", "175"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_33_80", "176"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_34_80", "177"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_35_80", "178"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_36_80", "179"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_37_80", "180"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_38_80", "181"));
                l.Add(new CFtmDataPair("RATE_AC_MCS_39_80", "182"));
            } else if (cmbHtModeRx.Text == "DSRC5") {
                l.Add(new CFtmDataPair("RATE_P_1p5Mbps_5", "1008"));
                l.Add(new CFtmDataPair("RATE_P_2p25Mbps_5", "1009"));
                l.Add(new CFtmDataPair("RATE_P_3Mbps_5", "1010"));
                l.Add(new CFtmDataPair("RATE_P_4p5Mbps_5", "1011"));
                l.Add(new CFtmDataPair("RATE_P_6Mbps_5", "1012"));
                l.Add(new CFtmDataPair("RATE_P_9Mbps_5", "1013"));
                l.Add(new CFtmDataPair("RATE_P_12Mbps_5", "1014"));
                l.Add(new CFtmDataPair("RATE_P_13p5Mbps_5", "1015"));
            } else if (cmbHtModeRx.Text == "DSRC10") {
                l.Add(new CFtmDataPair("RATE_P_3Mbps_10", "1108"));
                l.Add(new CFtmDataPair("RATE_P_4p5Mbps_10", "1109"));
                l.Add(new CFtmDataPair("RATE_P_6Mbps_10", "1110"));
                l.Add(new CFtmDataPair("RATE_P_9Mbps_10", "1111"));
                l.Add(new CFtmDataPair("RATE_P_12Mbps_10", "1112"));
                l.Add(new CFtmDataPair("RATE_P_18Mbps_10", "1113"));
                l.Add(new CFtmDataPair("RATE_P_24Mbps_10", "1114"));
                l.Add(new CFtmDataPair("RATE_P_27Mbps_10", "1115"));
            } else if (cmbHtModeRx.Text == "DSRC20") {
                l.Add(new CFtmDataPair("RATE_P_6Mbps_20", "1208"));
                l.Add(new CFtmDataPair("RATE_P_95Mbps_20", "1209"));
                l.Add(new CFtmDataPair("RATE_P_12Mbps_20", "1210"));
                l.Add(new CFtmDataPair("RATE_P_18Mbps_20", "1211"));
                l.Add(new CFtmDataPair("RATE_P_24Mbps_20", "1212"));
                l.Add(new CFtmDataPair("RATE_P_36Mbps_20", "1213"));
                l.Add(new CFtmDataPair("RATE_P_48Mbps_20", "1214"));
                l.Add(new CFtmDataPair("RATE_P_54Mbps_20", "1215"));
            }
            // Binds whichever list the branches built, possibly empty, to the Rx data rate combo.
            ComboDataBind(cmbRxDataRate, l);
        }

        /// <summary>
        /// The mode codes run 0 through 11 and then 13 for DSRC10; no entry uses 12. Each call adds
        /// another subscription to both SelectedIndexChanged events, so calling this twice would
        /// make each handler run twice per change.
        /// </summary>
        private void LoadHtMode()
        {
            ArrayList l = new ArrayList();
            l.Add(new CFtmDataPair("No HT", "0"));
            l.Add(new CFtmDataPair("HT20", "1"));
            l.Add(new CFtmDataPair("HT40+", "2"));
            l.Add(new CFtmDataPair("HT40-", "3"));
            l.Add(new CFtmDataPair("CCK", "4"));
            l.Add(new CFtmDataPair("VHT20", "5"));
            l.Add(new CFtmDataPair("VHT40+", "6"));
            l.Add(new CFtmDataPair("VHT40-", "7"));
            l.Add(new CFtmDataPair("VHT80_0", "8"));
            l.Add(new CFtmDataPair("VHT80_1", "9"));
            l.Add(new CFtmDataPair("VHT80_2", "10"));
            l.Add(new CFtmDataPair("VHT80_3", "11"));
            l.Add(new CFtmDataPair("DSRC10", "13"));            
            ComboDataBind(cmbHtMode, l);
            // The same ArrayList instance goes to both combos, so the Tx and Rx mode combos offer
            // identical labels and codes.
            ComboDataBind(cmbHtModeRx, l); //same
            // The handlers are attached only after both bindings. Any selection change raised
            // while binding happens before these handlers are subscribed.
            cmbHtMode.SelectedIndexChanged += new EventHandler(cmbHtMode_SelectedIndexChanged);
            cmbHtModeRx.SelectedIndexChanged += new EventHandler(cmbHtModeRx_SelectedIndexChanged);
        }

        /// <summary>
        /// Each chain value is a bit mask with bit n set for chain n. For example, TxChain02 is 1 +
        /// 4 = 5, TxChain13 is 2 + 8 = 10 and TxChain0123 is 15. The entries are ordered by
        /// ascending mask value.
        /// </summary>
        private void LoadTxChain()
        {
            ArrayList l = new ArrayList();
            l.Add(new CFtmDataPair("TxChain0", "1"));
            l.Add(new CFtmDataPair("TxChain1", "2"));
            l.Add(new CFtmDataPair("TxChain01", "3"));
            l.Add(new CFtmDataPair("TxChain2", "4"));
            l.Add(new CFtmDataPair("TxChain02", "5"));
            l.Add(new CFtmDataPair("TxChain12", "6"));
            l.Add(new CFtmDataPair("TxChain012", "7"));
            l.Add(new CFtmDataPair("TxChain3", "8"));
            l.Add(new CFtmDataPair("TxChain03", "9"));
            l.Add(new CFtmDataPair("TxChain13", "10"));
            l.Add(new CFtmDataPair("TxChain013", "11"));
            l.Add(new CFtmDataPair("TxChain23", "12"));
            l.Add(new CFtmDataPair("TxChain023", "13"));
            l.Add(new CFtmDataPair("TxChain123", "14"));
            l.Add(new CFtmDataPair("TxChain0123", "15"));            
            ComboDataBind(cmbTxChain,l);
        }

        /// <summary>
        /// The Rx chain values use the same bit mask as the Tx chains: RxChain023 is 1 + 4 + 8 =
        /// 13.
        /// </summary>
        private void LoadRxChain()
        {
            ArrayList l = new ArrayList();
            l.Add(new CFtmDataPair("RxChain0", "1"));
            l.Add(new CFtmDataPair("RxChain1", "2"));
            l.Add(new CFtmDataPair("RxChain01", "3"));
            l.Add(new CFtmDataPair("RxChain2", "4"));
            l.Add(new CFtmDataPair("RxChain02", "5"));
            l.Add(new CFtmDataPair("RxChain12", "6"));
            l.Add(new CFtmDataPair("RxChain012", "7"));
            l.Add(new CFtmDataPair("RxChain3", "8"));
            l.Add(new CFtmDataPair("RxChain03", "9"));
            l.Add(new CFtmDataPair("RxChain13", "10"));
            l.Add(new CFtmDataPair("RxChain013", "11"));
            l.Add(new CFtmDataPair("RxChain23", "12"));
            l.Add(new CFtmDataPair("RxChain023", "13"));
            l.Add(new CFtmDataPair("RxChain123", "14"));
            l.Add(new CFtmDataPair("RxChain0123", "15"));
            ComboDataBind(cmbRxChain, l);
        }
        
        /// <summary>
        /// Reuses one ArrayList for every combo and clears it before each new set. This relies on
        /// ComboDataBind having taken what it needs from the list before the next Clear runs.
        /// </summary>
        private void LoadOtherComboItems()
        {
            ArrayList l = new ArrayList();
            l.Add(new CFtmDataPair("ZEROS", "0"));
            l.Add(new CFtmDataPair("ONES", "1"));
            l.Add(new CFtmDataPair("REPEATING_10", "2"));
            l.Add(new CFtmDataPair("PN7_PATTERN", "3"));
            l.Add(new CFtmDataPair("PN9_PATTERN", "4"));
            l.Add(new CFtmDataPair("PN15_PATTERN", "5"));
            ComboDataBind(cmbTxPattern, l);

            l.Clear();
            l.Add(new CFtmDataPair("Don't Use ", "0"));
            l.Add(new CFtmDataPair("Use", "1"));
            ComboDataBind(cmbShortGuard, l);

            l.Clear();
            l.Add(new CFtmDataPair("ForcedGain", "1"));
            l.Add(new CFtmDataPair("TxPowerAuto", "2"));
            // The three TxPowerForce entries all carry "0". Code that reads this combo can tell
            // them apart only by label or index, not by value.
            l.Add(new CFtmDataPair("TxPowerForce_CLPC", "0"));
            l.Add(new CFtmDataPair("TxPowerForce_SCPC", "0"));
            l.Add(new CFtmDataPair("TxPowerForce_OLPC", "0"));
            l.Add(new CFtmDataPair("ForcedDesiredGain", "4"));
            ComboDataBind(cmbTxPowerControl, l);

            l.Clear();
            // Gives 32 entries, 1 to 32 inclusive, with each label equal to its value.
            for (int i = 1; i <= 32; i++)
            {
                l.Add(new CFtmDataPair(i.ToString(), i.ToString()));
            }
            ComboDataBind(cmbAgg, l);

            l.Clear();
            // These pairs, and the scrambler pairs below, carry int values where the other combos
            // carry strings. Code reading them must expect an int.
            l.Add(new CFtmDataPair("0", 0));
            l.Add(new CFtmDataPair("1", 1));
            l.Add(new CFtmDataPair("-1", -1));
            ComboDataBind(cmbIfs, l);

            l.Clear();
            // The scrambler maps "On" to 0 and "Off" to 1, the reverse of the antenna noise combo
            // below, where "On" is "1".
            l.Add(new CFtmDataPair("On", 0));
            l.Add(new CFtmDataPair("Off", 1));
            ComboDataBind(cmbScramber, l);

            l.Clear();
            l.Add(new CFtmDataPair("Unicast", "0"));
            l.Add(new CFtmDataPair("BroadCast", "1"));
            ComboDataBind(cmbBC, l);

            l.Clear();
            l.Add(new CFtmDataPair("All Frames", "0"));
            l.Add(new CFtmDataPair("Filter (match MAC only)", "1"));
            ComboDataBind(cmbRxMode, l);

            l.Clear();
            l.Add(new CFtmDataPair("Off", "0"));
            l.Add(new CFtmDataPair("On", "1"));
            ComboDataBind(cmbAntNoise, l);
        }
        #endregion

        /// <summary>
        /// Returns false after a warning if the path in txBLoadDUT doesn't end in "xml" or the file
        /// is missing; otherwise it parses the file and returns true. The suffix test is
        /// case-sensitive and doesn't require a dot, so ".XML" fails and "fooxml" passes. Malformed
        /// XML makes doc.Load throw, and nothing here catches it. Keys absent from the file leave
        /// their fields unchanged.
        /// </summary>
        private bool GetDeviceConfiguration() {
            if (!this.txBLoadDUT.Text.EndsWith("xml")) {
                MessageBox.Show("You must select a load DUT setup xml file first.", "setup file select error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!File.Exists(this.txBLoadDUT.Text)) {
                MessageBox.Show("Select Setup file doesn't exist.", "setup file select error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(this.txBLoadDUT.Text);
            // Evaluated from the document node, this path matches only a root element named
            // QRCT_Config. A file with any other root gives an empty node list, sets nothing and
            // still returns true.
            string xpath = "QRCT_Config";
            XmlNodeList nodeList = doc.SelectNodes(xpath);
            IDictionary<string, string> configurations = new Dictionary<string, string>();
            foreach (XmlNode node in nodeList) {
                foreach (XmlNode n in node.ChildNodes) {
                    // Takes only child nodes with exactly two attributes, and reads them by
                    // position, not by name. The first attribute is the key and the second the
                    // value, so <Item a="DeviceId" b="X"/> yields DeviceId → X. Text and comment
                    // nodes have null Attributes and are skipped.
                    if (n.Attributes != null && n.Attributes.Count == 2) {
                        // Adding through the KeyValuePair collection interface throws
                        // ArgumentException when a key repeats. A file that names the same key
                        // twice therefore aborts the read.
                        configurations.Add(new KeyValuePair<string, string>(n.Attributes[0].Value, n.Attributes[1].Value));
                    }
                }
            }

            // Only the three known keys set fields. Any other key is read into the dictionary and
            // then ignored.
            foreach (KeyValuePair<string, string> pair in configurations) {
                if (pair.Key == "DeviceId") {
                    strDeviceId = pair.Value;
                }
                else if(pair.Key == "DeviceLibrary") {
                    strDeviceLibrary = pair.Value;
                }
                else if(pair.Key == "BoardData") {
                    strBoardData = pair.Value;
                }
            }
            return true;
        }

        /// <summary>
        /// Cancelling the dialog, or getting an empty file name, shows a warning and returns early.
        /// In that case txBLoadDUT keeps its previous text and the saved path is not updated.
        /// </summary>
        private void bnLoadDUTSetUpF_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The filter only limits which files the dialog lists. GetDeviceConfiguration checks
            // the extension again on its own.
            openFileDialog.Filter = "xml files (*.xml)|*.xml";
            openFileDialog.Title = "Please select Load DUT setup file";
            if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileName.Length > 0)
            {
                this.txBLoadDUT.Text = openFileDialog.FileName;
            }else
            {
                MessageBox.Show("You must select load DUT setup xml file.", "setup file select error", MessageBoxButtons.OK, MessageBoxIcon.Warning);  
                return;
            }
            // Called only after a successful selection, with the path just written to txBLoadDUT.
            saveLoadDutConfigFilePath(txBLoadDUT.Text);
        }
    }
}
