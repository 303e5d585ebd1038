/*
 * Shows F3 debug messages from the device in a grid, filtered by subsystem ID and level. Set Mask
 * turns the level check boxes into a bit mask, sends QLIB_DIAG_SetMessageFilter for each permitted
 * SSID typed in the text box, and records the accepted SSIDs in currentSSIDList. Free Run, Trigger
 * to Start and Show Until set m_operationMode and turn on QMSL F3 logging, which starts a
 * one-second timer. Each tick drains the queued messages and parses each into an F3MsgLog. It then
 * drops SSIDs not in currentSSIDList, applies the mode's trigger rules and adds the remaining
 * messages to the grid.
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
	/// Play with Enable/Disable Messages
	/// </summary>
	public class pageQMSF3MessageLogging : genericTestApi
	{
        string QMSLDefaultLogFileName =
                System.Windows.Forms.Application.StartupPath + "\\qmsl_F3_Message_Logs.txt";

		private System.Windows.Forms.Timer logTimer;
        private ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCtr = new
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button bnEnableLog;

        //the main data grid for display
        private dataGridHandler dataGridHandler;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbLowMask;
        private System.Windows.Forms.CheckBox cbMidMask;
        private System.Windows.Forms.CheckBox cbHighMask;
        private System.Windows.Forms.CheckBox cbErrorMask;
        private System.Windows.Forms.CheckBox cbFatal;
        private System.Windows.Forms.TextBox txtSSID;
        private System.Windows.Forms.Label lbSSID;
        private System.Windows.Forms.Button bnEnableSSID;
        private System.Windows.Forms.TextBox txtTriggerFileName;
        private System.Windows.Forms.TextBox txtTriggerLineNumber;
        private System.Windows.Forms.TextBox txtTriggerLineMsg;
        private System.Windows.Forms.Button bnTriggerStart;
        private System.Windows.Forms.Button bnTriggerStop;
        /// <summary>
        /// Defaults to FREE_RUN, the enum's first value, until a trigger button changes it.
        /// </summary>
        public OperationMode m_operationMode;
        /// <summary>
        /// Set by the timer once a message matches m_triggerStartMsg; from then on every
        /// displayable message is shown.
        /// </summary>
        public bool m_triggerStartConditionMet;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Set once a message matches m_triggerStopMsg; after that, no later messages are shown in
        /// TRIGGER_STOP mode.
        /// </summary>
        public bool m_triggerStopConditionMet;

        /// <summary>
        /// Only these SSIDs may be sent as filters; IsSSIDAllowed checks each typed entry against
        /// this list.
        /// </summary>
        public short[] PermissibleSSID = { 14, 23, 3001, 4001, 9509 };
	    /// <summary>
	    /// Level bits built by bnEnableSSID_Click: L=1, M=2, H=4, E=8, F=0x10, so all five boxes
	    /// checked give 31.
	    /// </summary>
	    private int iRT_Mask = 0;

        /// <summary>
        /// Trigger templates filled from the trigger text boxes. An empty file name or message, or
        /// a line number of 0, acts as a wildcard in TriggerConditionMet.
        /// </summary>
        public F3MsgLog m_triggerStartMsg = new F3MsgLog();
        public F3MsgLog m_triggerStopMsg = new F3MsgLog();

        /// <summary>
        /// Space the grid leaves on the right and bottom when the page is resized.
        /// </summary>
        private int origX = 8;
        private int origY = 88;
        /// <summary>
        /// Holds the SSIDs, boxed as short, accepted by the last Set Mask click. An empty list
        /// means canDisplayThisMessage rejects every message.
        /// </summary>
        private ArrayList currentSSIDList = new ArrayList();

		public pageQMSF3MessageLogging()
		{
            InitializeComponent();
            ConfigureEnableSSID();
        }


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            logTimer = new System.Windows.Forms.Timer(components);
            bnEnableLog = new System.Windows.Forms.Button();
            this.dataGridHandler = new dataGridHandler();
            groupBox2 = new System.Windows.Forms.GroupBox();
            bnEnableSSID = new System.Windows.Forms.Button();
            lbSSID = new System.Windows.Forms.Label();
            txtSSID = new System.Windows.Forms.TextBox();
            cbFatal = new System.Windows.Forms.CheckBox();
            cbErrorMask = new System.Windows.Forms.CheckBox();
            cbHighMask = new System.Windows.Forms.CheckBox();
            cbMidMask = new System.Windows.Forms.CheckBox();
            cbLowMask = new System.Windows.Forms.CheckBox();
            txtTriggerFileName = new System.Windows.Forms.TextBox();
            txtTriggerLineNumber = new System.Windows.Forms.TextBox();
            txtTriggerLineMsg = new System.Windows.Forms.TextBox();
            bnTriggerStart = new System.Windows.Forms.Button();
            bnTriggerStop = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // logTimer
            // 
            logTimer.Interval = 1000;
            logTimer.Tick += new System.EventHandler(logTimer_Tick);
            // 
            // bnEnableLog
            // 
            bnEnableLog.Location = new System.Drawing.Point(336, 16);
            bnEnableLog.Name = "bnEnableLog";
            bnEnableLog.Size = new System.Drawing.Size(72, 24);
            bnEnableLog.TabIndex = 3;
            bnEnableLog.Text = "Free Run";
            bnEnableLog.Click += new System.EventHandler(this.bnEnableLog_Click);
            // 
            // dataGridHandler
            // 
            this.dataGridHandler.AutoScroll = true;
            this.dataGridHandler.Location = new System.Drawing.Point(16, 104);
            this.dataGridHandler.Name = "dataGridHandler";
            this.dataGridHandler.Size = new System.Drawing.Size(900, 584);
            this.dataGridHandler.TabIndex = 1;
            this.dataGridHandler.Title = null;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(bnEnableSSID);
            groupBox2.Controls.Add(lbSSID);
            groupBox2.Controls.Add(txtSSID);
            groupBox2.Controls.Add(cbFatal);
            groupBox2.Controls.Add(cbErrorMask);
            groupBox2.Controls.Add(cbHighMask);
            groupBox2.Controls.Add(cbMidMask);
            groupBox2.Controls.Add(cbLowMask);
            groupBox2.Location = new System.Drawing.Point(16, 16);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(328, 80);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            groupBox2.Text = "F3 Message SSID /  Level";
            // 
            // bnEnableSSID
            // 
            bnEnableSSID.Location = new System.Drawing.Point(240, 40);
            bnEnableSSID.Name = "bnEnableSSID";
            bnEnableSSID.Size = new System.Drawing.Size(72, 23);
            bnEnableSSID.TabIndex = 7;
            bnEnableSSID.Text = "Set Mask";
            bnEnableSSID.Click += new System.EventHandler(this.bnEnableSSID_Click);
            // 
            // lbSSID
            // 
            lbSSID.Location = new System.Drawing.Point(8, 24);
            lbSSID.Name = "lbSSID";
            lbSSID.Size = new System.Drawing.Size(56, 16);
            lbSSID.TabIndex = 6;
            lbSSID.Text = "SSID List";
            lbSSID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSSID
            // 
            txtSSID.Location = new System.Drawing.Point(64, 24);
            txtSSID.Name = "txtSSID";
            txtSSID.Size = new System.Drawing.Size(64, 20);
            txtSSID.TabIndex = 5;
            txtSSID.Text = "14,23";
            // 
            // cbFatal
            // 
            cbFatal.Checked = true;
            cbFatal.CheckState = System.Windows.Forms.CheckState.Checked;
            cbFatal.Location = new System.Drawing.Point(192, 40);
            cbFatal.Name = "cbFatal";
            cbFatal.Size = new System.Drawing.Size(32, 24);
            cbFatal.TabIndex = 4;
            cbFatal.Text = "F";
            // 
            // cbErrorMask
            // 
            cbErrorMask.Checked = true;
            cbErrorMask.CheckState = System.Windows.Forms.CheckState.Checked;
            cbErrorMask.Location = new System.Drawing.Point(144, 40);
            cbErrorMask.Name = "cbErrorMask";
            cbErrorMask.Size = new System.Drawing.Size(32, 24);
            cbErrorMask.TabIndex = 3;
            cbErrorMask.Text = "E";
            // 
            // cbHighMask
            // 
            cbHighMask.Checked = true;
            cbHighMask.CheckState = System.Windows.Forms.CheckState.Checked;
            cbHighMask.Location = new System.Drawing.Point(240, 16);
            cbHighMask.Name = "cbHighMask";
            cbHighMask.Size = new System.Drawing.Size(32, 24);
            cbHighMask.TabIndex = 2;
            cbHighMask.Text = "H";
            // 
            // cbMidMask
            // 
            cbMidMask.Checked = true;
            cbMidMask.CheckState = System.Windows.Forms.CheckState.Checked;
            cbMidMask.Location = new System.Drawing.Point(192, 16);
            cbMidMask.Name = "cbMidMask";
            cbMidMask.Size = new System.Drawing.Size(32, 24);
            cbMidMask.TabIndex = 1;
            cbMidMask.Text = "M";
            // 
            // cbLowMask
            // 
            cbLowMask.Checked = true;
            cbLowMask.CheckState = System.Windows.Forms.CheckState.Checked;
            cbLowMask.Location = new System.Drawing.Point(144, 16);
            cbLowMask.Name = "cbLowMask";
            cbLowMask.Size = new System.Drawing.Size(32, 24);
            cbLowMask.TabIndex = 0;
            cbLowMask.Text = "L";
            // 
            // txtTriggerFileName
            // 
            txtTriggerFileName.Location = new System.Drawing.Point(88, 24);
            txtTriggerFileName.Name = "txtTriggerFileName";
            txtTriggerFileName.Size = new System.Drawing.Size(136, 20);
            txtTriggerFileName.TabIndex = 4;
            txtTriggerFileName.Text = "";
            this.apiToolTip.SetToolTip(this.txtTriggerFileName, "Filename to trigger");
            txtTriggerFileName.TextChanged += new System.EventHandler(this.txtTriggerFileName_TextChanged);
            // 
            // txtTriggerLineNumber
            // 
            txtTriggerLineNumber.Location = new System.Drawing.Point(280, 24);
            txtTriggerLineNumber.Name = "txtTriggerLineNumber";
            txtTriggerLineNumber.Size = new System.Drawing.Size(40, 20);
            txtTriggerLineNumber.TabIndex = 5;
            txtTriggerLineNumber.Text = "";
            this.apiToolTip.SetToolTip(this.txtTriggerLineNumber, "Line number to trigger");
            // 
            // txtTriggerLineMsg
            // 
            txtTriggerLineMsg.Location = new System.Drawing.Point(88, 48);
            txtTriggerLineMsg.Name = "txtTriggerLineMsg";
            txtTriggerLineMsg.Size = new System.Drawing.Size(232, 20);
            txtTriggerLineMsg.TabIndex = 6;
            txtTriggerLineMsg.Text = "";
            this.apiToolTip.SetToolTip(this.txtTriggerLineMsg, "Message to trigger");
            // 
            // bnTriggerStart
            // 
            bnTriggerStart.Location = new System.Drawing.Point(416, 16);
            bnTriggerStart.Name = "bnTriggerStart";
            bnTriggerStart.Size = new System.Drawing.Size(96, 23);
            bnTriggerStart.TabIndex = 7;
            bnTriggerStart.Text = "Trigger to Start";
            bnTriggerStart.Click += new System.EventHandler(this.bnTriggerStart_Click);
            // 
            // bnTriggerStop
            // 
            bnTriggerStop.Location = new System.Drawing.Point(416, 48);
            bnTriggerStop.Name = "bnTriggerStop";
            bnTriggerStop.Size = new System.Drawing.Size(96, 23);
            bnTriggerStop.TabIndex = 8;
            bnTriggerStop.Text = "Show Until";
            bnTriggerStop.Click += new System.EventHandler(this.bnTriggerStop_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtTriggerFileName);
            groupBox1.Controls.Add(txtTriggerLineNumber);
            groupBox1.Controls.Add(txtTriggerLineMsg);
            groupBox1.Controls.Add(bnTriggerStart);
            groupBox1.Controls.Add(bnTriggerStop);
            groupBox1.Controls.Add(bnEnableLog);
            groupBox1.Location = new System.Drawing.Point(352, 16);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(520, 80);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;
            groupBox1.Text = "Free Run / Trigger";
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(24, 48);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(56, 16);
            label4.TabIndex = 11;
            label4.Text = "Message";
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(232, 24);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(40, 16);
            label3.TabIndex = 10;
            label3.Text = "Line";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(24, 24);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 16);
            label2.TabIndex = 9;
            label2.Text = "Filename";
            // 
            // pageQMSF3MessageLogging
            // 
            this.Controls.Add(groupBox1);
            this.Controls.Add(groupBox2);
            this.Controls.Add(this.dataGridHandler);
            this.Name = "pageQMSF3MessageLogging";
            this.Size = new System.Drawing.Size(1024, 704);
            this.Resize += new System.EventHandler(this.frameF3Msg_Resize);
            groupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		public override void Close()
		{
			// Logging is turned off only if the timer is running, which is the state
			// EnableTextLogging leaves after a successful start.
			if(logTimer.Enabled)
			{
				DisableTextLogging();
			}
		}

		//disable text logging
		protected void DisableTextLogging()
		{
			logTimer.Enabled = false;
			logTimer.Stop();

			// A non-zero return from the library is treated as success; only then does the button
			// go back to "Free Run".
			if(qmslCmdCtr.EnableF3MessageLogging(false) != 0)
			{
				bnEnableLog.Text = "Free Run";
			}
		}


		//helper function to enable text log
		protected void EnableTextLogging()
		{
			// The timer is started only when the library reports success, so a failed enable
			// leaves nothing polling.
			if(qmslCmdCtr.EnableF3MessageLogging(true) != 0)
			{
				logTimer.Start();
				bnEnableLog.Text = "Disable";
				logTimer.Enabled = true;
			}
		}

        private void ClearDataGridRecords()
        {
            // Clears the grid and rebuilds the six columns in the same order as the
            // comma-separated fields of F3MsgLog.ToString.
            this.dataGridHandler.Clean();
            this.dataGridHandler.SetTitle("AMSS time,SSID,Mask,file,line,message");
            this.dataGridHandler.setColumnWidth("AMSS time", 150);
            this.dataGridHandler.setColumnWidth("SSID", 40);
            this.dataGridHandler.setColumnWidth("Mask", 20);
            this.dataGridHandler.setColumnWidth("file", 150);
            this.dataGridHandler.setColumnWidth("line", 50);
            this.dataGridHandler.setColumnWidth("message", 600);
        }

		private void bnEnableLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The branch is chosen by the button caption. "Free Run" starts logging; any other
				// caption (Disable, or one set after an error) makes this click disable it.
				if(bnEnableLog.Text == "Free Run")
				{
                    ClearDataGridRecords();
                    
                    // Leaving a trigger mode here means the trigger flags from earlier runs no
                    // longer matter, since free run shows every displayable message.
                    if (this.m_operationMode == OperationMode.TRIGGER_START ||
                            this.m_operationMode == OperationMode.TRIGGER_STOP)
                    {
                        this.m_operationMode = OperationMode.FREE_RUN; 
                    }
                    
                    EnableTextLogging();
				}
				else
				{
					DisableTextLogging();
				}
			}
			catch(System.Exception except)
			{
				// On error the timer is stopped and the caption changed, but the library logging
				// call is not reversed here.
				logTimer.Enabled = false;
				frameMain.ftmDebugMsg.GUIError("Text Log Error: " + except.Message);
				bnEnableLog.Text = "Enable Log";
				logTimer.Stop();
			}
		}

		private void logTimer_Tick(object sender, System.EventArgs e)
		{
			string outputBuffer;
            ArrayList log = new ArrayList();

            try
			{
				qmslCmdCtr.Reset();
                // The count is read once, then exactly that many messages are fetched, so messages
                // queued during the loop wait for the next tick.
                uint iMessagesLogged = qmslCmdCtr.GetNumF3MessageLogs();

                for (uint i = 0; i < iMessagesLogged; i++)
				{
					//get the message string
                    outputBuffer = qmslCmdCtr.GetF3MessageLog();
                    F3MsgLog curr = new F3MsgLog(outputBuffer);
                    // Messages from SSIDs not set through Set Mask are dropped before any mode
                    // logic, so they can neither be displayed nor fire a trigger.
                    if (canDisplayThisMessage(curr.iSSID))
                    {

                        if (this.m_operationMode == OperationMode.FREE_RUN)
                        {
                            log.Add(curr);
                        }
                        else if (this.m_operationMode == OperationMode.TRIGGER_START)
                        {
                            if (this.m_triggerStartConditionMet)
                            {
                                log.Add(curr);
                            }
                            else
                            {
                                // The matching message itself is shown, and so is every later
                                // message until the mode changes.
                                if (curr.TriggerConditionMet(this.m_triggerStartMsg))
                                {
                                    this.m_triggerStartConditionMet = true;
                                    log.Add(curr);
                                }
                            }
                        }
                        else if (this.m_operationMode == OperationMode.TRIGGER_STOP)
                        {
                            // This check runs before the match test, so the message that meets the
                            // stop condition is still shown. After it nothing more is added,
                            // although the timer keeps polling.
                            if (!this.m_triggerStopConditionMet)
                            {
                                log.Add(curr);
                            }

                            if (curr.TriggerConditionMet(this.m_triggerStopMsg))
                            {
                                this.m_triggerStopConditionMet = true;
                                // With this caption, the next click on that button clears the grid
                                // and starts free run.
                                bnEnableLog.Text = "Free Run";
                            }
                        }

                    }

				}

                if (log.Count > 0)
                {
                    // Rows reach the grid in one batch per tick, and only when at least one
                    // message passed the filters.
                    this.dataGridHandler.DisplayF3DataLogs(log);
                }
			}
			catch(System.Exception)
			{
				// A parse or library error stops polling. The "Enable" caption makes the next
				// button click take the disable branch.
				logTimer.Enabled = false;
				logTimer.Stop();
				bnEnableLog.Text = "Enable";
			}
		}


        private bool canDisplayThisMessage(int iSSID)
        {
            bool retVal = false;
            for (int i = 0; i < currentSSIDList.Count; i++)
            {
                // Entries are stored boxed, so each is turned back into a short through its string
                // form before comparing; the search stops at the first hit.
                if (short.Parse(currentSSIDList[i].ToString()) == iSSID)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

		#region structure: F3MsgLog
		public class F3MsgLog
		{
			public long TimeStamp;
			public string  sTimeStamp;
			public int iSSID;
			public int iRT_Mask;
			public string fileName="";
			public int iLineNumber;
			public string msg="";

			public F3MsgLog(string f3Msg)
			{
				string aMessage = f3Msg;
				char[] charSeparators =new char[] {'@'};
				
				// The record is '@'-separated as time stamp, SSID, mask, file, line, message.
				// Fewer than six tokens throws IndexOutOfRangeException and a non-numeric field
				// throws FormatException; the timer catches both. Text after a sixth '@' is not
				// kept in msg.
				string []arrayOfTokens = aMessage.Split(charSeparators);
				this.TimeStamp = long.Parse(arrayOfTokens[0]);
				this.sTimeStamp = TimeStampConvert(this.TimeStamp);
				this.iSSID = int.Parse(arrayOfTokens[1]);
				this.iRT_Mask = int.Parse(arrayOfTokens[2]);
				this.fileName = arrayOfTokens[3];
				this.iLineNumber = int.Parse(arrayOfTokens[4]);
				this.msg = arrayOfTokens[5];
			  }

            public F3MsgLog()
            {
            }

            public bool TriggerConditionMet(F3MsgLog triggerCondition)
            {
                bool retVal = false;

                //short circuit on the first unmet condition

                //look at the line number
                if (triggerCondition.iLineNumber == 0)
                {
                    retVal = true;
                }
                else if ((triggerCondition.iLineNumber > 0) &&
                            (triggerCondition.iLineNumber == this.iLineNumber))
                {
                    retVal = true;
                }
                else
                {
                    return false;
                }

                //look at the file name 
                if (triggerCondition.fileName.Length == 0)
                {
                    retVal = true;
                }
                else if (triggerCondition.fileName.ToUpper().Trim() == this.fileName.ToUpper().Trim())
                {
                    retVal = true;
                }
                else
                {
                    return false;
                }

                //look at the msg
                if (triggerCondition.msg.Length == 0)
                {
                    retVal = true;
                }
                else if (this.msg.ToUpper().Trim().StartsWith(triggerCondition.msg.ToUpper().Trim()))
                {
                    retVal = true;
                }
                else
                {
                    return false;
                }

                return retVal;
            }


			public override string ToString()
			{
				return sTimeStamp + "," +this.iSSID + "," + iRT_Mask + "," + this.fileName + "," +iLineNumber + "," + msg;
			}

			//============================================================================================
			// PURPOSE: Convert 64-bit Time stamp format to m/d/yyyy h:m:s.ms format
			public string TimeStampConvert(long lTime)
			{
				double timeInMSecs;
				System.DateTime gpsEpoch = new System.DateTime(1980,1,6,0,0,0,0);
				System.DateTime convertedDateTime;

				//take the upper 48 bits and multiply by 1.25 milliseconds
				long firstHalf = lTime >> 16;
				// The low 16 bits are dropped. Example: lTime = 52428800 (800 << 16) gives 800 ×
				// 1.25 = 1000 ms, shown as "1/6/1980 0:0:1.0"; fields are not zero-padded.
				timeInMSecs = (double)firstHalf * 1.25;

				convertedDateTime = gpsEpoch.AddMilliseconds(timeInMSecs);
				string stringDate = "";

				stringDate = convertedDateTime.Month + "/" + convertedDateTime.Day +  "/" + convertedDateTime.Year + " " 
					+ convertedDateTime.Hour  + ":" + convertedDateTime.Minute + ":" + convertedDateTime.Second + "." + 
					convertedDateTime.Millisecond;
				return stringDate;
			}
		}
		#endregion

		private void frameF3Msg_Resize(object sender, System.EventArgs e)
		{
			// Each dimension changes only while the page is larger than its offset, so the grid
			// size never becomes zero or negative.
			if (this.Width > origX)
				dataGridHandler.Width = this.Width - origX;

			if(this.Height > origY)
				dataGridHandler.Height = this.Height - origY;
		}

		private void bnFileBrowse_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "txt files (*.txt)|*.txt|All files(*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.InitialDirectory = Application.StartupPath;
			if (dlg.ShowDialog() == DialogResult.OK )
			{
			}
		}

		private bool IsSSIDAllowed(short iSSID)
		{
			bool retVal = false;
			for (int i = 0; i < PermissibleSSID.Length; i++)
			{
				if(iSSID == PermissibleSSID[i])
				{
					retVal = true;
					break;
				}
			}
			return retVal;
		}
		private void ConfigureEnableSSID()
		{
		}
		private void bnEnableSSID_Click(object sender, System.EventArgs e)
		{
			// Example: only L and E checked gives 1 + 8 = 9, which is sent as the mask for every
			// accepted SSID.
			iRT_Mask = 0;

			if( cbLowMask.Checked)		iRT_Mask += 1;
			if( cbMidMask.Checked)		iRT_Mask += 2;
			if( cbHighMask.Checked)		iRT_Mask += 4;
			if( cbErrorMask.Checked)	iRT_Mask += 8;
			if( cbFatal.Checked)		iRT_Mask += 0x10;

            // The list is rebuilt from scratch, so after this click only the SSIDs accepted now
            // are displayed.
            currentSSIDList.Clear();
			string s=""+txtSSID.Text;
			string[] sarr = s.Split(new char[]{','});

			for(int i=0;i<sarr.Length;++i)
			{
                // Every entry has to parse as a short. A blank entry (for example from a trailing
                // comma) is skipped, and a non-number gets a message box; the entries after it are
                // still processed.
                short parsedSSID;
                if (!Int16.TryParse(sarr[i], out parsedSSID))
                {
                    if (sarr[i].Trim().Length > 0)
                        MessageBox.Show("F3 messages for SSID " + sarr[i] + " are not allowed in QRCT");
                    continue;
                }
                // Example: "14,23,5" sends filters for 14 and 23 and shows a refusal box for 5.
                if (IsSSIDAllowed(parsedSSID))
                {
                    ftmAction qmslAction = new ftmAction(this);
                    ftmValueData SSID = new ftmValueData(Int16.Parse(sarr[i]), FTMDATASIZE.FTM_USHORT);
                    ftmValueData mask = new ftmValueData(iRT_Mask, FTMDATASIZE.FTM_ULONG);

                    qmslAction.apiTestName = "QLIB_DIAG_SetMessageFilter";
                    qmslAction.addInput(SSID);
                    qmslAction.addInput(mask);

                    //add the action to the executable queue				
                    ArrayList actionList;
                    // Each SSID gets its own action list, so the filters are sent one call at a
                    // time in the order typed.
                    actionList = new ArrayList();
                    actionList.Add(qmslAction);

                    //execute the actions
                    executeActions(actionList);
                    
                    // An SSID is added only after its filter has been sent, so the display list
                    // holds only SSIDs the device was asked to report.
                    currentSSIDList.Add(Int16.Parse(sarr[i]));
                }
                else
                {
                    MessageBox.Show("F3 messages for SSID " + sarr[i] + " are not allowed in QRCT");
                }
            }
		}		

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

        private void bnTriggerStart_Click(object sender, System.EventArgs e)
        {
            if (this.txtTriggerFileName.Text.Length > 0)
            {
                this.m_triggerStartMsg.fileName = this.txtTriggerFileName.Text;
            }
            else
            {
                this.m_triggerStartMsg.fileName = "";
            }

            if (this.txtTriggerLineMsg.Text.Length > 0)
            {
                this.m_triggerStartMsg.msg = this.txtTriggerLineMsg.Text;
            }
            else
            {
                this.m_triggerStartMsg.msg = this.txtTriggerLineMsg.Text;
            }

            if (this.txtTriggerLineNumber.Text.Length > 0)
            {
                try
                {
                    // A line number that does not parse falls back to 0, which TriggerConditionMet
                    // treats as any line.
                    this.m_triggerStartMsg.iLineNumber = int.Parse(this.txtTriggerLineNumber.Text);
                }
                catch
                {
                    this.m_triggerStartMsg.iLineNumber = 0;
                }
            }
            else
            {
                this.m_triggerStartMsg.iLineNumber = 0;
            }

            this.m_operationMode = OperationMode.TRIGGER_START;
            this.m_triggerStartConditionMet = false;
            // The grid is cleared so that only messages from the trigger onward appear.
            ClearDataGridRecords();
            EnableTextLogging();
            bnEnableLog.Text = "Disable";
        }

        private void bnTriggerStop_Click(object sender, System.EventArgs e)
        {
            if (this.txtTriggerFileName.Text.Length > 0)
            {
                this.m_triggerStopMsg.fileName = this.txtTriggerFileName.Text;
            }
            else
            {
                this.m_triggerStopMsg.fileName = "";
            }

            if (this.txtTriggerLineMsg.Text.Length > 0)
            {
                this.m_triggerStopMsg.msg = this.txtTriggerLineMsg.Text;
            }
            else
            {
                this.m_triggerStopMsg.msg = this.txtTriggerLineMsg.Text;
            }

            if (this.txtTriggerLineNumber.Text.Length > 0)
            {
                try
                {
                    this.m_triggerStopMsg.iLineNumber = int.Parse(this.txtTriggerLineNumber.Text);
                }
                catch
                {
                    this.m_triggerStopMsg.iLineNumber = 0;
                }
            }
            else
            {
                this.m_triggerStopMsg.iLineNumber = 0;
            }

            // Unlike the start trigger, this does not clear the grid, so rows already shown stay
            // above the new ones.
            this.m_operationMode = OperationMode.TRIGGER_STOP;
            this.m_triggerStopConditionMet = false;
            EnableTextLogging();
            bnEnableLog.Text = "Disable";
        }

        //enum to handle logging operations
        public enum OperationMode
        {
            FREE_RUN, TRIGGER_START, TRIGGER_STOP
        };

        private void txtTriggerFileName_TextChanged(object sender, System.EventArgs e)
        {

        }


    }
}
