namespace QRCT.GUI {
    partial class LTERFVerification {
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
            this.groupBoxScellRx = new System.Windows.Forms.GroupBox();
            this.groupBoxScellSecondaryRx = new System.Windows.Forms.GroupBox();
            this.pageLTESetLNAStateScellSec = new QRCT.GUI.pageLTESetLNAState();
            this.pageGetRxLeveldBmScellSec = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.groupBoxSCellPrimaryRx = new System.Windows.Forms.GroupBox();
            this.pageLTESetLNAStateScellPrim = new QRCT.GUI.pageLTESetLNAState();
            this.pageGetRxLeveldBmScellPrim = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.pageLTESetScndChainScell = new QRCT.GUI.pageLTESetScndChain();
            this.groupBoxScellCallSetup = new System.Windows.Forms.GroupBox();
            this.pageLTERFModeScell = new QRCT.GUI.pageLTERFMode();
            this.groupBoxPCellRx = new System.Windows.Forms.GroupBox();
            this.groupBoxPCellSecondaryRx = new System.Windows.Forms.GroupBox();
            this.pageLTESetLNAStateSec = new QRCT.GUI.pageLTESetLNAState();
            this.pageGetRxLeveldBmSec = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.groupBoxPCellPrimaryRx = new System.Windows.Forms.GroupBox();
            this.pageLTESetLNAStatePrim = new QRCT.GUI.pageLTESetLNAState();
            this.pageGetRxLeveldBmPrim = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.pageLTESetScndChain1 = new QRCT.GUI.pageLTESetScndChain();
            this.groupBoxCallSetup = new System.Windows.Forms.GroupBox();
            this.pageSetFreqAdjust1 = new QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust();
            this.pageSetTxOnOff1 = new QRCT.GUI.pageSetTxOnOff();
            this.pageLTERFModePcell = new QRCT.GUI.pageLTERFMode();
            this.groupBoxTx = new System.Windows.Forms.GroupBox();
            this.pageSetNS1 = new QRCT.GUI.pages.RF.commonPage.pageSetNS();
            this.pageSetTxPower1 = new QRCT.GUI.pages.RF.commonPage.pageSetTxPower();
            this.pageLTETxConfigure1 = new QRCT.GUI.pageLTETxConfigure();
            this.groupBoxScellRx.SuspendLayout();
            this.groupBoxScellSecondaryRx.SuspendLayout();
            this.groupBoxSCellPrimaryRx.SuspendLayout();
            this.groupBoxScellCallSetup.SuspendLayout();
            this.groupBoxPCellRx.SuspendLayout();
            this.groupBoxPCellSecondaryRx.SuspendLayout();
            this.groupBoxPCellPrimaryRx.SuspendLayout();
            this.groupBoxCallSetup.SuspendLayout();
            this.groupBoxTx.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxScellRx
            // 
            this.groupBoxScellRx.Controls.Add(this.groupBoxScellSecondaryRx);
            this.groupBoxScellRx.Controls.Add(this.groupBoxSCellPrimaryRx);
            this.groupBoxScellRx.Controls.Add(this.pageLTESetScndChainScell);
            this.groupBoxScellRx.Location = new System.Drawing.Point(639, 243);
            this.groupBoxScellRx.Name = "groupBoxScellRx";
            this.groupBoxScellRx.Size = new System.Drawing.Size(349, 337);
            this.groupBoxScellRx.TabIndex = 19;
            this.groupBoxScellRx.TabStop = false;
            this.groupBoxScellRx.Text = "Rx - SCell";
            // 
            // groupBoxScellSecondaryRx
            // 
            this.groupBoxScellSecondaryRx.Controls.Add(this.pageLTESetLNAStateScellSec);
            this.groupBoxScellSecondaryRx.Controls.Add(this.pageGetRxLeveldBmScellSec);
            this.groupBoxScellSecondaryRx.Location = new System.Drawing.Point(6, 195);
            this.groupBoxScellSecondaryRx.Name = "groupBoxScellSecondaryRx";
            this.groupBoxScellSecondaryRx.Size = new System.Drawing.Size(338, 136);
            this.groupBoxScellSecondaryRx.TabIndex = 18;
            this.groupBoxScellSecondaryRx.TabStop = false;
            this.groupBoxScellSecondaryRx.Text = "Rx - SCell Secondary";
            // 
            // pageLTESetLNAStateScellSec
            // 
            this.pageLTESetLNAStateScellSec.AutoScroll = true;
            this.pageLTESetLNAStateScellSec.Location = new System.Drawing.Point(6, 15);
            this.pageLTESetLNAStateScellSec.Name = "pageLTESetLNAStateScellSec";
            this.pageLTESetLNAStateScellSec.Size = new System.Drawing.Size(313, 59);
            this.pageLTESetLNAStateScellSec.TabIndex = 11;
            // 
            // pageGetRxLeveldBmScellSec
            // 
            this.pageGetRxLeveldBmScellSec.AutoScroll = true;
            this.pageGetRxLeveldBmScellSec.Location = new System.Drawing.Point(7, 74);
            this.pageGetRxLeveldBmScellSec.Name = "pageGetRxLeveldBmScellSec";
            this.pageGetRxLeveldBmScellSec.Size = new System.Drawing.Size(336, 56);
            this.pageGetRxLeveldBmScellSec.TabIndex = 13;
            // 
            // groupBoxSCellPrimaryRx
            // 
            this.groupBoxSCellPrimaryRx.Controls.Add(this.pageLTESetLNAStateScellPrim);
            this.groupBoxSCellPrimaryRx.Controls.Add(this.pageGetRxLeveldBmScellPrim);
            this.groupBoxSCellPrimaryRx.Location = new System.Drawing.Point(6, 53);
            this.groupBoxSCellPrimaryRx.Name = "groupBoxSCellPrimaryRx";
            this.groupBoxSCellPrimaryRx.Size = new System.Drawing.Size(338, 136);
            this.groupBoxSCellPrimaryRx.TabIndex = 17;
            this.groupBoxSCellPrimaryRx.TabStop = false;
            this.groupBoxSCellPrimaryRx.Text = "Rx - Scell Primary";
            // 
            // pageLTESetLNAStateScellPrim
            // 
            this.pageLTESetLNAStateScellPrim.AutoScroll = true;
            this.pageLTESetLNAStateScellPrim.Location = new System.Drawing.Point(6, 15);
            this.pageLTESetLNAStateScellPrim.Name = "pageLTESetLNAStateScellPrim";
            this.pageLTESetLNAStateScellPrim.Size = new System.Drawing.Size(313, 59);
            this.pageLTESetLNAStateScellPrim.TabIndex = 11;
            // 
            // pageGetRxLeveldBmScellPrim
            // 
            this.pageGetRxLeveldBmScellPrim.AutoScroll = true;
            this.pageGetRxLeveldBmScellPrim.Location = new System.Drawing.Point(7, 74);
            this.pageGetRxLeveldBmScellPrim.Name = "pageGetRxLeveldBmScellPrim";
            this.pageGetRxLeveldBmScellPrim.Size = new System.Drawing.Size(336, 56);
            this.pageGetRxLeveldBmScellPrim.TabIndex = 13;
            // 
            // pageLTESetScndChainScell
            // 
            this.pageLTESetScndChainScell.AutoScroll = true;
            this.pageLTESetScndChainScell.Location = new System.Drawing.Point(6, 19);
            this.pageLTESetScndChainScell.Name = "pageLTESetScndChainScell";
            this.pageLTESetScndChainScell.Size = new System.Drawing.Size(184, 40);
            this.pageLTESetScndChainScell.TabIndex = 14;
            // 
            // groupBoxScellCallSetup
            // 
            this.groupBoxScellCallSetup.Controls.Add(this.pageLTERFModeScell);
            this.groupBoxScellCallSetup.Location = new System.Drawing.Point(639, 17);
            this.groupBoxScellCallSetup.Name = "groupBoxScellCallSetup";
            this.groupBoxScellCallSetup.Size = new System.Drawing.Size(261, 220);
            this.groupBoxScellCallSetup.TabIndex = 16;
            this.groupBoxScellCallSetup.TabStop = false;
            this.groupBoxScellCallSetup.Text = "Setup - SCell";
            // 
            // pageLTERFModeScell
            // 
            this.pageLTERFModeScell.AutoScroll = true;
            this.pageLTERFModeScell.Location = new System.Drawing.Point(6, 19);
            this.pageLTERFModeScell.Name = "pageLTERFModeScell";
            this.pageLTERFModeScell.Size = new System.Drawing.Size(235, 186);
            this.pageLTERFModeScell.TabIndex = 0;
            this.pageLTERFModeScell.Tag = "";
            // 
            // groupBoxPCellRx
            // 
            this.groupBoxPCellRx.Controls.Add(this.groupBoxPCellSecondaryRx);
            this.groupBoxPCellRx.Controls.Add(this.groupBoxPCellPrimaryRx);
            this.groupBoxPCellRx.Controls.Add(this.pageLTESetScndChain1);
            this.groupBoxPCellRx.Location = new System.Drawing.Point(284, 367);
            this.groupBoxPCellRx.Name = "groupBoxPCellRx";
            this.groupBoxPCellRx.Size = new System.Drawing.Size(349, 337);
            this.groupBoxPCellRx.TabIndex = 16;
            this.groupBoxPCellRx.TabStop = false;
            this.groupBoxPCellRx.Text = "Rx";
            // 
            // groupBoxPCellSecondaryRx
            // 
            this.groupBoxPCellSecondaryRx.Controls.Add(this.pageLTESetLNAStateSec);
            this.groupBoxPCellSecondaryRx.Controls.Add(this.pageGetRxLeveldBmSec);
            this.groupBoxPCellSecondaryRx.Location = new System.Drawing.Point(6, 195);
            this.groupBoxPCellSecondaryRx.Name = "groupBoxPCellSecondaryRx";
            this.groupBoxPCellSecondaryRx.Size = new System.Drawing.Size(338, 136);
            this.groupBoxPCellSecondaryRx.TabIndex = 18;
            this.groupBoxPCellSecondaryRx.TabStop = false;
            this.groupBoxPCellSecondaryRx.Text = "Rx - Secondary";
            // 
            // pageLTESetLNAStateSec
            // 
            this.pageLTESetLNAStateSec.AutoScroll = true;
            this.pageLTESetLNAStateSec.Location = new System.Drawing.Point(6, 15);
            this.pageLTESetLNAStateSec.Name = "pageLTESetLNAStateSec";
            this.pageLTESetLNAStateSec.Size = new System.Drawing.Size(313, 59);
            this.pageLTESetLNAStateSec.TabIndex = 11;
            // 
            // pageGetRxLeveldBmSec
            // 
            this.pageGetRxLeveldBmSec.AutoScroll = true;
            this.pageGetRxLeveldBmSec.Location = new System.Drawing.Point(7, 74);
            this.pageGetRxLeveldBmSec.Name = "pageGetRxLeveldBmSec";
            this.pageGetRxLeveldBmSec.Size = new System.Drawing.Size(336, 56);
            this.pageGetRxLeveldBmSec.TabIndex = 13;
            // 
            // groupBoxPCellPrimaryRx
            // 
            this.groupBoxPCellPrimaryRx.Controls.Add(this.pageLTESetLNAStatePrim);
            this.groupBoxPCellPrimaryRx.Controls.Add(this.pageGetRxLeveldBmPrim);
            this.groupBoxPCellPrimaryRx.Location = new System.Drawing.Point(6, 53);
            this.groupBoxPCellPrimaryRx.Name = "groupBoxPCellPrimaryRx";
            this.groupBoxPCellPrimaryRx.Size = new System.Drawing.Size(338, 136);
            this.groupBoxPCellPrimaryRx.TabIndex = 17;
            this.groupBoxPCellPrimaryRx.TabStop = false;
            this.groupBoxPCellPrimaryRx.Text = "Rx - Primary";
            // 
            // pageLTESetLNAStatePrim
            // 
            this.pageLTESetLNAStatePrim.AutoScroll = true;
            this.pageLTESetLNAStatePrim.Location = new System.Drawing.Point(6, 15);
            this.pageLTESetLNAStatePrim.Name = "pageLTESetLNAStatePrim";
            this.pageLTESetLNAStatePrim.Size = new System.Drawing.Size(313, 59);
            this.pageLTESetLNAStatePrim.TabIndex = 11;
            // 
            // pageGetRxLeveldBmPrim
            // 
            this.pageGetRxLeveldBmPrim.AutoScroll = true;
            this.pageGetRxLeveldBmPrim.Location = new System.Drawing.Point(7, 74);
            this.pageGetRxLeveldBmPrim.Name = "pageGetRxLeveldBmPrim";
            this.pageGetRxLeveldBmPrim.Size = new System.Drawing.Size(336, 56);
            this.pageGetRxLeveldBmPrim.TabIndex = 13;
            // 
            // pageLTESetScndChain1
            // 
            this.pageLTESetScndChain1.AutoScroll = true;
            this.pageLTESetScndChain1.Location = new System.Drawing.Point(6, 19);
            this.pageLTESetScndChain1.Name = "pageLTESetScndChain1";
            this.pageLTESetScndChain1.Size = new System.Drawing.Size(184, 40);
            this.pageLTESetScndChain1.TabIndex = 14;
            // 
            // groupBoxCallSetup
            // 
            this.groupBoxCallSetup.Controls.Add(this.pageSetFreqAdjust1);
            this.groupBoxCallSetup.Controls.Add(this.pageSetTxOnOff1);
            this.groupBoxCallSetup.Controls.Add(this.pageLTERFModePcell);
            this.groupBoxCallSetup.Location = new System.Drawing.Point(17, 17);
            this.groupBoxCallSetup.Name = "groupBoxCallSetup";
            this.groupBoxCallSetup.Size = new System.Drawing.Size(261, 563);
            this.groupBoxCallSetup.TabIndex = 15;
            this.groupBoxCallSetup.TabStop = false;
            this.groupBoxCallSetup.Text = "Setup";
            // 
            // pageSetFreqAdjust1
            // 
            this.pageSetFreqAdjust1.AutoScroll = true;
            this.pageSetFreqAdjust1.Location = new System.Drawing.Point(6, 281);
            this.pageSetFreqAdjust1.Name = "pageSetFreqAdjust1";
            this.pageSetFreqAdjust1.Size = new System.Drawing.Size(197, 150);
            this.pageSetFreqAdjust1.TabIndex = 10;
            // 
            // pageSetTxOnOff1
            // 
            this.pageSetTxOnOff1.AutoScroll = true;
            this.pageSetTxOnOff1.Location = new System.Drawing.Point(6, 211);
            this.pageSetTxOnOff1.Name = "pageSetTxOnOff1";
            this.pageSetTxOnOff1.Size = new System.Drawing.Size(128, 64);
            this.pageSetTxOnOff1.TabIndex = 1;
            // 
            // pageLTERFModePcell
            // 
            this.pageLTERFModePcell.AutoScroll = true;
            this.pageLTERFModePcell.Location = new System.Drawing.Point(6, 19);
            this.pageLTERFModePcell.Name = "pageLTERFModePcell";
            this.pageLTERFModePcell.Size = new System.Drawing.Size(235, 186);
            this.pageLTERFModePcell.TabIndex = 0;
            this.pageLTERFModePcell.Tag = "";
            // 
            // groupBoxTx
            // 
            this.groupBoxTx.Controls.Add(this.pageSetNS1);
            this.groupBoxTx.Controls.Add(this.pageSetTxPower1);
            this.groupBoxTx.Controls.Add(this.pageLTETxConfigure1);
            this.groupBoxTx.Location = new System.Drawing.Point(284, 17);
            this.groupBoxTx.Name = "groupBoxTx";
            this.groupBoxTx.Size = new System.Drawing.Size(349, 346);
            this.groupBoxTx.TabIndex = 14;
            this.groupBoxTx.TabStop = false;
            this.groupBoxTx.Text = "Tx";
            // 
            // pageSetNS1
            // 
            this.pageSetNS1.AutoScroll = true;
            this.pageSetNS1.Location = new System.Drawing.Point(6, 226);
            this.pageSetNS1.Name = "pageSetNS1";
            this.pageSetNS1.Size = new System.Drawing.Size(184, 56);
            this.pageSetNS1.TabIndex = 16;
            // 
            // pageSetTxPower1
            // 
            this.pageSetTxPower1.AutoScroll = true;
            this.pageSetTxPower1.Location = new System.Drawing.Point(6, 288);
            this.pageSetTxPower1.Name = "pageSetTxPower1";
            this.pageSetTxPower1.Size = new System.Drawing.Size(338, 56);
            this.pageSetTxPower1.TabIndex = 0;
            // 
            // pageLTETxConfigure1
            // 
            this.pageLTETxConfigure1.AutoScroll = true;
            this.pageLTETxConfigure1.Location = new System.Drawing.Point(6, 19);
            this.pageLTETxConfigure1.Name = "pageLTETxConfigure1";
            this.pageLTETxConfigure1.Size = new System.Drawing.Size(245, 201);
            this.pageLTETxConfigure1.TabIndex = 2;
            this.pageLTETxConfigure1.Tag = "";
            // 
            // LTERFVerification
            // 
            this.Controls.Add(this.groupBoxScellRx);
            this.Controls.Add(this.groupBoxScellCallSetup);
            this.Controls.Add(this.groupBoxPCellRx);
            this.Controls.Add(this.groupBoxCallSetup);
            this.Controls.Add(this.groupBoxTx);
            this.Name = "LTERFVerification";
            this.Size = new System.Drawing.Size(995, 710);
            this.groupBoxScellRx.ResumeLayout(false);
            this.groupBoxScellSecondaryRx.ResumeLayout(false);
            this.groupBoxSCellPrimaryRx.ResumeLayout(false);
            this.groupBoxScellCallSetup.ResumeLayout(false);
            this.groupBoxPCellRx.ResumeLayout(false);
            this.groupBoxPCellSecondaryRx.ResumeLayout(false);
            this.groupBoxPCellPrimaryRx.ResumeLayout(false);
            this.groupBoxCallSetup.ResumeLayout(false);
            this.groupBoxTx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxTx;
        private QRCT.GUI.pages.RF.commonPage.pageSetTxPower pageSetTxPower1;
        private System.Windows.Forms.GroupBox groupBoxCallSetup;
        private QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust pageSetFreqAdjust1;
        private pageLTERFMode pageLTERFModePcell;
        private pageSetTxOnOff pageSetTxOnOff1;
        private pageLTETxConfigure pageLTETxConfigure1;
        private QRCT.GUI.pages.RF.commonPage.pageSetNS pageSetNS1;
        private System.Windows.Forms.GroupBox groupBoxPCellRx;
        private pageLTESetScndChain pageLTESetScndChain1;
        private System.Windows.Forms.GroupBox groupBoxPCellPrimaryRx;
        private pageLTESetLNAState pageLTESetLNAStatePrim;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmPrim;
        private System.Windows.Forms.GroupBox groupBoxPCellSecondaryRx;
        private pageLTESetLNAState pageLTESetLNAStateSec;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmSec;
        private System.Windows.Forms.GroupBox groupBoxScellCallSetup;
        private pageLTERFMode pageLTERFModeScell;
        private System.Windows.Forms.GroupBox groupBoxScellRx;
        private System.Windows.Forms.GroupBox groupBoxScellSecondaryRx;
        private pageLTESetLNAState pageLTESetLNAStateScellSec;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmScellSec;
        private System.Windows.Forms.GroupBox groupBoxSCellPrimaryRx;
        private pageLTESetLNAState pageLTESetLNAStateScellPrim;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmScellPrim;
        private pageLTESetScndChain pageLTESetScndChainScell;
    }
}
