/*
 * A page that turns QMSL text logging to a file on and off and shows the log entries in a grid
 * while logging is on. The Enable/Disable button's caption doubles as the on/off state. A
 * one-second timer polls the command center for queued text logs and drops entries with invalid
 * log codes. It passes the rest to the grid together with the mask chosen on the filter page. Any
 * error from the command center stops the timer and returns the button to "Enable Log".
 */
namespace QRCT.GUI
{
    using ELBERIA.QMSL_CommandCenter;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class pageQMSLTextLogging : genericTestApi
    {
        private System.Windows.Forms.Button bnEnableLog;
        private System.Windows.Forms.Button bnFileBrowse;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer logTimer;
        private System.Windows.Forms.TextBox txtLogFileName;
        /// <summary>
        /// Used when the file name box is empty at enable time, and written back into the box.
        /// </summary>
        private string QMSLDefaultLogFileName = Application.StartupPath + @"\qmsl_logs.txt";
        private dataGridHandler dataGridHandler;
        private QMSL_CommandCenter qmslCmdCtr = new QMSL_CommandCenter();
        private pageFilterTextLog pageFilterTextLog1;
        /// <summary>
        /// Margins subtracted from the page size on resize. For example, a 600 by 432 page gives
        /// the grid a width of 592 and a height of 344.
        /// </summary>
        private int origX = 8;
        private int origY = 0x58;
        private IContainer components;

        public pageQMSLTextLogging()
        {
            this.InitializeComponent();
        }

        private void bnEnableLog_Click(object sender, EventArgs e)
        {
            try
            {
                // The caption shows the current state: "Enable Log" means logging is off, so a
                // click starts it.
                if (this.bnEnableLog.Text == "Enable Log")
                {
                    // Clears the grid and sets its three columns before any entries arrive.
                    this.dataGridHandler.Clean();
                    this.dataGridHandler.SetTitle("TimeStamp,LogCode,Message");
                    this.dataGridHandler.setColumnWidth("Message", 600);
                    string fileName = this.txtLogFileName.Text;
                    if (fileName.Length == 0)
                    {
                        fileName = this.QMSLDefaultLogFileName;
                        this.txtLogFileName.Text = fileName;
                    }
                    this.EnableTextLogging(fileName);
                }
                else
                {
                    this.DisableTextLogging();
                }
            }
            catch (Exception exception)
            {
                // Any exception puts the page back in the off state and shows the message both in
                // the error dialog and in the grid.
                this.logTimer.Enabled = false;
                frameMain.ftmDebugMsg.GUIError("Text Log Error: " + exception.Message);
                this.bnEnableLog.Text = "Enable Log";
                this.logTimer.Stop();
                this.dataGridHandler.DisplayQMSLDataLog("Error,,Text Log Error: " + exception.Message);
            }
        }

        private void bnFileBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "txt files (*.txt)|*.txt|All files(*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = Application.StartupPath;
            if ((dialog.ShowDialog() == DialogResult.OK) && (dialog.FileName.Length > 0))
            {
                this.txtLogFileName.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Overrides the base Close so that logging is switched off if the timer is still polling.
        /// </summary>
        public override void Close()
        {
            if (this.logTimer.Enabled)
            {
                this.DisableTextLogging();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void DisableTextLogging()
        {
            this.logTimer.Enabled = false;
            this.logTimer.Stop();
            // A non-zero return means success. On failure the caption stays "Disable Log" even
            // though the timer has already stopped.
            if (this.qmslCmdCtr.DisableTextLogging() != 0)
            {
                this.bnEnableLog.Text = "Enable Log";
            }
            else
            {
                this.dataGridHandler.DisplayQMSLDataLog("Error,, Fail to disable QMSL Text Logging.");
            }
        }

        protected void EnableTextLogging(string fileName)
        {
            // The timer is started only after the command center reports success, shown by a
            // non-zero return.
            if (this.qmslCmdCtr.EnableTextLogging(fileName) != 0)
            {
                this.logTimer.Start();
                this.bnEnableLog.Text = "Disable Log";
                this.logTimer.Enabled = true;
            }
            else
            {
                this.dataGridHandler.DisplayQMSLDataLog("Error,, Fail to enable QMSL Text Logging.");
            }
        }

        private void frameQMSLDebugMsg_Resize(object sender, EventArgs e)
        {
            if (base.Width > this.origX)
            {
                this.dataGridHandler.Width = base.Width - this.origX;
            }
            if (base.Height > this.origY)
            {
                this.dataGridHandler.Height = base.Height - this.origY;
            }
        }

        /// <summary>
        /// The timer interval 0x3e8 is 1000 ms, so logTimer_Tick polls once a second.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.logTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnFileBrowse = new System.Windows.Forms.Button();
            this.txtLogFileName = new System.Windows.Forms.TextBox();
            this.bnEnableLog = new System.Windows.Forms.Button();
            this.dataGridHandler = new dataGridHandler();
            this.pageFilterTextLog1 = new pageFilterTextLog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.logTimer.Interval = 0x3e8;
            this.logTimer.Tick += new EventHandler(this.logTimer_Tick);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.bnFileBrowse);
            this.groupBox1.Controls.Add(this.txtLogFileName);
            this.groupBox1.Controls.Add(this.bnEnableLog);
            this.groupBox1.Location = new Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x228, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.label1.Location = new Point(8, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 0x10);
            this.label1.TabIndex = 0;
            this.label1.Text = "Log File Name";
            this.bnFileBrowse.Location = new Point(0xf8, 40);
            this.bnFileBrowse.Name = "bnFileBrowse";
            this.bnFileBrowse.Size = new Size(30, 20);
            this.bnFileBrowse.TabIndex = 2;
            this.bnFileBrowse.Text = "...";
            this.bnFileBrowse.Click += new EventHandler(this.bnFileBrowse_Click);
            this.txtLogFileName.Location = new Point(8, 40);
            this.txtLogFileName.Name = "txtLogFileName";
            this.txtLogFileName.Size = new Size(0xe8, 20);
            this.txtLogFileName.TabIndex = 1;
            this.txtLogFileName.Text = "";
            this.bnEnableLog.Location = new Point(0x120, 40);
            this.bnEnableLog.Name = "bnEnableLog";
            this.bnEnableLog.Size = new Size(100, 20);
            this.bnEnableLog.TabIndex = 3;
            this.bnEnableLog.Text = "Enable Log";
            this.bnEnableLog.Click += new EventHandler(this.bnEnableLog_Click);
            this.dataGridHandler.AutoScroll = true;
            this.dataGridHandler.Location = new Point(0xd0, 0x58);
            this.dataGridHandler.Name = "dataGridHandler";
            this.dataGridHandler.Size = new Size(0x178, 0x158);
            this.dataGridHandler.TabIndex = 1;
            this.dataGridHandler.Title = null;
            this.pageFilterTextLog1.AutoScroll = true;
            this.pageFilterTextLog1.Location = new Point(7, 0x10);
            this.pageFilterTextLog1.Name = "pageFilterTextLog1";
            this.pageFilterTextLog1.Size = new Size(0xb0, 0x129);
            this.pageFilterTextLog1.TabIndex = 2;
            this.groupBox2.Controls.Add(this.pageFilterTextLog1);
            this.groupBox2.Location = new Point(8, 0x58);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(200, 320);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filter Text Logs";
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.dataGridHandler);
            base.Name = "pageQMSLTextLogging";
            base.Size = new Size(600, 0x1b0);
            base.Resize += new EventHandler(this.frameQMSLDebugMsg_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void logTimer_Tick(object sender, EventArgs e)
        {
            ArrayList logs = new ArrayList();
            try
            {
                // Reset is called before the count is read, and then exactly that many logs are
                // fetched, one per call.
                this.qmslCmdCtr.Reset();
                uint num = this.qmslCmdCtr.GetNumAsyncTextLogs();
                for (uint i = 0; i < num; i++)
                {
                    string qmslString = this.qmslCmdCtr.GetQmslAsyncTextLog();
                    QMSLTextLog qmslTextLog = new QMSLTextLog(qmslString);
                    // Entries whose log code is not valid are discarded before display.
                    if (qmslTextLog.IsLogCodeValid)
                    {
                        logs.Add(qmslTextLog);
                    }
                }
                if (logs.Count > 0)
                {
                    // The mask is read on every tick, so changes on the filter page apply to the
                    // next batch.
                    int logMask = this.pageFilterTextLog1.QMSLLogMask;
                    this.dataGridHandler.DisplayQMSLDataLogs(logs, logMask);
                }
            }
            catch (Exception exception)
            {
                // A failure during polling stops logging on the page side without calling
                // DisableTextLogging.
                this.logTimer.Enabled = false;
                this.logTimer.Stop();
                this.bnEnableLog.Text = "Enable Log";
                this.dataGridHandler.DisplayQMSLDataLog("Error,,Text Log Error: " + exception.Message);
            }
        }
    }
}
