/*
 * Builds a camera test page that combines a sensor-ID panel, a take-picture-sequence group and an
 * embedded get-entire-picture panel. After the designer lays out the controls,
 * ConfigPerformPictureSequence binds the combo choices and registers the sequence controls in the
 * inherited ctrlTable. It also stores default values in their Tags and wires two ftmActions. One
 * action is driven by the recommended-dimension combo and writes width and height. The other is
 * driven by the Take Picture button; it reads width, height, delay, quality and format and writes
 * a data size. A second Click handler copies that data size into the embedded picture panel, so
 * its Get Picture step receives the size the sequence reported.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageCameraAutomated.
	/// </summary>
	public class pageCameraAutomated : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtSeqDataSize;
		private System.Windows.Forms.CheckBox chkbAutoSize;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.ComboBox cboSeqFormat;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtSeqQuality;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtSeqDelay;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox txtSeqPicWidth;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtSeqPicHeight;
		private System.Windows.Forms.Button bnTakePicSequence;
		private System.Windows.Forms.GroupBox groupBox9;
		private QRCT.GUI.pageCameraSetSensorID pageCameraSetSensorID1;
		private System.Windows.Forms.GroupBox groupBox1;
		private QRCT.GUI.pageCameraGetEntirePicture pageCameraGetEntirePicture1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cboRecommendedDimension;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pageCameraAutomated()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The following sets the title of this user control
			this.testApiTitle = "Automated";

			// Must follow InitializeComponent, because every control it configures is created
			// there.
			ConfigPerformPictureSequence();

			// Subscribed only after ConfigPerformPictureSequence has filled in the Tag defaults
			// that this handler can read.
			Load += new EventHandler(this.loadDefaultValues_Load);
		}

		private void ConfigPerformPictureSequence()
		{
			// Format
			ArrayList aryFormat = new ArrayList();
			// Each pair couples the text shown in the combo with the code carried for it, so Raw
			// is 0x00 and JPEG is 0x01.
			aryFormat.Add(new CFtmDataPair("Raw",0x00));
			aryFormat.Add(new CFtmDataPair("JPEG",0x01));
			ComboDataBind(this.cboSeqFormat, aryFormat);

			// Recommended Size
			ArrayList aryRecommended = new ArrayList();
			// The ten sizes carry codes 0x00 to 0x09 in list order. The width and height Tag
			// defaults of 48 and 80 set below correspond to this first entry.
			aryRecommended.Add(new CFtmDataPair("48 x 80",0x00));
			aryRecommended.Add(new CFtmDataPair("160 x 120",0x01));
			aryRecommended.Add(new CFtmDataPair("176 x 144",0x02));
			aryRecommended.Add(new CFtmDataPair("320 x 240",0x03));
			aryRecommended.Add(new CFtmDataPair("352 x 288",0x04));
			aryRecommended.Add(new CFtmDataPair("640 x 480",0x05));
			aryRecommended.Add(new CFtmDataPair("1024 x 768",0x06));
			aryRecommended.Add(new CFtmDataPair("1280 x 968",0x07));
			aryRecommended.Add(new CFtmDataPair("1280 x 1024",0x08));
			aryRecommended.Add(new CFtmDataPair("1600 x 1200",0x09));
			ComboDataBind(this.cboRecommendedDimension, aryRecommended);

			// Add the following controls to the control table
			ctrlTable.Add(this.chkbAutoSize.Name,this.chkbAutoSize);
			// Each control is keyed by its Name, the same kind of key the click handler uses to
			// find txtDataSize on the embedded panel.
			ctrlTable.Add(this.txtSeqPicHeight.Name,this.txtSeqPicHeight);
			ctrlTable.Add(this.txtSeqPicWidth.Name,this.txtSeqPicWidth);
			ctrlTable.Add(this.txtSeqDelay.Name,this.txtSeqDelay);
			ctrlTable.Add(this.txtSeqQuality.Name,this.txtSeqQuality);
			ctrlTable.Add(this.cboSeqFormat.Name,this.cboSeqFormat);
			ctrlTable.Add(this.txtSeqDataSize.Name,this.txtSeqDataSize);
			ctrlTable.Add(this.cboRecommendedDimension.Name,this.cboRecommendedDimension);

			// Intialize default values

			this.txtSeqDelay.Tag = "2000";
			this.txtSeqQuality.Tag = "90";
			this.cboSeqFormat.Tag = 0x01;	// Format 0x01 is JPEG
			this.txtSeqPicWidth.Tag = "48";
			this.txtSeqPicHeight.Tag = "80";

			// Recommended action
			ftmCtrlData ctrl10a = new ftmCtrlData(cboRecommendedDimension, FTMDATASIZE.FTM_UCHAR);
			// Width and height are outputs here and are reused as inputs of the picture sequence
			// below, so picking a recommended size also feeds that sequence.
			ftmCtrlData ctrl10b = new ftmCtrlData(txtSeqPicWidth, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrl10c = new ftmCtrlData(txtSeqPicHeight, FTMDATASIZE.FTM_USHORT);

			ftmAction actRecommended = new ftmAction(this);
			actRecommended.addInput(ctrl10a);
			actRecommended.addOutput(ctrl10b);
			actRecommended.addOutput(ctrl10c);
			actRecommended.apiTestName = "QMCC_Camera_Get_Recommended_Settings";
			actRecommended.testBriefDesp = "Gets the recommended settings";
			ArrayList aryActRecommended = new ArrayList();
			aryActRecommended.Add(actRecommended);
			// Binds actRecommended to the dimension combo rather than to a button.
			this.Actions2ComboBox(aryActRecommended, this.cboRecommendedDimension);

			// The following line declares and initializes the variable that associates the ftmAction (FTM_CAMERA_PerformTakePictureSequence)
			// To its listing of parameters (ftmCtrlData).
			ftmAction act2 = new ftmAction(this);

			// The following lines link a control to the ftmCtrlData which is used by the ftmAction
			// To execute the command (FTM_CAMERA_PerformTakePictureSequence)
			ftmCtrlData ctrl3a = new ftmCtrlData(chkbAutoSize, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrl3b = new ftmCtrlData(txtSeqDelay, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrl3c = new ftmCtrlData(txtSeqQuality, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData ctrl3d = new ftmCtrlData(cboSeqFormat, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrl3e = new ftmCtrlData(txtSeqDataSize, FTMDATASIZE.FTM_ULONG);

			// The next lines of code add the appropriate parameters (ftmCtrlData) to the ftmAction (FTM_CAMERA_PerformTakePictureSequence)
			act2.addInput(ctrl3a);
			// The inputs are added in this order: auto size, width, height, delay, quality,
			// format. Width and height are the same ftmCtrlData objects the recommended action
			// writes.
			act2.addInput(ctrl10b);
			act2.addInput(ctrl10c);
			act2.addInput(ctrl3b);
			act2.addInput(ctrl3c);
			act2.addInput(ctrl3d);
			// The data size is the only output, which is why txtSeqDataSize is read-only in the
			// designer.
			act2.addOutput(ctrl3e);

			// The following two lines store the ftm Command information into the ftmAction.parameters
			act2.apiTestName = "QLIB_FTM_CAMERA_PerformTakePictureSequence";
			act2.testBriefDesp = "Sequences several steps in the FTM Camera API to take a picture. After this command is issued, the FTM_CAMERA_GetEntirePicture() can be called to return the picture data to the PC memory.";

			// The following lines are to create an association between
			// (The Button Control (bnTakePicSequence)
			// To (The ftmAction (act2))
			// To be hooked up by the genericTestApi function (Actions2Button)
			ArrayList act_list2 = new ArrayList();
			act_list2.Add(act2);
			Actions2Button(act_list2, bnTakePicSequence);
			// Subscribed after Actions2Button. If that call also hooks Click, its handler runs
			// first, and the copy below then sees the freshly returned size.
			bnTakePicSequence.Click += new EventHandler(this.bnTakePicSequence_Click);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cboRecommendedDimension = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.txtSeqDataSize = new System.Windows.Forms.TextBox();
			this.chkbAutoSize = new System.Windows.Forms.CheckBox();
			this.label30 = new System.Windows.Forms.Label();
			this.cboSeqFormat = new System.Windows.Forms.ComboBox();
			this.label29 = new System.Windows.Forms.Label();
			this.txtSeqQuality = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.txtSeqDelay = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.txtSeqPicWidth = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txtSeqPicHeight = new System.Windows.Forms.TextBox();
			this.bnTakePicSequence = new System.Windows.Forms.Button();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.pageCameraSetSensorID1 = new QRCT.GUI.pageCameraSetSensorID();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pageCameraGetEntirePicture1 = new QRCT.GUI.pageCameraGetEntirePicture();
			this.groupBox10.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.label9);
			this.groupBox10.Controls.Add(this.cboRecommendedDimension);
			this.groupBox10.Controls.Add(this.label26);
			this.groupBox10.Controls.Add(this.txtSeqDataSize);
			this.groupBox10.Controls.Add(this.chkbAutoSize);
			this.groupBox10.Controls.Add(this.label30);
			this.groupBox10.Controls.Add(this.cboSeqFormat);
			this.groupBox10.Controls.Add(this.label29);
			this.groupBox10.Controls.Add(this.txtSeqQuality);
			this.groupBox10.Controls.Add(this.label28);
			this.groupBox10.Controls.Add(this.txtSeqDelay);
			this.groupBox10.Controls.Add(this.label27);
			this.groupBox10.Controls.Add(this.txtSeqPicWidth);
			this.groupBox10.Controls.Add(this.label25);
			this.groupBox10.Controls.Add(this.txtSeqPicHeight);
			this.groupBox10.Controls.Add(this.bnTakePicSequence);
			this.groupBox10.Location = new System.Drawing.Point(8, 112);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(208, 256);
			this.groupBox10.TabIndex = 1;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Perform Take Picture Sequence";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(112, 42);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 16);
			this.label9.TabIndex = 26;
			this.label9.Text = "Recommended";
			// 
			// cboRecommendedDimension
			// 
			this.cboRecommendedDimension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRecommendedDimension.Location = new System.Drawing.Point(8, 40);
			this.cboRecommendedDimension.Name = "cboRecommendedDimension";
			this.cboRecommendedDimension.Size = new System.Drawing.Size(100, 21);
			this.cboRecommendedDimension.TabIndex = 1;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(112, 186);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(56, 16);
			this.label26.TabIndex = 24;
			this.label26.Text = "Data Size";
			// 
			// txtSeqDataSize
			// 
			this.txtSeqDataSize.Location = new System.Drawing.Point(8, 184);
			this.txtSeqDataSize.Name = "txtSeqDataSize";
			this.txtSeqDataSize.ReadOnly = true;
			this.txtSeqDataSize.TabIndex = 7;
			this.txtSeqDataSize.Text = "";
			// 
			// chkbAutoSize
			// 
			this.chkbAutoSize.Location = new System.Drawing.Point(8, 16);
			this.chkbAutoSize.Name = "chkbAutoSize";
			this.chkbAutoSize.TabIndex = 0;
			this.chkbAutoSize.Text = "Auto Size";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(112, 162);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(56, 16);
			this.label30.TabIndex = 21;
			this.label30.Text = "Format";
			// 
			// cboSeqFormat
			// 
			this.cboSeqFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSeqFormat.Location = new System.Drawing.Point(8, 160);
			this.cboSeqFormat.Name = "cboSeqFormat";
			this.cboSeqFormat.Size = new System.Drawing.Size(100, 21);
			this.cboSeqFormat.TabIndex = 6;
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(112, 138);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(73, 16);
			this.label29.TabIndex = 19;
			this.label29.Text = "Quality (1-99)";
			// 
			// txtSeqQuality
			// 
			this.txtSeqQuality.Location = new System.Drawing.Point(8, 136);
			this.txtSeqQuality.Name = "txtSeqQuality";
			this.txtSeqQuality.TabIndex = 5;
			this.txtSeqQuality.Text = "";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(112, 114);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(64, 16);
			this.label28.TabIndex = 17;
			this.label28.Text = "Delay (ms)";
			// 
			// txtSeqDelay
			// 
			this.txtSeqDelay.Location = new System.Drawing.Point(8, 112);
			this.txtSeqDelay.Name = "txtSeqDelay";
			this.txtSeqDelay.TabIndex = 4;
			this.txtSeqDelay.Text = "";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(112, 90);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(56, 16);
			this.label27.TabIndex = 15;
			this.label27.Text = "Pic Width";
			// 
			// txtSeqPicWidth
			// 
			this.txtSeqPicWidth.Location = new System.Drawing.Point(8, 88);
			this.txtSeqPicWidth.Name = "txtSeqPicWidth";
			this.txtSeqPicWidth.TabIndex = 3;
			this.txtSeqPicWidth.Text = "";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(112, 66);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(56, 16);
			this.label25.TabIndex = 13;
			this.label25.Text = "Pic Height";
			// 
			// txtSeqPicHeight
			// 
			this.txtSeqPicHeight.Location = new System.Drawing.Point(8, 64);
			this.txtSeqPicHeight.Name = "txtSeqPicHeight";
			this.txtSeqPicHeight.TabIndex = 2;
			this.txtSeqPicHeight.Text = "";
			// 
			// bnTakePicSequence
			// 
			this.bnTakePicSequence.Location = new System.Drawing.Point(8, 216);
			this.bnTakePicSequence.Name = "bnTakePicSequence";
			this.bnTakePicSequence.Size = new System.Drawing.Size(110, 20);
			this.bnTakePicSequence.TabIndex = 8;
			this.bnTakePicSequence.Text = "Take Picture";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.pageCameraSetSensorID1);
			this.groupBox9.Location = new System.Drawing.Point(8, 8);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(208, 96);
			this.groupBox9.TabIndex = 0;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Set Sensor ID";
			// 
			// pageCameraSetSensorID1
			// 
			this.pageCameraSetSensorID1.AutoScroll = true;
			this.pageCameraSetSensorID1.Location = new System.Drawing.Point(8, 16);
			this.pageCameraSetSensorID1.Name = "pageCameraSetSensorID1";
			this.pageCameraSetSensorID1.Size = new System.Drawing.Size(176, 72);
			this.pageCameraSetSensorID1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.pageCameraGetEntirePicture1);
			this.groupBox1.Location = new System.Drawing.Point(224, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 360);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Get Entire Picture";
			// 
			// pageCameraGetEntirePicture1
			// 
			this.pageCameraGetEntirePicture1.AutoScroll = true;
			this.pageCameraGetEntirePicture1.Location = new System.Drawing.Point(8, 16);
			this.pageCameraGetEntirePicture1.Name = "pageCameraGetEntirePicture1";
			this.pageCameraGetEntirePicture1.Size = new System.Drawing.Size(344, 136);
			this.pageCameraGetEntirePicture1.TabIndex = 0;
			// 
			// pageCameraAutomated
			// 
			this.Controls.Add(this.groupBox10);
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.groupBox1);
			this.Name = "pageCameraAutomated";
			this.Size = new System.Drawing.Size(600, 376);
			this.groupBox10.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void bnTakePicSequence_Click(object sender, System.EventArgs e)
		{
			// The following is an exception:
			// Drag and drop textBox doesn't get updated, so we'll do it here:
			Control txtData = (Control)this.pageCameraGetEntirePicture1.ctrlTable["txtDataSize"];
			if (txtData != null)
			{
				// The text is copied as is, without parsing. If the sequence returned nothing, the
				// picture panel's data size simply becomes empty.
				txtData.Text = this.txtSeqDataSize.Text;
			}
		}

	}
}
