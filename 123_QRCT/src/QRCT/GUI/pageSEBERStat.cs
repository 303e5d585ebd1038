using System.Collections;

namespace QRCT.GUI
{
	/// <summary>
	/// Written from its callers (the GSM, TD-SCDMA and WCDMA BER session pages, beside the SE BER log page):
	/// the SE BER statistics of the log pageSeBerCommon starts, read with one Get button into read-only boxes:
	/// the reports logged, the bits compared with the PN sequence and the bits in error.
	/// </summary>
	public class pageSEBERStat : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtNumReports;
		private System.Windows.Forms.TextBox txtTotalBits;
		private System.Windows.Forms.TextBox txtErrorBits;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button bnGetSeBerStat;

		private static System.Windows.Forms.TextBox ReadOnlyBox(string name, int y, int tab)
		{
			System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
			box.Location = new System.Drawing.Point(8, y);
			box.Name = name;
			box.ReadOnly = true;
			box.Size = new System.Drawing.Size(72, 20);
			box.TabIndex = tab;
			box.Text = "";
			return box;
		}

		private static System.Windows.Forms.Label BoxLabel(string name, string text, int y, int tab)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Location = new System.Drawing.Point(84, y);
			label.Name = name;
			label.Size = new System.Drawing.Size(68, 20);
			label.TabIndex = tab;
			label.Text = text;
			return label;
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtNumReports = ReadOnlyBox("txtNumReports", 24, 0);
			this.txtTotalBits = ReadOnlyBox("txtTotalBits", 56, 1);
			this.txtErrorBits = ReadOnlyBox("txtErrorBits", 88, 2);
			this.label1 = BoxLabel("label1", "Reports", 24, 4);
			this.label2 = BoxLabel("label2", "Total Bits", 56, 5);
			this.label3 = BoxLabel("label3", "Error Bits", 88, 6);
			this.bnGetSeBerStat = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bnGetSeBerStat
			// 
			this.bnGetSeBerStat.Location = new System.Drawing.Point(8, 124);
			this.bnGetSeBerStat.Name = "bnGetSeBerStat";
			this.bnGetSeBerStat.Size = new System.Drawing.Size(64, 23);
			this.bnGetSeBerStat.TabIndex = 3;
			this.bnGetSeBerStat.Text = "Get";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtNumReports);
			this.groupBox1.Controls.Add(this.txtTotalBits);
			this.groupBox1.Controls.Add(this.txtErrorBits);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.bnGetSeBerStat);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(156, 160);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SE BER Statistics";
			// 
			// pageSEBERStat
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageSEBERStat";
			this.Size = new System.Drawing.Size(160, 184);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public pageSEBERStat()
		{
			InitializeComponent();
		}

		public void AddAction()
		{
			ftmAction statAction = new ftmAction(this);
			// picked: no part names the command; named after the SE BER log's QLIB_FTM_SE_BER_Start_Log
			statAction.apiTestName = "QLIB_FTM_SE_BER_Get_Stats";
			statAction.testBriefDesp = "Get the SE BER statistics of the log";
			statAction.addOutput(new ftmCtrlData(txtNumReports, FTMDATASIZE.FTM_ULONG));
			statAction.addOutput(new ftmCtrlData(txtTotalBits, FTMDATASIZE.FTM_ULONG));
			statAction.addOutput(new ftmCtrlData(txtErrorBits, FTMDATASIZE.FTM_ULONG));

			ArrayList actions = new ArrayList();
			actions.Add(statAction);
			Actions2Button(actions, bnGetSeBerStat);
		}
	}
}
