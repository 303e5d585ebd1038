using System;
using System.Collections;

namespace QRCT.GUI
{
    public partial class pageWLANGen6PTT : genericTestApi
    {
      

#if false // repeats the rate strings, rateTable and baseBandType of pageWLANGen6PTT.cs (the built copy)
        const String rate11bLong1mbps = "11b LONG 1 Mbps";
        const String rate11bLong2mbps = "11b LONG 2 Mbps";
        const String rate11bLong5_5mbps = "11b LONG 5.5 Mbps";
        const String rate11bLong11mbps = "11b LONG 11 Mbps";
        const String rate11bShort2mbps = "11b SHORT 2 Mbps";
        const String rate11bShort5_5mbps = "11b SHORT 5.5 Mbps";
        const String rate11bShort11mbps = "11b SHORT 11 Mbps";
        const String rate11n6_5mbps = "MCS0 6.5 Mbps";
        const String rate11n13mbps = "MCS1 13 Mbps";
        const String rate11n19_5mbps = "MCS2 19.5 Mbps";
        const String rate11n26mbps = "MCS3 26 Mbps";
        const String rate11n39mbps = "MCS4 39 Mbps";
        const String rate11n52mbps = "MCS5 52 Mbps";
        const String rate11n58_5mbps = "MCS6 58.5 Mbps";
        const String rate11n65mbps = "MCS7 65 Mbps";
        const String rate11n13_5mbps_40 = "MCS0 13.5 Mbps (40MHz)";
        const String rate11n27mbps_40 = "MCS1 27 Mbps (40MHz)";
        const String rate11n40_5_5mbps_40 = "MCS2 40.5 Mbps (40MHz)";
        const String rate11n54mbps_40 = "MCS3 54 Mbps (40MHz)";
        const String rate11n81mbps_40 = "MCS4 81 Mbps (40MHz)";
        const String rate11n108mbps_40 = "MCS5 108 Mbps (40MHz)";
        const String rate11n121_5_5mbps_40 = "MCS6 121.5 Mbps (40MHz)";
        const String rate11n135mbps_40 = "MCS7 135 Mbps (40MHz)";

        ArrayList rateTable;

        BaseBandSupportedType baseBandType;
#endif

        /// <summary>
        /// Auxillary function to set the rate table content based
        /// on WLAN ID
        /// </summary>
        /// <param name="wlanId"></param>
        private void setRateComboBoxContents(int wlanId)
        {
            ArrayList rateCboContents = new ArrayList();

            int cbVal = 0;
            if (cboChannelBonding.SelectedItem != null)
            {
                cbVal = Convert.ToInt32(((CFtmDataPair)cboChannelBonding.SelectedItem).valueMember);
            }
            // Bonding values 1 to 3 select 40 MHz and 4 to 10 select 80 MHz; 0, a missing
            // selection and anything above 10 stay at 20 MHz. Only rate rows whose bandWidth
            // equals this figure are listed.
            int cbMhz = 20;
            if (cbVal >= 1 && cbVal <= 3)
            {
                cbMhz = 40;
            }
            else if (cbVal >= 4 && cbVal <= 10)
            {
                cbMhz = 80;
            }

            string txMode = (string)cboTxMode.SelectedItem;

            foreach (RateEnumEntry rateEntry in this.rateTable)
            {
                if (rateEntry.bandWidth == cbMhz && rateEntry.mode == txMode)
                {
                    // Rows marked Both apply to every baseband; other rows must match the current
                    // baseBandType.
                    if ((rateEntry.type == baseBandType) || (rateEntry.type == BaseBandSupportedType.Both))
                    {
                        int rateEnumVal = 0;
                        switch (wlanId)
                        {
                            case (int)ProcessorIds.WLAN_WCN1312:
                            case (int)ProcessorIds.WLAN_WCN1314:
                                rateEnumVal = rateEntry.wcn131xEnum;
                                break;
                            case (int)ProcessorIds.WLAN_WCN3660:
                                rateEnumVal = rateEntry.wcn3660Enum;
                                break;
                            case (int)ProcessorIds.WLAN_WCN3680:
                                rateEnumVal = rateEntry.wcn3680Enum;
                                break;
                            case (int)ProcessorIds.WLAN_WCN1313:
                                break;
                        }
                        // A negative enum in the rate table means the chip lacks that rate, so the
                        // entry is left out. WCN1313 and unlisted chips keep rateEnumVal at 0, so
                        // every matching row is added with enum 0 for them.
                        if (rateEnumVal >= 0)
                        {
                            rateCboContents.Add(new CFtmDataPair(rateEntry.comboString, rateEnumVal));
                        }
                    }
                }
            }
            // Binding the rate list may raise cboRate_SelectedIndexChanged, which rebuilds the
            // preamble list from the new rate.
            this.ComboDataBind(this.cboRate, rateCboContents);
            if ((wlanId == (int)ProcessorIds.WLAN_WCN3660) || (wlanId == (int)ProcessorIds.WLAN_WCN3680))
            {
                if (baseBandType == BaseBandSupportedType.Pronto)
                {
                    if (txMode == "11n" || txMode =="11ac")
                        cbLdpcRateEnable.Visible = true;
                    else
                        cbLdpcRateEnable.Visible = false;
                }
                else
                    cbLdpcRateEnable.Visible = false;
            }
            else
                cbLdpcRateEnable.Visible = false;
        }

