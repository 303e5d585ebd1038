/*
 * Shows debug text for a test run in a read-only RichTextBox. Incoming text is first collected in
 * a buffer, and the buffer is drained into the control either by an 800 ms timer (in "Auto Update"
 * mode) or when ProcessMessage receives end-of-unit or end-of-test messages through OnMsg.
 * OnTextOut only appends to the buffer, optionally stamping each line with the date and time.
 * Before each timer flush, once shown plus buffered text exceeds maxDebugChars, the oldest text is
 * cut away and, if saving is configured, written to a file. File names come either from a global
 * logging configuration or from the workspace save folder, unit serial, caption and a timestamp. A
 * context menu drives save, copy, search, font, colour, text limit and display toggles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using RALNOZA.QSPR.Utils;
using RALNOZA.QsprMisc.QSPRUtils;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using RALNOZA.QsprShared.Config;
using RALNOZA.QsprMisc;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.StructuredData;
using RALNOZA.QsprShared.Utils.FileWatcher;
using RALNOZA.QsprShared.Utils.IPC;
using RALNOZA.QsprMisc.FileWatcher;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary.ExcelPublishing;
using RALNOZA.QsprShared.ELBERIALogging;
using RALNOZA.GlobalVariableManager;


namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// Debug window plugin whose Caption is whatever was last assigned through WindowName.
	/// </summary>
	public class DebugWin : DebugWindowPlugIn
	{
		/// <summary>
		/// The timer compares these update-option names with WConfig.DebugWindowUpdateOption
		/// exactly; ProcessMessage compares them case-insensitively.
		/// </summary>
		private const string AUTO_UPDATE = "Auto Update";
		private const string END_OF_TEST = "End Of Test";
		private const string END_OF_UNIT = "End Of Unit";
        /// <summary>
        /// A maxDebugChars of -1 turns off trimming in the timer tick.
        /// </summary>
        private const int NO_LIMIT = -1;
        /// <summary>
        /// Win32 messages sent through SendMessage: WM_SETREDRAW switches painting off and on, the
        /// EM_ event-mask pair reads and restores the rich edit event mask, and WM_VSCROLL with
        /// SB_PAGEBOTTOM scrolls to the end.
        /// </summary>
        private const int WM_SETREDRAW = 0XB;
        private const int WM_USER = 0x400;
        private const int EM_GETEVENTMASK = (WM_USER + 59);
        private const int EM_SETEVENTMASK = (WM_USER + 69);
        private const UInt32 WM_VSCROLL = 0x0115;
        private const int SB_PAGEBOTTOM = 7;
        private bool dateStamp = false;
        private bool timeStamp = false;
        /// <summary>
        /// Character position where the next Find starts; it is reset to 0 when the search text
        /// changes or the user agrees to wrap around.
        /// </summary>
        int startSearchIndex = 0;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		string windowName = "";
        bool wordWrap = true;
        bool autoScroll = true;
        /// <summary>
        /// Replaced from configuration when RefreshCurrSettings is set, or from the Text Limit
        /// dialog.
        /// </summary>
        int maxDebugChars = 1800000;
        /// <summary>
        /// Written by StopRepaint and read back by StartRepaint, so the two calls must be made as a
        /// pair.
        /// </summary>
        int eventMask;
        FindInfo findInfo = new FindInfo();
        /// <summary>
        /// Selects both StreamWriter append mode and whether GetDebugFileName reuses
        /// AppendTimeStamp instead of the current time.
        /// </summary>
        bool appendText = true;
        DateTime appendTimeStamp = DateTime.Now;

        /// <summary>
        /// Text that has arrived but is not yet shown; OnTextOut fills it, and the timer tick and
        /// SetWindowText empty it after appending.
        /// </summary>
        StringBuilder debugMessageBuffer = new StringBuilder();
		WorkspaceConfig WConfig = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RichTextBox txtMessages;
		private System.Windows.Forms.Timer txtMessagesUpdateTimer;
		private System.Windows.Forms.ContextMenuStrip contextMenuDebug;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem findNextToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backgroundColorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wordWrapToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem textLimitToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem autoScrollToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dateStampToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem timeStampToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

		delegate void SetText();

        /// <summary>
        /// InitializeComponent must run before ResetToConfigValue, because that method writes the
        /// Checked state of menu items it creates. The access-level handler is then called once by
        /// hand so the current level takes effect without waiting for a change event.
        /// </summary>
        public DebugWin(WorkspaceConfig wConfig)
			: base()
		{
			WConfig = wConfig;
            InitializeComponent();
			ResetToConfigValue();

            // Set the initial user access level and be notified of changes to the level.
            QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);
            QSecurity_UserAccessLevelChanged(this, new UserAccessLevelChangedEventArgs(QSecurity.UserAccessLevel));
        }

        // set the display options based on the workspace configs
        private void ResetToConfigValue()
		{
			// A null WConfig or a failing config property only produces a trace entry, and the
			// defaults stay in place.
			try
			{
				// When RefreshCurrSettings is false, the current toggles and text limit are left
				// unchanged.
				if (WConfig.RefreshCurrSettings)
				{
					autoScroll = WConfig.AutoScrollDebugWindows;
					autoScrollToolStripMenuItem.Checked = autoScroll;

					timeStamp = WConfig.ShowTimeStamp;
					timeStampToolStripMenuItem.Checked = timeStamp;

					dateStamp = WConfig.ShowDateStamp;
					dateStampToolStripMenuItem.Checked = dateStamp;

					maxDebugChars = WConfig.MaxDisplayDebugCharacters;
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "ResetToConfigValue failed " + ex.Message, TraceMessageType.ERROR);
			}
		}

        /// <summary>
        /// The designer container owns the timer and the context menu, so disposing it releases
        /// them before the base class is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
			
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// HandleMenuClick chooses each action by the item's Text, so changing a Text here
        /// disconnects its handler. The update timer is created already enabled.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugWin));
			this.panel2 = new System.Windows.Forms.Panel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.txtMessages = new System.Windows.Forms.RichTextBox();
			this.contextMenuDebug = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.backgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.textLimitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.wordWrapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoScrollToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dateStampToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timeStampToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.txtMessagesUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.panel2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.contextMenuDebug.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.toolStrip1);
			this.panel2.Controls.Add(this.txtMessages);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(584, 278);
			this.panel2.TabIndex = 2;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripDropDownButton1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(584, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton1.DropDown = this.contextMenuDebug;
			this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(62, 22);
			this.toolStripDropDownButton1.Text = "Options";
			// 
			// txtMessages
			// 
			this.txtMessages.AcceptsTab = true;
			this.txtMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtMessages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtMessages.ContextMenuStrip = this.contextMenuDebug;
			this.txtMessages.Location = new System.Drawing.Point(3, 24);
			this.txtMessages.Name = "txtMessages";
			this.txtMessages.ReadOnly = true;
			this.txtMessages.Size = new System.Drawing.Size(578, 254);
			this.txtMessages.TabIndex = 0;
			this.txtMessages.Text = "";
			this.txtMessages.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtMessages_LinkClicked);
			// 
			// contextMenuDebug
			// 
			this.contextMenuDebug.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.toolStripSeparator5,
            this.copyToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator1,
            this.findToolStripMenuItem,
            this.findNextToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItem2,
            this.fontToolStripMenuItem,
            this.backgroundColorToolStripMenuItem,
            this.textLimitToolStripMenuItem,
            this.toolStripSeparator3,
            this.wordWrapToolStripMenuItem,
            this.autoScrollToolStripMenuItem,
            this.dateStampToolStripMenuItem,
            this.timeStampToolStripMenuItem});
			this.contextMenuDebug.Name = "contextMenuDebug";
			this.contextMenuDebug.OwnerItem = this.toolStripDropDownButton1;
			this.contextMenuDebug.Size = new System.Drawing.Size(200, 336);
			this.contextMenuDebug.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuDebug_ItemClicked);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.saveToolStripMenuItem.Text = "Save";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(196, 6);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.copyToolStripMenuItem.Text = "Copy";
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.selectAllToolStripMenuItem.Text = "Select All";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
			// 
			// findToolStripMenuItem
			// 
			this.findToolStripMenuItem.Name = "findToolStripMenuItem";
			this.findToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.F)));
			this.findToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.findToolStripMenuItem.Text = "Find...";
			// 
			// findNextToolStripMenuItem
			// 
			this.findNextToolStripMenuItem.Name = "findNextToolStripMenuItem";
			this.findNextToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
			this.findNextToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.findNextToolStripMenuItem.Text = "Find Next";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(196, 6);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete)));
			this.toolStripMenuItem2.Size = new System.Drawing.Size(199, 22);
			this.toolStripMenuItem2.Text = "Clear All Text";
			// 
			// fontToolStripMenuItem
			// 
			this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
			this.fontToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.fontToolStripMenuItem.Text = "Font...";
			// 
			// backgroundColorToolStripMenuItem
			// 
			this.backgroundColorToolStripMenuItem.Name = "backgroundColorToolStripMenuItem";
			this.backgroundColorToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.backgroundColorToolStripMenuItem.Text = "Background Color";
			// 
			// textLimitToolStripMenuItem
			// 
			this.textLimitToolStripMenuItem.Name = "textLimitToolStripMenuItem";
			this.textLimitToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.textLimitToolStripMenuItem.Text = "Text Limit...";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(196, 6);
			// 
			// wordWrapToolStripMenuItem
			// 
			this.wordWrapToolStripMenuItem.Checked = true;
			this.wordWrapToolStripMenuItem.CheckOnClick = true;
			this.wordWrapToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.wordWrapToolStripMenuItem.Name = "wordWrapToolStripMenuItem";
			this.wordWrapToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.wordWrapToolStripMenuItem.Text = "Word Wrap";
			// 
			// autoScrollToolStripMenuItem
			// 
			this.autoScrollToolStripMenuItem.Checked = true;
			this.autoScrollToolStripMenuItem.CheckOnClick = true;
			this.autoScrollToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoScrollToolStripMenuItem.Name = "autoScrollToolStripMenuItem";
			this.autoScrollToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
			this.autoScrollToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.autoScrollToolStripMenuItem.Text = "Auto-Scroll";
			// 
			// dateStampToolStripMenuItem
			// 
			this.dateStampToolStripMenuItem.CheckOnClick = true;
			this.dateStampToolStripMenuItem.Name = "dateStampToolStripMenuItem";
			this.dateStampToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.dateStampToolStripMenuItem.Text = "Date Stamp";
			// 
			// timeStampToolStripMenuItem
			// 
			this.timeStampToolStripMenuItem.CheckOnClick = true;
			this.timeStampToolStripMenuItem.Name = "timeStampToolStripMenuItem";
			this.timeStampToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.timeStampToolStripMenuItem.Text = "Time Stamp";
			// 
			// txtMessagesUpdateTimer
			// 
			this.txtMessagesUpdateTimer.Enabled = true;
			this.txtMessagesUpdateTimer.Interval = 800;
			this.txtMessagesUpdateTimer.Tick += new System.EventHandler(this.txtMessagesUpdateTimer_Tick);
			// 
			// DebugWin
			// 
			this.Controls.Add(this.panel2);
			this.Name = "DebugWin";
			this.Size = new System.Drawing.Size(584, 278);
			this.Load += new System.EventHandler(this.DebugWin_Load);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenuDebug.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Set to the current time at OnTestStart. While appendText is true, every save uses it, so
		/// saves during one test go to the same file name.
		/// </summary>
		public DateTime AppendTimeStamp
		{
			get { return appendTimeStamp; }
			set { appendTimeStamp = value; }
		}

		/// <summary>
		/// Trimming runs before the flush, so the limit counts the pending buffer. Example: limit
		/// 1,800,000, shown 1,700,000 and buffered 150,000 gives 1,850,000, which is over the
		/// limit, so DumpOldCharacters runs first.
		/// </summary>
		private void txtMessagesUpdateTimer_Tick(object sender, EventArgs e)
		{
			if (txtMessages.TextLength > 0 && maxDebugChars != NO_LIMIT &&
				(debugMessageBuffer.Length + txtMessages.TextLength) > maxDebugChars)
			{
				DumpOldCharacters();

				GC.Collect();
			}

			// Only the exact "Auto Update" option flushes here; in other modes the text waits in
			// the buffer until ProcessMessage calls UpdateWindow.
			if (debugMessageBuffer.Length > 0 && WConfig.DebugWindowUpdateOption == AUTO_UPDATE)
			{
				if (autoScroll)
				{
					txtMessages.AppendText(debugMessageBuffer.ToString());

					ScrollDebugWindowToRecentText();
				}
				else
				{
					// With auto-scroll off, the user's selection is stored and restored around the
					// append, so the caret and any highlighted text stay where they were. If the
					// box had focus, focus goes to the parent during the append and then comes
					// back.
					int currSelectionStart = txtMessages.SelectionStart;
					int currSelectionLength = txtMessages.SelectionLength;

					bool Restarting = this.txtMessages.Focused;

					if (Restarting)
					{
						Parent.Focus();
					}

					txtMessages.AppendText(debugMessageBuffer.ToString());

					txtMessages.SelectionStart = currSelectionStart;
					txtMessages.SelectionLength = currSelectionLength;

					if (Restarting)
					{
						txtMessages.Focus();
					}
				}

				// The buffer is emptied only after its contents have been appended.
				debugMessageBuffer.Length = 0;
			}
		}

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

		/// <summary>
		/// Does nothing while auto-scroll is off, so SetWindowText can call it unconditionally.
		/// </summary>
		private void ScrollDebugWindowToRecentText()
		{
			if (autoScroll)
			{
				SendMessage(txtMessages.Handle, WM_VSCROLL, SB_PAGEBOTTOM, 0);
			}
		}

		/// <summary>
		/// Keeps at most two thirds of the limit. Example with a limit of 1,800,000: the cut is
		/// 600,000 and k is 1,200,000. With 2,000,000 chars, 1,400,000 &gt; 1,200,000, so the cut
		/// becomes 800,000 and 1,200,000 remain. With 1,700,000 chars, 1,100,000 is not larger, so
		/// 600,000 are cut and 1,100,000 remain.
		/// </summary>
		private void DumpOldCharacters()
		{
			int textLengthToDump = maxDebugChars / 3;
			int textLength = txtMessages.TextLength;
			int k = textLengthToDump * 2;

			if (textLength - textLengthToDump > k)
			{
				textLengthToDump = textLength - k;
			}

			// Nothing is removed unless the text is longer than the cut plus one character.
			if (textLength > textLengthToDump + 1)
			{
				StopRepaint();

				// The selection both supplies the text to save and marks the range to delete.
				txtMessages.Select(0, textLengthToDump);
				// When either save option is on, the discarded head is appended to the debug file
				// first, named from LastUsedSerialNumber, so it is written out before it leaves
				// the window.
				if (WConfig.SaveAllDebugWindows || WConfig.SaveDebugOnlyOnFail)
				{
					string textToDump = txtMessages.SelectedText;
					string fileName = GetDebugFileName(WConfig.LastUsedSerialNumber, WConfig.SaveInSubFolders);

					SaveMessages(fileName, textToDump);
				}

				// The box is writable only while the selected text is replaced, then becomes
				// read-only again.
				txtMessages.ReadOnly = false;
				txtMessages.SelectedText = "";
				txtMessages.ReadOnly = true;
				// Puts the caret after the remaining text.
				txtMessages.SelectionStart = txtMessages.TextLength + 1;

				StartRepaint();
			}
		}

		/// <summary>
		/// Painting stays off until StartRepaint. The mask read here is what StartRepaint restores.
		/// </summary>
		private void StopRepaint()
		{
			SendMessage(txtMessages.Handle, WM_SETREDRAW, 0, 0);
				
			eventMask = SendMessage(txtMessages.Handle, EM_GETEVENTMASK, 0, 0);
		}

		private void StartRepaint()
		{
			// turn on events
			SendMessage(txtMessages.Handle, EM_SETEVENTMASK, 0 , eventMask);
			
			// turn on redrawing
			SendMessage(txtMessages.Handle, WM_SETREDRAW, 1, 0);

			// Forces a repaint, because edits made while redraw was off were never painted.
			txtMessages.Invalidate();
		}

        private void DebugWin_Load(object sender, EventArgs e)
        {
            txtMessagesUpdateTimer.Start();
        }

		/// <summary>
		/// With stamps on, text "a\nb\n" is trimmed to "a\nb", each inner newline gets a stamp, and
		/// a leading stamp and final newline are added: "D T: a\nD T: b\n". With only one stamp
		/// enabled, the other part is empty, leaving a leading or doubled space. Any exception is
		/// swallowed, so that text is simply lost.
		/// </summary>
		public void OnTextOut(string strWindowName, string strWindowText)
		{
			try
			{
				if (dateStamp || timeStamp)
				{
					strWindowText = strWindowText.TrimEnd('\n');
					strWindowText = strWindowText.Replace("\n", String.Format("\n{0} {1}: ", GetDateStamp(), GetTimeStamp()));
					strWindowText = String.Format("{0} {1}: ", GetDateStamp(), GetTimeStamp()) + strWindowText + "\n";
				}

				debugMessageBuffer.Append(strWindowText);
			}
			catch (Exception)
			{
			}
		}

		private string GetDateStamp()
		{
			if (!dateStamp)
			{
				return "";
			}

			// Zero-padded month-day-year.
			return DateTime.Now.ToString("MM-dd-yyyy");
		}

		private string GetTimeStamp()
		{
			if (!timeStamp)
			{
				return "";
			}

			// 24-hour time with milliseconds, separated by colons.
			return DateTime.Now.ToString("HH:mm:ss:fff");
		}

		private void ultraBtnSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog fdlg = new SaveFileDialog();
			fdlg.Filter = "Text Format|*.txt";
			fdlg.Title = "Saving Text";
			fdlg.OverwritePrompt = true;
			fdlg.ShowDialog();

			// The dialog result is ignored; cancelling leaves FileName empty, so nothing is saved.
			if (fdlg.FileName != "") 
			{
				try
				{
					SaveMessages(fdlg.FileName);
				}
				catch (Exception err)
				{
					AppMessageDialog.Show("Save Error (Debug) : " + err.Message, DialogResult.OK, MessageDialogType.Error);
				}
			}
		}

        /// <summary>
        /// When called from another thread it queues itself on the UI thread and returns before the
        /// box is cleared.
        /// </summary>
        void ClearText()
        {
            if (this.txtMessages.InvokeRequired)
            {
                MethodInvoker delegateMethod = delegate
                {
                    ClearText();
                };

                IAsyncResult result = this.BeginInvoke(delegateMethod);
                return;
            }

            txtMessages.Clear();
        }

		#region DebugWindowPlugIn interface
        public override string Caption
        {
            get { return windowName; }
        }

        public override bool AppendText
        {
            set { appendText = value; }
        }

        public string WindowName
        {
            set { windowName = value; }
        }

		/// <summary>
		/// Clears on "Open", "New", "Reset All" and "Clear Debug Windows", and saves on "Save Debug
		/// Windows" using the last used serial. Any other menu name is ignored, and the method
		/// returns true in every case.
		/// </summary>
		public override bool MenuMessages(string menu)
		{
            switch (menu)
            {
				case "Open":
                case "New":
                case "Reset All":
				case "Clear Debug Windows":
					ClearText();

					break;
				case "Save Debug Windows":
					SaveWindow(WConfig.LastUsedSerialNumber, WConfig.SaveInSubFolders);
					break;
			}

			return true;
		}

        /// <summary>
        /// The stored wsc is also read by SetWindowText, which sets the box font from it on every
        /// flush. Settings are reapplied afterwards, so toggles follow the new configuration.
        /// </summary>
        public override void OnConfigInfo(WSpaceConfig wsc)
        {
            this.wsc = wsc;
            if (wsc.Font != null)
            {
				txtMessages.Font = wsc.Font;
            }
			// initialize settings based on the values set in the workspace configuration
			ResetToConfigValue();
        }

		#endregion

		#region Local methods used to save information
		public void SaveWindow(string unitSerial, bool saveInSubFolder)
		{
			string fileName = GetDebugFileName(unitSerial, saveInSubFolder);
			SaveMessages(fileName);
		}

		/// <summary>
		/// Matches windowName case-sensitively: "Error" and "Log" get their own types, and any
		/// other name is treated as debug.
		/// </summary>
		private string GetLogType()
		{
			string logType = null;
			if (windowName == "Error")
			{
				logType = "TXT-Error";
			}
			else if (windowName == "Log")
			{
				logType = "TXT-Log";
			}
			else
			{
				logType = "TXT-Debug";
			}
			return logType;
		}
		
		/// <summary>
		/// With the global logging configuration, the path comes from it plus ".txt". Otherwise the
		/// folder is DebugWindowSaveLocation, or the executable's log folder if creating it fails,
		/// with an optional Caption subfolder. The name is "serial - caption - stamp.txt".
		/// </summary>
		private string GetDebugFileName(string unitSerial, bool saveInSubFolder)
		{
			LoggingConfigurations log = new LoggingConfigurations();			
			if (log.UseGlobalConfiguration())
			{
				 string logType = GetLogType();
				LogConfigInput input = new LogConfigInput(
					QTMGlobalVariable.GVariables, logType);
				return log.GetLogFilePath(input) + ".txt";
			}
			else
			{
				string dirName = WConfig.DebugWindowSaveLocation;
				if (!Directory.Exists(dirName))
				{
					try
					{
						Directory.CreateDirectory(dirName);
					}
					catch (Exception ex)
					{
						TraceMessage.Write(this.ToString(), "\nCan't create the directory, writing to default location " + Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), QSPRMainWindow.FeatureConfigInfo.LogDirectory) + ex.Message, TraceMessageType.ERROR);
						dirName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), QSPRMainWindow.FeatureConfigInfo.LogDirectory);
					}
				}

				// The subfolder is created outside any try, so failure here reaches the caller.
				if (saveInSubFolder)
				{
					dirName = dirName + "\\" + Caption;
					if (!Directory.Exists(dirName))
					{
						Directory.CreateDirectory(dirName);
					}
				}

				DateTime currDateTime = DateTime.Now;

				// In append mode the stored stamp is reused so repeated saves target one file;
				// otherwise the current time is used and also stored.
				if (appendText)
				{
					currDateTime = AppendTimeStamp;
				}
				else
				{
					appendTimeStamp = currDateTime;
				}

				// Parts are not zero padded, so 9:05:03.040 becomes "9_5_3_40".
				string timeStamp = currDateTime.Month + "-" + currDateTime.Day + "-" + currDateTime.Year + " "
					+ currDateTime.Hour + "_" + currDateTime.Minute + "_" + currDateTime.Second + "_"
					+ currDateTime.Millisecond;

				dirName = dirName + "\\" + unitSerial + " - " + Caption + " - "
					+ timeStamp + ".txt";
				return dirName;
			}			
		}

		/// <summary>
		/// Creates the folder, then writes each '\n'-separated piece with WriteLine, so line ends
		/// become Environment.NewLine and a trailing '\n' produces one extra empty line. Failures
		/// are traced, not thrown.
		/// </summary>
		private void SaveMessages(string filename, string messages)
		{
			try
			{
				string dirName = Path.GetDirectoryName(filename);
				Directory.CreateDirectory(dirName);

				using (StreamWriter sw = new StreamWriter(filename, appendText))
				{
					List<string> linesInDebug = new List<string>(messages.Split('\n'));

					foreach (string curLine in linesInDebug)
					{
						sw.WriteLine(curLine);
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "SaveMessages " + ex.Message, TraceMessageType.ERROR);
			}
		}

        /// <summary>
        /// Reads txtMessages, so it re-queues itself on the UI thread when needed. An empty window
        /// writes no file.
        /// </summary>
        private void SaveMessages(string fileName)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker delegateMethod = delegate
                {
                    SaveMessages(fileName);
                };

                IAsyncResult result = this.BeginInvoke(delegateMethod);
                return;
            }

            if (txtMessages.TextLength > 0)
            {
                SaveMessages(fileName, txtMessages.Text.ToString());
            }
        }

		#endregion

        #region PlugIn API
        public override void DebugText(string winName, string strWindowText)
        {
        }

		/// <summary>
		/// Each element is cast to MsgData; an element of another type throws, ends processing of
		/// the rest of the list, and is traced.
		/// </summary>
		public override void OnMsg(ArrayList message)
		{
			TraceMessage.Write(this.ToString(), "OnMsg " + Caption, TraceMessageType.INFORMATION);
			try
			{
				foreach (MsgData curMsgData in message)
				{
					ProcessMessage(curMsgData);
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "OnMsg " + ex.Message, TraceMessageType.ERROR);
			}
		}
		#endregion

		#region Events

        /// <summary>
        /// Marshals to the UI thread, flushes the buffer, then saves if asked. The save therefore
        /// includes the text just flushed. Errors are swallowed.
        /// </summary>
        void UpdateWindow(string serialNumber = "", bool saveMessages = false)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker delegateMethod = delegate
                    {
                        UpdateWindow(serialNumber, saveMessages);
                    };

                    IAsyncResult result = this.BeginInvoke(delegateMethod);
                    return;
                }

                SetWindowText();

                if (saveMessages)
                {
                    SaveWindow(serialNumber, WConfig.SaveInSubFolders);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When ShowDebugMessages is false, nothing is appended and the buffer keeps growing until
        /// a later flush.
        /// </summary>
        private void SetWindowText()
        {
            try
            {
                if (WConfig.ShowDebugMessages)
                {
                    txtMessages.SuspendLayout();
					txtMessages.Font = wsc.Font;
					txtMessages.AppendText(debugMessageBuffer.ToString());

                    ScrollDebugWindowToRecentText();

                    txtMessages.ResumeLayout();

                    debugMessageBuffer.Length = 0;

                }
            }
            catch (Exception)
            {
            }
        }


		/// <summary>
		/// OnTestStart fixes the file stamp and clears the window. OnUnitEnd flushes, and possibly
		/// saves, only in End Of Unit or Auto Update mode, with TestFullPath standing in for the
		/// serial in the file name. OnTestResult flushes without saving only in End Of Test mode.
		/// </summary>
		public void ProcessMessage(MsgData msgData)
		{
			TraceMessage.Write(this.ToString(), "ProcessMessage " + msgData.msgType.ToString(), TraceMessageType.INFORMATION);

			try
			{

				switch (msgData.msgType)
				{
					case TestMsgType.OnTestStart:
						{
							AppendTimeStamp = DateTime.Now;
							ClearText();
							break;
						}
					case TestMsgType.OnUnitEnd:
						{
							bool saveMessages = false;

							// A failed unit is saved whenever SaveDebugOnlyOnFail is set, even in
							// a window named TEMP; SaveAllDebugWindows skips TEMP, compared
							// case-insensitively.
							if ((WConfig.SaveDebugOnlyOnFail && msgData.Result != TestResult.Passed)
								|| (WConfig.SaveAllDebugWindows && windowName.ToUpper() != "TEMP"))
							{
								saveMessages = true;
							}

							if (WConfig.DebugWindowUpdateOption.ToUpper() == END_OF_UNIT.ToUpper()
								|| WConfig.DebugWindowUpdateOption.ToUpper() == AUTO_UPDATE.ToUpper())
							{
								UpdateWindow(msgData.TestFullPath, saveMessages);
							}

							break;
						}
					case TestMsgType.OnTestResult:
					{
						if (WConfig.DebugWindowUpdateOption.ToUpper() == END_OF_TEST.ToUpper())
						{
							UpdateWindow();
                        }
						break;
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "ProcessMessage " + ex.Message, TraceMessageType.ERROR);
			}
		}

		/// <summary>
		/// Each listed level leaves the box read-only; other levels leave it unchanged, and errors
		/// are swallowed.
		/// </summary>
		private void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
		{
			try
			{
				switch (e.UserAccessLevel)
				{
					case AccessLevel.Engineer:
					case AccessLevel.Technician:
						{
							txtMessages.ReadOnly = true;
							break;
						}
					case AccessLevel.Operator:
						{
							txtMessages.ReadOnly = true;
							break;
						}
				}
			}
			catch
			{
			}
		}

		private void txtMessages_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				// The link text goes straight to Process.Start; a failure shows a warning instead
				// of throwing.
				Process.Start(e.LinkText);
			}
			catch (Exception ex)
			{
				AppMessageDialog.Show("Failed to open file, " + ex.Message, DialogResult.OK, MessageDialogType.Warning);
			}
		}

        #endregion

		#region Handlers for Context Menu

		void contextMenuDebug_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The menu closes before the action, so it is gone by the time any dialog opens.
			contextMenuDebug.Close();  // Close the menu forcefully
			HandleMenuClick(e);
		}

		private void HandleMenuClick(ToolStripItemClickedEventArgs e)
		{
			try
            {
				switch (e.ClickedItem.Text)
				{
					case "Save":
						SaveFileDialog saveFileDialog = new SaveFileDialog();
						saveFileDialog.Filter = "Log File (*.txt)|*.txt";
						saveFileDialog.Title = "Save a log File";
						// The proposed name and folder come from GetDebugFileName; with appendText
						// false, this call also updates appendTimeStamp.
						string tempfilename = GetDebugFileName(WConfig.LastUsedSerialNumber, WConfig.SaveInSubFolders);
						saveFileDialog.FileName = Path.GetFileName(tempfilename);
						saveFileDialog.InitialDirectory = Path.GetDirectoryName(tempfilename);
						saveFileDialog.DefaultExt = "txt";
						if (saveFileDialog.ShowDialog() != DialogResult.OK)
							break;
						if (saveFileDialog.FileName != "")
						{
							SaveMessages(saveFileDialog.FileName);
						}
						break;
					case "Copy":
						// Clipboard.SetText rejects an empty string, so copying with nothing
						// selected ends in the "Failed to Copy" warning.
						Clipboard.SetText(txtMessages.SelectedText);
						break;
					case "Select All":
						txtMessages.SelectAll();
						break;
					case "Clear All Text":
						this.ClearText();
						break;
					case "Font...":
						FontDialog fontDlg = new FontDialog();
						fontDlg.ShowColor = true;
						fontDlg.Font = txtMessages.Font;
						fontDlg.Color = txtMessages.ForeColor;
						if (fontDlg.ShowDialog() == DialogResult.Cancel)
							break;
						txtMessages.Font = fontDlg.Font;
						txtMessages.ForeColor = fontDlg.Color;
						break;
					case "Background Color":
						ColorDialog clrDlg = new ColorDialog();
						clrDlg.Color = txtMessages.BackColor;
						if (clrDlg.ShowDialog() == DialogResult.Cancel)
							break;
						txtMessages.BackColor = clrDlg.Color;
						break;
					// Word Wrap, Auto-Scroll, Date Stamp and Time Stamp use CheckOnClick, so each
					// check mark toggles itself while the matching field flips here; none of them
					// is written back to the configuration.
					case "Word Wrap":
						wordWrap = !wordWrap;
						txtMessages.WordWrap = wordWrap;
						break;
					case "Text Limit...":
						// The dialog is seeded with the current limit, which is replaced only on
						// OK.
						TextLimitDialog diaTextLimit = new TextLimitDialog(this.maxDebugChars);
						if (diaTextLimit.ShowDialog() == DialogResult.OK)
						{
							this.maxDebugChars = diaTextLimit.MaxDisplayDebugCharacters;
						}
						break;
					case "Find...":
						// Searching begins at the caret. The dialog is modeless, and each of its
						// Find Next events reaches SearchDebugTextEvent.
						this.startSearchIndex = this.txtMessages.SelectionStart;
						FindDialog findDlg = new FindDialog(findInfo);
						findDlg.FindNextEvent += SearchDebugTextEvent;
						findDlg.Show();
						break;
					case "Find Next":
						this.HightLightSearchText();
						break;
					case "Auto-Scroll":
						autoScroll = !autoScroll;
						break;
					case "Date Stamp":
						dateStamp = !dateStamp;
						break;
					case "Time Stamp":
						timeStamp = !timeStamp;
						break;
				}
			}
			catch(Exception ex)
			{
				AppMessageDialog.Show(string.Format("Failed to {0}, {1}", e.ClickedItem.Text, ex.Message), DialogResult.OK, MessageDialogType.Warning);
			}
		}

		/// <summary>
		/// Runs on the UI thread. Entering new search text restarts at position 0; repeating the
		/// same text continues from the last match.
		/// </summary>
		private void SearchDebugTextEvent(FindInfo info)
		{
			try
			{
                if (this.InvokeRequired)
                {
                    MethodInvoker delegateMethod = delegate
                    {
                        SearchDebugTextEvent(info);
                    };

                    IAsyncResult result = this.BeginInvoke(delegateMethod);
                    return;
                }

                if (String.Compare(findInfo.SearchText, info.SearchText) !=0)
				{
					this.startSearchIndex = 0;
				}

				this.findInfo = info;
				
				this.HightLightSearchText();
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "SearchDebugTextEvent failed, " + ex.Message, TraceMessageType.ERROR);
			}
		}

		private void HightLightSearchText()
		{
			this.txtMessages.SuspendLayout();

			if (startSearchIndex > 0)
			{
				this.txtMessages.Undo();
			}


			// Builds Find options from FindInfo, selects the match and moves the start past it.
			// Example: in "abcabc", "bc" is found at 1, then at 4, then the search from 6 misses.
			// On a miss the user may restart from 0, and this recurses; if the text is absent
			// altogether, the prompt keeps returning until the user cancels.
			if (this.txtMessages.TextLength > 0 && this.startSearchIndex >= 0)
			{
				int indStart = -1;

				RichTextBoxFinds options = RichTextBoxFinds.None;
				if (findInfo.MatchCase)
				{
					options = RichTextBoxFinds.MatchCase;
				}

				if (findInfo.MatchWholeWordOnly)
				{
					options = options | RichTextBoxFinds.WholeWord;
				}

				indStart = this.txtMessages.Find(this.findInfo.SearchText, startSearchIndex, options);

				if (indStart >= 0)
				{
					this.txtMessages.Focus();
					this.txtMessages.Select(indStart, findInfo.SearchText.Length);

					this.startSearchIndex = indStart + findInfo.SearchText.Length;
				}
				else
				{
					if (AppMessageDialog.Show("Text not found.  Do you want to start searching from the beginning?", "QSPR - Message Center", MessageBoxButtons.OKCancel,
						DialogResult.Cancel, MessageDialogType.Information) == DialogResult.OK)
					{
						this.startSearchIndex = 0;
						this.HightLightSearchText();
					}
				}
			}

			this.txtMessages.ResumeLayout();
			this.txtMessages.Refresh();
		}

        #endregion
    }
}
