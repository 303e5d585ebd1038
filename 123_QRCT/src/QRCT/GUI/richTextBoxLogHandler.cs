/*
 * A test page that, while its checkbox is checked, polls the phone on a timer for one FTM log. It
 * appends that log's bytes, from offset 14 onward, as a hex list to an embedded logRecordHandler.
 * The log code and log id must be set, through the constructor or the properties, before logging
 * can start, and Close stops the polling.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using QRCT.DataModel;

using ELBERIA.QMSL_CommandCenter;

namespace QRCT.GUI
{
	/// <summary>
	/// Polls the phone for a test-mode log and shows its bytes in a log page.
	/// </summary>
	public class richTextBoxLogHandler : genericTestApi
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer logTimer;
		private System.Windows.Forms.CheckBox chkEnableLog;
		private logRecordHandler rtb;

		#region State

		/// <summary>
		/// The INVALID defaults block logging until real values are assigned.
		/// </summary>
		private FTM_DIAG_CODE mFTMLogCode = FTM_DIAG_CODE.INVALID_DIAG_CODE;
		private FTM_LOG_ID mFTMLogId = FTM_LOG_ID.INVALID_LOG_ID;
		/// <summary>
		/// Passed to GetSingleFTMLog on each tick.
		/// </summary>
		private uint mTimeout = 300;
		#endregion

        private QMSL_CommandCenter qmslCmdCtr = new QMSL_CommandCenter();


		/// <summary>
		/// Margins kept around rtb on resize: 8 on the left plus 8 on the right, and the 48 of its
		/// top position.
		/// </summary>
		private int origXMargin = 16;
		private int origYMargin = 48;

		public richTextBoxLogHandler():base()
		{
			//
			// Required for Windows Form Designer support
			//
            init();
		}

		public richTextBoxLogHandler(FTM_DIAG_CODE ftmLogCode, FTM_LOG_ID ftmLogId, uint timeout) : base()
		{
			//
			// Required for Windows Form Designer support
			//
            init();
			mFTMLogCode = ftmLogCode;
			mFTMLogId = ftmLogId;
			mTimeout = timeout;
		}
        private void init()
        {
            InitializeComponent();
            testApiTitle = "Generic RTB Log Handler";

            apiToolTip.SetToolTip(chkEnableLog, "Enables Logging");
        }
        #region Properties
		public int TimerInterval
		{
			set {logTimer.Interval = value;}
			get {return logTimer.Interval;}
		}

		public FTM_DIAG_CODE FTMLogCode
		{
			set{mFTMLogCode = value;}
			get{return mFTMLogCode;}
		}

		public FTM_LOG_ID FTMLogId
		{
			set{mFTMLogId = value;}
			get{return mFTMLogId;}
		}

		public uint Timeout
		{
			set{mTimeout = value;}
			get {return mTimeout;}
		}
        #endregion
        #region ComponentDesigner
        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.logTimer = new System.Windows.Forms.Timer(this.components);
			this.chkEnableLog = new System.Windows.Forms.CheckBox();
			this.rtb = new QRCT.GUI.logRecordHandler();
			this.SuspendLayout();
			// 
			// logTimer
			// 
			this.logTimer.Interval = 500;
			this.logTimer.Tick += new System.EventHandler(this.logTimer_Tick);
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
			// rtb
			// 
			this.rtb.AutoScroll = true;
			this.rtb.Location = new System.Drawing.Point(8, 48);
			this.rtb.Name = "rtb";
			this.rtb.Size = new System.Drawing.Size(240, 360);
			this.rtb.TabIndex = 13;
            this.rtb.Title = null;
			// 
			// richTextBoxLogHandler
			// 
			this.Controls.Add(this.rtb);
			this.Controls.Add(this.chkEnableLog);
			this.Name = "richTextBoxLogHandler";
			this.Size = new System.Drawing.Size(256, 416);
			this.Resize += new System.EventHandler(this.richTextBoxLogHandler_Resize);
			this.ResumeLayout(false);

		}
		#endregion
        #endregion
        #region UIDesign_Events
        /// <summary>
        /// Unchecking the box raises CheckedChanged, so chkEnableLog_Click also runs.
        /// </summary>
        public override void Close()
		{
			if(logTimer.Enabled == true)
			{
				logTimer.Enabled = false;
				chkEnableLog.Checked = false;
			}
		}

		/// <summary>
		/// Handles CheckedChanged for both checking and unchecking. If either id is invalid, it
		/// logs an error and forces the box back to unchecked. Otherwise it starts or stops the
		/// timer and writes an empty line to the log.
		/// </summary>
		private void chkEnableLog_Click(object sender, System.EventArgs e)
		{

			if(this.mFTMLogCode == FTM_DIAG_CODE.INVALID_DIAG_CODE)
			{
				this.rtb.GUIError("No FTM Log Code is assigned.");
				this.chkEnableLog.Checked = false;
				return;
			}

			if(mFTMLogId == FTM_LOG_ID.INVALID_LOG_ID)
			{
				this.rtb.GUIError("No FTM Log ID is assigned.");
				this.chkEnableLog.Checked = false;
				return;
			}

			if(chkEnableLog.Checked == true)
			{
				logTimer.Start();
				rtb.GUILog("");
			}
			else
			{
				logTimer.Stop();
				rtb.GUILog("");
			}

		}

		protected unsafe void logTimer_Tick(object sender, System.EventArgs e)
		{
            UInt16 uiLogLength = 0;
            string logLine = "";
            byte curByte = 0;

            //Get log from phone
            if (qmslCmdCtr.GetSingleFTMLog((UInt16)this.mFTMLogId, &uiLogLength, mTimeout) == 0)
            {
                //Unable to get the log
                return;
            }

            // A log shorter than 14 bytes has nothing to show, since output starts at byte 14.
            if (14 > uiLogLength)
            {
                //Invalid log length
                return;
            }

            //Start at byte 14
            for (ushort i = 14; i < uiLogLength; i++)
            {
                // Read only after GetSingleFTMLog succeeded on this tick. Example: bytes 10 and
                // 255 at offsets 14 and 15 become "0x0A, 0xFF". A comma goes before every byte
                // after the first, and values below 16 get a leading zero because ToString("X")
                // doesn't pad.
                curByte = qmslCmdCtr.GetBYTEFromLog(i);
                
                if( i > 14)
                    logLine += ", ";
                if (curByte < 16)
                    logLine += "0x0";
                else
                    logLine += "0x";

                logLine += curByte.ToString("X");
            }
            rtb.GUILog(logLine);
        }

		/// <summary>
		/// Keeps rtb filling the control minus the margins; e.g. a 256 by 416 control gives rtb 240
		/// by 368. A size at or below a margin leaves that dimension of rtb unchanged.
		/// </summary>
		private void richTextBoxLogHandler_Resize(object sender, System.EventArgs e)
		{

			if(this.Width > origXMargin)
				rtb.Width = this.Width - origXMargin;

			if(this.Height > origYMargin)
				rtb.Height = this.Height - origYMargin;

		}
        #endregion
    }

    	
}
