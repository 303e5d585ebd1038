/*
 * A Windows Forms test page for the "QLIB_FTM_FFBM_SET_MODE" and "QLIB_FTM_FFBM_GET_MODE" APIs,
 * with one group of controls for each. The constructor builds the controls first, then configures
 * each API as an ftmAction that binds those controls as inputs or outputs and attaches it to its
 * button. Set takes the next boot mode and sub mode from two combo boxes and shows an error code.
 * Get takes no input and fills five read-only text boxes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
namespace QRCT.GUI
{
	public class pageFFBM : genericTestApi 
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtSetErrorCode;
		private System.Windows.Forms.Button bnSetMode;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtGetNextBootMode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtGetNextBootSubMode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button bnGetMode;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtGetCurrentBootMode;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtGetCurrentBootSubMode;
		private System.Windows.Forms.TextBox txtGetModeErrorCode;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cboNextBootMode;
		private System.Windows.Forms.ComboBox cboNextBootSubMode;
		private System.ComponentModel.Container components = null;
		

		public pageFFBM()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// These calls must come after InitializeComponent, because they hand the control
			// fields to ftmCtrlData and Actions2Button, and those fields are only created there.
			configSetMode();
			configGetMode();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the designer container; the base class is disposed
			// in both cases.
			if( disposing )
			{
				if (components != null) 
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
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.bnSetMode = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSetErrorCode = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtGetNextBootMode = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtGetNextBootSubMode = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.bnGetMode = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.txtGetCurrentBootMode = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtGetCurrentBootSubMode = new System.Windows.Forms.TextBox();
			this.txtGetModeErrorCode = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cboNextBootMode = new System.Windows.Forms.ComboBox();
			this.cboNextBootSubMode = new System.Windows.Forms.ComboBox();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.label5.Location = new System.Drawing.Point(128, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 23);
			this.label5.TabIndex = 19;
			this.label5.Text = "Next Boot Mode";
			this.label6.Location = new System.Drawing.Point(128, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 23);
			this.label6.TabIndex = 20;
			this.label6.Text = "Next Boot Sub Mode";
			this.bnSetMode.Location = new System.Drawing.Point(16, 99);
			this.bnSetMode.Name = "bnSetMode";
			this.bnSetMode.Size = new System.Drawing.Size(75, 23);
			this.bnSetMode.TabIndex = 15;
			this.bnSetMode.Text = "Set";
			this.label2.Location = new System.Drawing.Point(128, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 16;
			this.label2.Text = "Error Code";
			this.txtSetErrorCode.Location = new System.Drawing.Point(16, 24);
			this.txtSetErrorCode.Name = "txtSetErrorCode";
			this.txtSetErrorCode.ReadOnly = true;
			this.txtSetErrorCode.Size = new System.Drawing.Size(100, 20);
			this.txtSetErrorCode.TabIndex = 9;
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.cboNextBootSubMode,
																					this.cboNextBootMode,
																					this.label5,
																					this.label6,
																					this.bnSetMode,
																					this.label2,
																					this.txtSetErrorCode});
			this.groupBox2.Location = new System.Drawing.Point(22, 17);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(327, 135);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Set Mode";
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtGetNextBootMode,
																					this.label1,
																					this.txtGetNextBootSubMode,
																					this.label7,
																					this.bnGetMode,
																					this.label8,
																					this.txtGetCurrentBootMode,
																					this.label9,
																					this.txtGetCurrentBootSubMode,
																					this.txtGetModeErrorCode,
																					this.label10});
			this.groupBox1.Location = new System.Drawing.Point(22, 213);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(327, 176);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Get Mode";
			this.txtGetNextBootMode.Location = new System.Drawing.Point(16, 96);
			this.txtGetNextBootMode.Name = "txtGetNextBootMode";
			this.txtGetNextBootMode.ReadOnly = true;
			this.txtGetNextBootMode.Size = new System.Drawing.Size(100, 20);
			this.txtGetNextBootMode.TabIndex = 12;
			this.label1.Location = new System.Drawing.Point(128, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 23);
			this.label1.TabIndex = 19;
			this.label1.Text = "Next Boot Mode";
			this.txtGetNextBootSubMode.Location = new System.Drawing.Point(16, 120);
			this.txtGetNextBootSubMode.Name = "txtGetNextBootSubMode";
			this.txtGetNextBootSubMode.ReadOnly = true;
			this.txtGetNextBootSubMode.Size = new System.Drawing.Size(100, 20);
			this.txtGetNextBootSubMode.TabIndex = 13;
			this.label7.Location = new System.Drawing.Point(128, 120);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 23);
			this.label7.TabIndex = 20;
			this.label7.Text = "Next Boot Sub Mode";
			this.bnGetMode.Location = new System.Drawing.Point(16, 144);
			this.bnGetMode.Name = "bnGetMode";
			this.bnGetMode.Size = new System.Drawing.Size(75, 23);
			this.bnGetMode.TabIndex = 15;
			this.bnGetMode.Text = "Get";
			this.label8.Location = new System.Drawing.Point(128, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 23);
			this.label8.TabIndex = 16;
			this.label8.Text = "Error Code";
			this.txtGetCurrentBootMode.Location = new System.Drawing.Point(16, 48);
			this.txtGetCurrentBootMode.Name = "txtGetCurrentBootMode";
			this.txtGetCurrentBootMode.ReadOnly = true;
			this.txtGetCurrentBootMode.Size = new System.Drawing.Size(100, 20);
			this.txtGetCurrentBootMode.TabIndex = 10;
			this.label9.Location = new System.Drawing.Point(128, 48);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 23);
			this.label9.TabIndex = 17;
			this.label9.Text = "Current Boot Mode";
			this.txtGetCurrentBootSubMode.Location = new System.Drawing.Point(16, 72);
			this.txtGetCurrentBootSubMode.Name = "txtGetCurrentBootSubMode";
			this.txtGetCurrentBootSubMode.ReadOnly = true;
			this.txtGetCurrentBootSubMode.Size = new System.Drawing.Size(100, 20);
			this.txtGetCurrentBootSubMode.TabIndex = 11;
			this.txtGetModeErrorCode.Location = new System.Drawing.Point(16, 24);
			this.txtGetModeErrorCode.Name = "txtGetModeErrorCode";
			this.txtGetModeErrorCode.ReadOnly = true;
			this.txtGetModeErrorCode.Size = new System.Drawing.Size(100, 20);
			this.txtGetModeErrorCode.TabIndex = 9;
			this.label10.Location = new System.Drawing.Point(128, 72);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(136, 23);
			this.label10.TabIndex = 18;
			this.label10.Text = "Current Boot Sub Mode";
			this.cboNextBootMode.FormattingEnabled = true;
			this.cboNextBootMode.Location = new System.Drawing.Point(16, 48);
			this.cboNextBootMode.Name = "cboNextBootMode";
			this.cboNextBootMode.Size = new System.Drawing.Size(100, 21);
			this.cboNextBootMode.TabIndex = 21;
			this.cboNextBootSubMode.FormattingEnabled = true;
			this.cboNextBootSubMode.Location = new System.Drawing.Point(16, 72);
			this.cboNextBootSubMode.Name = "cboNextBootSubMode";
			this.cboNextBootSubMode.Size = new System.Drawing.Size(100, 21);
			this.cboNextBootSubMode.TabIndex = 22;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.groupBox2});
			this.Name = "pageFFBM";
			this.Size = new System.Drawing.Size(640, 656);
			this.Load += new System.EventHandler(this.pageFFBM_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		
		private void configSetMode()
		{
			ftmAction act = new ftmAction(this);
			act.apiTestName = "QLIB_FTM_FFBM_SET_MODE";
			act.testBriefDesp = "Set Next Boot Mode";
			
			// data bind combo box
			ArrayList item1 = new ArrayList();
			// Each pair holds the text the user sees and the value it stands for, so choosing
			// "FFBM(1)" selects the value 1.
			item1.Add(new CFtmDataPair("HLOS(0)",(object)0));
			item1.Add(new CFtmDataPair("FFBM(1)",(object)1));
			this.ComboDataBind(this.cboNextBootMode, item1);

			ArrayList item2 = new ArrayList();
			item2.Add(new CFtmDataPair("MMI+modem", (object)0));
			item2.Add(new CFtmDataPair("modem", (object)1));
			this.ComboDataBind(this.cboNextBootSubMode, item2);

			
			// Both selections are one byte wide (FTM_UCHAR), while the returned error code is two
			// bytes (FTM_USHORT).
			ftmCtrlData in1 = new ftmCtrlData(cboNextBootMode, FTMDATASIZE.FTM_UCHAR);	
			ftmCtrlData in2 = new ftmCtrlData(cboNextBootSubMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData out1 = new ftmCtrlData(txtSetErrorCode, FTMDATASIZE.FTM_USHORT);

			act.addInput(in1);
			act.addInput(in2);
			act.addOutput(out1);

			// Actions2Button takes a list of actions, so the single action is wrapped in an
			// ArrayList before being bound to bnSetMode.
			ArrayList actList = new ArrayList();
			actList.Add(act);	
			
			Actions2Button(actList, bnSetMode);
				
		}

		/// <summary>
		/// The get action has no inputs; every value it handles is an output.
		/// </summary>
		private void configGetMode()
		{
			ftmAction act = new ftmAction(this);
			act.apiTestName = "QLIB_FTM_FFBM_GET_MODE";
			act.testBriefDesp = "Set Next Boot Mode";
			// The outputs are the two-byte error code, then one byte each for current boot mode,
			// current sub mode, next boot mode and next sub mode, added in that order.
			ftmCtrlData out0 = new ftmCtrlData(txtGetModeErrorCode, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData out1 = new ftmCtrlData(txtGetCurrentBootMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData out2 = new ftmCtrlData(txtGetCurrentBootSubMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData out3 = new ftmCtrlData(txtGetNextBootMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData out4 = new ftmCtrlData(txtGetNextBootSubMode, FTMDATASIZE.FTM_UCHAR);

			act.addOutput(out0);
			act.addOutput(out1);
			act.addOutput(out2);
			act.addOutput(out3);
			act.addOutput(out4);

			ArrayList actList = new ArrayList();
			actList.Add(act);	
			Actions2Button(actList, bnGetMode);
		
		}

		private void pageFFBM_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
