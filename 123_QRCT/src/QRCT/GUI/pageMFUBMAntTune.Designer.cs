using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageMFUBMAntTune : genericTestApi
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboRFMode;
		private System.Windows.Forms.TextBox txtAntTuneMask;
		private System.Windows.Forms.TextBox txtTune;
		private System.Windows.Forms.TextBox txtStartFreq;
		private System.Windows.Forms.TextBox txtEndFreq;
		private System.Windows.Forms.Button bnAntTune;
		private System.ComponentModel.IContainer components;

		#region constructor
		public pageMFUBMAntTune()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.testApiTitle = "Antenna Tune";

			//Control Name List
			ctrlTable.Add(this.cboRFMode.Name, this.cboRFMode);
			ctrlTable.Add(this.txtAntTuneMask.Name, this.txtAntTuneMask);
			ctrlTable.Add(this.txtTune.Name, this.txtTune);
			ctrlTable.Add(this.txtStartFreq.Name, this.txtStartFreq);
			ctrlTable.Add(this.txtEndFreq.Name, this.txtEndFreq);

			//Change the tool tip here.
			apiToolTip.SetToolTip(this.cboRFMode, "The RF Mode");
			apiToolTip.SetToolTip(this.txtAntTuneMask, "The Antenna Tune Mask");
			apiToolTip.SetToolTip(this.txtTune, "The Antenna Tune Selection");
			apiToolTip.SetToolTip(this.txtStartFreq, "The Start Frequency in MHz");
			apiToolTip.SetToolTip(this.txtEndFreq, "The End Frequency in MHz");

			this.txtAntTuneMask.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);
			this.txtTune.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);
			this.txtStartFreq.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);
			this.txtEndFreq.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);

			ArrayList d = new ArrayList();
			d.Add(new CFtmDataPair("", ""));
			d.Add(new CFtmDataPair("0 - UHF(US)", 0));
			d.Add(new CFtmDataPair("1 - VHF", 1));
			d.Add(new CFtmDataPair("2 - UHF", 2));
			d.Add(new CFtmDataPair("3 - L-Band", 3));
			ComboDataBind(cboRFMode, d);

			ftmAction fa2sFet = new ftmAction(this);

			ftmCtrlData RFMode = new ftmCtrlData(cboRFMode, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData AntTuneMask = new ftmCtrlData(txtAntTuneMask, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData Tune = new ftmCtrlData(txtTune, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData StartFreq = new ftmCtrlData(txtStartFreq, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData EndFreq = new ftmCtrlData(txtEndFreq, FTMDATASIZE.FTM_ULONG);

			fa2sFet.addInput(RFMode);
			fa2sFet.addInput(AntTuneMask);
			fa2sFet.addInput(Tune);
			fa2sFet.addInput(StartFreq);
			fa2sFet.addInput(EndFreq);
			fa2sFet.apiTestName = "QLIB_FTM_UBM_MF_RF_SET_ANT_TUNE_2";
			fa2sFet.testBriefDesp = "Set Antenna Tune";

			ArrayList alActions = new ArrayList();
			alActions.Add(fa2sFet);
			this.Actions2Button(alActions, bnAntTune);

		}
		#endregion

		#region dispose function
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region init function
		#region Container, Designer support
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.txtTune = new System.Windows.Forms.TextBox();
			this.bnAntTune = new System.Windows.Forms.Button();
			this.cboRFMode = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtAntTuneMask = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtStartFreq = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtEndFreq = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(112, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Tune Mask";
			// 
			// txtTune
			// 
			this.txtTune.BackColor = System.Drawing.SystemColors.Window;
			this.txtTune.Location = new System.Drawing.Point(8, 56);
			this.txtTune.Name = "txtTune";
			this.txtTune.TabIndex = 1;
			this.txtTune.Text = "";
			// 
			// bnAntTune
			// 
			this.bnAntTune.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnAntTune.Location = new System.Drawing.Point(8, 128);
			this.bnAntTune.Name = "bnAntTune";
			this.bnAntTune.Size = new System.Drawing.Size(110, 20);
			this.bnAntTune.TabIndex = 6;
			this.bnAntTune.Text = "Antenna Tune";
			// 
			// cboRFMode
			// 
			this.cboRFMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRFMode.Location = new System.Drawing.Point(8, 8);
			this.cboRFMode.Name = "cboRFMode";
			this.cboRFMode.Size = new System.Drawing.Size(100, 21);
			this.cboRFMode.TabIndex = 7;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "RF Mode";
			// 
			// txtAntTuneMask
			// 
			this.txtAntTuneMask.BackColor = System.Drawing.SystemColors.Window;
			this.txtAntTuneMask.Location = new System.Drawing.Point(8, 32);
			this.txtAntTuneMask.Name = "txtAntTuneMask";
			this.txtAntTuneMask.TabIndex = 9;
			this.txtAntTuneMask.Text = "";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(112, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Tune Selection";
			// 
			// txtStartFreq
			// 
			this.txtStartFreq.BackColor = System.Drawing.SystemColors.Window;
			this.txtStartFreq.Location = new System.Drawing.Point(8, 80);
			this.txtStartFreq.Name = "txtStartFreq";
			this.txtStartFreq.TabIndex = 11;
			this.txtStartFreq.Text = "";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(112, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Start Frequency";
			// 
			// txtEndFreq
			// 
			this.txtEndFreq.BackColor = System.Drawing.SystemColors.Window;
			this.txtEndFreq.Location = new System.Drawing.Point(8, 104);
			this.txtEndFreq.Name = "txtEndFreq";
			this.txtEndFreq.TabIndex = 13;
			this.txtEndFreq.Text = "";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(112, 108);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "End Frequency";
			// 
			// pageMFUBMAntTune
			// 
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtEndFreq);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtStartFreq);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtAntTuneMask);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboRFMode);
			this.Controls.Add(this.bnAntTune);
			this.Controls.Add(this.txtTune);
			this.Controls.Add(this.label2);
			this.Name = "pageMFUBMAntTune";
			this.Size = new System.Drawing.Size(208, 152);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
