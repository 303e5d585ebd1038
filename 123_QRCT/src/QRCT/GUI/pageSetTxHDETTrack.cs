/*
 * Builds a small panel whose Set button first sends the mode-ID command and then the HDET tracking
 * command. The On check box and the value text box are passed as the two unsigned-short inputs of
 * the tracking command. The constructor only creates and lays out the controls. AddActions must be
 * called afterwards to register the controls, set the tooltips and attach the action list to the
 * button.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageSetTxHDETTrack.
	/// </summary>
	public class pageSetTxHDETTrack : genericTestApi
	{
		/// <summary>
		/// Caption beside the value box. It is laid out but never registered or referenced outside
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtBoxValue;
		private System.Windows.Forms.Button bnSet;
		private System.Windows.Forms.CheckBox ckBoxOn;
		private System.ComponentModel.IContainer components;

		public pageSetTxHDETTrack()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			// The caller's title is used as a prefix, so passing "WCDMA " gives "WCDMA HDET
			// Tracking".
			testApiTitle  = title + "HDET Tracking";
			
			//
			// store the controls in the control collection
			// the sequnece doesn't matter here
			//
			ctrlTable.Add(ckBoxOn.Name, ckBoxOn);
			ctrlTable.Add(txtBoxValue.Name, txtBoxValue);
			// Attaches the inherited digitOnly_KeyPress handler to key presses in the value box,
			// which is the only typed input on this page.
			txtBoxValue.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			//
			// setup tooltips
			//
			apiToolTip.SetToolTip(ckBoxOn, "Check:Enable tracking, Uncheck:Disable tracking");
			apiToolTip.SetToolTip(txtBoxValue, "Desired HDET value");

			//
			// setModeID
			//
			ftmValueData valueMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
   			ftmAction action1 = new ftmAction(this);
			action1.addInput(valueMode);
			action1.apiTestName = "QLIB_FTM_SET_MODE_ID";

			//
			// Do tx HDET tracking
			//
			ftmAction action2 = new ftmAction(this);
			action2.apiTestName = "QLIB_FTM_SET_HDET_TRACKING";
			// The check box and the text box are both sized as unsigned short. They are added to
			// the tracking action in this order: enable flag first, desired value second.
			ftmCtrlData dataCkBoxOn = new ftmCtrlData(ckBoxOn, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData dataTxtBoxDesiredValue = new ftmCtrlData(txtBoxValue, FTMDATASIZE.FTM_USHORT);
			action2.addInput(dataCkBoxOn);
			action2.addInput(dataTxtBoxDesiredValue);
			action2.testBriefDesp = "Enable/disable the HDET checking.";

			// The mode-ID action is placed ahead of the tracking action, so one button press
			// carries both steps.
			ArrayList actions = new ArrayList();
			actions.Add(action1);
			actions.Add(action2);
			
			//
			// event handler
			//
			Actions2Button(actions, bnSet);
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose. The base class is
			// disposed in both cases.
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtBoxValue = new System.Windows.Forms.TextBox();
			this.bnSet = new System.Windows.Forms.Button();
			this.ckBoxOn = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(136, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Value";
			// 
			// txtBoxValue
			// 
			this.txtBoxValue.Location = new System.Drawing.Point(64, 8);
			this.txtBoxValue.Name = "txtBoxValue";
			this.txtBoxValue.Size = new System.Drawing.Size(64, 20);
			this.txtBoxValue.TabIndex = 1;
			this.txtBoxValue.Text = "";
			// 
			// bnSet
			// 
			this.bnSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSet.Location = new System.Drawing.Point(24, 32);
			this.bnSet.Name = "bnSet";
			this.bnSet.Size = new System.Drawing.Size(110, 20);
			this.bnSet.TabIndex = 2;
			this.bnSet.Text = "Set HDET Track";
			// 
			// ckBoxOn
			// 
			this.ckBoxOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckBoxOn.Location = new System.Drawing.Point(16, 6);
			this.ckBoxOn.Name = "ckBoxOn";
			this.ckBoxOn.Size = new System.Drawing.Size(40, 24);
			this.ckBoxOn.TabIndex = 0;
			this.ckBoxOn.Text = "On";
			// 
			// pageSetTxHDETTrack
			// 
			this.Controls.Add(this.ckBoxOn);
			this.Controls.Add(this.bnSet);
			this.Controls.Add(this.txtBoxValue);
			this.Controls.Add(this.label1);
			this.Name = "pageSetTxHDETTrack";
			this.Size = new System.Drawing.Size(176, 56);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
