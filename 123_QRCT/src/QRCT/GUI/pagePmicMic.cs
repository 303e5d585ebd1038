/*
 * Builds the PMIC microphone test page: after InitializeComponent creates the controls, three
 * config methods add their controls to the base class's ctrlTable and bind FTM actions to buttons.
 * Enable and Disable send the same test name with a fixed first byte of 1 or 0. Get Level and Set
 * Level share a second test name: a leading byte of 0 reads and 1 writes, and the write also sends
 * the voltage chosen in cboSetVoltage. Every output is a string placed in a read-only text box.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pagePmicMic : QRCT.GUI.genericTestApi
	{

		/// <remarks>
		/// Required designer variable.
		/// </remarks>
		private System.ComponentModel.IContainer components;

		public pagePmicMic() : base()
		{
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
			testApiTitle = "PMIC Mic";
			
			//init controls

			configEnableMic();	//enable/diable ear mic
			configGetMicLevel();	//get ear mic level
			configSetMicLevel();	//set ear mic level
		}
		
		//ear mic enable/disable
		private void configEnableMic()
		{
			this.ctrlTable.Add(txtEnableStatus.Name, txtEnableStatus);
			
			ftmAction action = new ftmAction(this);
			
			action.apiTestName = "QLIB_FTM_PMIC_TEST_MIC_ENABLE";
			action.testBriefDesp = "Enables the microphone";
			
			// The fixed byte 1 here goes with the enable description. The disable action below
			// sends 0 under the same test name.
			ftmValueData inValueData = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData outCtrlData = new ftmCtrlData(txtEnableStatus, FTMDATASIZE.FTM_STRING);
			
			action.addInput(inValueData);
			action.addOutput(outCtrlData);

			ArrayList enArray = new ArrayList();
			enArray.Add(action);
			this.Actions2Button(enArray, bnEnableMic);	//click button
			
			//disable
			ftmAction actionDis = new ftmAction(this);
			actionDis.apiTestName = "QLIB_FTM_PMIC_TEST_MIC_ENABLE";
			actionDis.testBriefDesp = "Disables the microphone";
			ftmValueData inVDData = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
			actionDis.addInput(inVDData);
			// The same outCtrlData object is the output of both actions, so enable and disable
			// both write their result into txtEnableStatus.
			actionDis.addOutput(outCtrlData);
			
			ArrayList disArray = new ArrayList();
			disArray.Add(actionDis);
			this.Actions2Button(disArray, bnDisableMic);	//click button
		}	//configEnableMic
		
		//ear mic get volt
		private void configGetMicLevel()
		{
			this.ctrlTable.Add(txtGetVolt.Name, txtGetVolt);
			this.ctrlTable.Add(txtGetVoltStatus.Name, txtGetVoltStatus);
			
			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_PMIC_TEST_MIC_SET_GET_VOLTAGE_LEVEL";
			action.testBriefDesp = "Gets the microphone voltage";
			
			// The leading byte 0 makes this the get call; configSetMicLevel sends 1 under the same
			// test name.
			ftmValueData inValueData = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData outCtrlData1 = new ftmCtrlData(txtGetVolt, FTMDATASIZE.FTM_STRING);
			ftmCtrlData outCtrlData2 = new ftmCtrlData(txtGetVoltStatus, FTMDATASIZE.FTM_STRING);
			
			action.addInput(inValueData);
			// Two outputs are added in this order: first txtGetVolt for the voltage, then
			// txtGetVoltStatus for the status.
			action.addOutput(outCtrlData1);
			action.addOutput(outCtrlData2);
			
			ArrayList arrayApi = new ArrayList();
			arrayApi.Add(action);
			this.Actions2Button(arrayApi, bnGetVoltLvl);	//click button
		}	//configGetMicLevel
		
		private void configSetMicLevel()
		{
			this.ctrlTable.Add(cboSetVoltage.Name, cboSetVoltage);
			this.ctrlTable.Add(txtSetVoltStatus.Name, txtSetVoltStatus);
			
			ArrayList aryVoltage = new ArrayList();
			// Each entry pairs a label with a PMIC_MIC_VOLTAGE_ENUM member. The leading digit of
			// each label matches its position in the list, 0 to 3.
			aryVoltage.Add(new CFtmDataPair("0 - VOLT_2_00V", PMIC_MIC_VOLTAGE_ENUM.PMIC_MIC_VOLT_2_00V));
			aryVoltage.Add(new CFtmDataPair("1 - VOLT_1_93V", PMIC_MIC_VOLTAGE_ENUM.PMIC_MIC_VOLT_1_93V));
			aryVoltage.Add(new CFtmDataPair("2 - VOLT_1_80V", PMIC_MIC_VOLTAGE_ENUM.PMIC_MIC_VOLT_1_80V));
			aryVoltage.Add(new CFtmDataPair("3 - VOLT_1_73V", PMIC_MIC_VOLTAGE_ENUM.PMIC_MIC_VOLT_1_73V));
			
			ComboDataBind(cboSetVoltage, aryVoltage);
			
			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_PMIC_TEST_MIC_SET_GET_VOLTAGE_LEVEL";
			action.testBriefDesp = "Sets the microphone voltage";
			
			ftmValueData inValueData = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData inCtrlData = new ftmCtrlData(cboSetVoltage, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData outCtrlData = new ftmCtrlData(txtSetVoltStatus, FTMDATASIZE.FTM_STRING);
			
			// Inputs are added in this order: the fixed byte 1, then the cboSetVoltage selection
			// as one unsigned byte. For example, picking "2 - VOLT_1_80V" sends 1 followed by
			// PMIC_MIC_VOLT_1_80V.
			action.addInput(inValueData);
			action.addInput(inCtrlData);
			action.addOutput(outCtrlData);
			
			ArrayList arrayApi = new ArrayList();
			arrayApi.Add(action);
			this.Actions2Button(arrayApi, bnSetVoltage);	//click button
		}	//configSetMicLevel

		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		/// <remarks>
		/// Clean up any resources being used.
		/// </remarks>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only when disposing is true and it is not null;
			// base.Dispose runs in either case.
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <remarks>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </remarks>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtEnableStatus = new System.Windows.Forms.TextBox();
			this.bnDisableMic = new System.Windows.Forms.Button();
			this.bnEnableMic = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtGetVolt = new System.Windows.Forms.TextBox();
			this.bnGetVoltLvl = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtGetVoltStatus = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboSetVoltage = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.bnSetVoltage = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.txtSetVoltStatus = new System.Windows.Forms.TextBox();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//groupBox2
			//
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.txtEnableStatus);
			this.groupBox2.Controls.Add(this.bnDisableMic);
			this.groupBox2.Controls.Add(this.bnEnableMic);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(192, 112);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Enable/Disable Microphone";
			//
			//label1
			//
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Status";
			//
			//txtEnableStatus
			//
			this.txtEnableStatus.Location = new System.Drawing.Point(8, 24);
			this.txtEnableStatus.Name = "txtEnableStatus";
			this.txtEnableStatus.ReadOnly = true;
			this.txtEnableStatus.TabIndex = 0;
			this.txtEnableStatus.TabStop = false;
			this.txtEnableStatus.Text = "";
			//
			//bnDisableMic
			//
			this.bnDisableMic.Location = new System.Drawing.Point(8, 80);
			this.bnDisableMic.Name = "bnDisableMic";
			this.bnDisableMic.Size = new System.Drawing.Size(110, 20);
			this.bnDisableMic.TabIndex = 2;
			this.bnDisableMic.Text = "Disable";
			//
			//bnEnableMic
			//
			this.bnEnableMic.Location = new System.Drawing.Point(8, 56);
			this.bnEnableMic.Name = "bnEnableMic";
			this.bnEnableMic.Size = new System.Drawing.Size(110, 20);
			this.bnEnableMic.TabIndex = 1;
			this.bnEnableMic.Text = "Enable";
			//
			//groupBox3
			//
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.txtGetVolt);
			this.groupBox3.Controls.Add(this.bnGetVoltLvl);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.txtGetVoltStatus);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(8, 128);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(192, 112);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Get Microphone Voltage Level";
			//
			//label3
			//
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(112, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Voltage";
			//
			//txtGetVolt
			//
			this.txtGetVolt.Location = new System.Drawing.Point(8, 24);
			this.txtGetVolt.Name = "txtGetVolt";
			this.txtGetVolt.ReadOnly = true;
			this.txtGetVolt.TabIndex = 0;
			this.txtGetVolt.TabStop = false;
			this.txtGetVolt.Text = "";
			//
			//bnGetVoltLvl
			//
			this.bnGetVoltLvl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnGetVoltLvl.Location = new System.Drawing.Point(8, 80);
			this.bnGetVoltLvl.Name = "bnGetVoltLvl";
			this.bnGetVoltLvl.Size = new System.Drawing.Size(110, 20);
			this.bnGetVoltLvl.TabIndex = 2;
			this.bnGetVoltLvl.Text = "Get Level";
			//
			//label4
			//
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(112, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 4;
			this.label4.Text = "Status";
			//
			//txtGetVoltStatus
			//
			this.txtGetVoltStatus.Location = new System.Drawing.Point(8, 48);
			this.txtGetVoltStatus.Name = "txtGetVoltStatus";
			this.txtGetVoltStatus.ReadOnly = true;
			this.txtGetVoltStatus.TabIndex = 1;
			this.txtGetVoltStatus.TabStop = false;
			this.txtGetVoltStatus.Text = "";
			//
			//groupBox1
			//
			this.groupBox1.Controls.Add(this.cboSetVoltage);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.bnSetVoltage);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtSetVoltStatus);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 248);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(192, 112);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Set Microphone Voltage Level";
			//
			//cboSetVoltage
			//
			this.cboSetVoltage.Location = new System.Drawing.Point(8, 24);
			this.cboSetVoltage.Name = "cboSetVoltage";
			this.cboSetVoltage.Size = new System.Drawing.Size(120, 21);
			this.cboSetVoltage.TabIndex = 0;
			//
			//label2
			//
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(136, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Voltage";
			//
			//bnSetVoltage
			//
			this.bnSetVoltage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetVoltage.Location = new System.Drawing.Point(8, 80);
			this.bnSetVoltage.Name = "bnSetVoltage";
			this.bnSetVoltage.Size = new System.Drawing.Size(110, 20);
			this.bnSetVoltage.TabIndex = 2;
			this.bnSetVoltage.Text = "Set Level";
			//
			//label5
			//
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(112, 50);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Status";
			//
			//txtSetVoltStatus
			//
			this.txtSetVoltStatus.Location = new System.Drawing.Point(8, 48);
			this.txtSetVoltStatus.Name = "txtSetVoltStatus";
			this.txtSetVoltStatus.ReadOnly = true;
			this.txtSetVoltStatus.TabIndex = 1;
			this.txtSetVoltStatus.TabStop = false;
			this.txtSetVoltStatus.Text = "";
			//
			//pagePmicMic
			//
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Name = "pagePmicMic";
			this.Size = new System.Drawing.Size(208, 368);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button bnDisableMic;
		private System.Windows.Forms.Button bnEnableMic;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtEnableStatus;
		private System.Windows.Forms.Button bnGetVoltLvl;
		private System.Windows.Forms.TextBox txtGetVolt;
		private System.Windows.Forms.TextBox txtGetVoltStatus;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtSetVoltStatus;
		private System.Windows.Forms.Button bnSetVoltage;
		/// <summary>
		/// Filled with the four voltage choices in configSetMicLevel and read as the second input
		/// of the set action.
		/// </summary>
		private System.Windows.Forms.ComboBox cboSetVoltage;
		//End of pagePmicMic
		
	}	//end of class pagePmicMic
	
}	//end of namespace QRCT.GUI
