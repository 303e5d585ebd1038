/*
 * Polls a QMSL function on a timer and shows the text it returns in a rich text box. Checking the
 * box starts the timer, which fires every 500 ms unless timerInterval changes it. On each tick the
 * shared command center is reset, given the selected loopback type and the bit count as unsigned
 * longs, and then calls the function named by mGetFuncName. The clear button uses the same command
 * center, passing only the loopback type, then calls a fixed EGPRS clear function. The bit count
 * and loopback type are kept in fields that the text box and combo box events update, so each tick
 * uses the last accepted values.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageBEREventLog.
	/// </summary>
	public class pageBEREventLog : genericTestApi
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer logTimer;
        /// <summary>
        /// Bit count sent on every tick. It starts at 600 and changes only through updateNumBits,
        /// which never leaves it at zero.
        /// </summary>
        uint numBits = 600;
        /// <summary>
        /// One command center is shared by the tick and clear handlers, and each use calls Reset
        /// before adding its parameters.
        /// </summary>
        ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCtr = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

        String mGetFuncName;
        String mClearFuncName;
        private System.Windows.Forms.CheckBox chkEnableLog;
        private System.Windows.Forms.RichTextBox rchBoxLog;
        private System.Windows.Forms.Button bnClearStatus;
        private System.Windows.Forms.TextBox txtnumBits;
        /// <summary>
        /// Loopback enum value as a uint. It stays 0 until the combo box raises
        /// SelectedIndexChanged.
        /// </summary>
        uint loopbackSelectedItem = 0;
        private Label labelNumBits;
        private Label label26;
        private ComboBox cboLoopbackType;
        /// <summary>
        /// Margins subtracted from the page size when the log box is resized.
        /// </summary>
        int origXMargin = 16;
        int origYMargin = 48;

        public pageBEREventLog()
        {
            init();
        }
  
		/// <summary>
		/// Names are stored after init, so a page built with the parameterless constructor keeps a
		/// null enable name and refuses to start logging.
		/// </summary>
		public pageBEREventLog( String enableFuncName,
                              String clearFuncName)
		{
            init();
            mGetFuncName = enableFuncName;
            mClearFuncName = clearFuncName;
            
		}

        private void init()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set the Api title
            testApiTitle = "BER Event Log";

            // Default tool tip text
            apiToolTip.SetToolTip(bnClearStatus, "Clear the internal status structure");
            apiToolTip.SetToolTip(chkEnableLog, "Get the Status Log");

            ctrlTable.Add(txtnumBits.Name, txtnumBits);
            ctrlTable.Add(cboLoopbackType.Name, cboLoopbackType);
            ArrayList psList = new ArrayList();
            psList.Add(new CFtmDataPair("WCDMA 12.2K", SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC122K));
            psList.Add(new CFtmDataPair("WCDMA 64K", SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC64K));
            psList.Add(new CFtmDataPair("WCDMA 384K", SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC384K));
            psList.Add(new CFtmDataPair("GSM A", SE_BER_LOOPBACK_TYPE_Enum.GSM_A));
            psList.Add(new CFtmDataPair("GSM B", SE_BER_LOOPBACK_TYPE_Enum.GSM_B));
            psList.Add(new CFtmDataPair("GSM C", SE_BER_LOOPBACK_TYPE_Enum.GSM_C));
            psList.Add(new CFtmDataPair("EGPRS 4", SE_BER_LOOPBACK_TYPE_Enum.EGPRS_SRB_4));
            psList.Add(new CFtmDataPair("EGPRS 5-6", SE_BER_LOOPBACK_TYPE_Enum.EGPRS_SRB_5_6));
            psList.Add(new CFtmDataPair("EGPRS 7-9", SE_BER_LOOPBACK_TYPE_Enum.EGPRS_SRB_7_9));
            psList.Add(new CFtmDataPair("TDS 12.2K", SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC12p2K));
            psList.Add(new CFtmDataPair("TDS 64K", SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC64K));
            psList.Add(new CFtmDataPair("TDS 144K", SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC144K));
            psList.Add(new CFtmDataPair("TDS 384K", SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC384K));
            // The last entry maps to the enum's MAX member.
            psList.Add(new CFtmDataPair("Not Configured", SE_BER_LOOPBACK_TYPE_Enum.MAX));

            ComboDataBind(cboLoopbackType, psList);

            // Set the tags for default values
            txtnumBits.Tag = "50000";
            cboLoopbackType.Tag = 7; 

            // Set the button click events for loading data and applying data.
            this.Load += new System.EventHandler(this.loadDefaultValues_Load);
        }

        /// <summary>
        /// Reads and writes logTimer.Interval directly, so a new value takes effect on the running
        /// timer.
        /// </summary>
        public Int32 timerInterval
        {
            get { return logTimer.Interval; }
            set { logTimer.Interval = value; }
        }

        public String QMSLEnableFuncName
        {
            get { return mGetFuncName; }
            set { mGetFuncName = value; }
        }

        public String QMSLClearFuncName
        {
            get { return mClearFuncName; }
            set { mClearFuncName = value; }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.logTimer = new System.Windows.Forms.Timer(this.components);
            this.bnClearStatus = new System.Windows.Forms.Button();
            this.chkEnableLog = new System.Windows.Forms.CheckBox();
            this.rchBoxLog = new System.Windows.Forms.RichTextBox();
            this.labelNumBits = new System.Windows.Forms.Label();
            this.txtnumBits = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cboLoopbackType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // logTimer
            // 
            this.logTimer.Interval = 500;
            this.logTimer.Tick += new System.EventHandler(this.logTimer_Tick);
            // 
            // bnClearStatus
            // 
            this.bnClearStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnClearStatus.Location = new System.Drawing.Point(136, 18);
            this.bnClearStatus.Name = "bnClearStatus";
            this.bnClearStatus.Size = new System.Drawing.Size(110, 20);
            this.bnClearStatus.TabIndex = 0;
            this.bnClearStatus.Text = "Clear Status";
            this.bnClearStatus.Click += new System.EventHandler(this.bnClearStatus_Click);
            // 
            // chkEnableLog
            // 
            this.chkEnableLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEnableLog.Location = new System.Drawing.Point(8, 16);
            this.chkEnableLog.Name = "chkEnableLog";
            this.chkEnableLog.Size = new System.Drawing.Size(120, 24);
            this.chkEnableLog.TabIndex = 1;
            this.chkEnableLog.Text = "Enable Logging";
            this.chkEnableLog.CheckedChanged += new System.EventHandler(this.chkEnableLog_Click);
            // 
            // rchBoxLog
            // 
            this.rchBoxLog.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.rchBoxLog.Location = new System.Drawing.Point(8, 96);
            this.rchBoxLog.Name = "rchBoxLog";
            this.rchBoxLog.Size = new System.Drawing.Size(240, 312);
            this.rchBoxLog.TabIndex = 2;
            this.rchBoxLog.Text = "";
            // 
            // labelNumBits
            // 
            this.labelNumBits.Location = new System.Drawing.Point(112, 50);
            this.labelNumBits.Name = "labelNumBits";
            this.labelNumBits.Size = new System.Drawing.Size(120, 16);
            this.labelNumBits.TabIndex = 6;
            this.labelNumBits.Text = "# Bits (SE BER)";
            // 
            // txtnumBits
            // 
            this.txtnumBits.Location = new System.Drawing.Point(8, 48);
            this.txtnumBits.Name = "txtnumBits";
            this.txtnumBits.TabIndex = 5;
            this.txtnumBits.Text = "";
            this.txtnumBits.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtnumBits_KeyPress);
            this.txtnumBits.TextChanged += new System.EventHandler(this.txtnumBits_TextChanged);
            this.txtnumBits.Leave += new System.EventHandler(this.txtnumBits_Leave);
            // 
            // label26
            // 
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label26.Location = new System.Drawing.Point(112, 74);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(128, 16);
            this.label26.TabIndex = 22;
            this.label26.Text = "Loopback Type (SE BER)";
            // 
            // cboLoopbackType
            // 
            this.cboLoopbackType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoopbackType.Location = new System.Drawing.Point(8, 72);
            this.cboLoopbackType.Name = "cboLoopbackType";
            this.cboLoopbackType.Size = new System.Drawing.Size(100, 21);
            this.cboLoopbackType.TabIndex = 21;
            this.cboLoopbackType.SelectedIndexChanged += new System.EventHandler(this.cboLoopbackType_SelectedIndexChanged);
            // 
            // pageBEREventLog
            // 
            this.Controls.Add(this.label26);
            this.Controls.Add(this.cboLoopbackType);
            this.Controls.Add(this.labelNumBits);
            this.Controls.Add(this.txtnumBits);
            this.Controls.Add(this.rchBoxLog);
            this.Controls.Add(this.chkEnableLog);
            this.Controls.Add(this.bnClearStatus);
            this.Name = "pageBEREventLog";
            this.Size = new System.Drawing.Size(256, 416);
            this.Resize += new System.EventHandler(this.pageBEREventLog_Resize);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Unchecking the box raises CheckedChanged, so chkEnableLog_Click runs its Stop branch as
        /// well.
        /// </summary>
        public override void Close()
        {
            if (logTimer.Enabled)
            {
                logTimer.Enabled = false;
                chkEnableLog.Checked = false;
            }
        }

        private void chkEnableLog_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This check comes before Checked is read. Setting Checked to false re-enters this
                // handler through CheckedChanged, hits this branch again with no further change,
                // and ends.
                if (mGetFuncName == null)
                {
                    rchBoxLog.ForeColor = Color.Red;
                    rchBoxLog.Text = "No QMSL Func Name is assigned.";
                    chkEnableLog.Checked = false;
                    return;
                }


                if (chkEnableLog.Checked == true)
                {
                    logTimer.Start();
                    // The old log is cleared only when logging starts; stopping keeps the last
                    // text visible.
                    rchBoxLog.Text = "";
                }
                else
                {
                    logTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                logTimer.Stop();
                chkEnableLog.Checked = false;
                rchBoxLog.ForeColor = Color.Red;
                rchBoxLog.Text = "Failed to enable Event Log: " + ex.Message;
            }
        }

        private void logTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                qmslCmdCtr.Reset();
                qmslCmdCtr.AddParamUnsignedLong(loopbackSelectedItem);
                qmslCmdCtr.AddParamUnsignedLong(numBits);

                // A nonzero return counts as success. On a zero return the previous log text stays
                // as it was, with no message.
                if (qmslCmdCtr.APICall(mGetFuncName) != 0)
                {
                    String strLog = qmslCmdCtr.GetParamString();
                    rchBoxLog.ForeColor = Color.Blue;
                    rchBoxLog.Text = strLog;
                }

            }
            catch (Exception ex)
            {
                // Stopping first means no further tick runs while the error is shown. Unchecking
                // re-enters chkEnableLog_Click, which stops the timer again.
                logTimer.Stop();
                chkEnableLog.Checked = false;

                rchBoxLog.ForeColor = System.Drawing.Color.Red;
                rchBoxLog.Text = "Failed to get Event Log: " + ex.Message;
            }
        }

        private void pageBEREventLog_Resize(object sender, System.EventArgs e)
        {
            // The guards keep the computed size positive. For example, a width of 256 gives 256 -
            // 16 = 240, the designer width of the log box.
            if (Width > origXMargin)
            {
                rchBoxLog.Width = Width - origXMargin;
            }

            if (Height > origYMargin)
            {
                rchBoxLog.Height = Height - origYMargin;
            }
        }

        private void bnClearStatus_Click(object sender, System.EventArgs e)
        {
            // Clear the internal status structure

            const String bitsFunctionName = "QLIB_FTM_EGPRS_BER_ClearStatus";

            if (mClearFuncName == null)
            {
                rchBoxLog.SelectionColor = System.Drawing.Color.Red;
                rchBoxLog.Text = "No clear function name is assigned";
                rchBoxLog.SelectionColor = System.Drawing.Color.Blue;

            }

            try
            {
                qmslCmdCtr.Reset();
                qmslCmdCtr.AddParamUnsignedLong(loopbackSelectedItem);

                // A zero return is read as failure here. The message is appended with +=, so it
                // can appear alongside the EGPRS message below.
                if (qmslCmdCtr.APICall(mClearFuncName) == 0)
                {
                    rchBoxLog.SelectionColor = System.Drawing.Color.Red;
                    rchBoxLog.Text += "Fail to clear status";
                    rchBoxLog.SelectionColor = System.Drawing.Color.Blue;

                } 
            
                // This call runs whether or not the first clear call succeeded.
                if (qmslCmdCtr.APICall(bitsFunctionName) == 0)
                {
                    rchBoxLog.SelectionColor = System.Drawing.Color.Red;
                    rchBoxLog.Text += "Fail to clear FTM_EGPRS_BER status";
                    rchBoxLog.SelectionColor = System.Drawing.Color.Blue;
                }

            
              
            }
            
            catch (Exception ex)
            {
                rchBoxLog.SelectionColor = System.Drawing.Color.Red;
                rchBoxLog.Text +="Fail to clear status:" + ex.Message;
                rchBoxLog.SelectionColor = System.Drawing.Color.Blue;
            }
        }

        private void txtnumBits_Leave(object sender, System.EventArgs e)
        {
            updateNumBits();
        }

        private void txtnumBits_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (e.KeyChar == '\r')
			{
                updateNumBits();
			}
        }

        /// <summary>
        /// Keeps the previous value so any rejected input can be rolled back. Writing the old text
        /// back raises TextChanged, which calls this method again with a valid value.
        /// </summary>
        private void updateNumBits()
        {
            uint tmpBits = this.numBits;
            try
            {
                // Convert.ToUInt32 throws on empty text, on non-digits and on negative or
                // too-large numbers. For example, "-5" raises an OverflowException and "abc" a
                // FormatException; both restore the old value.
                numBits = Convert.ToUInt32(txtnumBits.Text);

            }
            catch (Exception lex)
            {
                frameMain.ftmDebugMsg.GUIError("Invalid Input Value: Value must be a number greater than zero. " + lex.Message);
                txtnumBits.Text = tmpBits.ToString();
                txtnumBits.Select(0, txtnumBits.Text.Length);
                txtnumBits.Focus();
                numBits = tmpBits;
            }
            // Because numBits is a uint, this check only catches an input of exactly "0", which
            // parses without error but is rejected here.
            if (numBits <= 0)
            {
                frameMain.ftmDebugMsg.GUIError("Invalid Input Value: Value must be a number greater than zero.");
                txtnumBits.Text = tmpBits.ToString();
                txtnumBits.Select(0, txtnumBits.Text.Length);
                txtnumBits.Focus();
                numBits = tmpBits;
            }
        }

        /// <summary>
        /// Validation runs on every keystroke. Deleting all the text therefore fails to parse, and
        /// the previous value is put back at once.
        /// </summary>
        private void txtnumBits_TextChanged(object sender, System.EventArgs e)
        {
            updateNumBits();
        }

        private void cboLoopbackType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CFtmDataPair item = (CFtmDataPair)cboLoopbackType.SelectedItem;

            // The enum held in valueMember is converted to its numeric value. For example,
            // choosing "Not Configured" sends the numeric value of MAX.
            loopbackSelectedItem = Convert.ToUInt32(item.valueMember);
        }
	}
}
