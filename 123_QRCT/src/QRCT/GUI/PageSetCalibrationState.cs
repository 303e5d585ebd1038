/*
 * A test page that sends the same QLIB_FTM_SET_CALIBRATION_STATE call from two buttons, differing
 * only in the single byte argument. The constructor builds one ftmAction per button, gives it one
 * unsigned-char input, wraps it in its own list and hands the list to Actions2Button, which is
 * inherited from genericTestApi.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class PageSetCalibrationState : genericTestApi
	{	
		private System.Windows.Forms.Button bnEnter;
		private System.Windows.Forms.Button bnExit;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.Container components = null;

		public PageSetCalibrationState()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			testApiTitle = "Set Calibration State";			
			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_SET_CALIBRATION_STATE";
			action.testBriefDesp = "Enter calibration state";				
			ArrayList actionList = new System.Collections.ArrayList();
			// The argument is 1 here, to enter the state; the exit action below sends 0.
			ftmValueData inputData1 = new ftmValueData( 1,FTMDATASIZE.FTM_UCHAR);
			action.addInput(inputData1);
			actionList.Add(action);
			Actions2Button(actionList,bnEnter);

			ftmAction action1 = new ftmAction(this);
			action1.apiTestName = "QLIB_FTM_SET_CALIBRATION_STATE";
			action1.testBriefDesp = "Exit calibraiton state";	
			ArrayList actionList1 = new System.Collections.ArrayList();
			ftmValueData inputData2 = new ftmValueData( 0,FTMDATASIZE.FTM_UCHAR);
			action1.addInput(inputData2);
			actionList1.Add(action1);
			Actions2Button(actionList1,bnExit);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, but base.Dispose runs in
			// both cases.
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
			this.bnEnter = new System.Windows.Forms.Button();
			this.bnExit = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bnEnter
			// 
			this.bnEnter.Location = new System.Drawing.Point(16, 24);
			this.bnEnter.Name = "bnEnter";
			this.bnEnter.Size = new System.Drawing.Size(56, 23);
			this.bnEnter.TabIndex = 0;
			this.bnEnter.Text = "Enter";
			// 
			// bnExit
			// 
			this.bnExit.Location = new System.Drawing.Point(92, 24);
			this.bnExit.Name = "bnExit";
			this.bnExit.Size = new System.Drawing.Size(56, 23);
			this.bnExit.TabIndex = 1;
			this.bnExit.Text = "Exit";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.bnEnter);
			this.groupBox1.Controls.Add(this.bnExit);
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(166, 63);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Calibration State";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// PageSetCalibrationState
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "PageSetCalibrationState";
			this.Size = new System.Drawing.Size(180, 68);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}
	}
}
