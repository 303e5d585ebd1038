/*
 * Builds the "Mobile C/No" test page: configSNRControls registers the controls by name, fills the
 * capture-size (1K to 32K) and integration-count (1 to 10) lists, sets tooltips and Tag defaults,
 * and ties one ftmAction named QLIB_DIAG_CGPS_GET_EMBEDDED_CALCULATED_CTON to the Perform Capture
 * button. The action reads five input controls and writes two outputs in order: an FTM_DOUBLE into
 * the read-only C/No box and an FTM_INT into the read-only frequency-offset box. The browse button
 * keeps its dialog settings in its Tag for the base class's OpenExistFile_OnClick handler. The
 * constructor must call InitializeComponent first, since configuration uses the controls it
 * creates.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using QRCT.QLib;
using QRCT.Misc;

namespace QRCT.GUI
{
	
	/// <summary>
	/// Inherits the control table, tooltip, combo binding, action-to-button wiring and default
	/// loading from genericTestApi and adds only this page's controls and action.
	/// </summary>
	public class pageCGPS_Embedded_CToN : QRCT.GUI.genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.ComboBox cboSnrNumIntegrations;
		private System.Windows.Forms.CheckBox chkSnrAutoVerMode;
		private System.Windows.Forms.ComboBox cboSnrCaptureSize;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtSnrMeasured;
		private System.Windows.Forms.Button bnSnrFileOpen;
		private System.Windows.Forms.TextBox txtSnrIQFile;
		private System.Windows.Forms.CheckBox chkSnrGenerateFile;
		private System.Windows.Forms.Button bnSnrPerformCapt;
		/// <summary>
		/// Output only. The designer makes it read-only and takes it out of the tab order, and it
		/// receives the action's second output.
		/// </summary>
		private System.Windows.Forms.TextBox txtFreqOffset;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		public pageCGPS_Embedded_CToN()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();	
			// Needs the control fields that InitializeComponent has just created, because it reads
			// their Name values and hangs data on them.
			configSNRControls() ;
			testApiTitle = "Mobile C/No" ;
			// Called after configSNRControls, so every default Tag and both combo lists are
			// already set.
			loadDefaultValues () ;
		}

		private void configSNRControls ()
		{
			ctrlTable.Add (this.cboSnrCaptureSize.Name, this.cboSnrCaptureSize) ;
			ctrlTable.Add (this.chkSnrAutoVerMode.Name, this.chkSnrAutoVerMode) ;
			ctrlTable.Add (this.cboSnrNumIntegrations.Name, this.cboSnrNumIntegrations) ;
			ctrlTable.Add (this.chkSnrGenerateFile.Name, this.chkSnrGenerateFile) ;
			ctrlTable.Add (this.txtSnrIQFile.Name, this.txtSnrIQFile) ;
			ctrlTable.Add (this.txtSnrMeasured.Name, this.txtSnrMeasured) ;

			ctrlTable.Add (this.bnSnrFileOpen.Name, this.bnSnrFileOpen) ;
			ctrlTable.Add (this.bnSnrPerformCapt.Name, this.bnSnrPerformCapt) ;

			// Each pair joins a label with its number, for example "32K" with 32, so the number is
			// in thousands of samples, matching the tooltip.
			ArrayList cboSlots = new ArrayList () ;
			cboSlots.Add (new QRCT.GUI.

	CFtmDataPair ("1K", 1)) ;

			cboSlots.Add (new QRCT.GUI.

	CFtmDataPair ("2K", 2)) ;
			cboSlots.Add (new QRCT.GUI.

	CFtmDataPair ("4K", 4)) ;
			cboSlots.Add (new QRCT.GUI.

	CFtmDataPair ("8K", 8)) ;
			cboSlots.Add (new QRCT.GUI.

	CFtmDataPair ("16K", 16)) ;
			cboSlots.Add (new QRCT.GUI.

	CFtmDataPair ("32K", 32)) ;
			ComboDataBind (this.cboSnrCaptureSize, cboSlots) ;	

			// The ten counts match MaxDropDownItems = 10, so the list opens without a scroll bar.
			ArrayList cboIntg = new ArrayList () ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("1", 1)) ;

			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("2", 2)) ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("3", 3)) ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("4", 4)) ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("5", 5)) ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("6", 6)) ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("7", 7)) ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("8", 8)) ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("9", 9)) ;
			cboIntg.Add (new QRCT.GUI.

	CFtmDataPair ("10", 10)) ;

			ComboDataBind (this.cboSnrNumIntegrations, cboIntg) ;	

			apiToolTip.SetToolTip(this.cboSnrCaptureSize, "Capture size in kilo samples.");
			apiToolTip.SetToolTip(this.chkSnrAutoVerMode, "True to set the GPS Verification mode ON before the capture and OFF after the capture");
			apiToolTip.SetToolTip(this.cboSnrNumIntegrations, "Number of integrations (separate embedded IQ captures) to use.  The higher the number of integrations, the more the noise will be reduced by the averaging affect");
			apiToolTip.SetToolTip(this.chkSnrGenerateFile, "True to generate a IQ file");
			apiToolTip.SetToolTip(this.txtSnrIQFile, "File name to store a text file which can be used by the MatLab script");
			apiToolTip.SetToolTip(this.bnSnrFileOpen, "Browse for file");
			// The C/No result box keeps the tooltip text "SNR (dB)", while its designer label
			// reads "C/No (dB)".
			apiToolTip.SetToolTip(this.txtSnrMeasured, "SNR (dB)");
			apiToolTip.SetToolTip(this.bnSnrPerformCapt, "Perform the capture to get SNR");

			//default values
			this.cboSnrCaptureSize.Tag = 0 ;
			// Tag holds each default, as the comment above says: verification mode auto-set on, IQ
			// file generation on, and a fixed default path.
			this.chkSnrAutoVerMode.Tag = true ;
			this.cboSnrNumIntegrations.Tag = 0 ;
			this.chkSnrGenerateFile.Tag = true ;
			this.txtSnrIQFile.Tag = "C:\\cgps_iq_wb_collect.txt" ;

			ftmAction action = new ftmAction (this) ;
			ftmCtrlData ccd ;
			// FTM_USHORT goes with the combos, FTM_UCHAR with the check boxes, FTM_STRING with the
			// file name, FTM_DOUBLE with the C/No result and FTM_INT with the frequency offset.
			ccd = new ftmCtrlData (this.cboSnrCaptureSize, FTMDATASIZE.FTM_USHORT) ;
			ftmCtrlData acd = new ftmCtrlData (this.chkSnrAutoVerMode, FTMDATASIZE.FTM_UCHAR) ;
			ftmCtrlData cnc = new ftmCtrlData (this.cboSnrNumIntegrations, FTMDATASIZE.FTM_USHORT) ;
			ftmCtrlData cgf = new ftmCtrlData (this.chkSnrGenerateFile, FTMDATASIZE.FTM_UCHAR) ;
			ftmCtrlData iq = new ftmCtrlData (this.txtSnrIQFile, FTMDATASIZE.FTM_STRING) ;
			ftmCtrlData snr = new ftmCtrlData (this.txtSnrMeasured, FTMDATASIZE.FTM_DOUBLE) ;
			ftmCtrlData frof = new ftmCtrlData(this.txtFreqOffset, FTMDATASIZE.FTM_INT );

			// Inputs follow the page's top-to-bottom layout; outputs are added C/No first, then
			// frequency offset, which is the order the action holds them in.
			action.addInput (ccd) ;
			action.addInput (acd) ;
			action.addInput (cnc) ;
			action.addInput (cgf) ;
			action.addInput (iq) ;
			action.addOutput (snr) ;
			action.addOutput (frof) ;

			action.apiTestName = "QLIB_DIAG_CGPS_GET_EMBEDDED_CALCULATED_CTON" ;
			action.testBriefDesp = "Get Mobile Reported C/No" ;

			// Actions2Button accepts a list, so one button can carry several actions; this page
			// gives it one.
			ArrayList acc = new ArrayList () ;
			acc.Add (action) ;

			Actions2Button (acc, this.bnSnrPerformCapt) ;
			
			// A struct, as its unassigned declaration shows: every field must be set before use,
			// and assigning it to Tag boxes a copy that later edits to ofs would not change.
			genericTestApi.OPEN_EXIST_FILE_STRUCT ofs ;
			ofs.checkFileExists=false; 
			ofs.txtBox = this.txtSnrIQFile ;
			ofs.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
			// Relative path, so it resolves against the process's current working directory.
			ofs.path = "..\\Databases" ;

			bnSnrFileOpen.Tag = ofs ;

			// The base handler gets this button as sender, and its Tag now holds ofs.
			this.bnSnrFileOpen.Click +=new EventHandler(this.OpenExistFile_OnClick);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on explicit disposal; base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkSnrGenerateFile = new System.Windows.Forms.CheckBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtSnrMeasured = new System.Windows.Forms.TextBox();
			this.bnSnrFileOpen = new System.Windows.Forms.Button();
			this.label28 = new System.Windows.Forms.Label();
			this.txtSnrIQFile = new System.Windows.Forms.TextBox();
			this.cboSnrNumIntegrations = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.chkSnrAutoVerMode = new System.Windows.Forms.CheckBox();
			this.bnSnrPerformCapt = new System.Windows.Forms.Button();
			this.cboSnrCaptureSize = new System.Windows.Forms.ComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.txtFreqOffset = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.txtFreqOffset);
			this.groupBox2.Controls.Add(this.chkSnrGenerateFile);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.txtSnrMeasured);
			this.groupBox2.Controls.Add(this.bnSnrFileOpen);
			this.groupBox2.Controls.Add(this.label28);
			this.groupBox2.Controls.Add(this.txtSnrIQFile);
			this.groupBox2.Controls.Add(this.cboSnrNumIntegrations);
			this.groupBox2.Controls.Add(this.label26);
			this.groupBox2.Controls.Add(this.chkSnrAutoVerMode);
			this.groupBox2.Controls.Add(this.bnSnrPerformCapt);
			this.groupBox2.Controls.Add(this.cboSnrCaptureSize);
			this.groupBox2.Controls.Add(this.label31);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(280, 464);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Get Mobile Reported C/No";
			// 
			// chkSnrGenerateFile
			// 
			this.chkSnrGenerateFile.Location = new System.Drawing.Point(8, 96);
			this.chkSnrGenerateFile.Name = "chkSnrGenerateFile";
			this.chkSnrGenerateFile.Size = new System.Drawing.Size(176, 24);
			this.chkSnrGenerateFile.TabIndex = 91;
			this.chkSnrGenerateFile.Text = "Generate IQ File";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(112, 178);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(80, 16);
			this.label20.TabIndex = 90;
			this.label20.Text = "C/No (dB)";
			// 
			// txtSnrMeasured
			// 
			this.txtSnrMeasured.Location = new System.Drawing.Point(8, 176);
			this.txtSnrMeasured.Name = "txtSnrMeasured";
			this.txtSnrMeasured.ReadOnly = true;
			this.txtSnrMeasured.TabIndex = 89;
			this.txtSnrMeasured.TabStop = false;
			this.txtSnrMeasured.Text = "";
			// 
			// bnSnrFileOpen
			// 
			this.bnSnrFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSnrFileOpen.Location = new System.Drawing.Point(224, 144);
			this.bnSnrFileOpen.Name = "bnSnrFileOpen";
			this.bnSnrFileOpen.Size = new System.Drawing.Size(24, 23);
			this.bnSnrFileOpen.TabIndex = 4;
			this.bnSnrFileOpen.Text = "...";
			// 
			// label28
			// 
			this.label28.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label28.Location = new System.Drawing.Point(16, 128);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(112, 16);
			this.label28.TabIndex = 87;
			this.label28.Text = "Select FFT File";
			// 
			// txtSnrIQFile
			// 
			this.txtSnrIQFile.Location = new System.Drawing.Point(8, 144);
			this.txtSnrIQFile.Name = "txtSnrIQFile";
			this.txtSnrIQFile.Size = new System.Drawing.Size(200, 20);
			this.txtSnrIQFile.TabIndex = 3;
			this.txtSnrIQFile.Text = "";
			// 
			// cboSnrNumIntegrations
			// 
			this.cboSnrNumIntegrations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSnrNumIntegrations.Location = new System.Drawing.Point(8, 72);
			this.cboSnrNumIntegrations.MaxDropDownItems = 10;
			this.cboSnrNumIntegrations.Name = "cboSnrNumIntegrations";
			this.cboSnrNumIntegrations.Size = new System.Drawing.Size(100, 21);
			this.cboSnrNumIntegrations.TabIndex = 2;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(112, 74);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(128, 16);
			this.label26.TabIndex = 28;
			this.label26.Text = "Number of Integrations";
			// 
			// chkSnrAutoVerMode
			// 
			this.chkSnrAutoVerMode.Location = new System.Drawing.Point(8, 48);
			this.chkSnrAutoVerMode.Name = "chkSnrAutoVerMode";
			this.chkSnrAutoVerMode.Size = new System.Drawing.Size(176, 24);
			this.chkSnrAutoVerMode.TabIndex = 1;
			this.chkSnrAutoVerMode.Text = "Auto Set Verification Mode";
			// 
			// bnSnrPerformCapt
			// 
			this.bnSnrPerformCapt.Location = new System.Drawing.Point(8, 240);
			this.bnSnrPerformCapt.Name = "bnSnrPerformCapt";
			this.bnSnrPerformCapt.Size = new System.Drawing.Size(110, 20);
			this.bnSnrPerformCapt.TabIndex = 5;
			this.bnSnrPerformCapt.Text = "Perform Capture";
			// 
			// cboSnrCaptureSize
			// 
			this.cboSnrCaptureSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSnrCaptureSize.DropDownWidth = 100;
			this.cboSnrCaptureSize.Location = new System.Drawing.Point(8, 24);
			this.cboSnrCaptureSize.Name = "cboSnrCaptureSize";
			this.cboSnrCaptureSize.Size = new System.Drawing.Size(100, 21);
			this.cboSnrCaptureSize.TabIndex = 0;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(112, 26);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(80, 16);
			this.label31.TabIndex = 13;
			this.label31.Text = "Capture Size";
			// 
			// txtFreqOffset
			// 
			this.txtFreqOffset.Location = new System.Drawing.Point(8, 208);
			this.txtFreqOffset.Name = "txtFreqOffset";
			this.txtFreqOffset.ReadOnly = true;
			this.txtFreqOffset.TabIndex = 92;
			this.txtFreqOffset.TabStop = false;
			this.txtFreqOffset.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 208);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 93;
			this.label1.Text = "Frequency Offset (Hz)";
			// 
			// pageCGPS_Embedded_CToN
			// 
			this.Controls.Add(this.groupBox2);
			this.Name = "pageCGPS_Embedded_CToN";
			this.Size = new System.Drawing.Size(296, 480);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	
	}
}
