/*
 * A user control shows comma-separated log lines in a grid and keeps the same text in a string
 * buffer for saving and printing. SetTitle must run first, either directly or through the Text
 * setter. It builds a table of string columns from the header line and restarts the buffer.
 * DataLog and DisplayQMSLDataLog add one row each, while DisplayQMSLDataLogs and DisplayF3DataLogs
 * add batches with the grid detached. Each accepted row is also appended to the buffer, which the
 * Text getter returns and the Clear, Save and Print toolbar buttons act on.
 */
using System;
using System.Windows.Forms;
using System.Data;

using System.Collections;

namespace QRCT.GUI
{
	public class dataGridHandler : genericPage
	{
		/// <summary>
		/// Each ID ties a toolbar button created in the constructor to its case in
		/// commandBar_Execute, so the three values must stay distinct.
		/// </summary>
		private const int ID_TOOL_CLEAR = 101;
		private const int ID_TOOL_SAVE = 102;
		private const int ID_TOOL_PRINT = 103;
		private DataGrid logDataGrid;

		private System.ComponentModel.IContainer components;
		
		// used to hold the log data
		private DataTable logDataTable;
		/// <summary>
		/// SetTitle starts this buffer with the header line, and each accepted row appends its line
		/// plus "\n". Text, Save and Print all read from it.
		/// </summary>
		private System.Text.StringBuilder logDataString = new System.Text.StringBuilder(10000);

		/// <summary>
		/// DataLog compares field counts against these names and the batch methods index into them,
		/// so SetTitle must have run before either.
		/// </summary>
		private string[] columnNames;

		private AxXtremeCommandBars.AxCommandBars commandBars;

		[System.Runtime.InteropServices.DllImport("User32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		/// <summary>
		/// AutomaticallyScrollDataGridToBottom sends these two values together to move the grid's
		/// vertical scroll bar to its end.
		/// </summary>
		public const int WM_VSCROLL = 0x115; 
		public const int SB_BOTTOM = 7;

		public dataGridHandler()
		{
			InitializeComponent();

			// The buttons are added after InitializeComponent because commandBars is created
			// there. BeginGroup is set on each button so each starts its own group.
			XtremeCommandBars.CommandBarControl controlClean;
			XtremeCommandBars.CommandBarControl controlSave;
			XtremeCommandBars.CommandBarControl controlPrint;
			
			controlClean = commandBars.ActiveMenuBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 
				ID_TOOL_CLEAR, "Clear", -1, false);
			controlClean.DescriptionText = "Clear all the content inside the textbox";
			controlClean.BeginGroup = true;

			controlSave = commandBars.ActiveMenuBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 
				ID_TOOL_SAVE, "Save...", -1, false);
			controlSave.DescriptionText = "Save the content to a file";
			controlSave.BeginGroup = true;

			controlPrint = commandBars.ActiveMenuBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 
				ID_TOOL_PRINT, "Print...", -1, false);
			controlPrint.DescriptionText = "Print the content";
			controlPrint.BeginGroup = true;

			commandBars.Visible = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(dataGridHandler));

