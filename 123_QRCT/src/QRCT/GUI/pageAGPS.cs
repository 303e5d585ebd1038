/*
 * Builds an AGPS test page on the generic test API base class. The constructor first lays out the
 * controls, then each config method wraps one QLIB FTM command in an ftmAction and hands it, in a
 * one-element list, to a button through Actions2Button. An action carries its arguments as inputs,
 * either fixed values or a bound control, and binds its results as outputs to read-only text
 * boxes. Any control that an action reads or fills is first added to ctrlTable under its Name.
 */
namespace QRCT.GUI
{
	//
	// Summary:
	//     Summary description for pageAGPS.
	public class pageAGPS : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox3;

		private System.Windows.Forms.GroupBox groupBox6;

		private System.Windows.Forms.Label label30;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.GroupBox groupBox1;

		private System.Windows.Forms.GroupBox groupBox2;

		private System.Windows.Forms.GroupBox groupBox4;

		private System.Windows.Forms.Button bnEnableTestMode;

		private System.Windows.Forms.Button bnDisableTestMode;

		/// <summary>
		/// Together with txtSigProcTest and txtBootcodeChksum, this box is bound as an output of
		/// the self-test action and is set read-only in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.TextBox txtMemoryTest;

		private System.Windows.Forms.Button bnStartSelfTest;

		private System.Windows.Forms.TextBox txtBootcodeChksum;

		private System.Windows.Forms.TextBox txtSigProcTest;

		private System.Windows.Forms.Button bnEnableIdle;

		private System.Windows.Forms.Button bnEnableStandaloneTest;

		private System.Windows.Forms.Button bnEnableSvTrackingTest;

		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Holds the SV ID that is sent as the single byte input of the SV tracking command.
		/// </summary>
		private System.Windows.Forms.ComboBox cboSVID;

		private System.Windows.Forms.GroupBox groupBox5;

		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.Button bnGetCtoN;

		/// <summary>
		/// Output box for the C/N value, bound as a long.
		/// </summary>
		private System.Windows.Forms.TextBox txtCtoN;

		//
		// Summary:
		//     Required designer variable.
		private System.ComponentModel.IContainer components;

		//
		// Summary:
		//     pageAGPS contructor.
		public pageAGPS()
		{
			// This must run first, because every config call below reads control fields and their
			// Name values, which are only created and set here.
			InitializeComponent();
			testApiTitle = "AGPS";
			// Each config call adds its own entries to ctrlTable, and each control is registered
			// by exactly one of them.
			configEnableTestMode();
			configSelfTest();
			configIdleMode();
			configStandalone();
			configSVTracking();
			configGetCtoN();
		}

		//
		// Summary:
		//     configEnableTestMode sets up everything(such as text box, button) for event
		//     "Enable Test Mode".
		//
		//
		// Returns:
		//     void
		private void configEnableTestMode()
		{
			ftmAction ftmAction = new ftmAction(this);
			// The argument 1, sent as an unsigned char, selects enable; the twin action below
			// sends 0 for disable.
			ftmValueData ftmValueData = new ftmValueData(1, FTMDATASIZE.FTM_UCHAR);
			ftmAction.addInput(ftmValueData);
			ftmAction.apiTestName = "QLIB_FTM_AGPS_SET_TEST_MODE";
			ftmAction.testBriefDesp = "Enables AGPS Test Mode";
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			arrayList.Add(ftmAction);
			Actions2Button(arrayList, bnEnableTestMode);
			// Uses the same API name as the enable action, so the two buttons differ only in the
			// byte they send.
			ftmAction ftmAction2 = new ftmAction(this);
			ftmValueData ftmValueData2 = new ftmValueData(0, FTMDATASIZE.FTM_UCHAR);
			ftmAction2.addInput(ftmValueData2);
			ftmAction2.apiTestName = "QLIB_FTM_AGPS_SET_TEST_MODE";
			ftmAction2.testBriefDesp = "Disables AGPS Test Mode";
			System.Collections.ArrayList arrayList2 = new System.Collections.ArrayList();
			arrayList2.Add(ftmAction2);
			Actions2Button(arrayList2, bnDisableTestMode);
		}

