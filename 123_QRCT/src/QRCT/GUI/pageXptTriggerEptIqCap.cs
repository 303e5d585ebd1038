/*
 * Builds a WinForms test page that collects the settings for one xPT IQ capture call and hands
 * them to the genericTestApi base. The constructor binds the three combo boxes to label/value
 * pairs and registers each input with its default value and help text. It then builds a single
 * ftmAction whose inputs are the eleven controls in a fixed order, each with its own data size.
 * That one action is attached to the Execute button and to the enter event of every input, and
 * defaults are loaded last. The Do Processing box enables or disables the DPD file name field.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace QRCT.GUI
{
	public class pageXptTriggerEptIqCap: genericTestApi
	{
        private System.Windows.Forms.CheckBox chkSaveFile;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtIqFileName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDpdFileName;
        private CheckBox chkDoLeakage;
        private CheckBox chkDoProcessing;
        private CheckBox chkLastTrig;
        private Label label8;
        private TextBox txtNumSamples;
        private CheckBox chkFirstTrig;
        private ComboBox cboXptType;
        private Label label3;
        private ComboBox cboDeviceFb;
        private Label label2;
        private ComboBox cboDevice;
        private Label label1;
        private Button bnTriggerCapt;
        private System.ComponentModel.IContainer components = null;

		public pageXptTriggerEptIqCap()
		{
			InitializeComponent();
			
			this.testApiTitle = "Trigger EPT IQ Capture";

			// Step 1: set up comboboxes
			ArrayList arrPair = null;

			// Each pair maps a display label to an int value, so picking DEV2 yields 2. The same
			// list object is bound to both the device box and the feedback device box.
			arrPair = new ArrayList();
			arrPair.Add(new CFtmDataPair("DEV0", (object) ((int) 0)));
			arrPair.Add(new CFtmDataPair("DEV1", (object) ((int) 1)));
			arrPair.Add(new CFtmDataPair("DEV2", (object) ((int) 2)));
			arrPair.Add(new CFtmDataPair("DEV3", (object) ((int) 3)));
			arrPair.Add(new CFtmDataPair("DEV4", (object) ((int) 4)));
			this.ComboDataBind(this.cboDevice, arrPair);
            this.ComboDataBind(this.cboDeviceFb, arrPair);

            arrPair = new ArrayList();
            // EPT carries 0 and ET carries 1. The type box defaults to EPT below.
            arrPair.Add(new CFtmDataPair("EPT", (object)((int)0)));
            arrPair.Add(new CFtmDataPair("ET", (object)((int)1)));
            this.ComboDataBind(this.cboXptType, arrPair);

            // Step 1.1 Add GUI controls
            this.AddControl(this.cboDevice, (object)(int)0, "");
            // The feedback device defaults to 1 (DEV1) while the main device defaults to 0 (DEV0),
            // so the two boxes start on different devices.
            this.AddControl(this.cboDeviceFb, (object)(int)1, "");

            this.AddControl(this.cboXptType, (object)(int)0, "");
            // The sample count default is text but is later sized as an unsigned short
            // (FTM_USHORT), so only 0 to 65535 fits. The default of 9216 is inside that range.
            this.AddControl(this.txtNumSamples, "9216", "");
            this.AddControl(this.chkFirstTrig, (object)(bool) true, "");
            this.AddControl(this.chkLastTrig, (object)(bool)true, "");
            this.AddControl(this.chkDoProcessing, (object)(bool)true, "");
            this.AddControl(this.chkDoLeakage, (object)(bool)false, "");
            // Only the save flag and the two file names carry help text; every other registration
            // passes an empty string.
            this.AddControl(this.chkSaveFile, (object)(bool)true, "Specifies whether the IQ and DPD files will be saved in the device EFS");
            this.AddControl(this.txtIqFileName, "iq.bin", "IQ file name that will be saved in device EFS");
            this.AddControl(this.txtDpdFileName, "dpd.bin", "DPD file name that will be saved in device EFS");

            // Step 2: Build ftmActions
            ftmAction act_Tune = new ftmAction(this);
            ftmCtrlData ftmData;

            // Inputs are added in this exact sequence with these sizes, and reordering or resizing
            // them changes what the action receives. Each checkbox goes as one unsigned char, and
            // the two file names go as strings.
            ftmData = new ftmCtrlData(this.cboDevice, FTMDATASIZE.FTM_UCHAR);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.cboDeviceFb, FTMDATASIZE.FTM_UCHAR);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.cboXptType, FTMDATASIZE.FTM_UCHAR);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.txtNumSamples, FTMDATASIZE.FTM_USHORT);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.chkFirstTrig, FTMDATASIZE.FTM_UCHAR);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.chkLastTrig, FTMDATASIZE.FTM_UCHAR);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.chkDoProcessing, FTMDATASIZE.FTM_UCHAR);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.chkDoLeakage, FTMDATASIZE.FTM_UCHAR);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.chkSaveFile, FTMDATASIZE.FTM_UCHAR);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.txtIqFileName, FTMDATASIZE.FTM_STRING);
            act_Tune.addInput(ftmData);

            ftmData = new ftmCtrlData(this.txtDpdFileName, FTMDATASIZE.FTM_STRING);
            act_Tune.addInput(ftmData);


            act_Tune.apiTestName = "QLIB_FTM_XPT_Cal_Config_IQ_Capture";
            act_Tune.testBriefDesp =
               "Triggers xPT IQ Capture";

            // Step 3: Done
            ArrayList arrActions = new ArrayList();

            // The list holds just the one action. The same list is passed to the button and to
            // every input control below, so each of them triggers the same call.
            arrActions.Add(act_Tune);

            this.Actions2Button(arrActions, bnTriggerCapt);
            this.Actions2Control_OnEnter(arrActions, this.cboDevice);
            this.Actions2Control_OnEnter(arrActions, this.cboDeviceFb);
            this.Actions2Control_OnEnter(arrActions, this.cboXptType);
            this.Actions2Control_OnEnter(arrActions, this.txtNumSamples);
            this.Actions2Control_OnEnter(arrActions, this.chkFirstTrig);
            this.Actions2Control_OnEnter(arrActions, this.chkLastTrig);
            this.Actions2Control_OnEnter(arrActions, this.chkDoProcessing);
            this.Actions2Control_OnEnter(arrActions, this.chkDoLeakage);
            this.Actions2Control_OnEnter(arrActions, this.chkSaveFile);
            this.Actions2Control_OnEnter(arrActions, this.txtIqFileName);
            this.Actions2Control_OnEnter(arrActions, this.txtDpdFileName);

            // Called last, once every control has been registered with its default through
            // AddControl and attached to the action.
            this.loadDefaultValues_V2();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container; base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code

        /// <summary>
        /// Designer-built layout. Besides placing controls, it wires the Do Processing change
        /// handler, which is the only event hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkSaveFile = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtIqFileName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDpdFileName = new System.Windows.Forms.TextBox();
            this.chkDoLeakage = new System.Windows.Forms.CheckBox();
            this.chkDoProcessing = new System.Windows.Forms.CheckBox();
            this.chkLastTrig = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNumSamples = new System.Windows.Forms.TextBox();
            this.chkFirstTrig = new System.Windows.Forms.CheckBox();
            this.cboXptType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboDeviceFb = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboDevice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnTriggerCapt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkSaveFile
            // 
            this.chkSaveFile.Location = new System.Drawing.Point(4, 195);
            this.chkSaveFile.Name = "chkSaveFile";
            this.chkSaveFile.Size = new System.Drawing.Size(128, 24);
            this.chkSaveFile.TabIndex = 8;
            this.chkSaveFile.Text = "Save Files In EFS";
            // 
            // label9
            // 
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Location = new System.Drawing.Point(210, 227);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 16);
            this.label9.TabIndex = 34;
            this.label9.Text = "IQ File Name";
            // 
            // txtIqFileName
            // 
            this.txtIqFileName.Location = new System.Drawing.Point(4, 223);
            this.txtIqFileName.Name = "txtIqFileName";
            this.txtIqFileName.Size = new System.Drawing.Size(200, 20);
            this.txtIqFileName.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(210, 252);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 16);
            this.label7.TabIndex = 31;
            this.label7.Text = "DPD File Name";
            // 
            // txtDpdFileName
            // 
            this.txtDpdFileName.Location = new System.Drawing.Point(4, 249);
            this.txtDpdFileName.Name = "txtDpdFileName";
            this.txtDpdFileName.Size = new System.Drawing.Size(200, 20);
            this.txtDpdFileName.TabIndex = 10;
            // 
            // chkDoLeakage
            // 
            this.chkDoLeakage.Location = new System.Drawing.Point(4, 174);
            this.chkDoLeakage.Name = "chkDoLeakage";
            this.chkDoLeakage.Size = new System.Drawing.Size(104, 24);
            this.chkDoLeakage.TabIndex = 7;
            this.chkDoLeakage.Text = "Do Leakage";
            // 
            // chkDoProcessing
            // 
            this.chkDoProcessing.Location = new System.Drawing.Point(4, 153);
            this.chkDoProcessing.Name = "chkDoProcessing";
            this.chkDoProcessing.Size = new System.Drawing.Size(104, 24);
            this.chkDoProcessing.TabIndex = 6;
            this.chkDoProcessing.Text = "Do Processing";
            this.chkDoProcessing.CheckedChanged += new System.EventHandler(this.chkDoProcessing_CheckedChanged);
            // 
            // chkLastTrig
            // 
            this.chkLastTrig.Location = new System.Drawing.Point(4, 132);
            this.chkLastTrig.Name = "chkLastTrig";
            this.chkLastTrig.Size = new System.Drawing.Size(104, 24);
            this.chkLastTrig.TabIndex = 5;
            this.chkLastTrig.Text = "Last Trig";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(108, 87);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 16);
            this.label8.TabIndex = 19;
            this.label8.Text = "Num Samples";
            // 
            // txtNumSamples
            // 
            this.txtNumSamples.Location = new System.Drawing.Point(4, 85);
            this.txtNumSamples.Name = "txtNumSamples";
            this.txtNumSamples.Size = new System.Drawing.Size(100, 20);
            this.txtNumSamples.TabIndex = 3;
            // 
            // chkFirstTrig
            // 
            this.chkFirstTrig.Location = new System.Drawing.Point(4, 111);
            this.chkFirstTrig.Name = "chkFirstTrig";
            this.chkFirstTrig.Size = new System.Drawing.Size(104, 24);
            this.chkFirstTrig.TabIndex = 4;
            this.chkFirstTrig.Text = "First Trig";
            // 
            // cboXptType
            // 
            this.cboXptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXptType.Location = new System.Drawing.Point(4, 58);
            this.cboXptType.Name = "cboXptType";
            this.cboXptType.Size = new System.Drawing.Size(100, 21);
            this.cboXptType.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(108, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "xPT Type";
            // 
            // cboDeviceFb
            // 
            this.cboDeviceFb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeviceFb.Location = new System.Drawing.Point(4, 31);
            this.cboDeviceFb.Name = "cboDeviceFb";
            this.cboDeviceFb.Size = new System.Drawing.Size(100, 21);
            this.cboDeviceFb.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(108, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Device FB";
            // 
            // cboDevice
            // 
            this.cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice.Location = new System.Drawing.Point(4, 4);
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size(100, 21);
            this.cboDevice.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(108, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Device";
            // 
            // bnTriggerCapt
            // 
            this.bnTriggerCapt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnTriggerCapt.Location = new System.Drawing.Point(4, 277);
            this.bnTriggerCapt.Name = "bnTriggerCapt";
            this.bnTriggerCapt.Size = new System.Drawing.Size(110, 20);
            this.bnTriggerCapt.TabIndex = 11;
            this.bnTriggerCapt.Text = "Execute";
            // 
            // pageXptTriggerEptIqCap
            // 
            this.Controls.Add(this.chkSaveFile);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtIqFileName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtDpdFileName);
            this.Controls.Add(this.chkDoLeakage);
            this.Controls.Add(this.chkDoProcessing);
            this.Controls.Add(this.chkLastTrig);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtNumSamples);
            this.Controls.Add(this.chkFirstTrig);
            this.Controls.Add(this.cboXptType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboDeviceFb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboDevice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnTriggerCapt);
            this.Name = "pageXptTriggerEptIqCap";
            this.Size = new System.Drawing.Size(288, 302);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void chkDoProcessing_CheckedChanged(object sender, EventArgs e)
        {
            // The DPD file name is editable only while processing is checked. Unchecking the box
            // disables the field but leaves its text in place.
            if (chkDoProcessing.Checked == true)
            {
                txtDpdFileName.Enabled = true;
            }
            else
            {
                txtDpdFileName.Enabled = false;
            }
        }
    }
}