        private void cboRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateRates();
        }


        private void updateRates()
        {
            ArrayList _preambles = new ArrayList();

            // The payload range shown here must agree with the clamps in setTxFrame: 4091 for 11b,
            // 4096 for 11g, 11a/g and 11n, and 756 for 11ac.
            switch (cboTxMode.SelectedItem as string)
            {
                case "11b":
                    LblTxPayloadRange.Text = "(Range: 1 to 4091)";
                    // 11b rates get exactly one preamble from their name: LONG rates take LONGB
                    // (4) and SHORT rates take SHORTB (3). A rate string not listed gives an empty
                    // preamble list.
                    switch (((CFtmDataPair)cboRate.SelectedItem).displayMember)
                    {
                        case (rate11bLong1mbps):
                        case (rate11bLong2mbps):
                        case (rate11bLong5_5mbps):
                        case (rate11bLong11mbps):
                            _preambles.Add(new CFtmDataPair("LONGB", 4));
                            break;
                        case (rate11bShort2mbps):
                        case (rate11bShort5_5mbps):
                        case (rate11bShort11mbps):
                            _preambles.Add(new CFtmDataPair("SHORTB", 3));
                            break;
                    }
                    break;
                case "11g":
                case "11a/g":
                    LblTxPayloadRange.Text = "(Range: 1 to 4096)";
                    _preambles.Add(new CFtmDataPair("OFDM", 0));
                    break;
                case "11n":
                    LblTxPayloadRange.Text = "(Range: 1 to 4096)";
                    // MIXED (2) is always offered for 11n, and GREENFIELD (1) is added only for
                    // the MCS0 to MCS7 rates named above, at 20 or 40 MHz.
                    _preambles.Add(new CFtmDataPair("MIXED", 2));
                    switch (((CFtmDataPair)cboRate.SelectedItem).displayMember)
                    {
                        case (rate11n6_5mbps):
                        case (rate11n13mbps):
                        case (rate11n19_5mbps):
                        case (rate11n26mbps):
                        case (rate11n39mbps):
                        case (rate11n52mbps):
                        case (rate11n58_5mbps):
                        case (rate11n65mbps):
                        case (rate11n13_5mbps_40):
                        case (rate11n27mbps_40):
                        case (rate11n40_5_5mbps_40):
                        case (rate11n54mbps_40):
                        case (rate11n81mbps_40):
                        case (rate11n108mbps_40):
                        case (rate11n121_5_5mbps_40):
                        case (rate11n135mbps_40):
                            _preambles.Add(new CFtmDataPair("GREENFIELD", 1));
                            break;
                    }
                    break;
                case "11ac":
                    LblTxPayloadRange.Text = "(Range: 1 to 756)";
                    _preambles.Add(new CFtmDataPair("MIXED", 2));
                    break;
            }
            ComboDataBind(cboPreamble, _preambles);
        }

