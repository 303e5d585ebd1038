namespace QRCT.GUI
{
     public class pageTDSCDMABurstTxParams : genericTestApi
    {
        private System.Windows.Forms.GroupBox groupBoxConfigureBurstTx;
        private System.Windows.Forms.Label labelUplinkSlot;
        private System.Windows.Forms.Button bnConfigureBurstTx;
        private System.Windows.Forms.Label labelPowerTs5;
        private System.Windows.Forms.TextBox txtPowerTs5;
        private System.Windows.Forms.Label labelPowerTs4;
        private System.Windows.Forms.TextBox txtPowerTs4;
        private System.Windows.Forms.Label labelPowerTs3;
        private System.Windows.Forms.TextBox txtPowerTs3;
        private System.Windows.Forms.Label labelPowerTs2;
        private System.Windows.Forms.TextBox txtPowerTs2;
        private System.Windows.Forms.Label labelPowerTs1;
        private System.Windows.Forms.TextBox txtPowerTs1;
        private System.Windows.Forms.Label labelModulationType;
        private System.Windows.Forms.TextBox txtModulationType;
        private System.Windows.Forms.TextBox txtUplinkSlot;
        private System.ComponentModel.IContainer components = null;

        public pageTDSCDMABurstTxParams()
        {
            InitializeComponent();
        }

     
        
        public void AddActions(QMSL_FTM_MODE_ID modeID ,string title)
        {
            testApiTitle = title + "Tx Waveform";

            // Set FTM mode
            ftmValueData ftmModeIDdata = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction act0 = new ftmAction(this);
            act0.addInput(ftmModeIDdata);
            act0.apiTestName = "QLIB_FTM_SET_MODE_ID";
            

            ftmAction act1 = new ftmAction(this);
            act1.apiTestName = "QLIB_FTM_TDSCDMA_SET_BURST_TX_PARAMS";

            ftmCtrlData txtUplinkSlotData = new ftmCtrlData(txtUplinkSlot, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData txtModulationTypeData = new ftmCtrlData(txtModulationType, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData txtPowerTs1Data = new ftmCtrlData(txtPowerTs1, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData txtPowerTs2Data = new ftmCtrlData(txtPowerTs2, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData txtPowerTs3Data = new ftmCtrlData(txtPowerTs3, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData txtPowerTs4Data = new ftmCtrlData(txtPowerTs4, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData txtPowerTs5Data = new ftmCtrlData(txtPowerTs5, FTMDATASIZE.FTM_SHORT);

            act1.addInput(txtUplinkSlotData);
            act1.addInput(txtModulationTypeData);
            act1.addInput(txtPowerTs1Data);
            act1.addInput(txtPowerTs2Data);
            act1.addInput(txtPowerTs3Data);
            act1.addInput(txtPowerTs4Data);
            act1.addInput(txtPowerTs5Data);
			
            act1.testBriefDesp = "Set Burst Tx Params";

            System.Collections.ArrayList acts = new System.Collections.ArrayList();
            acts.Add(act0);
            acts.Add(act1);

            this.Actions2Button(acts, this.bnConfigureBurstTx);
        }

       
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxConfigureBurstTx = new System.Windows.Forms.GroupBox();
            this.bnConfigureBurstTx = new System.Windows.Forms.Button();
            this.labelPowerTs5 = new System.Windows.Forms.Label();
            this.txtPowerTs5 = new System.Windows.Forms.TextBox();
            this.labelPowerTs4 = new System.Windows.Forms.Label();
            this.txtPowerTs4 = new System.Windows.Forms.TextBox();
            this.labelPowerTs3 = new System.Windows.Forms.Label();
            this.txtPowerTs3 = new System.Windows.Forms.TextBox();
            this.labelPowerTs2 = new System.Windows.Forms.Label();
            this.txtPowerTs2 = new System.Windows.Forms.TextBox();
            this.labelPowerTs1 = new System.Windows.Forms.Label();
            this.txtPowerTs1 = new System.Windows.Forms.TextBox();
            this.labelModulationType = new System.Windows.Forms.Label();
            this.txtModulationType = new System.Windows.Forms.TextBox();
            this.labelUplinkSlot = new System.Windows.Forms.Label();
            this.txtUplinkSlot = new System.Windows.Forms.TextBox();
            this.groupBoxConfigureBurstTx.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxConfigureBurstTx
            // 
            this.groupBoxConfigureBurstTx.Controls.Add(this.bnConfigureBurstTx);
            this.groupBoxConfigureBurstTx.Controls.Add(this.labelPowerTs5);
            this.groupBoxConfigureBurstTx.Controls.Add(this.txtPowerTs5);
            this.groupBoxConfigureBurstTx.Controls.Add(this.labelPowerTs4);
            this.groupBoxConfigureBurstTx.Controls.Add(this.txtPowerTs4);
            this.groupBoxConfigureBurstTx.Controls.Add(this.labelPowerTs3);
            this.groupBoxConfigureBurstTx.Controls.Add(this.txtPowerTs3);
            this.groupBoxConfigureBurstTx.Controls.Add(this.labelPowerTs2);
            this.groupBoxConfigureBurstTx.Controls.Add(this.txtPowerTs2);
            this.groupBoxConfigureBurstTx.Controls.Add(this.labelPowerTs1);
            this.groupBoxConfigureBurstTx.Controls.Add(this.txtPowerTs1);
            this.groupBoxConfigureBurstTx.Controls.Add(this.labelModulationType);
            this.groupBoxConfigureBurstTx.Controls.Add(this.txtModulationType);
            this.groupBoxConfigureBurstTx.Controls.Add(this.labelUplinkSlot);
            this.groupBoxConfigureBurstTx.Controls.Add(this.txtUplinkSlot);
            this.groupBoxConfigureBurstTx.Location = new System.Drawing.Point(3, 3);
            this.groupBoxConfigureBurstTx.Name = "groupBoxConfigureBurstTx";
            this.groupBoxConfigureBurstTx.Size = new System.Drawing.Size(150, 224);
            this.groupBoxConfigureBurstTx.TabIndex = 0;
            this.groupBoxConfigureBurstTx.TabStop = false;
            this.groupBoxConfigureBurstTx.Text = "Configure Burst Tx";
            // 
            // bnConfigureBurstTx
            // 
            this.bnConfigureBurstTx.Location = new System.Drawing.Point(30, 201);
            this.bnConfigureBurstTx.Name = "bnConfigureBurstTx";
            this.bnConfigureBurstTx.Size = new System.Drawing.Size(80, 20);
            this.bnConfigureBurstTx.TabIndex = 57;
            this.bnConfigureBurstTx.Text = "Set";
            // 
            // labelPowerTs5
            // 
            this.labelPowerTs5.Location = new System.Drawing.Point(85, 172);
            this.labelPowerTs5.Name = "labelPowerTs5";
            this.labelPowerTs5.Size = new System.Drawing.Size(61, 24);
            this.labelPowerTs5.TabIndex = 56;
            this.labelPowerTs5.Text = "Power TS5";
            this.labelPowerTs5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPowerTs5
            // 
            this.txtPowerTs5.Location = new System.Drawing.Point(6, 175);
            this.txtPowerTs5.Name = "txtPowerTs5";
            this.txtPowerTs5.Size = new System.Drawing.Size(73, 20);
            this.txtPowerTs5.TabIndex = 55;
            // 
            // labelPowerTs4
            // 
            this.labelPowerTs4.Location = new System.Drawing.Point(85, 146);
            this.labelPowerTs4.Name = "labelPowerTs4";
            this.labelPowerTs4.Size = new System.Drawing.Size(61, 24);
            this.labelPowerTs4.TabIndex = 54;
            this.labelPowerTs4.Text = "Power TS4";
            this.labelPowerTs4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPowerTs4
            // 
            this.txtPowerTs4.Location = new System.Drawing.Point(6, 149);
            this.txtPowerTs4.Name = "txtPowerTs4";
            this.txtPowerTs4.Size = new System.Drawing.Size(73, 20);
            this.txtPowerTs4.TabIndex = 53;
            // 
            // labelPowerTs3
            // 
            this.labelPowerTs3.Location = new System.Drawing.Point(85, 120);
            this.labelPowerTs3.Name = "labelPowerTs3";
            this.labelPowerTs3.Size = new System.Drawing.Size(61, 24);
            this.labelPowerTs3.TabIndex = 52;
            this.labelPowerTs3.Text = "Power TS3";
            this.labelPowerTs3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPowerTs3
            // 
            this.txtPowerTs3.Location = new System.Drawing.Point(6, 123);
            this.txtPowerTs3.Name = "txtPowerTs3";
            this.txtPowerTs3.Size = new System.Drawing.Size(73, 20);
            this.txtPowerTs3.TabIndex = 51;
            // 
            // labelPowerTs2
            // 
            this.labelPowerTs2.Location = new System.Drawing.Point(85, 94);
            this.labelPowerTs2.Name = "labelPowerTs2";
            this.labelPowerTs2.Size = new System.Drawing.Size(61, 24);
            this.labelPowerTs2.TabIndex = 50;
            this.labelPowerTs2.Text = "Power TS2";
            this.labelPowerTs2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPowerTs2
            // 
            this.txtPowerTs2.Location = new System.Drawing.Point(6, 97);
            this.txtPowerTs2.Name = "txtPowerTs2";
            this.txtPowerTs2.Size = new System.Drawing.Size(73, 20);
            this.txtPowerTs2.TabIndex = 49;
            // 
            // labelPowerTs1
            // 
            this.labelPowerTs1.Location = new System.Drawing.Point(85, 68);
            this.labelPowerTs1.Name = "labelPowerTs1";
            this.labelPowerTs1.Size = new System.Drawing.Size(61, 24);
            this.labelPowerTs1.TabIndex = 48;
            this.labelPowerTs1.Text = "Power TS1";
            this.labelPowerTs1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPowerTs1
            // 
            this.txtPowerTs1.Location = new System.Drawing.Point(6, 71);
            this.txtPowerTs1.Name = "txtPowerTs1";
            this.txtPowerTs1.Size = new System.Drawing.Size(73, 20);
            this.txtPowerTs1.TabIndex = 47;
            // 
            // labelModulationType
            // 
            this.labelModulationType.Location = new System.Drawing.Point(85, 42);
            this.labelModulationType.Name = "labelModulationType";
            this.labelModulationType.Size = new System.Drawing.Size(61, 24);
            this.labelModulationType.TabIndex = 46;
            this.labelModulationType.Text = "Mod. Type";
            this.labelModulationType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtModulationType
            // 
            this.txtModulationType.Location = new System.Drawing.Point(6, 45);
            this.txtModulationType.Name = "txtModulationType";
            this.txtModulationType.Size = new System.Drawing.Size(73, 20);
            this.txtModulationType.TabIndex = 45;
            // 
            // labelUplinkSlot
            // 
            this.labelUplinkSlot.Location = new System.Drawing.Point(85, 16);
            this.labelUplinkSlot.Name = "labelUplinkSlot";
            this.labelUplinkSlot.Size = new System.Drawing.Size(61, 24);
            this.labelUplinkSlot.TabIndex = 44;
            this.labelUplinkSlot.Text = "Uplink Slot";
            this.labelUplinkSlot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtUplinkSlot
            // 
            this.txtUplinkSlot.Location = new System.Drawing.Point(6, 19);
            this.txtUplinkSlot.Name = "txtUplinkSlot";
            this.txtUplinkSlot.Size = new System.Drawing.Size(73, 20);
            this.txtUplinkSlot.TabIndex = 0;
            // 
            // pageTDSCDMABurstTxParams
            // 
            this.Controls.Add(this.groupBoxConfigureBurstTx);
            this.Name = "pageTDSCDMABurstTxParams";
            this.Size = new System.Drawing.Size(156, 231);
            this.groupBoxConfigureBurstTx.ResumeLayout(false);
            this.groupBoxConfigureBurstTx.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
