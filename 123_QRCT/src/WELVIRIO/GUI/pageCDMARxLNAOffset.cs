/*
 * Builds a panel that sets and reads a CDMA receive LNA offset and converts a dBm level into an
 * AGC value. AddActions wires three buttons, and each button gets an ordered list of ftmAction
 * objects through Actions2Button. The Set and Get lists both begin with the same
 * QLIB_FTM_SET_MODE_ID action, which carries the modeID passed in. Text boxes are registered in
 * ctrlTable by their Name, so AddActions has to run after the constructor has created the
 * controls.
 */
namespace QRCT.GUI
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class pageCDMARxLNAOffset : QRCT.GUI.genericTestApi
    {
        private Button bnConvert;
        private Button bnGetLNAOffset;
        private Button bnSetLNAOffset;
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtAGCValue;
        private TextBox txtGetIndex;
        private TextBox txtGetOffset;
        private TextBox txtSetIndex;
        private TextBox txtSetOffset;

        public pageCDMARxLNAOffset()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds every action for this panel from modeID, and appends "LNA Offset" to the caller's
        /// title to form the panel title.
        /// </summary>
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            base.testApiTitle = title + "LNA Offset";

            // Only the two Set boxes get the digit filter. The Get index and AGC boxes accept any
            // typed text.
            this.txtSetIndex.KeyPress += new KeyPressEventHandler(this.digitOnly_KeyPress);
            this.txtSetOffset.KeyPress += new KeyPressEventHandler(this.digitOnly_KeyPress);
            this.apiToolTip.SetToolTip(this.txtSetOffset, "LNA offset value in 1/12 dB resolution for the index ID");

            // Register the GUI controls. The names should match those used in the .NET wrapper
            this.txtAGCValue.Name = "AGC Value";

            // The AGC box is renamed to "AGC Value" just above, so it is registered under that key
            // rather than its designer name "txtAGCValue". The other four boxes keep their
            // designer names as keys.
            base.ctrlTable.Add(this.txtSetOffset.Name, this.txtSetOffset);
            base.ctrlTable.Add(this.txtSetIndex.Name, this.txtSetIndex);
            base.ctrlTable.Add(this.txtGetOffset.Name, this.txtGetOffset);
            base.ctrlTable.Add(this.txtGetIndex.Name, this.txtGetIndex);
            base.ctrlTable.Add(this.txtAGCValue.Name, this.txtAGCValue);

            //
            // Create set LNA offset action
            //
            ftmValueData setMdIdData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);

            // This single mode-ID action object goes into both the Set and Get lists, so changing
            // it affects both buttons.
            ftmAction setMdIdAtn = new ftmAction(this);
            setMdIdAtn.addInput(setMdIdData);
            setMdIdAtn.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction action = new ftmAction(this);
            action.apiTestName = "QLIB_FTM_SET_LNA_OFFSET";

            // The index and offset are each taken from their text box as unsigned 16-bit values.
            // Per the tooltip, the offset is in 1/12 dB steps, so 12 means 1 dB.
            ftmCtrlData inputIndex = new ftmCtrlData(txtSetIndex, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData inputOffset = new ftmCtrlData(txtSetOffset, FTMDATASIZE.FTM_USHORT);

            action.addInput(inputIndex);
            action.addInput(inputOffset);

            // set action description
            action.testBriefDesp = "Set LNA offset";

            // The mode-ID action is placed ahead of the set-offset action in the list bound to the
            // Set button.
            ArrayList param_arr = new ArrayList();
            param_arr.Add(setMdIdAtn);
            param_arr.Add(action);

            Actions2Button(param_arr, this.bnSetLNAOffset);

            //
            // Get LNA offset factor
            //

            action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_GET_LNA_OFFSET";
            action.testBriefDesp = "Get LNA offset. Note: Certain sequence has to be followed.";

            // The Get call takes the index and an AGC reading as inputs. The AGC reading is signed
            // 16-bit, and its box is shared with the dBm converter. The offset comes back as
            // signed 16-bit into the read-only txtGetOffset box.
            ftmCtrlData getIndex = new ftmCtrlData(this.txtGetIndex, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData getAgcValue = new ftmCtrlData(this.txtAGCValue, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData getLnaOffset = new ftmCtrlData(this.txtGetOffset, FTMDATASIZE.FTM_SHORT);

            action.addInput(getIndex);
            action.addInput(getAgcValue);
            action.addOutput(getLnaOffset);

            param_arr = new ArrayList();
            param_arr.Add(setMdIdAtn);
            param_arr.Add(action);

            this.Actions2Button(param_arr, this.bnGetLNAOffset);

            //
            // Add conversion helper
            //
            action = new ftmAction(this);
            action.apiTestName = "Helper_ConvertDbmToAgc";
            action.testBriefDesp = "Input power in dBm in AGC textbox, click button to convert into AGC value";

            // A fixed CDMA conversion mode is passed as an unsigned 16-bit value rather than being
            // read from a control.
            ftmValueData dbmMode = new ftmValueData(FTM_DBM_2_AGC_MODE.CDMA,
            FTMDATASIZE.FTM_USHORT);

            ftmCtrlData PowerLevelData = new ftmCtrlData(txtAGCValue,
            FTMDATASIZE.FTM_DOUBLE);

            // txtAGCValue is both the input (read as a double dBm value) and the output (written
            // as an int AGC value). The typed dBm text is therefore replaced by the converted
            // result, which the Get button can then use directly.
            ftmCtrlData agcData = new ftmCtrlData(txtAGCValue,
            FTMDATASIZE.FTM_INT);


            action.addInput(dbmMode);
            action.addInput(PowerLevelData);
            action.addOutput(agcData);


            param_arr = new ArrayList();

            // The converter list holds no mode-ID action, only the helper.
            param_arr.Add(action);
            Actions2Button(param_arr, this.bnConvert);
        }
        /// <summary>
        /// Disposes the designer container when one was created, then lets the base class release
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the Set row is at y=16 and the Get row at y=40, with tab order running
        /// across the Set row, then the Get row, then the converter. txtGetOffset is disabled,
        /// read-only and skipped by Tab because it only shows results.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAGCValue = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.bnGetLNAOffset = new Button();
            this.txtGetOffset = new TextBox();
            this.bnSetLNAOffset = new Button();
            this.txtSetOffset = new TextBox();
            this.label3 = new Label();
            this.txtGetIndex = new TextBox();
            this.txtSetIndex = new TextBox();
            this.bnConvert = new Button();
            base.SuspendLayout();
            this.txtAGCValue.BackColor = SystemColors.Window;
            this.txtAGCValue.Location = new Point(0xac, 40);
            this.txtAGCValue.Name = "txtAGCValue";
            this.txtAGCValue.Size = new Size(50, 20);
            this.txtAGCValue.TabIndex = 5;
            this.txtAGCValue.Text = "";
            this.label2.FlatStyle = FlatStyle.System;
            this.label2.Location = new Point(180, 0x18);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 0x10);
            this.label2.TabIndex = 10;
            this.label2.Text = "AGC";
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0x74, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x38, 0x10);
            this.label1.TabIndex = 9;
            this.label1.Text = "LNA Offset";
            this.bnGetLNAOffset.FlatStyle = FlatStyle.System;
            this.bnGetLNAOffset.Location = new Point(4, 40);
            this.bnGetLNAOffset.Name = "bnGetLNAOffset";
            this.bnGetLNAOffset.Size = new Size(50, 20);
            this.bnGetLNAOffset.TabIndex = 3;
            this.bnGetLNAOffset.Text = "Get";
            this.txtGetOffset.BackColor = SystemColors.Info;
            this.txtGetOffset.Enabled = false;
            this.txtGetOffset.Location = new Point(0x74, 40);
            this.txtGetOffset.Name = "txtGetOffset";
            this.txtGetOffset.ReadOnly = true;
            this.txtGetOffset.Size = new Size(50, 20);
            this.txtGetOffset.TabIndex = 7;
            this.txtGetOffset.TabStop = false;
            this.txtGetOffset.Text = "";
            this.bnSetLNAOffset.FlatStyle = FlatStyle.System;
            this.bnSetLNAOffset.Location = new Point(4, 0x10);
            this.bnSetLNAOffset.Name = "bnSetLNAOffset";
            this.bnSetLNAOffset.Size = new Size(50, 20);
            this.bnSetLNAOffset.TabIndex = 0;
            this.bnSetLNAOffset.Text = "Set";
            this.txtSetOffset.BackColor = SystemColors.Window;
            this.txtSetOffset.Location = new Point(0x74, 0x10);
            this.txtSetOffset.Name = "txtSetOffset";
            this.txtSetOffset.Size = new Size(50, 20);
            this.txtSetOffset.TabIndex = 2;
            this.txtSetOffset.Text = "";
            this.label3.FlatStyle = FlatStyle.System;
            this.label3.Location = new Point(0x44, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(40, 0x10);
            this.label3.TabIndex = 8;
            this.label3.Text = "Index";
            this.txtGetIndex.BackColor = SystemColors.Window;
            this.txtGetIndex.Location = new Point(60, 40);
            this.txtGetIndex.Name = "txtGetIndex";
            this.txtGetIndex.Size = new Size(50, 20);
            this.txtGetIndex.TabIndex = 4;
            this.txtGetIndex.Text = "";
            this.txtSetIndex.BackColor = SystemColors.Window;
            this.txtSetIndex.Location = new Point(60, 0x10);
            this.txtSetIndex.Name = "txtSetIndex";
            this.txtSetIndex.Size = new Size(50, 20);
            this.txtSetIndex.TabIndex = 1;
            this.txtSetIndex.Text = "";
            this.bnConvert.FlatStyle = FlatStyle.System;
            this.bnConvert.Location = new Point(0xe4, 40);
            this.bnConvert.Name = "bnConvert";
            this.bnConvert.Size = new Size(110, 20);
            this.bnConvert.TabIndex = 6;
            this.bnConvert.Text = "dBm->AGC";
            base.Controls.Add(this.bnConvert);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtGetIndex);
            base.Controls.Add(this.txtSetIndex);
            base.Controls.Add(this.txtAGCValue);
            base.Controls.Add(this.txtGetOffset);
            base.Controls.Add(this.txtSetOffset);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.bnGetLNAOffset);
            base.Controls.Add(this.bnSetLNAOffset);
            base.Name = "pageCDMARxLNAOffset";
            base.Size = new Size(0x158, 0x40);
            base.ResumeLayout(false);
        }
    }
}
