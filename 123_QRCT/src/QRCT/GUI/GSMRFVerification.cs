/*
 * Builds the GSM RF verification panel. It has a setup group with RF mode, Tx on/off and frequency
 * adjust controls, a Tx group with a burst command and a frame matrix, and an Rx group with Rx
 * on/off and an Rx dBm reader. Unlike the CDMA panel it takes no arguments: the constructor lays
 * out the controls and then binds all seven pages to the single mode ID GSM_RF through AddActions.
 * Its fixed title becomes the GSM tab caption in the basic view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommandCenter;
using QMSL;
using QMSL.Advanced;

using QRCT.GUICommon.CommonApi;
using QRCT.GUICommon.Controls;
using QRCT.GUICommon.CommonControls;
using QRCT.GUICommon.CommonControls.RF;
using QRCT.GUICommon.CommonControls.RF.commonPage;

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for GSMRFVerification.
    /// </summary>
    public class GSMRFVerification : genericTestApi
    {
        private System.ComponentModel.IContainer components;

        #region Public Methods
        
        /// <summary>
        /// Each AddActions call needs the page that InitializeComponent creates, so the layout call
        /// must stay first.
        /// </summary>
        public GSMRFVerification()
        {
            InitializeComponent();
            // Every page gets the same GSM_RF mode, so there is no second-chain mapping like the
            // one in the CDMA panel.
            pageGSMRFMode1.AddActions(QMSL_FTM_MODE_ID.GSM_RF, "");
            pageGSMTxOnOff1.AddActions(QMSL_FTM_MODE_ID.GSM_RF, "");
            pageGSMSetTx1.AddActions(QMSL_FTM_MODE_ID.GSM_RF, "");
            pageGSMTxFrameMatrix1.AddActions(QMSL_FTM_MODE_ID.GSM_RF, "");
            pageGSMRxOnOff1.AddActions(QMSL_FTM_MODE_ID.GSM_RF, "");
            pageSetFreqAdjust1.AddActions(QMSL_FTM_MODE_ID.GSM_RF, "");
            pageGSMGetRxdBm1.AddActions(QMSL_FTM_MODE_ID.GSM_RF, "");

            // Read by the hosting view as the caption of the GSM tab.
            testApiTitle = "GSM";
        }

        #endregion

        private void cboTechnology_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit dispose, while the base class is
            // called either way.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
            
        #region Private Methods

        #endregion

        #region Initialisation

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxRx = new System.Windows.Forms.GroupBox();
            this.pageGSMGetRxdBm1 = new QRCT.GUI.pageGSMGetRxdBm();
            this.pageGSMRxOnOff1 = new QRCT.GUI.pageGSMRxOnOff();
            this.groupBoxTx = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageGSMTxFrameMatrix1 = new QRCT.GUI.pageGSMTxFrameMatrix();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageGSMSetTx1 = new QRCT.GUI.pageGSMSetTx();
            this.groupBoxCallSetup = new System.Windows.Forms.GroupBox();
            this.pageSetFreqAdjust1 = new QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust();
            this.pageGSMTxOnOff1 = new QRCT.GUI.pageGSMTxOnOff();
            this.pageGSMRFMode1 = new QRCT.GUI.pageGSMRFMode();
            this.groupBoxRx.SuspendLayout();
            this.groupBoxTx.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxCallSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRx
            // 
            this.groupBoxRx.Controls.Add(this.pageGSMGetRxdBm1);
            this.groupBoxRx.Controls.Add(this.pageGSMRxOnOff1);
            this.groupBoxRx.Location = new System.Drawing.Point(271, 330);
            this.groupBoxRx.Name = "groupBoxRx";
            this.groupBoxRx.Size = new System.Drawing.Size(479, 212);
            this.groupBoxRx.TabIndex = 16;
            this.groupBoxRx.TabStop = false;
            this.groupBoxRx.Text = "Rx";
            // 
            // pageGSMGetRxdBm1
            // 
            this.pageGSMGetRxdBm1.AutoScroll = true;
            this.pageGSMGetRxdBm1.Location = new System.Drawing.Point(241, 19);
            this.pageGSMGetRxdBm1.Name = "pageGSMGetRxdBm1";
            this.pageGSMGetRxdBm1.Size = new System.Drawing.Size(235, 189);
            this.pageGSMGetRxdBm1.TabIndex = 15;
            // 
            // pageGSMRxOnOff1
            // 
            this.pageGSMRxOnOff1.AutoScroll = true;
            this.pageGSMRxOnOff1.Location = new System.Drawing.Point(6, 19);
            this.pageGSMRxOnOff1.Name = "pageGSMRxOnOff1";
            this.pageGSMRxOnOff1.Size = new System.Drawing.Size(240, 82);
            this.pageGSMRxOnOff1.TabIndex = 14;
            // 
            // groupBoxTx
            // 
            this.groupBoxTx.Controls.Add(this.groupBox2);
            this.groupBoxTx.Controls.Add(this.groupBox1);
            this.groupBoxTx.Location = new System.Drawing.Point(271, 17);
            this.groupBoxTx.Name = "groupBoxTx";
            this.groupBoxTx.Size = new System.Drawing.Size(649, 311);
            this.groupBoxTx.TabIndex = 15;
            this.groupBoxTx.TabStop = false;
            this.groupBoxTx.Text = "Tx";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageGSMTxFrameMatrix1);
            this.groupBox2.Location = new System.Drawing.Point(237, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(407, 288);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tx Frame Matrix";
            // 
            // pageGSMTxFrameMatrix1
            // 
            this.pageGSMTxFrameMatrix1.AutoScroll = true;
            this.pageGSMTxFrameMatrix1.Location = new System.Drawing.Point(6, 19);
            this.pageGSMTxFrameMatrix1.Name = "pageGSMTxFrameMatrix1";
            this.pageGSMTxFrameMatrix1.Size = new System.Drawing.Size(392, 260);
            this.pageGSMTxFrameMatrix1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageGSMSetTx1);
            this.groupBox1.Location = new System.Drawing.Point(6, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 203);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tx Burst Command";
            // 
            // pageGSMSetTx1
            // 
            this.pageGSMSetTx1.AutoScroll = true;
            this.pageGSMSetTx1.Location = new System.Drawing.Point(6, 19);
            this.pageGSMSetTx1.Name = "pageGSMSetTx1";
            this.pageGSMSetTx1.Size = new System.Drawing.Size(210, 176);
            this.pageGSMSetTx1.TabIndex = 2;
            // 
            // groupBoxCallSetup
            // 
            this.groupBoxCallSetup.Controls.Add(this.pageSetFreqAdjust1);
            this.groupBoxCallSetup.Controls.Add(this.pageGSMTxOnOff1);
            this.groupBoxCallSetup.Controls.Add(this.pageGSMRFMode1);
            this.groupBoxCallSetup.Location = new System.Drawing.Point(17, 17);
            this.groupBoxCallSetup.Name = "groupBoxCallSetup";
            this.groupBoxCallSetup.Size = new System.Drawing.Size(246, 349);
            this.groupBoxCallSetup.TabIndex = 14;
            this.groupBoxCallSetup.TabStop = false;
            this.groupBoxCallSetup.Text = "Setup";
            // 
            // pageSetFreqAdjust1
            // 
            this.pageSetFreqAdjust1.AutoScroll = true;
            this.pageSetFreqAdjust1.Location = new System.Drawing.Point(6, 192);
            this.pageSetFreqAdjust1.Name = "pageSetFreqAdjust1";
            this.pageSetFreqAdjust1.Size = new System.Drawing.Size(197, 150);
            this.pageSetFreqAdjust1.TabIndex = 4;
            // 
            // pageGSMTxOnOff1
            // 
            this.pageGSMTxOnOff1.AutoScroll = true;
            this.pageGSMTxOnOff1.Location = new System.Drawing.Point(5, 131);
            this.pageGSMTxOnOff1.Name = "pageGSMTxOnOff1";
            this.pageGSMTxOnOff1.Size = new System.Drawing.Size(128, 64);
            this.pageGSMTxOnOff1.TabIndex = 3;
            // 
            // pageGSMRFMode1
            // 
            this.pageGSMRFMode1.AutoScroll = true;
            this.pageGSMRFMode1.Location = new System.Drawing.Point(6, 19);
            this.pageGSMRFMode1.Name = "pageGSMRFMode1";
            this.pageGSMRFMode1.Size = new System.Drawing.Size(232, 112);
            this.pageGSMRFMode1.TabIndex = 0;
            // 
            // GSMRFVerification
            // 
            this.Controls.Add(this.groupBoxRx);
            this.Controls.Add(this.groupBoxTx);
            this.Controls.Add(this.groupBoxCallSetup);
            this.Name = "GSMRFVerification";
            this.Size = new System.Drawing.Size(925, 625);
            this.groupBoxRx.ResumeLayout(false);
            this.groupBoxTx.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxCallSetup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxCallSetup;
        private pageGSMTxOnOff pageGSMTxOnOff1;
        private pageGSMRFMode pageGSMRFMode1;
        private QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust pageSetFreqAdjust1;
        private System.Windows.Forms.GroupBox groupBoxTx;
        private System.Windows.Forms.GroupBox groupBox2;
        private pageGSMTxFrameMatrix pageGSMTxFrameMatrix1;
        private System.Windows.Forms.GroupBox groupBox1;
        private pageGSMSetTx pageGSMSetTx1;
        private System.Windows.Forms.GroupBox groupBoxRx;
        private pageGSMGetRxdBm pageGSMGetRxdBm1;
        private pageGSMRxOnOff pageGSMRxOnOff1;



        
    }
}
