/*
 * Builds the LNA offset panel with three buttons. Set sends the mode ID, then the index and offset
 * from the Set row. Get sends the mode ID, then the Get index and the AGC box, and writes the
 * returned offset into a disabled, read-only box. The dBm->AGC button runs a single helper that
 * reads the AGC box as a dBm number and writes the converted AGC value back into that same box.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// This class is used to create an UI to control the TDSCDMA LNA offset.
    /// </summary>
    public class pageTDSCDMARxLNAOffset : genericTestApi
    {
        #region Constructor
        public pageTDSCDMARxLNAOffset()
        {
            InitializeComponent();
        }
        #endregion

        #region Class internal methods
        /// <summary>
        /// Add all QCAT test commands into this UI
        /// </summary>
        public void AddActions(QMSL_FTM_MODE_ID modeID, String title)
        {
            testApiTitle = title + "LNA Offset";
            txtSetIndex.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtSetOffset.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            // The tooltip gives the offset unit: a value of 12 stands for 1 dB at the chosen
            // index.
            apiToolTip.SetToolTip(txtSetOffset, "LNA offset value in 1/12 dB resolution for the index ID");

            // The AGC box is renamed before it is registered, so ctrlTable stores it under "AGC
            // Value". The other four boxes keep their designer names.
            txtAGCValue.Name = "AGC Value";

            ctrlTable.Add(txtSetOffset.Name, txtSetOffset);
            ctrlTable.Add(txtSetIndex.Name, txtSetIndex);

            ctrlTable.Add(txtGetOffset.Name, txtGetOffset);
            ctrlTable.Add(txtGetIndex.Name, txtGetIndex);
                       
            ctrlTable.Add(txtAGCValue.Name, txtAGCValue);

            ftmValueData e1 = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction a1 = new ftmAction(this);
            a1.addInput(e1);
            a1.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction a2 = new ftmAction(this);
            a2.apiTestName = "QLIB_FTM_SET_LNA_OFFSET";
            // Index is added before offset, so the set command's arguments run index, then offset,
            // both with the FTM_USHORT size.
            ftmCtrlData d21 = new ftmCtrlData(txtSetIndex, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData d22 = new ftmCtrlData(txtSetOffset, FTMDATASIZE.FTM_USHORT);
            a2.addInput(d21);
            a2.addInput(d22);
            a2.testBriefDesp = "Set LNA offset";

            ArrayList arrayAction = new ArrayList();
            arrayAction.Add(a1);
            arrayAction.Add(a2);
            Actions2Button(arrayAction, this.bnSetLNAOffset);

            ftmAction a3 = new ftmAction(this);
            a3.apiTestName = "QLIB_FTM_GET_LNA_OFFSET";
            a3.testBriefDesp = "Get LNA offset. Note: Certain sequence has to be followed.";

            ftmCtrlData d31 = new ftmCtrlData(txtGetIndex, FTMDATASIZE.FTM_USHORT);
            // The AGC box is an input here, so Get uses whatever the box holds when clicked,
            // whether typed in or produced by the dBm->AGC button.
            ftmCtrlData d32 = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData d33 = new ftmCtrlData(txtGetOffset, FTMDATASIZE.FTM_SHORT);
            
            a3.addInput(d31);
            a3.addInput(d32);
            a3.addOutput(d33);
            // The same a1 object heads both this list and the Set list.
            ArrayList arrayAction1 = new ArrayList();
            arrayAction1.Add(a1);
            arrayAction1.Add(a3);

            Actions2Button(arrayAction1, this.bnGetLNAOffset);

            ftmAction a4 = new ftmAction(this);
            a4.apiTestName = "Helper_ConvertDbmToAgc";
            a4.testBriefDesp = "Input power in dBm in AGC textbox, click button to convert into AGC value";
            
            // A fixed TDSCDMA selector is the helper's first input, so the conversion does not
            // depend on the modeID passed to AddActions.
            ftmValueData d42 = new ftmValueData(FTM_DBM_2_AGC_MODE.TDSCDMA, FTMDATASIZE.FTM_USHORT);
            // One text box is read as FTM_DOUBLE for the dBm input and written as FTM_INT for the
            // AGC output, so the typed dBm value is replaced by the AGC result.
            ftmCtrlData d43 = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData d44 = new ftmCtrlData(txtAGCValue, FTMDATASIZE.FTM_INT);
                        
            a4.addInput(d42);
            a4.addInput(d43);
            a4.addOutput(d44);
                           
            ArrayList arrayAction2 = new ArrayList();
            // No mode-ID action is listed here; the conversion runs on its own.
            arrayAction2.Add(a4);

            Actions2Button(arrayAction2, this.bnConvert);
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private TextBox txtAGCValue;
        private Label label2;
        private Label label1;
        private Button bnGetLNAOffset;
        private TextBox txtGetOffset;
        private Button bnSetLNAOffset;
        private TextBox txtSetOffset;
        private Label label3;
        private TextBox txtGetIndex;
        private TextBox txtSetIndex;
        private Button bnConvert;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAGCValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bnGetLNAOffset = new System.Windows.Forms.Button();
            this.txtGetOffset = new System.Windows.Forms.TextBox();
            this.bnSetLNAOffset = new System.Windows.Forms.Button();
            this.txtSetOffset = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtGetIndex = new System.Windows.Forms.TextBox();
            this.txtSetIndex = new System.Windows.Forms.TextBox();
            this.bnConvert = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtAGCValue
            // 
            this.txtAGCValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtAGCValue.Location = new System.Drawing.Point(176, 64);
            this.txtAGCValue.Name = "txtAGCValue";
            this.txtAGCValue.Size = new System.Drawing.Size(50, 20);
            this.txtAGCValue.TabIndex = 6;
            this.txtAGCValue.Text = "";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(184, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 21;
            this.label2.Text = "AGC";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(128, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 32);
            this.label1.TabIndex = 20;
            this.label1.Text = "LNA Offset";
            // 
            // bnGetLNAOffset
            // 
            this.bnGetLNAOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetLNAOffset.Location = new System.Drawing.Point(8, 64);
            this.bnGetLNAOffset.Name = "bnGetLNAOffset";
            this.bnGetLNAOffset.Size = new System.Drawing.Size(50, 20);
            this.bnGetLNAOffset.TabIndex = 3;
            this.bnGetLNAOffset.Text = "Get";
            // 
            // txtGetOffset
            // 
            this.txtGetOffset.BackColor = System.Drawing.SystemColors.Info;
            this.txtGetOffset.Enabled = false;
            this.txtGetOffset.Location = new System.Drawing.Point(120, 64);
            this.txtGetOffset.Name = "txtGetOffset";
            this.txtGetOffset.ReadOnly = true;
            this.txtGetOffset.Size = new System.Drawing.Size(50, 20);
            this.txtGetOffset.TabIndex = 5;
            this.txtGetOffset.TabStop = false;
            this.txtGetOffset.Text = "";
            // 
            // bnSetLNAOffset
            // 
            this.bnSetLNAOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetLNAOffset.Location = new System.Drawing.Point(8, 40);
            this.bnSetLNAOffset.Name = "bnSetLNAOffset";
            this.bnSetLNAOffset.Size = new System.Drawing.Size(50, 20);
            this.bnSetLNAOffset.TabIndex = 0;
            this.bnSetLNAOffset.Text = "Set";
            // 
            // txtSetOffset
            // 
            this.txtSetOffset.BackColor = System.Drawing.SystemColors.Window;
            this.txtSetOffset.Location = new System.Drawing.Point(120, 40);
            this.txtSetOffset.Name = "txtSetOffset";
            this.txtSetOffset.Size = new System.Drawing.Size(50, 20);
            this.txtSetOffset.TabIndex = 2;
            this.txtSetOffset.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(72, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 25;
            this.label3.Text = "Index";
            // 
            // txtGetIndex
            // 
            this.txtGetIndex.BackColor = System.Drawing.SystemColors.Window;
            this.txtGetIndex.Location = new System.Drawing.Point(64, 64);
            this.txtGetIndex.Name = "txtGetIndex";
            this.txtGetIndex.Size = new System.Drawing.Size(50, 20);
            this.txtGetIndex.TabIndex = 4;
            this.txtGetIndex.Text = "";
            // 
            // txtSetIndex
            // 
            this.txtSetIndex.BackColor = System.Drawing.SystemColors.Window;
            this.txtSetIndex.Location = new System.Drawing.Point(64, 40);
            this.txtSetIndex.Name = "txtSetIndex";
            this.txtSetIndex.Size = new System.Drawing.Size(50, 20);
            this.txtSetIndex.TabIndex = 1;
            this.txtSetIndex.Text = "";
            // 
            // bnConvert
            // 
            this.bnConvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConvert.Location = new System.Drawing.Point(232, 64);
            this.bnConvert.Name = "bnConvert";
            this.bnConvert.Size = new System.Drawing.Size(110, 20);
            this.bnConvert.TabIndex = 7;
            this.bnConvert.Text = "dBm->AGC";
            // 
            // pageTDSCDMARxLNAOffset
            // 
            this.Controls.Add(this.bnConvert);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtGetIndex);
            this.Controls.Add(this.txtSetIndex);
            this.Controls.Add(this.txtAGCValue);
            this.Controls.Add(this.txtGetOffset);
            this.Controls.Add(this.txtSetOffset);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnGetLNAOffset);
            this.Controls.Add(this.bnSetLNAOffset);
            this.Name = "pageTDSCDMARxLNAOffset";
            this.Size = new System.Drawing.Size(344, 96);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
