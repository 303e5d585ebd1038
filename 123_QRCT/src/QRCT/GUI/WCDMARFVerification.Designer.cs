namespace QRCT.GUI
{
    partial class WCDMARFVerification 
    {
        private System.Windows.Forms.GroupBox groupBoxRx;
        private QRCT.GUI.pageWCDMASetScndChain pageWCDMASetScndChain1;
        private System.Windows.Forms.GroupBox groupBoxTx;
        private QRCT.GUI.pages.RF.commonPage.pageSetTxPower pageSetTxPower1;
        private System.Windows.Forms.GroupBox groupBoxCallSetup;
        private QRCT.GUI.pageSetTxOnOff pageSetTxOnOff1;
        private QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust pageSetFreqAdjust1;
        private QRCT.GUI.pageWCDMARFMode pageWCDMARFMode1;
        private System.Windows.Forms.GroupBox groupBoxRxSec;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmSec;
        private System.Windows.Forms.GroupBox groupBoxRxPri;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmPri;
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
            this.groupBoxRx = new System.Windows.Forms.GroupBox();
            this.groupBoxRxSec = new System.Windows.Forms.GroupBox();
            this.pageGetRxLeveldBmSec = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.groupBoxRxPri = new System.Windows.Forms.GroupBox();
            this.pageGetRxLeveldBmPri = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.pageWCDMASetScndChain1 = new QRCT.GUI.pageWCDMASetScndChain();
            this.groupBoxTx = new System.Windows.Forms.GroupBox();
            this.pageSetTxPower1 = new QRCT.GUI.pages.RF.commonPage.pageSetTxPower();
            this.groupBoxCallSetup = new System.Windows.Forms.GroupBox();
            this.pageWCDMARFMode1 = new QRCT.GUI.pageWCDMARFMode();
            this.pageSetTxOnOff1 = new QRCT.GUI.pageSetTxOnOff();
            this.pageSetFreqAdjust1 = new QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust();
            this.groupBoxRx.SuspendLayout();
            this.groupBoxRxSec.SuspendLayout();
            this.groupBoxRxPri.SuspendLayout();
            this.groupBoxTx.SuspendLayout();
            this.groupBoxCallSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRx
            // 
            this.groupBoxRx.Controls.Add(this.groupBoxRxSec);
            this.groupBoxRx.Controls.Add(this.groupBoxRxPri);
            this.groupBoxRx.Controls.Add(this.pageWCDMASetScndChain1);
            this.groupBoxRx.Location = new System.Drawing.Point(271, 109);
            this.groupBoxRx.Name = "groupBoxRx";
            this.groupBoxRx.Size = new System.Drawing.Size(360, 227);
            this.groupBoxRx.TabIndex = 17;
            this.groupBoxRx.TabStop = false;
            this.groupBoxRx.Text = "Rx";
            // 
            // groupBoxRxSec
            // 
            this.groupBoxRxSec.Controls.Add(this.pageGetRxLeveldBmSec);
            this.groupBoxRxSec.Location = new System.Drawing.Point(9, 138);
            this.groupBoxRxSec.Name = "groupBoxRxSec";
            this.groupBoxRxSec.Size = new System.Drawing.Size(343, 82);
            this.groupBoxRxSec.TabIndex = 19;
            this.groupBoxRxSec.TabStop = false;
            this.groupBoxRxSec.Text = "Rx - Secondary";
            // 
            // pageGetRxLeveldBmSec
            // 
            this.pageGetRxLeveldBmSec.AutoScroll = true;
            this.pageGetRxLeveldBmSec.Location = new System.Drawing.Point(6, 19);
            this.pageGetRxLeveldBmSec.Name = "pageGetRxLeveldBmSec";
            this.pageGetRxLeveldBmSec.Size = new System.Drawing.Size(336, 57);
            this.pageGetRxLeveldBmSec.TabIndex = 1;
            // 
            // groupBoxRxPri
            // 
            this.groupBoxRxPri.Controls.Add(this.pageGetRxLeveldBmPri);
            this.groupBoxRxPri.Location = new System.Drawing.Point(9, 54);
            this.groupBoxRxPri.Name = "groupBoxRxPri";
            this.groupBoxRxPri.Size = new System.Drawing.Size(343, 78);
            this.groupBoxRxPri.TabIndex = 18;
            this.groupBoxRxPri.TabStop = false;
            this.groupBoxRxPri.Text = "Rx - Primary";
            // 
            // pageGetRxLeveldBmPri
            // 
            this.pageGetRxLeveldBmPri.AutoScroll = true;
            this.pageGetRxLeveldBmPri.Location = new System.Drawing.Point(6, 19);
            this.pageGetRxLeveldBmPri.Name = "pageGetRxLeveldBmPri";
            this.pageGetRxLeveldBmPri.Size = new System.Drawing.Size(336, 56);
            this.pageGetRxLeveldBmPri.TabIndex = 1;
            // 
            // pageWCDMASetScndChain1
            // 
            this.pageWCDMASetScndChain1.AutoScroll = true;
            this.pageWCDMASetScndChain1.Location = new System.Drawing.Point(8, 19);
            this.pageWCDMASetScndChain1.Name = "pageWCDMASetScndChain1";
            this.pageWCDMASetScndChain1.Size = new System.Drawing.Size(184, 40);
            this.pageWCDMASetScndChain1.TabIndex = 2;
            // 
            // groupBoxTx
            // 
            this.groupBoxTx.Controls.Add(this.pageSetTxPower1);
            this.groupBoxTx.Location = new System.Drawing.Point(271, 17);
            this.groupBoxTx.Name = "groupBoxTx";
            this.groupBoxTx.Size = new System.Drawing.Size(360, 86);
            this.groupBoxTx.TabIndex = 16;
            this.groupBoxTx.TabStop = false;
            this.groupBoxTx.Text = "Tx";
            // 
            // pageSetTxPower1
            // 
            this.pageSetTxPower1.AutoScroll = true;
            this.pageSetTxPower1.Location = new System.Drawing.Point(6, 19);
            this.pageSetTxPower1.Name = "pageSetTxPower1";
            this.pageSetTxPower1.Size = new System.Drawing.Size(338, 56);
            this.pageSetTxPower1.TabIndex = 0;
            // 
            // groupBoxCallSetup
            // 
            this.groupBoxCallSetup.Controls.Add(this.pageWCDMARFMode1);
            this.groupBoxCallSetup.Controls.Add(this.pageSetTxOnOff1);
            this.groupBoxCallSetup.Controls.Add(this.pageSetFreqAdjust1);
            this.groupBoxCallSetup.Location = new System.Drawing.Point(17, 17);
            this.groupBoxCallSetup.Name = "groupBoxCallSetup";
            this.groupBoxCallSetup.Size = new System.Drawing.Size(248, 351);
            this.groupBoxCallSetup.TabIndex = 15;
            this.groupBoxCallSetup.TabStop = false;
            this.groupBoxCallSetup.Text = "Setup";
            // 
            // pageWCDMARFMode1
            // 
            this.pageWCDMARFMode1.AutoScroll = true;
            this.pageWCDMARFMode1.Location = new System.Drawing.Point(6, 19);
            this.pageWCDMARFMode1.Name = "pageWCDMARFMode1";
            this.pageWCDMARFMode1.Size = new System.Drawing.Size(232, 112);
            this.pageWCDMARFMode1.TabIndex = 11;
            // 
            // pageSetTxOnOff1
            // 
            this.pageSetTxOnOff1.AutoScroll = true;
            this.pageSetTxOnOff1.Location = new System.Drawing.Point(6, 127);
            this.pageSetTxOnOff1.Name = "pageSetTxOnOff1";
            this.pageSetTxOnOff1.Size = new System.Drawing.Size(128, 58);
            this.pageSetTxOnOff1.TabIndex = 6;
            // 
            // pageSetFreqAdjust1
            // 
            this.pageSetFreqAdjust1.AutoScroll = true;
            this.pageSetFreqAdjust1.Location = new System.Drawing.Point(6, 192);
            this.pageSetFreqAdjust1.Name = "pageSetFreqAdjust1";
            this.pageSetFreqAdjust1.Size = new System.Drawing.Size(197, 150);
            this.pageSetFreqAdjust1.TabIndex = 10;
            // 
            // WCDMARFVerification
            // 
            this.Controls.Add(this.groupBoxRx);
            this.Controls.Add(this.groupBoxTx);
            this.Controls.Add(this.groupBoxCallSetup);
            this.Name = "WCDMARFVerification";
            this.Size = new System.Drawing.Size(925, 625);
            this.groupBoxRx.ResumeLayout(false);
            this.groupBoxRxSec.ResumeLayout(false);
            this.groupBoxRxPri.ResumeLayout(false);
            this.groupBoxTx.ResumeLayout(false);
            this.groupBoxCallSetup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
