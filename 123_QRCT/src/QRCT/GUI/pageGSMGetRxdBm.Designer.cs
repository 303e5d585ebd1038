namespace QRCT.GUI
{
    partial class pageGSMGetRxdBm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.groupBoxGSMrxdBm = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMeasRSSI = new System.Windows.Forms.TextBox();
            this.bnGetRSSI = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxDLPwrdB16 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumRxBurst = new System.Windows.Forms.TextBox();
            this.bnConfigureLNAState = new System.Windows.Forms.Button();
            this.labelExpDLdB16 = new System.Windows.Forms.Label();
            this.txtExpDLdBm16 = new System.Windows.Forms.TextBox();
            this.groupBoxGSMrxdBm.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGSMrxdBm
            // 
            this.groupBoxGSMrxdBm.Controls.Add(this.label2);
            this.groupBoxGSMrxdBm.Controls.Add(this.textBoxMeasRSSI);
            this.groupBoxGSMrxdBm.Controls.Add(this.bnGetRSSI);
            this.groupBoxGSMrxdBm.Controls.Add(this.label3);
            this.groupBoxGSMrxdBm.Controls.Add(this.textBoxDLPwrdB16);
            this.groupBoxGSMrxdBm.Controls.Add(this.label1);
            this.groupBoxGSMrxdBm.Controls.Add(this.txtNumRxBurst);
            this.groupBoxGSMrxdBm.Controls.Add(this.bnConfigureLNAState);
            this.groupBoxGSMrxdBm.Controls.Add(this.labelExpDLdB16);
            this.groupBoxGSMrxdBm.Controls.Add(this.txtExpDLdBm16);
            this.groupBoxGSMrxdBm.Location = new System.Drawing.Point(3, 3);
            this.groupBoxGSMrxdBm.Name = "groupBoxGSMrxdBm";
            this.groupBoxGSMrxdBm.Size = new System.Drawing.Size(231, 186);
            this.groupBoxGSMrxdBm.TabIndex = 42;
            this.groupBoxGSMrxdBm.TabStop = false;
            this.groupBoxGSMrxdBm.Text = "Rx Burst";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(109, 131);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 23);
            this.label2.TabIndex = 48;
            this.label2.Text = "RSSI";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMeasRSSI
            // 
            this.textBoxMeasRSSI.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxMeasRSSI.Location = new System.Drawing.Point(6, 134);
            this.textBoxMeasRSSI.Name = "textBoxMeasRSSI";
            this.textBoxMeasRSSI.ReadOnly = true;
            this.textBoxMeasRSSI.Size = new System.Drawing.Size(100, 20);
            this.textBoxMeasRSSI.TabIndex = 47;
            this.textBoxMeasRSSI.TabStop = false;
            // 
            // bnGetRSSI
            // 
            this.bnGetRSSI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetRSSI.Location = new System.Drawing.Point(51, 163);
            this.bnGetRSSI.Name = "bnGetRSSI";
            this.bnGetRSSI.Size = new System.Drawing.Size(110, 20);
            this.bnGetRSSI.TabIndex = 45;
            this.bnGetRSSI.Text = "Get RSSI";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(109, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 23);
            this.label3.TabIndex = 46;
            this.label3.Text = "DL Power (dB16)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDLPwrdB16
            // 
            this.textBoxDLPwrdB16.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxDLPwrdB16.Location = new System.Drawing.Point(6, 108);
            this.textBoxDLPwrdB16.Name = "textBoxDLPwrdB16";
            this.textBoxDLPwrdB16.ReadOnly = true;
            this.textBoxDLPwrdB16.Size = new System.Drawing.Size(100, 20);
            this.textBoxDLPwrdB16.TabIndex = 44;
            this.textBoxDLPwrdB16.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(109, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 23);
            this.label1.TabIndex = 43;
            this.label1.Text = "No. of Rx Bursts";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNumRxBurst
            // 
            this.txtNumRxBurst.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumRxBurst.Location = new System.Drawing.Point(6, 45);
            this.txtNumRxBurst.Name = "txtNumRxBurst";
            this.txtNumRxBurst.Size = new System.Drawing.Size(100, 20);
            this.txtNumRxBurst.TabIndex = 42;
            this.txtNumRxBurst.TabStop = false;
            // 
            // bnConfigureLNAState
            // 
            this.bnConfigureLNAState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnConfigureLNAState.Location = new System.Drawing.Point(51, 74);
            this.bnConfigureLNAState.Name = "bnConfigureLNAState";
            this.bnConfigureLNAState.Size = new System.Drawing.Size(110, 20);
            this.bnConfigureLNAState.TabIndex = 1;
            this.bnConfigureLNAState.Text = "Configure LNA State";
            // 
            // labelExpDLdB16
            // 
            this.labelExpDLdB16.Location = new System.Drawing.Point(109, 16);
            this.labelExpDLdB16.Name = "labelExpDLdB16";
            this.labelExpDLdB16.Size = new System.Drawing.Size(119, 23);
            this.labelExpDLdB16.TabIndex = 41;
            this.labelExpDLdB16.Text = "Exp. DL Power (dB16)";
            this.labelExpDLdB16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtExpDLdBm16
            // 
            this.txtExpDLdBm16.BackColor = System.Drawing.SystemColors.Window;
            this.txtExpDLdBm16.Location = new System.Drawing.Point(6, 19);
            this.txtExpDLdBm16.Name = "txtExpDLdBm16";
            this.txtExpDLdBm16.Size = new System.Drawing.Size(100, 20);
            this.txtExpDLdBm16.TabIndex = 0;
            this.txtExpDLdBm16.TabStop = false;
            // 
            // pageGSMGetRxdBm
            // 
            this.Controls.Add(this.groupBoxGSMrxdBm);
            this.Name = "pageGSMGetRxdBm";
            this.Size = new System.Drawing.Size(235, 189);
            this.groupBoxGSMrxdBm.ResumeLayout(false);
            this.groupBoxGSMrxdBm.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
