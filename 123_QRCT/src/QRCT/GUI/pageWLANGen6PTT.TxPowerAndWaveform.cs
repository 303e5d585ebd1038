/*
 * These are the event handlers and helpers for the WLAN GEN6 test page's transmit-power, waveform,
 * RSSI, DPD, version and file-location controls. Each handler turns control values into ftmAction
 * objects and runs them through executeActions. An action gets inputs, which are either fixed
 * ftmValueData values or ftmCtrlData bound to a control. It may also get outputs, often hidden
 * TextBoxes created just for that call, which are read back after executeActions returns. Many
 * handlers branch on the text of cboWlanID: the strWcn3660, strWcn3680 and strWcn3620 IDs get
 * different actions, value packing or list ranges from the other IDs. Handlers also share page
 * state: nvVersion and baseBandType set by the start command, loopInit,
 * ignoreCboUpdateTxPowerLUTevent and okToSetChannel.
 */
namespace QRCT.GUI
{
    #region Using Directives
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    #endregion

    public partial class pageWLANGen6PTT : genericTestApi
    {
        // combo box with identifiers
        private void cboUpdateTxPowerLUT_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection was changed by code, this flag swallows exactly one event and
            // clears itself. Code that sets the selection must set the flag just before doing so,
            // or the device gets an update command anyway.
            if (ignoreCboUpdateTxPowerLUTevent)
            {
                // jump out without doing anything
                // it was set programatically
                ignoreCboUpdateTxPowerLUTevent = false;
                return;
            }

