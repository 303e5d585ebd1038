using System.Collections;

namespace QRCT.GUI
{
	/// <summary>
	/// Written from its caller (basicViewWCDMA, the "DC Cal" box): one button that puts the phone in the
	/// FTM mode and runs the transmitter's DC calibration (QLIB_FTM_DO_DC_CAL, no arguments, as 122's
	/// command table calls it).
	/// </summary>
	public class pageWCDMATxDoDcCal : genericTestApi
	{
		private System.Windows.Forms.Button bnDoDcCal;

		private void InitializeComponent()
		{
			this.bnDoDcCal = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bnDoDcCal
			// 
			this.bnDoDcCal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnDoDcCal.Location = new System.Drawing.Point(8, 4);
			this.bnDoDcCal.Name = "bnDoDcCal";
			this.bnDoDcCal.Size = new System.Drawing.Size(104, 20);
			this.bnDoDcCal.TabIndex = 0;
			this.bnDoDcCal.Text = "Do DC Cal";
			// 
			// pageWCDMATxDoDcCal
			// 
			this.Controls.Add(this.bnDoDcCal);
			this.Name = "pageWCDMATxDoDcCal";
			this.Size = new System.Drawing.Size(120, 31);
			this.ResumeLayout(false);
		}

		public pageWCDMATxDoDcCal()
		{
			InitializeComponent();
		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = title + "Do DC Cal";

			ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeAction = new ftmAction(this);
			modeAction.addInput(modeFTMData);
			modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction dcCalAction = new ftmAction(this);
			dcCalAction.apiTestName = "QLIB_FTM_DO_DC_CAL";
			dcCalAction.testBriefDesp = "Perform Tx DC Calibration";

			ArrayList testsToPerform = new ArrayList();
			testsToPerform.Add(modeAction);
			testsToPerform.Add(dcCalAction);
			Actions2Button(testsToPerform, this.bnDoDcCal);
		}
	}
}
