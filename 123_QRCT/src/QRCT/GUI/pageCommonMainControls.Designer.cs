namespace QRCT.GUI
{
    partial class pageCommonMainControls
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.pageTunerScenarioOverride1 = new QRCT.GUI.pages.RF.commonPage.pageTunerScenarioOverride();
            this.pageTunerTuneCodeOverride1 = new QRCT.GUI.pages.RF.commonPage.pageTunerTuneCodeOverride();
            this.pageTunerRL1 = new QRCT.GUI.pages.RF.commonPage.pageTunerRL();
            this.pageTunerSelfCal1 = new QRCT.GUI.pageTunerSelfCal();
            this.pageTxInternalCal1 = new QRCT.GUI.pageTxInternalCal();
            this.pageGetUnifiedEnhTherm1 = new QRCT.GUI.pageGetUnifiedEnhTherm();
            this.pageRFModeExit1 = new QRCT.GUI.PageRFModeExit();
            this.pageRFFEReadWrite1 = new QRCT.GUI.pageRFFEReadWrite();
            this.pageSetCalibrationState1 = new QRCT.GUI.PageSetCalibrationState();
            this.pageDoInternalDeviceCal1 = new QRCT.GUI.pageDoInternalDeviceCal();
            this.pageLoadRfNv1 = new QRCT.GUI.pageLoadRfNv();
            this.pageTunerSelfCal2 = new QRCT.GUI.pageTunerSelfCal();
            this.SuspendLayout();
            // 
            // pageTunerScenarioOverride1
            // 
            this.pageTunerScenarioOverride1.AutoScroll = true;
            this.pageTunerScenarioOverride1.Location = new System.Drawing.Point(509, 406);
            this.pageTunerScenarioOverride1.Name = "pageTunerScenarioOverride1";
            this.pageTunerScenarioOverride1.Size = new System.Drawing.Size(228, 59);
            this.pageTunerScenarioOverride1.TabIndex = 8;
            // 
            // pageTunerTuneCodeOverride1
            // 
            this.pageTunerTuneCodeOverride1.AutoScroll = true;
            this.pageTunerTuneCodeOverride1.Location = new System.Drawing.Point(509, 11);
            this.pageTunerTuneCodeOverride1.Name = "pageTunerTuneCodeOverride1";
            this.pageTunerTuneCodeOverride1.Size = new System.Drawing.Size(290, 389);
            this.pageTunerTuneCodeOverride1.TabIndex = 7;
            // 
            // pageTunerRL1
            // 
            this.pageTunerRL1.AutoScroll = true;
            this.pageTunerRL1.Location = new System.Drawing.Point(793, 3);
            this.pageTunerRL1.Name = "pageTunerRL1";
            this.pageTunerRL1.Size = new System.Drawing.Size(507, 359);
            this.pageTunerRL1.TabIndex = 9;
            // 
            // pageTunerSelfCal1
            // 
            this.pageTunerSelfCal1.AutoScroll = true;
            this.pageTunerSelfCal1.Location = new System.Drawing.Point(0, 0);
            this.pageTunerSelfCal1.Name = "pageTunerSelfCal1";
            this.pageTunerSelfCal1.Size = new System.Drawing.Size(164, 90);
            this.pageTunerSelfCal1.TabIndex = 0;
            // 
            // pageTxInternalCal1
            // 
            this.pageTxInternalCal1.AutoScroll = true;
            this.pageTxInternalCal1.Location = new System.Drawing.Point(6, 376);
            this.pageTxInternalCal1.Name = "pageTxInternalCal1";
            this.pageTxInternalCal1.Size = new System.Drawing.Size(208, 155);
            this.pageTxInternalCal1.TabIndex = 6;
            // 
            // pageGetUnifiedEnhTherm1
            // 
            this.pageGetUnifiedEnhTherm1.AutoScroll = true;
            this.pageGetUnifiedEnhTherm1.Location = new System.Drawing.Point(6, 376);
            this.pageGetUnifiedEnhTherm1.Name = "pageGetUnifiedEnhTherm1";
            this.pageGetUnifiedEnhTherm1.Size = new System.Drawing.Size(216, 130);
            this.pageGetUnifiedEnhTherm1.TabIndex = 5;
            // 
            // pageRFModeExit1
            // 
            this.pageRFModeExit1.AutoScroll = true;
            this.pageRFModeExit1.Location = new System.Drawing.Point(6, 314);
            this.pageRFModeExit1.Name = "pageRFModeExit1";
            this.pageRFModeExit1.Size = new System.Drawing.Size(139, 56);
            this.pageRFModeExit1.TabIndex = 4;
            // 
            // pageRFFEReadWrite1
            // 
            this.pageRFFEReadWrite1.AutoScroll = true;
            this.pageRFFEReadWrite1.Location = new System.Drawing.Point(206, 11);
            this.pageRFFEReadWrite1.Name = "pageRFFEReadWrite1";
            this.pageRFFEReadWrite1.Size = new System.Drawing.Size(308, 359);
            this.pageRFFEReadWrite1.TabIndex = 3;
            // 
            // pageSetCalibrationState1
            // 
            this.pageSetCalibrationState1.AutoScroll = true;
            this.pageSetCalibrationState1.Location = new System.Drawing.Point(3, 219);
            this.pageSetCalibrationState1.Name = "pageSetCalibrationState1";
            this.pageSetCalibrationState1.Size = new System.Drawing.Size(208, 104);
            this.pageSetCalibrationState1.TabIndex = 2;
            // 
            // pageDoInternalDeviceCal1
            // 
            this.pageDoInternalDeviceCal1.AutoScroll = true;
            this.pageDoInternalDeviceCal1.Location = new System.Drawing.Point(3, 3);
            this.pageDoInternalDeviceCal1.Name = "pageDoInternalDeviceCal1";
            this.pageDoInternalDeviceCal1.Size = new System.Drawing.Size(208, 104);
            this.pageDoInternalDeviceCal1.TabIndex = 0;
            // 
            // pageLoadRfNv1
            // 
            this.pageLoadRfNv1.AutoScroll = true;
            this.pageLoadRfNv1.Location = new System.Drawing.Point(3, 107);
            this.pageLoadRfNv1.Name = "pageLoadRfNv1";
            this.pageLoadRfNv1.Size = new System.Drawing.Size(208, 104);
            this.pageLoadRfNv1.TabIndex = 1;
            // 
            // pageTunerSelfCal2
            // 
            this.pageTunerSelfCal2.AutoScroll = true;
            this.pageTunerSelfCal2.Location = new System.Drawing.Point(228, 367);
            this.pageTunerSelfCal2.Name = "pageTunerSelfCal2";
            this.pageTunerSelfCal2.Size = new System.Drawing.Size(212, 89);
            this.pageTunerSelfCal2.TabIndex = 9;
            // 
            // pageCommonMainControls
            // 
            this.Controls.Add(this.pageTunerSelfCal2);
            this.Controls.Add(this.pageTunerScenarioOverride1);
            this.Controls.Add(this.pageTunerTuneCodeOverride1);
            this.Controls.Add(this.pageGetUnifiedEnhTherm1);
            this.Controls.Add(this.pageRFModeExit1);
            this.Controls.Add(this.pageRFFEReadWrite1);
            this.Controls.Add(this.pageSetCalibrationState1);
            this.Controls.Add(this.pageDoInternalDeviceCal1);
            this.Controls.Add(this.pageLoadRfNv1);
            this.Name = "pageCommonMainControls";
            this.Size = new System.Drawing.Size(1313, 510);
            this.Load += new System.EventHandler(this.pageCommonMainControls_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private pageLoadRfNv pageLoadRfNv1;
        private pageDoInternalDeviceCal pageDoInternalDeviceCal1;
        private PageSetCalibrationState pageSetCalibrationState1;
        private pageRFFEReadWrite pageRFFEReadWrite1;
        private PageRFModeExit pageRFModeExit1;
        private pageGetUnifiedEnhTherm pageGetUnifiedEnhTherm1;
        private pageTxInternalCal pageTxInternalCal1;
        private QRCT.GUI.pages.RF.commonPage.pageTunerTuneCodeOverride pageTunerTuneCodeOverride1;
        private QRCT.GUI.pages.RF.commonPage.pageTunerScenarioOverride pageTunerScenarioOverride1;
        private QRCT.GUI.pages.RF.commonPage.pageTunerRL pageTunerRL1;
        private pageTunerSelfCal pageTunerSelfCal1;
        private pageTunerSelfCal pageTunerSelfCal2;
    }
}
