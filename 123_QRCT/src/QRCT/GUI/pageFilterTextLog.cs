/*
 * Keeps an integer bit mask of text-log codes in step with a panel of check boxes, one box per
 * code from QMSL_TEXT_LOG_CODE. Each box's Click handler passes its code and new state to
 * updateLogCode, which clears or sets that code's bits in qmslLogMask. The constructor checks
 * seven boxes and records their codes, so the mask starts with those codes on and the rest off.
 * The two buttons set every box at once and overwrite the mask directly, and other code reads the
 * result through QMSLLogMask.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageFilterTextLog : QRCT.GUI.genericTestApi
	{
		/// <summary>
		/// Sum of the codes of the checked boxes; it starts at 0, and only the constructor,
		/// updateLogCode and the two button handlers write it.
		/// </summary>
		private int qmslLogMask;
		private CheckBox chkLOG_C_HIGH_LEVEL_STOP;
		private CheckBox chkLOG_C_HIGH_LEVEL_START;
		private Button bnClearAll;
		private Button bnSelAll;
		private CheckBox chkLOG_INF_DEV;
		private CheckBox chkLOG_RET_DEV;
		private CheckBox chkLOG_FN_DEV;
		private CheckBox chkLOG_IO_DEV;
		private CheckBox chkLOG_INF_AHDLC;
		private CheckBox chkLOG_RET_AHDLC;
		private CheckBox chkLOG_FN_AHDLC;
		private CheckBox chkLOG_IO_AHDLC;
		private CheckBox chkLOG_ERR;
		private CheckBox chkLOG_ASYNC;
		private CheckBox chkLOG_RET;
		private CheckBox chkLOG_FN;
		private CheckBox chkLOG_IO;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Read-only, so the mask changes only through this page's boxes and buttons.
		/// </summary>
		public int QMSLLogMask
		{
			get { return qmslLogMask; }
		}

		public pageFilterTextLog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, which creates the boxes. Each box is checked and
			// its code recorded here by hand, because setting Checked from code does not go
			// through the Click handlers.
			this.chkLOG_C_HIGH_LEVEL_START.Checked = true;
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_C_HIGH_LEVEL_START, this.chkLOG_C_HIGH_LEVEL_START.Checked);

			this.chkLOG_C_HIGH_LEVEL_STOP.Checked = true;
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_C_HIGH_LEVEL_STOP, this.chkLOG_C_HIGH_LEVEL_STOP.Checked);

			this.chkLOG_FN.Checked = true;
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_FN, this.chkLOG_FN.Checked);

			this.chkLOG_RET.Checked = true;
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_RET, this.chkLOG_RET.Checked);

			this.chkLOG_IO.Checked = true;
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_IO, this.chkLOG_IO.Checked);

			this.chkLOG_ASYNC.Checked = true;
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_ASYNC, this.chkLOG_ASYNC.Checked);

			this.chkLOG_ERR.Checked = true;
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_ERR, this.chkLOG_ERR.Checked);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when disposing is true; the base class gets the call
			// either way.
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
		private void InitializeComponent()
		{
			this.chkLOG_C_HIGH_LEVEL_STOP = new CheckBox();
			this.chkLOG_C_HIGH_LEVEL_START = new CheckBox();
			this.bnClearAll = new Button();
			this.bnSelAll = new Button();
			this.chkLOG_INF_DEV = new CheckBox();
			this.chkLOG_RET_DEV = new CheckBox();
			this.chkLOG_FN_DEV = new CheckBox();
			this.chkLOG_IO_DEV = new CheckBox();
			this.chkLOG_INF_AHDLC = new CheckBox();
			this.chkLOG_RET_AHDLC = new CheckBox();
			this.chkLOG_FN_AHDLC = new CheckBox();
			this.chkLOG_IO_AHDLC = new CheckBox();
			this.chkLOG_ERR = new CheckBox();
			this.chkLOG_ASYNC = new CheckBox();
			this.chkLOG_RET = new CheckBox();
			this.chkLOG_FN = new CheckBox();
			this.chkLOG_IO = new CheckBox();
			this.SuspendLayout();
			// 
			// chkLOG_C_HIGH_LEVEL_STOP
			// 
			this.chkLOG_C_HIGH_LEVEL_STOP.FlatStyle = FlatStyle.System;
			this.chkLOG_C_HIGH_LEVEL_STOP.Location = new System.Drawing.Point(1, 73);
			this.chkLOG_C_HIGH_LEVEL_STOP.Name = "chkLOG_C_HIGH_LEVEL_STOP";
			this.chkLOG_C_HIGH_LEVEL_STOP.Size = new System.Drawing.Size(162, 16);
			this.chkLOG_C_HIGH_LEVEL_STOP.TabIndex = 4;
			this.chkLOG_C_HIGH_LEVEL_STOP.Text = "LOG_C_HIGH_LEVEL_STOP";
			this.chkLOG_C_HIGH_LEVEL_STOP.Click += new System.EventHandler(this.chkLOG_C_HIGH_LEVEL_STOP_Click);
			// 
			// chkLOG_C_HIGH_LEVEL_START
			// 
			this.chkLOG_C_HIGH_LEVEL_START.FlatStyle = FlatStyle.System;
			this.chkLOG_C_HIGH_LEVEL_START.Location = new System.Drawing.Point(1, 57);
			this.chkLOG_C_HIGH_LEVEL_START.Name = "chkLOG_C_HIGH_LEVEL_START";
			this.chkLOG_C_HIGH_LEVEL_START.Size = new System.Drawing.Size(169, 16);
			this.chkLOG_C_HIGH_LEVEL_START.TabIndex = 3;
			this.chkLOG_C_HIGH_LEVEL_START.Text = "LOG_C_HIGH_LEVEL_START";
			this.chkLOG_C_HIGH_LEVEL_START.Click += new System.EventHandler(this.chkLOG_C_HIGH_LEVEL_START_Click);
			// 
			// bnClearAll
			// 
			this.bnClearAll.FlatStyle = FlatStyle.System;
			this.bnClearAll.Location = new System.Drawing.Point(1, 25);
			this.bnClearAll.Name = "bnClearAll";
			this.bnClearAll.Size = new System.Drawing.Size(110, 20);
			this.bnClearAll.TabIndex = 2;
			this.bnClearAll.Text = "&Clear All";
			this.bnClearAll.Click += new System.EventHandler(this.bnClearAll_Click);
			// 
			// bnSelAll
			// 
			this.bnSelAll.FlatStyle = FlatStyle.System;
			this.bnSelAll.Location = new System.Drawing.Point(1, 1);
			this.bnSelAll.Name = "bnSelAll";
			this.bnSelAll.Size = new System.Drawing.Size(110, 20);
			this.bnSelAll.TabIndex = 1;
			this.bnSelAll.Text = "&Select All";
			this.bnSelAll.Click += new System.EventHandler(this.bnSelAll_Click);
			// 
			// chkLOG_INF_DEV
			// 
			this.chkLOG_INF_DEV.FlatStyle = FlatStyle.System;
			this.chkLOG_INF_DEV.Location = new System.Drawing.Point(1, 281);
			this.chkLOG_INF_DEV.Name = "chkLOG_INF_DEV";
			this.chkLOG_INF_DEV.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_INF_DEV.TabIndex = 17;
			this.chkLOG_INF_DEV.Text = "LOG_INF_DEV";
			this.chkLOG_INF_DEV.Click += new System.EventHandler(this.chkLOG_INF_DEV_OnClick);
			// 
			// chkLOG_RET_DEV
			// 
			this.chkLOG_RET_DEV.FlatStyle = FlatStyle.System;
			this.chkLOG_RET_DEV.Location = new System.Drawing.Point(1, 265);
			this.chkLOG_RET_DEV.Name = "chkLOG_RET_DEV";
			this.chkLOG_RET_DEV.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_RET_DEV.TabIndex = 16;
			this.chkLOG_RET_DEV.Text = "LOG_RET_DEV";
			this.chkLOG_RET_DEV.Click += new System.EventHandler(this.chkLOG_RET_DEV_OnClick);
			// 
			// chkLOG_FN_DEV
			// 
			this.chkLOG_FN_DEV.FlatStyle = FlatStyle.System;
			this.chkLOG_FN_DEV.Location = new System.Drawing.Point(1, 249);
			this.chkLOG_FN_DEV.Name = "chkLOG_FN_DEV";
			this.chkLOG_FN_DEV.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_FN_DEV.TabIndex = 15;
			this.chkLOG_FN_DEV.Text = "LOG_FN_DEV";
			this.chkLOG_FN_DEV.Click += new System.EventHandler(this.chkLOG_FN_DEV_OnClick);
			// 
			// chkLOG_IO_DEV
			// 
			this.chkLOG_IO_DEV.FlatStyle = FlatStyle.System;
			this.chkLOG_IO_DEV.Location = new System.Drawing.Point(1, 233);
			this.chkLOG_IO_DEV.Name = "chkLOG_IO_DEV";
			this.chkLOG_IO_DEV.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_IO_DEV.TabIndex = 14;
			this.chkLOG_IO_DEV.Text = "LOG_IO_DEV";
			this.chkLOG_IO_DEV.Click += new System.EventHandler(this.chkLOG_IO_DEV_OnClick);
			// 
			// chkLOG_INF_AHDLC
			// 
			this.chkLOG_INF_AHDLC.FlatStyle = FlatStyle.System;
			this.chkLOG_INF_AHDLC.Location = new System.Drawing.Point(1, 217);
			this.chkLOG_INF_AHDLC.Name = "chkLOG_INF_AHDLC";
			this.chkLOG_INF_AHDLC.Size = new System.Drawing.Size(144, 16);
			this.chkLOG_INF_AHDLC.TabIndex = 13;
			this.chkLOG_INF_AHDLC.Text = "LOG_INF_AHDLC";
			this.chkLOG_INF_AHDLC.Click += new System.EventHandler(this.chkLOG_INF_AHDLC_OnClick);
			// 
			// chkLOG_RET_AHDLC
			// 
			this.chkLOG_RET_AHDLC.FlatStyle = FlatStyle.System;
			this.chkLOG_RET_AHDLC.Location = new System.Drawing.Point(1, 201);
			this.chkLOG_RET_AHDLC.Name = "chkLOG_RET_AHDLC";
			this.chkLOG_RET_AHDLC.Size = new System.Drawing.Size(144, 16);
			this.chkLOG_RET_AHDLC.TabIndex = 12;
			this.chkLOG_RET_AHDLC.Text = "LOG_RET_AHDLC";
			this.chkLOG_RET_AHDLC.Click += new System.EventHandler(this.chkLOG_RET_AHDLC_OnClick);
			// 
			// chkLOG_FN_AHDLC
			// 
			this.chkLOG_FN_AHDLC.FlatStyle = FlatStyle.System;
			this.chkLOG_FN_AHDLC.Location = new System.Drawing.Point(1, 185);
			this.chkLOG_FN_AHDLC.Name = "chkLOG_FN_AHDLC";
			this.chkLOG_FN_AHDLC.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_FN_AHDLC.TabIndex = 11;
			this.chkLOG_FN_AHDLC.Text = "LOG_FN_AHDLC";
			this.chkLOG_FN_AHDLC.Click += new System.EventHandler(this.chkLOG_FN_AHDLC_OnClick);
			// 
			// chkLOG_IO_AHDLC
			// 
			this.chkLOG_IO_AHDLC.FlatStyle = FlatStyle.System;
			this.chkLOG_IO_AHDLC.Location = new System.Drawing.Point(1, 169);
			this.chkLOG_IO_AHDLC.Name = "chkLOG_IO_AHDLC";
			this.chkLOG_IO_AHDLC.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_IO_AHDLC.TabIndex = 10;
			this.chkLOG_IO_AHDLC.Text = "LOG_IO_AHDLC";
			this.chkLOG_IO_AHDLC.Click += new System.EventHandler(this.chkLOG_IO_AHDLC_OnClick);
			// 
			// chkLOG_ERR
			// 
			this.chkLOG_ERR.FlatStyle = FlatStyle.System;
			this.chkLOG_ERR.Location = new System.Drawing.Point(1, 153);
			this.chkLOG_ERR.Name = "chkLOG_ERR";
			this.chkLOG_ERR.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_ERR.TabIndex = 9;
			this.chkLOG_ERR.Text = "LOG_ERR";
			this.chkLOG_ERR.Click += new System.EventHandler(this.chkLOG_ERR_OnClick);
			// 
			// chkLOG_ASYNC
			// 
			this.chkLOG_ASYNC.FlatStyle = FlatStyle.System;
			this.chkLOG_ASYNC.Location = new System.Drawing.Point(1, 137);
			this.chkLOG_ASYNC.Name = "chkLOG_ASYNC";
			this.chkLOG_ASYNC.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_ASYNC.TabIndex = 8;
			this.chkLOG_ASYNC.Text = "LOG_ASYNC";
			this.chkLOG_ASYNC.Click += new System.EventHandler(this.chkLOG_ASYNC_OnClick);
			// 
			// chkLOG_RET
			// 
			this.chkLOG_RET.FlatStyle = FlatStyle.System;
			this.chkLOG_RET.Location = new System.Drawing.Point(1, 105);
			this.chkLOG_RET.Name = "chkLOG_RET";
			this.chkLOG_RET.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_RET.TabIndex = 6;
			this.chkLOG_RET.Text = "LOG_RET";
			this.chkLOG_RET.Click += new System.EventHandler(this.chkLOG_RET_OnClick);
			// 
			// chkLOG_FN
			// 
			this.chkLOG_FN.FlatStyle = FlatStyle.System;
			this.chkLOG_FN.Location = new System.Drawing.Point(1, 89);
			this.chkLOG_FN.Name = "chkLOG_FN";
			this.chkLOG_FN.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_FN.TabIndex = 5;
			this.chkLOG_FN.Text = "LOG_FN";
			this.chkLOG_FN.Click += new System.EventHandler(this.chkLOG_FN_OnClick);
			// 
			// chkLOG_IO
			// 
			this.chkLOG_IO.FlatStyle = FlatStyle.System;
			this.chkLOG_IO.Location = new System.Drawing.Point(1, 121);
			this.chkLOG_IO.Name = "chkLOG_IO";
			this.chkLOG_IO.Size = new System.Drawing.Size(128, 16);
			this.chkLOG_IO.TabIndex = 7;
			this.chkLOG_IO.Text = "LOG_IO";
			this.chkLOG_IO.Click += new System.EventHandler(this.chkLOG_IO_OnClick);
			// 
			// pageFilterTextLog
			// 
			this.Controls.Add(this.chkLOG_INF_AHDLC);
			this.Controls.Add(this.chkLOG_FN_DEV);
			this.Controls.Add(this.chkLOG_ERR);
			this.Controls.Add(this.chkLOG_FN_AHDLC);
			this.Controls.Add(this.chkLOG_RET);
			this.Controls.Add(this.bnClearAll);
			this.Controls.Add(this.chkLOG_C_HIGH_LEVEL_STOP);
			this.Controls.Add(this.chkLOG_RET_DEV);
			this.Controls.Add(this.chkLOG_IO_AHDLC);
			this.Controls.Add(this.chkLOG_INF_DEV);
			this.Controls.Add(this.chkLOG_RET_AHDLC);
			this.Controls.Add(this.chkLOG_ASYNC);
			this.Controls.Add(this.chkLOG_C_HIGH_LEVEL_START);
			this.Controls.Add(this.bnSelAll);
			this.Controls.Add(this.chkLOG_IO);
			this.Controls.Add(this.chkLOG_IO_DEV);
			this.Controls.Add(this.chkLOG_FN);
			this.Name = "pageFilterTextLog";
			this.Size = new System.Drawing.Size(170, 297);
			this.ResumeLayout(false);

		}
		#endregion

		private void bnSelAll_Click(object sender, System.EventArgs e)
		{
			chkLOG_ASYNC.Checked=true;
			chkLOG_ERR.Checked=true;

			chkLOG_C_HIGH_LEVEL_START.Checked=true;
			chkLOG_C_HIGH_LEVEL_STOP.Checked=true;
			chkLOG_FN.Checked=true;
			chkLOG_FN_AHDLC.Checked=true;
			chkLOG_FN_DEV.Checked=true;
			chkLOG_INF_AHDLC.Checked=true;
			chkLOG_INF_DEV.Checked=true;
			chkLOG_IO.Checked=true;
			chkLOG_IO_AHDLC.Checked=true;
			chkLOG_IO_DEV.Checked=true;
			chkLOG_RET.Checked=true;
			chkLOG_RET_AHDLC.Checked=true;
			chkLOG_RET_DEV.Checked=true;
            
			// Written directly instead of through updateLogCode, so the mask holds 0xFFFF whatever
			// codes the boxes stand for.
			qmslLogMask = 0xFFFF;
		}

		private void bnClearAll_Click(object sender, System.EventArgs e)
		{
			chkLOG_ASYNC.Checked=false;
			chkLOG_ERR.Checked=false;

			chkLOG_C_HIGH_LEVEL_START.Checked=false;
			chkLOG_C_HIGH_LEVEL_STOP.Checked=false;
			chkLOG_FN.Checked=false;
			chkLOG_FN_AHDLC.Checked=false;
			chkLOG_FN_DEV.Checked=false;
			chkLOG_INF_AHDLC.Checked=false;
			chkLOG_INF_DEV.Checked=false;
			chkLOG_IO.Checked=false;
			chkLOG_IO_AHDLC.Checked=false;
			chkLOG_IO_DEV.Checked=false;
			chkLOG_RET.Checked=false;
			chkLOG_RET_AHDLC.Checked=false;
			chkLOG_RET_DEV.Checked=false;
			// Also written directly, leaving no code selected.
			qmslLogMask = 0;
		}

		/// <summary>
		/// Clears the code's bits first, so adding it back cannot carry into other bits. If the
		/// code is 4 and the mask is 5, clearing gives 1 and a checked box brings it back to 5,
		/// where a bare += would give 9. An unchecked box leaves the cleared value.
		/// </summary>
		private void updateLogCode(QMSL_TEXT_LOG_CODE logCodeBit, bool boxChecked)
		{
			qmslLogMask &= ~((int)logCodeBit);
			if(boxChecked)
			{
				qmslLogMask += (int)logCodeBit;
			}
		}

		/// <summary>
		/// The box has already toggled when Click is raised, so Checked holds the new state. Each
		/// handler below follows this pattern with its own code.
		/// </summary>
		private void chkLOG_FN_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_FN, chkLOG_FN.Checked);
		}

		private void chkLOG_RET_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_RET, chkLOG_RET.Checked);
		}

		private void chkLOG_IO_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_IO, chkLOG_IO.Checked);
		}

		private void chkLOG_IO_AHDLC_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_IO_AHDLC, chkLOG_IO_AHDLC.Checked);
		}

		private void chkLOG_ASYNC_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_ASYNC, chkLOG_ASYNC.Checked);
		}

		private void chkLOG_ERR_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_ERR, chkLOG_ERR.Checked);
		}

		private void chkLOG_FN_AHDLC_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_FN_AHDLC, chkLOG_FN_AHDLC.Checked);
		}

		private void chkLOG_RET_AHDLC_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_RET_AHDLC, chkLOG_RET_AHDLC.Checked);
		}

		private void chkLOG_INF_AHDLC_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_INF_AHDLC, chkLOG_INF_AHDLC.Checked);
		}

		private void chkLOG_IO_DEV_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_IO_DEV, chkLOG_IO_DEV.Checked);
		}

		private void chkLOG_FN_DEV_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_FN_DEV, chkLOG_FN_DEV.Checked);
		}

		private void chkLOG_RET_DEV_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_RET_DEV, chkLOG_RET_DEV.Checked);
		}

		private void chkLOG_INF_DEV_OnClick(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_INF_DEV, chkLOG_INF_DEV.Checked);
		}

		/// <summary>
		/// Same pattern; the designer code wires it to Click like the handlers above.
		/// </summary>
		private void chkLOG_C_HIGH_LEVEL_START_Click(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_C_HIGH_LEVEL_START, chkLOG_C_HIGH_LEVEL_START.Checked);
		}

		private void chkLOG_C_HIGH_LEVEL_STOP_Click(object sender, System.EventArgs e)
		{
			updateLogCode(QMSL_TEXT_LOG_CODE.LOG_C_HIGH_LEVEL_STOP, chkLOG_C_HIGH_LEVEL_STOP.Checked);
		}



	}
}
