/*
 * Rebuilds the WLAN test page's controls whenever a chip is picked. The chip combo's handler calls
 * SetGUIViewbyID, which reloads the option lists, leaves the OTP dump display if it is open, and,
 * for three chip IDs, rearranges the group boxes and records ChipID. Channel lists come from int
 * pair collections or from the RegDomains table, depending on the HT mode text and on whether
 * cbRegDomain is visible. Rate lists are picked by the exact HT mode text. The form's controls are
 * the shared state, so cmbHtMode must be filled before the channel and rate loaders read it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using QRCT.QMSLWrapper;
using System.Collections.Generic;

namespace QRCT.GUI
{
    public partial class pageWLANPritebexQC : genericTestApi
    {
        /// <summary>
        /// Refreshes the whole view before the chip text is handed to saveChipSelection, so the
        /// view is rebuilt for every selection change, not only for the three chips handled in
        /// SetGUIViewbyID.
        /// </summary>
        private void cmbChipID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetGUIViewbyID();
            saveChipSelection(cmbChipID.Text);
        }

        //This function loads/clears the comboboxes depending on what chip is selected
        void SetGUIViewbyID()
        {
            // The loaders run in this order before any visibility change. LoadHtMode must come
            // before LoadTxRate, because LoadTxRate picks its list from cmbHtMode.Text and would
            // otherwise read a stale or empty mode.
            LoadOtherComboItems();
            LoadHtMode();
            LoadTxMode();
            LoadTxRate();
            LoadRxRate();
            LoadTxChain();
            LoadRxChain();

            // The button caption doubles as the OTP dump state: while it reads "Exit OTP Dump" the
            // dump display is open, so it is closed before the new chip's layout is applied.
            if (bnOtpDump.Text == "Exit OTP Dump")
            {
                ExitFromOTPDumpDisplay();
            }

            // The comparison is case-insensitive through ToUpper, so "qc6174" also matches. Any
            // other chip text gets only the list reloads above, and its group visibility, channel
            // lists and ChipID stay as they were.
            if (cmbChipID.Text.ToUpper() == "QC9800"
                || cmbChipID.Text.ToUpper() == "QC6174"
                || cmbChipID.Text.ToUpper() == "QC9900")
            {
                // These three chips share one layout. The start, MAC, register and OTP groups are
                // shown, while the sleep, thermal, driver, OTP MAC and self-init groups are
                // hidden.
                gbStartDUT.Visible = true;
                gbStartDUT.Visible = true;
                gbSleep.Visible = false;
                gbThermal.Visible = false;
                gbSetDriver.Visible = false;
                cmbTxChain.Enabled = true;
                cmbRxChain.Enabled = true;
                // All six BSSID byte boxes are enabled together, so the whole address can be
                // edited for these chips.
                txbbssid0.Enabled = true;
                txbbssid1.Enabled = true;
                txbbssid2.Enabled = true;
                txbbssid3.Enabled = true;
                txbbssid4.Enabled = true;
                txbbssid5.Enabled = true;
                gbMacSetting.Visible = true;
                gbSetOtpMac.Visible = false;
                gbSetMac.Visible = true;
                gbGetMac.Visible = true;
                gbRegisterSettings.Visible = true;
                gbOtpSettings.Visible = true;
                gbSelfInit.Visible = false;
                bnOtpDump.Visible = true;
                // The channel lists are reloaded only here, after LoadHtMode has filled cmbHtMode.
                // Which source they use depends on cbRegDomain.Visible, and this method never
                // changes that.
                loadTxChannels();
                loadRxChannels();
                cmbRxDataRate.Enabled = true;
                gainIndex.Enabled = true;
                dacGain.Enabled = true;
                paCfg.Enabled = true;
                cmbAgg.Enabled = true;
                cmbIfs.Enabled = true;
                // Fixed pixel geometry: inside the 341 x 253 gbMacSetting, gbSetMac sits at y 22
                // and gbGetMac at y 135, so the two stack vertically.
                gbMacSetting.Size = new System.Drawing.Size(341, 253);
                gbSetMac.Location = new System.Drawing.Point(6, 22);
                gbGetMac.Location = new System.Drawing.Point(6, 135);
                // Maps the upper-cased text to ArID. QC9900 and QC9800 are tested explicitly, and
                // the final else can only be QC6174, because the outer condition admits just these
                // three texts.
                if (cmbChipID.Text.ToUpper() == "QC9900")
                    ChipID = ArID.QC9900;
                else if (cmbChipID.Text.ToUpper() == "QC9800")
                    ChipID = ArID.Qc9800;
                else ChipID = ArID.QC6174;
            }
        }

        void loadTxChannels()
        {
            // The list is cleared first. When the regulatory domain lookup finds no entry, it adds
            // nothing, and the list stays empty.
            cmbTxCh.Items.Clear();

            // DSRC is tested before the regulatory domain, so a DSRC mode always uses
            // channelNumbers11p, even when cbRegDomain is visible.
            if (cmbHtMode.Text.StartsWith("DSRC"))
            {
                foreach (KeyValuePair<int, int> i in channelNumbers11p)
                {
                    // Each entry shows the pair's Value, then its Key in parentheses. A pair with
                    // Key 5 and Value 9 becomes "9 (5)".
                    cmbTxCh.Items.Add(i.Value.ToString() + " (" + i.Key.ToString() + ")");
                }
            }
            //don't load raw channel numbers if using a regulatory domain
            else if (cbRegDomain.Visible)
            {
                loadRegDomainTxChannels();
            }
            else
            {
                foreach (KeyValuePair<int, int> i in channelNumbers)
                {
                    cmbTxCh.Items.Add(i.Value.ToString() + " (" + i.Key.ToString() + ")");
                }
            }

            // Setting SelectedIndex to 0 on an empty ComboBox throws ArgumentOutOfRangeException,
            // so the first item is selected only when there is one.
            if (cmbTxCh.Items.Count > 0) cmbTxCh.SelectedIndex = 0;
        }

        void loadRxChannels()
        {
            // Mirrors loadTxChannels for the receive list. The DSRC test still reads cmbHtMode,
            // while loadRegDomainRxChannels picks the width from cmbHtModeRx.
            cmbRxCh.Items.Clear();

            if (cmbHtMode.Text.StartsWith("DSRC"))
            {
                foreach (KeyValuePair<int, int> i in channelNumbers11p)
                {
                    cmbRxCh.Items.Add(i.Value.ToString() + " (" + i.Key.ToString() + ")");
                }
            }
            //don't load raw channel numbers if using a regulatory domain
            else if (cbRegDomain.Visible)
            {
                loadRegDomainRxChannels();
            }
            else
            {
                foreach (KeyValuePair<int, int> i in channelNumbers)
                {
                    cmbRxCh.Items.Add(i.Value.ToString() + " (" + i.Key.ToString() + ")");
                }
            }

            // The same empty-list guard as the transmit side.
            if (cmbRxCh.Items.Count > 0) cmbRxCh.SelectedIndex = 0;
        }

        void loadRegDomainTxChannels()
        {
            // RegDomainEntry must be a struct, since each field is assigned before the local is
            // used. The one-element arrays only complete that assignment and are never iterated,
            // because an unmatched entry keeps an empty regDomain and is rejected below.
            RegDomainEntry tmpEntry;
            tmpEntry.regDomain = "";
            tmpEntry.channels20MHz = new String[1];
            tmpEntry.channels40MHz = new String[1];
            tmpEntry.channels80MHz = new String[1];

            //make sure the selected regulatory domain has entries in our array
            foreach (RegDomainEntry entry in RegDomains)
            {
                // Ordinal, case-sensitive match against the selected domain. The first match wins
                // and later duplicates are ignored. A null SelectedItem casts to null and matches
                // nothing.
                if (entry.regDomain == (String)cbRegDomain.SelectedItem)
                {
                    tmpEntry = entry;
                    break;
                }
            }

            // With no match, cmbTxCh is left as loadTxChannels cleared it, and its selection is
            // not touched here.
            if (tmpEntry.regDomain != "")//make sure something was found
            {
                // The width comes from the selected pair's displayMember and is tested with
                // Contains. "HT40" therefore also matches "VHT40+", and "HT80" matches "VHT80_0".
                // Any other mode falls back to the 20 MHz list. An item must be selected in
                // cmbHtMode for the cast to work.
                cmbTxCh.Items.Clear();
                //load channel numbers
                if (((CFtmDataPair)cmbHtMode.SelectedItem).displayMember.Contains("HT40"))
                {
                    foreach (String s in tmpEntry.channels40MHz)
                    {
                        cmbTxCh.Items.Add(s);
                    }
                }
                else if (((CFtmDataPair)cmbHtMode.SelectedItem).displayMember.Contains("HT80"))
                {
                    foreach (String s in tmpEntry.channels80MHz)
                    {
                        cmbTxCh.Items.Add(s);
                    }
                }
                else
                {

                    foreach (String s in tmpEntry.channels20MHz)
                    {
                        // An entry containing "(2484)" is dropped only when the mode text lacks
                        // "CCK" and the domain text contains "JAPAN". With domain "Japan" and mode
                        // "No HT" it is skipped. With mode "CCK" or any other domain it is kept.
                        if (!s.Contains("(2484)") ||
                            cmbHtMode.Text.ToUpper().Contains("CCK") ||
                            !cbRegDomain.Text.ToUpper().Contains("JAPAN"))
                        {
                            cmbTxCh.Items.Add(s);
                        }
                    }

                }

                // When no entry survives the filter, the text is cleared so the box does not show
                // a stale channel.
                if (cmbTxCh.Items.Count > 0) cmbTxCh.SelectedIndex = 0;
                else cmbTxCh.Text = "";
            }
        }

        void loadRegDomainRxChannels()
        {
            // Same lookup as the transmit loader, using the same table and the same empty
            // regDomain for "not found".
            RegDomainEntry tmpEntry;
            tmpEntry.regDomain = "";
            tmpEntry.channels20MHz = new String[1];
            tmpEntry.channels40MHz = new String[1];
            tmpEntry.channels80MHz = new String[1];

            //make sure the selected regulatory domain has entries in our array
            foreach (RegDomainEntry entry in RegDomains)
            {
                // Both loaders match against the same cbRegDomain, so transmit and receive always
                // use the same domain.
                if (entry.regDomain == (String)cbRegDomain.SelectedItem)
                {
                    tmpEntry = entry;
                    break;
                }
            }

            if (tmpEntry.regDomain != "")//make sure something was found
            {
                // Cleared only after a match, like the transmit side.
                cmbRxCh.Items.Clear();
                //load channel numbers
                if (((CFtmDataPair)cmbHtModeRx.SelectedItem).displayMember.Contains("HT40"))
                {
                    foreach (String s in tmpEntry.channels40MHz)
                    {
                        cmbRxCh.Items.Add(s);
                    }
                }
                else if (((CFtmDataPair)cmbHtModeRx.SelectedItem).displayMember.Contains("HT80"))
                {
                    foreach (String s in tmpEntry.channels80MHz)
                    {
                        cmbRxCh.Items.Add(s);
                    }
                }
                else
                {

                    foreach (String s in tmpEntry.channels20MHz)
                    {
                        // The same "(2484)" rule, with the CCK test applied to the receive mode
                        // text.
                        if (!s.Contains("(2484)") ||
                            cmbHtModeRx.Text.ToUpper().Contains("CCK") ||
                            !cbRegDomain.Text.ToUpper().Contains("JAPAN"))
                        {
                            cmbRxCh.Items.Add(s);
                        }
                    }

                }

                // Selects the first channel or blanks the text when the list is empty.
                if (cmbRxCh.Items.Count > 0) cmbRxCh.SelectedIndex = 0;
                else cmbRxCh.Text = "";
            }
        }

        void LoadTxMode()
        {
            // Each pair holds a display caption and the code carried with it. The codes are not in
            // list order (3, 0, 1, 2, 4, 5, 6, 8), so the position of an item cannot stand in for
            // its code.
            ArrayList Tx = new ArrayList();
            Tx.Add(new CFtmDataPair("Cont. Tx TX99", "3"));
            Tx.Add(new CFtmDataPair("Disable Tx", "0"));
            Tx.Add(new CFtmDataPair("Cont. Unmod Tx (Sine)", "1"));
            Tx.Add(new CFtmDataPair("Cont. Mod Tx Frame", "2"));
            Tx.Add(new CFtmDataPair("Cont. Tx TX100", "4"));
            Tx.Add(new CFtmDataPair("OFFSET Tone", "5"));
            Tx.Add(new CFtmDataPair("PSATCal", "6"));
            Tx.Add(new CFtmDataPair("CLPC Packet", "8"));

            ComboDataBind(cmbTxMode, Tx);
        }

        void LoadTxRate()
        {
            ArrayList Rate = new ArrayList();
            Rate.Clear();
            // The mode text must match exactly and case-sensitively. "HT40+" and "HT40-" share one
            // list, as do "VHT40+"/"VHT40-" and the four VHT80 variants.
            if (cmbHtMode.Text == "No HT")
            {
                Rate.Add(new CFtmDataPair("RATE_6Mbps", "8"));
                Rate.Add(new CFtmDataPair("RATE_9Mbps", "9"));
                Rate.Add(new CFtmDataPair("RATE_12Mbps", "10"));
                Rate.Add(new CFtmDataPair("RATE_18Mbps", "11"));
                Rate.Add(new CFtmDataPair("RATE_24Mbps", "12"));
                Rate.Add(new CFtmDataPair("RATE_36Mbps", "13"));
                Rate.Add(new CFtmDataPair("RATE_48Mbps", "14"));
                Rate.Add(new CFtmDataPair("RATE_54Mbps", "15"));
            }
            else if (cmbHtMode.Text == "CCK")
            {
                Rate.Add(new CFtmDataPair("RATE_1Mbps_L", "0"));
                Rate.Add(new CFtmDataPair("RATE_2Mbps_L", "1"));
                Rate.Add(new CFtmDataPair("RATE_2Mbps_S", "2"));
                Rate.Add(new CFtmDataPair("RATE_5_5Mbps_L", "3"));
                Rate.Add(new CFtmDataPair("RATE_5_5Mbps_S", "4"));
                Rate.Add(new CFtmDataPair("RATE_11Mbps_L", "5"));
                Rate.Add(new CFtmDataPair("RATE_11Mbps_S", "6"));
            }
            else if (cmbHtMode.Text == "HT20")
            {
                // HT20 codes come in runs of eight: MCS 0-7 carry 16-23, MCS 8-15 carry 32-39, and
                // MCS 16-23 carry 48-55, so MCS 8 is 32, not 24.
                Rate.Add(new CFtmDataPair("RATE_MCS_0_20", "16"));
                Rate.Add(new CFtmDataPair("RATE_MCS_1_20", "17"));
                Rate.Add(new CFtmDataPair("RATE_MCS_2_20", "18"));
                Rate.Add(new CFtmDataPair("RATE_MCS_3_20", "19"));
                Rate.Add(new CFtmDataPair("RATE_MCS_4_20", "20"));
                Rate.Add(new CFtmDataPair("RATE_MCS_5_20", "21"));
                Rate.Add(new CFtmDataPair("RATE_MCS_6_20", "22"));
                Rate.Add(new CFtmDataPair("RATE_MCS_7_20", "23"));
                Rate.Add(new CFtmDataPair("RATE_MCS_8_20", "32"));
                Rate.Add(new CFtmDataPair("RATE_MCS_9_20", "33"));
                Rate.Add(new CFtmDataPair("RATE_MCS_10_20", "34"));
                Rate.Add(new CFtmDataPair("RATE_MCS_11_20", "35"));
                Rate.Add(new CFtmDataPair("RATE_MCS_12_20", "36"));
                Rate.Add(new CFtmDataPair("RATE_MCS_13_20", "37"));
                Rate.Add(new CFtmDataPair("RATE_MCS_14_20", "38"));
                Rate.Add(new CFtmDataPair("RATE_MCS_15_20", "39"));
                Rate.Add(new CFtmDataPair("RATE_MCS_16_20", "48"));
                Rate.Add(new CFtmDataPair("RATE_MCS_17_20", "49"));
                Rate.Add(new CFtmDataPair("RATE_MCS_18_20", "50"));
                Rate.Add(new CFtmDataPair("RATE_MCS_19_20", "51"));
                Rate.Add(new CFtmDataPair("RATE_MCS_20_20", "52"));
                Rate.Add(new CFtmDataPair("RATE_MCS_21_20", "53"));
                Rate.Add(new CFtmDataPair("RATE_MCS_22_20", "54"));
                Rate.Add(new CFtmDataPair("RATE_MCS_23_20", "55"));
            }
            else if (cmbHtMode.Text == "VHT20")
            {
                // VHT20 codes come in runs of ten: MCS 0-9 carry 64-73, 10-19 carry 100-109, 20-29
                // carry 136-145, and 30-39 carry 192-201.
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_0_20", "64"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_1_20", "65"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_2_20", "66"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_3_20", "67"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_4_20", "68"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_5_20", "69"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_6_20", "70"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_7_20", "71"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_8_20", "72"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_9_20", "73"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_10_20", "100"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_11_20", "101"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_12_20", "102"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_13_20", "103"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_14_20", "104"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_15_20", "105"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_16_20", "106"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_17_20", "107"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_18_20", "108"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_19_20", "109"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_20_20", "136"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_21_20", "137"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_22_20", "138"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_23_20", "139"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_24_20", "140"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_25_20", "141"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_26_20", "142"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_27_20", "143"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_28_20", "144"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_29_20", "145"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_30_20", "192"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_31_20", "193"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_32_20", "194"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_33_20", "195"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_34_20", "196"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_35_20", "197"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_36_20", "198"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_37_20", "199"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_38_20", "200"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_39_20", "201"));

            }
            else if (cmbHtMode.Text == "HT40+" ||
                    cmbHtMode.Text == "HT40-")
            {
                // HT40 uses the same run layout as HT20, shifted by 8: 24-31, 40-47 and 56-63.
                Rate.Add(new CFtmDataPair("RATE_MCS_0_40", "24"));
                Rate.Add(new CFtmDataPair("RATE_MCS_1_40", "25"));
                Rate.Add(new CFtmDataPair("RATE_MCS_2_40", "26"));
                Rate.Add(new CFtmDataPair("RATE_MCS_3_40", "27"));
                Rate.Add(new CFtmDataPair("RATE_MCS_4_40", "28"));
                Rate.Add(new CFtmDataPair("RATE_MCS_5_40", "29"));
                Rate.Add(new CFtmDataPair("RATE_MCS_6_40", "30"));
                Rate.Add(new CFtmDataPair("RATE_MCS_7_40", "31"));
                Rate.Add(new CFtmDataPair("RATE_MCS_8_40", "40"));
                Rate.Add(new CFtmDataPair("RATE_MCS_9_40", "41"));
                Rate.Add(new CFtmDataPair("RATE_MCS_10_40", "42"));
                Rate.Add(new CFtmDataPair("RATE_MCS_11_40", "43"));
                Rate.Add(new CFtmDataPair("RATE_MCS_12_40", "44"));
                Rate.Add(new CFtmDataPair("RATE_MCS_13_40", "45"));
                Rate.Add(new CFtmDataPair("RATE_MCS_14_40", "46"));
                Rate.Add(new CFtmDataPair("RATE_MCS_15_40", "47"));
                Rate.Add(new CFtmDataPair("RATE_MCS_16_40", "56"));
                Rate.Add(new CFtmDataPair("RATE_MCS_17_40", "57"));
                Rate.Add(new CFtmDataPair("RATE_MCS_18_40", "58"));
                Rate.Add(new CFtmDataPair("RATE_MCS_19_40", "59"));
                Rate.Add(new CFtmDataPair("RATE_MCS_20_40", "60"));
                Rate.Add(new CFtmDataPair("RATE_MCS_21_40", "61"));
                Rate.Add(new CFtmDataPair("RATE_MCS_22_40", "62"));
                Rate.Add(new CFtmDataPair("RATE_MCS_23_40", "63"));
            }
            else if (cmbHtMode.Text == "VHT40+" ||
                    cmbHtMode.Text == "VHT40-")
            {
                // VHT40 runs are 76-85, 112-121, 148-157 and 202-211, each 12 above the VHT20 run
                // in the same position except the last, which is 10 above.
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_0_40", "76"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_1_40", "77"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_2_40", "78"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_3_40", "79"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_4_40", "80"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_5_40", "81"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_6_40", "82"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_7_40", "83"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_8_40", "84"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_9_40", "85"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_10_40", "112"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_11_40", "113"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_12_40", "114"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_13_40", "115"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_14_40", "116"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_15_40", "117"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_16_40", "118"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_17_40", "119"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_18_40", "120"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_19_40", "121"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_20_40", "148"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_21_40", "149"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_22_40", "150"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_23_40", "151"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_24_40", "152"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_25_40", "153"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_26_40", "154"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_27_40", "155"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_28_40", "156"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_29_40", "157"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_30_40", "202"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_31_40", "203"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_32_40", "204"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_33_40", "205"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_34_40", "206"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_35_40", "207"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_36_40", "208"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_37_40", "209"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_38_40", "210"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_39_40", "211"));
            }
            else if (cmbHtMode.Text == "VHT80_0" ||
                    cmbHtMode.Text == "VHT80_1" ||
                    cmbHtMode.Text == "VHT80_2" ||
                    cmbHtMode.Text == "VHT80_3")
            {
                // VHT80 runs are 88-97, 124-133, 160-169 and 212-221.
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_0_80", "88"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_1_80", "89"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_2_80", "90"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_3_80", "91"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_4_80", "92"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_5_80", "93"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_6_80", "94"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_7_80", "95"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_8_80", "96"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_9_80", "97"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_10_80", "124"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_11_80", "125"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_12_80", "126"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_13_80", "127"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_14_80", "128"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_15_80", "129"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_16_80", "130"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_17_80", "131"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_18_80", "132"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_19_80", "133"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_20_80", "160"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_21_80", "161"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_22_80", "162"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_23_80", "163"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_24_80", "164"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_25_80", "165"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_26_80", "166"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_27_80", "167"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_28_80", "168"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_29_80", "169"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_30_80", "212"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_31_80", "213"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_32_80", "214"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_33_80", "215"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_34_80", "216"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_35_80", "217"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_36_80", "218"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_37_80", "219"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_38_80", "220"));
                Rate.Add(new CFtmDataPair("RATE_AC_MCS_39_80", "221"));
            }
            else if (cmbHtMode.Text == "DSRC5")
            {
                // DSRC5, DSRC10 and DSRC20 each hold eight codes, at 1008-1015, 1108-1115 and
                // 1208-1215.
                Rate.Add(new CFtmDataPair("RATE_P_1p5Mbps_5", "1008"));
                Rate.Add(new CFtmDataPair("RATE_P_2p25Mbps_5", "1009"));
                Rate.Add(new CFtmDataPair("RATE_P_3Mbps_5", "1010"));
                Rate.Add(new CFtmDataPair("RATE_P_4p5Mbps_5", "1011"));
                Rate.Add(new CFtmDataPair("RATE_P_6Mbps_5", "1012"));
                Rate.Add(new CFtmDataPair("RATE_P_9Mbps_5", "1013"));
                Rate.Add(new CFtmDataPair("RATE_P_12Mbps_5", "1014"));
                Rate.Add(new CFtmDataPair("RATE_P_13p5Mbps_5", "1015"));
            }
            else if (cmbHtMode.Text == "DSRC10")
            {
                Rate.Add(new CFtmDataPair("RATE_P_3Mbps_10", "1108"));
                Rate.Add(new CFtmDataPair("RATE_P_4p5Mbps_10", "1109"));
                Rate.Add(new CFtmDataPair("RATE_P_6Mbps_10", "1110"));
                Rate.Add(new CFtmDataPair("RATE_P_9Mbps_10", "1111"));
                Rate.Add(new CFtmDataPair("RATE_P_12Mbps_10", "1112"));
                Rate.Add(new CFtmDataPair("RATE_P_18Mbps_10", "1113"));
                Rate.Add(new CFtmDataPair("RATE_P_24Mbps_10", "1114"));
                Rate.Add(new CFtmDataPair("RATE_P_27Mbps_10", "1115"));
            }
            else if (cmbHtMode.Text == "DSRC20")
            {
                Rate.Add(new CFtmDataPair("RATE_P_6Mbps_20", "1208"));
                Rate.Add(new CFtmDataPair("RATE_P_95Mbps_20", "1209"));
                Rate.Add(new CFtmDataPair("RATE_P_12Mbps_20", "1210"));
                Rate.Add(new CFtmDataPair("RATE_P_18Mbps_20", "1211"));
                Rate.Add(new CFtmDataPair("RATE_P_24Mbps_20", "1212"));
                Rate.Add(new CFtmDataPair("RATE_P_36Mbps_20", "1213"));
                Rate.Add(new CFtmDataPair("RATE_P_48Mbps_20", "1214"));
                Rate.Add(new CFtmDataPair("RATE_P_54Mbps_20", "1215"));
            }

            // If the mode text matches none of the branches, an empty list is bound, so the rate
            // combo has no choices until a known mode is selected and this method runs again.
            ComboDataBind(cmbTxDataRate, Rate);
        }
    }
}