        /// <summary>
        /// Configure set TX frame
        /// </summary>
        private void configureTxFrame()
        {
            setRateComboBoxContents();

            ftmCtrlData noOfPkts = new ftmCtrlData(this.txtNoOfFrames, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData payloadLength = new ftmCtrlData(this.txtPayloadSize, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData spacing = new ftmCtrlData(this.txtSpacing, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData calFCS = new ftmCtrlData(this.chkFCSCalculated, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData rate = new ftmCtrlData(this.cboRate, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData preamble = new ftmCtrlData(this.cboPreamble, FTMDATASIZE.FTM_ULONG);
            ftmAction setTxFrame = new ftmAction(this);
            setTxFrame.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_TX_FRAME";
            setTxFrame.testBriefDesp = "Set Tx Frame";
            setTxFrame.addInput(noOfPkts);
            setTxFrame.addInput(payloadLength);
            setTxFrame.addInput(spacing);
            setTxFrame.addInput(calFCS);
            setTxFrame.addInput(rate);
            setTxFrame.addInput(preamble);

            ArrayList stActions = new ArrayList();
            stActions.Add(setTxFrame);


            // set up the tx pkt gain combo boxes
            updateTxPktGainCombos();
        }

        /// <summary>
        /// Function to send the SetTxFrame to execute
        /// </summary>
        private void setTxFrame()
        {
            // The control wrappers are built before the text is clamped below, so the values are
            // presumably read from the controls when the action runs, after clamping.
            ftmCtrlData noOfPkts = new ftmCtrlData(this.txtNoOfFrames, FTMDATASIZE.FTM_ULONG);
            try
            {
                // The frame count is capped at 65535 even though it is sent as an unsigned long.
                // Text that is empty, not a number or negative fails the conversion and resets the
                // count to 0. The "< 0" test can never be true for an unsigned value.
                if (Convert.ToUInt32(this.txtNoOfFrames.Text) > 65535)
                    this.txtNoOfFrames.Text = "65535";
                else if (Convert.ToUInt32(this.txtNoOfFrames.Text) < 0)
                    this.txtNoOfFrames.Text = "0";
            }
            catch (Exception)
            {
                this.txtNoOfFrames.Text = "0";
            }

            ftmCtrlData payloadLength = new ftmCtrlData(this.txtPayloadSize, FTMDATASIZE.FTM_USHORT);
            ftmValueData payloadType = new ftmValueData(0, FTMDATASIZE.FTM_INT);
            // Payload type codes are NONE 0, FILL_BYTE 1, RANDOM 2 and RAMP 3. Any other text
            // falls back to RANDOM and selects index 2 so the combo shows what is sent.
            switch (cboPayloadType.Text)
            {
                case "NONE":
                    payloadType = new ftmValueData(0, FTMDATASIZE.FTM_INT);
                    break;
                case "FILL_BYTE":
                    payloadType = new ftmValueData(1, FTMDATASIZE.FTM_INT);
                    break;
                case "RANDOM":
                    payloadType = new ftmValueData(2, FTMDATASIZE.FTM_INT);
                    break;
                case "RAMP":
                    payloadType = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    break;
                default:
                    payloadType = new ftmValueData(2, FTMDATASIZE.FTM_INT);
                    this.cboPayloadType.SelectedIndex = 2;
                    break;
            }
            ftmValueData jSeq = new ftmValueData( 165, FTMDATASIZE.FTM_UCHAR );
            try
            {
                // The upper limit depends on the transmit mode; the lower limit of 1 is applied
                // afterwards for every mode, so "0" becomes "1".
                switch (cboTxMode.SelectedItem as string)
                {
                    case "11b":
                        if (Convert.ToUInt32(this.txtPayloadSize.Text) > 4091)
                            this.txtPayloadSize.Text = "4091";
                        break;
                    case "11g":
                    case "11a/g":
                    case "11n":
                        if (Convert.ToUInt32(this.txtPayloadSize.Text) > 4096)
                            this.txtPayloadSize.Text = "4096";
                        break;
                    case "11ac":
                        if (Convert.ToUInt32(this.txtPayloadSize.Text) > 756)
                            this.txtPayloadSize.Text = "756";
                        break;
                }
                // A mode not listed above gets only this lower bound.
                if (Convert.ToUInt32(this.txtPayloadSize.Text) < 1)
                    this.txtPayloadSize.Text = "1";

            }
            catch (Exception)
            {
                // default payload value
                if ((string)cboTxMode.SelectedItem == "11ac")
                    this.txtPayloadSize.Text = "756";
                else
                    this.txtPayloadSize.Text = "1000";
            }

            ftmCtrlData spacing = new ftmCtrlData(this.txtSpacing, FTMDATASIZE.FTM_ULONG);
            try
            {
                // Spacing is held between 10 and 209715. Text that cannot be converted, negative
                // text included, becomes 200.
                if (Convert.ToUInt32(this.txtSpacing.Text) > 209715)
                    this.txtSpacing.Text = "209715";
                else if (Convert.ToUInt32(this.txtSpacing.Text) < 10)
                    this.txtSpacing.Text = "10";
            }
            catch (Exception)
            {
                // default value
                this.txtSpacing.Text = "200";
            }

            ftmCtrlData calFCS = new ftmCtrlData(this.chkFCSCalculated, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData rate = new ftmCtrlData(this.cboRate, FTMDATASIZE.FTM_ULONG);

            // The preamble code comes from the selected preamble item; an empty preamble list
            // leaves SelectedItem null, so this cast path needs updateRates to have bound at least
            // one entry first.
            CFtmDataPair preamble = (CFtmDataPair)cboPreamble.SelectedItem;
            uint preambleVal = Convert.ToUInt32(preamble.valueMember);
            // Bit 0x10 marks LDPC on top of the preamble code, e.g. MIXED 2 becomes 0x12. It is
            // only set while the checkbox is visible, which setRateComboBoxContents limits to
            // WCN3660/WCN3680 with a Pronto baseband in 11n or 11ac mode.
            if (cbLdpcRateEnable.Visible && cbLdpcRateEnable.Checked)
                preambleVal |= 0x10;
            ftmValueData preambleValue = new ftmValueData(preambleVal, FTMDATASIZE.FTM_ULONG);
            
            ftmAction setTxFrame = new ftmAction(this);
            // This sends the V2 command, which adds payload type and the fixed byte jSeq (165)
            // between payload length and spacing. The inputs must stay in this order.
            setTxFrame.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_TX_FRAME_V2";
            setTxFrame.testBriefDesp = "Set Tx Frame";
            setTxFrame.addInput(noOfPkts);
            setTxFrame.addInput(payloadLength);
            setTxFrame.addInput(payloadType);
            setTxFrame.addInput(jSeq);
            setTxFrame.addInput(spacing);
            setTxFrame.addInput(calFCS);
            setTxFrame.addInput(rate);
            setTxFrame.addInput(preambleValue);

            ArrayList stActions = new ArrayList();
            stActions.Add(setTxFrame);
            this.executeActions(stActions);
        }


        /// <summary>
        /// Configure the Receive settings controls
        /// </summary>
        private void ConfigureReceiveSettings()
        {
            ftmCtrlData pktCounts = new ftmCtrlData(this.txtPktCounts, FTMDATASIZE.FTM_INT);
            ftmCtrlData pktCountsMac = new ftmCtrlData(this.txtMACPktCounts, FTMDATASIZE.FTM_INT);
            ftmCtrlData pktCountsMacErr = new ftmCtrlData(this.txtMACErrPktCounts, FTMDATASIZE.FTM_INT);
            ftmAction getRxCounts = new ftmAction(this);
            getRxCounts.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_RX_PACKET_COUNTS";
            // The description says reset, but the command reads the three receive counters into
            // the text boxes in the order PHY, MAC, MAC error.
            getRxCounts.testBriefDesp = "Reset Pkt Counter";
            getRxCounts.addOutput(pktCounts);
            getRxCounts.addOutput(pktCountsMac);
            getRxCounts.addOutput(pktCountsMacErr);
            ArrayList rxCountsActions = new ArrayList();
            rxCountsActions.Add(getRxCounts);
            this.Actions2Button(rxCountsActions, this.bnGetPktCounts);

            ArrayList phyChains = new ArrayList();
            // "NOT SET" carries -1 while the chain value is sent as an unsigned int. The real
            // chain codes run from 4 to 9.
            phyChains.Add(new CFtmDataPair("NOT SET", -1));
            phyChains.Add(new CFtmDataPair("PHY_CHAIN_SEL_R0_ON", 4));
            phyChains.Add(new CFtmDataPair("PHY_CHAIN_SEL_R0R1_ON", 5));
            phyChains.Add(new CFtmDataPair("PHY_CHAIN_SEL_T0_ON", 6));
            phyChains.Add(new CFtmDataPair("PHY_CHAIN_SEL_T0_R1_ON", 7));
            phyChains.Add(new CFtmDataPair("PHY_CHAIN_SEL_R1_ON", 8));
            phyChains.Add(new CFtmDataPair("PHY_CHAIN_SEL_NO_RX_TX", 9));
            this.ComboDataBind(this.cboChainSelect, phyChains);
        }

        /// <summary>
        /// Function to sned the EnableChain to execute
        /// </summary>
        private void enableChains()
        {
            // The chain code comes from the item selected in cboChainSelect when the command is
            // sent.
            ftmCtrlData phyChainSel = new ftmCtrlData(this.cboChainSelect, FTMDATASIZE.FTM_UINT);
            ftmAction enableChains = new ftmAction(this);
            enableChains.apiTestName = "QLIB_FTM_WLAN_GEN6_ENABLE_CHAINS";
            enableChains.testBriefDesp = "Enable Chain";
            enableChains.addInput(phyChainSel);
            ArrayList ecActions = new ArrayList();
            ecActions.Add(enableChains);
            this.executeActions(ecActions); 
        }
    }
}
