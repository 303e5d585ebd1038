/*
 * Drives a wireless device under test from a test page: each button handler builds one or more
 * ftmAction objects, fills them with inputs taken from constants or bound to controls and with
 * outputs bound to text boxes, and passes the list to executeActions, which the file's own
 * comments treat as blocking. Tx, Rx and register commands are built as an aggregated TLV:
 * addTLVCreate with an op code, addTLVparam key/value pairs, addTLVComplete, then
 * addTLVGetRspParam calls that copy reply fields into text boxes. Button enabling enforces the
 * call order: loading the device enables Tx on and Rx start, starting Tx swaps Tx on for Tx off,
 * starting Rx swaps Rx start for the report button, and a successful stop or report turns the
 * starts back on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using QRCT;

namespace QRCT.GUI
{
    public partial class pageWLANPritebexQC : genericTestApi
    {



        /// <summary>
        /// Loads the device under test and, on success, unlocks the Tx and Rx start buttons.
        /// GetDeviceConfiguration must succeed first; otherwise nothing is saved or sent. The
        /// button's back colour is set to gray here and is not restored on either path.
        /// </summary>
        private void bnStartDUT_Click(object sender, EventArgs e)
        {

            // Gate: the device library, board data and device id fields used below are only sent
            // once this check passes.
            if (!GetDeviceConfiguration())
            {
                return;
            }

            // The load path is saved before the load is attempted, so it is kept even if the load
            // fails.
            saveLoadDutConfigFilePath(txBLoadDUT.Text);

            bnStartDUT.BackColor = System.Drawing.Color.Gray;
            // Disabled for the duration of the blocking call so a second click cannot queue
            // another load.
            bnStartDUT.Enabled = false;

            bool bResult;
            ftmAction actionloadDUT = new ftmAction(this);
            ArrayList actionList = new ArrayList();
            actionList.Clear();

            actionloadDUT.clearInput();

            // The four inputs go in this order: device library string, board data string, timeout,
            // device id.
            ftmCtrlData CommonAP = new ftmCtrlData(this, FTMDATASIZE.FTM_STRING);
            CommonAP.data = strDeviceLibrary;

            ftmCtrlData CalData = new ftmCtrlData(this, FTMDATASIZE.FTM_STRING);
            CalData.data = strBoardData;

            ftmCtrlData timeout = new ftmCtrlData(this, FTMDATASIZE.FTM_ULONG);
            timeout.data = 5;


            ftmCtrlData otpType = new ftmCtrlData(this, FTMDATASIZE.FTM_UINT_HEX);
            // strDeviceId is parsed as base 16, so "1A" becomes 26; text that is not hex makes
            // Convert throw before anything is sent.
            otpType.data = Convert.ToInt32(strDeviceId, 16);

            actionloadDUT.apiTestName = "QLIB_FTM_WLAN_Pritebex_LoadDUT";
            actionloadDUT.testBriefDesp = "Load DUT ";
            actionloadDUT.addInput(CommonAP);
            actionloadDUT.addInput(CalData);
            actionloadDUT.addInput(timeout);
            actionloadDUT.addInput(otpType);

            actionList.Add(actionloadDUT);

            bResult = executeActions(actionList);

            // On failure only the start button comes back; Tx and Rx stay in whatever state they
            // were.
            if (bResult == false)
            {
                MessageBox.Show("load DUT Failed.", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                bnStartDUT.Enabled = true;

                return;
            }
            else
            {
                bnStartDUT.Enabled = true;
                bnSetTxOn.Enabled = true;
                bnSetConRx.Enabled = true;
            }
        }

        // to fill the Sleepwake combox
        void ConfigSleepWakeVal()
        {
            // Each pair holds a display text and the value string sent to the device, 1 to 3 here.
            ArrayList sleepwakes = new ArrayList();
            sleepwakes.Add(new CFtmDataPair("Wake Up", "1"));
            sleepwakes.Add(new CFtmDataPair("Sleep", "2"));
            sleepwakes.Add(new CFtmDataPair("Deep Sleep", "3"));

            // Binds the pairs to the combo so that its SelectedValue holds the numeric string
            // rather than the label.
            this.ComboDataBind(cmbSleepWake, sleepwakes);
        }
        void ConfigDriverModeVal()
        {
            // Same pattern as the sleep/wake list, with driver mode values 0 to 2.
            ArrayList drivermodes = new ArrayList();
            drivermodes.Add(new CFtmDataPair("Load", "0"));
            drivermodes.Add(new CFtmDataPair("Unload", "1"));
            drivermodes.Add(new CFtmDataPair("Auto", "2"));

            this.ComboDataBind(cmbDriverMode, drivermodes);
        } 

        private void bnSetSleepWake_Click(object sender, EventArgs e)
        {
            bool bResult;
            ftmAction actionSetSleepWake = new ftmAction(this);
            // Bound to the combo rather than to a constant, so the value is read from the
            // control's current selection.
            ftmCtrlData sleepwake = new ftmCtrlData(cmbSleepWake, FTMDATASIZE.FTM_ULONG);

            // A single action, not a TLV, so no create or complete step is needed.
            actionSetSleepWake.apiTestName = "QLIB_FTM_WLAN_Pritebex_V3_SLEEP_WAKE";
            actionSetSleepWake.testBriefDesp = "Sets Sleep or Wake Up States ";
            actionSetSleepWake.addInput(sleepwake);

            ArrayList actionList = new ArrayList();
            actionList.Add(actionSetSleepWake);
            bResult = executeActions(actionList);

            if (bResult == false)
            {
                MessageBox.Show("SetSleepWake failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        private void bnGetThermalVal_Click(object sender, EventArgs e)
        {
            bool bResult;
            ftmAction actionClockOut = new ftmAction(this);
            // Registered as an output, so the device's reply is written into the thermal text box
            // as an unsigned byte.
            ftmCtrlData thermalVal = new ftmCtrlData(txbThermalVal, FTMDATASIZE.FTM_UCHAR);

            actionClockOut.apiTestName = "QLIB_FTM_WLAN_Pritebex_GET_THERM";
            actionClockOut.testBriefDesp = "Get Thermal Value";
            actionClockOut.addOutput(thermalVal);

            ArrayList actionList = new ArrayList();
            actionList.Add(actionClockOut);            
            bResult = executeActions(actionList);

            if (bResult == false)
            {
                MessageBox.Show("GetThermalVal failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region WIFI Vista Only functions
        /// <summary>
        /// Queues the first step of a TLV: the op code chosen by the caller, sent as an unsigned
        /// byte. Every TLV built in this file starts with this call and is closed by
        /// addTLVComplete.
        /// </summary>
        private void addTLVCreate(ArrayList actions, int opCode)
        {
            ftmAction action = new ftmAction(this);

            action.clearInput();
            action.testBriefDesp = "OpCode " + opCode.ToString();
            action.apiTestName = "QLIB_FTM_WLAN_TLV_Create";
            ftmCtrlData opcode = new ftmCtrlData(this, FTMDATASIZE.FTM_UCHAR);
            // The int is cast to char to fit the byte-sized slot; op code 10 is stored as char 10,
            // so op codes above 255 do not fit.
            opcode.data = (char)opCode;
            action.addInput(opcode);

            actions.Add(action);

        }

        /// <summary>
        /// Closes the TLV opened by addTLVCreate; it takes no inputs, and params added after it are
        /// not part of the request.
        /// </summary>
        private void addTLVComplete(ArrayList actions)
        {
            ftmAction action = new ftmAction(this);

            action.clearInput();
            action.testBriefDesp = "tlvComplete";
            action.apiTestName = "QLIB_FTM_WLAN_TLV_Complete";

            actions.Add(action);
        }

        /// <summary>
        /// Queues one key/value pair for the open TLV; both are sent as strings, so numbers must
        /// already be formatted, for example flags as "28". The op argument only labels the step.
        /// </summary>
        private void addTLVparam(ArrayList actions, String op, String strKey, String strValue)
        {
            ftmAction action = new ftmAction(this);

            action.clearInput();
            action.clearOutput();
            action.testBriefDesp = "Add param -- " + op;
            action.apiTestName = "QLIB_FTM_WLAN_TLV_AddParam";

            ftmCtrlData Key = new ftmCtrlData(this, FTMDATASIZE.FTM_STRING);
            ftmCtrlData Value = new ftmCtrlData(this, FTMDATASIZE.FTM_STRING);
            Key.data = strKey;
            Value.data = strValue;

            action.addInput(Key);
            action.addInput(Value);

            actions.Add(action);
        }

        /// <summary>
        /// Queues a read of one reply field named by strKey and binds the result to txtBx. Callers
        /// add these after addTLVComplete so the reply exists when the field is read.
        /// </summary>
        private void addTLVGetRspParam(ArrayList actions, String op, String strKey, TextBox txtBx)
        {
            ftmAction action = new ftmAction(this);

            action.clearInput();
            action.clearOutput();
            action.testBriefDesp = "GetRspParam -- " + op;
            action.apiTestName = "QLIB_FTM_WLAN_TLV_GetRspParam";

            ftmCtrlData Key = new ftmCtrlData(this, FTMDATASIZE.FTM_STRING);
            ftmCtrlData Value = new ftmCtrlData(this, FTMDATASIZE.FTM_STRING);
            // The reply lands in this control-bound output, which is what fills the caller's text
            // box.
            ftmCtrlData RespBuff = new ftmCtrlData(txtBx, FTMDATASIZE.FTM_STRING);
            Key.data = strKey;

            action.addInput(Key);

            // The Value input is always preset to sixteen spaces; only the key varies between
            // calls.
            Value.data = "                ";
            action.addInput(Value);

            action.addOutput(RespBuff);

            actions.Add(action);
        }

        #region test1: Tx

        /// <summary>
        /// Starts transmission with op code 1, sending every Tx setting from the page as one TLV.
        /// An empty channel selection is rejected before anything is queued.
        /// </summary>
        private void bnSetTxOn_Click(object sender, EventArgs e)
        {
            if (cmbTxCh.Text == "")
            {
                frameMain.ftmDebugMsg.GUIError("Error: Invalid channel selection!");
                return;
            }

            // now the ftmActions for a aggregated tlv are stored in an array list
            bool bResult;
            ArrayList actionList = new ArrayList();
            // Report boxes are cleared so that values from a previous run do not survive into this
            // one.
            txtTxRpdadc.Text = "";
            txtTxRGainIxd.Text = "";
            txtTxRDacGain.Text = "";
            txtTxRPAcfg.Text = "";
            txtTxRTemp1.Text = "";
            txtTxRTemp2.Text = "";
            txtTxRpdadc.Text = "";
            TxRSSI.Text = "";

            addTLVCreate(actionList, 1);
            // SelectedValue is used for combos bound to value pairs; Text is used where the
            // display text itself is the value.
            addTLVparam(actionList, "Tx", "txMode", cmbTxMode.SelectedValue.ToString());

            string strUscores = cmbTxCh.Text;
            string[] words;
            char[] delimiters = new char[] { '(', ')' };
            // The channel combo text must contain a '(' so that words[1] exists; for "A(B)" the
            // split gives "A", "B", "" and "B" is sent.
            words = strUscores.Split(delimiters);
            addTLVparam(actionList, "Tx", "channel", words[1]);

             
            addTLVparam(actionList, "Tx", "tpcm", cmbTxPowerControl.SelectedValue.ToString());

            string strTpcm = cmbTxPowerControl.Text;
            // The tpcm value is sent from SelectedValue, but the branch is chosen from the display
            // text, so these names must match the combo's labels exactly.
            if (strTpcm == "TxPowerForce_CLPC" ||
                strTpcm == "TxPowerForce_SCPC" ||
                strTpcm == "TxPowerForce_OLPC")

            {
                // Forced power modes send only the target power; the gain fields below are not
                // sent for them.
                addTLVparam(actionList, "Tx", "txPower0", txbTxPwr.Text);
            }

            //requires PAConfig for QC6174, QC9900
            else if (strTpcm == "ForcedGain" ||
                strTpcm == "ForcedDesiredGain")
            {
                addTLVparam(actionList, "Tx", "gainIdx", gainIndex.Text);
                addTLVparam(actionList, "Tx", "dacGain", dacGain.Text);
                // Compared in upper case so a lower-case chip id still matches; other chips get
                // gain and DAC gain without paConfig.
                if (cmbChipID.Text.ToUpper() == "QC6174" || cmbChipID.Text.ToUpper() == "QC9900")
                {
                    addTLVparam(actionList, "Tx", "paConfig", paCfg.Text);
                }

            }

            // Antenna outside 0..1 is forced to 0 and the box is rewritten, so the page shows what
            // was sent. Text that is not a number makes Convert.ToInt16 throw here.
            if (Convert.ToInt16(txbAnt.Text) < 0 || Convert.ToInt16(txbAnt.Text) > 1 )
            {
                txbAnt.Text = "0";
            }

            addTLVparam(actionList, "Tx", "antenna", txbAnt.Text);    
            // Rate values carry an offset of 1000, 1100 or 1200 that is stripped before sending.
            // Larger bands are checked first: 1205 becomes 5, 1105 becomes 5, 1003 becomes 3, and
            // 999 is sent unchanged. Checking 1000 first would turn 1205 into 205.
            int rate = Convert.ToInt32(cmbTxDataRate.SelectedValue);
            if (rate > 1200) { rate = rate - 1200; }
            else
                if (rate > 1100) { rate = rate - 1100; }
            else
                    if (rate > 1000) { rate = rate - 1000; }
            addTLVparam(actionList, "Tx", "rateBitIndex0", rate.ToString());
          
            String strWlanMode = cmbHtMode.SelectedValue.ToString();

            // Mode values 12, 13 and 14 are all sent as "0"; every other value is passed through.
            if ( strWlanMode == "12" || strWlanMode == "13" || strWlanMode == "14")
                strWlanMode = "0";

            addTLVparam(actionList, "Tx", "wlanMode", strWlanMode);

            addTLVparam(actionList, "Tx", "txChain0", cmbTxChain.SelectedValue.ToString());
            addTLVparam(actionList, "Tx", "pktLen0", txbPacketSize.Text);

            string tmpShortGuard;
            tmpShortGuard = "0";
            // Only the exact text "Use" turns short guard on; any other text sends 0.
            if (cmbShortGuard.Text == "Use")
            {
                tmpShortGuard = "1";
            }

            addTLVparam(actionList, "Tx", "shortGuard", tmpShortGuard);
            addTLVparam(actionList, "Tx", "numPackets", txbNoOfPackets.Text);
            addTLVparam(actionList, "Tx", "txPattern", cmbTxPattern.SelectedValue.ToString());
            addTLVparam(actionList, "Tx", "scramblerOff", cmbScramber.SelectedValue.ToString());
            addTLVparam(actionList, "Tx", "agg", cmbAgg.Text);
            // Round-tripped through Convert.ToInt32 so that, for example, "007" is sent as "7";
            // non-numeric text throws before the TLV is executed.
            addTLVparam(actionList, "Tx", "aifsn", Convert.ToInt32(txbAsifn.Text).ToString());
            addTLVparam(actionList, "Tx", "broadcast", cmbBC.SelectedValue.ToString());

            // Bit masks for the flags param: bit 0 STBC, bit 1 LDPC, bit 2 DPD mode; bits 3 and 4
            // (0x18) are always set.
            uint FLAG_BTSTBC = 1;
            uint FLAG_BLDPC = 0x00000002;
            uint FLAG_BDPDMODE = 0x00000004;
            uint FLAG_DEFAULT = 0x00000018;

            // Worked values: nothing checked gives 24; DPD alone gives 0x1C = 28; all three
            // checked give 0x1F = 31, sent as the decimal string.
            uint flags = FLAG_DEFAULT;

            if (chkBDPDMode.Checked)
            {
                flags |= FLAG_BDPDMODE;
            }

            if (chkBSTBC.Checked)
            {
                flags |= FLAG_BTSTBC;
            }

            if (chkBLDPC.Checked)
            {
                flags |= FLAG_BLDPC;
            }

            addTLVparam(actionList, "Tx", "flags", flags.ToString());

            addTLVComplete(actionList);

            // Every queued step runs in one blocking call; the buttons below change only after it
            // returns.
            bResult = executeActions(actionList);

            if (bResult == false)
            {
                MessageBox.Show("Tx failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // On failure Tx on stays enabled and Tx off stays disabled, so the user can retry
                // the start.
                return;
            }
            else
            {

                // Tx on and Tx off swap so that a stop must follow each successful start.
                bnSetTxOn.Enabled = false;
                bnSetTxOff.Enabled = true;
            }
        }


        /// <summary>
        /// Stops Tx, or reads the Tx report, depending on the packet count. With a packet count of
        /// "0" it resends op code 1 with txMode "0" on the same channel; otherwise it sends op code
        /// 10 and copies the report fields into the Tx report boxes.
        /// </summary>
        private void bnSetTxOff_Click(object sender, EventArgs e)
        {
            // Disabled first so the stop cannot be clicked again while the blocking call runs; it
            // is re-enabled only if the call fails.
            bnSetTxOff.Enabled = false;

            bool bResult;
            ArrayList actionList = new ArrayList();

            // The packet count is compared as text, so "00" or " 0" take the report branch.
            if (txbNoOfPackets.Text == "0")
            {

                addTLVCreate(actionList, 1);
                addTLVparam(actionList, "Tx", "txMode", "0");
                // Channel is parsed the same way as in bnSetTxOn_Click and needs the same
                // parenthesised text.
                string strUscores = cmbTxCh.Text;
                string[] words;
                char[] delimiters = new char[] { '(', ')' };
                words = strUscores.Split(delimiters);
                addTLVparam(actionList, "Tx", "channel", words[1]);

                addTLVComplete(actionList);
            }
            else
            {
                ftmAction actionReport = new ftmAction(this); 

                addTLVCreate(actionList, 10);
                addTLVComplete(actionList);
                // Report reads are queued after the TLV is completed, as in every other report in
                // this file.
                addTLVGetRspParam(actionList, "Tx report", "goodPackets", txtTxRGdPkt);
                // thermCal is read twice on purpose: both boxes get the same raw value, and the
                // success branch below keeps the low byte in one and the next byte in the other.
                addTLVGetRspParam(actionList, "Tx report", "thermCal", txtTxRTemp1);
                addTLVGetRspParam(actionList, "Tx report", "thermCal", txtTxRTemp2);
                addTLVGetRspParam(actionList, "Tx report", "rssi", TxRSSI);
                addTLVGetRspParam(actionList, "Tx report", "TxThrPut", txtTxRput);

                //txpowercontrol report params
                addTLVGetRspParam(actionList, "Tx report", "gainIdx", txtTxRGainIxd);
                addTLVGetRspParam(actionList, "Tx report", "dacGain", txtTxRDacGain);
                addTLVGetRspParam(actionList, "Tx report", "paCfg", txtTxRPAcfg);
                addTLVGetRspParam(actionList, "Tx report", "pdadc", txtTxRpdadc);
                

            }
            bResult = executeActions(actionList);
            if (bResult == false)
            {
                MessageBox.Show("SetTxOff failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bnSetTxOff.Enabled = true;
                return;
            }
            else
            {
                // above execute actions are blocking, so, response should already be here.
                try
                {
                    // Temp1 bit[0:7], temperature value
                    int temp = Convert.ToInt32(txtTxRTemp1.Text) & 0xFF;
                    txtTxRTemp1.Text = Convert.ToString(temp);

                    // Temp2 bit[8:15], temperature value
                    temp = Convert.ToInt32(txtTxRTemp2.Text) >> 8 & 0xFF;
                    txtTxRTemp2.Text = Convert.ToString(temp);
                }
                catch (Exception)
                {
                    txtTxRTemp1.Text = Convert.ToString(0);
                    txtTxRTemp2.Text = Convert.ToString(0);
                }

                // After a successful stop both starts are offered again; Tx off stays disabled
                // from the top of the method.
                bnSetTxOn.Enabled = true;
                bnSetConRx.Enabled = true;
            }
        }


        #endregion
        #region test2: Rx

        /// <summary>
        /// Starts reception with op code 2, sending channel, mode, rate, chain, noise and antenna
        /// settings, plus an optional spectral scan and MAC filter, as one TLV.
        /// </summary>
        private void bnSetConRx_Click(object sender, EventArgs e)
        {
            if (cmbRxCh.Text == "")
            {
                frameMain.ftmDebugMsg.GUIError("Error: Invalid channel selection!");
                return;
            }

            // now the ftmActions for a aggregated tlv are stored in an array list
            bool bResult;
            ArrayList actionList = new ArrayList();
             ftmAction action = new ftmAction(this);
            // Result boxes are reset to "0" rather than emptied, unlike the Tx boxes.
            txbTotalPackets.Text = "0";
            txbCrcError.Text = "0";
            txbSecError.Text = "0";
            txbRssi.Text = "0";
            RxEvm0.Text = "0";
            RxEvm1.Text = "0";
            RxEvm2.Text = "0";
            RxTput.Text = "0";

            addTLVCreate(actionList, 2);

            string strUscores = cmbRxCh.Text;
            string[] words;
            char[] delimiters = new char[] { '(', ')' };
            words = strUscores.Split(delimiters);
            addTLVparam(actionList, "Rx", "channel", words[1]);

            String strWlanMode = cmbHtModeRx.SelectedValue.ToString();

            // Same mapping as on Tx: modes 12, 13 and 14 are sent as "0".
            if (strWlanMode == "12" || strWlanMode == "13" || strWlanMode == "14")
                strWlanMode = "0";

            addTLVparam(actionList, "Rx", "wlanMode", strWlanMode);
            addTLVparam(actionList, "Rx", "rxMode", cmbRxMode.SelectedValue.ToString());

            // Same offset stripping as bnSetTxOn_Click: 1205 becomes 5 and 1003 becomes 3, but the
            // result is sent as rateMask.
            int rate = Convert.ToInt32(cmbRxDataRate.SelectedValue);
            if (rate > 1200) { rate = rate - 1200; }
            else
                if (rate > 1100) { rate = rate - 1100; }
            else
                    if (rate > 1000) { rate = rate - 1000; }
            addTLVparam(actionList, "Rx", "rateMask", rate.ToString());

            addTLVparam(actionList, "Rx", "rxChain", cmbRxChain.SelectedValue.ToString());
            addTLVparam(actionList, "Rx", "enANI", cmbAntNoise.SelectedValue.ToString());

            // Unlike Tx, only negative antenna values are reset to 0; there is no upper limit
            // here.
            if (Convert.ToInt16(txbRxAnt.Text) < 0) 
            {
                txbRxAnt.Text = "0";
            }

            addTLVparam(actionList, "Rx", "antenna", txbRxAnt.Text);

            if (chkSpectralScanEnabled.Checked)
            {
                addTLVparam(actionList, "Rx", "spectralScan", "1");

                // The shown bandwidth defaults to 20 and follows the Rx mode label: "40" in it
                // gives 40, otherwise "80" gives 80. The label is checked for "40" first.
                txtBWMhz.Text = "20";
                if (cmbHtModeRx.Text.Contains("40"))
                    txtBWMhz.Text = "40";
                else if (cmbHtModeRx.Text.Contains("80"))
                    txtBWMhz.Text = "80";
            }

            // rxMode "1" adds a MAC address step inside the open TLV, before the complete step,
            // with the key "addr" followed by six hex bytes taken from the MAC boxes in order.
            if (cmbRxMode.SelectedValue.ToString() == "1")
            {
                // bRxMode will be set to FILTER and PER both use this function
                action = new ftmAction(this);

                action.testBriefDesp = "Add MAC -- Rx";
                action.apiTestName = "QLIB_FTM_WLAN_TLV_AddMAC";

                ftmCtrlData Key = new ftmCtrlData(this, FTMDATASIZE.FTM_STRING);
                ftmCtrlData frmtxbSetRxMac0 = new ftmCtrlData(txbSetRxMac0, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData frmtxbSetRxMac1 = new ftmCtrlData(txbSetRxMac1, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData frmtxbSetRxMac2 = new ftmCtrlData(txbSetRxMac2, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData frmtxbSetRxMac3 = new ftmCtrlData(txbSetRxMac3, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData frmtxbSetRxMac4 = new ftmCtrlData(txbSetRxMac4, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData frmtxbSetRxMac5 = new ftmCtrlData(txbSetRxMac5, FTMDATASIZE.FTM_UCHAR_HEX);

                Key.data = "addr";
                action.addInput(Key);
                action.addInput(frmtxbSetRxMac0);
                action.addInput(frmtxbSetRxMac1);
                action.addInput(frmtxbSetRxMac2);
                action.addInput(frmtxbSetRxMac3);
                action.addInput(frmtxbSetRxMac4);
                action.addInput(frmtxbSetRxMac5);
                actionList.Add(action);
            }

       
            
            addTLVComplete(actionList);

            // On failure both buttons are left as they were, so Rx start stays available for a
            // retry.
            bResult = executeActions(actionList);

            if (bResult == false)
            {
                MessageBox.Show("SetContRx failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                
                // Rx start and the report button swap, so a report must be fetched before Rx can
                // be started again.
                bnGetRxReport.Enabled = true;
                bnSetConRx.Enabled = false;
            }

        }

        /// <summary>
        /// Fetches the Rx report with op code 11, fills the Rx result boxes, then derives
        /// throughput from the reported times and byte counts.
        /// </summary>
        private void bnGetRxReport_Click(object sender, EventArgs e)
        {
            // now the ftmActions for a aggregated tlv are stored in an array list
            bool bResult;
            ArrayList actionList = new ArrayList();

            ftmAction actionReport = new ftmAction(this);

            addTLVCreate(actionList, 11);
            addTLVComplete(actionList);
            addTLVGetRspParam(actionList, "Rx report", "totalPkt", txbTotalPackets);
            addTLVGetRspParam(actionList, "Rx report", "crcErrPkt", txbCrcError);
            addTLVGetRspParam(actionList, "Rx report", "secErrPkt", txbSecError);	
		    addTLVGetRspParam(actionList, "Rx report", "rssi", txbRssi);	
            addTLVGetRspParam(actionList, "Rx report", "evm0",	RxEvm0);	
            addTLVGetRspParam(actionList, "Rx report", "evm1",	RxEvm1);	
		    addTLVGetRspParam(actionList, "Rx report", "evm2",   RxEvm2);		
            // endTime, startTime, byteCount and dontCount fill boxes that the success branch reads
            // back to compute throughput, so these reads must stay in the list.
            addTLVGetRspParam(actionList, "Rx report", "endTime",   RxEndTime);
            addTLVGetRspParam(actionList, "Rx report", "startTime", RxStartTime); 
            addTLVGetRspParam(actionList, "Rx report", "byteCount", RxByteCount); 
            addTLVGetRspParam(actionList, "Rx report", "dontCount", RxDontCount);

            
            bResult = executeActions(actionList);
            if (bResult == false)
            {
                MessageBox.Show("Rx failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else
            {
            

            int val = 0;
            // Duration is end minus start; the name treats both as milliseconds. Payload bytes are
            // byteCount minus dontCount.
            int durationInMs = Convert.ToInt32(RxEndTime.Text)  - Convert.ToInt32(RxStartTime.Text);
            int tmpbyteCount = Convert.ToInt32(RxByteCount.Text) - Convert.ToInt32(RxDontCount.Text);

            // Throughput stays 0 unless both the duration and the byte difference are positive,
            // which also avoids dividing by zero.
            if (durationInMs > 0 && tmpbyteCount > 0)
             {
              
                 // Bits per second: bytes × 8 divided by seconds. Example: 1,000,000 bytes over
                 // 2000 ms gives 8,000,000 / 2 = 4,000,000.
                 val =  (int) (tmpbyteCount * 8 / (0.001 * durationInMs));
             }
              RxTput.Text = Convert.ToString(val);
              
        
                // Rx start comes back and the report button is disabled; on failure the report
                // button stays enabled for another try.
                bnSetConRx.Enabled = true;
                bnGetRxReport.Enabled = false;
            }
        }

        #endregion
        #region OTP
        private void bnSetOtpMac_Click(object sender, EventArgs e)
        {
            bool bResult;
            ftmAction actionSetMac = new ftmAction(this);

            // A single, non-TLV action whose six inputs are the MAC bytes, read from the boxes as
            // hex in order 0 to 5.
            actionSetMac.testBriefDesp = "SET OTP MAC ADDRESS";
            actionSetMac.apiTestName = "QLIB_FTM_WLAN_Pritebex_SET_OTP_MAC_ADDRESS";

            ftmCtrlData SetOtpMac0 = new ftmCtrlData(txbSetOtpMac0, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData SetOtpMac1 = new ftmCtrlData(txbSetOtpMac1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData SetOtpMac2 = new ftmCtrlData(txbSetOtpMac2, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData SetOtpMac3 = new ftmCtrlData(txbSetOtpMac3, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData SetOtpMac4 = new ftmCtrlData(txbSetOtpMac4, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData SetOtpMac5 = new ftmCtrlData(txbSetOtpMac5, FTMDATASIZE.FTM_UCHAR_HEX);

            actionSetMac.addInput(SetOtpMac0);
            actionSetMac.addInput(SetOtpMac1);
            actionSetMac.addInput(SetOtpMac2);
            actionSetMac.addInput(SetOtpMac3);
            actionSetMac.addInput(SetOtpMac4);
            actionSetMac.addInput(SetOtpMac5);

            ArrayList actionList = new ArrayList();
            actionList.Add(actionSetMac);

            bResult = executeActions(actionList);

            if (bResult == false)
            {
                MessageBox.Show("SetOtpMac failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void bnSetMac_Click(object sender, EventArgs e)
        {
        }

        private void bnGetMac_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #endregion
        #region Reg and Field Access

        /// <summary>
        /// Reads a text box as a hex number and returns it as uint. A "0x" or "0X" prefix is
        /// stripped only when the text is longer than two characters; for example "0x1F" becomes
        /// "1F", which gives 31. Text that is not hex makes Convert.ToUInt32 throw.
        /// </summary>
        private uint HEXtestBox2UINT(TextBox frmtxbVal)
        {
           uint val = 0;

            ftmCtrlData value = new ftmCtrlData(frmtxbVal, FTMDATASIZE.FTM_ULONG_HEX);
            string hexStr = value.data.ToString();
            string hextmp = hexStr;

            if (hexStr.Length > 2)
            {
                if (hexStr.StartsWith("0x") || hexStr.StartsWith("0X"))
                {
                    hextmp = hexStr.Substring(2, hexStr.Length - 2);
                }
            }

            val = (uint)Convert.ToUInt32(hextmp, 16);
            return val;

        }

        /// <summary>
        /// Builds and runs one register TLV whose op code is the enum value. Read sends the address
        /// and reads RegValue back into frmtxbVal; write sends the address and the value converted
        /// from hex to decimal; dump sends the address and the start and stop strings supplied by
        /// the caller. Any other op code sends only create and complete.
        /// </summary>
        void RegFieldAccess(CMD_OPCODES op, TextBox frmtxbAddr, TextBox frmtxbVal,String RegStart,String RegStop)
        {
            bool bResult;
            ArrayList actionList = new ArrayList();

            ftmCtrlData Addr = new ftmCtrlData(frmtxbAddr, FTMDATASIZE.FTM_ULONG_HEX);
            // The address is sent in the string form that ftmCtrlData produces from the box, not
            // converted here the way the write value is.
            String strAddr = Addr.data.ToString();


            addTLVCreate(actionList, (int)op);

            if (op == CMD_OPCODES._OP_READ_REG)
            {
                // The value box is cleared before a read, so a failed read leaves it empty rather
                // than showing a stale value.
                frmtxbVal.Text = "";

                addTLVparam(actionList, "READ_REG", "RegAddr", strAddr);
            }

            else if (op == CMD_OPCODES._OP_DUMP_REG)
            {
                addTLVparam(actionList, "DUMP_REG", "RegAddr", strAddr);
                addTLVparam(actionList, "DUMP_REG", "RegDumpRegStart", RegStart);
                addTLVparam(actionList, "DUMP_REG", "RegDumpRegStop", RegStop);
            }
            
            else if (op == CMD_OPCODES._OP_WRITE_REG)
            {
                uint uiVal = 0x000000;

                uiVal = HEXtestBox2UINT(frmtxbVal);

                addTLVparam(actionList, "WRITE_REG", "RegAddr", strAddr);
                // Sent as decimal: a box holding "0x1F" sends "31".
                addTLVparam(actionList, "WRITE_REG", "RegValue", uiVal.ToString());

            }


            addTLVComplete(actionList);

            // Only a read expects a reply field, and it is queued after the complete step.
            if (op == CMD_OPCODES._OP_READ_REG )
            {            
                addTLVGetRspParam(actionList, "RegRead", "RegValue", frmtxbVal);		
            }
  
            bResult = executeActions(actionList);

            if (bResult == false)
            {
                MessageBox.Show("Register failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Callers re-enable their buttons whatever the result, so returning early here
                // leaves no button disabled.
                return;
            }    
        }

        private void bnReadReg_Click(object sender, EventArgs e)
        {
            // Each register and field button disables itself only for the blocking call and
            // re-enables itself afterwards, even on failure.
            bnReadReg.Enabled = false;
            RegFieldAccess(CMD_OPCODES._OP_READ_REG, txbReadRegAdd, txbReadRegVal, "", "");
            bnReadReg.Enabled = true;
        }
        private void bnWriteReg_Click(object sender, EventArgs e)
        {
            bnWriteReg.Enabled = false;
            RegFieldAccess(CMD_OPCODES._OP_WRITE_REG, txbWriteRegAdd, txbWriteRegVal, "", "");
            bnWriteReg.Enabled = true;
        }

        /// <summary>
        /// Field read and write use the same register path with their own address and value boxes.
        /// </summary>
        private void bnReadFld_Click(object sender, EventArgs e)
        {
            bnReadFld.Enabled = false;
            RegFieldAccess(CMD_OPCODES._OP_READ_REG, txbReadFldAdd, txbReadFldVal,"","");
            bnReadFld.Enabled = true;
        }
        private void bnWriteFld_Click(object sender, EventArgs e)
        {
            bnWriteFld.Enabled = false;
            RegFieldAccess(CMD_OPCODES._OP_WRITE_REG, txbWriteFldAdd, txbWriteFldVal, "", "");
            bnWriteFld.Enabled = true;
        }

        private void btnRegDump_Click(object sender, EventArgs e)
        {
            btnRegDump.Enabled = false;

            // ask the user where to save
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "txt files (*.txt)|*.txt";

            // If the dialog is cancelled or returns an empty name, the path box keeps its previous
            // text and the dump still runs.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog1.FileName.Length > 0)
                {
                    txbRegDumpPath.Text = saveFileDialog1.FileName;
                }
            }

            uint uistartVal = 0, uistopVal = 0;

            // Start and stop are parsed from hex and passed on in decimal, so "0x100" is sent as
            // "256".
            uistartVal = HEXtestBox2UINT(txbRegDumpStart);
                

            uistopVal = HEXtestBox2UINT(txbRegDumpStop);

           // The path box fills both the address and value slots; the dump branch reads only the
           // address, so its RegAddr is derived from the path text.
           RegFieldAccess(CMD_OPCODES._OP_DUMP_REG, txbRegDumpPath, txbRegDumpPath, uistartVal.ToString(), uistopVal.ToString());
            btnRegDump.Enabled = true;
        }
        #endregion


        #region OTP Dump
        private void bnReadOtp_Click(object sender, EventArgs e)
        {

        }

        void ExitFromOTPDumpDisplay()
        {

        }

        private void bnOtpDump_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Advanced Testing
        /// <summary>
        /// Starts self-init calibration with two ulong values: the channel taken from between
        /// parentheses in the combo text, and a chain mask taken from the chain combo.
        /// </summary>
        private void bnSelfInitStart_Click(object sender, EventArgs e)
        {
            bool bResult;
            ftmAction action = new ftmAction(this);

            string strUscores = cmbSelfInitCh.Text;
            string[] words;
            char[] delimiters = new char[] { '(', ')' };
            words = strUscores.Split(delimiters);
            ftmValueData value0 = new ftmValueData(words[1], FTMDATASIZE.FTM_ULONG);
            ftmValueData value1 = new ftmValueData(0, FTMDATASIZE.FTM_ULONG);			//chainmask

            // Chain mask mapping: "Tx Chain 0" gives 1, "Tx Chain 1" gives 2, "Both Chains" gives
            // 3; any other text keeps the default 0.
            switch (cmbSelfInitChainMask.Text)
            {
                case "Tx Chain 0":
                    value1 = new ftmValueData(1, FTMDATASIZE.FTM_ULONG);			//chainmask
                    break;
                case "Tx Chain 1":
                    value1 = new ftmValueData(2, FTMDATASIZE.FTM_ULONG);			//chainmask
                    break;
                case "Both Chains":
                    value1 = new ftmValueData(3, FTMDATASIZE.FTM_ULONG);			//chainmask
                    break;
                default:
                    break;

            }


            // Inputs go channel first, then chain mask; this is a single action, not a TLV.
            action.addInput(value0);
            action.addInput(value1);	
            action.apiTestName = "QLIB_FTM_WLAN_Pritebex_SELF_INIT_CAL";
            action.testBriefDesp = "SELF INIT CAL";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            bResult = executeActions(actionList);

            if (bResult == false)
            {
                MessageBox.Show("Self Init CAL failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        #region Self Init Cal Result

        /// <summary>
        /// Requests self-init calibration results for a channel and chain mask chosen the same way
        /// as in bnSelfInitStart_Click, and binds fourteen ulong outputs to the result boxes.
        /// </summary>
        private void bnGetSelfInitResult_Click(object sender, EventArgs e)
        {
            bool bResult;
            ftmAction action = new ftmAction(this);

          
            string strUscores = cmbGetInitResultCh.Text;
            string[] words;
            char[] delimiters = new char[] { '(', ')' };
            words = strUscores.Split(delimiters);
            ftmValueData value0 = new ftmValueData(words[1], FTMDATASIZE.FTM_ULONG);
            ftmValueData value1 = new ftmValueData(0, FTMDATASIZE.FTM_ULONG);			//chainmask

            switch (cmbGetInitResultChainMask.Text)
            {
                case "Tx Chain 0":
                    value1 = new ftmValueData(1, FTMDATASIZE.FTM_ULONG);			//chainmask
                    break;
                case "Tx Chain 1":
                    value1 = new ftmValueData(2, FTMDATASIZE.FTM_ULONG);			//chainmask
                    break;
                case "Both Chains":
                    value1 = new ftmValueData(3, FTMDATASIZE.FTM_ULONG);			//chainmask
                    break;
                default:
                    break;             
            }

            
            action.addInput(value0);
            action.addInput(value1);


            // Outputs come in chain 0 and chain 1 pairs and are added in the same order as they
            // are declared here.
            ftmCtrlData olpcGainDelta0 = new ftmCtrlData(txbolpcGainDelta0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData olpcGainDelta1 = new ftmCtrlData(txbolpcGainDelta1, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData thermalCal0 = new ftmCtrlData(txbThermalCal0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData thermalCal1 = new ftmCtrlData(txbThermalCal1, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData cmacOlpc0 = new ftmCtrlData(txbCmacOlpc0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData cmacOlpc1 = new ftmCtrlData(txbCmacOlpc1, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData cmacPsat0 = new ftmCtrlData(txbCmacPsat0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData cmacPsat1 = new ftmCtrlData(txbCmacPsat1, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData cmacOlpcPcDac0 = new ftmCtrlData(txbCmacOlpcPcDac0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData cmacOlpcPcDac1 = new ftmCtrlData(txbCmacOlpcPcDac1, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData cmacPsatPcDac0 = new ftmCtrlData(txbCmacPsatPcDac0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData cmacPsatPcDac1 = new ftmCtrlData(txbCmacPsatPcDac1, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData psatParm0 = new ftmCtrlData(txbPsatParm0, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData psatParm1 = new ftmCtrlData(txbPsatParm1, FTMDATASIZE.FTM_ULONG);


            action.addOutput(olpcGainDelta0);
            action.addOutput(olpcGainDelta1);
            action.addOutput(thermalCal0);
            action.addOutput(thermalCal1);
            action.addOutput(cmacOlpc0);
            action.addOutput(cmacOlpc1);
            action.addOutput(cmacPsat0);
            action.addOutput(cmacPsat1);
            action.addOutput(cmacOlpcPcDac0);
            action.addOutput(cmacOlpcPcDac1);
            action.addOutput(cmacPsatPcDac0);
            action.addOutput(cmacPsatPcDac1);
            action.addOutput(psatParm0);
            action.addOutput(psatParm1);


            action.apiTestName = "QLIB_FTM_WLAN_Pritebex_GET_SELF_INIT_CAL_RESULT";
            action.testBriefDesp = "GET SELF INIT RESULT";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            // On failure only a warning is shown; the boxes keep whatever executeActions left in
            // them.
            bResult = executeActions(actionList);

            if (bResult == false)
            {
                MessageBox.Show("GetSelfInitResult failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #endregion
    }
}
