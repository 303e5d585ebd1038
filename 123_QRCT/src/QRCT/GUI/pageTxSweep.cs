/*
 * Builds a Tx calibration sweep panel with two groups. The left group configures the sweep
 * (interval, averaging, PDM step size) and executes it. The right group reads HDET results, either
 * at one step or as a whole array. The configure, execute, step-size and single-HDET buttons each
 * run a list that starts with the same mode-ID action. The two array buttons bypass the action
 * lists and call QMSL_CommandCenter directly. They use the mode ID stored in mModeID, so
 * AddActions must run before either array button is pressed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ELBERIA.QMSL_CommandCenter;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageTxSweep.
	/// </summary>
	public class pageTxSweep : genericTestApi
	{
		private System.Windows.Forms.TextBox txtBStep;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button bnSetSweepOn;
		private System.Windows.Forms.TextBox txtBoxValue;
		private System.Windows.Forms.GroupBox groupbox1;
        private System.Windows.Forms.Button bnGetHDETArray;
		private System.Windows.Forms.Button bnSweepConfig;
		private System.Windows.Forms.TextBox txtBoxAveraging;
		private System.Windows.Forms.TextBox txtBoxInterval;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button bnSetPdmStepSize;
        private System.Windows.Forms.TextBox txtPdmStepSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button bnGetHDETArrayV2;
        private System.Windows.Forms.Button bnGetHDET;
        /// <summary>
        /// Holds the mode ID passed to AddActions so CallQmslGetAllHDET can send it. Until
        /// AddActions runs, it holds the enum's default value.
        /// </summary>
        private QMSL_FTM_MODE_ID mModeID;


		private void InitializeComponent()
		{
            this.txtBStep = new System.Windows.Forms.TextBox();
            this.txtBoxValue = new System.Windows.Forms.TextBox();
            this.bnGetHDET = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bnSetSweepOn = new System.Windows.Forms.Button();
            this.groupbox1 = new System.Windows.Forms.GroupBox();
            this.bnGetHDETArrayV2 = new System.Windows.Forms.Button();          
            this.bnGetHDETArray = new System.Windows.Forms.Button();
            this.bnSweepConfig = new System.Windows.Forms.Button();
            this.txtBoxAveraging = new System.Windows.Forms.TextBox();
            this.txtBoxInterval = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bnSetPdmStepSize = new System.Windows.Forms.Button();
            this.txtPdmStepSize = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupbox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // txtBStep
            //
            this.txtBStep.Location = new System.Drawing.Point(8, 24);
            this.txtBStep.Name = "txtBStep";
            this.txtBStep.TabIndex = 0;
            this.txtBStep.Text = "";
            //
            // txtBoxValue
            //
            this.txtBoxValue.BackColor = System.Drawing.SystemColors.Info;
            this.txtBoxValue.Enabled = false;
            this.txtBoxValue.Location = new System.Drawing.Point(8, 49);
            this.txtBoxValue.Name = "txtBoxValue";
            this.txtBoxValue.ReadOnly = true;
            this.txtBoxValue.TabIndex = 3;
            this.txtBoxValue.TabStop = false;
            this.txtBoxValue.Text = "";
            //
            // bnGetHDET
            //
            this.bnGetHDET.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetHDET.Location = new System.Drawing.Point(192, 24);
            this.bnGetHDET.Name = "bnGetHDET";
            this.bnGetHDET.Size = new System.Drawing.Size(110, 20);
            this.bnGetHDET.TabIndex = 1;
            this.bnGetHDET.Text = "Get HDET Value";
            //
            // label1
            //
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Step Index";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label2
            //
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "HDET";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // bnSetSweepOn
            //
            this.bnSetSweepOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetSweepOn.Location = new System.Drawing.Point(184, 72);
            this.bnSetSweepOn.Name = "bnSetSweepOn";
            this.bnSetSweepOn.Size = new System.Drawing.Size(110, 20);
            this.bnSetSweepOn.TabIndex = 5;
            this.bnSetSweepOn.Text = "Execute Sweep";
            //
            // groupbox1
            //
            this.groupbox1.Controls.Add(this.bnGetHDETArrayV2);
            this.groupbox1.Controls.Add(this.txtBStep);
            this.groupbox1.Controls.Add(this.bnGetHDETArray);
            this.groupbox1.Controls.Add(this.txtBoxValue);
            this.groupbox1.Controls.Add(this.label2);
            this.groupbox1.Controls.Add(this.label1);
            this.groupbox1.Controls.Add(this.bnGetHDET);
            this.groupbox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupbox1.Location = new System.Drawing.Point(352, 0);
            this.groupbox1.Name = "groupbox1";
            this.groupbox1.Size = new System.Drawing.Size(312, 104);
            this.groupbox1.TabIndex = 1;
            this.groupbox1.TabStop = false;
            this.groupbox1.Text = "HDET";
            //
            // bnGetHDETArrayV2
            //
            this.bnGetHDETArrayV2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetHDETArrayV2.Location = new System.Drawing.Point(192, 72);
            this.bnGetHDETArrayV2.Name = "bnGetHDETArrayV2";
            this.bnGetHDETArrayV2.Size = new System.Drawing.Size(110, 20);
            this.bnGetHDETArrayV2.TabIndex = 6;
            this.bnGetHDETArrayV2.Text = "Get HDET Array V2";
            this.apiToolTip.SetToolTip(this.bnGetHDETArrayV2, "Gets the complete HDET array and displays in a dialog window. The V2 indicates th" +
                    "is is the 2nd version of the command that expects a 32 element array of unsigne" +
                    "d short from the UE.");
            //
            // bnGetHDETArray
            //
            this.bnGetHDETArray.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetHDETArray.Location = new System.Drawing.Point(192, 48);
            this.bnGetHDETArray.Name = "bnGetHDETArray";
            this.bnGetHDETArray.Size = new System.Drawing.Size(110, 20);
            this.bnGetHDETArray.TabIndex = 2;
            this.bnGetHDETArray.Text = "Get HDET Array";
            //
            // bnSweepConfig
            //
            this.bnSweepConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSweepConfig.Location = new System.Drawing.Point(8, 72);
            this.bnSweepConfig.Name = "bnSweepConfig";
            this.bnSweepConfig.Size = new System.Drawing.Size(110, 20);
            this.bnSweepConfig.TabIndex = 2;
            this.bnSweepConfig.Text = "Config Tx Sweep";
            //
            // txtBoxAveraging
            //
            this.txtBoxAveraging.Location = new System.Drawing.Point(8, 49);
            this.txtBoxAveraging.Name = "txtBoxAveraging";
            this.txtBoxAveraging.TabIndex = 1;
            this.txtBoxAveraging.Text = "";
            //
            // txtBoxInterval
            //
            this.txtBoxInterval.Location = new System.Drawing.Point(8, 24);
            this.txtBoxInterval.Name = "txtBoxInterval";
            this.txtBoxInterval.TabIndex = 0;
            this.txtBoxInterval.Text = "";
            //
            // label3
            //
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "HDET Avg";
            //
            // label4
            //
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "Tx Interval";
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.bnSetPdmStepSize);
            this.groupBox2.Controls.Add(this.txtPdmStepSize);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.bnSweepConfig);
            this.groupBox2.Controls.Add(this.txtBoxAveraging);
            this.groupBox2.Controls.Add(this.txtBoxInterval);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.bnSetSweepOn);
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(344, 104);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Configure";
            //
            // bnSetPdmStepSize
            //
            this.bnSetPdmStepSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetPdmStepSize.Location = new System.Drawing.Point(184, 48);
            this.bnSetPdmStepSize.Name = "bnSetPdmStepSize";
            this.bnSetPdmStepSize.Size = new System.Drawing.Size(110, 20);
            this.bnSetPdmStepSize.TabIndex = 4;
            this.bnSetPdmStepSize.Text = "Set PDM Step Size";
            //
            // txtPdmStepSize
            //
            this.txtPdmStepSize.Location = new System.Drawing.Point(184, 24);
            this.txtPdmStepSize.Name = "txtPdmStepSize";
            this.txtPdmStepSize.TabIndex = 3;
            this.txtPdmStepSize.Text = "";
            //
            // label5
            //
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(288, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Step Size";
            //
            // pageTxSweep
            //
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupbox1);
            this.Name = "pageTxSweep";
            this.Size = new System.Drawing.Size(664, 104);
            this.groupbox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		public pageTxSweep()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}		
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle  = title + "TX Sweep";
			
            // The rename must happen before the ctrlTable.Add below, so the box is keyed under
            // "HDET" rather than its designer name.
            txtBoxValue.Name = "HDET"; // Override the control name

			//
			// store the controls in the control collection
			// the sequnece doesn't matter here
			//
			ctrlTable.Add(txtBStep.Name, txtBStep);
		    ctrlTable.Add(txtBoxValue.Name, txtBoxValue);

            mModeID = modeID;

            //
			// setModeID
			//
			ftmValueData valueMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction action1 = new ftmAction(this);
			action1.addInput(valueMode);
			action1.apiTestName = "QLIB_FTM_SET_MODE_ID";

			/////////////////////////////////////////////////////////
			//  start Tx Sweep
			//
			ftmAction action3 = new ftmAction(this);
			// The sweep command takes a single unsigned-char flag set to FTM_ON.
			ftmValueData enableON = new ftmValueData(FTM_STATE.FTM_ON, FTMDATASIZE.FTM_UCHAR);
			action3.addInput(enableON);
			action3.apiTestName = "QLIB_FTM_TX_SWEEP_CAL";
			action3.testBriefDesp = "Trigger Tx Cal Sweep with predefined step size";

			ArrayList actions = new ArrayList();
			actions.Add(action1);
			actions.Add(action3);

			//
			// event handler
			//
			Actions2Button(actions, bnSetSweepOn);

			/////////////////////////////////////////////////////////
			//  get HDET
			//
			ftmAction action2 = new ftmAction(this);
			action2.apiTestName = "QLIB_FTM_GET_HDET_FROM_TX_SWEEP_CAL";
			// The step index is read from txtBStep as input. The returned HDET value is an output
			// written into the read-only, disabled txtBoxValue.
			ftmCtrlData dataHDet2 = new ftmCtrlData(txtBoxValue, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData dataStepNumber = new ftmCtrlData(txtBStep, FTMDATASIZE.FTM_USHORT);
			action2.addInput(dataStepNumber);
			action2.addOutput(dataHDet2);
			action2.testBriefDesp = "Get the HDET value at the specified step";
			
			ArrayList actions1 = new ArrayList();
			actions1.Add(action1);
			actions1.Add(action2);
			
			//
			// event handler
			//
			Actions2Button(actions1, bnGetHDET);

            // The array buttons are wired to plain click handlers instead of Actions2Button
            // because their results are shown in a dialog, not in a control.
            bnGetHDETArray.Click += new EventHandler(getHDETArray_OnClick);

            bnGetHDETArrayV2.Click += new EventHandler(bnGetHDETArrayV2_Click);


			/////////////////////////////////////////////////////////
			//  configure tx sweep
			//
			ctrlTable.Add(txtBoxAveraging.Name, txtBoxAveraging);
			ctrlTable.Add(txtBoxInterval.Name, txtBoxInterval);
			// Only the averaging, interval and step-size boxes get the digit-only key handler. The
			// step index box does not.
			txtBoxAveraging.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtBoxInterval.KeyPress += new  KeyPressEventHandler(digitOnly_KeyPress);	

			//
			//  setup tooltips
			//
			apiToolTip.SetToolTip(txtBoxAveraging, "The number of HDET readings averaged per step");
			apiToolTip.SetToolTip(txtBoxInterval, "The time interval of each step in the Tx calibration sweep");

			ftmAction action4 = new ftmAction(this);
			ftmCtrlData dataAv = new ftmCtrlData(txtBoxAveraging, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData dataIn = new ftmCtrlData(txtBoxInterval, FTMDATASIZE.FTM_USHORT);
			action4.apiTestName = "QLIB_FTM_CONFIGURE_TX_SWEEP_CAL";
			// Interval is added as the first input and averaging as the second, the reverse of the
			// order in which their data objects are created.
			action4.addInput(dataIn);
			action4.addInput(dataAv);
			action4.testBriefDesp = "Configure Tx Calibration Sweep";

			ArrayList actions2 = new ArrayList();
			actions2.Add(action1);
			actions2.Add(action4);
			
			//
			// event handler
			//
			Actions2Button(actions2, bnSweepConfig);

			/////////////////////////////////////////////////////////
			//  Set PDM step size for the tx calibration sweep
			//
			ctrlTable.Add(txtPdmStepSize.Name, txtPdmStepSize);
			txtPdmStepSize.KeyPress += new  KeyPressEventHandler(digitOnly_KeyPress);

			//
			//  setup tooltips
			//
			apiToolTip.SetToolTip(txtPdmStepSize, "The PDM step size to use for the Tx calibration sweep");

			ftmAction action5 = new ftmAction(this);
			// The PDM step size is sent as an unsigned char, while the other sweep values on this
			// page are unsigned short.
			ftmCtrlData dataTxPdmStepSize = new ftmCtrlData(txtPdmStepSize, FTMDATASIZE.FTM_UCHAR);
			action5.apiTestName = "QLIB_FTM_SET_TX_SWEEP_STEP_SIZE";
			action5.addInput(dataTxPdmStepSize);
			action5.testBriefDesp = "Sets the PDM step size used for the Tx calibration sweep.";

			ArrayList actions3 = new ArrayList();
			actions3.Add(action1);
			actions3.Add(action5);
			
			//
			// event handler
			//
			Actions2Button(actions3, bnSetPdmStepSize);
		}

        private void getHDETArray_OnClick(object sender, EventArgs e)
        {
            CallQmslGetAllHDET(1);
        }

        private void bnGetHDETArrayV2_Click(object sender, EventArgs e)
        {
            CallQmslGetAllHDET(2);
        }

        /// <summary>
        /// Picks the command name from version: 2 selects the _V2 command, and 1 or any other value
        /// falls back to the original command. It then sets the mode ID and issues that command,
        /// reads 32 unsigned shorts and lists them in a dialog.
        /// </summary>
        private void CallQmslGetAllHDET(byte version)
        {
            string cmdDesp = "";
            switch (version)
			{
				case 1:
            cmdDesp = "QLIB_FTM_GET_ALL_HDET_FROM_TX_SWEEP_CAL";
					break;
				case 2:
            cmdDesp = "QLIB_FTM_GET_ALL_HDET_FROM_TX_SWEEP_CAL_V2";
            break;
				default:
					cmdDesp = "QLIB_FTM_GET_ALL_HDET_FROM_TX_SWEEP_CAL";
					break;
			}

            // A fresh command center is created on each click, and Reset starts it with no queued
            // parameters.
            QMSL_CommandCenter ccCamTool = new QMSL_CommandCenter();
            ccCamTool.Reset();
			
			try
			{
				// Set mode id
				ccCamTool.AddParamUnsignedInt((uint)mModeID);
				// A return value of 0 is treated as failure. The error is logged and the method
				// returns before the get-all command is sent.
				if (ccCamTool.APICall("QLIB_FTM_SET_MODE_ID") == 0)
				{
				    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_SET_MODE_ID failed");
				    return;
				}
				// Resetting here clears the mode-ID parameter, so the get-all command is issued
				// with no leftover inputs.
				ccCamTool.Reset();

            if (ccCamTool.APICall(cmdDesp) == 0)
            {
					frameMain.ftmDebugMsg.GUIError(cmdDesp + " Failed."); 
				return;
			}
			}
			catch(Exception ex)
			{
				// An exception from either call is logged under the get-all command's name, and no
				// dialog is shown.
				frameMain.ftmDebugMsg.GUIError(cmdDesp + " Failed:" + ex.Message);
				return;
			}
            
            hdetArrayDlg dlg = new hdetArrayDlg();
            dlg.AddLogTitle("Index,Value");
            // Exactly 32 values are read in sequence for both versions. Index 3 with value 100 is
            // logged as "3,100".
            for (int i = 0; i < 32; i++)
            {
                ushort val = ccCamTool.GetParamUnsignedShort();
                dlg.AddLogItems(i.ToString() + "," + val.ToString());
            }
            // The dialog is shown modally, so the click handler does not return until it is
            // closed.
            dlg.ShowDialog();
        }

        /// <summary>
        /// Only the first-version array button is disabled; the V2 button stays enabled.
        /// </summary>
        public void DisableGetHDETArrary()
        {
            bnGetHDETArray.Enabled = false;
        }
	}
}
