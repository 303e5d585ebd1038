/*
 * Builds a CDMA RF verification panel that lays out setup controls (RF mode, Tx on/off, frequency
 * adjust), a Tx power control, and primary and secondary Rx level readers in fixed group boxes.
 * The constructor first creates the controls through InitializeComponent. It then gives each page,
 * through AddActions, the mode ID it should act on. Setup, Tx and primary Rx get the caller's mode
 * ID, while the second-chain page and the secondary Rx reader get a derived second-chain ID. The
 * title passed in is kept in testApiTitle, which the basic view uses as this panel's tab caption.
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
    /// Summary description for CDMARFVerification.
    /// </summary>
    public class CDMARFVerification : genericTestApi
    {
        #region Private Params
        /// <summary>
        /// Mode ID derived from the constructor's mode ID and shared by the second-chain page and
        /// the secondary Rx level reader, so both act on the same chain.
        /// </summary>
        private QMSL_FTM_MODE_ID ScndChainmodeID;
        private System.ComponentModel.IContainer components;
        #endregion  

        #region Public Methods

        /// <summary>
        /// InitializeComponent must run first: the page fields are null until it creates them, and
        /// the AddActions calls below would fail on them.
        /// </summary>
        public CDMARFVerification(QMSL_FTM_MODE_ID modeID, string title)
        {
            InitializeComponent();
            
            //Add set mode action to RF Mode packcket page
            pageCDMARFMode1.AddActions(modeID, "");
            
            //Set Tx on off
            pageSetTxOnOff1.AddActions(modeID, "");
            
            //Set frequency adjust
            pageSetFreqAdjust1.AddActions(modeID, "");

            //Set Tx power
            pageSetTxPower1.AddActions(modeID, "");

            
            // Only CDMA_PRIMARY maps to CDMA_C2, and every other mode ID maps to CDMA_C3. The
            // basic view builds one instance with CDMA_PRIMARY, whose second chain becomes
            // CDMA_C2, and one with CDMA_C2, whose second chain becomes CDMA_C3.
            ScndChainmodeID = modeID == QMSL_FTM_MODE_ID.CDMA_PRIMARY ? QMSL_FTM_MODE_ID.CDMA_C2 : QMSL_FTM_MODE_ID.CDMA_C3;
            pageCDMASetScndChain1.AddActions(ScndChainmodeID, "");

            //Get Rx level
            pageGetRxLeveldBmPri.AddActions(modeID, "");
            // Uses the derived ID rather than modeID, so it reads the chain that the second-chain
            // page sets.
            pageGetRxLeveldBmSec.AddActions(ScndChainmodeID, "");

            // Read by the hosting view as the tab caption.
            testApiTitle = title;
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
            // Owned components are released only on an explicit dispose, while the base class gets
            // the call in both cases.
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
            this.pageCDMASetScndChain1 = new QRCT.GUI.pageCDMASetScndChain();
            this.groupBoxTx = new System.Windows.Forms.GroupBox();
            this.pageSetTxPower1 = new QRCT.GUI.pages.RF.commonPage.pageSetTxPower();
            this.groupBoxCallSetup = new System.Windows.Forms.GroupBox();
            this.pageSetTxOnOff1 = new QRCT.GUI.pageSetTxOnOff();
            this.pageSetFreqAdjust1 = new QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust();
            this.pageCDMARFMode1 = new QRCT.GUI.pageCDMARFMode();
            this.groupBoxRxPri = new System.Windows.Forms.GroupBox();
            this.pageGetRxLeveldBmPri = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageGetRxLeveldBmSec = new QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm();
            this.groupBoxRx.SuspendLayout();
            this.groupBoxTx.SuspendLayout();
            this.groupBoxCallSetup.SuspendLayout();
            this.groupBoxRxPri.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRx
            // 
            this.groupBoxRx.Controls.Add(this.groupBox1);
            this.groupBoxRx.Controls.Add(this.groupBoxRxPri);
            this.groupBoxRx.Controls.Add(this.pageCDMASetScndChain1);
            this.groupBoxRx.Location = new System.Drawing.Point(271, 109);
            this.groupBoxRx.Name = "groupBoxRx";
            this.groupBoxRx.Size = new System.Drawing.Size(359, 230);
            this.groupBoxRx.TabIndex = 14;
            this.groupBoxRx.TabStop = false;
            this.groupBoxRx.Text = "Rx";
            // 
            // pageCDMASetScndChain1
            // 
            this.pageCDMASetScndChain1.AutoScroll = true;
            this.pageCDMASetScndChain1.Location = new System.Drawing.Point(6, 19);
            this.pageCDMASetScndChain1.Name = "pageCDMASetScndChain1";
            this.pageCDMASetScndChain1.Size = new System.Drawing.Size(192, 32);
            this.pageCDMASetScndChain1.TabIndex = 2;
            // 
            // groupBoxTx
            // 
            this.groupBoxTx.Controls.Add(this.pageSetTxPower1);
            this.groupBoxTx.Location = new System.Drawing.Point(271, 17);
            this.groupBoxTx.Name = "groupBoxTx";
            this.groupBoxTx.Size = new System.Drawing.Size(359, 86);
            this.groupBoxTx.TabIndex = 13;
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
            this.groupBoxCallSetup.Controls.Add(this.pageSetTxOnOff1);
            this.groupBoxCallSetup.Controls.Add(this.pageSetFreqAdjust1);
            this.groupBoxCallSetup.Controls.Add(this.pageCDMARFMode1);
            this.groupBoxCallSetup.Location = new System.Drawing.Point(17, 17);
            this.groupBoxCallSetup.Name = "groupBoxCallSetup";
            this.groupBoxCallSetup.Size = new System.Drawing.Size(248, 352);
            this.groupBoxCallSetup.TabIndex = 12;
            this.groupBoxCallSetup.TabStop = false;
            this.groupBoxCallSetup.Text = "Setup";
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
            // pageCDMARFMode1
            // 
            this.pageCDMARFMode1.AutoScroll = true;
            this.pageCDMARFMode1.Location = new System.Drawing.Point(6, 19);
            this.pageCDMARFMode1.Name = "pageCDMARFMode1";
            this.pageCDMARFMode1.Size = new System.Drawing.Size(232, 112);
            this.pageCDMARFMode1.TabIndex = 5;
            // 
            // groupBoxRxPri
            // 
            this.groupBoxRxPri.Controls.Add(this.pageGetRxLeveldBmPri);
            this.groupBoxRxPri.Location = new System.Drawing.Point(6, 57);
            this.groupBoxRxPri.Name = "groupBoxRxPri";
            this.groupBoxRxPri.Size = new System.Drawing.Size(346, 79);
            this.groupBoxRxPri.TabIndex = 15;
            this.groupBoxRxPri.TabStop = false;
            this.groupBoxRxPri.Text = "Rx - Primary";
            // 
            // pageGetRxLeveldBmPri
            // 
            this.pageGetRxLeveldBmPri.AutoScroll = true;
            this.pageGetRxLeveldBmPri.Location = new System.Drawing.Point(6, 19);
            this.pageGetRxLeveldBmPri.Name = "pageGetRxLeveldBmPri";
            this.pageGetRxLeveldBmPri.Size = new System.Drawing.Size(332, 54);
            this.pageGetRxLeveldBmPri.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageGetRxLeveldBmSec);
            this.groupBox1.Location = new System.Drawing.Point(7, 142);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(346, 79);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rx - Secondary";
            // 
            // pageGetRxLeveldBmSec
            // 
            this.pageGetRxLeveldBmSec.AutoScroll = true;
            this.pageGetRxLeveldBmSec.Location = new System.Drawing.Point(6, 19);
            this.pageGetRxLeveldBmSec.Name = "pageGetRxLeveldBmSec";
            this.pageGetRxLeveldBmSec.Size = new System.Drawing.Size(332, 54);
            this.pageGetRxLeveldBmSec.TabIndex = 1;
            // 
            // CDMARFVerification
            // 
            this.Controls.Add(this.groupBoxRx);
            this.Controls.Add(this.groupBoxTx);
            this.Controls.Add(this.groupBoxCallSetup);
            this.Name = "CDMARFVerification";
            this.Size = new System.Drawing.Size(925, 625);
            this.groupBoxRx.ResumeLayout(false);
            this.groupBoxTx.ResumeLayout(false);
            this.groupBoxCallSetup.ResumeLayout(false);
            this.groupBoxRxPri.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion             

       

        private System.Windows.Forms.GroupBox groupBoxCallSetup;
        private pageSetTxOnOff pageSetTxOnOff1;
        private pageCDMARFMode pageCDMARFMode1;
        private QRCT.GUI.pages.RF.commonPage.pageSetFreqAdjust pageSetFreqAdjust1;
        private System.Windows.Forms.GroupBox groupBoxTx;
        private QRCT.GUI.pages.RF.commonPage.pageSetTxPower pageSetTxPower1;
        private System.Windows.Forms.GroupBox groupBoxRx;
        private pageCDMASetScndChain pageCDMASetScndChain1;
        private System.Windows.Forms.GroupBox groupBoxRxPri;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmPri;
        private System.Windows.Forms.GroupBox groupBox1;
        private QRCT.GUI.pages.RF.commonPage.pageGetRxLeveldBm pageGetRxLeveldBmSec;



        
    }
}