            // Group 0 with LUT 0 is the fallback when the selected item matches no case, including
            // a null selection. In that case the command is still sent with these values.
            ftmValueData LUTGroup = new ftmValueData(0, FTMDATASIZE.FTM_INT);
            ftmValueData LUT = new ftmValueData(0, FTMDATASIZE.FTM_UINT);
            // Each list entry maps to a (group, LUT) pair. R2P is group 0, 11b is group 1 and ofdm
            // is group 2, each with LUT 0. Every fixed entry uses group 3 and picks a LUT index
            // within it.
            switch ((string)cboUpdateTxPowerLUT.SelectedItem)
            {
                case updateLUT_R2P:
                    LUTGroup = new ftmValueData(0, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(0, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_11b:
                    LUTGroup = new ftmValueData(1, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(0, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_ofdm:
                    LUTGroup = new ftmValueData(2, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(0, FTMDATASIZE.FTM_UINT);
                    break;
                // LUT indexes for the fixed entries rise by one per half step in the label,
                // starting at 0 for fixed8_5. For example, updateLUT_fixed12_0 gives (12.0 - 8.5)
                // x 2 = 7, and updateLUT_fixed24_0 gives 31.
                case updateLUT_fixed8_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(0, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed9_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(1, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed9_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(2, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed10_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(3, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed10_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(4, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed11_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(5, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed11_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(6, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed12_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(7, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed12_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(8, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed13_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(9, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed13_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(10, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed14_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(11, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed14_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(12, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed15_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(13, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed15_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(14, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed16_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(15, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed16_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(16, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed17_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(17, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed17_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(18, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed18_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(19, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed18_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(20, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed19_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(21, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed19_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(22, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed20_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(23, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed20_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(24, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed21_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(25, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed21_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(26, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed22_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(27, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed22_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(28, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed23_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(29, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed23_5:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(30, FTMDATASIZE.FTM_UINT);
                    break;
                case updateLUT_fixed24_0:
                    LUTGroup = new ftmValueData(3, FTMDATASIZE.FTM_INT);
                    LUT = new ftmValueData(31, FTMDATASIZE.FTM_UINT);
                    break;
            }

            // The group is added before the LUT index, and the action expects its inputs in that
            // order. Both values are fixed ftmValueData, so nothing is read from controls when the
            // action runs.
            ftmAction apiQLIB_FTM_WLAN_GEN6_UPDATE_TPC_SPLIT_LUT = new ftmAction(this);
            apiQLIB_FTM_WLAN_GEN6_UPDATE_TPC_SPLIT_LUT.addInput(LUTGroup);
            apiQLIB_FTM_WLAN_GEN6_UPDATE_TPC_SPLIT_LUT.addInput(LUT);
            apiQLIB_FTM_WLAN_GEN6_UPDATE_TPC_SPLIT_LUT.apiTestName = "QLIB_FTM_WLAN_GEN6_UPDATE_TPC_SPLIT_LUT";
            apiQLIB_FTM_WLAN_GEN6_UPDATE_TPC_SPLIT_LUT.testBriefDesp = "Updates WLAN TX Power LUT";

            ArrayList actions = new ArrayList();
            actions.Add(apiQLIB_FTM_WLAN_GEN6_UPDATE_TPC_SPLIT_LUT);
            // The LUT update runs as a batch of one action, immediately on every user selection
            // change.
            executeActions(actions);
        }

        //-------------------- WLAN RF ID CODE -------------------

        private void configureWlanID()
        {
            // Each CFtmDataPair holds the display string shown in cboWlanID plus a numeric chip
            // ID. Other handlers compare cboWlanID.Text against these same strings to pick V2 or
            // V1 behaviour.
            ArrayList data = new ArrayList();
            // data pairs order must match order of nt_elberia_ftm_wlan_avtyp_enum_type in PttApi.h
            data.Add(new CFtmDataPair(strWcn1312, 1312));
            data.Add(new CFtmDataPair(strWcn1314, 1314));
            data.Add(new CFtmDataPair(strWcn3620, 3620));
            data.Add(new CFtmDataPair(strWcn3660, 3660));
            data.Add(new CFtmDataPair(strWcn3680, 3680)); 
            // ComboDataBind fills cboWlanID from the pairs. The start command later sends the
            // selected entry as an FTM_INT through an ftmCtrlData bound to this combo.
            ComboDataBind(cboWlanID, data);
        }

        private void bnFTMStart_Click(object sender, EventArgs e)
        {
            // This hidden TextBox is never placed on the form. It only serves as an output sink,
            // so the one-byte NV version returned by the start command can be read back as text.
            TextBox nvVerString = new TextBox();
            nvVerString.Visible = false;
            ftmCtrlData nvVerNumber = new ftmCtrlData(nvVerString, FTMDATASIZE.FTM_UCHAR);
            ftmAction apiQLIB_FTM_WLAN_GEN6_START = new ftmAction(this);
            // The selected WLAN ID is the only input. The NV version is the only output.
            ftmCtrlData wlanIdbox = new ftmCtrlData(cboWlanID, FTMDATASIZE.FTM_INT);
            apiQLIB_FTM_WLAN_GEN6_START.apiTestName = "QLIB_FTM_WLAN_GEN6_START";
            apiQLIB_FTM_WLAN_GEN6_START.testBriefDesp = "Starts Test Mode ";
            apiQLIB_FTM_WLAN_GEN6_START.addInput(wlanIdbox);
            apiQLIB_FTM_WLAN_GEN6_START.addOutput(nvVerNumber);
            
            ArrayList actions = new ArrayList();
            actions.Add(apiQLIB_FTM_WLAN_GEN6_START);
            executeActions(actions);

            // The MAC-select controls are hidden first, so a restart that reports a lower NV
            // version hides them again even if an earlier start showed them.
            lblNV3MACselect.Visible = false;
            cboNV3MACselect.Visible = false;

            // The box is parsed right after executeActions returns. If it is empty, not numeric,
            // or above 255, TryParse fails and the code falls back to Riva.
            if (Byte.TryParse(nvVerString.Text, out nvVersion))
            {
                // nvVersion 0 or 1 selects Riva. Values 2 to 127 select Pronto without the MAC
                // selector. Values 128 to 255 select Pronto and also show the NV3 MAC-select label
                // and combo.
                if (nvVersion >= 2)
                {
                    baseBandType = BaseBandSupportedType.Pronto;
                    if (nvVersion >= 128) {  //Enable MAC vs IDL address- Pronto Only proto198 and later
                        lblNV3MACselect.Visible = true;
                        cboNV3MACselect.Visible = true;
                    }
                }
                else
                {
                    baseBandType = BaseBandSupportedType.Riva;
                }
            }
            else
            {
                baseBandType = BaseBandSupportedType.Riva;
            }
        }

        // in display V2 pkt gen will not function until you set the tx power
        private void setTxClpcPower()
        {
            // The conversion result is discarded; it is only a check that the text parses as a
            // number.
            try
            {
                System.Convert.ToDouble(txtTxPower.Text);
            }
            catch (Exception)
            {
                // Any text that fails to convert, such as an empty box or letters, is replaced in
                // the control itself by 16. The value sent below is therefore always numeric and
                // is visible to the user.
                txtTxPower.Text = "16";
            }

            // The action is bound to txtTxPower, so it reads the box text (possibly the 16 just
            // written) as a double when executeActions runs.
            ftmCtrlData txPower = new ftmCtrlData(txtTxPower, FTMDATASIZE.FTM_DOUBLE);
            ftmAction apiQLIB_FTM_WLAN_GEN6_SET_CLOSED_LOOP_POWER = new ftmAction(this);
            ArrayList actions = new ArrayList();
            apiQLIB_FTM_WLAN_GEN6_SET_CLOSED_LOOP_POWER.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_CLOSED_LOOP_POWER";
            apiQLIB_FTM_WLAN_GEN6_SET_CLOSED_LOOP_POWER.testBriefDesp = "Set Tx Power";
            apiQLIB_FTM_WLAN_GEN6_SET_CLOSED_LOOP_POWER.addInput(txPower);
            actions.Add(apiQLIB_FTM_WLAN_GEN6_SET_CLOSED_LOOP_POWER);
            executeActions(actions);
        }

        private void bnSetTxPower_Click(object sender, EventArgs e)
        {
            // The button shares setTxClpcPower with other callers, so the fallback-to-16 rule is
            // identical everywhere power is set.
            setTxClpcPower();
        }

        // Continuous Wave

        private void cboTxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rate list is rebuilt without keeping the old selection, but the channel list is
            // rebuilt through the helper that restores the previously selected channel by name
            // when the new list still has it.
            setRateComboBoxContents();
            loadChannelListRetainSelected();
        }

        private void loadChannelListRetainSelected()
        {
            // okToSetChannel stays false for the whole rebuild and is restored to true at the end,
            // whether or not a match was found.
            okToSetChannel = false;
            CFtmDataPair channel = null;
            // Only a CFtmDataPair selection is remembered. Any other kind of item leaves channel
            // null.
            if (cboChannel.SelectedItem.GetType() == typeof(CFtmDataPair))
            {
                channel = (CFtmDataPair)cboChannel.SelectedItem;
            }
            // The rebuild can replace the items, so the remembered entry is matched by
            // displayMember text below rather than by object identity.
            loadChannelList();  // this could clobber because of index change

            // only way to make sure the new list has the old selection
            // is to walk through it comparing the data structs
            foreach (var item in cboChannel.Items)
            {
                // An entry matches when it is a CFtmDataPair with the same displayMember, and that
                // name is not "NOT SET". A placeholder selection is therefore never restored. If
                // nothing matches, whatever loadChannelList selected stays selected.
                if ((item.GetType() == typeof(CFtmDataPair)) 
                    && (channel.displayMember == ((CFtmDataPair)item).displayMember)
                    && (channel.displayMember != "NOT SET"))
                {
                    cboChannel.SelectedItem = item;
                    break;
                }
            }

            // Restoring the flag last means the SelectedItem assignment above happens while it is
            // still false.
            okToSetChannel = true;      // stop clobbering
        }

        private void setRateComboBoxContentsRetainSelected()
        {
            // This uses the same keep-by-name pattern as the channel helper, but without the
            // okToSetChannel guard.
            CFtmDataPair rate = null;
            if (cboRate.SelectedItem.GetType() == typeof(CFtmDataPair))
            {
                rate = (CFtmDataPair)cboRate.SelectedItem;
            }
            setRateComboBoxContents();

            // only way to make sure the new list has the old selection
            // is to walk through it comparing the data structs
            foreach (var item in cboRate.Items)
            {
                // Matching uses displayMember only. "NOT SET" entries are skipped, and a rate
                // missing from the new list leaves setRateComboBoxContents' own selection in
                // place.
                if ((item.GetType() == typeof(CFtmDataPair))
                    && (rate.displayMember == ((CFtmDataPair)item).displayMember)
                    && (rate.displayMember != "NOT SET"))
                {
                    cboRate.SelectedItem = item;
                    break;
                }
            }
        }

        private void rbCbStateNone_CheckedChanged(object sender, EventArgs e)
        {
            // Both lists are rebuilt from scratch here, so the current rate and channel selections
            // are not carried over.
            setRateComboBoxContents();
            loadChannelList();
        }

        // Waveform generator
        private void bnStartTxWaveform_Click(object sender, EventArgs e)
        {
            // The tone number comes from cboCwToneNum as an FTM_LONG, even though the local is
            // named amplitude. The duration is a fixed 255.
            ftmCtrlData amplitude = new ftmCtrlData(cboCwToneNum, FTMDATASIZE.FTM_LONG);
            ftmValueData duration = new ftmValueData(255, FTMDATASIZE.FTM_ULONG); // 255 = on permanently
            ftmAction apiQLIB_FTM_WLAN_GEN6_GEN_CW = new ftmAction(this);
            apiQLIB_FTM_WLAN_GEN6_GEN_CW.apiTestName = "QLIB_FTM_WLAN_GEN6_GEN_CW";
            apiQLIB_FTM_WLAN_GEN6_GEN_CW.testBriefDesp = "Gen CW";
            ftmAction apiQLIB_FTM_WLAN_GEN6_START_WAVEFORM = new ftmAction(this);
            apiQLIB_FTM_WLAN_GEN6_START_WAVEFORM.apiTestName = "QLIB_FTM_WLAN_GEN6_START_WAVEFORM";
            apiQLIB_FTM_WLAN_GEN6_START_WAVEFORM.testBriefDesp = "Set Tx Start Waveform Generator";

            apiQLIB_FTM_WLAN_GEN6_GEN_CW.addInput(amplitude);
            apiQLIB_FTM_WLAN_GEN6_GEN_CW.addInput(duration);
            ArrayList actions = new ArrayList();
            actions.Add(apiQLIB_FTM_WLAN_GEN6_GEN_CW);
            // The CW action is always first in the batch. The start-waveform action is appended
            // after it only when cboWlanID is not one of the three V2 IDs, so both run in one
            // executeActions call for other chips.
            if ((cboWlanID.Text != strWcn3660)
                && (cboWlanID.Text != strWcn3680)
                && (cboWlanID.Text != strWcn3620)) // V2 does not use this call.
            {
                actions.Add(apiQLIB_FTM_WLAN_GEN6_START_WAVEFORM);
            }
            executeActions(actions);
        }

        private void bnStopTxWaveform_Click(object sender, EventArgs e)
        {
            // There is one stop action with no inputs, and the same one is used for every chip ID.
            ftmAction apiQLIB_FTM_WLAN_GEN6_STOP_WAVEFORM = new ftmAction(this);
            ArrayList actions = new ArrayList();
            apiQLIB_FTM_WLAN_GEN6_STOP_WAVEFORM.apiTestName = "QLIB_FTM_WLAN_GEN6_STOP_WAVEFORM";
            apiQLIB_FTM_WLAN_GEN6_STOP_WAVEFORM.testBriefDesp = "Set Tx Stop Waveform Generator";
            actions.Add(apiQLIB_FTM_WLAN_GEN6_STOP_WAVEFORM);
            executeActions(actions);
        }

        // PktGen Waveform
        private void bnTxCwSetAmplitude_Click(object sender, EventArgs e)
        {
            // V2 IDs send RF and digital gain together in one 32-bit word. Every other ID sends a
            // single byte taken from txtCwAmplitude.
            if ((cboWlanID.Text == strWcn3660)
                || (cboWlanID.Text == strWcn3680)
                || (cboWlanID.Text == strWcn3620)) // V2 uses this call.
            {
                //logic to get value of rf gain and dig gain  (two data values.)

                UInt16 rfGainDigGain = 0; // ushort, 16 bits
                try
                {
                    // Text that is empty, not numeric, negative or above 65535 makes the
                    // conversion throw. The exception is swallowed, so the RF gain stays 0.
                    rfGainDigGain = System.Convert.ToUInt16(txtCwRFGain.Text);
                }
                catch (Exception)
                {

                }

                // Writing the parsed values back into both boxes shows the user exactly what will
                // be sent, including a 0 that replaced invalid text.
                txtCwRFGain.Text = (rfGainDigGain).ToString();
                
                Int16 dig = 0;
                try
                {
                    // The digital gain is a signed 16-bit value. Failed or out-of-range text
                    // leaves it 0, as with the RF gain.
                    dig = System.Convert.ToInt16(txtCwDigitalGain.Text);
                }
                catch (Exception)
                {

                }
                
                txtCwDigitalGain.Text = (dig).ToString();

                // RF gain fills bits 16 to 31. The digital gain's two's-complement low 16 bits
                // fill bits 0 to 15. For example, RF 5 and digital -3 give 0x0005 << 16 | 0xFFFD =
                // 0x0005FFFD.
                uint shiftRf = ((uint)rfGainDigGain << 16) | (uint)((uint)dig & 0xFFFF);
                ftmValueData amplitude = new ftmValueData(shiftRf, FTMDATASIZE.FTM_UINT);
                ftmAction apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2 = new ftmAction(this);
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2";
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2.testBriefDesp = "Set Tx RF Waveform Gain";
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2.addInput(amplitude);
                ArrayList actions = new ArrayList();
                actions.Add(apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2);
                executeActions(actions);
            }
            else // V1 only uses digital gain in the Pkt Gen 
            {
                // This path is bound to txtCwAmplitude as an FTM_UCHAR, so the text is only read
                // when the action runs. No validation or clamping happens here.
                ftmCtrlData amplitude = new ftmCtrlData(txtCwAmplitude, FTMDATASIZE.FTM_UCHAR);
                ftmAction apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN = new ftmAction(this);
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN";
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN.testBriefDesp = "Set Tx Waveform Gain";
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN.addInput(amplitude);
                ArrayList actions = new ArrayList();
                actions.Add(apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN);
                executeActions(actions);
            }

        }

        // Closed loop / packet gen
        private void cbTxClosedLoop_CheckedChanged(object sender, EventArgs e)
        {
            // swap the two group boxes as required
            Point swapLoc = gbTxClosedLoopPower.Location;
            // The packet-gain group box is placed at the closed-loop power box's position, so the
            // two boxes share one spot and only visibility decides which one shows.
            Point gainPoint = new Point(swapLoc.X, gbTxClosedLoopPower.Location.Y);
            gbTxPacketGain.Location = gainPoint;
            // Adding the packet-gain box to gboxTxPktGen's Controls makes that group box its
            // container, so its Location is interpreted inside gboxTxPktGen.
            gboxTxPktGen.Controls.Add(gbTxPacketGain);

            // show only one of them
            byte willBeClosed = 0;
            // Checked shows the closed-loop power box and sends 1. Unchecked shows the packet-gain
            // box and sends 0.
            if (cbTxClosedLoop.Checked)
            {
                gbTxClosedLoopPower.Visible = true;
                gbTxPacketGain.Visible = false;
                willBeClosed = 1;
            }
            else
            {
                gbTxClosedLoopPower.Visible = false;
                gbTxPacketGain.Visible = true;
            }
            // The loop state goes to the device as a single unsigned byte.
            ftmValueData Closed = new ftmValueData(willBeClosed, FTMDATASIZE.FTM_UCHAR);
            ftmAction apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP = new ftmAction(this);
            apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP.apiTestName = "QLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP";
            apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP.testBriefDesp = "Close TPC Loop";
            apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP.addInput(Closed);
            ArrayList actions = new ArrayList();
            actions.Add(apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP);
            // When loopInit is set, this call only updates the UI, skips the command and clears
            // the flag. The device is therefore not commanded during the first change. The flag is
            // shared with cboTxPowerControlMode_SelectedIndexChanged, so whichever handler fires
            // first consumes it.
            if (!loopInit)
            {
                executeActions(actions);
            }
            else
            {
                loopInit = false;
            }
        }

        private void updateTxPktGainCombos()
        {
            //re-init the drop down data
            cboPktGenDigGain.Items.Clear();
            // Both lists are cleared before refilling, so calling this again after the chip ID
            // changes never leaves stale ranges behind.
            cboPktGenRfGain.Items.Clear();
            if ((cboWlanID.Text == strWcn3660)
                || (cboWlanID.Text == strWcn3680)
                || (cboWlanID.Text == strWcn3620)) // V2 uses this call.
            {
                //V2 product i.e. wcn3660, etc...
                for (int i = -39; i < 32; i++)
                {
                    // A single pass from -39 to 31 fills both lists. Digital gain gets -39 to 23
                    // (63 entries) and RF gain gets 0 to 31 (32 entries).
                    if (i < 24)
                        cboPktGenDigGain.Items.Add(i);
                    if (i >= 0)
                        cboPktGenRfGain.Items.Add(i);
                }
            }
            else if (cboWlanID.Text == strWcn1314)
            {
                // For strWcn1314, RF gain is limited to 2 to 8 and digital gain to 9 to 15.
                for (int i = 2; i < 9; i++)
                    cboPktGenRfGain.Items.Add(i);
                for (int i = 9; i < 16; i++)
                    cboPktGenDigGain.Items.Add(i);
            }
            else
            {
                // For every other ID, both lists hold 0 to 15, which fits the 4-bit fields packed
                // by bnSetForcedPktGain_Click.
                for (int i = 0; i < 16; i++)
                {
                    cboPktGenDigGain.Items.Add(i);
                    cboPktGenRfGain.Items.Add(i);
                }
            }

            // The items are boxed ints, so assigning 0 or 21 selects the entry with that value
            // when it exists. The 21 default only exists in the V2 RF list.
            cboPktGenDigGain.SelectedItem = 0;
            cboPktGenRfGain.SelectedItem = 21;
            // When a default is not in the chip's range, the first entry is selected instead.
            if (cboPktGenDigGain.SelectedIndex < 0 && cboPktGenDigGain.Items.Count > 0)
                cboPktGenDigGain.SelectedIndex = 0;
            // For example, under strWcn1314 neither 0 nor 21 is listed, so these checks end with
            // digital gain 9 and RF gain 2. The generic branch keeps digital 0 and gets RF 0.
            if (cboPktGenRfGain.SelectedIndex < 0 && cboPktGenRfGain.Items.Count > 0)
                cboPktGenRfGain.SelectedIndex = 0;
        }

        private void bnSetForcedPktGain_Click(object sender, EventArgs e)
        {
            // This leading zero byte is only added as an input in the non-V2 branch.
            ftmValueData TxGainIsForcedValueData = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);

            // V2 IDs pack a 16-bit RF field and a sign-and-magnitude digital field into one word.
            // Other IDs pack two 4-bit fields into one byte.
            if ((cboWlanID.Text == strWcn3660)
                || (cboWlanID.Text == strWcn3680)
                || (cboWlanID.Text == strWcn3620)) // V2 uses this call.
            {
                //logic to get value of rf gain and dig gain  (two data values.)

                UInt32 rfGain = 0;  // uint 32 bits
                try
                {
                    // The combo's Text is read, so a value the user typed is accepted too. A
                    // negative or non-numeric value throws and is handled below.
                    rfGain = System.Convert.ToUInt32(cboPktGenRfGain.Text.ToString());

                    // RF gain is clamped to 31, the top of the V2 list, and the combo is moved to
                    // match so the UI shows the value actually sent.
                    if (rfGain > 31)
                    {
                        rfGain = 31;
                        cboPktGenRfGain.SelectedItem = 31;
                    }
                }
                catch (Exception)
                {
                    // Any parse failure resets both the value and the combo selection to 0.
                    rfGain = 0;
                    cboPktGenRfGain.SelectedItem = 0;
                }
         
                int dig = 0;
                try
                {
                    // Digital gain is clamped into -39 to 23, the same range updateTxPktGainCombos
                    // lists for V2. Clamping updates the combo, and failures fall back to 0.
                    dig = System.Convert.ToInt32(cboPktGenDigGain.Text.ToString());

                    if (dig > 23)
                    {
                        dig = 23;
                        cboPktGenDigGain.SelectedItem = 23;
                    }

                    if (dig < -39)
                    {
                        dig = -39;
                        cboPktGenDigGain.SelectedItem = -39;
                    }
                }
                catch (Exception)
                {
                    dig = 0;
                    cboPktGenDigGain.SelectedItem = 0;
                }

                // This encoding is sign-and-magnitude rather than two's complement: bit 7 marks a
                // negative value and the lower bits hold its size.
                UInt32 digShifted = 0;
                if (dig < 0)
                {
                    // For example, -5 becomes 5 + 128 = 133 (0x85), and the clamp limit -39
                    // becomes 39 + 128 = 167 (0xA7).
                    digShifted = (UInt32)(-1 * dig) + (1 << 7);
                }
                else
                {
                    digShifted = (UInt32)dig;
                }
                
                // RF gain goes into bits 16 and up, and the encoded digital gain into the low
                // bits. For example, RF 21 with digital -5 gives 21 << 16 | 0x85 = 0x00150085.
                uint shiftRf = rfGain << 16 | (digShifted & 0xFFFF);
                ftmValueData TxGainUpdateValues = new ftmValueData(shiftRf, FTMDATASIZE.FTM_UINT);
                ftmAction apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2 = new ftmAction(this);
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2";
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2.testBriefDesp = "Set Tx Pkt Gen Gain";
                apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2.addInput(TxGainUpdateValues);
                ArrayList actions = new ArrayList();
                actions.Add(apiQLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2);
                executeActions(actions);

            }
            else
            {
                //RFGain=4bits
                //RF gain maximum = 8
                uint rfGain = System.Convert.ToUInt32(cboPktGenRfGain.SelectedItem.ToString());

                //DigGain = 4bits 15 max
                uint dig = System.Convert.ToUInt32(cboPktGenDigGain.SelectedItem.ToString());

                // SelectedItem is read here, not Text, so only list entries are used. RF gain
                // fills the upper nibble and digital gain the lower. For example, RF 8 with
                // digital 15 gives 0x8F. The values listed by updateTxPktGainCombos for non-V2 IDs
                // all fit within 4 bits.
                byte RfAndDigGain = (byte)((rfGain << 4) | dig);

                ftmValueData TxGainUpdateValues = new ftmValueData(RfAndDigGain, FTMDATASIZE.FTM_UCHAR);
                ftmAction apiQLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN = new ftmAction(this);
                apiQLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN.apiTestName = "QLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN";
                apiQLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN.testBriefDesp = "Set Tx Pkt Gen Gain";
                // The zero byte goes first, followed by the packed gain byte.
                apiQLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN.addInput(TxGainIsForcedValueData);
                apiQLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN.addInput(TxGainUpdateValues);
                ArrayList actions = new ArrayList();
                actions.Add(apiQLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN);
                executeActions(actions);
            }
        }

        // Version Info

        private void bnGetVersionInfo_Click(object sender, EventArgs e)
        {
            // Each hidden TextBox receives one returned number as text. They exist only for this
            // call and are read back after executeActions.
            ArrayList actions = new ArrayList();
            TextBox fwBuild = new TextBox(); fwBuild.Visible = false;
            TextBox fwMaint = new TextBox(); fwMaint.Visible = false;
            TextBox fwMinor = new TextBox(); fwMinor.Visible = false;
            TextBox fwMajor = new TextBox(); fwMajor.Visible = false;
            TextBox drvBuild = new TextBox(); drvBuild.Visible = false;
            TextBox drvMaint = new TextBox(); drvMaint.Visible = false;
            TextBox drvMinor = new TextBox(); drvMinor.Visible = false;
            TextBox drvMajor = new TextBox(); drvMajor.Visible = false;
            TextBox apiMajor = new TextBox(); apiMajor.Visible = false;
            TextBox apiMinor = new TextBox(); apiMinor.Visible = false;
            // All ten outputs are unsigned 32-bit values bound to their hidden boxes.
            ftmCtrlData ctrlFwBuild = new ftmCtrlData(fwBuild, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlFwMaint = new ftmCtrlData(fwMaint, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlFwMinor = new ftmCtrlData(fwMinor, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlFwMajor = new ftmCtrlData(fwMajor, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDrvBuild = new ftmCtrlData(drvBuild, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDrvMaint = new ftmCtrlData(drvMaint, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDrvMinor = new ftmCtrlData(drvMinor, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlDrvMajor = new ftmCtrlData(drvMajor, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlApiMajor = new ftmCtrlData(apiMajor, FTMDATASIZE.FTM_UINT);
            ftmCtrlData ctrlApiMinor = new ftmCtrlData(apiMinor, FTMDATASIZE.FTM_UINT);
            ftmAction apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER = new ftmAction(this);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER";
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.testBriefDesp = "Gets WLAN version info";
            // Outputs are added as firmware major, minor, maint, build, then driver major, minor,
            // maint, build, then API major and minor. Reordering these calls changes which box
            // each returned value is bound to.
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlFwMajor);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlFwMinor);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlFwMaint);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlFwBuild);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlDrvMajor);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlDrvMinor);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlDrvMaint);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlDrvBuild);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlApiMajor);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(ctrlApiMinor);
            actions.Add(apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER);
            executeActions(actions);
            // If any firmware part exceeds 100000, the label shows a placeholder instead of the
            // numbers. Convert.ToUInt32 throws on empty or non-numeric box text.
            if ((Convert.ToUInt32(fwBuild.Text) > 100000)
                || (Convert.ToUInt32(fwMaint.Text) > 100000)
                || (Convert.ToUInt32(fwMinor.Text) > 100000)
                || (Convert.ToUInt32(fwMajor.Text) > 100000))
            {
                lblFwVers.Text = "Firmware: x.x x x";            // This results from attempt to connect to FW with WTR unloaded
            }
            else
            {
                // The label format is major.minor, then maint and build separated by spaces. For
                // example, 1, 2, 3, 4 gives "Firmware: 1.2 3 4".
                lblFwVers.Text = "Firmware: " + fwMajor.Text + "." + fwMinor.Text + " " + fwMaint.Text + " " + fwBuild.Text;
            }
            // The driver and API labels have no range check and always show the returned text as
            // is.
            lblDriverVer.Text = "Driver: " + drvMajor.Text + "." + drvMinor.Text + " " + drvMaint.Text + " " + drvBuild.Text;
            lblPttApiVersion.Text = "PttApi: " + apiMajor.Text + "." + apiMinor.Text;
        }

        // Config File Locations

        private void bnBrowseCLPCfile2_Click(object sender, EventArgs e)
        {
            // Several browse buttons share this handler, and each button's Tag string selects
            // which path box receives the chosen file name.
            Button bn = (Button)sender;
            OpenFileDialog fileDialog = new OpenFileDialog();
            DialogResult diaResult = fileDialog.ShowDialog();
            if (diaResult == DialogResult.OK)
            {
                // If the dialog is cancelled, or the Tag is not one of these six strings, every
                // path box is left unchanged.
                switch ((string)bn.Tag)
                {
                    case "V2NV":
                        {
                            tbXmlFileName.Text = fileDialog.FileName;
                        }
                        break;
                    case "NV3XML":
                        {
                            tbV3XmlFileName.Text = fileDialog.FileName;
                        }
                        break;
                    case "NV3BIN":
                        {
                            tbV3BinFileName.Text = fileDialog.FileName;
                        }
                        break;
                    case "NV3DICT":
                        {
                            tbV3DictFileName.Text = fileDialog.FileName;
                        }
                        break;
                    case "NV3GETSETBIN":
                        {
                            tbV3BinFileGetSetName.Text = fileDialog.FileName;
                        }
                        break;
                    case "NV3GETDICT":
                        {
                            tbV3DictFileGetName.Text = fileDialog.FileName;
                        }
                        break;
                }
            }
        }

        // RSSI on the fly
        //  Unicast MAC    V1 Gets the RSSI from a mac address stored in the driver.
        //  CW             V2 Gets the RSSI from a CW or Pkt Gen Waveform.
        //  Unicast MAC    V2 Gets the RSSI from a unicast mac address.

        private void bnGetRSSI_Click(object sender, EventArgs e)
        {
            // Both RSSI chains are read back as signed 16-bit values into txtRSSI0 and txtRSSI1,
            // whichever query is chosen.
            ftmCtrlData chain0 = new ftmCtrlData(txtRSSI0, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData chain1 = new ftmCtrlData(txtRSSI1, FTMDATASIZE.FTM_SHORT);
            ftmAction apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER = new ftmAction(this);

            // Only the action name changes between the two queries. The same two outputs are used
            // for both.
            if ((cboWlanID.Text == strWcn3660)
                || (cboWlanID.Text == strWcn3680)
                || (cboWlanID.Text == strWcn3620)) // filter for V2
            {
                // For V2 IDs, the MAC-filtered and CW modes use the unicast-MAC packet RSSI query,
                // and the remaining mode uses the plain RX RSSI query. Non-V2 IDs always use the
                // plain query.
                if (rbRssiCfgMacFiltered.Checked || rbRssiCfgCW.Checked)
                {
                    apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI";
                }
                else
                {
                    apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_RX_RSSI_VAL";
                }
            }
            else
            {
                apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_RX_RSSI_VAL";
            }

            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.testBriefDesp = "Get RSSI value";
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(chain0);
            apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER.addOutput(chain1);
            ArrayList actions = new ArrayList();
            actions.Add(apiQLIB_FTM_WLAN_GEN6_GET_BUILD_RELEASE_NUMBER);
            executeActions(actions);
        }

        private void bnEnableDPD_Click(object sender, EventArgs e)
        {
            // Enabling sends 1 as one byte. The disable handler sends 0 to the same action.
            ftmValueData DPDActivation = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
            ftmAction apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD = new ftmAction(this);
            apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD.apiTestName = "QLIB_FTM_WLAN_GEN6_ENABLE_DPD";
            apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD.testBriefDesp = "Enable DPD";
            apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD.addInput(DPDActivation);
            ArrayList actions = new ArrayList();
            actions.Add(apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD);
            executeActions(actions);
        }

        private void bnDisableDPD_Click(object sender, EventArgs e)
        {
            // This is the same action and brief text as the enable handler. Only the byte value 0
            // differs.
            ftmValueData DPDActivation = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
            ftmAction apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD = new ftmAction(this);
            apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD.apiTestName = "QLIB_FTM_WLAN_GEN6_ENABLE_DPD";
            apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD.testBriefDesp = "Enable DPD";
            apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD.addInput(DPDActivation);
            ArrayList actions = new ArrayList();
            actions.Add(apiQLIB_FTM_WLAN_GEN6_ENABLE_DPD);
            executeActions(actions);
        }

        //RSSI Modes
        //  0 - Unicast MAC    V1 Gets the RSSI from a mac address stored in the driver.
        //  1 - Cont WaveForm  V2 Gets the RSSI from a CW or Pkt Gen Waveform.
        //  2 - Unicast MAC    V2 Gets the RSSI from a unicast mac address.

        private void rbRssiCfg_CheckedChanged(object sender, EventArgs e)
        {

            // The RSSI mode is only sent for V2 IDs. For other IDs, switching radio buttons
            // changes nothing on the device.
            if ((cboWlanID.Text == strWcn3660)
                || (cboWlanID.Text == strWcn3680)
                || (cboWlanID.Text == strWcn3620)) // V2 uses this call.
            {
                // Several radio buttons share this handler, and CheckedChanged fires both for the
                // one being cleared and for the one being set. Acting only when the sender is
                // checked sends one command per switch.
                if (((RadioButton)sender).Checked)
                {
                    // The mode is 1 for MAC-filtered, 2 for CW, and 0 when neither of those
                    // buttons is checked.
                    ftmValueData RxFilterValues = new ftmValueData(0, FTMDATASIZE.FTM_UINT);
                    if (rbRssiCfgMacFiltered.Checked)
                        RxFilterValues = new ftmValueData(1, FTMDATASIZE.FTM_UINT);
                    else if (rbRssiCfgCW.Checked)
                        RxFilterValues = new ftmValueData(2, FTMDATASIZE.FTM_UINT);

                    ftmAction apiQLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF = new ftmAction(this);

                    apiQLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF";
                    apiQLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF.testBriefDesp = "Configures MAC Filtering";
                    apiQLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF.addInput(RxFilterValues);
                    ArrayList actions = new ArrayList();
                    actions.Add(apiQLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF);
                    executeActions(actions);
                }
            }
        }

        // For V2 devices which support both fixed and regulatory power

        // for dual DFS mode, we have two Tx power potential.  With two Tx power setting methods:
        // regulatory and Fixed Tx Power.  For the tx power tool to apply the appropraite tx power
        // levels when transmitting, it needs to know which power set to use.

        //In the order of BdfFileManager::vSourceNames() -- they are NOT enumerated

        private void rbTxPwr_CheckedChanged(object sender, EventArgs e)
        {

            // This follows the same V2-only, checked-sender-only pattern as the RSSI handler, so
            // one command goes out per switch.
            if ((cboWlanID.Text == strWcn3660)
                || (cboWlanID.Text == strWcn3680)
                || (cboWlanID.Text == strWcn3620)) // V2 uses this call.
            {
                if (((RadioButton)sender).Checked)
                {
                    // TxPktGenOnOff is called with "0" before any source change. It runs even when
                    // the checked button is neither fixed nor regulatory.
                    TxPktGenOnOff("0");
                    if (rbTxPwrFixed.Checked)
                    {
                        // Fixed power selects source 2 and regulatory power selects source 3.
                        setTxPwrIndexSource((uint)2);
                    }
                    else if (rbTxPwrRegulatory.Checked)
                    {
                        setTxPwrIndexSource((uint)3);
                    }
                }
            }
        }

        private void setTxPwrIndexSource(uint source)
        {
            // The V2 check is repeated here, so the helper does nothing for other IDs whoever
            // calls it.
            if ((cboWlanID.Text == strWcn3660)
                || (cboWlanID.Text == strWcn3680)
                || (cboWlanID.Text == strWcn3620)) // V2 uses this call.
            {
                ftmValueData TxPwrSource = new ftmValueData(source, FTMDATASIZE.FTM_UINT);
                ftmAction apiQLIB_FTM_WLAN_GEN6_SET_PWR_INDEX_SOURCE = new ftmAction(this);

                apiQLIB_FTM_WLAN_GEN6_SET_PWR_INDEX_SOURCE.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_PWR_INDEX_SOURCE";
                apiQLIB_FTM_WLAN_GEN6_SET_PWR_INDEX_SOURCE.testBriefDesp = "Configures Tx Pwr Source Index";
                apiQLIB_FTM_WLAN_GEN6_SET_PWR_INDEX_SOURCE.addInput(TxPwrSource);
                ArrayList actions = new ArrayList();
                actions.Add(apiQLIB_FTM_WLAN_GEN6_SET_PWR_INDEX_SOURCE);
                executeActions(actions);
            }
        }

        private void cboTxPowerControlMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // EnableRawAdcDisplay runs before the mode is worked out, on every selection change.
            EnableRawAdcDisplay();

            // set controls appropriate to new mode
            // show only one of them
            byte actualMode = 0;
            // The combo text maps to the byte sent: "OPEN LOOP" is 0, "SCPC" is 1 and "CLPC" is 2.
            // Any other text falls back to 0, so it behaves like open loop.
            switch (cboTxPowerControlMode.Text)
            {
                case "OPEN LOOP":
                    actualMode = 0;
                    break;
                case "SCPC":
                    actualMode = 1;
                    break;
                case "CLPC":
                    actualMode = 2;
                    break;
                default:
                    actualMode = 0;
                    break;
            }

            //  pack up the value to send
            ftmValueData closedObject = new ftmValueData(actualMode, FTMDATASIZE.FTM_UCHAR);

            // show the controls of the selected mode
            updatePowerInput(actualMode);

            // create the FTM
            ftmAction apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP_V2 = new ftmAction(this);
            // This is the same mode byte passed to updatePowerInput. It is sent through the V2
            // close-loop action.
            apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP_V2.apiTestName = "QLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP_V2";
            apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP_V2.testBriefDesp = "Close TPC Loop V2";
            apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP_V2.addInput(closedObject);
            ArrayList actions = new ArrayList();
            actions.Add(apiQLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP_V2);

            // send the command
            if (!loopInit)
            {
                // As in cbTxClosedLoop_CheckedChanged, a set loopInit makes this call update only
                // the UI and then clear the flag. Only later mode changes reach the device.
                executeActions(actions);
            }
            else
            {
                loopInit = false;
            }
        }


        private void updatePowerInput(byte modeVal)
        {
            // swap the two group boxes as required
            Point loc = gbTxClosedLoopPower.Location;
            // The packet-gain box takes the closed-loop box's position, so the two overlap. Unlike
            // cbTxClosedLoop_CheckedChanged, the box is not moved into another container here.
            Point swapLoc = new Point(loc.X, gbTxClosedLoopPower.Location.Y);
            gbTxPacketGain.Location = swapLoc;

            // show only one of them
            if (modeVal == 0)   // This is not the value sent to close TPC this is a bool for UI. Added to limit cross talk with gui.
            {
                // Mode 0 (open loop) shows the packet-gain box. Modes 1 and 2 show the closed-loop
                // power box.
                gbTxClosedLoopPower.Visible = false;
                gbTxPacketGain.Visible = true;
            }
            else
            {
                gbTxClosedLoopPower.Visible = true;
                gbTxPacketGain.Visible = false;
            }
        }
    } // end class pageWLANGen6PTT
} // end namespace QRCT
