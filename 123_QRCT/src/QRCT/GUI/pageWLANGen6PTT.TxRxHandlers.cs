/*
 * Event handlers for a WLAN test page that turn control changes into FTM actions, each built as an
 * ftmAction with inputs or outputs bound to controls and run through executeActions. Choosing a
 * radio in cboWlanID rebuilds the TX mode list, the chain choices and the group-box layout, and
 * the chain selected there decides which TX and RX sections updateEnabledSections enables. A timer
 * polls TX status and adds each poll's counts into accumulator fields, which are zeroed when
 * status polling is switched off. Channel and frame changes first ask isTxPktGenOn, stop the
 * packet generator if it was running, apply the change, then restart it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CommandCenter;

namespace QRCT.GUI
{
    public partial class pageWLANGen6PTT : genericTestApi
    {
        #region WCN1314 CLPC file table handlers

        /// <summary>
        /// Initialize the TX Power Lut select combo based on the update type
        /// </summary>
        private void configureTxPowerLutUpdate()
        {
            // Cleared first so repeated calls rebuild the list rather than append to it.
            cboUpdateTxPowerLUT.Items.Clear();
            // 35 entries in a fixed order: index 0 is updateLUT_R2P, then 11b and OFDM, then the
            // fixed entries from 8_5 to 24_0 in half steps.
            cboUpdateTxPowerLUT.Items.AddRange(new Object[] { 
                updateLUT_R2P, updateLUT_11b, updateLUT_ofdm, updateLUT_fixed8_5, 
                updateLUT_fixed9_0, updateLUT_fixed9_5, updateLUT_fixed10_0, updateLUT_fixed10_5,
                updateLUT_fixed11_0, updateLUT_fixed11_5, updateLUT_fixed12_0, updateLUT_fixed12_5,
                updateLUT_fixed13_0, updateLUT_fixed13_5, updateLUT_fixed14_0, updateLUT_fixed14_5,
                updateLUT_fixed15_0, updateLUT_fixed15_5, updateLUT_fixed16_0, updateLUT_fixed16_5,
                updateLUT_fixed17_0, updateLUT_fixed17_5, updateLUT_fixed18_0, updateLUT_fixed18_5,
                updateLUT_fixed19_0, updateLUT_fixed19_5, updateLUT_fixed20_0, updateLUT_fixed20_5,
                updateLUT_fixed21_0, updateLUT_fixed21_5, updateLUT_fixed22_0, updateLUT_fixed22_5,
                updateLUT_fixed23_0, updateLUT_fixed23_5, updateLUT_fixed24_0 });

            // selects R2P by default
            ignoreCboUpdateTxPowerLUTevent = true;
            // Setting SelectedIndex raises the combo's SelectedIndexChanged event, so the flag
            // above is raised before this line to be already set when that event runs.
            cboUpdateTxPowerLUT.SelectedIndex = 0; 
        }
        #endregion

        #region WCN1314 page handlers
        // Handle start/stop TX wavform button clicks
        private void bnTxStart_Click(object sender, EventArgs e)
        {
            // Only the three 36x0 radio names pick a power index source here, and the source is
            // set before the generator starts below; every other radio goes straight to
            // TxPktGenOnOff.
            switch (cboWlanID.Text)
            {
                case strWcn3660:
                case strWcn3680:
                case strWcn3620:
                    // In CLPC mode the fixed radio button selects source 2 and the regulatory one
                    // selects 3; with neither checked no source call is made and the device keeps
                    // whatever it had.
                    if (cboTxPowerControlMode.SelectedItem.ToString() == "CLPC")
                    {
                        if (rbTxPwrFixed.Checked)
                            setTxPwrIndexSource(2);
                        else if(rbTxPwrRegulatory.Checked)
                            setTxPwrIndexSource(3);
                    }
                    break;
                default:
                    break;
            }
            // Runs for every radio, after any source selection above, so the generator starts with
            // the source already chosen.
            TxPktGenOnOff("1");
        }
        private void bnTxStop_Click(object sender, EventArgs e)
        {
            // Stopping does not depend on the selected radio or power mode.
            TxPktGenOnOff("0");
        }

        /// <summary>
        /// Handle WCN radio selection 
        /// </summary>
        private void cboWlanID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These refreshes run before the visibility changes below, and the channel list and
            // gain combos are reloaded at the end, after the chain combo has been rebound.
            configureChannelBonding();
            updateTxMode();
            configureTxCwGen();

            // Show/Hide configuration options. Hide everything unless for WCN3660
            rbRssiCfgCW.Visible = false;
            rbRssiCfgMacFiltered.Visible = false;
            rbRssiCfgNormal.Visible = false;
            gbDPD.Visible = false;
            rbTxPwrFixed.Visible = false;
            rbTxPwrRegulatory.Visible = false;
            // The closed-loop checkbox is the default power control; only the 36x0 branch hides it
            // and puts cboTxPowerControlMode in its place.
            cbTxClosedLoop.Visible = true;
            cboTxPowerControlMode.Visible = false;

            // Each branch adds its own chain choices to this list, and the list is bound to
            // cboChainSelect after the if/else.
            ArrayList chainDataPair = new ArrayList();

            // Need a default entry to make sure combo box is set right
            chainDataPair.Clear();
            // The "NOT SET" text is what cboChainSelect_SelectedIndexChanged and
            // updateEnabledSections check for, so the placeholder sends no chain command and
            // disables every TX and RX section.
            chainDataPair.Add(new CFtmDataPair("NOT SET", (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_NO_RX_TX));

            // WCN1314 gets only the RX or TX single-chain choices, its CLPC file and LUT update
            // groups, no channel bonding and no second RSSI box.
            if (cboWlanID.Text == strWcn1314)
            {
                txtRSSI1.Enabled = false;

                chainDataPair.Add(new CFtmDataPair(strRxEnabled, (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_R0_ON));
                chainDataPair.Add(new CFtmDataPair(strTxEnabled, (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_T0_ON));

                gboxWCN1314CLPCFileLoad.Enabled = true;
                gboxWCN1314CLPCFileLoad.Visible = true;
                gboxWCN1314UpdateTxLUT.Visible = true;
                gboxWcn3660NvFileControl.Visible = false;
                gboxWcn3660NvV3StandAloneFileControl.Visible = false;
                gboxNvV3GetSetFiles.Visible = false;
                cbNVV3OfflineModeEnabled.Visible = false;
                gbox36x0TxMonStatus.Visible = false;
                gboxWCN1314UpdateTxLUT.Enabled = true;
                cboChannelBonding.Enabled = false;
                lblChannelBonding.Enabled = false;
                txtRSSI1.Visible = false;
                lblRSSI1.Visible = false;
            }
            else if (cboWlanID.Text == strWcn3660 
                   || cboWlanID.Text == strWcn3680
                   || cboWlanID.Text == strWcn3620)
            {
                cboTxPowerControlMode.SelectedIndex = 0; // Make sure power control mode is set to default (Off)
                updatePowerInput(0); // Refresh power input box to show GUI power, not raw units

                // Runs after the power mode is reset above, so the raw ADC box or its N/A label
                // follows the new selection.
                EnableRawAdcDisplay();

                txtRSSI1.Enabled = false;

                chainDataPair.Add(new CFtmDataPair(strRxEnabled, (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_R0_ON));
                chainDataPair.Add(new CFtmDataPair(strTxEnabled, (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_T0_ON));

                gboxWCN1314CLPCFileLoad.Enabled = false;
                gboxWCN1314UpdateTxLUT.Enabled = false;
                cboChannelBonding.Enabled = true;
                lblChannelBonding.Enabled = true;
                txtRSSI1.Visible = false;
                lblRSSI1.Visible = false;

                gboxWCN1314CLPCFileLoad.Visible = false;
                gboxWCN1314UpdateTxLUT.Visible = false;
                // The three NV file groups are moved onto the bounds of the WCN1314 CLPC group so
                // they take its place on the page; only the NV file control group is shown
                // afterwards.
                CopyBounds(ref this.gboxWcn3660NvV3StandAloneFileControl, ref this.gboxWCN1314CLPCFileLoad);
                CopyBounds(ref this.gboxWcn3660NvFileControl, ref this.gboxWCN1314CLPCFileLoad);
                CopyBounds(ref this.gboxNvV3GetSetFiles, ref this.gboxWCN1314CLPCFileLoad);
                // The 36x0 status group is placed exactly over the generic TX status group.
                gbox36x0TxMonStatus.Top = gboxTxMonStatus.Top;
                gbox36x0TxMonStatus.Left = gboxTxMonStatus.Left;

                gboxWcn3660NvFileControl.Visible = true;
                gboxWcn3660NvV3StandAloneFileControl.Visible = false;
                // Offline mode is cleared before the checkbox is shown, so a radio switch never
                // starts in offline mode.
                cbNVV3OfflineModeEnabled.Checked = false;
                cbNVV3OfflineModeEnabled.Visible = true;

                rbRssiCfgCW.Visible = true;
                rbRssiCfgMacFiltered.Visible = true;
                rbRssiCfgNormal.Visible = true;
                rbTxPwrFixed.Visible = true;
                rbTxPwrRegulatory.Visible = true;
                // The power control combo takes the closed-loop checkbox's position, and the
                // checkbox is hidden in its favour.
                this.cboTxPowerControlMode.Top = this.cbTxClosedLoop.Top;
                this.cboTxPowerControlMode.Left = this.cbTxClosedLoop.Left;
                cbTxClosedLoop.Visible = false;
                cboTxPowerControlMode.Visible = true;
                gbox36x0TxMonStatus.Visible = true;

                // The 11ac monitor box, label and 80 MHz frame checkbox appear only for WCN3680.
                // SetRxDisableMode still reads chk11ac80Frames while it is hidden, so its checked
                // state keeps affecting the value sent.
                if (cboWlanID.Text == strWcn3680)
                {
                    txt36x0TxMon11acSiso.Visible = true;
                    lbl11acTxMon.Visible = true;
                    chk11ac80Frames.Visible = true;

                }
                else
                {
                    txt36x0TxMon11acSiso.Visible = false;
                    lbl11acTxMon.Visible = false;
                    chk11ac80Frames.Visible = false;
                }

            }
            else
            {
                // Other radios show the raw enum names as display text; updateEnabledSections
                // matches on these exact strings, so changing them here needs the same change
                // there.
                chainDataPair.Add(new CFtmDataPair("PHY_CHAIN_SEL_R0_ON", (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_R0_ON));
                chainDataPair.Add(new CFtmDataPair("PHY_CHAIN_SEL_R0R1_ON", (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_R0R1_ON));
                chainDataPair.Add(new CFtmDataPair("PHY_CHAIN_SEL_T0_ON", (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_T0_ON));
                chainDataPair.Add(new CFtmDataPair("PHY_CHAIN_SEL_T0_R1_ON", (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_T0_R1_ON));
                chainDataPair.Add(new CFtmDataPair("PHY_CHAIN_SEL_R1_ON", (int)PHY_CHAIN_SELECT.PHY_CHAIN_SEL_R1_ON));

                // Only this branch enables and shows the second RSSI box.
                txtRSSI1.Enabled = true;

                gboxWCN1314CLPCFileLoad.Enabled = false;
                gboxWCN1314UpdateTxLUT.Enabled = false;
                cboChannelBonding.Enabled = false;
                lblChannelBonding.Enabled = false;
                txtRSSI1.Visible = true;
                lblRSSI1.Visible = true;

                gboxWCN1314CLPCFileLoad.Visible = false;
                gboxWCN1314UpdateTxLUT.Visible = false;
                gboxWcn3660NvFileControl.Visible = false;
                gboxWcn3660NvV3StandAloneFileControl.Visible = false;
                gboxNvV3GetSetFiles.Visible = false;
                cbNVV3OfflineModeEnabled.Visible = false;
                gbox36x0TxMonStatus.Visible = false;
            }

            // The rebuilt list replaces the previous radio's chain choices, with the "NOT SET"
            // placeholder always first.
            ComboDataBind(this.cboChainSelect, chainDataPair);

            loadChannelList();
            updateTxPktGainCombos();
        }
        private void updateTxMode()
        {
            // The list is rebuilt for each radio: WCN3660 and WCN3620 offer three modes, WCN3680
            // adds 11ac, and every other radio uses "11g" in place of "11a/g".
            cboTxMode.Items.Clear();
            if (cboWlanID.Text == strWcn3660 || cboWlanID.Text == strWcn3620)
            {
                cboTxMode.Items.Add("11b");
                cboTxMode.Items.Add("11a/g");
                cboTxMode.Items.Add("11n");
            }
            else if (cboWlanID.Text == strWcn3680)
            {
                cboTxMode.Items.Add("11b");
                cboTxMode.Items.Add("11a/g");
                cboTxMode.Items.Add("11n");
                cboTxMode.Items.Add("11ac");
            }
            else
            {
                cboTxMode.Items.Add("11b");
                cboTxMode.Items.Add("11g");
                cboTxMode.Items.Add("11n");
            }

            // Index 0 is "11b" in every branch, so the mode resets to 11b before the rate list is
            // refreshed to match it.
            cboTxMode.SelectedIndex = 0;
            updateRates();
        }
        private void timerWlanTxMonitor_Tick(object sender, EventArgs e)
        {
            // Hidden text boxes act as receive targets for status fields that have no visible box
            // in the WCN1312/WCN1314 layout; they are new on each tick.
            TextBox tbGfMimoAcc = new TextBox();
            tbGfMimoAcc.Visible = false;
            TextBox tbMixedMimoAcc = new TextBox();
            tbMixedMimoAcc.Visible = false;
            TextBox tbGfShortAcc = new TextBox();
            tbGfShortAcc.Visible = false;
            ftmAction myAction = new ftmAction(this);

            ArrayList Actions = new ArrayList();
            EnableRawAdcDisplay();

            // By default every counter writes into the 36x0 status boxes; the outputs are added to
            // the query below in the same order as these declarations.
            ftmCtrlData ctrlDataTxPktGenOn = new ftmCtrlData(txtWlanPktGenStatus, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlDataPdRawAdc = new ftmCtrlData(txtPdRawAdc, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlDatatxMonLegacy = new ftmCtrlData(txt36x0TxMonLegacy, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDatatxMon11bShort = new ftmCtrlData(txt36x0TxMon11bShort, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDatatxMon11bLong = new ftmCtrlData(txt36x0TxMon11bLong, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDatatxMon20GfSimo = new ftmCtrlData(txt36x0TxMon20GfSimo, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDatatxMon40GfSiso = new ftmCtrlData(txt36x0TxMon40GfSiso, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDatatxMon20MixedSiso = new ftmCtrlData(txt36x0TxMon20MixedSiso, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDatatxMon40MixedSiso = new ftmCtrlData(txt36x0TxMon40MixedSiso, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDatatxMon11acSiso = new ftmCtrlData(txt36x0TxMon11acSiso, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDatatxMonTotalPkts = new ftmCtrlData(txt36x0TxMonTotalPkts, FTMDATASIZE.FTM_UINT);
            // For WCN1312 and WCN1314 the same slots are sent to the generic status boxes: the 40
            // MHz greenfield slot fills the mixed SIMO box, and three slots go to the hidden
            // boxes.
            if (cboWlanID.Text == strWcn1312 || cboWlanID.Text == strWcn1314)
            {
                ctrlDatatxMonLegacy = new ftmCtrlData(txtTxMonLegacy, FTMDATASIZE.FTM_UINT);
                ctrlDatatxMon11bShort = new ftmCtrlData(txtTxMon11bShort, FTMDATASIZE.FTM_UINT);
                ctrlDatatxMon11bLong = new ftmCtrlData(txtTxMon11bLong, FTMDATASIZE.FTM_UINT);
                ctrlDatatxMon20GfSimo = new ftmCtrlData(txtTxMonGfSimo, FTMDATASIZE.FTM_UINT);
                ctrlDatatxMon40GfSiso = new ftmCtrlData(txtTxMonMixedSimo, FTMDATASIZE.FTM_UINT);
                ctrlDatatxMon20MixedSiso = new ftmCtrlData(tbGfMimoAcc, FTMDATASIZE.FTM_UINT);
                ctrlDatatxMon40MixedSiso = new ftmCtrlData(tbMixedMimoAcc, FTMDATASIZE.FTM_UINT);
                ctrlDatatxMon11acSiso = new ftmCtrlData(tbGfShortAcc, FTMDATASIZE.FTM_UINT);
                ctrlDatatxMonTotalPkts = new ftmCtrlData(txtTxMonTotalPkts, FTMDATASIZE.FTM_UINT);
            }

            myAction = new ftmAction(this);
            myAction.apiTestName = "QLIB_FTM_WLAN_GEN6_QUERY_TX_STATUS";
            myAction.testBriefDesp = "Get Tx Status";
            myAction.addOutput(ctrlDataTxPktGenOn);
            myAction.addOutput(ctrlDataPdRawAdc);
            myAction.addOutput(ctrlDatatxMonLegacy);
            myAction.addOutput(ctrlDatatxMon11bShort);
            myAction.addOutput(ctrlDatatxMon11bLong);
            myAction.addOutput(ctrlDatatxMon20GfSimo);
            myAction.addOutput(ctrlDatatxMon40GfSiso);
            myAction.addOutput(ctrlDatatxMon20MixedSiso);
            myAction.addOutput(ctrlDatatxMon40MixedSiso);
            myAction.addOutput(ctrlDatatxMon11acSiso);
            myAction.addOutput(ctrlDatatxMonTotalPkts);
            Actions = new ArrayList();
            Actions.Add(myAction);
            executeActions(Actions);

            // Only the exact text "1" shows ON; "0", empty or any other reply shows OFF, and both
            // status labels are set together.
            if (txtWlanPktGenStatus.Text == "1")
                lblWlanPktGenStatus.Text = lbl36x0WlanPktGenStatus.Text = "ON";
            else
                lblWlanPktGenStatus.Text = lbl36x0WlanPktGenStatus.Text = "OFF";

            // The query writes each poll's count into the box, and the total kept in the field is
            // written back over it. For example, polls of 5 and then 3 show 5 and then 8.
            // Convert.ToUInt32 throws on non-numeric text, whereas the 36x0 branch below uses
            // TryParse.
            if (cboWlanID.Text == strWcn1312 || cboWlanID.Text == strWcn1314)
            {
                txMonLegacyAcc += Convert.ToUInt32(txtTxMonLegacy.Text);
                txMon11bShortAcc += Convert.ToUInt32(txtTxMon11bShort.Text);
                txMon11bLongAcc += Convert.ToUInt32(txtTxMon11bLong.Text);
                txMonGfSimoAcc += Convert.ToUInt32(txtTxMonGfSimo.Text);
                txMonMixedSimoAcc += Convert.ToUInt32(txtTxMonMixedSimo.Text);
                txMonGfMimoAcc += Convert.ToUInt32(tbGfMimoAcc.Text);
                txMonMixedMimoAcc += Convert.ToUInt32(tbMixedMimoAcc.Text);
                txMon11bSlrAcc += Convert.ToUInt32(tbGfShortAcc.Text);
                txMonTotalAcc += Convert.ToUInt32(txtTxMonTotalPkts.Text);

                // display the new value once the accumulation is performed
                txtTxMonLegacy.Text = txMonLegacyAcc.ToString();
                txtTxMon11bShort.Text = txMon11bShortAcc.ToString();
                txtTxMon11bLong.Text = txMon11bLongAcc.ToString();
                txtTxMonGfSimo.Text = txMonGfSimoAcc.ToString();
                txtTxMonMixedSimo.Text = txMonMixedSimoAcc.ToString();
                tbGfMimoAcc.Text = txMonGfMimoAcc.ToString();
                tbMixedMimoAcc.Text = txMonMixedMimoAcc.ToString();
                tbGfShortAcc.Text = txMon11bSlrAcc.ToString();
                txtTxMonTotalPkts.Text = txMonTotalAcc.ToString();

            }
            else
            {
                // A box that does not parse leaves its total unchanged for this tick; acc is
                // reused for every counter because TryParse overwrites it each time.
                uint acc = 0;
                if (uint.TryParse(txt36x0TxMon11bShort.Text, out acc))
                    txMon11bShort36x0Acc += acc;
                if (uint.TryParse(txt36x0TxMon11bLong.Text, out acc))
                    txMon11bLong36x0Acc += acc;
                if (uint.TryParse(txt36x0TxMon11acSiso.Text, out acc))
                    txMon11ac36x0Acc += acc;
                if (uint.TryParse(txt36x0TxMon20GfSimo.Text, out acc))
                    txMon20GfSiso36x0Acc += acc;
                if (uint.TryParse(txt36x0TxMon40GfSiso.Text, out acc))
                    txMon40GfSiso36x0Acc += acc;
                if (uint.TryParse(txt36x0TxMon20MixedSiso.Text, out acc))
                    txMon20MixedSiso36x0Acc += acc;
                if (uint.TryParse(txt36x0TxMon40MixedSiso.Text, out acc))
                    txMon40MixedSiso36x0Acc += acc;
                if (uint.TryParse(txt36x0TxMonLegacy.Text, out acc))
                    txMonLegacy36x0Acc += acc;
                if (uint.TryParse(txt36x0TxMonTotalPkts.Text, out acc))
                    txMonTotal36x0Acc += acc;

                // The running totals replace the per-poll values, so the next tick's query
                // overwrites them again before they are added.
                txt36x0TxMon11bShort.Text = txMon11bShort36x0Acc.ToString();
                txt36x0TxMon11bLong.Text = txMon11bLong36x0Acc.ToString();
                txt36x0TxMon11acSiso.Text = txMon11ac36x0Acc.ToString();
                txt36x0TxMon20GfSimo.Text = txMon20GfSiso36x0Acc.ToString();
                txt36x0TxMon40GfSiso.Text = txMon40GfSiso36x0Acc.ToString();
                txt36x0TxMon20MixedSiso.Text = txMon20MixedSiso36x0Acc.ToString();
                txt36x0TxMon40MixedSiso.Text = txMon40MixedSiso36x0Acc.ToString();
                txt36x0TxMonLegacy.Text = txMonLegacy36x0Acc.ToString();
                txt36x0TxMonTotalPkts.Text = txMonTotal36x0Acc.ToString();
            }
        }
        private void EnableRawAdcDisplay()
        {
            // The raw ADC label is always shown; only CLPC mode shows the value, and any other
            // mode shows the N/A label instead.
            lblPdRawAdc.Visible = true;
            if (cboTxPowerControlMode.Text == "CLPC")
            {
                txtPdRawAdc.Visible = true;
                lblPdRawAdcNA.Visible = false;
            }
            else
            {
                txtPdRawAdc.Visible = false;
                lblPdRawAdcNA.Visible = true;
            }
        }

        /// <summary>
        /// Handle start/stop txStatus updates
        /// </summary>
        private void cbTxStatus_CheckedChanged(object sender, EventArgs e)
        {
            // The assignment enables or disables the timer to match the checkbox, and the result
            // is then tested. Checking clears both generator labels until the first tick fills
            // them in.
            if((timerWlanTxMonitor.Enabled = ((CheckBox)sender).Checked) == true)
            {
                lblWlanPktGenStatus.Text = lbl36x0WlanPktGenStatus.Text = "";
            }
            else 
            {
                // Unchecking zeroes every accumulator for both layouts, so the next run counts
                // from zero; the boxes keep showing the last totals until the next tick.
                txMon11bShort36x0Acc = txMon11bLong36x0Acc = txMon11ac36x0Acc = txMon20GfSiso36x0Acc = 0;
                txMon40GfSiso36x0Acc = txMon20MixedSiso36x0Acc = txMon40MixedSiso36x0Acc = 0;
                txMonLegacy36x0Acc = txMonTotal36x0Acc = 0;
                txMon11bShortAcc = txMon11bLongAcc = txMon11bSlrAcc = txMonGfSimoAcc = txMonGfMimoAcc = 0;
                txMonMixedSimoAcc = txMonLegacyAcc = txMonTotalAcc = txMonMixedMimoAcc = 0;
                return;
            }
        }
        /// <summary>
        /// Handle transition between Tx generator modes
        /// </summary>
        private void rbTxGen_CheckedChanged(object sender, EventArgs e)
        {
            // Moving to packet generation stops the CW waveform by running the stop button's click
            // handler, and any exception from it is discarded so the switch still completes.
            // Moving to CW stops the packet generator.
            if (rbPacketGenSel.Checked == true)
            {
                try
                {
                    bn_OnClick(this.bnStopTxWaveform, null);
                }
                catch
                {
                }
            }
            else
            {
                TxPktGenOnOff("0");
            }

            // Runs after the generator is stopped, so the TX sections are enabled to match the
            // newly checked radio button.
            updateEnabledSections();
        }
        // handle selection of a new reg domain or channel
        private void cboRegDomain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The channel list depends on the regulatory domain, so it is rebuilt on every domain
            // change.
            loadChannelList();
        }
        private void cboChannel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The placeholder entry is never sent, and nothing is sent while okToSetChannel is
            // false.
            if (((CFtmDataPair)cboChannel.SelectedItem).displayMember != "NOT SET" && okToSetChannel)
            {
                // For the 36x0 radios isTxPktGenOn always returns false, so the channel is set
                // without stopping or restarting the generator.
                Boolean wasTxPktGenOn = isTxPktGenOn();

                if (wasTxPktGenOn)
                    TxPktGenOnOff("0");

                // The generator is stopped before the channel changes and restarted only if it was
                // running before.
                setChannel();

                if (wasTxPktGenOn)
                    TxPktGenOnOff("1");
            }
        }
        private void bnSetTxFrame_Click(object sender, EventArgs e)
        {
            // Same stop, apply, restart sequence as the channel change, here around the frame
            // settings.
            Boolean wasTxPktGenOn = isTxPktGenOn();

            if (wasTxPktGenOn)
                TxPktGenOnOff("0");

            setTxFrame();

            if (wasTxPktGenOn)
                TxPktGenOnOff("1");
        }

        /// <summary>
        /// Query pktGen status
        /// </summary>
        private Boolean isTxPktGenOn()
        {
            // The 36x0 radios are not queried and always report off, so callers never stop or
            // restart the generator for them.
            if (cboWlanID.Text == strWcn3660
                || cboWlanID.Text == strWcn3680
                || cboWlanID.Text == strWcn3620)
            {
                // No query for these yet..
                return false;
            }

            // A hidden box receives the one-byte reply; Convert.ToByte then parses its text, and
            // any non-zero value, such as "1", counts as on.
            TextBox txtCtrlItem = new TextBox();
            txtCtrlItem.Visible = false;

            ftmAction queryTxPktGenStatus = new ftmAction(this);
            queryTxPktGenStatus.apiTestName = "QLIB_FTM_WLAN_GEN6_QUERY_TX_ONOFF";
            queryTxPktGenStatus.testBriefDesp = "Tx On Query";

            ftmCtrlData ctrlData = new ftmCtrlData(txtCtrlItem, FTMDATASIZE.FTM_UCHAR);
            queryTxPktGenStatus.addOutput(ctrlData);

            ArrayList Actions = new ArrayList();
            Actions.Add(queryTxPktGenStatus);
            executeActions(Actions);

            byte TxEnable = Convert.ToByte(txtCtrlItem.Text);

            if (TxEnable != 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        
        private void updateEnabledSections()
        {
            // Matches on the display text, so both label sets are handled: the
            // strRxEnabled/strTxEnabled labels used for WCN1314 and 36x0, and the raw enum names
            // used for other radios. Text that matches no case leaves every section as it was.
            String ThisText = ((CFtmDataPair)cboChainSelect.SelectedItem).displayMember;

            switch (ThisText)
            {
                case strRxEnabled:
                case "PHY_CHAIN_SEL_R0_ON":
                case "PHY_CHAIN_SEL_R0R1_ON":
                case "PHY_CHAIN_SEL_R1_ON":
                    gboxTxCwGen.Enabled = false;
                    gboxTxPktGen.Enabled = false;
                    gboxTxMonStatus.Enabled = false;
                    gboxRxSettings.Enabled = true;
                    // A receive-only chain also unchecks TX status polling.
                    cbTxStatus.Checked = false;
                    break;
                case strTxEnabled:
                case "PHY_CHAIN_SEL_T0_ON":
                    if (rbPacketGenSel.Checked == true)
                    {
                        gboxTxCwGen.Enabled = false;
                        gboxTxPktGen.Enabled = true;
                    }
                    else
                    {
                        gboxTxCwGen.Enabled = true;
                        gboxTxPktGen.Enabled = false;
                    }
                    gboxTxMonStatus.Enabled = true;
                    gboxRxSettings.Enabled = false;
                    break;
                // T0 with R1 enables both the TX sections and the RX settings; the TX CW and
                // packet sections still follow the generator radio buttons.
                case "PHY_CHAIN_SEL_T0_R1_ON":
                    if (rbPacketGenSel.Checked == true)
                    {
                        gboxTxCwGen.Enabled = false;
                        gboxTxPktGen.Enabled = true;
                    }
                    else
                    {
                        gboxTxCwGen.Enabled = true;
                        gboxTxPktGen.Enabled = false;
                    }
                    gboxTxMonStatus.Enabled = true;
                    gboxRxSettings.Enabled = true;
                    break;
                case strNoTxOrRxEnabled:
                case "NOT SET":
                case "PHY_CHAIN_SEL_NO_RX_TX":
                    gboxTxCwGen.Enabled = false;
                    gboxTxPktGen.Enabled = false;
                    gboxRxSettings.Enabled = false;
                    gboxTxMonStatus.Enabled = false;
                    break;
                default:
                    break;
            }
        }
        private void cboChainSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // enableChains is skipped for the placeholder, but the sections are still updated,
            // which disables all of them.
            if (((CFtmDataPair)cboChainSelect.SelectedItem).displayMember != "NOT SET")
            {
                enableChains();
            }
            updateEnabledSections();
        }
        private void bnResetPktCounter_Click(object sender, EventArgs e)
        {
            ftmAction myAction = new ftmAction(this);
            myAction.apiTestName = "QLIB_FTM_WLAN_GEN6_RESET_RX_PACKET_STATISTICS";
            myAction.testBriefDesp = "Reset Pkt Counter";

            ArrayList Actions = new ArrayList();
            Actions.Add(myAction);
            executeActions(Actions);
            
            // The counter boxes are zeroed on the page after the reset command runs, rather than
            // read back from the device.
            txtMACErrPktCounts.Text = "0";
            txtMACPktCounts.Text = "0";
            txtPktCounts.Text = "0";
        }
        private void chkEnablePktTypes_CheckedChanged(object sender, EventArgs e)
        {
            SetRxDisableMode();
        }
        private void SetRxDisableMode()
        {
            // Each unchecked frame type sets one bit: 11b is 1, 11g/n is 2, 11n 40 MHz is 4 and
            // 11ac 80 MHz is 8. For example, with 11b and 11ac unchecked the value is 1 + 8 = 9,
            // and with every box checked it is 0.
            int rxDisableMode = 0;
            if (!chk11bFrames.Checked)
                rxDisableMode += 1;
            if (!chk11gnFrames.Checked)
                rxDisableMode += 2;
            if (!chk11n40Frames.Checked)
                rxDisableMode += 4;
            if (!chk11ac80Frames.Checked)
                rxDisableMode += 8;

            // The mask is sent as a long input value, not bound to a control.
            ftmValueData ctrlData = new ftmValueData(rxDisableMode, FTMDATASIZE.FTM_LONG);

            ftmAction myAction = new ftmAction(this);
            myAction.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_RX_DISABLE_MODE_V2";
            myAction.testBriefDesp = "Set Rx Mode";

            myAction.addInput(ctrlData);

            ArrayList Actions = new ArrayList();
            Actions.Add(myAction);
            executeActions(Actions);
        }
        
        /// <summary>
        /// Handle CLPC file minibrowsing and loading
        /// </summary>
        private void bnBrowseCLPCfile_Click(object sender, EventArgs e)
        {
            // Only OK updates the path; cancelling keeps the previous text.
            OpenFileDialog tfFileDlg = new OpenFileDialog();
            DialogResult rc = tfFileDlg.ShowDialog();
            if (rc == DialogResult.OK)
            {
                tbCLPCFileName.Text = tfFileDlg.FileName;
            }
        }
        private void bnCLPCFileLoad_Click(object sender, EventArgs e)
        {
            String strFilePath = tbCLPCFileName.Text;

            // A missing file is reported through the GUI error message and nothing is sent to the
            // device.
            if (!System.IO.File.Exists(strFilePath))
            {
                frameMain.ftmDebugMsg.GUIError("Error: File: " + strFilePath + " does not exist!");
                return;
            }

            // Call the QLIB function to parse and dump to device
            ftmCtrlData txtCtrlItem = new ftmCtrlData(tbCLPCFileName, FTMDATASIZE.FTM_STRING);

            // The text box itself is bound as the string input, so whatever path it holds when the
            // action runs is what gets passed to the table load call.
            ftmAction myAction = new ftmAction(this);
            myAction.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_NV_TABLE";
            myAction.testBriefDesp = "Set WCN1314 CLPC NV tables";

            myAction.addInput(txtCtrlItem);

            ArrayList Actions = new ArrayList();
            Actions.Add(myAction);
            executeActions(Actions);
        }
        #endregion
    }
}
