/*
 * Shows an event log read through a QMSL command center, refreshed on a timer while the Enable
 * Logging box is checked. Checking the box calls the clear function once and starts the timer.
 * Each tick passes numFrames to the get function and shows the returned text. Any exception stops
 * polling, unchecks the box and prints the error in red. numFrames is edited in a text box and
 * checked when Enter is pressed or focus leaves; a rejected entry falls back to the previous
 * value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageNSEventLog.
	/// </summary>
	public class pageNSEventLog : genericTestApi
	{
        /// <summary>
        /// Unsigned count passed to the get function on every tick; defaults to 600 unless the
        /// four-argument constructor supplies another value.
        /// </summary>
        private uint numFrames = 600;

		System.ComponentModel.IContainer components;
		System.Windows.Forms.Timer logTimer;

		string mGetFuncName=null;
		string mClearFuncName=null;

		/// <summary>
		/// One command center instance serves the toggle, each tick and the clear button, so each
		/// use calls Reset first to drop parameters left from the previous call.
		/// </summary>
		private ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCtr = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

		public pageNSEventLog()
		{
			init();
		}

        public pageNSEventLog(string enableFuncName, string clearFuncName)
		{
			init();
			mGetFuncName = enableFuncName;
			mClearFuncName = clearFuncName;
		}

        public pageNSEventLog(string enableFuncName, string clearFuncName, string textBoxLabel, uint textBoxDefaultValue)
        {
            // Assigned before init() so that init stores this value, not 600, as the text box Tag.
            numFrames = textBoxDefaultValue;
            init();
            mGetFuncName = enableFuncName;
            mClearFuncName = clearFuncName;
            // Must follow init(), because InitializeComponent creates label2.
            label2.Text = textBoxLabel;
        }

		void init()
		{
            InitializeComponent();

            testApiTitle = "NS Event Log";

            apiToolTip.SetToolTip(bnClearStatus, "Clear the internal status structure");
			apiToolTip.SetToolTip(chkEnableLog, "Get the Status Log");

            ctrlTable.Add(txtnumFrames.Name, txtnumFrames);
            // The Tag holds the current numFrames as text.
            txtnumFrames.Tag = numFrames.ToString();

			Load+=new EventHandler(loadDefaultValues_Load);
		}

		/// <summary>
		/// public property for setting timer interval
		/// </summary>
		public int timerInterval
		{
			get { return logTimer.Interval;}
			set { logTimer.Interval = value;}
		}
        /// <summary>
        /// Reads and writes the name that every tick calls, which is also the name checked for null
        /// when logging is enabled.
        /// </summary>
        public string QMSLEnableFuncName
        {
            get { return mGetFuncName; }
            set { mGetFuncName = value; }
        }

        public string QMSLClearFuncName
        {
            get { return mClearFuncName; }
            set { mClearFuncName = value; }
        }
       
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// 
		#region Upgraed code
		protected override void Dispose( bool disposing )
		{
			
			if(disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.logTimer = new System.Windows.Forms.Timer(this.components);
            this.bnClearStatus = new System.Windows.Forms.Button();
            this.chkEnableLog = new System.Windows.Forms.CheckBox();
            this.rchBoxLog = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtnumFrames = new System.Windows.Forms.TextBox();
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
            this.bnClearStatus.TabIndex = 1;
            this.bnClearStatus.Text = "Clear Status";
            this.bnClearStatus.Click += new System.EventHandler(this.bnClearStatus_Click);
            // 
            // chkEnableLog
            // 
            this.chkEnableLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEnableLog.Location = new System.Drawing.Point(8, 16);
            this.chkEnableLog.Name = "chkEnableLog";
            this.chkEnableLog.Size = new System.Drawing.Size(120, 24);
            this.chkEnableLog.TabIndex = 0;
            this.chkEnableLog.Text = "Enable Logging";
            this.chkEnableLog.CheckedChanged += new System.EventHandler(this.chkEnableLog_Click);
            // 
            // rchBoxLog
            // 
            this.rchBoxLog.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.rchBoxLog.Location = new System.Drawing.Point(8, 80);
            this.rchBoxLog.Name = "rchBoxLog";
            this.rchBoxLog.Size = new System.Drawing.Size(240, 328);
            this.rchBoxLog.TabIndex = 3;
            this.rchBoxLog.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "# Frames/Packets";
            // 
            // txtnumFrames
            // 
            this.txtnumFrames.Location = new System.Drawing.Point(8, 48);
            this.txtnumFrames.Name = "txtnumFrames";
            this.txtnumFrames.TabIndex = 2;
            this.txtnumFrames.Text = "";
            this.txtnumFrames.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtnumFrames_KeyPress);
            this.txtnumFrames.Leave += new System.EventHandler(this.txtnumFrames_Leave);
            // 
            // pageNSEventLog
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtnumFrames);
            this.Controls.Add(this.rchBoxLog);
            this.Controls.Add(this.chkEnableLog);
            this.Controls.Add(this.bnClearStatus);
            this.Name = "pageNSEventLog";
            this.Size = new System.Drawing.Size(256, 416);
            this.Resize += new System.EventHandler(this.pageBEREventLog_Resize);
            this.ResumeLayout(false);

		}
		#endregion

		public override void Close()
		{
			// do necessary clean up stuff before closing
			if(logTimer.Enabled)
			{
				// Unchecking raises CheckedChanged and re-enters chkEnableLog_Click, which takes
				// its stop branch.
				logTimer.Enabled = false;
				chkEnableLog.Checked = false;
			}
		}
		/// <summary>
		/// Wired to CheckedChanged, so it runs on both checking and unchecking, including the
		/// programmatic unchecks made elsewhere in this class.
		/// </summary>
		private void chkEnableLog_Click(object sender, System.EventArgs e)
		{
			try{
                if (mGetFuncName == null)
                {
                    rchBoxLog.ForeColor = Color.Red;
                    rchBoxLog.Text = "No QMSL Func Name is assigned.";
                    // Re-enters this handler, which finds the name still null and returns at once.
                    chkEnableLog.Checked = false;
                    return;
                }

                if (chkEnableLog.Checked)
                {
                    qmslCmdCtr.Reset();
                    qmslCmdCtr.APICall(mClearFuncName); //initially clear the log
                    // Ticks come every 500 ms unless timerInterval is changed.
                    logTimer.Start();
                    rchBoxLog.Text = "";
                }
                else
                {
                    logTimer.Stop();
                }
			}
			catch(Exception ex)
			{
				logTimer.Stop();
				// Re-enters this handler through CheckedChanged and takes the stop branch.
				chkEnableLog.Checked = false;
				rchBoxLog.ForeColor = Color.Red;
                rchBoxLog.Text = "Failed to enable Event Log: " + ex.Message;
			}
		}

		int origXMargin = 16;
		int origYMargin = 100;

		private void logTimer_Tick(object sender, System.EventArgs e)
		{
			try{
                qmslCmdCtr.Reset();
                // numFrames is read on every tick, so an accepted edit applies from the next poll
                // on.
                qmslCmdCtr.AddParamUnsignedLong(numFrames);
                int length = qmslCmdCtr.APICall(mGetFuncName);

				// A zero length leaves the previously shown log unchanged.
				if(length != 0)
				{
					string paramStr = qmslCmdCtr.GetParamString();
					rchBoxLog.ForeColor = Color.Blue;
					rchBoxLog.Text = paramStr;
				}
			}
			catch(Exception ex)
			{
				logTimer.Stop();
				chkEnableLog.Checked = false;
				rchBoxLog.ForeColor = Color.Red;
                rchBoxLog.Text = "Failed to get Event Log: " + ex.Message;				
			}
		}

		/// <summary>
		/// Keeps the log box 16 px narrower and 100 px shorter than the page. For example, a width
		/// of 256 gives 240; the guards skip the resize when the page is no larger than the margin.
		/// </summary>
		private void pageBEREventLog_Resize(object sender, System.EventArgs e)
		{
			if(this.Width > origXMargin)
				rchBoxLog.Width = this.Width-origXMargin;

			if(this.Height > origYMargin)
				rchBoxLog.Height = this.Height-origYMargin;		
		}

		private void bnClearStatus_Click(object sender, System.EventArgs e)
		{
			if(mClearFuncName == null)
			{
				rchBoxLog.SelectionColor = Color.Red;
				rchBoxLog.Text = "No clear function name is assigned";
				rchBoxLog.SelectionColor = Color.Blue;
			}

			try{
				qmslCmdCtr.Reset();

				// clear the internal log, no parameter to be returned
				if(qmslCmdCtr.APICall(mClearFuncName) == 0)
				{
					rchBoxLog.SelectionColor = Color.Red;
					rchBoxLog.Text += "Fail to clear status";
					rchBoxLog.SelectionColor = Color.Blue;
				}
			}
			catch(Exception ex)
			{
				rchBoxLog.SelectionColor = Color.Red;
				rchBoxLog.Text += "Fail to clear status:"+ex.Message;
				rchBoxLog.SelectionColor = Color.Blue;
			}
			return;
		}

		private System.Windows.Forms.Button bnClearStatus;
		private System.Windows.Forms.CheckBox chkEnableLog;
		private System.Windows.Forms.RichTextBox rchBoxLog;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtnumFrames;

        private void txtnumFrames_Leave(object sender, EventArgs e)
        {
            updateNumFrames();
        }

        private void txtnumFrames_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                updateNumFrames();
        }

        /// <summary>
        /// Called on Enter and on leaving the box. The previous value is kept so that a rejected
        /// entry can be restored in both the field and the box, with the text selected and focus
        /// returned.
        /// </summary>
        private void updateNumFrames()
        {
            uint prev = numFrames;
            try
            {
                // Throws on empty, non-numeric, negative or too-large text, for example "-5",
                // which sends control to the catch block.
                numFrames = Convert.ToUInt32(txtnumFrames.Text);
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError("Invalid Input Value: Value must be a number greater than zero. " + ex.Message);
                txtnumFrames.Text = prev.ToString();
                txtnumFrames.Select(0, txtnumFrames.Text.Length);
                txtnumFrames.Focus();
                numFrames = prev;
            }

            // numFrames is unsigned, so only zero reaches this branch.
            if (numFrames <= 0)
            {
                frameMain.ftmDebugMsg.GUIError("Invalid Input Value: Value must be a number greater than zero.");
                txtnumFrames.Text = prev.ToString();
                txtnumFrames.Select(0, txtnumFrames.Text.Length);
                txtnumFrames.Focus();
                numFrames = prev;
            }
        }
	}
}