		//
		// Summary:
		//     configSelfTest sets up everything(such as text box, button) for event "Self
		//     Test".
		//
		//
		// Returns:
		//     void
		private void configSelfTest()
		{
			// The keys come from Name, which InitializeComponent sets, so calling this before
			// layout would fail on null fields.
			ctrlTable.Add(txtMemoryTest.Name, txtMemoryTest);
			ctrlTable.Add(txtSigProcTest.Name, txtSigProcTest);
			ctrlTable.Add(txtBootcodeChksum.Name, txtBootcodeChksum);
			ftmAction ftmAction = new ftmAction(this);
			ftmCtrlData ftmCtrlData = new ftmCtrlData(txtMemoryTest, FTMDATASIZE.FTM_STRING);
			ftmCtrlData ftmCtrlData2 = new ftmCtrlData(txtSigProcTest, FTMDATASIZE.FTM_STRING);
			ftmCtrlData ftmCtrlData3 = new ftmCtrlData(txtBootcodeChksum, FTMDATASIZE.FTM_STRING);
			// The three outputs are added in the order memory test, signal processing test, boot
			// code checksum, and each is bound as a string.
			ftmAction.addOutput(ftmCtrlData);
			ftmAction.addOutput(ftmCtrlData2);
			ftmAction.addOutput(ftmCtrlData3);
			ftmAction.apiTestName = "QLIB_FTM_AGPS_SELF_TEST";
			ftmAction.testBriefDesp = "Starts a self-test of AGPS-based MSM; tests include memory test, signal processing test, and boot code checksum test.";
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			arrayList.Add(ftmAction);
			Actions2Button(arrayList, bnStartSelfTest);
		}

		//
		// Summary:
		//     configIdleMode sets up everything(such as text box, button) for event "Idle
		//     Mode".
		//
		//
		// Returns:
		//     void
		private void configIdleMode()
		{
			// Has no inputs or outputs, so a click only sends the command.
			ftmAction ftmAction = new ftmAction(this);
			ftmAction.apiTestName = "QLIB_FTM_AGPS_IDLE_MODE";
			ftmAction.testBriefDesp = "Places the Location Services Manager (LSM) task in idle mode";
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			arrayList.Add(ftmAction);
			Actions2Button(arrayList, bnEnableIdle);
		}

		//
		// Summary:
		//     configStandalone sets up everything(such as text box, button) for event "Standalone
		//     Test".
		//
		//
		// Returns:
		//     void
		private void configStandalone()
		{
			// Like idle mode, this action takes no arguments and binds no results.
			ftmAction ftmAction = new ftmAction(this);
			ftmAction.apiTestName = "QLIB_FTM_AGPS_STANDALONE_TEST_MODE";
			ftmAction.testBriefDesp = "In this mode, an AGPS-based MSM performs position fixes at the rate of 1 sec continuously. This test is repetitive and is performed every second. This can be stopped by sending either an\tIdle Mode command or by sending a request to start a different test.";
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			arrayList.Add(ftmAction);
			Actions2Button(arrayList, bnEnableStandaloneTest);
		}

		//
		// Summary:
		//     configSVTracking sets up everything(such as text box, button) for event "SVTracking
		//     Test".
		//
		//
		// Returns:
		//     void
		private void configSVTracking()
		{
			ctrlTable.Add(cboSVID.Name, cboSVID);
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			// Fills the list with the numbers 1 to 32, which then become the only choices in the
			// drop-down list.
			loadNumberSequenceIntoArraylist(1, 32, arrayList);
			ComboDataBind(cboSVID, arrayList);
			ftmAction ftmAction = new ftmAction(this);
			// The selected SV ID is sent as an unsigned char, so every list value from 1 to 32
			// fits in one byte.
			ftmCtrlData p = new ftmCtrlData(cboSVID, FTMDATASIZE.FTM_UCHAR);
			ftmAction.addInput(p);
			ftmAction.apiTestName = "QLIB_FTM_AGPS_SV_TRACKING";
			ftmAction.testBriefDesp = "Processes a single SV continuously and produces results on a regular basis.";
			System.Collections.ArrayList arrayList2 = new System.Collections.ArrayList();
			arrayList2.Add(ftmAction);
			Actions2Button(arrayList2, bnEnableSvTrackingTest);
		}

