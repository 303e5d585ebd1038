/*
 * Builds an NFC factory-test page where each button runs one named QLIB_FTM_NFC call. The
 * constructor first lays out the controls. Each configure method then wraps text boxes or check
 * boxes as ftmCtrlData with a data size, adds them to an ftmAction as inputs or outputs, and binds
 * a one-action list to a button through Actions2Button. Many of the bound controls are also
 * registered in ctrlTable under their Name. Core Reset and Core Init reuse the Send NCI path by
 * writing a fixed packet into the command box and clicking Send. The RF oscillator limit boxes
 * recompute their 512-aligned value and signed A/B codes on each text change, and are
 * range-checked when focus leaves them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// The class is not partial, so ctrlTable, Actions2Button and textBoxRangeCheck_OnLeave used
	/// below come from the genericTestApi base.
	/// </summary>
	public class pageNFC : genericTestApi
	{
		#region Windows Controls
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Holds the NCI packet that the Send action reads; Core Reset and Core Init overwrite it
		/// as well as the user.
		/// </summary>
		private System.Windows.Forms.TextBox txtNciCmdPkt;
		private System.Windows.Forms.TextBox txtNciRspPkt;
		private System.Windows.Forms.GroupBox grpNciCmdRsp;
		private System.Windows.Forms.Button bnSendNciCmd;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtI2CWriteSlaveId;
		private System.Windows.Forms.TextBox txtI2CWriteAddressList;
		private System.Windows.Forms.TextBox txtI2CWriteValueList;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtI2CWriteStatus;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox grpI2CWrite;
		private System.Windows.Forms.Button bnI2CWrite;
		private System.Windows.Forms.GroupBox grpI2CRead;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtI2CReadAddressListOutput;
		private System.Windows.Forms.Button bnI2CRead;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtI2CReadStatus;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtI2CReadValueListOutput;
		private System.Windows.Forms.TextBox txtI2CReadAddressListInput;
		private System.Windows.Forms.TextBox txtI2CReadSlaveId;
		private System.Windows.Forms.TextBox txtNciRspName;
		private System.Windows.Forms.TextBox txtNciCmdName;
		private System.Windows.Forms.TextBox txtLogDisplay;
		private System.Windows.Forms.GroupBox grpLogPackets;
		private System.Windows.Forms.Button bnClearLogs;
		private System.Windows.Forms.Button bnGetLogs;
		private System.Windows.Forms.Button bnEnableLogs;
		private System.Windows.Forms.TextBox txtTagDescription;
		private System.Windows.Forms.Button bnPollingMode;
		private System.Windows.Forms.Button bnDetectTags;
		private System.Windows.Forms.GroupBox grpTagDetection;
		private System.Windows.Forms.Button bnPollTypeF;
		private System.Windows.Forms.Button bnPollTypeB;
		private System.Windows.Forms.Button bnPollTypeA;
		private System.Windows.Forms.GroupBox grpFieldDetection;
		private System.Windows.Forms.Button bnListenTypeF;
		private System.Windows.Forms.Button bnListenTypeB;
		private System.Windows.Forms.Button bnListenTypeA;
		private System.Windows.Forms.Button bnDetectField;
		private System.Windows.Forms.Button bnListeningMode;
		private System.Windows.Forms.TextBox txtFieldDescription;
		private System.Windows.Forms.GroupBox grpNciSequence;
		private System.Windows.Forms.Button bnExecuteSequence;
		/// <summary>
		/// Starts with prompt text from InitializeComponent and is replaced only by a successful
		/// browse or by the user.
		/// </summary>
		private System.Windows.Forms.TextBox txtNciSequenceFilename;
		private System.Windows.Forms.TextBox txtNciSequenceOutput;
		private System.Windows.Forms.Button bnFileBrowse;
		private System.Windows.Forms.GroupBox grpTXCW;
		private System.Windows.Forms.Button bnTxCwOff;
		private System.Windows.Forms.Button bnTxCwOn;
		private System.Windows.Forms.TextBox txtSWP1Description;
		private System.Windows.Forms.Button bnDetectSWP1;
		private System.Windows.Forms.GroupBox grpSWP1Detection;
		private System.Windows.Forms.GroupBox grpSelfTest;
		private System.Windows.Forms.CheckBox chkSWP1;
		private System.Windows.Forms.TextBox txtSelfTestResult;
		private System.Windows.Forms.Button bnSelfTest;
		private System.Windows.Forms.CheckBox chkSWP2;
		private System.Windows.Forms.Button bnCoreInit;
		private System.Windows.Forms.Button bnCoreReset;
		/// <summary>
		/// The 512, dec and hex boxes of the RF group are read-only displays refreshed by the two
		/// limit TextChanged handlers; Self Test sends only txtRFOscLL and txtRFOscUL.
		/// </summary>
		private System.Windows.Forms.TextBox txtRFOscBdec;
		private System.Windows.Forms.TextBox txtRFOscAdec;
		private System.Windows.Forms.TextBox txtRFOscUL512;
		private System.Windows.Forms.TextBox txtRFOscUL;
		private System.Windows.Forms.TextBox txtRFOscLL512;
		private System.Windows.Forms.TextBox txtRFOscLL;
		private System.Windows.Forms.TextBox txtRFOscBhex;
		private System.Windows.Forms.TextBox txtRFOscAhex;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.GroupBox grpNFCEEInterfaces;
		private System.Windows.Forms.GroupBox grpRfOscLimits;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		#endregion
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// pageNFC - NFC FTM page of QRCT testing app
		/// </summary>
		public pageNFC()
		{
			// Must run first: the configure calls read each control's Name and store the control
			// reference, and both fields are null until this creates them.
			InitializeComponent();
			// No two of these calls add the same control to ctrlTable, and none reads state left
			// by another, so their order here only mirrors the page layout.
			configureNFC_NFCC_CMD_RSP();
			configureNFC_I2C_SLAVE_WRITE();
			configureNFC_I2C_SLAVE_READ();

			configureNFC_EnableLogs();
			configureNFC_ClearLogs();
			configureNFC_GetLogs();
			configureNFC_ExecuteSequence();

			configureNFC_PollingMode();
			configureNFC_PollTypeA();
			configureNFC_PollTypeB();
			configureNFC_PollTypeF();
			configureNFC_DetectTag();

			configureNFC_ListeningMode();
			configureNFC_ListenTypeA();
			configureNFC_ListenTypeB();
			configureNFC_ListenTypeF();
			configureNFC_DetectField();

			configureNFC_TurnTxCwOn();
			configureNFC_TurnTxCwOff();

			configureNFC_DetectSWP1();

			configureNFC_SelfTest();

		}

		#region buttons
		/// <summary>
		/// Only fills the sequence filename box; running the file is left to the Execute Sequence
		/// action.
		/// </summary>
		private void bnFileBrowse_Click(object sender, System.EventArgs e)
		{
			string filter = "txt files (*.txt)|*.txt|All files(*.*)|*.*";
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = filter;
			// FilterIndex is 1-based, so 1 selects the txt entry of the filter string.
			ofd.FilterIndex = 1; 
			ofd.RestoreDirectory = true;
			ofd.InitialDirectory = System.Windows.Forms.Application.StartupPath;

			// Cancel or an empty name leaves the box unchanged, including its initial prompt text.
			if((ofd.ShowDialog() == DialogResult.OK) && (ofd.FileName.Length > 0))
			{
				txtNciSequenceFilename.Text = ofd.FileName;
			}		
		}

		/// <summary>
		/// The filename box is passed as a string input and the multi-line box receives the string
		/// result, so Execute sends whatever text is in the filename box, prompt or path.
		/// </summary>
		private void configureNFC_ExecuteSequence()
		{	ftmAction action;
			ftmCtrlData data_in_filename;
			ftmCtrlData data_out;

			ctrlTable.Add(txtNciSequenceFilename.Name, txtNciSequenceFilename);
			data_in_filename = new ftmCtrlData(txtNciSequenceFilename, FTMDATASIZE.FTM_STRING);

			ctrlTable.Add(txtNciSequenceOutput.Name, txtNciSequenceOutput);
			data_out = new ftmCtrlData(txtNciSequenceOutput, FTMDATASIZE.FTM_STRING);
						
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_ExecuteNciSequenceFile";
			action.testBriefDesp = "Execute a NCI command sequence from a text file";
			action.addInput(data_in_filename);
			action.addOutput(data_out);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnExecuteSequence);

		}

		/// <summary>
		/// No inputs or outputs are attached; the action carries only the API name and description.
		/// </summary>
		private void configureNFC_PollingMode()
		{	ftmAction action;
			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_SetPollingMode";
			action.testBriefDesp = "Enable Polling Mode";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnPollingMode);
		}

		/// <summary>
		/// Same shape as the Poll All Types action, differing only in API name; the B and F
		/// variants below follow it.
		/// </summary>
		private void configureNFC_PollTypeA()
		{	ftmAction action;
			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_PollTypeA";
			action.testBriefDesp = "Enable Polling Mode Type A";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnPollTypeA);
		}

		private void configureNFC_PollTypeB()
		{	ftmAction action;
			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_PollTypeB";
			action.testBriefDesp = "Enable Polling Mode Type B";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnPollTypeB);
		}
		
		private void configureNFC_PollTypeF()
		{	ftmAction action;
			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_PollTypeF";
			action.testBriefDesp = "Enable Polling Mode Type F";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnPollTypeF);
		}

		/// <summary>
		/// Output only: the tag result replaces the instruction text in txtTagDescription, which is
		/// not added to ctrlTable.
		/// </summary>
		private void configureNFC_DetectTag()
		{	ftmAction action;
			ftmCtrlData data_out;

			data_out = new ftmCtrlData(txtTagDescription, FTMDATASIZE.FTM_STRING);

			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_DetectTag";
			action.testBriefDesp = "Detect NFC Tag";
			action.addOutput(data_out);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnDetectTags);
		}

		/// <summary>
		/// Parameterless like the polling actions; the three Listen Type methods below repeat this
		/// pattern.
		/// </summary>
		private void configureNFC_ListeningMode()
		{	ftmAction action;
			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_SetListeningMode";
			action.testBriefDesp = "Enable Listening Mode";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnListeningMode);
		}

		private void configureNFC_ListenTypeA()
		{
			ftmAction action;
			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_ListenTypeA";
			action.testBriefDesp = "Enable Listening Mode Type A";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnListenTypeA);

		}

		private void configureNFC_ListenTypeB()
		{	ftmAction action;
			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_ListenTypeB";
			action.testBriefDesp = "Enable Listening Mode Type B";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnListenTypeB);
		}
		
		private void configureNFC_ListenTypeF()
		{	ftmAction action;
			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_ListenTypeF";
			action.testBriefDesp = "Enable Listening Mode Type F";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnListenTypeF);
		}

		/// <summary>
		/// Writes the field result over the instructions in txtFieldDescription, which is not added
		/// to ctrlTable.
		/// </summary>
		private void configureNFC_DetectField()
		{	ftmAction action;
			ftmCtrlData data_out;

			data_out = new ftmCtrlData(txtFieldDescription, FTMDATASIZE.FTM_STRING);

			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_DetectField";
			action.testBriefDesp = "Detect NFC Field";
			action.addOutput(data_out);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnDetectField);
		}

		/// <summary>
		/// Writes into txtSWP1Description, which is not added to ctrlTable.
		/// </summary>
		private void configureNFC_DetectSWP1()
		{	ftmAction action;
			ftmCtrlData data_out;

			data_out = new ftmCtrlData(txtSWP1Description, FTMDATASIZE.FTM_STRING);

			action = new ftmAction(this);

			action.apiTestName = "QLIB_FTM_NFC_SWP1_Detect";
			action.testBriefDesp = "Detect SWP1";
			action.addOutput(data_out);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnDetectSWP1);
		}

		/// <summary>
		/// Four inputs are added in this order: SWP1 flag, SWP2 flag, lower limit, upper limit. The
		/// single string result goes to txtSelfTestResult.
		/// </summary>
		private void configureNFC_SelfTest()
		{	ftmAction action;
			ftmCtrlData data_in_chk_SWP1;
			ftmCtrlData data_in_chk_SWP2;
			ftmCtrlData data_in_limits_LL;
			ftmCtrlData data_in_limits_UL;
			ftmCtrlData data_out;

			ctrlTable.Add(txtSelfTestResult.Name, txtSelfTestResult);
			data_out = new ftmCtrlData(txtSelfTestResult, FTMDATASIZE.FTM_STRING);

			// The limits sent are the user's desired values, not the 512-truncated or A/B
			// displays.
			ctrlTable.Add(txtRFOscLL.Name, txtRFOscLL);
			data_in_limits_LL = new ftmCtrlData(txtRFOscLL, FTMDATASIZE.FTM_ULONG);

			ctrlTable.Add(txtRFOscUL.Name, txtRFOscUL);
			data_in_limits_UL = new ftmCtrlData(txtRFOscUL, FTMDATASIZE.FTM_ULONG);

			// Check boxes are sent as one-byte values. Both start checked in InitializeComponent
			// and are not added to ctrlTable.
			data_in_chk_SWP1 = new ftmCtrlData(chkSWP1, FTMDATASIZE.FTM_UCHAR);
			data_in_chk_SWP2 = new ftmCtrlData(chkSWP2, FTMDATASIZE.FTM_UCHAR);
						
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_Self_Test";
			action.testBriefDesp = "Self Test";
			action.addInput(data_in_chk_SWP1);
			action.addInput(data_in_chk_SWP2);
			action.addInput(data_in_limits_LL);
			action.addInput(data_in_limits_UL);
			action.addOutput(data_out);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnSelfTest);
		}

		/// <summary>
		/// Parameterless. The instruction texts on the tag, field, SWP1, sequence and self-test
		/// boxes all ask for this to be pressed first.
		/// </summary>
		private void configureNFC_EnableLogs()
		{	ftmAction action;
			
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_EnableLogs";
			action.testBriefDesp = "Enable NFC FTM log packets";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnEnableLogs);
		}

		/// <summary>
		/// Parameterless; pairs with Get Logs, which reads the log text into txtLogDisplay.
		/// </summary>
		private void configureNFC_ClearLogs()
		{	ftmAction action;
			
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_ClearNtfLogs";
			action.testBriefDesp = "Clear NFC FTM log packets";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnClearLogs);
		}


		/// <summary>
		/// The whole log comes back as one string and replaces the resource text placed in
		/// txtLogDisplay by InitializeComponent.
		/// </summary>
		private void configureNFC_GetLogs()
		{	ftmAction action;
			ftmCtrlData data_out_logtext;

			ctrlTable.Add(txtLogDisplay.Name, txtLogDisplay);
			data_out_logtext = new ftmCtrlData(txtLogDisplay, FTMDATASIZE.FTM_STRING);
						
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_GetAllNtfLogs_String";
			action.testBriefDesp = "Get NFC FTM log packets";
			action.addOutput(data_out_logtext);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnGetLogs);


		}


		/// <summary>
		/// One string input, the hex packet text, and three string outputs: response packet,
		/// command name and response name. All four boxes are registered in ctrlTable.
		/// </summary>
		private void configureNFC_NFCC_CMD_RSP()
		{	ftmAction action;
			ftmCtrlData data_in_cmd;
			ftmCtrlData data_out_rsp;
			ftmCtrlData data_out_cmdName;
			ftmCtrlData data_out_rspName;

			ctrlTable.Add(txtNciCmdPkt.Name, txtNciCmdPkt);
			data_in_cmd = new ftmCtrlData(txtNciCmdPkt, FTMDATASIZE.FTM_STRING);

			ctrlTable.Add(txtNciRspPkt.Name, txtNciRspPkt);
			data_out_rsp = new ftmCtrlData(txtNciRspPkt, FTMDATASIZE.FTM_STRING);

			ctrlTable.Add(txtNciCmdName.Name, txtNciCmdName);
			data_out_cmdName = new ftmCtrlData(txtNciCmdName, FTMDATASIZE.FTM_STRING);

			ctrlTable.Add(txtNciRspName.Name, txtNciRspName);
			data_out_rspName = new ftmCtrlData(txtNciRspName, FTMDATASIZE.FTM_STRING);
						
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_NFCC_CMD_RSP";
			action.testBriefDesp = "Send NCI command";
			// Outputs are added as response packet, command name, then response name.
			action.addInput(data_in_cmd);
			action.addOutput(data_out_rsp);
			action.addOutput(data_out_cmdName);
			action.addOutput(data_out_rspName);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnSendNciCmd);
		}

		/// <summary>
		/// Slave ID and status use the hex byte size. The address and value lists stay strings of
		/// space-delimited hex, as label7 prompts.
		/// </summary>
		private void configureNFC_I2C_SLAVE_WRITE()
		{	ftmAction action;
			ftmCtrlData data_in_slaveId;
			ftmCtrlData data_in_reglist;
			ftmCtrlData data_in_valuelist;
			ftmCtrlData data_out_status;

			ctrlTable.Add(txtI2CWriteSlaveId.Name, txtI2CWriteSlaveId);
			data_in_slaveId = new ftmCtrlData(txtI2CWriteSlaveId, FTMDATASIZE.FTM_UCHAR_HEX);

			ctrlTable.Add(txtI2CWriteAddressList.Name, txtI2CWriteAddressList);
			data_in_reglist = new ftmCtrlData(txtI2CWriteAddressList, FTMDATASIZE.FTM_STRING);

			ctrlTable.Add(txtI2CWriteValueList.Name, txtI2CWriteValueList);
			data_in_valuelist = new ftmCtrlData(txtI2CWriteValueList, FTMDATASIZE.FTM_STRING);

			ctrlTable.Add(txtI2CWriteStatus.Name, txtI2CWriteStatus);
			data_out_status = new ftmCtrlData(txtI2CWriteStatus, FTMDATASIZE.FTM_UCHAR_HEX);
						
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_I2C_SLAVE_WRITE";
			action.testBriefDesp = "Write to a I2C Slave device";
			action.addInput(data_in_slaveId);
			action.addInput(data_in_reglist);
			action.addInput(data_in_valuelist);
			action.addOutput(data_out_status);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnI2CWrite);
		}
	
		/// <summary>
		/// Like the write action, but it returns three outputs: status, the addresses actually
		/// read, and their values. Only the slave ID and address list are inputs.
		/// </summary>
		private void configureNFC_I2C_SLAVE_READ()
		{	ftmAction action;
			ftmCtrlData data_in_slaveId;
			ftmCtrlData data_in_reglist;
			ftmCtrlData data_out_status;
			ftmCtrlData data_out_reglist;
			ftmCtrlData data_out_valuelist;

			ctrlTable.Add(txtI2CReadSlaveId.Name, txtI2CReadSlaveId);
			data_in_slaveId = new ftmCtrlData(txtI2CReadSlaveId, FTMDATASIZE.FTM_UCHAR_HEX);

			ctrlTable.Add(txtI2CReadAddressListInput.Name, txtI2CReadAddressListInput);
			data_in_reglist = new ftmCtrlData(txtI2CReadAddressListInput, FTMDATASIZE.FTM_STRING);

			ctrlTable.Add(txtI2CReadStatus.Name, txtI2CReadStatus);
			data_out_status = new ftmCtrlData(txtI2CReadStatus, FTMDATASIZE.FTM_UCHAR_HEX);

			ctrlTable.Add(txtI2CReadAddressListOutput.Name, txtI2CReadAddressListOutput);
			data_out_reglist = new ftmCtrlData(txtI2CReadAddressListOutput, FTMDATASIZE.FTM_STRING);

			ctrlTable.Add(txtI2CReadValueListOutput.Name, txtI2CReadValueListOutput);
			data_out_valuelist = new ftmCtrlData(txtI2CReadValueListOutput, FTMDATASIZE.FTM_STRING);
						
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_I2C_SLAVE_READ";
			action.testBriefDesp = "Read from a I2C Slave device";
			action.addInput(data_in_slaveId);
			action.addInput(data_in_reglist);
			action.addOutput(data_out_status);
			action.addOutput(data_out_reglist);
			action.addOutput(data_out_valuelist);

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnI2CRead);
		}

		/// <summary>
		/// The On and Off actions are both parameterless and are bound to separate buttons.
		/// </summary>
		private void configureNFC_TurnTxCwOn()
		{	ftmAction action;
			
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_Turn_Tx_CW_On";
			action.testBriefDesp = "Enable NFC TX CW";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnTxCwOn);
		}
		
		private void configureNFC_TurnTxCwOff()
		{	ftmAction action;
			
			action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_NFC_Turn_Tx_CW_Off";
			action.testBriefDesp = "Disable NFC TX CW";

			ArrayList actions=new ArrayList();
			actions.Add(action);
			Actions2Button(actions,bnTxCwOff);
		}

		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit Dispose; the null check covers the case
			// where no designer component was added to it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs on both paths so the base class releases its own resources.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pageNFC));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNciCmdPkt = new System.Windows.Forms.TextBox();
			this.txtNciRspPkt = new System.Windows.Forms.TextBox();
			this.grpNciCmdRsp = new System.Windows.Forms.GroupBox();
			this.bnCoreInit = new System.Windows.Forms.Button();
			this.bnCoreReset = new System.Windows.Forms.Button();
			this.txtNciRspName = new System.Windows.Forms.TextBox();
			this.txtNciCmdName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.bnSendNciCmd = new System.Windows.Forms.Button();
			this.txtI2CWriteSlaveId = new System.Windows.Forms.TextBox();
			this.txtI2CWriteAddressList = new System.Windows.Forms.TextBox();
			this.txtI2CWriteValueList = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtI2CWriteStatus = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.grpI2CWrite = new System.Windows.Forms.GroupBox();
			this.bnI2CWrite = new System.Windows.Forms.Button();
			this.grpI2CRead = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtI2CReadAddressListOutput = new System.Windows.Forms.TextBox();
			this.bnI2CRead = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.txtI2CReadStatus = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.txtI2CReadValueListOutput = new System.Windows.Forms.TextBox();
			this.txtI2CReadAddressListInput = new System.Windows.Forms.TextBox();
			this.txtI2CReadSlaveId = new System.Windows.Forms.TextBox();
			this.txtLogDisplay = new System.Windows.Forms.TextBox();
			this.grpLogPackets = new System.Windows.Forms.GroupBox();
			this.bnClearLogs = new System.Windows.Forms.Button();
			this.bnGetLogs = new System.Windows.Forms.Button();
			this.bnEnableLogs = new System.Windows.Forms.Button();
			this.txtTagDescription = new System.Windows.Forms.TextBox();
			this.bnPollingMode = new System.Windows.Forms.Button();
			this.bnDetectTags = new System.Windows.Forms.Button();
			this.grpTagDetection = new System.Windows.Forms.GroupBox();
			this.bnPollTypeF = new System.Windows.Forms.Button();
			this.bnPollTypeB = new System.Windows.Forms.Button();
			this.bnPollTypeA = new System.Windows.Forms.Button();
			this.grpFieldDetection = new System.Windows.Forms.GroupBox();
			this.bnListenTypeF = new System.Windows.Forms.Button();
			this.bnListenTypeB = new System.Windows.Forms.Button();
			this.bnListenTypeA = new System.Windows.Forms.Button();
			this.bnDetectField = new System.Windows.Forms.Button();
			this.bnListeningMode = new System.Windows.Forms.Button();
			this.txtFieldDescription = new System.Windows.Forms.TextBox();
			this.grpNciSequence = new System.Windows.Forms.GroupBox();
			this.bnFileBrowse = new System.Windows.Forms.Button();
			this.bnExecuteSequence = new System.Windows.Forms.Button();
			this.txtNciSequenceFilename = new System.Windows.Forms.TextBox();
			this.txtNciSequenceOutput = new System.Windows.Forms.TextBox();
			this.grpTXCW = new System.Windows.Forms.GroupBox();
			this.bnTxCwOff = new System.Windows.Forms.Button();
			this.bnTxCwOn = new System.Windows.Forms.Button();
			this.txtSWP1Description = new System.Windows.Forms.TextBox();
			this.bnDetectSWP1 = new System.Windows.Forms.Button();
			this.grpSWP1Detection = new System.Windows.Forms.GroupBox();
			this.grpSelfTest = new System.Windows.Forms.GroupBox();
			this.grpNFCEEInterfaces = new System.Windows.Forms.GroupBox();
			this.chkSWP2 = new System.Windows.Forms.CheckBox();
			this.chkSWP1 = new System.Windows.Forms.CheckBox();
			this.grpRfOscLimits = new System.Windows.Forms.GroupBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtRFOscLL = new System.Windows.Forms.TextBox();
			this.txtRFOscLL512 = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.txtRFOscUL = new System.Windows.Forms.TextBox();
			this.txtRFOscUL512 = new System.Windows.Forms.TextBox();
			this.txtRFOscAdec = new System.Windows.Forms.TextBox();
			this.txtRFOscBdec = new System.Windows.Forms.TextBox();
			this.txtRFOscAhex = new System.Windows.Forms.TextBox();
			this.txtRFOscBhex = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.txtSelfTestResult = new System.Windows.Forms.TextBox();
			this.bnSelfTest = new System.Windows.Forms.Button();
			this.grpNciCmdRsp.SuspendLayout();
			this.grpI2CWrite.SuspendLayout();
			this.grpI2CRead.SuspendLayout();
			this.grpLogPackets.SuspendLayout();
			this.grpTagDetection.SuspendLayout();
			this.grpFieldDetection.SuspendLayout();
			this.grpNciSequence.SuspendLayout();
			this.grpTXCW.SuspendLayout();
			this.grpSWP1Detection.SuspendLayout();
			this.grpSelfTest.SuspendLayout();
			this.grpNFCEEInterfaces.SuspendLayout();
			this.grpRfOscLimits.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(25, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "NCI command packet";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(22, 222);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(107, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "NCI response packet";
			// 
			// txtNciCmdPkt
			// 
			this.txtNciCmdPkt.Location = new System.Drawing.Point(181, 26);
			this.txtNciCmdPkt.Multiline = true;
			this.txtNciCmdPkt.Name = "txtNciCmdPkt";
			this.txtNciCmdPkt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNciCmdPkt.Size = new System.Drawing.Size(609, 88);
			this.txtNciCmdPkt.TabIndex = 4;
			// 
			// txtNciRspPkt
			// 
			this.txtNciRspPkt.Location = new System.Drawing.Point(181, 146);
			this.txtNciRspPkt.Multiline = true;
			this.txtNciRspPkt.Name = "txtNciRspPkt";
			this.txtNciRspPkt.ReadOnly = true;
			this.txtNciRspPkt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNciRspPkt.Size = new System.Drawing.Size(609, 88);
			this.txtNciRspPkt.TabIndex = 9;
			// 
			// grpNciCmdRsp
			// 
			this.grpNciCmdRsp.Controls.Add(this.bnCoreInit);
			this.grpNciCmdRsp.Controls.Add(this.bnCoreReset);
			this.grpNciCmdRsp.Controls.Add(this.txtNciRspName);
			this.grpNciCmdRsp.Controls.Add(this.txtNciCmdName);
			this.grpNciCmdRsp.Controls.Add(this.label3);
			this.grpNciCmdRsp.Controls.Add(this.bnSendNciCmd);
			this.grpNciCmdRsp.Controls.Add(this.txtNciRspPkt);
			this.grpNciCmdRsp.Controls.Add(this.txtNciCmdPkt);
			this.grpNciCmdRsp.Controls.Add(this.label2);
			this.grpNciCmdRsp.Controls.Add(this.label1);
			this.grpNciCmdRsp.Location = new System.Drawing.Point(29, 17);
			this.grpNciCmdRsp.Name = "grpNciCmdRsp";
			this.grpNciCmdRsp.Size = new System.Drawing.Size(815, 268);
			this.grpNciCmdRsp.TabIndex = 10;
			this.grpNciCmdRsp.TabStop = false;
			this.grpNciCmdRsp.Text = "NCI Command - Response";
			// 
			// bnCoreInit
			// 
			this.bnCoreInit.Location = new System.Drawing.Point(25, 130);
			this.bnCoreInit.Name = "bnCoreInit";
			this.bnCoreInit.Size = new System.Drawing.Size(110, 33);
			this.bnCoreInit.TabIndex = 24;
			this.bnCoreInit.Text = "Core Init";
			this.bnCoreInit.Click += new System.EventHandler(this.bnCoreInit_Click);
			// 
			// bnCoreReset
			// 
			this.bnCoreReset.Location = new System.Drawing.Point(25, 91);
			this.bnCoreReset.Name = "bnCoreReset";
			this.bnCoreReset.Size = new System.Drawing.Size(110, 33);
			this.bnCoreReset.TabIndex = 23;
			this.bnCoreReset.Text = "Core Reset";
			this.bnCoreReset.Click += new System.EventHandler(this.bnCoreReset_Click);
			// 
			// txtNciRspName
			// 
			this.txtNciRspName.Location = new System.Drawing.Point(557, 240);
			this.txtNciRspName.Name = "txtNciRspName";
			this.txtNciRspName.ReadOnly = true;
			this.txtNciRspName.Size = new System.Drawing.Size(233, 20);
			this.txtNciRspName.TabIndex = 22;
			// 
			// txtNciCmdName
			// 
			this.txtNciCmdName.Location = new System.Drawing.Point(557, 120);
			this.txtNciCmdName.Name = "txtNciCmdName";
			this.txtNciCmdName.ReadOnly = true;
			this.txtNciCmdName.Size = new System.Drawing.Size(233, 20);
			this.txtNciCmdName.TabIndex = 21;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(178, 123);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(343, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "Note: Enter space delimited hex values. Length must be 3 to 258 bytes.";
			// 
			// bnSendNciCmd
			// 
			this.bnSendNciCmd.Location = new System.Drawing.Point(25, 52);
			this.bnSendNciCmd.Name = "bnSendNciCmd";
			this.bnSendNciCmd.Size = new System.Drawing.Size(110, 33);
			this.bnSendNciCmd.TabIndex = 10;
			this.bnSendNciCmd.Text = "Send NCI cmd";
			// 
			// txtI2CWriteSlaveId
			// 
			this.txtI2CWriteSlaveId.Location = new System.Drawing.Point(116, 25);
			this.txtI2CWriteSlaveId.Name = "txtI2CWriteSlaveId";
			this.txtI2CWriteSlaveId.Size = new System.Drawing.Size(58, 20);
			this.txtI2CWriteSlaveId.TabIndex = 11;
			// 
			// txtI2CWriteAddressList
			// 
			this.txtI2CWriteAddressList.Location = new System.Drawing.Point(116, 63);
			this.txtI2CWriteAddressList.Name = "txtI2CWriteAddressList";
			this.txtI2CWriteAddressList.Size = new System.Drawing.Size(233, 20);
			this.txtI2CWriteAddressList.TabIndex = 12;
			// 
			// txtI2CWriteValueList
			// 
			this.txtI2CWriteValueList.Location = new System.Drawing.Point(116, 115);
			this.txtI2CWriteValueList.Name = "txtI2CWriteValueList";
			this.txtI2CWriteValueList.Size = new System.Drawing.Size(233, 20);
			this.txtI2CWriteValueList.TabIndex = 13;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 13);
			this.label4.TabIndex = 14;
			this.label4.Text = "I2C Slave ID";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(20, 70);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 13);
			this.label5.TabIndex = 15;
			this.label5.Text = "Address List";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(20, 118);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(58, 13);
			this.label6.TabIndex = 16;
			this.label6.Text = "Values List";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(116, 94);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(218, 13);
			this.label7.TabIndex = 12;
			this.label7.Text = "Note: Enter 1-15 space delimited hex values.";
			// 
			// txtI2CWriteStatus
			// 
			this.txtI2CWriteStatus.Location = new System.Drawing.Point(116, 156);
			this.txtI2CWriteStatus.Name = "txtI2CWriteStatus";
			this.txtI2CWriteStatus.ReadOnly = true;
			this.txtI2CWriteStatus.Size = new System.Drawing.Size(58, 20);
			this.txtI2CWriteStatus.TabIndex = 17;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(20, 163);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(86, 13);
			this.label8.TabIndex = 18;
			this.label8.Text = "I2C Slave Status";
			// 
			// grpI2CWrite
			// 
			this.grpI2CWrite.Controls.Add(this.bnI2CWrite);
			this.grpI2CWrite.Controls.Add(this.label8);
			this.grpI2CWrite.Controls.Add(this.txtI2CWriteStatus);
			this.grpI2CWrite.Controls.Add(this.label7);
			this.grpI2CWrite.Controls.Add(this.label6);
			this.grpI2CWrite.Controls.Add(this.label5);
			this.grpI2CWrite.Controls.Add(this.label4);
			this.grpI2CWrite.Controls.Add(this.txtI2CWriteValueList);
			this.grpI2CWrite.Controls.Add(this.txtI2CWriteAddressList);
			this.grpI2CWrite.Controls.Add(this.txtI2CWriteSlaveId);
			this.grpI2CWrite.Location = new System.Drawing.Point(861, 512);
			this.grpI2CWrite.Name = "grpI2CWrite";
			this.grpI2CWrite.Size = new System.Drawing.Size(375, 188);
			this.grpI2CWrite.TabIndex = 19;
			this.grpI2CWrite.TabStop = false;
			this.grpI2CWrite.Text = "I2C Slave Write";
			// 
			// bnI2CWrite
			// 
			this.bnI2CWrite.Location = new System.Drawing.Point(239, 20);
			this.bnI2CWrite.Name = "bnI2CWrite";
			this.bnI2CWrite.Size = new System.Drawing.Size(110, 29);
			this.bnI2CWrite.TabIndex = 12;
			this.bnI2CWrite.Text = "I2C Write";
			// 
			// grpI2CRead
			// 
			this.grpI2CRead.Controls.Add(this.label14);
			this.grpI2CRead.Controls.Add(this.txtI2CReadAddressListOutput);
			this.grpI2CRead.Controls.Add(this.bnI2CRead);
			this.grpI2CRead.Controls.Add(this.label9);
			this.grpI2CRead.Controls.Add(this.txtI2CReadStatus);
			this.grpI2CRead.Controls.Add(this.label10);
			this.grpI2CRead.Controls.Add(this.label11);
			this.grpI2CRead.Controls.Add(this.label12);
			this.grpI2CRead.Controls.Add(this.label13);
			this.grpI2CRead.Controls.Add(this.txtI2CReadValueListOutput);
			this.grpI2CRead.Controls.Add(this.txtI2CReadAddressListInput);
			this.grpI2CRead.Controls.Add(this.txtI2CReadSlaveId);
			this.grpI2CRead.Location = new System.Drawing.Point(861, 716);
			this.grpI2CRead.Name = "grpI2CRead";
			this.grpI2CRead.Size = new System.Drawing.Size(375, 231);
			this.grpI2CRead.TabIndex = 20;
			this.grpI2CRead.TabStop = false;
			this.grpI2CRead.Text = "I2C Slave Read";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(20, 119);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(77, 26);
			this.label14.TabIndex = 20;
			this.label14.Text = "Addresses that\r\nwere Read";
			// 
			// txtI2CReadAddressListOutput
			// 
			this.txtI2CReadAddressListOutput.Location = new System.Drawing.Point(116, 119);
			this.txtI2CReadAddressListOutput.Name = "txtI2CReadAddressListOutput";
			this.txtI2CReadAddressListOutput.ReadOnly = true;
			this.txtI2CReadAddressListOutput.Size = new System.Drawing.Size(233, 20);
			this.txtI2CReadAddressListOutput.TabIndex = 19;
			// 
			// bnI2CRead
			// 
			this.bnI2CRead.Location = new System.Drawing.Point(239, 25);
			this.bnI2CRead.Name = "bnI2CRead";
			this.bnI2CRead.Size = new System.Drawing.Size(110, 28);
			this.bnI2CRead.TabIndex = 12;
			this.bnI2CRead.Text = "I2C Read";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(20, 203);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(86, 13);
			this.label9.TabIndex = 18;
			this.label9.Text = "I2C Slave Status";
			// 
			// txtI2CReadStatus
			// 
			this.txtI2CReadStatus.Location = new System.Drawing.Point(116, 196);
			this.txtI2CReadStatus.Name = "txtI2CReadStatus";
			this.txtI2CReadStatus.ReadOnly = true;
			this.txtI2CReadStatus.Size = new System.Drawing.Size(58, 20);
			this.txtI2CReadStatus.TabIndex = 17;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(116, 103);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(218, 13);
			this.label10.TabIndex = 12;
			this.label10.Text = "Note: Enter 1-15 space delimited hex values.";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(20, 160);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(68, 13);
			this.label11.TabIndex = 16;
			this.label11.Text = "Values Read";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(20, 80);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 26);
			this.label12.TabIndex = 15;
			this.label12.Text = "Addresses\r\nto Read";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(20, 33);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(67, 13);
			this.label13.TabIndex = 14;
			this.label13.Text = "I2C Slave ID";
			// 
			// txtI2CReadValueListOutput
			// 
			this.txtI2CReadValueListOutput.Location = new System.Drawing.Point(116, 153);
			this.txtI2CReadValueListOutput.Name = "txtI2CReadValueListOutput";
			this.txtI2CReadValueListOutput.ReadOnly = true;
			this.txtI2CReadValueListOutput.Size = new System.Drawing.Size(233, 20);
			this.txtI2CReadValueListOutput.TabIndex = 13;
			// 
			// txtI2CReadAddressListInput
			// 
			this.txtI2CReadAddressListInput.Location = new System.Drawing.Point(116, 80);
			this.txtI2CReadAddressListInput.Name = "txtI2CReadAddressListInput";
			this.txtI2CReadAddressListInput.Size = new System.Drawing.Size(233, 20);
			this.txtI2CReadAddressListInput.TabIndex = 12;
			// 
			// txtI2CReadSlaveId
			// 
			this.txtI2CReadSlaveId.Location = new System.Drawing.Point(116, 30);
			this.txtI2CReadSlaveId.Name = "txtI2CReadSlaveId";
			this.txtI2CReadSlaveId.Size = new System.Drawing.Size(58, 20);
			this.txtI2CReadSlaveId.TabIndex = 11;
			// 
			// txtLogDisplay
			// 
			this.txtLogDisplay.Location = new System.Drawing.Point(27, 64);
			this.txtLogDisplay.Multiline = true;
			this.txtLogDisplay.Name = "txtLogDisplay";
			this.txtLogDisplay.ReadOnly = true;
			this.txtLogDisplay.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLogDisplay.Size = new System.Drawing.Size(763, 185);
			this.txtLogDisplay.TabIndex = 23;
			this.txtLogDisplay.Text = resources.GetString("txtLogDisplay.Text");
			// 
			// grpLogPackets
			// 
			this.grpLogPackets.Controls.Add(this.bnClearLogs);
			this.grpLogPackets.Controls.Add(this.bnGetLogs);
			this.grpLogPackets.Controls.Add(this.bnEnableLogs);
			this.grpLogPackets.Controls.Add(this.txtLogDisplay);
			this.grpLogPackets.Location = new System.Drawing.Point(29, 301);
			this.grpLogPackets.Name = "grpLogPackets";
			this.grpLogPackets.Size = new System.Drawing.Size(815, 268);
			this.grpLogPackets.TabIndex = 24;
			this.grpLogPackets.TabStop = false;
			this.grpLogPackets.Text = "NFC Log Packets (for NCI Notification messages)";
			// 
			// bnClearLogs
			// 
			this.bnClearLogs.Location = new System.Drawing.Point(345, 19);
			this.bnClearLogs.Name = "bnClearLogs";
			this.bnClearLogs.Size = new System.Drawing.Size(110, 29);
			this.bnClearLogs.TabIndex = 25;
			this.bnClearLogs.Text = "Clear Logs";
			// 
			// bnGetLogs
			// 
			this.bnGetLogs.Location = new System.Drawing.Point(181, 19);
			this.bnGetLogs.Name = "bnGetLogs";
			this.bnGetLogs.Size = new System.Drawing.Size(110, 29);
			this.bnGetLogs.TabIndex = 24;
			this.bnGetLogs.Text = "Get Logs";
			// 
			// bnEnableLogs
			// 
			this.bnEnableLogs.Location = new System.Drawing.Point(27, 19);
			this.bnEnableLogs.Name = "bnEnableLogs";
			this.bnEnableLogs.Size = new System.Drawing.Size(110, 29);
			this.bnEnableLogs.TabIndex = 19;
			this.bnEnableLogs.Text = "Enable Logs";
			// 
			// txtTagDescription
			// 
			this.txtTagDescription.Location = new System.Drawing.Point(23, 93);
			this.txtTagDescription.Multiline = true;
			this.txtTagDescription.Name = "txtTagDescription";
			this.txtTagDescription.ReadOnly = true;
			this.txtTagDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTagDescription.Size = new System.Drawing.Size(331, 77);
			this.txtTagDescription.TabIndex = 23;
			this.txtTagDescription.Text = "Enable Logs first.\r\nThen press a Poll button.\r\nThen place a tag near the NFC ant" +
				"enna.\r\nThen press the Detect Tag button.";
			// 
			// bnPollingMode
			// 
			this.bnPollingMode.Location = new System.Drawing.Point(23, 21);
			this.bnPollingMode.Name = "bnPollingMode";
			this.bnPollingMode.Size = new System.Drawing.Size(92, 29);
			this.bnPollingMode.TabIndex = 26;
			this.bnPollingMode.Text = "Poll All Types";
			// 
			// bnDetectTags
			// 
			this.bnDetectTags.Location = new System.Drawing.Point(262, 41);
			this.bnDetectTags.Name = "bnDetectTags";
			this.bnDetectTags.Size = new System.Drawing.Size(92, 29);
			this.bnDetectTags.TabIndex = 27;
			this.bnDetectTags.Text = "Detect Tag";
			// 
			// grpTagDetection
			// 
			this.grpTagDetection.Controls.Add(this.bnPollTypeF);
			this.grpTagDetection.Controls.Add(this.bnPollTypeB);
			this.grpTagDetection.Controls.Add(this.bnPollTypeA);
			this.grpTagDetection.Controls.Add(this.bnDetectTags);
			this.grpTagDetection.Controls.Add(this.bnPollingMode);
			this.grpTagDetection.Controls.Add(this.txtTagDescription);
			this.grpTagDetection.Location = new System.Drawing.Point(861, 17);
			this.grpTagDetection.Name = "grpTagDetection";
			this.grpTagDetection.Size = new System.Drawing.Size(375, 187);
			this.grpTagDetection.TabIndex = 28;
			this.grpTagDetection.TabStop = false;
			this.grpTagDetection.Text = "Tag Detection (Passive Polling Mode)";
			// 
			// bnPollTypeF
			// 
			this.bnPollTypeF.Location = new System.Drawing.Point(139, 56);
			this.bnPollTypeF.Name = "bnPollTypeF";
			this.bnPollTypeF.Size = new System.Drawing.Size(92, 29);
			this.bnPollTypeF.TabIndex = 30;
			this.bnPollTypeF.Text = "Poll Type F";
			// 
			// bnPollTypeB
			// 
			this.bnPollTypeB.Location = new System.Drawing.Point(139, 22);
			this.bnPollTypeB.Name = "bnPollTypeB";
			this.bnPollTypeB.Size = new System.Drawing.Size(92, 29);
			this.bnPollTypeB.TabIndex = 29;
			this.bnPollTypeB.Text = "Poll Type B";
			// 
			// bnPollTypeA
			// 
			this.bnPollTypeA.Location = new System.Drawing.Point(23, 56);
			this.bnPollTypeA.Name = "bnPollTypeA";
			this.bnPollTypeA.Size = new System.Drawing.Size(92, 29);
			this.bnPollTypeA.TabIndex = 28;
			this.bnPollTypeA.Text = "Poll Type A";
			// 
			// grpFieldDetection
			// 
			this.grpFieldDetection.Controls.Add(this.bnListenTypeF);
			this.grpFieldDetection.Controls.Add(this.bnListenTypeB);
			this.grpFieldDetection.Controls.Add(this.bnListenTypeA);
			this.grpFieldDetection.Controls.Add(this.bnDetectField);
			this.grpFieldDetection.Controls.Add(this.bnListeningMode);
			this.grpFieldDetection.Controls.Add(this.txtFieldDescription);
			this.grpFieldDetection.Location = new System.Drawing.Point(861, 210);
			this.grpFieldDetection.Name = "grpFieldDetection";
			this.grpFieldDetection.Size = new System.Drawing.Size(375, 187);
			this.grpFieldDetection.TabIndex = 31;
			this.grpFieldDetection.TabStop = false;
			this.grpFieldDetection.Text = "Field Detection (Passive Listening Mode)";
			// 
			// bnListenTypeF
			// 
			this.bnListenTypeF.Location = new System.Drawing.Point(139, 56);
			this.bnListenTypeF.Name = "bnListenTypeF";
			this.bnListenTypeF.Size = new System.Drawing.Size(92, 29);
			this.bnListenTypeF.TabIndex = 30;
			this.bnListenTypeF.Text = "Listen Type F";
			// 
			// bnListenTypeB
			// 
			this.bnListenTypeB.Location = new System.Drawing.Point(139, 22);
			this.bnListenTypeB.Name = "bnListenTypeB";
			this.bnListenTypeB.Size = new System.Drawing.Size(92, 29);
			this.bnListenTypeB.TabIndex = 29;
			this.bnListenTypeB.Text = "Listen Type B";
			// 
			// bnListenTypeA
			// 
			this.bnListenTypeA.Location = new System.Drawing.Point(23, 56);
			this.bnListenTypeA.Name = "bnListenTypeA";
			this.bnListenTypeA.Size = new System.Drawing.Size(92, 29);
			this.bnListenTypeA.TabIndex = 28;
			this.bnListenTypeA.Text = "Listen Type A";
			// 
			// bnDetectField
			// 
			this.bnDetectField.Location = new System.Drawing.Point(262, 41);
			this.bnDetectField.Name = "bnDetectField";
			this.bnDetectField.Size = new System.Drawing.Size(92, 29);
			this.bnDetectField.TabIndex = 27;
			this.bnDetectField.Text = "Detect Field";
			// 
			// bnListeningMode
			// 
			this.bnListeningMode.Location = new System.Drawing.Point(23, 21);
			this.bnListeningMode.Name = "bnListeningMode";
			this.bnListeningMode.Size = new System.Drawing.Size(92, 29);
			this.bnListeningMode.TabIndex = 26;
			this.bnListeningMode.Text = "Listen All Types";
			// 
			// txtFieldDescription
			// 
			this.txtFieldDescription.Location = new System.Drawing.Point(23, 93);
			this.txtFieldDescription.Multiline = true;
			this.txtFieldDescription.Name = "txtFieldDescription";
			this.txtFieldDescription.ReadOnly = true;
			this.txtFieldDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtFieldDescription.Size = new System.Drawing.Size(331, 77);
			this.txtFieldDescription.TabIndex = 23;
			this.txtFieldDescription.Text = "Enable Logs first.\r\nThen press a Listen button.\r\nThen enable a field at the NFC a" +
				"ntenna with a separate device.\r\nThen press the Detect Field button.";
			// 
			// grpNciSequence
			// 
			this.grpNciSequence.Controls.Add(this.bnFileBrowse);
			this.grpNciSequence.Controls.Add(this.bnExecuteSequence);
			this.grpNciSequence.Controls.Add(this.txtNciSequenceFilename);
			this.grpNciSequence.Controls.Add(this.txtNciSequenceOutput);
			this.grpNciSequence.Location = new System.Drawing.Point(29, 587);
			this.grpNciSequence.Name = "grpNciSequence";
			this.grpNciSequence.Size = new System.Drawing.Size(815, 268);
			this.grpNciSequence.TabIndex = 26;
			this.grpNciSequence.TabStop = false;
			this.grpNciSequence.Text = "NCI Command Sequencing with text files";
			// 
			// bnFileBrowse
			// 
			this.bnFileBrowse.Location = new System.Drawing.Point(629, 29);
			this.bnFileBrowse.Name = "bnFileBrowse";
			this.bnFileBrowse.Size = new System.Drawing.Size(30, 20);
			this.bnFileBrowse.TabIndex = 24;
			this.bnFileBrowse.Text = "...";
			this.bnFileBrowse.Click += new System.EventHandler(this.bnFileBrowse_Click);
			// 
			// bnExecuteSequence
			// 
			this.bnExecuteSequence.Location = new System.Drawing.Point(680, 19);
			this.bnExecuteSequence.Name = "bnExecuteSequence";
			this.bnExecuteSequence.Size = new System.Drawing.Size(110, 33);
			this.bnExecuteSequence.TabIndex = 23;
			this.bnExecuteSequence.Text = "Execute Sequence";
			// 
			// txtNciSequenceFilename
			// 
			this.txtNciSequenceFilename.Location = new System.Drawing.Point(28, 29);
			this.txtNciSequenceFilename.Name = "txtNciSequenceFilename";
			this.txtNciSequenceFilename.Size = new System.Drawing.Size(576, 20);
			this.txtNciSequenceFilename.TabIndex = 19;
			this.txtNciSequenceFilename.Text = "filename of text file with NCI Command Sequence";
			// 
			// txtNciSequenceOutput
			// 
			this.txtNciSequenceOutput.Location = new System.Drawing.Point(27, 64);
			this.txtNciSequenceOutput.Multiline = true;
			this.txtNciSequenceOutput.Name = "txtNciSequenceOutput";
			this.txtNciSequenceOutput.ReadOnly = true;
			this.txtNciSequenceOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNciSequenceOutput.Size = new System.Drawing.Size(763, 185);
			this.txtNciSequenceOutput.TabIndex = 23;
			this.txtNciSequenceOutput.Text = "Enable Logs before sending NCI commands\r\n\r\nEnter a filename above of a NCI command" +
				" sequence text file.\r\n\r\nThen click the \"Execute Sequence\" button.";
			// 
			// grpTXCW
			// 
			this.grpTXCW.Controls.Add(this.bnTxCwOff);
			this.grpTXCW.Controls.Add(this.bnTxCwOn);
			this.grpTXCW.Location = new System.Drawing.Point(861, 414);
			this.grpTXCW.Name = "grpTXCW";
			this.grpTXCW.Size = new System.Drawing.Size(374, 82);
			this.grpTXCW.TabIndex = 32;
			this.grpTXCW.TabStop = false;
			this.grpTXCW.Text = "TX CW On/Off (requires chip v2.1 or later)";
			// 
			// bnTxCwOff
			// 
			this.bnTxCwOff.Location = new System.Drawing.Point(171, 29);
			this.bnTxCwOff.Name = "bnTxCwOff";
			this.bnTxCwOff.Size = new System.Drawing.Size(110, 29);
			this.bnTxCwOff.TabIndex = 27;
			this.bnTxCwOff.Text = "TX OFF";
			// 
			// bnTxCwOn
			// 
			this.bnTxCwOn.Location = new System.Drawing.Point(23, 29);
			this.bnTxCwOn.Name = "bnTxCwOn";
			this.bnTxCwOn.Size = new System.Drawing.Size(110, 29);
			this.bnTxCwOn.TabIndex = 26;
			this.bnTxCwOn.Text = "TX ON";
			// 
			// txtSWP1Description
			// 
			this.txtSWP1Description.Location = new System.Drawing.Point(23, 54);
			this.txtSWP1Description.Multiline = true;
			this.txtSWP1Description.Name = "txtSWP1Description";
			this.txtSWP1Description.ReadOnly = true;
			this.txtSWP1Description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSWP1Description.Size = new System.Drawing.Size(331, 77);
			this.txtSWP1Description.TabIndex = 31;
			this.txtSWP1Description.Text = "Ensure that SIM is inserted.\r\nEnable Logs.\r\nThen press the Detect SWP1 button.";
			// 
			// bnDetectSWP1
			// 
			this.bnDetectSWP1.Location = new System.Drawing.Point(23, 19);
			this.bnDetectSWP1.Name = "bnDetectSWP1";
			this.bnDetectSWP1.Size = new System.Drawing.Size(92, 29);
			this.bnDetectSWP1.TabIndex = 31;
			this.bnDetectSWP1.Text = "Detect SWP1";
			// 
			// grpSWP1Detection
			// 
			this.grpSWP1Detection.Controls.Add(this.bnDetectSWP1);
			this.grpSWP1Detection.Controls.Add(this.txtSWP1Description);
			this.grpSWP1Detection.Location = new System.Drawing.Point(861, 966);
			this.grpSWP1Detection.Name = "grpSWP1Detection";
			this.grpSWP1Detection.Size = new System.Drawing.Size(374, 146);
			this.grpSWP1Detection.TabIndex = 33;
			this.grpSWP1Detection.TabStop = false;
			this.grpSWP1Detection.Text = "SWP1 Detection";
			// 
			// grpSelfTest
			// 
			this.grpSelfTest.Controls.Add(this.grpNFCEEInterfaces);
			this.grpSelfTest.Controls.Add(this.grpRfOscLimits);
			this.grpSelfTest.Controls.Add(this.txtSelfTestResult);
			this.grpSelfTest.Controls.Add(this.bnSelfTest);
			this.grpSelfTest.Location = new System.Drawing.Point(29, 876);
			this.grpSelfTest.Name = "grpSelfTest";
			this.grpSelfTest.Size = new System.Drawing.Size(815, 288);
			this.grpSelfTest.TabIndex = 34;
			this.grpSelfTest.TabStop = false;
			this.grpSelfTest.Text = "Self Test (requires chip v3.0 or later)";
			// 
			// grpNFCEEInterfaces
			// 
			this.grpNFCEEInterfaces.Controls.Add(this.chkSWP2);
			this.grpNFCEEInterfaces.Controls.Add(this.chkSWP1);
			this.grpNFCEEInterfaces.Location = new System.Drawing.Point(144, 16);
			this.grpNFCEEInterfaces.Name = "grpNFCEEInterfaces";
			this.grpNFCEEInterfaces.Size = new System.Drawing.Size(114, 96);
			this.grpNFCEEInterfaces.TabIndex = 35;
			this.grpNFCEEInterfaces.TabStop = false;
			this.grpNFCEEInterfaces.Text = "NFCEE Interfaces";
			// 
			// chkSWP2
			// 
			this.chkSWP2.AutoSize = true;
			this.chkSWP2.Checked = true;
			this.chkSWP2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSWP2.Location = new System.Drawing.Point(22, 66);
			this.chkSWP2.Name = "chkSWP2";
			this.chkSWP2.Size = new System.Drawing.Size(77, 17);
			this.chkSWP2.TabIndex = 1;
			this.chkSWP2.Text = "test SWP2";
			this.chkSWP2.UseVisualStyleBackColor = true;
			// 
			// chkSWP1
			// 
			this.chkSWP1.AutoSize = true;
			this.chkSWP1.Checked = true;
			this.chkSWP1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSWP1.Location = new System.Drawing.Point(22, 32);
			this.chkSWP1.Name = "chkSWP1";
			this.chkSWP1.Size = new System.Drawing.Size(77, 17);
			this.chkSWP1.TabIndex = 0;
			this.chkSWP1.Text = "test SWP1";
			this.chkSWP1.UseVisualStyleBackColor = true;
			// 
			// grpRfOscLimits
			// 
			this.grpRfOscLimits.Controls.Add(this.label21);
			this.grpRfOscLimits.Controls.Add(this.txtRFOscLL);
			this.grpRfOscLimits.Controls.Add(this.txtRFOscLL512);
			this.grpRfOscLimits.Controls.Add(this.label20);
			this.grpRfOscLimits.Controls.Add(this.label23);
			this.grpRfOscLimits.Controls.Add(this.label22);
			this.grpRfOscLimits.Controls.Add(this.label19);
			this.grpRfOscLimits.Controls.Add(this.txtRFOscUL);
			this.grpRfOscLimits.Controls.Add(this.txtRFOscUL512);
			this.grpRfOscLimits.Controls.Add(this.txtRFOscAdec);
			this.grpRfOscLimits.Controls.Add(this.txtRFOscBdec);
			this.grpRfOscLimits.Controls.Add(this.txtRFOscAhex);
			this.grpRfOscLimits.Controls.Add(this.txtRFOscBhex);
			this.grpRfOscLimits.Controls.Add(this.label17);
			this.grpRfOscLimits.Controls.Add(this.label15);
			this.grpRfOscLimits.Controls.Add(this.label16);
			this.grpRfOscLimits.Location = new System.Drawing.Point(266, 16);
			this.grpRfOscLimits.Name = "grpRfOscLimits";
			this.grpRfOscLimits.Size = new System.Drawing.Size(524, 96);
			this.grpRfOscLimits.TabIndex = 41;
			this.grpRfOscLimits.TabStop = false;
			this.grpRfOscLimits.Text = "RF Osc test limits";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(475, 16);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(24, 13);
			this.label21.TabIndex = 40;
			this.label21.Text = "hex";
			// 
			// txtRFOscLL
			// 
			this.txtRFOscLL.Location = new System.Drawing.Point(97, 37);
			this.txtRFOscLL.Name = "txtRFOscLL";
			this.txtRFOscLL.Size = new System.Drawing.Size(59, 20);
			this.txtRFOscLL.TabIndex = 26;
			this.txtRFOscLL.Text = "103936";
			this.txtRFOscLL.TextChanged += new System.EventHandler(this.txtRFOscLL_TextChanged);
			this.txtRFOscLL.Leave += new System.EventHandler(this.txtRFOscLL_Leave);
			// 
			// txtRFOscLL512
			// 
			this.txtRFOscLL512.Location = new System.Drawing.Point(208, 37);
			this.txtRFOscLL512.Name = "txtRFOscLL512";
			this.txtRFOscLL512.ReadOnly = true;
			this.txtRFOscLL512.Size = new System.Drawing.Size(58, 20);
			this.txtRFOscLL512.TabIndex = 27;
			this.txtRFOscLL512.Text = "103936";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(417, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(43, 13);
			this.label20.TabIndex = 39;
			this.label20.Text = "decimal";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(288, 65);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(125, 13);
			this.label23.TabIndex = 41;
			this.label23.Text = "B = actual limit/512 - 275";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(289, 40);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(125, 13);
			this.label22.TabIndex = 35;
			this.label22.Text = "A = actual limit/512 - 203";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(184, 8);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(104, 26);
			this.label19.TabIndex = 38;
			this.label19.Text = "actual limit truncated\r\nto a multiple of 512";
			// 
			// txtRFOscUL
			// 
			this.txtRFOscUL.Location = new System.Drawing.Point(96, 64);
			this.txtRFOscUL.Name = "txtRFOscUL";
			this.txtRFOscUL.Size = new System.Drawing.Size(59, 20);
			this.txtRFOscUL.TabIndex = 28;
			this.txtRFOscUL.Text = "140800";
			this.txtRFOscUL.TextChanged += new System.EventHandler(this.txtRFOscUL_TextChanged);
			this.txtRFOscUL.Leave += new System.EventHandler(this.txtRFOscUL_Leave);
			// 
			// txtRFOscUL512
			// 
			this.txtRFOscUL512.Location = new System.Drawing.Point(208, 63);
			this.txtRFOscUL512.Name = "txtRFOscUL512";
			this.txtRFOscUL512.ReadOnly = true;
			this.txtRFOscUL512.Size = new System.Drawing.Size(58, 20);
			this.txtRFOscUL512.TabIndex = 29;
			this.txtRFOscUL512.Text = "140800";
			// 
			// txtRFOscAdec
			// 
			this.txtRFOscAdec.Location = new System.Drawing.Point(420, 36);
			this.txtRFOscAdec.Name = "txtRFOscAdec";
			this.txtRFOscAdec.ReadOnly = true;
			this.txtRFOscAdec.Size = new System.Drawing.Size(34, 20);
			this.txtRFOscAdec.TabIndex = 30;
			this.txtRFOscAdec.Text = "0";
			// 
			// txtRFOscBdec
			// 
			this.txtRFOscBdec.Location = new System.Drawing.Point(420, 60);
			this.txtRFOscBdec.Name = "txtRFOscBdec";
			this.txtRFOscBdec.ReadOnly = true;
			this.txtRFOscBdec.Size = new System.Drawing.Size(34, 20);
			this.txtRFOscBdec.TabIndex = 31;
			this.txtRFOscBdec.Text = "0";
			// 
			// txtRFOscAhex
			// 
			this.txtRFOscAhex.Location = new System.Drawing.Point(469, 36);
			this.txtRFOscAhex.Name = "txtRFOscAhex";
			this.txtRFOscAhex.ReadOnly = true;
			this.txtRFOscAhex.Size = new System.Drawing.Size(40, 20);
			this.txtRFOscAhex.TabIndex = 32;
			this.txtRFOscAhex.Text = "0x00";
			// 
			// txtRFOscBhex
			// 
			this.txtRFOscBhex.Location = new System.Drawing.Point(469, 62);
			this.txtRFOscBhex.Name = "txtRFOscBhex";
			this.txtRFOscBhex.ReadOnly = true;
			this.txtRFOscBhex.Size = new System.Drawing.Size(40, 20);
			this.txtRFOscBhex.TabIndex = 33;
			this.txtRFOscBhex.Text = "0x00";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(94, 20);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(61, 13);
			this.label17.TabIndex = 36;
			this.label17.Text = "desired limit";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(13, 40);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(60, 13);
			this.label15.TabIndex = 34;
			this.label15.Text = "Lower Limit";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(13, 67);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(60, 13);
			this.label16.TabIndex = 35;
			this.label16.Text = "Upper Limit";
			// 
			// txtSelfTestResult
			// 
			this.txtSelfTestResult.Location = new System.Drawing.Point(27, 118);
			this.txtSelfTestResult.Multiline = true;
			this.txtSelfTestResult.Name = "txtSelfTestResult";
			this.txtSelfTestResult.ReadOnly = true;
			this.txtSelfTestResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSelfTestResult.Size = new System.Drawing.Size(763, 153);
			this.txtSelfTestResult.TabIndex = 25;
			this.txtSelfTestResult.Text = "Enable Logs before performing Self Test.\r\n\r\nSelect the SWP connections to test.\r\n" +
				"\r\nAdjust the RF Osc test limits.\r\n\r\nThen click the \"Perform Self Test\" button.";
			// 
			// bnSelfTest
			// 
			this.bnSelfTest.Location = new System.Drawing.Point(28, 43);
			this.bnSelfTest.Name = "bnSelfTest";
			this.bnSelfTest.Size = new System.Drawing.Size(110, 33);
			this.bnSelfTest.TabIndex = 25;
			this.bnSelfTest.Text = "Perform Self Test";
			// 
			// pageNFC
			// 
			this.Controls.Add(this.grpSelfTest);
			this.Controls.Add(this.grpSWP1Detection);
			this.Controls.Add(this.grpTXCW);
			this.Controls.Add(this.grpNciSequence);
			this.Controls.Add(this.grpFieldDetection);
			this.Controls.Add(this.grpTagDetection);
			this.Controls.Add(this.grpLogPackets);
			this.Controls.Add(this.grpI2CRead);
			this.Controls.Add(this.grpI2CWrite);
			this.Controls.Add(this.grpNciCmdRsp);
			this.Name = "pageNFC";
			this.Size = new System.Drawing.Size(1248, 1306);
			this.grpNciCmdRsp.ResumeLayout(false);
			this.grpNciCmdRsp.PerformLayout();
			this.grpI2CWrite.ResumeLayout(false);
			this.grpI2CWrite.PerformLayout();
			this.grpI2CRead.ResumeLayout(false);
			this.grpI2CRead.PerformLayout();
			this.grpLogPackets.ResumeLayout(false);
			this.grpLogPackets.PerformLayout();
			this.grpTagDetection.ResumeLayout(false);
			this.grpTagDetection.PerformLayout();
			this.grpFieldDetection.ResumeLayout(false);
			this.grpFieldDetection.PerformLayout();
			this.grpNciSequence.ResumeLayout(false);
			this.grpNciSequence.PerformLayout();
			this.grpTXCW.ResumeLayout(false);
			this.grpSWP1Detection.ResumeLayout(false);
			this.grpSWP1Detection.PerformLayout();
			this.grpSelfTest.ResumeLayout(false);
			this.grpSelfTest.PerformLayout();
			this.grpNFCEEInterfaces.ResumeLayout(false);
			this.grpNFCEEInterfaces.PerformLayout();
			this.grpRfOscLimits.ResumeLayout(false);
			this.grpRfOscLimits.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Overwrites any typed packet, then clicks Send so the fixed packet goes through the Send
		/// NCI action and fills its response and name boxes. No separate action is configured for
		/// this button.
		/// </summary>
		private void bnCoreReset_Click(object sender, System.EventArgs e)
		{
			txtNciCmdPkt.Text = "20 00 01 01";
			this.bnSendNciCmd.PerformClick();
		}

		/// <summary>
		/// Same route as Core Reset, using a different fixed packet written into the command box.
		/// </summary>
		private void bnCoreInit_Click(object sender, System.EventArgs e)
		{
			txtNciCmdPkt.Text = "20 01 00";
			this.bnSendNciCmd.PerformClick();
		}

		/// <summary>
		/// Runs on every text change, so the derived boxes track each keystroke. A = floor(limit /
		/// 512) - 203, shown in decimal and as a hex byte.
		/// </summary>
		private void txtRFOscLL_TextChanged(object sender, System.EventArgs e)
		{
			uint userLimit;
			uint tempA;
			sbyte calculatedA;

			// Empty, non-digit, negative or too-large text fails to parse and leaves the previous
			// derived values on screen.
			if (!UInt32.TryParse(txtRFOscLL.Text, out userLimit))
				return;
			// Integer division truncates; 110000 gives 214, since 214 * 512 = 109568.
			tempA = userLimit / 512;
			// 214 - 203 = 11. The default 103936 / 512 = 203 gives A = 0. Below 203 the uint
			// subtraction wraps and the default unchecked cast keeps the low byte, so 75 - 203
			// becomes -128.
			calculatedA = (sbyte) (tempA - 203);
			// Shows the limit actually representable: 110000 displays as 109568.
			txtRFOscLL512.Text = System.Convert.ToString(512 * tempA);
			txtRFOscAdec.Text = System.Convert.ToString(calculatedA);
			// X2 on an sbyte prints its single byte, so 11 shows as 0x0B and -128 as 0x80.
			txtRFOscAhex.Text = String.Format("0x{0:X2}",calculatedA);
		}

		/// <summary>
		/// Mirror of the lower-limit handler with offset 275: 150000 / 512 = 292, B = 17, shown as
		/// 0x11. The default 140800 / 512 = 275 gives B = 0.
		/// </summary>
		private void txtRFOscUL_TextChanged(object sender, System.EventArgs e)
		{
			uint userLimit;
			uint tempB;
			sbyte calculatedB;

			if (!UInt32.TryParse(txtRFOscUL.Text, out userLimit))
				return;
			tempB = userLimit / 512;
			calculatedB = (sbyte) (tempB - 275);
			txtRFOscUL512.Text = System.Convert.ToString(512 * tempB);
			txtRFOscBdec.Text = System.Convert.ToString(calculatedB);
			txtRFOscBhex.Text = String.Format("0x{0:X2}",calculatedB);
		}

		/// <summary>
		/// The bounds map exactly onto the sbyte range of A: 38400 / 512 = 75 gives 75 - 203 =
		/// -128, and 168960 / 512 = 330 gives 127.
		/// </summary>
		private void txtRFOscLL_Leave(object sender, System.EventArgs e)
		{
			// Limits for Lower Limit are 38400 <= LL <= 168960
			textBoxRangeCheck_OnLeave(sender, e, 38400, 168960);
			// Recomputes the derived boxes from whatever text the box holds once the range check
			// has run.
			this.txtRFOscLL_TextChanged(sender, e);
		}

		/// <summary>
		/// The bounds map exactly onto the sbyte range of B: 75264 / 512 = 147 gives -128, and
		/// 205824 / 512 = 402 gives 127.
		/// </summary>
		private void txtRFOscUL_Leave(object sender, System.EventArgs e)
		{
			// Limits for Upper Limit are 75264 <= UL <= 205824
			textBoxRangeCheck_OnLeave(sender, e, 75264, 205824);
			// Recomputes the B displays from the text as left after the range check.
			this.txtRFOscUL_TextChanged(sender, e);
		}
	}
}