			logDataGrid = new System.Windows.Forms.DataGrid();
			commandBars = new AxXtremeCommandBars.AxCommandBars();
			((System.ComponentModel.ISupportInitialize)(this.logDataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commandBars)).BeginInit();
			this.SuspendLayout();
			// 
			// logDataGrid
			// 
			this.logDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.logDataGrid.CaptionBackColor = System.Drawing.SystemColors.ControlLight;
			this.logDataGrid.DataMember = "";
			this.logDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.logDataGrid.Location = new System.Drawing.Point(0, 48);
			this.logDataGrid.Name = "logDataGrid";
			this.logDataGrid.Size = new System.Drawing.Size(272, 296);
			this.logDataGrid.TabIndex = 2;
			// 
			// commandBars
			// 
			this.commandBars.Enabled = true;
			this.commandBars.Location = new System.Drawing.Point(64, 16);
			this.commandBars.Name = "commandBars";
			this.commandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("commandBars.OcxState")));
			this.commandBars.Size = new System.Drawing.Size(24, 24);
			this.commandBars.TabIndex = 3;
			this.commandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.commandBar_Execute);
			// 
			// dataGridHandler
			// 
			this.AutoScroll = false;
			this.Controls.Add(this.commandBars);
			this.Controls.Add(this.logDataGrid);
			this.Name = "dataGridHandler";
			this.Size = new System.Drawing.Size(272, 344);
			this.Resize += new System.EventHandler(this.logDataGridHandler_Resize);
			this.Controls.SetChildIndex(this.logDataGrid, 0);
			this.Controls.SetChildIndex(this.commandBars, 0);
			((System.ComponentModel.ISupportInitialize)(this.logDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandBars)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override string Text
		{
			get 
			{
				return this.logDataString.ToString();
			}
			set
			{
				// The value placed in the buffer here is wiped by SetTitle, so afterwards the
				// buffer holds only the header and the lines DataLog accepts. For example,
				// "A,B\n1,2\n3\n" gives columns A and B and one row (1,2). Both "3" and the empty
				// piece after the last newline have one field, so each is reported and dropped.
				if (value.Length > 0)
				{
					this.logDataString.Remove(0, this.logDataString.Length);
					this.logDataString.Insert(0, value);
					String[] aStr = logDataString.ToString().Split('\n');
					if (aStr.GetLength(0) > 0)
					{
						this.SetTitle(aStr[0]);
						for (int i=1; i<aStr.GetLength(0); i++)
						{
							this.DataLog(aStr[i]);
						}
					}
				}
				else
				{
					// Empty text clears the rows and the buffer but keeps the current columns.
					this.Clean();
				}
			}
		}
		
		/// <summary>
		/// The cap is checked with "&gt;" before each add, so the throw comes only once the table
		/// already holds 100001 rows.
		/// </summary>
		private const long MAX_NUM_ROWS = 100000;

	
		private void bnCleanLog_Click()
		{
			if (this.logDataTable != null)
				this.logDataTable.Clear();
			this.logDataString.Remove(0, this.logDataString.Length);
		}

		private void bnSaveToFile_Click()
		{
			SaveFileDialog sfDialog = new SaveFileDialog();
			sfDialog.Filter = "CSV files (*.csv)|*.csv|All files(*.*)|*.*";
			sfDialog.FilterIndex = 1;
			sfDialog.RestoreDirectory = true;

			// The buffer text is written as it stands, and the default filter offers CSV to match
			// its comma-separated lines.
			if (sfDialog.ShowDialog() == DialogResult.OK && sfDialog.FileName.Length > 0)
			{
				using (System.IO.StreamWriter outFile = new System.IO.StreamWriter(sfDialog.FileName))
				{
					outFile.Write(this.logDataString);
				}
			}
		}

		#region Print

		// The PrintPage event is raised for each page to be printed.
		string[] linesToPrint;
		int lineIndex;
		private System.Drawing.Font printFont;
		private void bnPrint_Click()
		{
			try
			{
				// The lines and the index are kept in fields because pd_PrintPage is raised once
				// per page, and each call resumes from lineIndex.
				this.linesToPrint = this.logDataString.ToString().Split('\n');
				this.lineIndex = 0;

				printFont = new System.Drawing.Font("Arial", 10);
				System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
				pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
				PrintDialog dlg = new PrintDialog();
				dlg.Document = pd;
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					pd.Print();
				}
			}
			catch (Exception e)
			{
				// Failures from the dialog or from printing are shown to the user rather than
				// propagated.
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
		}

		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			float linesPerPage = 0;
			float yPos = 0;
			int count = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			string line = null;
			
			// Calculate the number of lines per page.
			linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
            
			// Iterate over the file, printing each line.
			while (count < linesPerPage && this.lineIndex < this.linesToPrint.GetUpperBound(0))
			{
				line = this.linesToPrint[this.lineIndex];
				this.lineIndex++;

				yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line, printFont, System.Drawing.Brushes.Black,
					leftMargin, yPos, new System.Drawing.StringFormat());
				count++;
			}

			// If more lines exist, print another page.
			if(this.lineIndex < this.linesToPrint.GetUpperBound(0))
			{
				// Setting this to true makes the print document raise this handler again for the
				// next page, continuing from lineIndex.
				ev.HasMorePages = true;
			}
			else
			{
				ev.HasMorePages = false;
			}
		}

		#endregion


	

		/// <summary>
		/// The columns and table styles stay in place, so DataLog can keep adding rows against the
		/// same header. However, the header line is no longer in the buffer until SetTitle runs
		/// again.
		/// </summary>
		public void Clean()
		{
			if (logDataTable != null)
				logDataTable.Clear();
			logDataString.Remove(0, logDataString.Length);
		}

		

		/// <summary>
		/// Each call replaces the table with a fresh one holding one string column per
		/// comma-separated name, with every column given a text-box style under the mapping
		/// "LogData". A repeated name makes Columns.Add throw, and that call sits outside the try.
		/// </summary>
		public void SetTitle(string title)
		{
			if (logDataTable == null)
			{
				logDataTable = new DataTable("LogData");
			}
			else
			{
				logDataTable.Dispose();
				logDataTable = new DataTable("LogData");
			}

			logDataGrid.TableStyles.Clear();
			System.Windows.Forms.DataGridTableStyle logDataTableStyle = new System.Windows.Forms.DataGridTableStyle();
			logDataTableStyle.MappingName = "LogData";
			
			this.logDataString.Remove(0, this.logDataString.Length);

			this.columnNames = title.Split(',');
			for (int i=0; i<this.columnNames.GetLength(0); i++)
			{
				DataColumn pColumn = new DataColumn(this.columnNames[i], System.Type.GetType("System.String"));
				logDataTable.Columns.Add(pColumn);

				System.Windows.Forms.DataGridColumnStyle pColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
				pColumnStyle.MappingName = this.columnNames[i];
				pColumnStyle.HeaderText = this.columnNames[i];
				logDataTableStyle.GridColumnStyles.Add(pColumnStyle);
			}
			
			// A binding failure is reported through GUIError instead of thrown, so the header
			// still reaches the buffer.
			try
			{
				logDataGrid.DataSource = logDataTable;
				this.logDataGrid.TableStyles.Add(logDataTableStyle);
			}
			catch (Exception e)
			{
				frameMain.ftmDebugMsg.GUIError("DataGrid failed to bind data:" + e.Message);
			}
			
			this.logDataString.Append(title + "\n");
		}

		public void DataLog(string dataStr)
		{
			// If SetTitle has never run, logDataTable is null and this check throws.
			if (this.logDataTable.Rows.Count > MAX_NUM_ROWS)
			{
				throw new Exception("Data Grid Out of Bounds. Number of rows exceeds " + MAX_NUM_ROWS + ".");
			}

			String[] dataStrings = dataStr.Split(',');
			
			DataRow newDataRow = this.logDataTable.NewRow();
			
			// The field count must equal the column count exactly. A mismatched line is reported
			// and dropped, leaving the table, the buffer and the scroll position unchanged.
			if (this.columnNames == null ||
				dataStrings.GetLength(0) != this.columnNames.GetLength(0))
			{
				frameMain.ftmDebugMsg.GUIError("Error in data logging");
				return;
			}
			else
			{
				for (int i=0; i<this.columnNames.GetLength(0); i++)
				{
					newDataRow[i] = dataStrings[i];
				}
			}
			this.logDataTable.Rows.Add(newDataRow);

			this.logDataString.Append(dataStr + "\n");

			this.AutomaticallyScrollDataGridToBottom();
		}

		/// <summary>
		/// Unlike DataLog, this method accepts extra fields and joins them back into the last
		/// column. For example, with columns Time,Code,Message, the line "1,2,a,b" stores "a,b" as
		/// the message.
		/// </summary>
		public void DisplayQMSLDataLog(string dataStr)
		{
			if (this.logDataTable.Rows.Count > MAX_NUM_ROWS)
			{
				throw new Exception("Data Grid Out of Bounds. Number of rows exceeds " + MAX_NUM_ROWS + ".");
			}

			String[] dataStrings = dataStr.Split(',');
			
			DataRow newDataRow = this.logDataTable.NewRow();
			
			if (this.columnNames == null ||
				dataStrings.GetLength(0) < this.columnNames.GetLength(0))
			{
				frameMain.ftmDebugMsg.GUIError("Error in data logging");
				return;
			}
			else
			{
				int index = 0;
				for (; index<this.columnNames.GetLength(0); index++)
				{
					newDataRow[index] = dataStrings[index];
				}

				//form string for the last column (text message)
				for (int i=this.columnNames.GetLength(0); i<dataStrings.GetLength(0); i++)
				{
					newDataRow[index-1] += "," + dataStrings[i];
				}
			}
			this.logDataTable.Rows.Add(newDataRow);
			this.logDataString.Append(dataStr + "\n");

			this.AutomaticallyScrollDataGridToBottom();
		}

		/// <summary>
		/// The grid is detached while rows are added and rebound once at the end. Only logs whose
		/// LogCode shares a bit with qmslLogMask are kept; for example, mask 6 accepts code 4 and
		/// skips code 1. At least three columns must exist.
		/// </summary>
		public void DisplayQMSLDataLogs(ArrayList qmslTextLogList, int qmslLogMask)
		{
			this.unbindDataGrid();

			for (int i=0; i<qmslTextLogList.Count; i++)
			{
				// Before the throw at the row cap, the grid is rebound and scrolled so the rows
				// added so far stay visible.
				if (this.logDataTable.Rows.Count > MAX_NUM_ROWS)
				{
					this.bindDataGrid();
					this.AutomaticallyScrollDataGridToBottom();
					throw new Exception("Data Grid Out of Bounds. Number of rows exceeds " + MAX_NUM_ROWS + ".");
				}

				QMSLTextLog qmslTextLog = (QMSLTextLog)qmslTextLogList[i];
				if ((qmslTextLog.LogCode & qmslLogMask) > 0)
				{
					DataRow newDataRow = this.logDataTable.NewRow();
			
					newDataRow = this.logDataTable.NewRow();
					newDataRow[this.columnNames[0]] = qmslTextLog.TimeStamp;
					newDataRow[this.columnNames[1]] = qmslTextLog.LogCodeName;
					newDataRow[this.columnNames[2]] = qmslTextLog.Message;
					this.logDataTable.Rows.Add(newDataRow);

					this.logDataString.Append(qmslTextLog.TimeStamp + "," +
						qmslTextLog.LogCodeName + "," + qmslTextLog.Message + "\n");
				}
			}
			this.bindDataGrid();
			this.AutomaticallyScrollDataGridToBottom();
		}



        /// <summary>
        /// Every list item must be an F3MsgLog, and the table needs six columns. The buffer takes
        /// the item's own ToString rather than the six fields joined by commas.
        /// </summary>
        public void DisplayF3DataLogs(ArrayList f3MsgList)
        {
            this.unbindDataGrid();

            for (int i = 0; i < f3MsgList.Count; i++)
            {
                if (this.logDataTable.Rows.Count > MAX_NUM_ROWS)
                {
                    this.bindDataGrid();
                    this.AutomaticallyScrollDataGridToBottom();
                    throw new Exception("Data Grid Out of Bounds. Number of rows exceeds " + MAX_NUM_ROWS + ".");
                }

                pageQMSF3MessageLogging.F3MsgLog f3Log = (pageQMSF3MessageLogging.F3MsgLog)f3MsgList[i];
                DataRow newDataRow = this.logDataTable.NewRow();
                newDataRow = this.logDataTable.NewRow();

                newDataRow[this.columnNames[0]] = f3Log.sTimeStamp;
                newDataRow[this.columnNames[1]] = f3Log.iSSID.ToString();
                newDataRow[this.columnNames[2]] = f3Log.iRT_Mask.ToString();
                newDataRow[this.columnNames[3]] = f3Log.fileName;
                newDataRow[this.columnNames[4]] = f3Log.iLineNumber.ToString();
                newDataRow[this.columnNames[5]] = f3Log.msg;

                this.logDataTable.Rows.Add(newDataRow);

                this.logDataString.Append(f3Log.ToString() + "\n");
            }
            this.bindDataGrid();
            this.AutomaticallyScrollDataGridToBottom();
        }


		/// <summary>
		/// The grid's child VScrollBar is found, and WM_VSCROLL with SB_BOTTOM is sent to the grid
		/// with the bar's handle as lParam, bringing the last row into view.
		/// </summary>
		private void AutomaticallyScrollDataGridToBottom()
		{
			for(int i = 0; i < logDataGrid.Controls.Count; ++i)
			{
				if(logDataGrid.Controls[i] is VScrollBar)
				{
					SendMessage(logDataGrid.Handle, WM_VSCROLL, SB_BOTTOM, (int)logDataGrid.Controls[i].Handle);
				}
			}
		}

		/// <summary>
		/// A missing style or column, or any other failure, is reported through GUIError instead of
		/// thrown.
		/// </summary>
		public void setColumnWidth(string columnName, int widthPixel)
		{
			try
			{
				DataGridTableStyle dgts = this.logDataGrid.TableStyles["logData"];
				DataGridColumnStyle dgcs = dgts.GridColumnStyles[columnName];
				dgcs.Width = widthPixel;
			}
			catch (Exception e)
			{
				frameMain.ftmDebugMsg.GUIError("Fail to format column("+columnName+"):"+e.Message);
			}
		}



		/// <summary>
		/// Toolbar clicks are routed by the control's ID, and unknown IDs are ignored.
		/// </summary>
		private void commandBar_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
		{
			switch (e.control.Id)
			{
				case ID_TOOL_CLEAR:
					bnCleanLog_Click();
					break;
				case ID_TOOL_SAVE:
					bnSaveToFile_Click();
					break;
				case ID_TOOL_PRINT:
					bnPrint_Click();
					break;
				default:
					break;
			}
		}

		private void logDataGridHandler_Resize(object sender, System.EventArgs e)
		{
			// RecalcLayout runs first so that GetClientRect returns the area left below the bars.
			// The grid then gets an 8-pixel margin at the left, right and bottom. For example,
			// iTop 30, iWidth 272 and iHeight 344 give bounds of 8, 30, 256 and 306.
			commandBars.RecalcLayout();

			int iLeft, iTop, iWidth, iHeight;
			this.commandBars.GetClientRect(out iLeft, out iTop, out iWidth, out iHeight);

			this.logDataGrid.SetBounds(8, iTop, iWidth-2*8, iHeight-iTop-8);
		}

		/// <summary>
		/// Detaching leaves the table and its rows intact, and bindDataGrid shows them again.
		/// </summary>
		public void unbindDataGrid()
		{
			this.logDataGrid.DataSource = null;
		}

		/// <summary>
		/// The current table is reattached, and any failure is reported rather than thrown.
		/// </summary>
		public void bindDataGrid()
		{
			try
			{
				this.logDataGrid.DataSource = this.logDataTable;
			}
			catch (Exception e)
			{
				frameMain.ftmDebugMsg.GUIError("DataGrid failed to bind data:" + e.Message);
			}
		}
	}
}
