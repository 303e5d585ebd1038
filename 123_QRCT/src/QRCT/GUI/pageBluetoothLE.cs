/*
 * A Windows Forms page that sends Bluetooth LE receiver-test, transmitter-test, test-end and HCI
 * reset calls through QMSL_CommandCenter, plus a legacy logging mode switch. Each button handler
 * reads its inputs from the page's controls and turns the frequency in MHz into a channel byte. It
 * then puts byte parameters into a new QMSL_CommandCenter and calls the named library function. A
 * zero result or an exception is reported through frameMain.ftmDebugMsg.GUIError, and the handler
 * stops there. The handlers share no state except the controls. The legacy-logging checkbox goes
 * through the base class's ftmAction and executeActions path instead of calling QMSL_CommandCenter
 * directly.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ELBERIA.QMSL_CommandCenter;

namespace QRCT.GUI
{
    public class pageBluetoothLE : genericTestApi
    {
        private System.Windows.Forms.Button bnRxTest;
        private System.Windows.Forms.Label lblRxTestFrequency;
        private System.Windows.Forms.TextBox txtRxTestFrequency;
        private System.Windows.Forms.GroupBox gpRxTest;
        private System.Windows.Forms.Label lblTxTestFrequency;
        private System.Windows.Forms.GroupBox gpTxTest;
        private System.Windows.Forms.Button bnTxTest;
        private System.Windows.Forms.Label lblTestEndNoOfPackets;
        private System.Windows.Forms.Label lblTestEndNoOfPacketsValue;
        private System.Windows.Forms.Button bnLETestEnd;
        private System.Windows.Forms.TextBox txtTxTestFrequency;
        private System.Windows.Forms.Label lblTxTestPayload;
        /// <summary>
        /// Parsed with byte.Parse, so only 0 to 255 is accepted; the default is 37.
        /// </summary>
        private System.Windows.Forms.TextBox txtTxTestPayloadLength;
        private System.Windows.Forms.Label lblTxTestPayloadLength;
        /// <summary>
        /// DropDownList style limits the choice to the bound entries, and SelectedValue carries the
        /// integer pattern code sent as the payload parameter.
        /// </summary>
        private System.Windows.Forms.ComboBox cboTxTestPayload;
        private System.Windows.Forms.Label labelBluetoothLowEnergyHeader;
        private Button buttonLEStopTx;
        private CheckBox checkBoxDisableLegacyLogs;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public pageBluetoothLE()
        {
            // This has to run before addComboboxValues, because cboTxTestPayload is created here
            // and the binding needs it.
            InitializeComponent();
            testApiTitle = "Bluetooth LE";
            addComboboxValues();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnRxTest = new System.Windows.Forms.Button();
            this.lblRxTestFrequency = new System.Windows.Forms.Label();
            this.txtRxTestFrequency = new System.Windows.Forms.TextBox();
            this.gpRxTest = new System.Windows.Forms.GroupBox();
            this.lblTestEndNoOfPacketsValue = new System.Windows.Forms.Label();
            this.lblTestEndNoOfPackets = new System.Windows.Forms.Label();
            this.bnLETestEnd = new System.Windows.Forms.Button();
            this.txtTxTestFrequency = new System.Windows.Forms.TextBox();
            this.lblTxTestFrequency = new System.Windows.Forms.Label();
            this.bnTxTest = new System.Windows.Forms.Button();
            this.gpTxTest = new System.Windows.Forms.GroupBox();
            this.buttonLEStopTx = new System.Windows.Forms.Button();
            this.cboTxTestPayload = new System.Windows.Forms.ComboBox();
            this.txtTxTestPayloadLength = new System.Windows.Forms.TextBox();
            this.lblTxTestPayloadLength = new System.Windows.Forms.Label();
            this.lblTxTestPayload = new System.Windows.Forms.Label();
            this.labelBluetoothLowEnergyHeader = new System.Windows.Forms.Label();
            this.checkBoxDisableLegacyLogs = new System.Windows.Forms.CheckBox();
            this.gpRxTest.SuspendLayout();
            this.gpTxTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnRxTest
            // 
            this.bnRxTest.Location = new System.Drawing.Point(16, 75);
            this.bnRxTest.Name = "bnRxTest";
            this.bnRxTest.Size = new System.Drawing.Size(110, 20);
            this.bnRxTest.TabIndex = 5;
            this.bnRxTest.Text = "Receiver Test";
            this.bnRxTest.Click += new System.EventHandler(this.bnRxTest_Click);
            // 
            // lblRxTestFrequency
            // 
            this.lblRxTestFrequency.Location = new System.Drawing.Point(24, 206);
            this.lblRxTestFrequency.Name = "lblRxTestFrequency";
            this.lblRxTestFrequency.Size = new System.Drawing.Size(88, 24);
            this.lblRxTestFrequency.TabIndex = 8;
            this.lblRxTestFrequency.Text = "Test Frequency(MHz)";
            // 
            // txtRxTestFrequency
            // 
            this.txtRxTestFrequency.Location = new System.Drawing.Point(112, 206);
            this.txtRxTestFrequency.Name = "txtRxTestFrequency";
            this.txtRxTestFrequency.Size = new System.Drawing.Size(56, 20);
            this.txtRxTestFrequency.TabIndex = 10;
            this.txtRxTestFrequency.Text = "2402";
            this.txtRxTestFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gpRxTest
            // 
            this.gpRxTest.Controls.Add(this.bnRxTest);
            this.gpRxTest.Controls.Add(this.lblTestEndNoOfPacketsValue);
            this.gpRxTest.Controls.Add(this.lblTestEndNoOfPackets);
            this.gpRxTest.Controls.Add(this.bnLETestEnd);
            this.gpRxTest.Location = new System.Drawing.Point(8, 182);
            this.gpRxTest.Name = "gpRxTest";
            this.gpRxTest.Size = new System.Drawing.Size(600, 105);
            this.gpRxTest.TabIndex = 11;
            this.gpRxTest.TabStop = false;
            this.gpRxTest.Text = "BT LE Receiver Test";
            // 
            // lblTestEndNoOfPacketsValue
            // 
            this.lblTestEndNoOfPacketsValue.Location = new System.Drawing.Point(288, 35);
            this.lblTestEndNoOfPacketsValue.Name = "lblTestEndNoOfPacketsValue";
            this.lblTestEndNoOfPacketsValue.Size = new System.Drawing.Size(88, 16);
            this.lblTestEndNoOfPacketsValue.TabIndex = 10;
            this.lblTestEndNoOfPacketsValue.Text = "0";
            this.lblTestEndNoOfPacketsValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTestEndNoOfPackets
            // 
            this.lblTestEndNoOfPackets.Location = new System.Drawing.Point(192, 35);
            this.lblTestEndNoOfPackets.Name = "lblTestEndNoOfPackets";
            this.lblTestEndNoOfPackets.Size = new System.Drawing.Size(88, 16);
            this.lblTestEndNoOfPackets.TabIndex = 9;
            this.lblTestEndNoOfPackets.Text = "No. of Packets";
            // 
            // bnLETestEnd
            // 
            this.bnLETestEnd.Location = new System.Drawing.Point(195, 75);
            this.bnLETestEnd.Name = "bnLETestEnd";
            this.bnLETestEnd.Size = new System.Drawing.Size(181, 20);
            this.bnLETestEnd.TabIndex = 5;
            this.bnLETestEnd.Text = "End Test (Get number of packets)";
            this.bnLETestEnd.Click += new System.EventHandler(this.bnTestEnd_Click);
            // 
            // txtTxTestFrequency
            // 
            this.txtTxTestFrequency.Location = new System.Drawing.Point(112, 80);
            this.txtTxTestFrequency.Name = "txtTxTestFrequency";
            this.txtTxTestFrequency.Size = new System.Drawing.Size(56, 20);
            this.txtTxTestFrequency.TabIndex = 14;
            this.txtTxTestFrequency.Text = "2402";
            this.txtTxTestFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTxTestFrequency
            // 
            this.lblTxTestFrequency.Location = new System.Drawing.Point(24, 80);
            this.lblTxTestFrequency.Name = "lblTxTestFrequency";
            this.lblTxTestFrequency.Size = new System.Drawing.Size(104, 24);
            this.lblTxTestFrequency.TabIndex = 13;
            this.lblTxTestFrequency.Text = "Test Frequency(MHz)";
            // 
            // bnTxTest
            // 
            this.bnTxTest.Location = new System.Drawing.Point(16, 75);
            this.bnTxTest.Name = "bnTxTest";
            this.bnTxTest.Size = new System.Drawing.Size(110, 20);
            this.bnTxTest.TabIndex = 12;
            this.bnTxTest.Text = "Transmitter Test";
            this.bnTxTest.Click += new System.EventHandler(this.bnTxTest_Click);
            // 
            // gpTxTest
            // 
            this.gpTxTest.Controls.Add(this.buttonLEStopTx);
            this.gpTxTest.Controls.Add(this.cboTxTestPayload);
            this.gpTxTest.Controls.Add(this.txtTxTestPayloadLength);
            this.gpTxTest.Controls.Add(this.lblTxTestPayloadLength);
            this.gpTxTest.Controls.Add(this.lblTxTestPayload);
            this.gpTxTest.Controls.Add(this.bnTxTest);
            this.gpTxTest.Location = new System.Drawing.Point(8, 64);
            this.gpTxTest.Name = "gpTxTest";
            this.gpTxTest.Size = new System.Drawing.Size(600, 112);
            this.gpTxTest.TabIndex = 15;
            this.gpTxTest.TabStop = false;
            this.gpTxTest.Text = "BT LE Transmitter Test";
            // 
            // buttonLEStopTx
            // 
            this.buttonLEStopTx.Location = new System.Drawing.Point(133, 75);
            this.buttonLEStopTx.Name = "buttonLEStopTx";
            this.buttonLEStopTx.Size = new System.Drawing.Size(103, 20);
            this.buttonLEStopTx.TabIndex = 19;
            this.buttonLEStopTx.Text = "Tx Stop";
            this.buttonLEStopTx.UseVisualStyleBackColor = true;
            this.buttonLEStopTx.Click += new System.EventHandler(this.buttonLEStopTx_Click);
            // 
            // cboTxTestPayload
            // 
            this.cboTxTestPayload.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTxTestPayload.Location = new System.Drawing.Point(365, 75);
            this.cboTxTestPayload.Name = "cboTxTestPayload";
            this.cboTxTestPayload.Size = new System.Drawing.Size(224, 21);
            this.cboTxTestPayload.TabIndex = 18;
            // 
            // txtTxTestPayloadLength
            // 
            this.txtTxTestPayloadLength.Location = new System.Drawing.Point(296, 35);
            this.txtTxTestPayloadLength.Name = "txtTxTestPayloadLength";
            this.txtTxTestPayloadLength.Size = new System.Drawing.Size(56, 20);
            this.txtTxTestPayloadLength.TabIndex = 17;
            this.txtTxTestPayloadLength.Text = "37";
            this.txtTxTestPayloadLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTxTestPayloadLength
            // 
            this.lblTxTestPayloadLength.Location = new System.Drawing.Point(176, 35);
            this.lblTxTestPayloadLength.Name = "lblTxTestPayloadLength";
            this.lblTxTestPayloadLength.Size = new System.Drawing.Size(112, 16);
            this.lblTxTestPayloadLength.TabIndex = 16;
            this.lblTxTestPayloadLength.Text = "Test Payload Length";
            // 
            // lblTxTestPayload
            // 
            this.lblTxTestPayload.Location = new System.Drawing.Point(293, 75);
            this.lblTxTestPayload.Name = "lblTxTestPayload";
            this.lblTxTestPayload.Size = new System.Drawing.Size(72, 16);
            this.lblTxTestPayload.TabIndex = 15;
            this.lblTxTestPayload.Text = "Test Payload";
            // 
            // labelBluetoothLowEnergyHeader
            // 
            this.labelBluetoothLowEnergyHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBluetoothLowEnergyHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBluetoothLowEnergyHeader.Location = new System.Drawing.Point(0, 0);
            this.labelBluetoothLowEnergyHeader.Name = "labelBluetoothLowEnergyHeader";
            this.labelBluetoothLowEnergyHeader.Size = new System.Drawing.Size(640, 40);
            this.labelBluetoothLowEnergyHeader.TabIndex = 16;
            this.labelBluetoothLowEnergyHeader.Text = "Bluetooth Low Energy";
            this.labelBluetoothLowEnergyHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxDisableLegacyLogs
            // 
            this.checkBoxDisableLegacyLogs.AutoSize = true;
            this.checkBoxDisableLegacyLogs.Location = new System.Drawing.Point(8, 42);
            this.checkBoxDisableLegacyLogs.Name = "checkBoxDisableLegacyLogs";
            this.checkBoxDisableLegacyLogs.Size = new System.Drawing.Size(139, 17);
            this.checkBoxDisableLegacyLogs.TabIndex = 28;
            this.checkBoxDisableLegacyLogs.Text = "Disable Legacy Support";
            this.checkBoxDisableLegacyLogs.UseVisualStyleBackColor = true;
            this.checkBoxDisableLegacyLogs.CheckedChanged += new System.EventHandler(this.checkBoxDisableLegacyLogs_CheckedChanged);
            // 
            // pageBluetoothLE
            // 
            this.Controls.Add(this.checkBoxDisableLegacyLogs);
            this.Controls.Add(this.labelBluetoothLowEnergyHeader);
            this.Controls.Add(this.txtTxTestFrequency);
            this.Controls.Add(this.lblTxTestFrequency);
            this.Controls.Add(this.gpTxTest);
            this.Controls.Add(this.txtRxTestFrequency);
            this.Controls.Add(this.lblRxTestFrequency);
            this.Controls.Add(this.gpRxTest);
            this.Name = "pageBluetoothLE";
            this.Size = new System.Drawing.Size(640, 480);
            this.gpRxTest.ResumeLayout(false);
            this.gpTxTest.ResumeLayout(false);
            this.gpTxTest.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Pairs each payload description with the code 0 to 7 that bnTxTest_Click reads back from
        /// SelectedValue and sends as the pattern byte.
        /// </summary>
        private void addComboboxValues()
        {
            /*BlueTooth BLE Test*/
            ArrayList arrayBLETestPayload = new ArrayList();
            arrayBLETestPayload.Add(new CFtmDataPair("Pseudo-Random bit sequence 9", 0));
            arrayBLETestPayload.Add(new CFtmDataPair("Pattern of alternating bits ‘11110000'", 1));
            arrayBLETestPayload.Add(new CFtmDataPair("Pattern of alternating bits ‘10101010'", 2));
            arrayBLETestPayload.Add(new CFtmDataPair("Pseudo-Random bit sequence 15", 3));
            arrayBLETestPayload.Add(new CFtmDataPair("Pattern of All ‘1’ bits", 4));
            arrayBLETestPayload.Add(new CFtmDataPair("Pattern of All ‘0’ bits", 5));
            arrayBLETestPayload.Add(new CFtmDataPair("Pattern of alternating bits ‘00001111'", 6));
            arrayBLETestPayload.Add(new CFtmDataPair("Pattern of alternating bits ‘0101’", 7));
            ComboDataBind(cboTxTestPayload, arrayBLETestPayload);
        }

        private void bnRxTest_Click(object sender, System.EventArgs e)
        {
            int lTestFrequency = 0;
            byte lFrequencyChannel = 0;

            try
            {
                // Int32.Parse throws on empty or non-numeric text; the handler then logs the error
                // and returns before any library call is made.
                lTestFrequency = Int32.Parse(this.txtRxTestFrequency.Text);
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_RECEIVER_TEST failed - Unable to read the Test Frequency: {0}", err.Message));
                return;
            }

            try
            {
                // The channel is (MHz - 2402) / 2, so 2402 gives 0, 2440 gives 19 and 2480 gives
                // 39; integer division truncates, so 2403 also gives 0.
                lFrequencyChannel = ((byte)((lTestFrequency - 2402) / 2));

                frameMain.ftmDebugMsg.GUILog(string.Format("QLIB_FTM_BT_LE_HCI_RECEIVER_TEST({0})", lFrequencyChannel));

                // Each click builds a new command object, so parameters from earlier calls are not
                // carried over; the parameter must be added before APICall.
                QMSL_CommandCenter lAPI = new QMSL_CommandCenter();
                lAPI.AddParamUnsignedChar(lFrequencyChannel);
                byte lRes = lAPI.APICall("QLIB_FTM_BT_LE_HCI_RECEIVER_TEST");
                // A zero return is treated as failure; any other value means success, and nothing
                // further is read back for this call.
                if (lRes == 0)
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_LE_HCI_RECEIVER_TEST failed");
                    return;
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_RECEIVER_TEST failed: {0}", err.Message));
            }
        }

        /// <summary>
        /// Checks the three inputs in order (frequency, payload length, pattern), and the first one
        /// that fails stops the handler with a message naming that input. Only when all three are
        /// read is the command object built and the call made.
        /// </summary>
        private void bnTxTest_Click(object sender, System.EventArgs e)
        {
            int lTestFrequency = 0;
            byte lFrequencyChannel = 0;
            byte lTestPayloadLength = 0;
            byte lTestPayloadPattern = 0;

            try
            {
                lTestFrequency = Int32.Parse(this.txtTxTestFrequency.Text);
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST failed - Unable to read the Test Frequency: {0}", err.Message));
                return;
            }

            try
            {
                // byte.Parse throws on text outside 0 to 255 as well as on non-numeric text; both
                // cases end up in this catch.
                lTestPayloadLength = byte.Parse(this.txtTxTestPayloadLength.Text);
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST failed - Unable to read the Test Payload Length: {0}", err.Message));
                return;
            }
            try
            {
                // With nothing selected, SelectedValue is null and the handler stops here instead
                // of sending a default pattern of 0.
                if (this.cboTxTestPayload.SelectedValue != null)
                {
                    // The value is unboxed as int and then narrowed, which fits the codes 0 to 7
                    // bound in addComboboxValues.
                    lTestPayloadPattern = (byte)((int)this.cboTxTestPayload.SelectedValue);
                }
                else
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST failed - Unable to read the Test Payload Pattern: No value selected");
                    return;
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST failed - Unable to read the Test Payload Pattern: {0}", err.Message));
                return;
            }

            try
            {
                lFrequencyChannel = ((byte)((lTestFrequency - 2402) / 2));

                // It is declared outside the inner try blocks so that the second block can use the
                // object the first one filled.
                QMSL_CommandCenter lAPI = null;

                try
                {
                    lAPI = new QMSL_CommandCenter();

                    // Parameters go in the order channel, payload length, pattern, which is the
                    // same order the log line below prints them.
                    lAPI.AddParamUnsignedChar(lFrequencyChannel);
                    lAPI.AddParamUnsignedChar(lTestPayloadLength);
                    lAPI.AddParamUnsignedChar(lTestPayloadPattern);
                }
                catch (Exception err)
                {
                    frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST failed: Unable to send parameters to Command Center - {0}", err.Message));
                    return;
                }

                try
                {
                    frameMain.ftmDebugMsg.GUILog(string.Format("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST({0}, {1}, {2})", lFrequencyChannel, lTestPayloadLength, lTestPayloadPattern));

                    byte lRes = lAPI.APICall("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST");
                    if (lRes == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST failed");
                        return;
                    }
                }
                catch (Exception err)
                {
                    frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST failed: Unable to call the API from Command Center - {0}", err.Message));
                    return;
                }
            }
            catch (Exception err)
            {
                // This outer catch handles anything the inner blocks did not catch, and it adds
                // the stack trace to the message.
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_TRANSMITTER_TEST failed: {0}, {1}", err.Message, err.StackTrace));
            }
        }

        /// <summary>
        /// Ends the running LE test and shows the packet count that the library call returns.
        /// </summary>
        private void bnTestEnd_Click(object sender, System.EventArgs e)
        {
            try
            {
                frameMain.ftmDebugMsg.GUILog("QLIB_FTM_BT_LE_HCI_TEST_END");

                QMSL_CommandCenter lAPI = new QMSL_CommandCenter();
                byte lRes = lAPI.APICall("QLIB_FTM_BT_LE_HCI_TEST_END");
                if (lRes == 0)
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_LE_HCI_TEST_END failed");
                    return;
                }

                // The count is read from the same command object after a successful call; on
                // failure or an exception, the label keeps its previous value.
                ushort lNoOfPackets = lAPI.GetParamUnsignedShort();
                this.lblTestEndNoOfPacketsValue.Text = lNoOfPackets.ToString();
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_LE_HCI_TEST_END failed: {0}", err.Message));
            }
        }

        /// <summary>
        /// Stops transmission by issuing a Bluetooth HCI reset, not the LE test-end call.
        /// </summary>
        private void buttonLEStopTx_Click(object sender, EventArgs e)
        {
            try
            {
                frameMain.ftmDebugMsg.GUILog("QLIB_FTM_BT_HCI_Reset");

                QMSL_CommandCenter lAPI = new QMSL_CommandCenter();
                byte lRes = lAPI.APICall("QMCC_FTM_BT_HCI_Reset");
                if (lRes == 0)
                {
                    frameMain.ftmDebugMsg.GUIError("QMCC_FTM_BT_HCI_Reset failed");
                    return;
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_HCI_Reset failed: {0}", err.Message));
            }
        }

        private void checkBoxDisableLegacyLogs_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int mode = 0;
                // A checked box sends mode 0 and an unchecked box sends mode 1, so checking the
                // box turns legacy logging off.
                if (this.checkBoxDisableLegacyLogs.Checked)
                {
                    mode = 0;
                }
                else
                {
                    mode = 1;
                }
                // Builds a single ftmAction with one integer input and runs it through the base
                // class's executeActions, which reports false on failure.
                ftmAction lAction = new ftmAction(this);
                ftmValueData lData = new ftmValueData(mode, FTMDATASIZE.FTM_INT);
                lAction.apiTestName = "QLIB_FTM_BT_SET_LegacyLoggingMode";
                lAction.testBriefDesp = "Disable Legacy FTM log code 0x117C and enable BT log code 0x1366,(required for APQ based targets) ";
                lAction.addInput(lData);
                ArrayList lActionList = new ArrayList();
                lActionList.Add(lAction);

                if (false == executeActions(lActionList))
                {
                    frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_SET_LegacyLoggingMode failed"));
                }
            }
            catch (Exception err)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_QCA failed: {0}", err.Message));
            }
        }
    }
}
