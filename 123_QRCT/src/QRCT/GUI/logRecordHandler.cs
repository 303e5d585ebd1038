/*
 * A log page that appends colored, optionally timestamped messages to a read-only rich text box
 * and scrolls to the bottom after each appended message. init runs InitializeComponent and then
 * adds Clear, Save and Print buttons to the command bar. The command bar's Execute event routes by
 * control Id to the private handlers. Reads and changes of the box content go through
 * lock(rtxtBoxLog), so the append methods and the menu actions take turns on it. Printing keeps
 * the lines and a running index in fields that pd_PrintPage uses page by page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using XtremeCommandBars;
using System.Runtime.InteropServices;

namespace QRCT.GUI
{
	/// <summary>
	/// Log page that shows messages in a rich text box with clear, save and print commands.
	/// </summary>
	public class logRecordHandler : QRCT.GUI.genericPage
	{
        /// <summary>
        /// These are the Win32 message and scroll codes sent through SendMessage to scroll the box
        /// to its last line.
        /// </summary>
        public const int WM_VSCROLL = 277;
        public const int SB_BOTTOM = 7;
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Command Ids given to the buttons; debugCommandBar_Execute switches on the same values,
        /// 101 to 103.
        /// </summary>
        private const int ID_TOOL_CLEAR = 101;
        private const int ID_TOOL_SAVE = 102;
        private const int ID_TOOL_PRINT = 103;

        private System.Windows.Forms.RichTextBox rtxtBoxLog;
        private AxXtremeCommandBars.AxCommandBars debugCommandBar;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public logRecordHandler()
		{
            init();
		}

        /// <summary>
        /// ControlClear is created in init, which both constructors call before this can be used.
        /// </summary>
        public void removeClearMenu()
        {
            ControlClear.Visible = false;
        }
        
        CommandBarControl ControlClear;

        private void init()
        {
            // Must run first, because the lines below use the command bar it creates.
            InitializeComponent();

            // Only the Clear button is kept in a field, so that removeClearMenu can hide it later.
            ControlClear = debugCommandBar.ActiveMenuBar.Controls.Add(XTPControlType.xtpControlButton,
                                   ID_TOOL_CLEAR, "Clear", -1, false);
            ControlClear.DescriptionText = "Clear all the content inside the textbox";
            ControlClear.BeginGroup = true;

            CommandBarControl ControlSave = debugCommandBar.ActiveMenuBar.Controls.Add(XTPControlType.xtpControlButton,
                ID_TOOL_SAVE, "Save...", -1, false);
            ControlSave.DescriptionText = "Save the content to a file";
            ControlSave.BeginGroup = true;

            CommandBarControl ControlPrint = debugCommandBar.ActiveMenuBar.Controls.Add(XTPControlType.xtpControlButton,
                ID_TOOL_PRINT, "Print...", -1, false);
            ControlPrint.DescriptionText = "Print the content";
            ControlPrint.BeginGroup = true;

            debugCommandBar.Visible = true;
        }

        public logRecordHandler(string title)
        {
            init();
            Title = title;
        }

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(logRecordHandler));
            this.rtxtBoxLog = new System.Windows.Forms.RichTextBox();
            this.debugCommandBar = new AxXtremeCommandBars.AxCommandBars();
            ((System.ComponentModel.ISupportInitialize)(this.debugCommandBar)).BeginInit();
            this.SuspendLayout();
            // 
            // rtxtBoxLog
            // 
            this.rtxtBoxLog.Location = new System.Drawing.Point(0, 70);
            this.rtxtBoxLog.Name = "rtxtBoxLog";
            this.rtxtBoxLog.ReadOnly = true;
            this.rtxtBoxLog.Size = new System.Drawing.Size(200, 200);
            this.rtxtBoxLog.TabIndex = 0;
            this.rtxtBoxLog.Text = "";
            // 
            // debugCommandBar
            // 
            this.debugCommandBar.Enabled = true;
            this.debugCommandBar.Location = new System.Drawing.Point(32, 24);
            this.debugCommandBar.Name = "debugCommandBar";
            this.debugCommandBar.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("debugCommandBar.OcxState")));
            this.debugCommandBar.Size = new System.Drawing.Size(24, 24);
            this.debugCommandBar.TabIndex = 1;
            this.debugCommandBar.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.debugCommandBar_Execute);
            // 
            // logRecordHandler
            // 
            this.Controls.Add(this.debugCommandBar);
            this.Controls.Add(this.rtxtBoxLog);
            this.Name = "logRecordHandler";
            this.Size = new System.Drawing.Size(208, 280);
            this.Resize += new System.EventHandler(this.debugMsgHandler_Resize);
            this.Controls.SetChildIndex(this.rtxtBoxLog, 0);
            this.Controls.SetChildIndex(this.debugCommandBar, 0);
            ((System.ComponentModel.ISupportInitialize)(this.debugCommandBar)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Overrides Text to read and replace the text box content instead of the control's own
        /// text.
        /// </summary>
        public override string Text
        {
            get
            {
                lock (rtxtBoxLog)
                {
                    return rtxtBoxLog.Text;
                }
            }
            set
            {
                lock(rtxtBoxLog)
                {
                    rtxtBoxLog.Text = value;
                }
            }
        }

        private void bnCleanLog_Click()
        {
            lock (rtxtBoxLog)
            {
                rtxtBoxLog.Clear();
            }
        }

        /// <summary>
        /// Saves as plain text, so the colors and fonts set by the append methods are not kept.
        /// Cancelling, or an empty file name, writes nothing.
        /// </summary>
        private void bnSaveToFile_Click()
        {
            SaveFileDialog fileSave = new SaveFileDialog();
            fileSave.Filter = "txt files (*.txt)|*.txt|All files(*.*)|*.*";
            fileSave.FilterIndex = 1;
            fileSave.RestoreDirectory = true;
            
            if (fileSave.ShowDialog() == DialogResult.OK)
            {
                if (fileSave.FileName.Length > 0)
                {
                    lock (rtxtBoxLog)
                    {
                        rtxtBoxLog.SaveFile(fileSave.FileName, RichTextBoxStreamType.PlainText); 
                    }
                }
            }
        }

        /// <summary>
        /// Shared with pd_PrintPage: linesToPrint is a snapshot taken when printing starts, and
        /// lineIndex carries the position from one page to the next.
        /// </summary>
        string[] linesToPrint;                      //  array of lines to print
        int lineIndex = 0;                          //  the index of the next line
                                                    //  to print in linesToPrint
        Font printFont;

        /// <summary>
        /// Copies Lines under the lock, so messages appended later don't change what is printed.
        /// The PrintDialog sets up the document before Print starts the page callbacks, and any
        /// exception is shown in a message box.
        /// </summary>
        private void bnPrint_Click()
        {
            lock (rtxtBoxLog)
            {
                linesToPrint = rtxtBoxLog.Lines;
            }

            try
            {
                //  start a new print job
                lineIndex = 0;                      //  reset trackers
                printFont = new Font("Arial", 10);
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();  //  create document
                pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);    //  specify function to render each page

                PrintDialog dlgSettings = new PrintDialog();
                dlgSettings.Document = pd;

                if (dlgSettings.ShowDialog() == DialogResult.OK)
                {
                    pd.Print();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Called once per page. It draws lines starting at lineIndex until the page is full or
        /// lineIndex reaches the array's upper bound, and requests another page while that same
        /// bound test still passes.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            float linesPerPage = 0;             //  amount of lines that can fit on a printed page
            float yPos = 0;                     //  position on the page to render text
            int printCount = 0;                 //  the amount of lines we have rendered so far
            float leftMargin = ev.MarginBounds.Left;                    //  start from the left margin of the page
            float topMargin = ev.MarginBounds.Top;                      //  start from the top margin of the page
            string line = null;

            //  calculate the amount of lines per page based on height of page and font height
            linesPerPage = ev.MarginBounds.Height / (printFont.GetHeight(ev.Graphics));
            while (printCount < linesPerPage && lineIndex < linesToPrint.GetUpperBound(0))
            {
                line = linesToPrint[lineIndex];
                lineIndex++;

                // Each line sits one font height below the one before it. With a top margin of 100
                // and a height of 15, the third line (printCount 2) is drawn at 130.
                yPos = topMargin + (printCount * printFont.GetHeight(ev.Graphics));

                ev.Graphics.DrawString(line, printFont, System.Drawing.Brushes.Black, leftMargin, yPos, new StringFormat());

                printCount++;
            }

            if (lineIndex < linesToPrint.GetUpperBound(0))
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;

        }

        public void CleanText()
        {//cleans the text in log area
            lock (rtxtBoxLog)
            {
                rtxtBoxLog.Text = "";
            }
        }

        /// <summary>
        /// Unlike GUILog, ends the message with a tab instead of a newline, so the next message
        /// continues on the same line.
        /// </summary>
        public void GUIDataLog(string msg)
        {
            lock (rtxtBoxLog)
            {
                rtxtBoxLog.SelectionColor = Color.Blue;
                rtxtBoxLog.AppendText(msg + "\t");
            }
            // The scroll is sent after the lock is released, once the text has been appended.
            SendMessage(rtxtBoxLog.Handle, WM_VSCROLL, SB_BOTTOM, 0);
        }

        public void GUILog(string msg)
        {
            lock (rtxtBoxLog)
            {
                rtxtBoxLog.SelectionColor = Color.Blue;
                rtxtBoxLog.AppendText(msg + "\n");
            }
            SendMessage(rtxtBoxLog.Handle, WM_VSCROLL, SB_BOTTOM, 0);
        }

        public void GUILogWithTime(string msg)
        {
            DateTime curTime = System.DateTime.Now; //get current time

            lock (rtxtBoxLog)
            {
                rtxtBoxLog.SelectionColor = Color.DarkBlue;
                // Writes a 24-hour time and two spaces, e.g. "14:05:09  ", in dark blue ahead of
                // the blue message.
                rtxtBoxLog.AppendText(curTime.ToString("HH:mm:ss  "));
                rtxtBoxLog.SelectionColor = Color.Blue;
                rtxtBoxLog.AppendText(msg + "\n");
            }

            SendMessage(rtxtBoxLog.Handle, WM_VSCROLL, SB_BOTTOM, 0);
        }

        public void GUIError(string msg)
        {
            lock (rtxtBoxLog)
            {
                // This exact message is shown in blue like a normal line; any other message is
                // shown in red.
                if (msg.Equals("No phones available"))
                {
                    rtxtBoxLog.SelectionColor = Color.Blue;
                    rtxtBoxLog.AppendText(msg + "\n");
                }
                else
                {
                    rtxtBoxLog.SelectionColor = Color.Red;
                    rtxtBoxLog.AppendText(msg + "\n");
                }
            }

            SendMessage(rtxtBoxLog.Handle, WM_VSCROLL, SB_BOTTOM, 0);
        }

        public void GUIErrorWithTime(string msg)
        {
            DateTime curTime = System.DateTime.Now; //get current time

            lock (rtxtBoxLog)
            {
                // The same message also skips the timestamp; other errors get a pale violet-red
                // time followed by red text.
                if (msg.Equals("No phones available"))
                {
                    rtxtBoxLog.SelectionColor = Color.Blue;
                    rtxtBoxLog.AppendText(msg + "\n");
                }
                else
                {
                    rtxtBoxLog.SelectionColor = Color.PaleVioletRed;
                    rtxtBoxLog.AppendText(curTime.ToString("HH:mm:ss  "));
                    rtxtBoxLog.SelectionColor = Color.Red;
                    rtxtBoxLog.AppendText(msg + "\n");
                }
            }

            SendMessage(rtxtBoxLog.Handle, WM_VSCROLL, SB_BOTTOM, 0);
        }

        /// <summary>
        /// Puts the previous selection font back after appending, so later messages don't inherit
        /// the given font. The color is not restored, but every other append method sets its own
        /// color.
        /// </summary>
        public void GUILogWithSetting(string msg, Color color, Font font)
        {
            Font savedFont;
            lock (rtxtBoxLog)
            {
                savedFont = rtxtBoxLog.SelectionFont;
                rtxtBoxLog.SelectionColor = color;
                rtxtBoxLog.SelectionFont = font;
                rtxtBoxLog.AppendText(msg + "\n");
                rtxtBoxLog.SelectionFont = savedFont;
            }

            SendMessage(rtxtBoxLog.Handle, WM_VSCROLL, SB_BOTTOM, 0);
        }
        
        #region Resize Events
        /// <summary>
        /// Fits the text box to the command bar's client rect. Example: a rect of 0,30,208,280
        /// gives a width of 203 (right edge pulled in by 5) and a height of 245.
        /// </summary>
        private void debugMsgHandler_Resize(object sender, System.EventArgs e)
        {
            debugCommandBar.RecalcLayout();
            int left, top, right, bottom;
            debugCommandBar.GetClientRect(out left, out top, out right, out bottom);

            // The 5-unit cut is skipped when the width is 5 or less.
            if (right - left > 5)
                right -= 5;

            rtxtBoxLog.SetBounds(left, top, right - left, (bottom - top) - 5);
        }
        #endregion

        #region ToolBarEvents
        /// <summary>
        /// Handles the three buttons by Id; any other Id does nothing.
        /// </summary>
        private void debugCommandBar_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case 101:
                    //Clear
                    bnCleanLog_Click();
                    break;
                case 102:
                    //Save
                    bnSaveToFile_Click();
                    break;
                case 103:
                    //Print
                    bnPrint_Click();
                    break;
                default:
                    //Do nothing
                    break;

            }
        }
        #endregion
    }
}
