namespace QRCT.GUI {
    partial class TDSCDMARFVerification {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBoxRx = new System.Windows.Forms.GroupBox();
            this.groupBoxRxSec = new System.Windows.Forms.GroupBox();
            this.pageGetRxLeveldBmSec = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.pageTDSCDMABurstRxSec = new QRCT.GUI.pageTDSCDMABurstRx();
            this.groupBoxRxPri = new System.Windows.Forms.GroupBox();
            this.pageGetRxLeveldBmPri = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.pageTDSCDMABurstRxPri = new QRCT.GUI.pageTDSCDMABurstRx();
            this.pageSetScndChain1 = new QRCT.GUI.pageWCDMASetScndChain();
            this.groupBoxTx = new System.Windows.Forms.GroupBox();
            this.pageTDSCDMABurstTx1 = new QRCT.GUI.pageTDSCDMABurstTx();
            this.pageTDSCDMABurstTxParams1 = new QRCT.GUI.pageTDSCDMABurstTxParams();
            this.groupBoxCallSetup = new System.Windows.Forms.GroupBox();
            this.pageSetFreqAdjust1 = new QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust();
            this.pageTDSCDMARFMode1 = new QRCT.GUI.pageTDSCDMARFMode();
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
            this.groupBoxRx.Controls.Add(this.pageSetScndChain1);
            this.groupBoxRx.Location = new System.Drawing.Point(271, 268);
            this.groupBoxRx.Name = "groupBoxRx";
            this.groupBoxRx.Size = new System.Drawing.Size(362, 397);
            this.groupBoxRx.TabIndex = 13;
            this.groupBoxRx.TabStop = false;
            this.groupBoxRx.Text = "Rx";
            // 
            // groupBoxRxSec
            // 
            this.groupBoxRxSec.Controls.Add(this.pageGetRxLeveldBmSec);
            this.groupBoxRxSec.Controls.Add(this.pageTDSCDMABurstRxSec);
            this.groupBoxRxSec.Location = new System.Drawing.Point(6, 222);
            this.groupBoxRxSec.Name = "groupBoxRxSec";
            this.groupBoxRxSec.Size = new System.Drawing.Size(350, 164);
            this.groupBoxRxSec.TabIndex = 15;
            this.groupBoxRxSec.TabStop = false;
            this.groupBoxRxSec.Text = "Rx - Secondary";
            // 
            // pageGetRxLeveldBmSec
            // 
            this.pageGetRxLeveldBmSec.AutoScroll = true;
            this.pageGetRxLeveldBmSec.Location = new System.Drawing.Point(8, 101);
            this.pageGetRxLeveldBmSec.Name = "pageGetRxLeveldBmSec";
            this.pageGetRxLeveldBmSec.Size = new System.Drawing.Size(336, 56);
            this.pageGetRxLeveldBmSec.TabIndex = 13;
            // 
            // pageTDSCDMABurstRxSec
            // 
            this.pageTDSCDMABurstRxSec.AutoScroll = true;
            this.pageTDSCDMABurstRxSec.Location = new System.Drawing.Point(6, 19);
            this.pageTDSCDMABurstRxSec.Name = "pageTDSCDMABurstRxSec";
            this.pageTDSCDMABurstRxSec.Size = new System.Drawing.Size(264, 76);
            this.pageTDSCDMABurstRxSec.TabIndex = 11;
            // 
            // groupBoxRxPri
            // 
            this.groupBoxRxPri.Controls.Add(this.pageGetRxLeveldBmPri);
            this.groupBoxRxPri.Controls.Add(this.pageTDSCDMABurstRxPri);
            this.groupBoxRxPri.Location = new System.Drawing.Point(6, 55);
            this.groupBoxRxPri.Name = "groupBoxRxPri";
            this.groupBoxRxPri.Size = new System.Drawing.Size(350, 161);
            this.groupBoxRxPri.TabIndex = 14;
            this.groupBoxRxPri.TabStop = false;
            this.groupBoxRxPri.Text = "Rx - Primary";
            // 
            // pageGetRxLeveldBmPri
            // 
            this.pageGetRxLeveldBmPri.AutoScroll = true;
            this.pageGetRxLeveldBmPri.Location = new System.Drawing.Point(8, 101);
            this.pageGetRxLeveldBmPri.Name = "pageGetRxLeveldBmPri";
            this.pageGetRxLeveldBmPri.Size = new System.Drawing.Size(336, 56);
            this.pageGetRxLeveldBmPri.TabIndex = 13;
            // 
            // pageTDSCDMABurstRxPri
            // 
            this.pageTDSCDMABurstRxPri.AutoScroll = true;
            this.pageTDSCDMABurstRxPri.Location = new System.Drawing.Point(6, 19);
            this.pageTDSCDMABurstRxPri.Name = "pageTDSCDMABurstRxPri";
            this.pageTDSCDMABurstRxPri.Size = new System.Drawing.Size(264, 76);
            this.pageTDSCDMABurstRxPri.TabIndex = 11;
            // 
            // pageSetScndChain1
            // 
            this.pageSetScndChain1.AutoScroll = true;
            this.pageSetScndChain1.Location = new System.Drawing.Point(6, 19);
            this.pageSetScndChain1.Name = "pageSetScndChain1";
            this.pageSetScndChain1.Size = new System.Drawing.Size(184, 40);
            this.pageSetScndChain1.TabIndex = 12;
            // 
            // groupBoxTx
            // 
            this.groupBoxTx.Controls.Add(this.pageTDSCDMABurstTx1);
            this.groupBoxTx.Controls.Add(this.pageTDSCDMABurstTxParams1);
            this.groupBoxTx.Location = new System.Drawing.Point(271, 17);
            this.groupBoxTx.Name = "groupBoxTx";
            this.groupBoxTx.Size = new System.Drawing.Size(287, 252);
            this.groupBoxTx.TabIndex = 12;
            this.groupBoxTx.TabStop = false;
            this.groupBoxTx.Text = "Tx";
            // 
            // pageTDSCDMABurstTx1
            // 
            this.pageTDSCDMABurstTx1.AutoScroll = true;
            this.pageTDSCDMABurstTx1.Location = new System.Drawing.Point(168, 19);
            this.pageTDSCDMABurstTx1.Name = "pageTDSCDMABurstTx1";
            this.pageTDSCDMABurstTx1.Size = new System.Drawing.Size(116, 77);
            this.pageTDSCDMABurstTx1.TabIndex = 10;
            // 
            // pageTDSCDMABurstTxParams1
            // 
            this.pageTDSCDMABurstTxParams1.AutoScroll = true;
            this.pageTDSCDMABurstTxParams1.Location = new System.Drawing.Point(6, 19);
            this.pageTDSCDMABurstTxParams1.Name = "pageTDSCDMABurstTxParams1";
            this.pageTDSCDMABurstTxParams1.Size = new System.Drawing.Size(156, 231);
            this.pageTDSCDMABurstTxParams1.TabIndex = 9;
            // 
            // groupBoxCallSetup
            // 
            this.groupBoxCallSetup.Controls.Add(this.pageSetFreqAdjust1);
            this.groupBoxCallSetup.Controls.Add(this.pageTDSCDMARFMode1);
            this.groupBoxCallSetup.Location = new System.Drawing.Point(17, 17);
            this.groupBoxCallSetup.Name = "groupBoxCallSetup";
            this.groupBoxCallSetup.Size = new System.Drawing.Size(244, 293);
            this.groupBoxCallSetup.TabIndex = 11;
            this.groupBoxCallSetup.TabStop = false;
            this.groupBoxCallSetup.Text = "Setup";
            // 
            // pageSetFreqAdjust1
            // 
            this.pageSetFreqAdjust1.AutoScroll = true;
            this.pageSetFreqAdjust1.Location = new System.Drawing.Point(6, 137);
            this.pageSetFreqAdjust1.Name = "pageSetFreqAdjust1";
            this.pageSetFreqAdjust1.Size = new System.Drawing.Size(197, 150);
            this.pageSetFreqAdjust1.TabIndex = 9;
            // 
            // pageTDSCDMARFMode1
            // 
            this.pageTDSCDMARFMode1.AutoScroll = true;
            this.pageTDSCDMARFMode1.Location = new System.Drawing.Point(6, 19);
            this.pageTDSCDMARFMode1.Name = "pageTDSCDMARFMode1";
            this.pageTDSCDMARFMode1.Size = new System.Drawing.Size(232, 112);
            this.pageTDSCDMARFMode1.TabIndex = 8;
            // 
            // TDSCDMARFVerification
            // 
            this.Controls.Add(this.groupBoxRx);
            this.Controls.Add(this.groupBoxTx);
            this.Controls.Add(this.groupBoxCallSetup);
            this.Name = "TDSCDMARFVerification";
            this.Size = new System.Drawing.Size(891, 625);
            this.groupBoxRx.ResumeLayout(false);
            this.groupBoxRxSec.ResumeLayout(false);
            this.groupBoxRxPri.ResumeLayout(false);
            this.groupBoxTx.ResumeLayout(false);
            this.groupBoxCallSetup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxCallSetup;
        private QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust pageSetFreqAdjust1;
        private pageTDSCDMARFMode pageTDSCDMARFMode1;
        private System.Windows.Forms.GroupBox groupBoxTx;
        private pageTDSCDMABurstTx pageTDSCDMABurstTx1;
        private pageTDSCDMABurstTxParams pageTDSCDMABurstTxParams1;
        private System.Windows.Forms.GroupBox groupBoxRx;
        private pageWCDMASetScndChain pageSetScndChain1;
        private System.Windows.Forms.GroupBox groupBoxRxPri;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmPri;
        private pageTDSCDMABurstRx pageTDSCDMABurstRxPri;
        private System.Windows.Forms.GroupBox groupBoxRxSec;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmSec;
        private pageTDSCDMABurstRx pageTDSCDMABurstRxSec;
    }
}
