/*
 * Shows the loop scenarios of a test as a grid with one row per loop step. Four fixed columns (row
 * number, a Selection check box, a don't-run condition and a description) come first, then one
 * column per loop condition. Assigning CurrentTest takes the scenarios from the test and rebuilds
 * the grid through LoadGrid, which calls AppendColumn for each condition and then applies the
 * stored checks, descriptions and don't-run conditions; the ColumnAdded and RowsAdded handlers
 * format each new column and seed each new row. Toggling a Selection box, or using the check-all
 * and uncheck-all buttons, writes the flags back to the test's scenarios through StoreCheckedRows.
 * The per-cell tooltip reads the settings stored by OnConfigInfo, so it shows nothing until that
 * has been called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALNOZA.QTMApplication.Utilities;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprTestObjects.Loops;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Parameters;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Utilities;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Displays the loop scenarios of the current test in a grid.
    /// </summary>
    public class TTDLoopView : System.Windows.Forms.UserControl
    {
        #region Declaration
        // Display information
        System.Windows.Forms.DataGridView loopGrid;

        // Component Definition
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Owns the tooltip component and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Made visible when LoopSetup.IsExceedMaxLoopCount reports the scenarios over the limit;
        /// LoadGrid then leaves the grid hidden, so only this text shows.
        /// </summary>
        System.Windows.Forms.Label labelLoopWarningMsg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStripLoopView;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// toolStripLoopView_ItemClicked tells these buttons apart by their Name, so renaming one
        /// cuts it off from its action.
        /// </summary>
        private System.Windows.Forms.ToolStripButton EditLoops;
        private System.Windows.Forms.ToolStripButton SelectAll;
        private System.Windows.Forms.ToolStripButton DeselectAll;

        /// <summary>
        /// Starts as an empty object so lookups have scenarios before any test is assigned; it is
        /// replaced by the test's own scenarios object on each load and on each StoreCheckedRows.
        /// </summary>
        LoopScenarioValues currScenarios = new LoopScenarioValues();
        /// <summary>
        /// Holds either a FolderTest or another BaseTest; every reader branches on FolderTest to
        /// choose between FolderProperties and Properties.
        /// </summary>
        object currentTest;
        /// <summary>
        /// Path of the test last loaded; CurrentTest skips the rebuild when the incoming test has
        /// this same path.
        /// </summary>
        private string currTestPath = "";

        // State of edit box
        // true when in read-only mode
        private bool readOnly;
        // true when data is being loaded over existing data
        private bool bLoading;

        // Keeps track of all methods with this signature
        //      void OnSelectionChanged(object sender, EventArgs e)
        public delegate void LoopSelectionChangedDelegate(object sender, System.EventArgs e);
        public delegate void ShowLoopSetupDelegate(object sender, System.EventArgs e);
        #endregion

        /// <summary>
        /// Set by OnConfigInfo and read on every cell mouse-enter; it is null until OnConfigInfo
        /// runs.
        /// </summary>
        WSpaceConfig wsc;

        #region Public

        /// <summary>
        /// Adds handlers to The OnSelectionChanged for external objects can 
        /// register for this event. 
        /// </summary>
        public event LoopSelectionChangedDelegate OnLoopSelectionChanged;
        /// <summary>
        /// Raised with an empty EventArgs when a technician clicks the Edit Loop Setup button; if
        /// no handler is attached, the click does nothing.
        /// </summary>
        public event ShowLoopSetupDelegate ShowLoopSetupEvent;
        /// <summary>
        /// Write-only; the setter is the entry point that loads a test into the grid.
        /// </summary>
        public BaseTest CurrentTest
        {
            set
            {
                try
                {
                    // Null empties the grid and forgets the path, so the next non-null test always
                    // reloads.
                    if (value == null)
                    {
                        ClearGrid();
                        currTestPath = null;
                        return;
                    }

                    // The same path is treated as the test already shown, so the grid is not
                    // rebuilt; changes to its scenarios stay unseen until the path changes or
                    // CurrTestPath is reset.
                    if (value.TestPath == currTestPath)
                    {
                        currTestPath = value.TestPath;
                        return;
                    }

                    ClearGrid();
                    currTestPath = value.TestPath;

                    // Hidden here; LoadGrid shows it again if the new scenarios exceed the limit.
                    labelLoopWarningMsg.Visible = false;

                    if (value != null)
                    {
                        currentTest = value;
                        currScenarios = new LoopScenarioValues();
                        // Folder tests keep their scenarios on FolderProperties, other tests on
                        // Properties.
                        if (currentTest is FolderTest)
                        {
                            currScenarios = ((FolderTest)currentTest).FolderProperties.Scenarios;
                        }
                        else
                        {
                            currScenarios = ((BaseTest)currentTest).Properties.Scenarios;
                        }

                        if (currScenarios != null)
                        {
                            // Errors escaping LoadGrid are swallowed here; LoadGrid already traces
                            // its own failures.
                            try
                            {
                                bLoading = true;
                                LoadGrid();
                            }
                            catch
                            {
                            }
                            finally
                            {
                                bLoading = false;
                            }

                        }
                    }
                }
                catch (Exception caught)
                {
                    TraceMessage.Write(this.ToString(), "CurrentFolder " + caught.Message, TraceMessageType.Error);
                }
            }
        }

        /// <summary>
        /// Removing the columns too lets AppendColumn add the four fixed columns again on the next
        /// load, because it adds them only when the grid has no columns.
        /// </summary>
        protected void ClearGrid()
        {
            loopGrid.Rows.Clear();
            loopGrid.Columns.Clear();
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// Sets the remembered path without loading anything. Giving it a test's path makes the
        /// next CurrentTest assignment of that test a no-op, while any other value forces a
        /// rebuild.
        /// </summary>
        public string CurrTestPath
        {
            set
            {
                currTestPath = value;
            }
        }

        #endregion

        #region UI

        public TTDLoopView()
        {
            InitializeComponent();
            // The focus handlers tell HelpUtility which control has focus: LoopView while focused
            // and None after focus leaves.
            GotFocus += new EventHandler(TTDLoopView_GotFocus);
            LostFocus += new EventHandler(TTDLoopView_LostFocus);
        }

        void TTDLoopView_LostFocus(object sender, EventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.None;
        }

        void TTDLoopView_GotFocus(object sender, EventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.LoopView;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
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

        /// <summary>
        /// Lays out a toolbar panel docked at the top and a second panel filling the rest, which
        /// holds the grid and the warning label at its top-left. The grid events wired here matter:
        /// ColumnAdded and RowsAdded perform the column formatting and row seeding that
        /// AppendColumn relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTDLoopView));
            this.loopGrid = new System.Windows.Forms.DataGridView();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labelLoopWarningMsg = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStripLoopView = new System.Windows.Forms.ToolStrip();
            this.EditLoops = new System.Windows.Forms.ToolStripButton();
            this.SelectAll = new System.Windows.Forms.ToolStripButton();
            this.DeselectAll = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.loopGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStripLoopView.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // loopGrid
            // 
            this.loopGrid.AllowUserToAddRows = false;
            this.loopGrid.AllowUserToDeleteRows = false;
            this.loopGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.loopGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loopGrid.Location = new System.Drawing.Point(0, 0);
            this.loopGrid.MultiSelect = false;
            this.loopGrid.Name = "loopGrid";
            this.loopGrid.Size = new System.Drawing.Size(660, 329);
            this.loopGrid.TabIndex = 0;
            this.loopGrid.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.loopGrid_MouseEnterElement);
            this.loopGrid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.loopGrid_MouseLeaveElement);
            this.loopGrid.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.loopGrid_ColumnAdded);
            this.loopGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.loopGrid_CellChange);
            this.loopGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.loopGrid_InitializeRow);
            // 
            // labelLoopWarningMsg
            // 
            this.labelLoopWarningMsg.AutoSize = true;
            this.labelLoopWarningMsg.BackColor = System.Drawing.Color.Transparent;
            this.labelLoopWarningMsg.Location = new System.Drawing.Point(3, 10);
            this.labelLoopWarningMsg.Name = "labelLoopWarningMsg";
            this.labelLoopWarningMsg.Size = new System.Drawing.Size(619, 13);
            this.labelLoopWarningMsg.TabIndex = 5;
            this.labelLoopWarningMsg.Text = "Number of loop conditions has exceeded max number of conditions allowed.  Please go to Loop Setup to change loop conditions. ";
            this.labelLoopWarningMsg.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStripLoopView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(660, 27);
            this.panel1.TabIndex = 6;
            // 
            // toolStripLoopView
            // 
            this.toolStripLoopView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripLoopView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditLoops,
            this.SelectAll,
            this.DeselectAll});
            this.toolStripLoopView.Location = new System.Drawing.Point(0, 0);
            this.toolStripLoopView.Name = "toolStripLoopView";
            this.toolStripLoopView.Size = new System.Drawing.Size(660, 27);
            this.toolStripLoopView.TabIndex = 0;
            this.toolStripLoopView.Text = "toolStripLoopView";
            this.toolStripLoopView.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripLoopView_ItemClicked);
            // 
            // EditLoops
            // 
            this.EditLoops.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EditLoops.Image = ((System.Drawing.Image)(resources.GetObject("EditLoops.Image")));
            this.EditLoops.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EditLoops.Name = "EditLoops";
            this.EditLoops.Size = new System.Drawing.Size(23, 24);
            this.EditLoops.Text = "toolStripButton1";
            this.EditLoops.ToolTipText = "Edit Loop Setup";
            // 
            // SelectAll
            // 
            this.SelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SelectAll.Image = ((System.Drawing.Image)(resources.GetObject("SelectAll.Image")));
            this.SelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SelectAll.Name = "SelectAll";
            this.SelectAll.Size = new System.Drawing.Size(23, 24);
            this.SelectAll.Text = "toolStripButton2";
            this.SelectAll.ToolTipText = "Check All Rows";
            // 
            // DeselectAll
            // 
            this.DeselectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeselectAll.Image = ((System.Drawing.Image)(resources.GetObject("DeselectAll.Image")));
            this.DeselectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeselectAll.Name = "DeselectAll";
            this.DeselectAll.Size = new System.Drawing.Size(23, 24);
            this.DeselectAll.Text = "toolStripButton3";
            this.DeselectAll.ToolTipText = "Uncheck All Rows";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelLoopWarningMsg);
            this.panel2.Controls.Add(this.loopGrid);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(660, 329);
            this.panel2.TabIndex = 7;
            // 
            // TTDLoopView
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "TTDLoopView";
            this.Size = new System.Drawing.Size(660, 356);
            ((System.ComponentModel.ISupportInitialize)(this.loopGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStripLoopView.ResumeLayout(false);
            this.toolStripLoopView.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private

        /// <summary>
        /// Rebuilds the grid columns and rows from the current loop scenarios.
        /// The grid stays hidden when the loop count exceeds the maximum.
        /// </summary>
        private void LoadGrid()
        {
            try
            {
                // The grid is hidden while columns and rows are rebuilt. It is shown again at the
                // end, except when the loop limit is exceeded, because that branch returns before
                // reaching Show.
                loopGrid.Hide();
                loopGrid.Rows.Clear();
                loopGrid.Columns.Clear();
                // Autosizing is off while columns are added and switches to Fill only after all of
                // them exist; an early return or an exception leaves it at None.
                loopGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                
                if (LoopSetup.IsExceedMaxLoopCount(currScenarios))
                {
                    labelLoopWarningMsg.Visible = true;
                    return;
                }
                else
                {
                    labelLoopWarningMsg.Visible = false;
                }

                // i runs from 1 to Count, so the list is read at i - 1; the columns follow the
                // order of LoopConditions.
                for (int i = 1; i <= currScenarios.LoopConditions.Count; i++)
                {
                    LoopCondition loopCondition = (LoopCondition)currScenarios.LoopConditions[i -1];

                    AppendColumn(loopCondition, loopCondition.LoopValues);
                }
       
                //Update original check list
                CheckGridRows(currScenarios.ConditionCheck);
                // Descriptions and don't-run conditions are written after every condition has
                // added its rows, because both fill rows by position.
                AddDescription(currScenarios.Descriptions);
                AddDontRunContition(currScenarios.DontRunCondition);
                loopGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            }
            catch (Exception caught)
            {
                TraceMessage.Write(this.ToString(), "LoadGrid " + caught.Message, TraceMessageType.Error);
            }
            // Reached after success or after a caught error, but not after the over-limit return.
            loopGrid.Show();
        }

        /// <summary>
        /// Adds one loop condition as a grid column named after the loop, grows the row count to
        /// fit its values, and fills the cells with display text.
        /// </summary>
        private void AppendColumn(LoopCondition loop, ArrayList loopValues)
        {
            string columnName = loop.LoopName;
            try
            {
                // The four fixed columns go in only with the first condition. Other methods
                // address them by index: 0 Row ID, 1 Selection, 2 Don't Run Condition, 3
                // Description.
                if(loopGrid.Columns.Count == 0)
                {

                    DataGridViewTextBoxColumn idCol = new DataGridViewTextBoxColumn();
                    idCol.Name = "Row ID";
                    loopGrid.Columns.Add(idCol);

                    DataGridViewCheckBoxColumn selectionCol = new DataGridViewCheckBoxColumn();
                    selectionCol.Name = "Selection";
                    loopGrid.Columns.Add(selectionCol);

                    DataGridViewTextBoxColumn dontRunConditionCol = new DataGridViewTextBoxColumn();
                    dontRunConditionCol.Name = "Don't Run Condition";
                    loopGrid.Columns.Add(dontRunConditionCol);

                    DataGridViewTextBoxColumn descriptionCol = new DataGridViewTextBoxColumn();
                    descriptionCol.Name = "Description";
                    loopGrid.Columns.Add(descriptionCol);

                }

                DataGridViewTextBoxColumn newColumn = new DataGridViewTextBoxColumn();
                newColumn.Name = columnName;
                loopGrid.Columns.Add(newColumn);

                // Rows only grow. If the conditions have 3, 5 and 2 values, the grid ends with 5
                // rows, and the two-value column leaves rows 3 to 5 empty.
                if (loopGrid.Rows.Count < loopValues.Count)
                {
                    int existingRows = loopGrid.Rows.Count;
                    for (int j = 0; j < loopValues.Count - existingRows; j++)
                    {
                        // Each Rows.Add fires loopGrid_InitializeRow, which numbers the new row
                        // and checks it.
                        loopGrid.Rows.Add();
                    }
                }

                //Display Table
                if (loop.LoopType != LoopTypes.Assignment)
                {            
                    // Non-assignment loops turn the whole value list into display strings at once,
                    // using the test's root, index, parameter name and original value.
                    List<string> displayStrings = loop.GetDisplayStrings((currentTest as BaseTest).Root, loopValues, (currentTest as BaseTest).Index, loop.ParamName, loop.OriginalValue);
                    for (int j = 0; j < displayStrings.Count; ++j)
                    {
                        try
                        {
                            // Blank strings are skipped and leave the cell empty. A string past
                            // the last row throws; that error is traced for that cell alone, so
                            // the remaining cells still fill.
                            if (displayStrings[j].Trim() != "")
                            {
                                loopGrid.Rows[j].Cells[columnName].Value = displayStrings[j];
                                // UpdateCellValue may replace the text with the parameter's
                                // display form for that value.
                                UpdateCellValue(loopGrid.Rows[j].Cells[columnName]);
                            }
                        }
                        catch (Exception caught)
                        {
                            TraceMessage.Write(this.ToString(), "AppendColumn " + caught.Message, TraceMessageType.Error);
                        }
                    }
                }
                else
                {
                    // Assignment loops convert each non-blank value on its own. j never passes the
                    // last row, because rows were grown to at least loopValues.Count above.
                    for (int j = 0; j < loopValues.Count; ++j)
                    {
                        try
                        {
                            if (loopValues[j].ToString().Trim() != "")
                            {
                                loopGrid.Rows[j].Cells[columnName].Value = loop.GetDisplayString(((BaseTest)currentTest).Root, loopValues[j].ToString());
                                UpdateCellValue(loopGrid.Rows[j].Cells[columnName]);
                            }
                        }
                        catch (Exception caught)
                        {
                            TraceMessage.Write(this.ToString(), "AppendColumn " + caught.Message, TraceMessageType.Error);
                        }
                    }
                }

            }
            catch (Exception caught)
            {
                // Errors outside the per-cell tries are shown to the user in a dialog rather than
                // traced.
                AppMessageDialog.Show(caught.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// list is the stored ConditionCheck, one entry per row in row order.
        /// </summary>
        private void CheckGridRows(System.Collections.ArrayList list)
        {
            try
            {
                foreach (System.Windows.Forms.DataGridViewRow row in this.loopGrid.Rows)
                {
                    // Every row starts checked; only an explicit false entry unchecks one.
                    row.Cells[1].Value = true;
                }

                // A list whose length differs from the row count is ignored and all rows stay
                // checked. For example, 3 stored flags against 5 rows after a condition gained
                // values.
                if (list.Count == this.loopGrid.Rows.Count)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        bool check = true;
                        try
                        {
                            // Entries that don't parse as a Boolean keep the row checked. For
                            // example, {"True","False","x"} over three rows unchecks only row 2.
                            check = bool.Parse(list[i].ToString());
                        }
                        catch(FormatException)
                        {
                        }
                        catch(ArgumentNullException)
                        {
                        }

                        if (!check)
                        {
                            this.loopGrid.Rows[i].Cells["Selection"].Value = check;
                        }
                    }
                }
            }
            catch (Exception caught)
            {
                TraceMessage.Write(this.ToString(), "CheckGridRows " + caught.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Fills column 3 by position. A list longer than the row count throws at the first extra
        /// entry, and the catch keeps what was already written.
        /// </summary>
        private void AddDescription(System.Collections.ArrayList list)
        {
            try
            {
                int index = 0;
                foreach (string str in list)
                {
                    this.loopGrid[3, index].Value = str;
                    index += 1;
                }
            }
            catch
            { 
                //Backword compatibility problem in version <=3.1.010
            }
        }

        /// <summary>
        /// Fills column 2 by position; a list longer than the row count stops at the first extra
        /// entry, keeping what was already written.
        /// </summary>
        private void AddDontRunContition(System.Collections.ArrayList list)
        {
            try
            {
                int index = 0;
                foreach (string str in list)
                {
                    this.loopGrid[2, index].Value = str;
                    index += 1;
                }
            }
            catch
            {
                //Backword compatibility problem in version <=3.1.010
            }
        }

        private void loopGrid_ColumnAdded(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // With sorting off, row i stays aligned with entry i of the check, description and
            // don't-run lists.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Each pass writes to e.Column, so the pass for the highest index decides the final
            // ReadOnly and alignment; since columns are only appended, that is the new column's
            // own index. Earlier passes still leave their marks: a column at index 2 or above
            // keeps Width and MinimumWidth 55 from the index-1 pass, because the default case sets
            // no width.
            foreach (DataGridViewColumn gCol in this.loopGrid.Columns)
            {
                switch (gCol.Index)
                {
                    case 0://Row ID
                        e.Column.ReadOnly = true;
                        e.Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        e.Column.Width = 50;
                        e.Column.MinimumWidth = 50;
                        break;
                    case 1://Selection
                        e.Column.ReadOnly = false;
                        e.Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        e.Column.Width = 55;
                        e.Column.MinimumWidth = 55;
                        break;
                    default:
                        e.Column.ReadOnly = true;
                        e.Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                }
            }
        }

        private void loopGrid_InitializeRow(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            // Rows are numbered from 1, so the row added at index 2 shows 3. New rows start
            // checked, with empty don't-run and description text.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                DataGridViewRow gRow = this.loopGrid.Rows[i];

                gRow.Cells[0].Value = i + 1;
                gRow.Cells[1].Value = true;
                gRow.Cells[2].Value = "";
                gRow.Cells[3].Value = "";
            }
        }

        private void loopGrid_CellChange(object sender, EventArgs e)
        {
            // CurrentCellDirtyStateChanged fires while the check box is still being edited, before
            // its value is committed. Committing first lets StoreCheckedRows read the new state.
            // Every other column is read-only.
            if (this.loopGrid.CurrentCell.OwningColumn.HeaderText == "Selection")
            {
                this.loopGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                StoreCheckedRows();
            }
        }

        private void loopGrid_MouseEnterElement(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A column or row index of -1 means a header cell, which gets no tooltip.
                if (wsc.ShowToolTips
                    &&
                    e.ColumnIndex != -1 && e.RowIndex != -1)
                {
                    DataGridViewCell cell = loopGrid[e.ColumnIndex, e.RowIndex];
                    string lName = cell.OwningColumn.HeaderText;

                    LoopCondition loopCondition;
                    // The fixed columns normally match no loop name, so they show no tooltip.
                    if (lName != null && GetLoopCondition(lName, out loopCondition))
                    {
                        string strTip = "Loop name: " + loopCondition.LoopName;
                        switch (loopCondition.LoopType)
                        {
                            case LoopTypes.Property:
                                strTip += "\nTest name: " + loopCondition.TestName;
                                strTip += "\nParameter name: " + loopCondition.ParamName;
                                // OriginalValue holds the start, stop and step of the property
                                // loop.
                                strTip += "\nStart,Stop,Step: " + loopCondition.OriginalValue;
                                break;
                            case LoopTypes.Groups:
                                strTip += "\nTest name: " + loopCondition.TestName;
                                strTip += "\nParameter name: " + loopCondition.ParamName;
                                if (loopCondition.LoopDetails.Trim().Length > 0)
                                {
                                    // LoopDetails holds four fields joined by this literal
                                    // delimiter: value separator, file name, column name, and a
                                    // flag compared with Boolean.TrueString. With fewer than four
                                    // fields the indexing throws, the error is traced, and no
                                    // tooltip is set.
                                    string[] parms = loopCondition.LoopDetails.Split(new string[]{"@#$%"}, StringSplitOptions.None);

                                    //for backward compatible with pre 5.2 version (Add GV selection)
                                    if (string.Compare(parms[3], Boolean.TrueString) == 0)
                                    {
                                        strTip += "\nFile Name\\GV Name: " + parms[1];
                                    }
                                    else
                                    {
                                        strTip += "\nFile Name: " + parms[1];
                                    }
                                    strTip += "\nColumn Name: " + parms[2];
                                    strTip += "\nValue Separator: " + parms[0];
                                }
                                break;
                            case LoopTypes.RemoteVariable:
                                strTip += "\nUnits: " + loopCondition.LoopDetails;
                                break;
                        }

                        // The tooltip belongs to the whole grid, so each cell entry replaces its
                        // text; loop types not listed above show only the loop name.
                        toolTip.SetToolTip(loopGrid, strTip);
                        toolTip.Active = true;
                    }
                }
            }
            catch (Exception caught)
            {
                TraceMessage.Write(this.ToString(), "loopGrid_MouseEnterElement " + caught.Message, TraceMessageType.Error);
            }
        }

        private void loopGrid_MouseLeaveElement(object sender, DataGridViewCellEventArgs e)
        {
           // Pairs with Active = true on entry, so the last cell's text does not stay up.
           toolTip.Active = false;
        }

        /// <summary>
        /// Swaps a cell's text for the display value the loop's parameter gives for that text. A
        /// loop name with no match leaves the cell unchanged, and any exception, such as from a
        /// cell with no value, is swallowed the same way.
        /// </summary>
        private void UpdateCellValue(DataGridViewCell currentCell)
        {
            try
            {
                string lName = currentCell.OwningColumn.HeaderText;
                string paramName;
                string testIndex;
                string key = currentCell.Value.ToString();
                if (GetParamNameIndex(lName, out paramName, out testIndex))
                {
                    BaseTest currentTest = null;
                    if (this.currentTest is FolderTest)
                    {
                        // For folders, the loop's own test index picks the child test that owns
                        // the parameter.
                        currentTest = ((FolderTest)this.currentTest).FindTest(testIndex);
                    }
                    else
                    {
                        currentTest = (BaseTest)this.currentTest;
                    }

                    if (currentTest != null)
                    {
                        ParameterCls param = currentTest.Properties.Parameters.GetParameter(paramName);
                        currentCell.Value = param.GetDisplayValue(key);
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Retrieve the original loop conditions object.
        /// </summary>
        /// <param name="lName"></param>
        /// <param name="loopCondition"></param>
        /// <returns></returns>
        private bool GetLoopCondition(string lName, out LoopCondition loopCondition)
        {
            // Set up front so the caller gets a non-null object even when false is returned.
            loopCondition = new LoopCondition();

            try
            {
                foreach (LoopCondition cond in currScenarios.LoopConditions)
                {
                    // Names match after both are trimmed, and the first match wins.
                    if (cond.LoopName.Trim() == lName.Trim())
                    {
                        // The caller gets a clone, so building the tooltip cannot alter the stored
                        // condition.
                        loopCondition = cond.Clone();
                        return true;
                    }
                }
            }
            catch (Exception caught)
            {
                TraceMessage.Write(this.ToString(), "GetParamName " + caught.Message, TraceMessageType.Error);
            }
            return false;
        }

        /// <summary>
        /// Returns param name and test index with given loop name.
        /// </summary>
        /// <param name="lName">loop name</param>
        /// <param name="pName"></param>
        /// <returns></returns>
        private bool GetParamNameIndex(string lName, out string pName, out string testIndex)
        {
            // Empty strings come back with false when no loop name matches or the lookup throws.
            pName = "";
            testIndex = "";
            try
            {
                foreach (LoopCondition cond in currScenarios.LoopConditions)
                {
                    if (cond.LoopName.Trim() == lName.Trim())
                    {
                        pName = cond.ParamName;
                        testIndex = cond.TestIndex;
                        return true;
                    }
                }
            }
            catch (Exception caught)
            {
                TraceMessage.Write(this.ToString(), "GetParamName " + caught.Message, TraceMessageType.Error);
            }
            return false;
        }

        /// <summary>
        /// Stores the workspace settings. ShowToolTips drives both the grid's own cell tooltips
        /// here and the loop tooltip in loopGrid_MouseEnterElement.
        /// </summary>
        public void OnConfigInfo(RALNOZA.QTMInterface.WSpaceConfig wConf)
        {
            try
            {
                wsc = wConf;

                if (wsc.ShowToolTips)
                {
                    loopGrid.ShowCellToolTips = true;
                }
                else
                {
                    loopGrid.ShowCellToolTips = false;
                }
            }
            catch (Exception caught)
            {
                TraceMessage.Write(this.ToString(), "OnConfigInfo " + caught.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Reads column 1 of each row in grid order, so entry i matches row i as CheckGridRows
        /// expects. A value whose text is "true" in any case counts as checked; anything else
        /// counts as unchecked.
        /// </summary>
        private ArrayList GetCheckedRows()
        {
            try
            {
                ArrayList checkedList = new ArrayList();
                foreach (DataGridViewRow myRow in loopGrid.Rows)
                {
                    if (myRow.Cells[1].Value.ToString().ToUpper() == "TRUE")
                    {
                        checkedList.Add(true);
                    }
                    else
                    {
                        checkedList.Add(false);
                    }
                }
                return checkedList;
            }
            catch (Exception caught)
            {
                // On failure the user sees a dialog and null is returned, which StoreCheckedRows
                // then stores as ConditionCheck.
                AppMessageDialog.Show("ERROR: " + caught.Message, "QSPR - TTDLoopView", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
        }

        /// <summary>
        /// Writes the grid flags to the scenarios the test currently holds, fetched again from the
        /// test so the new flags land on the scenarios object it holds now, and marks the loop
        /// selection as changed.
        /// </summary>
        private void StoreCheckedRows()
        {
            if (currentTest is FolderTest)
            {
                currScenarios = ((FolderTest)currentTest).FolderProperties.Scenarios;
            }
            else
            {
                currScenarios = ((BaseTest)currentTest).Properties.Scenarios;
            }
            currScenarios.ConditionCheck = GetCheckedRows();

            GlobalStatus.RegistrationStatus.LoopSelectionChanged = true;
        }

        private void toolStripLoopView_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // A locked group gets no action at all. Below that, only technicians get any action;
            // other users' clicks are ignored without a message.
            if (QSecurity.LockedQGroup) return;

            try
            {
                if (QSecurity.IsTechnician)
                {
                    switch(e.ClickedItem.Name)
                    {
                        case "SelectAll":
                            // Clearing the current cell ends any open edit first, so a check box
                            // still being edited does not keep showing its old state over the
                            // value written below.
                            loopGrid.CurrentCell = null;
                            foreach (DataGridViewRow myRow in loopGrid.Rows)
                            {
                                myRow.Cells[1].Value = true;
                            }
                            // Repaints the grid immediately, before the new flags are stored.
                            loopGrid.Update();
                            StoreCheckedRows();

                            break;
                        case "DeselectAll":
                            loopGrid.CurrentCell = null;
                            foreach (DataGridViewRow myRow in loopGrid.Rows)
                            {
                                myRow.Cells[1].Value = false;
                            }
                            loopGrid.Update();
                            StoreCheckedRows();
                            break;
                        case "EditLoops":
                            if(ShowLoopSetupEvent != null)
                            {
                                ShowLoopSetupEvent(this, new EventArgs());
                            }
                            break;
                    }
                }
            }
            catch (Exception caught)
            {
                AppMessageDialog.Show("ERROR: " + caught.Message, "QSPR - TTDLoopView", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        /// <summary>
        /// Only the grid is enabled or disabled; the toolbar stays clickable, though its actions
        /// are still gated by QSecurity.
        /// </summary>
        public void EnableControls(bool enable)
        {
            loopGrid.Enabled = enable;
        }
    }
}
