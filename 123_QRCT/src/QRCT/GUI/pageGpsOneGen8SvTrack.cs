/*
 * Builds a Windows Forms page that collects the parameters for one SV track command and binds them
 * to a single diagnostic action run by the Send Cmd button. The constructor lays out the controls
 * and fills the two combo boxes with pairs of display text and command codes. It registers each
 * control with a default value and a description, wraps each control with a byte size, adds them
 * to the action in a fixed order, and then loads the defaults. Text boxes are range-checked when
 * focus leaves them, and Restore Defaults reloads the registered values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Passport;
using C_FTM;
using QRCT;

namespace QRCT.GUI
{
    	public class pageGpsOneGen8SvTrack:genericTestApi 
	{
		private System.Windows.Forms.CheckBox chkSvTrk_GPSBypassData;
		private System.Windows.Forms.CheckBox chkSvTrk_BypassTimeMark;
		private System.Windows.Forms.CheckBox chkSvTrk_BypassMeander;
		private System.Windows.Forms.CheckBox chkSvTrk_BypassData;
		private System.Windows.Forms.TextBox txtSvTrk_FreqId;
		private System.Windows.Forms.TextBox txtSvTrk_Svid;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox cboSvTrk_Cmd;
		private System.Windows.Forms.ComboBox cboSvTrk_TestMode;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Button bnPerformSVTrack;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button bnReloadDefaults;
		private System.Windows.Forms.Label labelHwChan;
		private System.Windows.Forms.TextBox txtSvTrk_GloHwChan;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSvTrk_BDS_SV;
		private System.Windows.Forms.CheckBox chkSvTrk_BDS_BitEdge;
		private System.Windows.Forms.CheckBox chkSvTrk_BDS_BypassNHCode;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public pageGpsOneGen8SvTrack()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Defaults are loaded only after configSV_TrackControls has filled the combo boxes and
			// registered each control's default through AddControl.
			testApiTitle="SV Track";
			configSV_TrackControls();
			loadDefaultValues_V2();
		}

		private void configSV_TrackControls()
		{
			ArrayList typeItems = new ArrayList();
			// Each pair holds the text shown in the list and the code sent for that choice, so a
			// code is not the item's index.
			typeItems.Add( new CFtmDataPair("Track GNSS (GPS & GLONASS)", 0x02) );
			typeItems.Add( new CFtmDataPair("Trk GPS", 0x04) );
			typeItems.Add( new CFtmDataPair("Trk GLONASS", 0x05) );
			typeItems.Add( new CFtmDataPair("Trk BDS", 0x0C) );
			typeItems.Add( new CFtmDataPair("Trk GNSS w/BDS Preferred", 0x0D) );
			typeItems.Add( new CFtmDataPair("Trk GNSS w/GLO then BDS", 0x0E) );
			// The forced DPO mode is offered only on internal release installs.
			if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
			{
				typeItems.Add( new CFtmDataPair("Track GPS with Forced DPO", 0x07) );
			}
			this.ComboDataBind( this.cboSvTrk_TestMode , typeItems );

			typeItems.Clear();
			typeItems.Add( new CFtmDataPair("Clear States & Start", 0x00) );
			typeItems.Add( new CFtmDataPair("Keep States & Start", 0x01) );
			typeItems.Add( new CFtmDataPair("Stop & Clear States", 0x02) );
			typeItems.Add( new CFtmDataPair("Stop & Keep States", 0x03) );
			this.ComboDataBind( this.cboSvTrk_Cmd , typeItems );

			// Each call gives the control its default value and a description. The two BDS check
			// boxes get empty descriptions.
			AddControl(this.cboSvTrk_TestMode, 0x0, "Specifies the test mode");
			AddControl(this.txtSvTrk_GloHwChan, "0", "Specifies the GLO HW Channel Number");
			AddControl(this.txtSvTrk_Svid, "1", "Specifies the SV ID");
			AddControl(this.txtSvTrk_FreqId, "0", "Specifies the Freq Id");
			AddControl(this.chkSvTrk_GPSBypassData, true, "Specifies whether to Bypass Data BitEdge");
			AddControl(this.chkSvTrk_BypassData, true, "Specifies whether to Bypass Data BitEdge");
			AddControl(this.chkSvTrk_BypassMeander, true, "Specifies whether to Bypass Meander BitEdge");
			AddControl(this.chkSvTrk_BypassTimeMark, true, "Specifies whether to Bypass Time Mark BitEdge");
			AddControl(this.cboSvTrk_Cmd, 0x0, "Specifies the command");
			AddControl(this.txtSvTrk_BDS_SV, "1", "Specifies the BDS SV");
			AddControl(this.chkSvTrk_BDS_BitEdge, true, "");
			AddControl(this.chkSvTrk_BDS_BypassNHCode, true, "");

			ftmCtrlData CtrlCboTestMode = new ftmCtrlData(this.cboSvTrk_TestMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData CtrlGloHwChan = new ftmCtrlData(this.txtSvTrk_GloHwChan, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData CtrlTxtSvid = new ftmCtrlData(this.txtSvTrk_Svid, FTMDATASIZE.FTM_UCHAR);
			// The frequency ID is wrapped as signed FTM_CHAR because its allowed range, checked on
			// leave, goes down to -8. Every other input is an unsigned byte.
			ftmCtrlData CtrlTxtFreqId = new ftmCtrlData(this.txtSvTrk_FreqId, FTMDATASIZE.FTM_CHAR);
			ftmCtrlData CtrlGPSBypassData = new ftmCtrlData(this.chkSvTrk_GPSBypassData, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData CtrlBypassData = new ftmCtrlData(this.chkSvTrk_BypassData, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData CtrlBypassMeander = new ftmCtrlData(this.chkSvTrk_BypassMeander, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData CtrlBypassTimeMark = new ftmCtrlData(this.chkSvTrk_BypassTimeMark, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData CtrlCboCmd = new ftmCtrlData(this.cboSvTrk_Cmd, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData CtrlBDS_SV =  new ftmCtrlData( this.txtSvTrk_BDS_SV, FTMDATASIZE.FTM_UCHAR );
			ftmCtrlData CtrlBDS_BitEdge =  new ftmCtrlData( this.chkSvTrk_BDS_BitEdge, FTMDATASIZE.FTM_UCHAR );
			ftmCtrlData CtrlBDS_BypassNHCode =  new ftmCtrlData( this.chkSvTrk_BDS_BypassNHCode, FTMDATASIZE.FTM_UCHAR );

			// The order of the addInput calls is the order in which the action receives its
			// inputs, so reordering these calls changes what the command gets.
			ftmAction Action = new ftmAction(this);
			Action.addInput(CtrlCboTestMode);
			Action.addInput(CtrlGloHwChan);
			Action.addInput(CtrlTxtSvid);
			Action.addInput(CtrlTxtFreqId);
			Action.addInput(CtrlGPSBypassData);
			Action.addInput(CtrlBypassData);
			Action.addInput(CtrlBypassMeander);
			Action.addInput(CtrlBypassTimeMark);
			Action.addInput(CtrlCboCmd);
			Action.addInput(CtrlBDS_SV);
			Action.addInput(CtrlBDS_BitEdge);
			Action.addInput(CtrlBDS_BypassNHCode);

			// Names the library call the action runs and gives its short description.
			Action.apiTestName = "QLIB_DIAG_GPS_GEN8_SV_TRACK";
			Action.testBriefDesp = "Performs SV Track";
		
			ArrayList actionsSet = new ArrayList();
			actionsSet.Add(Action);
			// Binds the action list to Send Cmd, so clicking it runs this one action with the
			// current control values.
			Actions2Button( actionsSet, this.bnPerformSVTrack );

			// Outside internal release installs, only the GLO channel box and its label are
			// hidden. The box is still an input of the action, so its current value is still sent.
			if(frameMain.InstallLevel != QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
			{
				this.txtSvTrk_GloHwChan.Visible = false;
				this.labelHwChan.Visible = false;
			}
		}

		private void txtSvTrk_GloHwChan_Leave(object sender, System.EventArgs e)
		{
			// Checks the GLO hardware channel against the range 0 to 12 when focus leaves the box.
			textBoxRangeCheck_OnLeave(sender, e, 0, 12);
		}

		private void txtSvTrk_Svid_Leave(object sender, System.EventArgs e)
		{
			// Checks the GPS/SBAS SV ID against the range 0 to 52.
			textBoxRangeCheck_OnLeave(sender, e, 0, 52);
		}

		private void txtSvTrk_FreqId_Leave(object sender, System.EventArgs e)
		{
			// Checks the GLO frequency ID against the signed range -8 to 6, which fits the
			// FTM_CHAR size it is sent as.
			textBoxRangeCheck_OnLeave(sender, e, -8, 6);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkSvTrk_BDS_BypassNHCode = new System.Windows.Forms.CheckBox();
			this.chkSvTrk_BDS_BitEdge = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSvTrk_BDS_SV = new System.Windows.Forms.TextBox();
			this.txtSvTrk_GloHwChan = new System.Windows.Forms.TextBox();
			this.labelHwChan = new System.Windows.Forms.Label();
			this.bnReloadDefaults = new System.Windows.Forms.Button();
			this.label56 = new System.Windows.Forms.Label();
			this.bnPerformSVTrack = new System.Windows.Forms.Button();
			this.label54 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.cboSvTrk_TestMode = new System.Windows.Forms.ComboBox();
			this.cboSvTrk_Cmd = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtSvTrk_Svid = new System.Windows.Forms.TextBox();
			this.txtSvTrk_FreqId = new System.Windows.Forms.TextBox();
			this.chkSvTrk_BypassData = new System.Windows.Forms.CheckBox();
			this.chkSvTrk_BypassMeander = new System.Windows.Forms.CheckBox();
			this.chkSvTrk_BypassTimeMark = new System.Windows.Forms.CheckBox();
			this.chkSvTrk_GPSBypassData = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkSvTrk_BDS_BypassNHCode);
			this.groupBox1.Controls.Add(this.chkSvTrk_BDS_BitEdge);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtSvTrk_BDS_SV);
			this.groupBox1.Controls.Add(this.txtSvTrk_GloHwChan);
			this.groupBox1.Controls.Add(this.labelHwChan);
			this.groupBox1.Controls.Add(this.bnReloadDefaults);
			this.groupBox1.Controls.Add(this.label56);
			this.groupBox1.Controls.Add(this.bnPerformSVTrack);
			this.groupBox1.Controls.Add(this.label54);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.cboSvTrk_TestMode);
			this.groupBox1.Controls.Add(this.cboSvTrk_Cmd);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.txtSvTrk_Svid);
			this.groupBox1.Controls.Add(this.txtSvTrk_FreqId);
			this.groupBox1.Controls.Add(this.chkSvTrk_BypassData);
			this.groupBox1.Controls.Add(this.chkSvTrk_BypassMeander);
			this.groupBox1.Controls.Add(this.chkSvTrk_BypassTimeMark);
			this.groupBox1.Controls.Add(this.chkSvTrk_GPSBypassData);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(264, 389);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SV Track";
			// 
			// chkSvTrk_BDS_BypassNHCode
			// 
			this.chkSvTrk_BDS_BypassNHCode.AutoSize = true;
			this.chkSvTrk_BDS_BypassNHCode.Location = new System.Drawing.Point(8, 244);
			this.chkSvTrk_BDS_BypassNHCode.Name = "chkSvTrk_BDS_BypassNHCode";
			this.chkSvTrk_BDS_BypassNHCode.Size = new System.Drawing.Size(135, 17);
			this.chkSvTrk_BDS_BypassNHCode.TabIndex = 63;
			this.chkSvTrk_BDS_BypassNHCode.Text = "BDS Bypass N-H Code";
			this.chkSvTrk_BDS_BypassNHCode.UseVisualStyleBackColor = true;
			// 
			// chkSvTrk_BDS_BitEdge
			// 
			this.chkSvTrk_BDS_BitEdge.AutoSize = true;
			this.chkSvTrk_BDS_BitEdge.Location = new System.Drawing.Point(8, 222);
			this.chkSvTrk_BDS_BitEdge.Name = "chkSvTrk_BDS_BitEdge";
			this.chkSvTrk_BDS_BitEdge.Size = new System.Drawing.Size(154, 17);
			this.chkSvTrk_BDS_BitEdge.TabIndex = 62;
			this.chkSvTrk_BDS_BitEdge.Text = "BDS Bypass Data Bit Edge";
			this.chkSvTrk_BDS_BitEdge.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(117, 98);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(98, 13);
			this.label1.TabIndex = 61;
			this.label1.Text = "BDS SV ID (0 = All)";
			// 
			// txtSvTrk_BDS_SV
			// 
			this.txtSvTrk_BDS_SV.Location = new System.Drawing.Point(8, 97);
			this.txtSvTrk_BDS_SV.MaxLength = 3;
			this.txtSvTrk_BDS_SV.Name = "txtSvTrk_BDS_SV";
			this.txtSvTrk_BDS_SV.Size = new System.Drawing.Size(99, 20);
			this.txtSvTrk_BDS_SV.TabIndex = 60;
			// 
			// txtSvTrk_GloHwChan
			// 
			this.txtSvTrk_GloHwChan.Location = new System.Drawing.Point(10, 291);
			this.txtSvTrk_GloHwChan.Name = "txtSvTrk_GloHwChan";
			this.txtSvTrk_GloHwChan.Size = new System.Drawing.Size(100, 20);
			this.txtSvTrk_GloHwChan.TabIndex = 57;
			this.txtSvTrk_GloHwChan.Leave += new System.EventHandler(this.txtSvTrk_GloHwChan_Leave);
			// 
			// labelHwChan
			// 
			this.labelHwChan.Location = new System.Drawing.Point(114, 293);
			this.labelHwChan.Name = "labelHwChan";
			this.labelHwChan.Size = new System.Drawing.Size(112, 16);
			this.labelHwChan.TabIndex = 56;
			this.labelHwChan.Text = "GLO HW Chan Num";
			this.labelHwChan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bnReloadDefaults
			// 
			this.bnReloadDefaults.Location = new System.Drawing.Point(10, 355);
			this.bnReloadDefaults.Name = "bnReloadDefaults";
			this.bnReloadDefaults.Size = new System.Drawing.Size(110, 20);
			this.bnReloadDefaults.TabIndex = 10;
			this.bnReloadDefaults.Text = "Restore Defaults";
			this.bnReloadDefaults.Click += new System.EventHandler(this.bnReloadDefaults_Click);
			// 
			// label56
			// 
			this.label56.Location = new System.Drawing.Point(112, 50);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(96, 16);
			this.label56.TabIndex = 13;
			this.label56.Text = "GPS/SBAS SV ID";
			this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bnPerformSVTrack
			// 
			this.bnPerformSVTrack.Location = new System.Drawing.Point(10, 323);
			this.bnPerformSVTrack.Name = "bnPerformSVTrack";
			this.bnPerformSVTrack.Size = new System.Drawing.Size(110, 20);
			this.bnPerformSVTrack.TabIndex = 9;
			this.bnPerformSVTrack.Text = "Send Cmd";
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(112, 74);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(80, 16);
			this.label54.TabIndex = 21;
			this.label54.Text = "GLO Freq ID";
			this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(160, 26);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(58, 16);
			this.label12.TabIndex = 23;
			this.label12.Text = "Test Mode";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboSvTrk_TestMode
			// 
			this.cboSvTrk_TestMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSvTrk_TestMode.ItemHeight = 13;
			this.cboSvTrk_TestMode.Location = new System.Drawing.Point(8, 24);
			this.cboSvTrk_TestMode.Name = "cboSvTrk_TestMode";
			this.cboSvTrk_TestMode.Size = new System.Drawing.Size(150, 21);
			this.cboSvTrk_TestMode.TabIndex = 0;
			// 
			// cboSvTrk_Cmd
			// 
			this.cboSvTrk_Cmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSvTrk_Cmd.ItemHeight = 13;
			this.cboSvTrk_Cmd.Location = new System.Drawing.Point(10, 267);
			this.cboSvTrk_Cmd.Name = "cboSvTrk_Cmd";
			this.cboSvTrk_Cmd.Size = new System.Drawing.Size(150, 21);
			this.cboSvTrk_Cmd.TabIndex = 7;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(162, 269);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(56, 16);
			this.label15.TabIndex = 52;
			this.label15.Text = "Command";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSvTrk_Svid
			// 
			this.txtSvTrk_Svid.Location = new System.Drawing.Point(8, 48);
			this.txtSvTrk_Svid.Name = "txtSvTrk_Svid";
			this.txtSvTrk_Svid.Size = new System.Drawing.Size(100, 20);
			this.txtSvTrk_Svid.TabIndex = 1;
			this.txtSvTrk_Svid.Leave += new System.EventHandler(this.txtSvTrk_Svid_Leave);
			// 
			// txtSvTrk_FreqId
			// 
			this.txtSvTrk_FreqId.Location = new System.Drawing.Point(8, 72);
			this.txtSvTrk_FreqId.Name = "txtSvTrk_FreqId";
			this.txtSvTrk_FreqId.Size = new System.Drawing.Size(100, 20);
			this.txtSvTrk_FreqId.TabIndex = 2;
			this.txtSvTrk_FreqId.Leave += new System.EventHandler(this.txtSvTrk_FreqId_Leave);
			// 
			// chkSvTrk_BypassData
			// 
			this.chkSvTrk_BypassData.Location = new System.Drawing.Point(8, 144);
			this.chkSvTrk_BypassData.Name = "chkSvTrk_BypassData";
			this.chkSvTrk_BypassData.Size = new System.Drawing.Size(187, 24);
			this.chkSvTrk_BypassData.TabIndex = 4;
			this.chkSvTrk_BypassData.Text = "GLO Bypass Data BitEdge";
			// 
			// chkSvTrk_BypassMeander
			// 
			this.chkSvTrk_BypassMeander.Location = new System.Drawing.Point(8, 168);
			this.chkSvTrk_BypassMeander.Name = "chkSvTrk_BypassMeander";
			this.chkSvTrk_BypassMeander.Size = new System.Drawing.Size(187, 24);
			this.chkSvTrk_BypassMeander.TabIndex = 5;
			this.chkSvTrk_BypassMeander.Text = "GLO Bypass Meander BitEdge";
			// 
			// chkSvTrk_BypassTimeMark
			// 
			this.chkSvTrk_BypassTimeMark.Location = new System.Drawing.Point(8, 192);
			this.chkSvTrk_BypassTimeMark.Name = "chkSvTrk_BypassTimeMark";
			this.chkSvTrk_BypassTimeMark.Size = new System.Drawing.Size(187, 24);
			this.chkSvTrk_BypassTimeMark.TabIndex = 6;
			this.chkSvTrk_BypassTimeMark.Text = "GLO Bypass Time Mark BitEdge";
			// 
			// chkSvTrk_GPSBypassData
			// 
			this.chkSvTrk_GPSBypassData.Location = new System.Drawing.Point(8, 120);
			this.chkSvTrk_GPSBypassData.Name = "chkSvTrk_GPSBypassData";
			this.chkSvTrk_GPSBypassData.Size = new System.Drawing.Size(195, 24);
			this.chkSvTrk_GPSBypassData.TabIndex = 3;
			this.chkSvTrk_GPSBypassData.Text = "GPS SBAS Bypass Data BitEdge";
			// 
			// pageGpsOneGen8SvTrack
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageGpsOneGen8SvTrack";
			this.Size = new System.Drawing.Size(280, 412);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		// Components are disposed only on an explicit Dispose call, not during finalization.
		if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void bnReloadDefaults_Click(object sender, System.EventArgs e)
		{
			// Resets every registered control to the default it was given in
			// configSV_TrackControls.
			loadDefaultValues_V2();
		}


	}
}
