/*
 * Gives two SMPS PA-bias controls in one group box. A combo box turns the override Off or On, and
 * a text box plus button send a bias value. AddActions fills and registers the combo box, then
 * builds two action lists that share one mode-set step from modeID. The override set is attached
 * to the combo box with Actions2ComboBox, and the bias-value set is attached to the button with
 * Actions2Button.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using QRCT.GUI;

namespace QRCT.GUI.pages.RF.commonPage
{
	public class pageSetSMPS : genericTestApi
	{
		// panel incharge of setting SMPS overrides
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSMPSPDM;
        private System.Windows.Forms.Button bnSMPSPDM;
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboBoxChoices;

		private void InitializeComponent()
		{
			this.cboBoxChoices = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSMPSPDM = new System.Windows.Forms.TextBox();
			this.bnSMPSPDM = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboBoxChoices
			// 
			this.cboBoxChoices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBoxChoices.Location = new System.Drawing.Point(8, 16);
			this.cboBoxChoices.Name = "cboBoxChoices";
			this.cboBoxChoices.Size = new System.Drawing.Size(64, 21);
			this.cboBoxChoices.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(80, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Override";
			// 
			// txtSMPSPDM
			// 
			this.txtSMPSPDM.Location = new System.Drawing.Point(144, 16);
			this.txtSMPSPDM.Name = "txtSMPSPDM";
			this.txtSMPSPDM.Size = new System.Drawing.Size(64, 20);
			this.txtSMPSPDM.TabIndex = 14;
			this.txtSMPSPDM.Text = "";
			// 
			// bnSMPSPDM
			// 
			this.bnSMPSPDM.Location = new System.Drawing.Point(224, 16);
			this.bnSMPSPDM.Name = "bnSMPSPDM";
			this.bnSMPSPDM.TabIndex = 0;
			this.bnSMPSPDM.Text = "PA Bias";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cboBoxChoices);
			this.groupBox1.Controls.Add(this.bnSMPSPDM);
			this.groupBox1.Controls.Add(this.txtSMPSPDM);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(320, 48);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SMPS - Adjust Tx AGC";
			// 
			// pageSetSMPS
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageSetSMPS";
			this.Size = new System.Drawing.Size(344, 64);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public pageSetSMPS()
		{
			InitializeComponent();
		}
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = title + "Set SMPS";


            //add to testApi table for test results update / resfesh
            this.ctrlTable.Add(this.cboBoxChoices.Name, this.cboBoxChoices);
            ArrayList Choices = new ArrayList();
            // Display text differs from the value sent: "Off" yields "0" and "On" yields "1",
            // which the override step reads as FTM_UCHAR.
            Choices.Add(new CFtmDataPair("", ""));	// add null selection
            Choices.Add(new CFtmDataPair("Off", "0"));
            Choices.Add(new CFtmDataPair("On", "1"));
            this.cboBoxChoices.ValueMember = "valueMember";
            this.cboBoxChoices.DisplayMember = "displayMember";
            this.cboBoxChoices.DataSource = Choices;

			ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeAction = new ftmAction(this);
			modeAction.addInput(modeFTMData);
			modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction setSMPSAction = new ftmAction(this);
			ftmCtrlData configVDD = new ftmCtrlData(this.cboBoxChoices, FTMDATASIZE.FTM_UCHAR);
			setSMPSAction.addInput(configVDD);
			setSMPSAction.apiTestName = "QLIB_FTM_SET_SMPS_PA_BIAS_OVERRIDE";
			setSMPSAction.testBriefDesp = "Set SMPS Override";

			ArrayList testsToPerform = new ArrayList();
			testsToPerform.Add(modeAction);
			testsToPerform.Add(setSMPSAction);
			Actions2ComboBox(testsToPerform, this.cboBoxChoices);

			// Now set the SMPS bias value
			ftmAction setSMPSValue = new ftmAction(this);
			// The bias value is read from the text box and sent as FTM_USHORT, the only input of
			// this step.
			ftmCtrlData pdmValue = new ftmCtrlData(this.txtSMPSPDM, FTMDATASIZE.FTM_USHORT);
			setSMPSValue.addInput(pdmValue);
			setSMPSValue.apiTestName = "QLIB_FTM_SET_SMPS_PA_BIAS_VAL";
			setSMPSValue.testBriefDesp = "Set SMPS Bias Value";

			ArrayList testsToPerform2 = new ArrayList();
			// The same modeAction object is placed in both lists, so changing its inputs affects
			// both the override sequence and the bias-value sequence.
			testsToPerform2.Add(modeAction);
			testsToPerform2.Add(setSMPSValue);
			Actions2Button(testsToPerform2, this.bnSMPSPDM);

		}
	}
}
