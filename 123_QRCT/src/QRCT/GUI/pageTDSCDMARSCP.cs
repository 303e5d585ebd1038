/*
 * Shows four receive readings from a TDSCDMA BER query in read-only text boxes, which one action
 * run from the Get button fills. InitializeComponent only builds the layout. AddAction, which
 * nothing here calls, makes the four boxes outputs of an action named by berCommand and hands it
 * to Actions2Button with the Get button. Without that, the button's only handler wired in this
 * class is the empty button1_Click.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT;



namespace QRCT.GUI
{
	public class pageTDSCDMARSCP : QRCT.GUI.genericTestApi
	{
		#region WinForm Designe Code
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button bnGetRSCP;
		private System.Windows.Forms.TextBox txtEcIoRx0;
		private System.Windows.Forms.TextBox txtRSCPRx0;
		private System.Windows.Forms.TextBox txtEcIoRx1;
		private System.Windows.Forms.TextBox txtRSCPRx1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;

		private System.ComponentModel.Container components = null;
		#endregion

		public pageTDSCDMARSCP()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.bnGetRSCP = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtEcIoRx0 = new System.Windows.Forms.TextBox();
			this.txtRSCPRx0 = new System.Windows.Forms.TextBox();
			this.txtEcIoRx1 = new System.Windows.Forms.TextBox();
			this.txtRSCPRx1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bnGetRSCP
			// 
			this.bnGetRSCP.Location = new System.Drawing.Point(15, 128);
			this.bnGetRSCP.Name = "bnGetRSCP";
			this.bnGetRSCP.Size = new System.Drawing.Size(64, 23);
			this.bnGetRSCP.TabIndex = 2;
			this.bnGetRSCP.Text = "Get";
			this.bnGetRSCP.Click += new System.EventHandler(this.button1_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtRSCPRx1);
			this.groupBox1.Controls.Add(this.txtEcIoRx1);
			this.groupBox1.Controls.Add(this.txtRSCPRx0);
			this.groupBox1.Controls.Add(this.txtEcIoRx0);
			this.groupBox1.Controls.Add(this.bnGetRSCP);
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(168, 216);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "RSCP";
			// 
			// txtEcIoRx0
			// 
			this.txtEcIoRx0.Location = new System.Drawing.Point(15, 24);
			this.txtEcIoRx0.Name = "txtEcIoRx0";
			this.txtEcIoRx0.ReadOnly = true;
			this.txtEcIoRx0.Size = new System.Drawing.Size(64, 20);
			this.txtEcIoRx0.TabIndex = 4;
			this.txtEcIoRx0.Text = "";
			// 
			// txtRSCPRx0
			// 
			this.txtRSCPRx0.Location = new System.Drawing.Point(15, 48);
			this.txtRSCPRx0.Name = "txtRSCPRx0";
			this.txtRSCPRx0.ReadOnly = true;
			this.txtRSCPRx0.Size = new System.Drawing.Size(64, 20);
			this.txtRSCPRx0.TabIndex = 5;
			this.txtRSCPRx0.Text = "";
			// 
			// txtEcIoRx1
			// 
			this.txtEcIoRx1.Location = new System.Drawing.Point(15, 72);
			this.txtEcIoRx1.Name = "txtEcIoRx1";
			this.txtEcIoRx1.ReadOnly = true;
			this.txtEcIoRx1.Size = new System.Drawing.Size(64, 20);
			this.txtEcIoRx1.TabIndex = 6;
			this.txtEcIoRx1.Text = "";
			// 
			// txtRSCPRx1
			// 
			this.txtRSCPRx1.Location = new System.Drawing.Point(15, 96);
			this.txtRSCPRx1.Name = "txtRSCPRx1";
			this.txtRSCPRx1.ReadOnly = true;
			this.txtRSCPRx1.Size = new System.Drawing.Size(64, 20);
			this.txtRSCPRx1.TabIndex = 7;
			this.txtRSCPRx1.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(92, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 24);
			this.label1.TabIndex = 8;
			this.label1.Text = "Ec/Io Rx0";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(92, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 24);
			this.label2.TabIndex = 9;
			this.label2.Text = "RSCP Rx0";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(92, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 24);
			this.label3.TabIndex = 10;
			this.label3.Text = "Ec/Io Rx1";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(92, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 24);
			this.label4.TabIndex = 11;
			this.label4.Text = "RSCP Rx1";
			// 
			// pageTDSCDMARSCP
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageTDSCDMARSCP";
			this.Size = new System.Drawing.Size(192, 224);
			this.Load += new System.EventHandler(this.pageTDSCDMAULPwr_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Virtual so a derived page can send a different command name; AddAction reads it each
		/// time it runs, so an override takes effect there.
		/// </summary>
		protected virtual string berCommand => "QLIB_FTM_TDSCDMA_BER_RSCP";
		#region GUI Mapping
		public void AddAction()
		{
			// Each box is read as an FTM_ULONG, and the four are added as outputs in the order
			// they sit top to bottom: Ec/Io Rx0, RSCP Rx0, Ec/Io Rx1, RSCP Rx1.
			ftmCtrlData outputTxt_EcIoRx0 = new ftmCtrlData(txtEcIoRx0, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData outputTxt_RSCPRx0 = new ftmCtrlData(txtRSCPRx0, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData outputTxt_EcIoRx1 = new ftmCtrlData(txtEcIoRx1, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData outputTxt_RSCPRx1 = new ftmCtrlData(txtRSCPRx1, FTMDATASIZE.FTM_ULONG);
			

			ftmAction AGCPdmAction = new ftmAction(this);
			AGCPdmAction.apiTestName = berCommand;
			AGCPdmAction.addOutput(outputTxt_EcIoRx0);
			AGCPdmAction.addOutput(outputTxt_RSCPRx0);
			AGCPdmAction.addOutput(outputTxt_EcIoRx1);
			AGCPdmAction.addOutput(outputTxt_RSCPRx1);
			
			ArrayList AList = new ArrayList();

			AList.Add(AGCPdmAction);

			// The list holds one action, the only one this page passes to Actions2Button along
			// with the Get button.
			Actions2Button(AList, bnGetRSCP);
		}
		#endregion


		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		
		}


		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
		}

		private void pageTDSCDMAULPwr_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
