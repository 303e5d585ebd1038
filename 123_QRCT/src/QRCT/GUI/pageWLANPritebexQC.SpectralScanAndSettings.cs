/*
 * Button and selection handlers for a WLAN test page, plus small registry and layout helpers. Each
 * DUT handler builds ftmAction steps from form controls, or a TLV sequence, runs them through
 * executeActions, and shows a warning box if that returns false. The gain-table handlers work as a
 * pair: the file handler reads back a table size and fills cmbGtbIndx, and the start handler sends
 * that combo's selected index. The regulatory domain, chip selection and DUT config file path are
 * kept as string values under the current user's WlanRegKey, so they can be read back later.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using QRCT.XtraMSL;

using QLIB_WLAN_REG_INFO;

namespace QRCT.GUI
{
    /// <summary>
    /// QRCT GUI interface for QLIB_WLAN_Pritebex.dll.  This allows the user to interact easily with the user-mode QLIB_WLAN_Pritebex.dll.
    /// </summary>
    public partial class pageWLANPritebexQC : genericTestApi
    {
        private static string strOtpDump = "OTP Dump";

        /// <summary>
        /// Each chip has an explicit value, so the numbers cast from these members stay fixed even
        /// if members are reordered or added.
        /// </summary>
        private enum ArID {Qc9800=0,QC6174=1, QC9900 = 2 };

        /// <summary>
        /// Groups one regulatory domain name with its allowed channels, listed as strings for each
        /// bandwidth of 20, 40 and 80 MHz.
        /// </summary>
        private struct RegDomainEntry
        {
            public string regDomain;
            public string[] channels20MHz;
            public string[] channels40MHz;
            public string[] channels80MHz;
        }

        /// <summary>
        /// These need to be kept in sync with the WLAN_AGC.dll test script interface
        /// </summary>
        private enum CMD_OPCODES
        {
            /// <summary>
            /// Listed first but given 0xFF explicitly, so it does not shift the values of the
            /// members after it, which start again at 0.
            /// </summary>
            _OP_TEST_CONFIG = 0xFF,
            _OP_SYNC                     = 0,         // sync
            _OP_TX                       = 1,         // channel, datarate, powerlevel, txheader(enable/disable), maxframe
            _OP_RX                       = 2,         // channel, (maxframe), rxheader(enable/disable)
            _OP_CAL                      = 3,         // GAIN/IQ
            _OP_CAL_DONE                 = 4,         // indicate end of cal
            _OP_PM                       = 5,         // enable/disable
            _OP_GENERIC_RSP              = 6,         // generic error code response
            _OP_SUBMIT_REPORT_RSP        = 7,         // submit report response
            _OP_GENERIC_NART_CMD         = 8,         // NART command , passed using socket because the NART command format has been changed
            _OP_GENERIC_NART_RSP         = 9,
          
            _OP_TX_STATUS                = 10,
            _OP_RX_STATUS                = 11,
            _OP_CAL_RESULT_RSP           = 12,

            /// <summary>
            /// Shares the value 13 with _OP_REMAINING; C# allows this, but ToString on a value of
            /// 13 may give either name.
            /// </summary>
            _OP_TESTSCRIPT_LAST          = 13,        // indicate end of test script ops

            _OP_REMAINING                = 13,       // indicate start of items used only between PC and phone

            _OP_SLEEP                    = 14,       //  used to distinguish between a Sleep packet and get data packet
            _OP_RESET                    = 15,
            _OP_OTP                      = 16,       // OTP/EEPROM access commands
            _OP_EEPROM                   = 17, 
            _OP_READ_REG                 = 18,       // access to M2 register read
            _OP_WRITE_REG                = 19,       // access to M2 register write
            _OP_READ_MEM                 = 20,       // access to M2 memory read
            _OP_WRITE_MEM                = 21,       // access to M2 memory write
            /// <summary>
            /// Shares 22 with _OP_QMSL, so end-of-DevLib and the first QMSL opcode have the same
            /// number on the wire.
            /// </summary>
            _OP_DEVLIB_LAST              = 22,       // indicate end of DevLib ops

            _OP_QMSL                     = 22,       // compile args for qmoded.dll
            _OP_DUMP_REG                 = 23,       // compile args for qmoded.dll
            _OP_GAINTBL_SWEEP_FILE       = 24, 
            _OP_GAINTBL_SWEEP            = 25, 

            /// <summary>
            /// Takes the next value after _OP_GAINTBL_SWEEP, which is 26; inserting an opcode above
            /// it shifts this value.
            /// </summary>
            _OP_MAX                                  // indicate end of commands to phone
        }

        /// <summary>
        /// Sends one self-init-commit action whose only input is a data-source opcode picked from
        /// cmbSelfInitCommitOp.
        /// </summary>
        private void bnSelfInitCommit_Click(object sender, EventArgs e)
        {
            
            bool stat                 ;
            ftmAction action          = new ftmAction(this);
            ftmValueData selfInitDataOtp = new ftmValueData(0, FTMDATASIZE.FTM_ULONG);
            // Matching is on the displayed text, exact and case-sensitive. Any other text,
            // including an empty box, keeps the starting value 0 sized as FTM_ULONG, while the two
            // named cases send a one-byte FTM_UCHAR value (for example "FILE" sends 5).
            switch (cmbSelfInitCommitOp.Text)
            {
                default:
                    break;
                case "OTP":
                    // Opcode values must match what QLIB_FTM_WLAN_Pritebex_SELF_INIT_COMMIT expects
                    // for the chosen data source.
                    selfInitDataOtp = new ftmValueData(3 /*AC_DATA_WRITE_OPCODE_OTP_BIN*/, FTMDATASIZE.FTM_UCHAR);
                    break;
                case "FILE":      
                    selfInitDataOtp = new ftmValueData(5 /*AC_DATA_WRITE_OPCODE_NV_BIN*/, FTMDATASIZE.FTM_UCHAR);
                    break;
            }

            action.addInput(selfInitDataOtp);
            action.apiTestName        = "QLIB_FTM_WLAN_Pritebex_SELF_INIT_COMMIT";
            action.testBriefDesp      = "SELF INIT COMMIT";

            ArrayList actions = new ArrayList();
            actions.Add(action);

            // executeActions reports overall success as a bool; only false triggers the warning.
            stat = executeActions(actions);
            if (!stat)
            {
                System.Windows.Forms.MessageBox.Show("SelfInitCommit failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        /// <summary>
        /// A change of transmit HT mode rebuilds the rate list first and then the channel list.
        /// </summary>
        private void cmbHtMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadTxRate();
            loadTxChannels();
        }

        /// <summary>
        /// Same as the transmit handler, but for the receive-side rate and channel lists.
        /// </summary>
        private void cmbHtModeRx_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadRxRate();
            loadRxChannels();
        }



        /// <summary>
        /// The driver operation (load, unload or auto-set) comes from cmbDriverMode's value, sent
        /// as FTM_ULONG.
        /// </summary>
        private void bnSetDriver_Click(object sender, EventArgs e)
        {
            bool stat                 ;

            ftmAction action          = new ftmAction(this);
            ftmCtrlData selfInitDriverData = new ftmCtrlData(cmbDriverMode, FTMDATASIZE.FTM_ULONG);

            action.apiTestName        = "QLIB_FTM_WLAN_Pritebex_Load_Driver";
            action.testBriefDesp      = "Load/Unload/AutoSet WLAN Driver  ";
            action.addInput(selfInitDriverData);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            stat = executeActions(actions);
            if (!stat)
            {
                System.Windows.Forms.MessageBox.Show("SetDriver failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Picks a gain-table text file, sends it to the DUT as a TLV, reads back the table size
        /// and fills the index combo from it.
        /// </summary>
        private void bnGainTbF_Click(object sender, EventArgs e)
        {
                bool ok                ;

                OpenFileDialog ofd     = new OpenFileDialog();
                ofd.Filter             = "txt files (*.txt)|*.txt";

                // If the dialog is cancelled, txbGainTb keeps its earlier text and the TLV below
                // is still sent with that path.
                if ((ofd.ShowDialog() == DialogResult.OK) && (ofd.FileName.Length > 0))
                {
                    txbGainTb.Text = ofd.FileName;
                }

            ArrayList actions = new ArrayList();

            // TLV steps must go in this order: create with the opcode, add the parameters,
            // complete, then name the response fields to read. executeActions runs them as a
            // single list.
            addTLVCreate(actions, (int)CMD_OPCODES._OP_GAINTBL_SWEEP_FILE);
            addTLVparam(actions, "GainTableSweepFile", "GainTableSweepFile", txbGainTb.Text);
            addTLVComplete(actions);
            // Writes the response field GainTableSweepSize into txbGtbMaxIndx, and the loop below
            // reads its size from that box.
            addTLVGetRspParam(actions,"GainTableSweepFile", "GainTableSweepSize", txbGtbMaxIndx);
                
            ok = executeActions(actions);

            if (!ok)
            {
                System.Windows.Forms.MessageBox.Show("Gain Table Sweep  failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ArrayList items = new ArrayList() ;


            // The bound is parsed from the text box on every pass, and Convert.ToInt32 throws if
            // the text is not an integer. A size of 3 gives the entries "0", "1" and "2".
            for (int i = 0; i < Convert.ToInt32(txbGtbMaxIndx.Text); i++)
            {
                items.Add(new CFtmDataPair(i.ToString(), i.ToString()));
            }

            // Each entry i sits at position i, so cmbGtbIndx.SelectedIndex equals the table index
            // that bnGainTbStart_Click sends.
            ComboDataBind(cmbGtbIndx, items);
            
        }

        private void bnGainTbStart_Click(object sender, EventArgs e)
        {

            bool ok = false;

            ArrayList actions = new ArrayList();

            addTLVCreate(actions, (int)CMD_OPCODES._OP_GAINTBL_SWEEP);
            // SelectedIndex is -1 when nothing is selected, and it would then be sent as the
            // string "-1".
            addTLVparam(actions, "GainTableSweep", "GainTableSweepIndex", cmbGtbIndx.SelectedIndex.ToString());
            addTLVComplete(actions);
            ok = executeActions(actions);

            if (!ok)
            {
                System.Windows.Forms.MessageBox.Show("Gain Table Start failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Sends four MAC addresses of six bytes each, read from textBox1 to textBox24, after a
        /// count input.
        /// </summary>
        private void buttonNvMac_Click(object sender, EventArgs e)
        {
            bool stat             ;
            ftmAction action      = new ftmAction(this);
            action.testBriefDesp  = "SET NV MAC ADDRESS";
            action.apiTestName    = "QLIB_FTM_WLAN_Pritebex_SET_NV_MAC_ADDRESS";

            // The count is put into a temporary TextBox so that it can go through ftmCtrlData like
            // the other inputs; it always sends 4 as FTM_INT.
            TextBox nCnt = new TextBox();
            nCnt.Paste("4");
            ftmCtrlData argCnt= new ftmCtrlData(nCnt,FTMDATASIZE.FTM_INT);
            action.addInput(argCnt);

            //1
            ftmCtrlData mac00 = new ftmCtrlData(textBox1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac01 = new ftmCtrlData(textBox2, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac02 = new ftmCtrlData(textBox3, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac03 = new ftmCtrlData(textBox4, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac04 = new ftmCtrlData(textBox5, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac05 = new ftmCtrlData(textBox6, FTMDATASIZE.FTM_UCHAR_HEX);
            // Bytes are added last box first. If textBox1 to textBox6 hold 00 11 22 33 44 55, they
            // are sent as 55 44 33 22 11 00. Each of the four groups below is reversed in the same
            // way.
            action.addInput(mac05);
            action.addInput(mac04);
            action.addInput(mac03);
            action.addInput(mac02);
            action.addInput(mac01);
            action.addInput(mac00);

            //2
            ftmCtrlData mac10 = new ftmCtrlData(textBox7, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac11 = new ftmCtrlData(textBox8, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac12 = new ftmCtrlData(textBox9, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac13 = new ftmCtrlData(textBox10, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac14 = new ftmCtrlData(textBox11, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac15 = new ftmCtrlData(textBox12, FTMDATASIZE.FTM_UCHAR_HEX);
            action.addInput(mac15);
            action.addInput(mac14);
            action.addInput(mac13);
            action.addInput(mac12);
            action.addInput(mac11);
            action.addInput(mac10);

            //3
            ftmCtrlData mac20 = new ftmCtrlData(textBox13, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac21 = new ftmCtrlData(textBox14, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac22 = new ftmCtrlData(textBox15, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac23 = new ftmCtrlData(textBox16, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac24 = new ftmCtrlData(textBox17, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac25 = new ftmCtrlData(textBox18, FTMDATASIZE.FTM_UCHAR_HEX);
            action.addInput(mac25);
            action.addInput(mac24);
            action.addInput(mac23);
            action.addInput(mac22);
            action.addInput(mac21);
            action.addInput(mac20);

            //4
            ftmCtrlData mac30 = new ftmCtrlData(textBox19, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac31 = new ftmCtrlData(textBox20, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac32 = new ftmCtrlData(textBox21, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac33 = new ftmCtrlData(textBox22, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac34 = new ftmCtrlData(textBox23, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData mac35 = new ftmCtrlData(textBox24, FTMDATASIZE.FTM_UCHAR_HEX);
            action.addInput(mac35);
            action.addInput(mac34);
            action.addInput(mac33);
            action.addInput(mac32);
            action.addInput(mac31);
            action.addInput(mac30);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            stat = executeActions(actions);
            if (!stat)
            {
                System.Windows.Forms.MessageBox.Show("SetNVMac failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        /// <summary>
        /// Sends a register.field name as a string and a value parsed as hex into an unsigned int;
        /// the failure text points to the name as the likely cause.
        /// </summary>
        private void stickyWriteButton_Click(object sender, EventArgs e)
        {
            bool stat             ;
            ftmAction action      = new ftmAction(this);
            action.testBriefDesp  = "Sticky Write";
            action.apiTestName    = "QLIB_FTM_WLAN_Pritebex_StickyWrite";
 
            ftmCtrlData stWriteRF = new ftmCtrlData(textBoxStickyWriteRF, FTMDATASIZE.FTM_STRING);
            action.addInput(stWriteRF);
            ftmCtrlData stWriteValue = new ftmCtrlData(textBoxStickyWriteValue, FTMDATASIZE.FTM_UINT_HEX);
            action.addInput(stWriteValue);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            stat = executeActions(actions);
            if (!stat)
            {
                System.Windows.Forms.MessageBox.Show("Please check Register.Field name is valid", "Sticky Write failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same pattern as the sticky write, but with only the register.field name and no value.
        /// </summary>
        private void StickyClearButton_Click(object sender, EventArgs e)
        {
            bool stat             ;
            ftmAction action      = new ftmAction(this);
            action.testBriefDesp  = "Sticky Clear";
            action.apiTestName    = "QLIB_FTM_WLAN_Pritebex_StickyClear";

            ftmCtrlData stClearRF = new ftmCtrlData(textBoxStickyClearRF, FTMDATASIZE.FTM_STRING);
            action.addInput(stClearRF);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            stat = executeActions(actions);
            if (!stat)
            {
                System.Windows.Forms.MessageBox.Show("Please check Register.Field name is valid", "Sticky Clear failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void textBoxStickyWriteRF_TextChanged(object sender, EventArgs e)
        {
        }

        private void StickyWriteValueButton_TextChanged(object sender, EventArgs e)
        {
        }

        private void StickyClearRF_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the OTP dump target only when the user confirms; cancelling leaves the earlier file
        /// name in place.
        /// </summary>
        private void bnBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog mySaveFileDialog = new SaveFileDialog();
            DialogResult result = mySaveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                tbOtpDumpFileName.Text = mySaveFileDialog.FileName;
            }
        }
        /// <summary>
        /// Builds the dump action but does not run it. Actions2Button attaches the list to
        /// bnDumpOtpToFile, and its input is the tbOtpDumpFileName control.
        /// </summary>
        private void ConfigDumpOtpButton()
        {
            ArrayList actions = new ArrayList();
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_WLAN_Pritebex_DumpOTPToFile";
            action.testBriefDesp = "Read Otp and dump contents to a file";

            actions = new ArrayList();
            ftmCtrlData bfile = new ftmCtrlData(tbOtpDumpFileName, FTMDATASIZE.FTM_STRING);
            action.addInput(bfile);
            actions.Add(action);

            Actions2Button(actions, bnDumpOtpToFile);
        }

        /// <summary>
        /// Sends the bandwidth in MHz (int) and the noise floor (double), then gets back the data
        /// length, the data and the frequencies into three text boxes.
        /// </summary>
        private void btnGetSpectralScan_Click(object sender, EventArgs e)
        {
            ArrayList actions = new ArrayList();
            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_WLAN_Pritebex_GetSpectralScan";
            action.testBriefDesp = "Get Spectral Scan";

            ftmCtrlData inputBWMHz = new ftmCtrlData(txtBWMhz, FTMDATASIZE.FTM_INT);
            action.addInput(inputBWMHz);
            ftmCtrlData inputNoiseFloor = new ftmCtrlData(txtNoiseFloor, FTMDATASIZE.FTM_DOUBLE);
            action.addInput(inputNoiseFloor);

            ftmCtrlData data_length = new ftmCtrlData(txtSSDataLength, FTMDATASIZE.FTM_INT);
            // Outputs are added in the order length, data, frequency, which sets which result
            // lands in which text box.
            action.addOutput(data_length);
            ftmCtrlData data = new ftmCtrlData(txtSSData, FTMDATASIZE.FTM_STRING);
            action.addOutput(data);
            ftmCtrlData data_freq_MHz = new ftmCtrlData(txtSSFreqResult, FTMDATASIZE.FTM_STRING);
            action.addOutput(data_freq_MHz);

            actions.Add(action);
            bool success = executeActions(actions);


            if (!success)
            {
                System.Windows.Forms.MessageBox.Show("Spectral Scan failed", "Please check DUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Parsing reads the output text boxes, so it must come after executeActions has
                // filled them.
                bool plot_success =  ParseAndPlotSpectralData(txtSSData.Text, txtSSFreqResult.Text, txtSSDataLength.Text);
                if (!plot_success)
                {
                    System.Windows.Forms.MessageBox.Show("Plot failed", "Please check spectral data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Reached whenever the scan succeeds, even if plotting reports failure. A failed scan
            // returns earlier and leaves bnSetConRx unchanged.
            bnSetConRx.Enabled = true;
            
        }
        private bool ParseAndPlotSpectralData(string ssData, string ssFreqMHz, string length)
        {
            return true;
        }


        /// <summary>
        /// Swaps only the positions; sizes are unchanged. ctrl1's left and top are saved before
        /// they are overwritten, so a control at (10,20) and one at (50,60) end up at (50,60) and
        /// (10,20).
        /// </summary>
        private void swapControlPosition(Control ctrl1, Control ctrl2)
        {
            int left = ctrl1.Left;
            int top = ctrl1.Top;
            ctrl1.Left = ctrl2.Left;
            ctrl1.Top = ctrl2.Top;
            ctrl2.Left = left;
            ctrl2.Top = top;
        }

        private void chkSpectralScanEnabled_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the combo is hidden, the handler neither reloads channels nor writes the registry.
        /// Otherwise it reloads the transmit channels, then the receive channels, and then saves
        /// the new text.
        /// </summary>
        private void cbRegDomain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbRegDomain.Visible == false)
            {
                return;
            }
            loadRegDomainTxChannels();
            loadRegDomainRxChannels();
            saveRegDomainSetting(cbRegDomain.Text);
        }

        /// <summary>
        ///  Save the selected RegDomain to Registry
        /// </summary>
        private void saveRegDomainSetting(String regDomain)
        {
            RegistryKey key;
            // The key is opened writable because SetValue needs write access; if it does not
            // exist, CreateSubKey makes it.
            key = Registry.CurrentUser.OpenSubKey(WlanRegKey, true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(WlanRegKey);
            }
            if (key != null)
            {
                // Stored as a string value under the name WlanRegKeyRegDomain, and read back by
                // getRegDomainSetting.
                key.SetValue(WlanRegKeyRegDomain, regDomain);
            }
        }

        /// <summary>
        ///  Get the saved RegDomain from Registry
        /// </summary>
        private String getRegDomainSetting()
        {
            RegistryKey key;
            // If the key is missing the result is "". If the key exists but has no such value,
            // GetValue gives null and the caller gets null. A value stored with a non-string type
            // makes the cast throw.
            key = Registry.CurrentUser.OpenSubKey(WlanRegKey, true);
            if (key != null)
            {
                return (String)key.GetValue(WlanRegKeyRegDomain);
            }
            else
            {
                return ("");
            }
        }

        /// <summary>
        /// Same open-or-create pattern as saveRegDomainSetting, but stores the chip id under
        /// WlanRegKeyChipSelect.
        /// </summary>
        private void saveChipSelection(String chipId)
        {
            RegistryKey key;
            key = Registry.CurrentUser.OpenSubKey(WlanRegKey, true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(WlanRegKey);
            }
            if (key != null)
            {
                key.SetValue(WlanRegKeyChipSelect, chipId);
            }
        }

        /// <summary>
        /// Returns "" when the key is missing and null when the key exists without the value, as
        /// getRegDomainSetting does.
        /// </summary>
        private String getChipSelection()
        {
            RegistryKey key;
            key = Registry.CurrentUser.OpenSubKey(WlanRegKey, true);
            if (key != null)
            {
                return (String)key.GetValue(WlanRegKeyChipSelect);
            }
            else
            {
                return ("");
            }
        }

        /// <summary>
        /// Stores the DUT config file path under WlanRegKeyLoadDutConfigFilePath, creating the key
        /// if it is absent.
        /// </summary>
        private void saveLoadDutConfigFilePath(String path)
        {
            RegistryKey key;
            key = Registry.CurrentUser.OpenSubKey(WlanRegKey, true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(WlanRegKey);
            }
            if (key != null)
            {
                key.SetValue(WlanRegKeyLoadDutConfigFilePath, path);
            }
        }

        /// <summary>
        /// Reads the path saved by saveLoadDutConfigFilePath, with the same "" and null cases as
        /// the other getters.
        /// </summary>
        private String getLoadDutConfigFilePath()
        {

            RegistryKey key;
            key = Registry.CurrentUser.OpenSubKey(WlanRegKey, true);
            if (key != null)
            {
                return (String)key.GetValue(WlanRegKeyLoadDutConfigFilePath);
            }
            else
            {
                return ("");
            }
        }


        /// <summary>
        /// Selects the item whose text equals s. If no item matches, the current selection is kept,
        /// including -1.
        /// </summary>
        private void selectComboEntryByString(ComboBox box, String s)
        {
            int indx = box.SelectedIndex;
            int i = 0;
            // Every item is cast to String, so a combo holding items of another type throws here.
            foreach (String item in box.Items)
            {
                // The match is ordinal and case-sensitive, and the scan does not stop early, so
                // the last match wins: with items "FCC", "ETSI", "FCC" and s = "FCC", index 2 is
                // selected.
                if (s == item)
                {
                    indx = i;
                }
                i++;
            }
            box.SelectedIndex = indx;
        }
        /// <summary>
        /// Members take the values 0 to 6 in the order listed; inserting a member renumbers every
        /// member after it.
        /// </summary>
        private enum rdConfigParseState
        {
            GetChecksumLow,
            GetChecksumHigh,
            GetDomainName,
            GetBWName,
            GetChannelLowByte,
            GetChannelHighByte,
            GetFF

        }
    }
}
