/*
 * Hosts the per-technology RF verification panels in one tabbed view above a row of common
 * commands (load RF NV, set calibration state, RF mode exit). The constructor lays out the
 * controls and creates two CDMA panels, primary and SV, with different mode IDs. It also creates a
 * GSM, an LTE, a TD-SCDMA and a WCDMA panel. Each panel is parented to the tab control and then
 * inserted as a tab, with its testApiTitle as caption and its window handle as content. The
 * primary CDMA tab is selected at the end, so it is shown first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommandCenter;
using QMSL;
using QMSL.Advanced;

using QRCT.GUICommon.CommonApi;
using QRCT.GUICommon.CommonControls;
using QRCT.GUI.pages.RF.commonPage;

namespace QRCT.GUI
{
    public class basicViewRFVerification : genericTestApi
    {
        #region Private Params
            private pageCDMARFMode pageCDMARFmode;
            private System.ComponentModel.IContainer components;
            /// <summary>
            /// Positions passed to InsertItem for each technology's tab.
            /// </summary>
            private int CDMASVTRXPageNum = 1;
            private int GSMPageNum = 2;
            private int LTEPageNum = 3;
            private int TDSCDMAPageNum = 4;
            private int WCDMAPageNum = 4;
            /// <summary>
            /// Never assigned, so it holds the int default of 0 and the primary CDMA tab is
            /// inserted at position 0.
            /// </summary>
            private int CDMAPageNum;
        #endregion  

        #region Public Methods

        /// <summary>
        /// InitializeComponent must run before the panels are parented, because it creates
        /// RFVerificationTabControl.
        /// </summary>
        public basicViewRFVerification()
        {
            InitializeComponent();
            testApiTitle = "FTM RF Verification -- Basic View";

            //Instantiate the control RF mode verification components
            CDMARFVerification pageCDMARFVerificationPrimary = new CDMARFVerification(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "CDMA Primary TRX");
            // Passing CDMA_C2 gives this panel a second chain of CDMA_C3, since only CDMA_PRIMARY
            // maps to CDMA_C2 in CDMARFVerification.
            CDMARFVerification pageCDMARFVerificationSV = new CDMARFVerification(QMSL_FTM_MODE_ID.CDMA_C2, "CDMA SV TRX");
            GSMRFVerification pageGSMRFVerification = new GSMRFVerification();
            LTERFVerification pageLTERFVerification = new LTERFVerification();
            TDSCDMARFVerification pageTDSCDMARFVerification = new TDSCDMARFVerification();
            WCDMARFVerification pageWCDMARFVerification = new WCDMARFVerification();

            //Parent the tab pages to thier tabs
            pageCDMARFVerificationPrimary.Parent = RFVerificationTabControl;
            // Each panel is parented before its Handle is read below. Reading Handle creates the
            // window if it does not exist yet, so the window is created as a child of the tab
            // control.
            pageCDMARFVerificationSV.Parent = RFVerificationTabControl;
            pageGSMRFVerification.Parent = RFVerificationTabControl;
            pageLTERFVerification.Parent = RFVerificationTabControl;
            pageTDSCDMARFVerification.Parent = RFVerificationTabControl;
            pageWCDMARFVerification.Parent = RFVerificationTabControl;
            
            // The returned item is kept only so it can be selected once all tabs are in.
            // Handle.ToInt32() hands the panel's window handle to the ActiveX tab control as a
            // 32-bit value.
            XtremeSuiteControls.TabControlItem firstPage = RFVerificationTabControl.InsertItem(
                CDMAPageNum, pageCDMARFVerificationPrimary.testApiTitle, pageCDMARFVerificationPrimary.Handle.ToInt32(), 0);
            RFVerificationTabControl.InsertItem(
                CDMASVTRXPageNum, pageCDMARFVerificationSV.testApiTitle, pageCDMARFVerificationSV.Handle.ToInt32(), 0);
            RFVerificationTabControl.InsertItem(
                GSMPageNum, pageGSMRFVerification.testApiTitle, pageGSMRFVerification.Handle.ToInt32(), 0);
            RFVerificationTabControl.InsertItem(
                LTEPageNum, pageLTERFVerification.testApiTitle, pageLTERFVerification.Handle.ToInt32(), 0);
            RFVerificationTabControl.InsertItem(
                TDSCDMAPageNum, pageTDSCDMARFVerification.testApiTitle, pageTDSCDMARFVerification.Handle.ToInt32(), 0);
            RFVerificationTabControl.InsertItem(
                WCDMAPageNum, pageWCDMARFVerification.testApiTitle, pageWCDMARFVerification.Handle.ToInt32(), 0);
            
            //Select first tab page
            firstPage.Selected = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(basicViewRFVerification));
            this.groupBoxCommonCommands = new System.Windows.Forms.GroupBox();
            this.pageRFModeExit1 = new QRCT.GUI.PageRFModeExit();
            this.pageSetCalibrationState1 = new QRCT.GUI.PageSetCalibrationState();
            this.pageLoadRfNv1 = new QRCT.GUI.pageLoadRfNv();
            this.RFVerificationTabControl = new AxXtremeSuiteControls.AxTabControl();
            this.pageCDMARFmode = new QRCT.GUI.pageCDMARFMode();
            this.groupBoxCommonCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RFVerificationTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxCommonCommands
            // 
            this.groupBoxCommonCommands.Controls.Add(this.pageRFModeExit1);
            this.groupBoxCommonCommands.Controls.Add(this.pageSetCalibrationState1);
            this.groupBoxCommonCommands.Controls.Add(this.pageLoadRfNv1);
            this.groupBoxCommonCommands.Location = new System.Drawing.Point(13, 740);
            this.groupBoxCommonCommands.Name = "groupBoxCommonCommands";
            this.groupBoxCommonCommands.Size = new System.Drawing.Size(1010, 132);
            this.groupBoxCommonCommands.TabIndex = 13;
            this.groupBoxCommonCommands.TabStop = false;
            this.groupBoxCommonCommands.Text = "Common Commands";
            // 
            // pageRFModeExit1
            // 
            this.pageRFModeExit1.AutoScroll = true;
            this.pageRFModeExit1.Location = new System.Drawing.Point(405, 19);
            this.pageRFModeExit1.Name = "pageRFModeExit1";
            this.pageRFModeExit1.Size = new System.Drawing.Size(139, 56);
            this.pageRFModeExit1.TabIndex = 5;
            // 
            // pageSetCalibrationState1
            // 
            this.pageSetCalibrationState1.AutoScroll = true;
            this.pageSetCalibrationState1.Location = new System.Drawing.Point(220, 19);
            this.pageSetCalibrationState1.Name = "pageSetCalibrationState1";
            this.pageSetCalibrationState1.Size = new System.Drawing.Size(179, 67);
            this.pageSetCalibrationState1.TabIndex = 3;
            // 
            // pageLoadRfNv1
            // 
            this.pageLoadRfNv1.AutoScroll = true;
            this.pageLoadRfNv1.Location = new System.Drawing.Point(6, 19);
            this.pageLoadRfNv1.Name = "pageLoadRfNv1";
            this.pageLoadRfNv1.Size = new System.Drawing.Size(208, 104);
            this.pageLoadRfNv1.TabIndex = 2;
            // 
            // RFVerificationTabControl
            // 
            this.RFVerificationTabControl.Location = new System.Drawing.Point(13, 8);
            this.RFVerificationTabControl.Name = "RFVerificationTabControl";
            this.RFVerificationTabControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("RFVerificationTabControl.OcxState")));
            this.RFVerificationTabControl.Size = new System.Drawing.Size(1010, 730);
            this.RFVerificationTabControl.TabIndex = 2;
            // 
            // pageCDMARFmode
            // 
            this.pageCDMARFmode.AutoScroll = true;
            this.pageCDMARFmode.Location = new System.Drawing.Point(0, 0);
            this.pageCDMARFmode.Name = "pageCDMARFmode";
            this.pageCDMARFmode.Size = new System.Drawing.Size(232, 112);
            this.pageCDMARFmode.TabIndex = 0;
            // 
            // basicViewRFVerification
            // 
            this.Controls.Add(this.groupBoxCommonCommands);
            this.Controls.Add(this.RFVerificationTabControl);
            this.Name = "basicViewRFVerification";
            this.Size = new System.Drawing.Size(940, 979);
            this.groupBoxCommonCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RFVerificationTabControl)).EndInit();
            this.ResumeLayout(false);

        }

        private void cboTechnology_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        #endregion

        private System.Windows.Forms.GroupBox groupBoxCommonCommands;
        private pageLoadRfNv pageLoadRfNv1;
        /// <summary>
        /// ActiveX tab control whose saved state is loaded from resources in InitializeComponent.
        /// It hosts each technology panel as one tab.
        /// </summary>
        private AxXtremeSuiteControls.AxTabControl RFVerificationTabControl;
        private PageSetCalibrationState pageSetCalibrationState1;
        private PageRFModeExit pageRFModeExit1;
    }
}