		//
		// Summary:
		//     configGetCtoN sets up everything(such as text box, button) for event "GetCtoN".
		//
		//
		// Returns:
		//     void
		private void configGetCtoN()
		{
			ctrlTable.Add(txtCtoN.Name, txtCtoN);
			ftmAction ftmAction = new ftmAction(this);
			// Bound as a long; according to the description the value is in tenths of a dB, so 355
			// would mean 35.5 dB.
			ftmCtrlData p = new ftmCtrlData(txtCtoN, FTMDATASIZE.FTM_LONG);
			ftmAction.addOutput(p);
			ftmAction.apiTestName = "QLIB_FTM_AGPS_GET_CTON";
			ftmAction.testBriefDesp = "Returns the AGPS C/N in units 1/10dB.  Uses the LSM to perform an IQ capture and spectral analysis.";
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			arrayList.Add(ftmAction);
			Actions2Button(arrayList, bnGetCtoN);
		}

		/// <summary>
		/// Frees the designer container when disposing is true, and then hands over to the base
		/// class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended while the six group boxes and their children are placed, and is
		/// resumed at the end. The four result boxes are read-only, and the SV ID combo is a
		/// DropDownList, so the user can only pick values from the bound list.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.bnEnableTestMode = new System.Windows.Forms.Button();
			this.bnDisableTestMode = new System.Windows.Forms.Button();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSigProcTest = new System.Windows.Forms.TextBox();
			this.txtBootcodeChksum = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.txtMemoryTest = new System.Windows.Forms.TextBox();
			this.bnStartSelfTest = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.bnEnableIdle = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.bnEnableStandaloneTest = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cboSVID = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.bnEnableSvTrackingTest = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.bnGetCtoN = new System.Windows.Forms.Button();
			this.txtCtoN = new System.Windows.Forms.TextBox();
			this.groupBox3.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			base.SuspendLayout();
			this.groupBox3.Controls.Add(this.bnEnableTestMode);
			this.groupBox3.Controls.Add(this.bnDisableTestMode);
			this.groupBox3.Location = new System.Drawing.Point(8, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(232, 72);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "AGPS Test Mode";
			this.bnEnableTestMode.Location = new System.Drawing.Point(8, 16);
			this.bnEnableTestMode.Name = "bnEnableTestMode";
			this.bnEnableTestMode.Size = new System.Drawing.Size(110, 20);
			this.bnEnableTestMode.TabIndex = 0;
			this.bnEnableTestMode.Text = "Enable Test Mode";
			this.bnDisableTestMode.Location = new System.Drawing.Point(8, 40);
			this.bnDisableTestMode.Name = "bnDisableTestMode";
			this.bnDisableTestMode.Size = new System.Drawing.Size(110, 20);
			this.bnDisableTestMode.TabIndex = 1;
			this.bnDisableTestMode.Text = "Disable Test Mode";
			this.groupBox6.Controls.Add(this.label2);
			this.groupBox6.Controls.Add(this.label1);
			this.groupBox6.Controls.Add(this.txtSigProcTest);
			this.groupBox6.Controls.Add(this.txtBootcodeChksum);
			this.groupBox6.Controls.Add(this.label30);
			this.groupBox6.Controls.Add(this.txtMemoryTest);
			this.groupBox6.Controls.Add(this.bnStartSelfTest);
			this.groupBox6.Location = new System.Drawing.Point(8, 88);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(232, 208);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "AGPS Self Test";
			this.label2.Location = new System.Drawing.Point(112, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Sig Processing Test";
			this.label1.Location = new System.Drawing.Point(112, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Bootcode Checksum";
			this.txtSigProcTest.Location = new System.Drawing.Point(8, 40);
			this.txtSigProcTest.Name = "txtSigProcTest";
			this.txtSigProcTest.ReadOnly = true;
			this.txtSigProcTest.TabIndex = 1;
			this.txtSigProcTest.Text = "";
			this.txtBootcodeChksum.Location = new System.Drawing.Point(8, 66);
			this.txtBootcodeChksum.Name = "txtBootcodeChksum";
			this.txtBootcodeChksum.ReadOnly = true;
			this.txtBootcodeChksum.TabIndex = 2;
			this.txtBootcodeChksum.Text = "";
			this.label30.Location = new System.Drawing.Point(112, 18);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(72, 16);
			this.label30.TabIndex = 4;
			this.label30.Text = "Memory Test";
			this.txtMemoryTest.Location = new System.Drawing.Point(8, 16);
			this.txtMemoryTest.Name = "txtMemoryTest";
			this.txtMemoryTest.ReadOnly = true;
			this.txtMemoryTest.TabIndex = 0;
			this.txtMemoryTest.Text = "";
			this.bnStartSelfTest.Location = new System.Drawing.Point(8, 96);
			this.bnStartSelfTest.Name = "bnStartSelfTest";
			this.bnStartSelfTest.Size = new System.Drawing.Size(110, 20);
			this.bnStartSelfTest.TabIndex = 3;
			this.bnStartSelfTest.Text = "Start Self Test";
			this.groupBox1.Controls.Add(this.bnEnableIdle);
			this.groupBox1.Location = new System.Drawing.Point(248, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(168, 72);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Idle Mode";
			this.bnEnableIdle.Location = new System.Drawing.Point(8, 16);
			this.bnEnableIdle.Name = "bnEnableIdle";
			this.bnEnableIdle.Size = new System.Drawing.Size(110, 20);
			this.bnEnableIdle.TabIndex = 0;
			this.bnEnableIdle.Text = "Enable Idle";
			this.groupBox2.Controls.Add(this.bnEnableStandaloneTest);
			this.groupBox2.Location = new System.Drawing.Point(248, 88);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(168, 48);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Standalone Test Mode";
			this.bnEnableStandaloneTest.Location = new System.Drawing.Point(8, 16);
			this.bnEnableStandaloneTest.Name = "bnEnableStandaloneTest";
			this.bnEnableStandaloneTest.Size = new System.Drawing.Size(110, 20);
			this.bnEnableStandaloneTest.TabIndex = 0;
			this.bnEnableStandaloneTest.Text = "Enable Test";
			this.groupBox4.Controls.Add(this.cboSVID);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.bnEnableSvTrackingTest);
			this.groupBox4.Location = new System.Drawing.Point(248, 144);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(168, 72);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "SV Tracking Test";
			this.cboSVID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSVID.Location = new System.Drawing.Point(8, 16);
			this.cboSVID.Name = "cboSVID";
			this.cboSVID.Size = new System.Drawing.Size(100, 21);
			this.cboSVID.TabIndex = 0;
			this.label3.Location = new System.Drawing.Point(112, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "SVID";
			this.bnEnableSvTrackingTest.Location = new System.Drawing.Point(8, 40);
			this.bnEnableSvTrackingTest.Name = "bnEnableSvTrackingTest";
			this.bnEnableSvTrackingTest.Size = new System.Drawing.Size(110, 20);
			this.bnEnableSvTrackingTest.TabIndex = 1;
			this.bnEnableSvTrackingTest.Text = "Enable Test";
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.Controls.Add(this.bnGetCtoN);
			this.groupBox5.Controls.Add(this.txtCtoN);
			this.groupBox5.Location = new System.Drawing.Point(248, 224);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(168, 72);
			this.groupBox5.TabIndex = 5;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Get C/N";
			this.label4.Location = new System.Drawing.Point(112, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "C/N";
			this.bnGetCtoN.Location = new System.Drawing.Point(8, 40);
			this.bnGetCtoN.Name = "bnGetCtoN";
			this.bnGetCtoN.Size = new System.Drawing.Size(110, 20);
			this.bnGetCtoN.TabIndex = 1;
			this.bnGetCtoN.Text = "Get C/N";
			this.txtCtoN.Location = new System.Drawing.Point(8, 16);
			this.txtCtoN.Name = "txtCtoN";
			this.txtCtoN.ReadOnly = true;
			this.txtCtoN.TabIndex = 7;
			this.txtCtoN.Text = "";
			base.Controls.Add(this.groupBox6);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.groupBox5);
			base.Name = "pageAGPS";
			base.Size = new System.Drawing.Size(424, 304);
			this.groupBox3.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
