/*
 * Shows debug output from a test run as rows in a sortable grid, and saves those rows to XML
 * files. Messages arrive through OnTextOut: a header message defines the columns of a DataTable
 * bound to the grid, and each row message adds one row to it. If a filter column has been set,
 * each row's text color is taken from its value in that column. Test-start messages reset the
 * table and the save timestamp, and test-result messages may save the table under a name built
 * from the unit serial, the caption and that timestamp. When appending is on, saves with the same
 * timestamp merge into one file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using Infragistics.Win.UltraWinGrid;
using System.Collections;
using RALNOZA.QTMSecurity;
using System.IO;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Debug window that shows and saves the rows passed to OnTextOut; its save buttons are enabled
    /// or disabled by the user's access level.
    /// </summary>
    public class DebugGridWindow : DebugWindowPlugIn
    {
        private delegate void CreateGridDelegate();
        private delegate void LoadGridLayoutFileDelegate();
        /// <summary>
        /// The last header set received, kept so the columns can be rebuilt when rows arrive after
        /// the table has been recreated.
        /// </summary>
        private string[] LastHeaderValues;
        /// <summary>
        /// Backing table for the grid; CreateGridTable replaces it rather than emptying it, so it
        /// loses its columns too.
        /// </summary>
        private DataTable tableGrid;
        private string windowName;
        /// <summary>
        /// When true, saves merge into an existing file of the same name, and the file name uses
        /// AppendTimeStamp rather than the current time.
        /// </summary>
        private bool appendText;
        /// <summary>
        /// Palette of eight colors, handed out in order to each new value of the filter column.
        /// </summary>
        private ArrayList Colors;

        #region Constants
        private const string AUTO_UPDATE = "Auto Update";
        private const string END_OF_TEST = "End Of Test";
        private const string END_OF_UNIT = "End Of Unit";
        #endregion

        /// <summary>
        /// An empty string means no row coloring; otherwise it names the table column whose value
        /// picks a row's color.
        /// </summary>
        private string filterCol = "";
        /// <summary>
        /// Maps each value seen in the filter column to its assigned color; cleared whenever the
        /// table is recreated.
        /// </summary>
        private Dictionary<string, Color> ColumnColors = new Dictionary<string, Color>();

        public string FilterColumn
        {
            get { return filterCol; }
            set { filterCol = value; }
        }

        /// <summary>
        /// Set at test start so that every save during one test builds the same file name when
        /// appending.
        /// </summary>
        private DateTime appendTimeStamp = DateTime.Now;
        public DateTime AppendTimeStamp
        {
            get { return appendTimeStamp; }
            set { appendTimeStamp = value; }
        }

        public DebugGridWindow()
        {

            // InitializeComponent has to run first, because CreateGridTable binds the new table to
            // the grid it creates.
            InitializeComponent();
            Colors = new ArrayList();
            //colors for filtration 
            Colors.Add(System.Drawing.Color.Lime);
            Colors.Add(System.Drawing.Color.Orange);
            Colors.Add(System.Drawing.Color.Tan);
            Colors.Add(System.Drawing.Color.BurlyWood);
            Colors.Add(System.Drawing.Color.Maroon);
            Colors.Add(System.Drawing.Color.Black);
            Colors.Add(System.Drawing.Color.Red);
            Colors.Add(System.Drawing.Color.Indigo);
            CreateGridTable();
            QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);
            // Applies the current access level once, since the event only fires on later changes.
            QSecurity_UserAccessLevelChanged(this, new UserAccessLevelChangedEventArgs(QSecurity.UserAccessLevel));
        }

        #region IDotNetTextPlugin Members

        /// <summary>
        /// Sends header, row and filter-column messages to their handlers; any other option is
        /// ignored.
        /// </summary>
        public void OnTextOut(string strWindowName, PrintMsgOptions options, params string[] Values)
        {
            switch (options)
            {
                case PrintMsgOptions.HeaderInfo:
                    OnTextOutHeaders(strWindowName, Values);
                    LastHeaderValues = Values;
                    // The layout is loaded only after the columns exist, so saved column sorting
                    // can apply to them.
                    LoadGridLayoutFile();
                    break;

                case PrintMsgOptions.RowInfo:
                    OnTextOutMsgs(strWindowName, Values);
                    break;
                case PrintMsgOptions.FilterColInfo:
                    // Only the first value is used, and it must match a column name before any row
                    // is colored.
                    FilterColumn = Values[0];
                    break;
            }
        }

        public void OnTextOutMsgs(string strWindowName, params string[] Values)
        {

            // No columns means the table was recreated after the headers arrived; the last headers
            // are replayed, and if there are none the row is dropped.
            if (tableGrid.Columns.Count == 0)
            {
                if (this.LastHeaderValues != null && this.LastHeaderValues.GetLength(0) > 0)
                {
                    this.OnTextOutHeaders(strWindowName, this.LastHeaderValues);
                }
                else
                    return;
            }
            DataRow thisRow = tableGrid.NewRow();
            for (int i = 0; i < Values.Length; i++)
            {
                // Values fill columns by position, so the i-th value goes into the i-th header
                // column.
                thisRow[i] = Values[i];
            }

            tableGrid.Rows.Add(thisRow);

            // The grid row is found by the data row it shows, since sorting can place it anywhere in
            // the grid.
            UltraGridRow newRow = null;
            foreach (UltraGridRow gridRow in ultraSequenceWindow.Rows)
            {
                DataRowView view = gridRow.ListObject as DataRowView;
                if (view != null && view.Row == thisRow)
                    newRow = gridRow;
            }

            if (FilterColumn != "")
            {
                //determine color will filter on
                string valueFilterColumn = thisRow[FilterColumn].ToString();
                if (!ColumnColors.ContainsKey(valueFilterColumn))
                {
                    // Colors cycle through the palette by count: the first distinct value gets
                    // Lime and the second Orange, and the ninth wraps to 8 % 8 = 0, which is Lime
                    // again.
                    ColumnColors.Add(valueFilterColumn, (Color)Colors[ColumnColors.Count % Colors.Count]);
                }

                //apply color to row
                UltraGridRow row = newRow;
                row.Appearance.ForeColor = ColumnColors[valueFilterColumn];
            }
            //move on
            newRow.Selected = true;
            newRow.Activate();

        }

        /// <summary>
        /// Only adds columns and never removes them, so a second header set needs a fresh table
        /// from CreateGridTable; adding an existing column name makes DataTable throw.
        /// </summary>
        public void OnTextOutHeaders(string strWindowName, params string[] Values)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                tableGrid.Columns.Add(Values[i]);
            }
        }
        #endregion

        #region IDotNetPlugin Members

        /// <summary>
        /// Returns the name set through WindowName; it is also used for the save subfolder and the
        /// file name.
        /// </summary>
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

        public override void OnMsg(ArrayList message)
        {
            TraceMessage.Write(this.ToString(), "OnMsg " + this.Caption, TraceMessageType.Trace);

            // ProcessMessage catches its own errors, so this catch only sees errors from the loop
            // itself, which stop the rest of the batch.
            try
            {
                foreach (MsgData msg in message)
                {
                    ProcessMessage(msg);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "OnMsg " + ex.Message, TraceMessageType.Exception);
            }
        }

        public void ProcessMessage(MsgData msgData)
        {
            TraceMessage.Write(this.ToString(), "ProcessMessage " + msgData.msgType.ToString(), TraceMessageType.Trace);

            try
            {
                switch (msgData.msgType)
                {
                    case TestMsgType.OnTestStart:
                        {
                            // The timestamp is reset before any save in this test, so appended
                            // saves all go to one new file.
                            AppendTimeStamp = DateTime.Now;
                            ClearWindows();
                            break;
                        }

                    case TestMsgType.OnTestResult:
                        {
                            if (QTM.WConfig.SaveAllDebugWindows)
                            {
                                //don't save the TEMP debug window
                                //since it is more of a ephemeral window than just a debug window
                                if (this.windowName.ToUpper() != "TEMP")
                                {
                                    SaveWindow(msgData.TestFullPath);
                                }
                            }

                            break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                TraceMessage.Write(this.ToString(), "ProcessMessage " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Every menu command returns true, whether it is handled or not.
        /// </summary>
        public override bool MenuMessages(string menu)
        {
            switch (menu)
            {
                case "Open":
                case "New":
                case "Reset All":
                case "Clear Debug Windows":
                    ClearWindows();
                    break;
                case "Save Debug Windows":
                    SaveWindow(QTM.WConfig.LastUsedSerialNumber);
                    break;
                case "Exit":
                    WriteGridLayoutFile();
                    break;
            }
            return (true);
        }

        public override void OnConfigInfo(WSpaceConfig wsc)
        {
            // Stores the workspace configuration; SaveWindow reads its save location from it, so
            // this has to be called before any save.
            this.wsc = wsc;
        }

        public override void DebugText(string winName, string winText)
        {

        }

        #endregion

        #region User Functions

        /// <summary>
        /// Replaces the whole table, which drops rows, columns and color assignments, unlike
        /// ClearRows, which keeps the columns.
        /// </summary>
        public void ClearWindows()
        {
            CreateGridTable();
        }
        /// <summary>
        /// Clears the rows of the debug window,
        /// better for performance than repeatedly allocating a new debug window
        /// </summary>
        public void ClearRows()
        {
            tableGrid.Rows.Clear();
        }

        public void SaveWindow(string unitSerial)
        {
            //create the save folder if it doesn't exist
            string saveLoc = wsc.debugWindowSaveLocation;
            // If the folder can't be created, the save falls back to the log directory next to the
            // executable.
            if (!Directory.Exists(saveLoc))
            {
                try
                {
                    Directory.CreateDirectory(saveLoc);
                }
                catch (Exception err)
                {
                    //set to a safe, local location
                    saveLoc = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), QTM.FeatureConfigInfo.LogDirectory);
                    TraceMessage.Write(this.ToString(), "\nCan't create the directory, writing to default location " + saveLoc + ", " 
                        + err.Message, TraceMessageType.Exception);
                }
            }

            if (QTM.WConfig.SaveInSubFolders)
            {
                //set the subfolder path based on the caption name of this window
                saveLoc = saveLoc + "\\" + this.Caption;
                // Subfolders are created here without a fallback; a failure throws to the caller,
                // such as ProcessMessage, which traces it.
                if (!Directory.Exists(saveLoc))
                {
                    //create the folder if it doesn't exist
                    System.IO.Directory.CreateDirectory(saveLoc);
                }
            }

            #region Create file name
            //Debug window save windows are saved with a time stamp per window
            DateTime now = DateTime.Now;
            // When appending, the test-start timestamp is reused so that each save in a test
            // targets the same file.
            if (appendText)
            {
                now = AppendTimeStamp;
            }
            else
            {
                //update the appendtimestamp to reflect the time
                //of the save if not appending
                appendTimeStamp = now;
            }

            // Fields are not zero-padded, so the time part for 14:05:09.042 becomes 14_5_9_42.
            string uniqueid = now.Month + "-" + now.Day + "-" + now.Year + " " + now.Hour + "_"
                + now.Minute + "_" + now.Second + "_" + now.Millisecond;
            #endregion
            //now ok to save
            saveLoc = saveLoc + "\\" + unitSerial + " - " + Caption + " - " + uniqueid + ".txt";
            SaveMessages(saveLoc);
        }

        /// <summary>
        /// Write errors are traced and not rethrown, so an automatic save never interrupts the test
        /// flow.
        /// </summary>
        private void SaveMessages(string fileName)
        {
            try
            {
                if (appendText) //Append File
                {
                    AppendXmlFile(fileName);
                }
                else //Write File
                {
                    tableGrid.WriteXml(fileName, XmlWriteMode.WriteSchema);
                }
            }
            catch (System.Exception ex)
            {
                TraceMessage.Write(this.ToString(), "SaveMessages " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Reads the existing file, including its schema, merges the current rows into it, then
        /// rewrites the whole file; if there is no file, it writes the table directly.
        /// </summary>
        private void AppendXmlFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                using (DataTable dtXMLFile = new DataTable())
                {
                    dtXMLFile.ReadXml(fileName);
                    dtXMLFile.Merge(tableGrid);
                    dtXMLFile.WriteXml(fileName, XmlWriteMode.WriteSchema);
                }
            }
            else
            {
                tableGrid.WriteXml(fileName, XmlWriteMode.WriteSchema);
            }
        }

        private void CreateGridTable()
        {
            //handling a thread-safe operation, external drivers will call this
            //on there own thread and this method handles the debug window operations
            //for those driver calls (typically believe it is the call from disable instruments)
            try
            {
                // Invoke runs this method again, synchronously, on the thread that owns the grid,
                // which then takes the else branch.
                if (ultraSequenceWindow.InvokeRequired)
                {
                    //create a delegate to the method to create the grid table
                    CreateGridDelegate d = CreateGridTable;
                    this.Invoke(d);
                }
                else
                {

                    tableGrid = new DataTable("Row");
                    // Setting the source to null before binding the new table makes the grid drop
                    // its old columns and rebind.
                    ultraSequenceWindow.DataSource = null;
                    ultraSequenceWindow.DataSource = tableGrid;


                    // Clearing the map makes color assignment start over at Lime for the new
                    // table.
                    ColumnColors.Clear();
                }
            }
            catch { }
        }

        private void LoadGridLayoutFile()
        {
            try
            {
                // The grid can only be touched from its own thread, so calls from other threads
                // are sent there through Invoke.
                if (ultraSequenceWindow.InvokeRequired)
                {
                    LoadGridLayoutFileDelegate d = LoadGridLayoutFile;
                    this.Invoke(d);
                }
                else
                    ultraSequenceWindow.DisplayLayout.LoadFromXml(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                        Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "DebugGridLayout.config")), PropertyCategories.General | PropertyCategories.SortedColumns);
            }
            catch { }
        }

        private void WriteGridLayoutFile()
        {
            try
            {
                // Runs on Exit and saves the same two property categories that LoadGridLayoutFile
                // reads back.
                ultraSequenceWindow.DisplayLayout.SaveAsXml(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                        Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "DebugGridLayout.config")), PropertyCategories.General | PropertyCategories.SortedColumns);
            }
            catch { }
        }
        #endregion

        #region User event Handlers
        void QSecurity_UserAccessLevelChanged(Object sender, UserAccessLevelChangedEventArgs e)
        {
            try
            {
                // Technician and Engineer enable the buttons and Operator disables them; any other
                // level leaves them as they are.
                switch (e.UserAccessLevel)
                {
                    case AccessLevel.Technician:
                        panelbutton.Enabled = true;
                        ultraBtnSave.Enabled = true;
                        break;
                    case AccessLevel.Engineer:
                        panelbutton.Enabled = true;
                        ultraBtnSave.Enabled = true;
                        break;
                    case AccessLevel.Operator:
                        panelbutton.Enabled = false;
                        ultraBtnSave.Enabled = false;
                        break;
                }
            }
            catch { }
        }
        #endregion

        #region Mouse Clicks
        private void ultraBtnClearTable_Click(object sender, EventArgs e)
        {
            ClearWindows();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Manual save as an XML file, following the same append or overwrite rule as automatic
            // saves.
            SaveFileDialog saveDialogMe = new SaveFileDialog();
            saveDialogMe.Filter = "Xml Format|*.xml";
            saveDialogMe.Title = "Saving as xml";
            saveDialogMe.OverwritePrompt = true;
            saveDialogMe.ShowDialog();

            // A cancelled dialog leaves the file name empty, so nothing is written.
            if (saveDialogMe.FileName != "")
            {
                try
                {
                    if (appendText) //Append File
                    {
                        AppendXmlFile(saveDialogMe.FileName);
                    }
                    else //Write File
                    {
                        tableGrid.WriteXml(saveDialogMe.FileName, XmlWriteMode.WriteSchema);
                    }
                }
                catch (System.Exception exc)
                {
                    // Unlike automatic saves, errors here are shown to the user rather than only
                    // traced.
                    AppMessageDialog.Show("Save Error (Debug) : " + exc.Message, DialogResult.OK, MessageDialogType.Exception);
                }
            }

        }
        #endregion

        #region Dispose Method
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            this.ultraSequenceWindow = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraBtnSave = new System.Windows.Forms.Button();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.panelbutton = new System.Windows.Forms.Panel();
            this.ultraBtnClearTable = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ultraSequenceWindow)).BeginInit();
            this.panelGrid.SuspendLayout();
            this.panelbutton.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraSequenceWindow
            // 
            this.ultraSequenceWindow.Cursor = System.Windows.Forms.Cursors.Default;
            appearance2.BackColor = System.Drawing.Color.White;
            this.ultraSequenceWindow.DisplayLayout.Appearance = appearance2;
            this.ultraSequenceWindow.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraSequenceWindow.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this.ultraSequenceWindow.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinGroup;
            this.ultraSequenceWindow.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraSequenceWindow.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.ultraSequenceWindow.DisplayLayout.Override.CardAreaAppearance = appearance5;
            this.ultraSequenceWindow.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraSequenceWindow.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.FontData.BoldAsString = "True";
            appearance7.FontData.ItalicAsString = "False";
            appearance7.FontData.Name = "Arial";
            appearance7.FontData.SizeInPoints = 9F;
            appearance7.ForeColor = System.Drawing.Color.White;
            appearance7.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.ultraSequenceWindow.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.ultraSequenceWindow.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance10.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.ultraSequenceWindow.DisplayLayout.Override.RowAppearance = appearance10;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraSequenceWindow.DisplayLayout.Override.RowSelectorAppearance = appearance14;
            this.ultraSequenceWindow.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.ForeColor = System.Drawing.Color.Black;
            this.ultraSequenceWindow.DisplayLayout.Override.SelectedRowAppearance = appearance18;
            this.ultraSequenceWindow.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraSequenceWindow.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraSequenceWindow.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ultraSequenceWindow.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraSequenceWindow.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraSequenceWindow.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraSequenceWindow.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraSequenceWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraSequenceWindow.Location = new System.Drawing.Point(0, 0);
            this.ultraSequenceWindow.Name = "ultraSequenceWindow";
            this.ultraSequenceWindow.Size = new System.Drawing.Size(640, 436);
            this.ultraSequenceWindow.TabIndex = 0;
            // 
            // ultraBtnSave
            // 
            this.ultraBtnSave.Location = new System.Drawing.Point(12, 3);
            this.ultraBtnSave.Name = "ultraBtnSave";
            this.ultraBtnSave.Size = new System.Drawing.Size(75, 23);
            this.ultraBtnSave.TabIndex = 1;
            this.ultraBtnSave.Text = "Save";
            this.ultraBtnSave.UseVisualStyleBackColor = true;
            this.ultraBtnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.ultraSequenceWindow);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 0);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(640, 436);
            this.panelGrid.TabIndex = 2;
            // 
            // panelbutton
            // 
            this.panelbutton.Controls.Add(this.ultraBtnClearTable);
            this.panelbutton.Controls.Add(this.ultraBtnSave);
            this.panelbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbutton.Location = new System.Drawing.Point(0, 407);
            this.panelbutton.Name = "panelbutton";
            this.panelbutton.Size = new System.Drawing.Size(640, 29);
            this.panelbutton.TabIndex = 3;
            // 
            // ultraBtnClearTable
            // 
            this.ultraBtnClearTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraBtnClearTable.Location = new System.Drawing.Point(537, 3);
            this.ultraBtnClearTable.Name = "ultraBtnClearTable";
            this.ultraBtnClearTable.Size = new System.Drawing.Size(80, 23);
            this.ultraBtnClearTable.TabIndex = 3;
            this.ultraBtnClearTable.Text = "Clear Table";
            this.ultraBtnClearTable.UseVisualStyleBackColor = true;
            this.ultraBtnClearTable.Click += new System.EventHandler(this.ultraBtnClearTable_Click);
            // 
            // DebugGridWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 436);
            this.Controls.Add(this.panelbutton);
            this.Controls.Add(this.panelGrid);
            this.Name = "DebugGridWindow";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.ultraSequenceWindow)).EndInit();
            this.panelGrid.ResumeLayout(false);
            this.panelbutton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid that displays tableGrid; it is bound again each time CreateGridTable runs.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraSequenceWindow;
        private Button ultraBtnSave;
        private Panel panelGrid;
        /// <summary>
        /// Holds both buttons, so the access-level handler enables or disables them together.
        /// </summary>
        private Panel panelbutton;
        private Button ultraBtnClearTable;

    }
}
