/*
 * Handles the loop-setup form's events: picking a test in treeTest fills treeParam with that
 * test's parameters, picking a parameter prepares the loop-name and index controls, and clicks and
 * edits in loopGrid drive the loop table and its context menu. The grid is bound to gridTable. Its
 * first four columns are fixed, with column 1 used as the row-selection column, and every column
 * from index 4 onward maps to loopScenario.LoopConditions[index - 4]. Several handlers share
 * currentCol (the highlighted loop column), userEdited and previoiuslySelectedLoopName. Grid edits
 * set the LoopChanged, LoopValueChanged, LoopSelectionChanged and modified flags, which are read
 * elsewhere in the form. Most handlers catch their own exceptions, so one failed event leaves the
 * form running.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDataSource;
using System.Xml.Linq;
using System.Globalization;
using RALNOZA;
using RALNOZA.QTMInterface;
using RALNOZA.Utils;
using System.Diagnostics;

namespace RALNOZA.QTMApplication
{
    public partial class LoopSetup : Form
    {
        #region UI Event Handlers
        /// <summary>
        /// Asks for confirmation first; Cancel or closing the dialog leaves every loop scenario
        /// untouched, and only OK wipes them through Reset.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            DialogResult result = AppMessageDialog.Show("Delete All Loop Scenarios?", "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
            if (result == DialogResult.OK)
            {
                Reset();
            }
        }
 
        /// <summary>
        /// Returns the form to an empty state: the scenario's conditions are cleared and the grid
        /// is rebound to a brand-new, column-less DataTable. Any highlighted header and any index
        /// into LoopConditions therefore stops being valid.
        /// </summary>
        private void Reset()
        {
            loopScenario.Clear();
            ResetTextBoxes();
            // The old column object belongs to the table being replaced, so the reference is
            // dropped rather than recoloured.
            currentCol = null;
            radioSSS.Checked = true;
            gridTable = new DataTable();
            loopGrid.DataSource = gridTable;
            loopGrid.Refresh();
        }

        /// <summary>
        /// Undoes the black/white highlight that loopGrid_MouseDown puts on the chosen loop column.
        /// The colours restored here are the same ones that handler uses when it moves the
        /// highlight to another column. Does nothing when no column is highlighted.
        /// </summary>
        private void ResetColumnHeader()
        {
            if (currentCol != null)
            {
                currentCol.Header.Appearance.BackColor = Color.FromArgb(233, 242, 199);
                currentCol.Header.Appearance.ForeColor = Color.Black;
                currentCol = null;
            }
        }

        #endregion

        /// <summary>
        /// Launches the tutorial file as a separate process and keeps the button disabled until
        /// that process exits, so only one copy is opened from this form.
        /// </summary>
        private void btnTutorial_Click(object sender, EventArgs e)
        {
            try
            {
                btnTutorial.Enabled = false;
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = TUTORIAL_FILENAME;
                // Exited is raised only when EnableRaisingEvents is true; without it the button
                // would never be re-enabled.
                process.EnableRaisingEvents = true;
                process.Exited += new EventHandler(p_Exited);
                process.Start();
            }
            catch (Exception ex)
            {
                // A failure to start the process is only traced; the user sees no message.
                TraceMessage.Write(this.ToString(), "btnTutorial_Click " + ex.Message, TraceMessageType.Exception);
            }
        }       
        #region MultiThread "Invoke" required methods

        /// <summary>
        /// Process.Exited is raised on a worker thread, not the UI thread, so the button cannot be
        /// touched directly. When InvokeRequired is true the method re-enters itself through Invoke
        /// on the form's thread, and that second call takes the else branch and re-enables the
        /// button.
        /// </summary>
        void p_Exited(object sender, EventArgs e)
        {
            try
            {
                if (this.btnTutorial.InvokeRequired)
                {
                    // ExitTutorialDelegate must have the same (object, EventArgs) signature as
                    // this method for the re-entry to work.
                    ExitTutorialDelegate f = new ExitTutorialDelegate(p_Exited);
                    this.Invoke(f, new object[] { sender, e });
                }
                else
                {
                    this.btnTutorial.Enabled = true;
                }
            }
            catch { }
        }
        
        #endregion

        /// <summary>
        /// Only the first newly selected node is used. An empty selection or a node whose Tag is
        /// not a BaseTest throws, and the catch silently ignores it.
        /// </summary>
        private void treeTest_AfterSelect(object sender, SelectEventArgs e)
        {
            try
            {
                UltraTreeNode node = e.NewSelections[0];
                UpdateParamListWithSelectedTest(node);
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds treeParam from the parameters of the BaseTest stored in the node's Tag. The
        /// global-variables entry, matched by exact text against GV_LIST, first gets its extra
        /// controls and LoadGV. It then falls through to the same rebuild as any other test.
        /// </summary>
        private void UpdateParamListWithSelectedTest(UltraTreeNode node)
        {            
            // Hidden by default so the global-variables edit button only shows while that entry is
            // selected.
            ultraButtonEditGV.Visible = false;
            // If Global Variables is selected
            if (String.Compare(node.Text, GV_LIST) == 0)
            {   
                btnApplyAllTests.Enabled = false;
                ultraButtonEditGV.Visible = true;
                LoadGV();
                treeParam.Update();
                treeParam.Refresh();
            }

            // Selection is cleared before the nodes so no stale selection refers to a removed
            // node.
            treeParam.SelectedNodes.Clear();
            treeParam.Nodes.Clear();            
            // The cast throws if the Tag is not a BaseTest; the exception reaches
            // treeTest_AfterSelect, which swallows it and leaves treeParam empty.
            BaseTest test = (BaseTest)node.Tag;
            ParameterCollection paramCol = test.Properties.Parameters;
                        
            if (paramCol != null)
            {                
                foreach (ParameterCls param in paramCol)
                {
                    // A test without a TestCase lists every parameter. A test with one lists only
                    // parameters marked IsEditableInTestPlan.
                    if (test.TestCase == null || param.IsEditableInTestPlan)
                    {
                        UltraTreeNode pNode = treeParam.Nodes.Add(param.Name);
                        pNode.Tag = param;                       
                        // Any type other than Input gets the output icon.
                        if (param.Type == RALNOZA.QTMInterface.IOType.Input)
                        {
                            pNode.Override.NodeAppearance.Image = INPUT_PARAMETER_IMAGE;
                        }
                        else
                        {
                            pNode.Override.NodeAppearance.Image = OUTPUT_PARAMETER_IMAGE;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops the user from selecting a test node that is a link node while its link is active.
        /// The selection is refused before AfterSelect runs, so treeParam keeps showing the
        /// previous test.
        /// </summary>
        private void treeTest_BeforeSelect(object sender, BeforeSelectEventArgs e)
        {
            try
            {
                // If the Tag is not a BaseTest the cast throws, the catch ignores it, and the
                // selection goes ahead.
                if (((BaseTest)e.NewSelections[0].Tag).Properties.LinkNode &&
                    ((BaseTest)e.NewSelections[0].Tag).Properties.IsLinkActive == true)
                {
                    e.Cancel = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Guards an unsaved loop condition: with userEdited set, the user must confirm before the
        /// edit fields are cleared. Cancel returns early and leaves the button colours and text
        /// boxes as they were.
        /// </summary>
        private void treeTest_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (userEdited)
                {
                    DialogResult result = AppMessageDialog.Show("Do you want to lose the currently edited loop condition",
                        "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    // Cleared only after OK, so a later click without new edits does not ask
                    // again.
                    userEdited = false;
                }
                ResetButtonColors();
                ResetTextBoxes();                
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "treeTest_MouseDown " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Prepares the editing controls for the chosen parameter: default loop name, Input versus
        /// limit buttons, and the index picker for array parameters.
        /// </summary>
        private void treeParam_AfterSelect(object sender, SelectEventArgs e)
        {
            try
            {
                ParameterCls param = (ParameterCls)e.NewSelections[0].Tag;

                // The name and source fields are overwritten only when the user has not given the
                // loop a custom name. Example: after picking "Vdd" the box holds "Vdd", which
                // equals previoiuslySelectedLoopName, so picking "Idd" replaces it. A typed name
                // such as "MyLoop" with userEdited set is kept.
                if (txtLoopName.Text.Trim().Length == 0 || !userEdited || previoiuslySelectedLoopName == txtLoopName.Text)
                {
                    txtLoopName.Text = param.Name.Trim();
                    textList.Text = "";
                    textSSS.Text = "";
                    txtFilename.Text = "";
                    cmbFileColumnName.Items.Clear();
                    chkListFromFile.Checked = false;
                    chkFileNameFromGV.Checked = false;
                }             
            
                // Input parameters get the input change button. Every other type gets the UL and
                // LL buttons instead.
                if (param.Type == RALNOZA.QTMInterface.IOType.Input)
                {
                    btnInputChange.Visible = true;
                    btnULChange.Visible = false;
                    btnLLChange.Visible = false;
                }
                else
                {
                    btnInputChange.Visible = false;
                    btnULChange.Visible = true;
                    btnLLChange.Visible = true;
                }

                // 2D Array

                txt2DArrayIndex.Visible = false;
                // Data-table parameters take a typed index in txt2DArrayIndex. cmParamterIndex is
                // left as it was in this branch.
                if (param.IsParamDataTable())
                {
                    lblIndex.Visible = true;
                    txt2DArrayIndex.Visible = true;
                }
                else if (param.NoOfElements > 1)
                {
                    // The DataSource is detached first so binding the new list rebuilds the items
                    // rather than keeping the old ones.
                    cmParamterIndex.DataSource = null;

                    ArrayList indexList = new ArrayList();
                    indexList.Add("All");

                    cmParamterIndex.Visible = true;
                    lblIndex.Visible = true;

                    // Offers "All" followed by every element index. Example: NoOfElements 3 gives
                    // "All", 0, 1, 2, with "All" preselected.
                    for (int i = 0; i < param.NoOfElements; i++)
                    {
                        indexList.Add(i);
                    }

                    cmParamterIndex.DataSource = indexList;
                    cmParamterIndex.Value = "All";
                }
                else
                {
                    lblIndex.Visible = false;
                    cmParamterIndex.Visible = false;
                    cmParamterIndex.DataSource = null;
                }

                // Remembered so the next parameter selection can tell an auto-filled name from one
                // the user typed.
                previoiuslySelectedLoopName = param.Name.Trim();
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "treeParam_AfterSelect " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// While txtColumnName is visible a column rename is in progress, and the highlighted
        /// column must stay highlighted until it finishes.
        /// </summary>
        private void treeParam_MouseDown(object sender, MouseEventArgs e)
        {
            if (txtColumnName.Visible) 
            {
                return;
            }
            ResetButtonColors();
            ResetColumnHeader();
        }        

        /// <summary>
        /// Fills the active cell with the path picked in a file dialog. RestoreDirectory puts the
        /// process's current directory back after browsing.
        /// </summary>
        private void loopGrid_ClickCellButton(object sender, CellEventArgs e)
        {
            try
            {
                OpenFileDialog fDialog = new OpenFileDialog();
                fDialog.RestoreDirectory = true;

                if (fDialog.ShowDialog() == DialogResult.OK)
                {
                    UltraGridCell cell = loopGrid.ActiveCell;
                    cell.Value = fDialog.FileName;
                }
                // Runs even when the dialog is cancelled, so any edit already pending in the grid
                // is committed either way.
                loopGrid.UpdateData();
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "ultraGridInput_ClickCellButton " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Commits each cell edit straight into gridTable and pushes that column back into the
        /// scenario. Errors, such as rejected values, are shown to the user.
        /// </summary>
        private void loopGrid_CellChange(object sender, CellEventArgs e)
        {
            try
            {
                // Toggling a row's selection checkbox does not count as changing the loop; edits
                // in any other column do.
                if (e.Cell.Column.Header.Caption != SELECTION)
                {
                    LoopChanged = true;
                }
               
                loopGrid.UpdateData();

                if (loopGrid.ActiveCell != null)
                {
                    UpdateScenarioAtIndex(loopGrid.ActiveCell.Column.Index);
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show(this, ex.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        /// <summary>
        /// Runs for every row the grid initialises, and sets up the SELECTION and ROW_ID columns
        /// through each row's cells. Setting a column width again for each row simply reapplies the
        /// same value.
        /// </summary>
        private void loopGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {            
            e.Row.Cells[SELECTION].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            e.Row.Cells[SELECTION].Column.Width = 55;
            // ROW_ID cells are disabled so the row number cannot be edited.
            e.Row.Cells[ROW_ID].Activation = Activation.Disabled;
            e.Row.Cells[ROW_ID].Column.Width = 35;
            e.Row.Cells[ROW_ID].Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
        }

        /// <summary>
        /// Validates a cell value before the grid commits it. Any exception here, including a
        /// failed parse, sets e.Cancel, so the cell keeps its old value and the error text goes to
        /// the scheduler's debug message.
        /// </summary>
        private void loopGrid_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            try
            {
                // Column 1 is the row-selection column, so changes there are tracked separately
                // from loop values.
                if (e.Cell.Column.Index == 1)
                {
                    LoopSelectionChanged = true;
                }

                //Check if it is number                
                if (e.NewValue.ToString().Trim() != "")
                {
                    // The column is looked up in gridTable by its header caption, so captions must
                    // match the DataTable column names.
                    String colName = e.Cell.Column.Header.Caption;                   
                    int index = gridTable.Columns.IndexOf(colName);

                    // Only loop columns are checked. Example: a caption found at index 5 is
                    // validated against LoopConditions[1].
                    if (index >= 4)
                    {
                        LoopCondition cond = (LoopCondition)(loopScenario.LoopConditions[index-4]);

                        // If condition is "Loop Forever" then we do not need to throw error
                        bool throwError = true;
                        // A by-count loop may hold the LOOP_FOREVER text instead of a number.
                        if (cond.LoopType == LoopTypes.BYCOUNT && e.NewValue.ToString() == LOOP_FOREVER)
                        {
                            throwError = false;
                        }

                        if (throwError)
                        {
                            // Each parse exists only to throw on bad input; its result is
                            // discarded. Example: "300" for a Byte condition throws
                            // OverflowException and the edit is cancelled. Data types not listed
                            // here are not checked.
                            switch (cond.DataType)
                            {
                                case DataType.Double:
                                    // The invariant culture means "1.5" is accepted whatever the
                                    // machine's locale. The integer parses below use the current
                                    // culture.
                                    double.Parse(e.NewValue.ToString(), CultureInfo.InvariantCulture);
                                    break;
                                case DataType.Int:
                                    int.Parse(e.NewValue.ToString());
                                    break;
                                case DataType.Hex:
                                    // HexNumber accepts plain hex digits such as "1F"; a "0x"
                                    // prefix fails and cancels the edit.
                                    int.Parse(e.NewValue.ToString(), NumberStyles.HexNumber);
                                    break;
                                case DataType.Int16:
                                    short.Parse(e.NewValue.ToString());
                                    break;
                                case DataType.Byte:
                                    byte.Parse(e.NewValue.ToString());
                                    break;
                            }
                        }

                        LoopValueChanged = true;
                    }
                }

                // Set for every update that passes, including blank values, which skip validation.
                modified = true;
            }
            catch (Exception ex)
            {
                Scheduler.SetDebugMessage(ex.Message, Scheduler.SoundLevel.INFO);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Turns the clipboard commands off once nothing is selected. They are only switched back
        /// on by the right-click branch of loopGrid_MouseDown.
        /// </summary>
        private void loopGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            try
            {
                if (loopGrid.Selected.Rows.Count == 0 && loopGrid.Selected.Cells.Count == 0)
                {
                    contextMenu.Tools["Cut"].SharedProps.Enabled = false;
                    contextMenu.Tools["Copy"].SharedProps.Enabled = false;
                    contextMenu.Tools["Paste"].SharedProps.Enabled = false;
                    contextMenu.Tools["Paste Last"].SharedProps.Enabled = false;
                }
            }
            catch(Exception ex)
            {
                TraceMessage.Write(this.ToString(), "loopGrid_AfterSelectChange " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Commits pending edits after a click, for example a checkbox toggled in the selection
        /// column.
        /// </summary>
        private void loopGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                loopGrid.UpdateData();
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show(this, ex.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        /// <summary>
        /// Left-clicks pick a column or update the select-all commands. Right-clicks enable each
        /// context-menu command to match the current selection, the clipboard contents and the
        /// clicked column.
        /// </summary>
        private void loopGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // If name is editable ignure this call
                if (txtColumnName.Visible)
                {
                    return;
                }

                // Hit-tests the click position to find the header under the mouse, if any.
                UIElement elemClicked = loopGrid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                Infragistics.Win.UltraWinGrid.ColumnHeader ch = (Infragistics.Win.UltraWinGrid.ColumnHeader)elemClicked.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader));
                
                UltraGridCell cell = (UltraGridCell)elemClicked.GetContext(typeof(UltraGridCell));
                // A click on a cell counts as a click on that cell's column header, so selecting a
                // cell also selects its column.
                if (cell != null)
                {
                    ch = cell.Column.Header;
                }
                
                if (e.Button != MouseButtons.Right)
                {                    
                    // Each left-click on a header starts with the selection commands and the
                    // apply-to-all button off; the branches below turn on only what applies.
                    if (ch != null)
                    {
                        contextMenu.Tools["Select All"].SharedProps.Enabled = false;
                        contextMenu.Tools["Deselect All"].SharedProps.Enabled = false;
                        contextMenu.Tools[SELECTION].SharedProps.Visible = false;
                        btnApplyAllTests.Enabled = false;

                        if (ch.Column.Index == 1)
                        {
                            if (loopGrid.Rows.Count > 0)
                            {
                                contextMenu.Tools[SELECTION].SharedProps.Visible = true;
                                loopGrid.UpdateData();
                                // Counts the checked rows to decide which bulk command makes
                                // sense. Example: 5 rows with 2 checked enables both Select All
                                // and Deselect All; 0 checked enables only Select All; 5 checked
                                // enables only Deselect All.
                                ArrayList boolArr = GetCheckedRows();
                                int trueCount = 0;
                                foreach (bool check in boolArr)
                                {
                                    if (check)
                                    {
                                        trueCount++;
                                    }
                                }

                                if (trueCount == 0)
                                {
                                    contextMenu.Tools["Select All"].SharedProps.Enabled = true;
                                }
                                else if (trueCount == loopGrid.Rows.Count)
                                {
                                    contextMenu.Tools["Deselect All"].SharedProps.Enabled = true;
                                }
                                else
                                {
                                    contextMenu.Tools["Select All"].SharedProps.Enabled = true;
                                    contextMenu.Tools["Deselect All"].SharedProps.Enabled = true;
                                }
                            }
                        }                        
                        else if (ch.Column.Index != 3 && ch.Column.Index != 2 && ch.Column.Index != 0)
                        {
                            if (currentCol != null)
                            {
                                currentCol.Header.Appearance.BackColor = Color.FromArgb(233, 242, 199);
                                currentCol.Header.Appearance.ForeColor = Color.Black;
                            }

                            // Apply-to-all is offered only when the first loop condition is a list
                            // or start/stop/step loop, whichever column was clicked.
                            if (loopScenario.Count > 0)
                            {
                                if (((LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.LIST ||
                                    ((LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.STARTSTOPSTEP)
                                {
                                    btnApplyAllTests.Enabled = true;
                                }
                            }

                            // The clicked column becomes the shared currentCol, shown in black and
                            // white until ResetColumnHeader or another column click restores it.
                            currentCol = ch.Column;
                            currentCol.Header.Appearance.BackColor = Color.Black;
                            currentCol.Header.Appearance.ForeColor = Color.White;

                            ColumnChanged(currentCol.Key, currentCol.Index);
                        }
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // Cut - Copy Operation
                    CopyType copyType = CopyType.None;
                    // The first clipboard entry tells what was copied: an ArrayList means whole
                    // rows, a String means a single cell. An empty or null clipboard leaves
                    // CopyType.None, which keeps both paste commands off.
                    if (clipBoard != null && clipBoard.Count > 0)
                    {
                        object val = (object)clipBoard[0];
                        if (val is ArrayList)
                        {
                            copyType = CopyType.Row;
                        }
                        else if (val is String)
                        {
                            copyType = CopyType.Cell;
                        }
                    }
                    
                    // Several selected rows can be deleted, cut or copied, but Insert Row needs
                    // exactly one selected row.
                    if (loopGrid.Selected.Rows.Count > 1)
                    {
                        contextMenu.Tools["Delete Row"].SharedProps.Enabled = true;
                        contextMenu.Tools["Insert Row"].SharedProps.Enabled = false;
                        contextMenu.Tools["Cut"].SharedProps.Enabled = true;
                        contextMenu.Tools["Copy"].SharedProps.Enabled = true;

                        if (copyType == CopyType.Row)
                        {
                            contextMenu.Tools["Paste"].SharedProps.Enabled = true;
                            contextMenu.Tools["Paste Last"].SharedProps.Enabled = true;
                        }
                        else
                        {
                            contextMenu.Tools["Paste"].SharedProps.Enabled = false;
                            contextMenu.Tools["Paste Last"].SharedProps.Enabled = false;
                        }
                    }
                    else if (loopGrid.Selected.Rows.Count == 1)
                    {   
                        contextMenu.Tools["Insert Row"].SharedProps.Enabled = true;
                        contextMenu.Tools["Delete Row"].SharedProps.Enabled = true;
                        contextMenu.Tools["Cut"].SharedProps.Enabled = true;
                        contextMenu.Tools["Copy"].SharedProps.Enabled = true;                        
                        
                        if (copyType == CopyType.Row)
                        {
                            contextMenu.Tools["Paste"].SharedProps.Enabled = true;
                            contextMenu.Tools["Paste Last"].SharedProps.Enabled = true;
                        }
                        else
                        {
                            contextMenu.Tools["Paste"].SharedProps.Enabled = false;
                            contextMenu.Tools["Paste Last"].SharedProps.Enabled = false;
                        }
                    }
                    else if (loopGrid.Selected.Cells.Count > 0)
                    {                        
                        contextMenu.Tools["Delete Row"].SharedProps.Enabled = false;
                        contextMenu.Tools["Insert Row"].SharedProps.Enabled = false;
                        contextMenu.Tools["Paste Last"].SharedProps.Enabled = false;

                        if (loopGrid.Selected.Cells.Count == 1)
                        {                                                    
                            contextMenu.Tools["Cut"].SharedProps.Enabled = true;
                            contextMenu.Tools["Copy"].SharedProps.Enabled = true;
                        }
                        else
                        {
                            contextMenu.Tools["Cut"].SharedProps.Enabled = false;
                            contextMenu.Tools["Copy"].SharedProps.Enabled = false;
                        }

                        if (copyType == CopyType.Cell)
                        {
                            contextMenu.Tools["Paste"].SharedProps.Enabled = true;
                        }
                        else
                        {
                            contextMenu.Tools["Paste"].SharedProps.Enabled = false;
                        }
                    }
                    else
                    {                        
                        contextMenu.Tools["Insert Row"].SharedProps.Enabled = false;
                        contextMenu.Tools["Delete Row"].SharedProps.Enabled = false;
                        contextMenu.Tools["Cut"].SharedProps.Enabled = false;
                        contextMenu.Tools["Copy"].SharedProps.Enabled = false;
                        contextMenu.Tools["Paste"].SharedProps.Enabled = false;
                        contextMenu.Tools["Paste Last"].SharedProps.Enabled = false;
                    }
                    
                    if (ch != null)
                    {
                        // If a loop column header is clicked
                        if (currentCol != null && ch.Column.Index >= 4)
                        {
                            if (loopScenario.Count > 0)
                            {
                                if (((LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.LIST ||
                                    ((LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.STARTSTOPSTEP)
                                {
                                    btnApplyAllTests.Enabled = true;
                                }
                            }

                            contextMenu.Tools["Delete Column"].SharedProps.Enabled = true;
                            contextMenu.Tools["Change Loop Name"].SharedProps.Enabled = true;                            
                            contextMenu.Tools["Change For All Tests"].SharedProps.Enabled = true;
                            contextMenu.Tools["Move Left"].SharedProps.Enabled = true;
                            contextMenu.Tools["Move Right"].SharedProps.Enabled = true;
                            btnApplyAllTests.Enabled = true;

                            // Move Left is blocked on the first loop column and Move Right on the
                            // last one. When there is only one loop column it is both, so both
                            // moves are off.
                            if (ch.Column.Index == 4)
                            {
                                contextMenu.Tools["Move Left"].SharedProps.Enabled = false;
                                if (ch.Column.Index == gridTable.Columns.Count - 1)
                                {
                                    contextMenu.Tools["Move Right"].SharedProps.Enabled = false;
                                }
                            }
                            else if (ch.Column.Index == gridTable.Columns.Count - 1)
                            {
                                contextMenu.Tools["Move Right"].SharedProps.Enabled = false;
                            }

                            // Conditions belonging to the global-variables entry cannot be copied
                            // to other tests. This check reads currLoopCond, the condition held by
                            // the form, not the clicked column.
                            if (String.Compare(currLoopCond.TestName, GV_LIST) == 0)
                            {
                                contextMenu.Tools["Change For All Tests"].SharedProps.Enabled = false;
                                btnApplyAllTests.Enabled = false;
                            }
                        }
                        else
                        {                            
                            contextMenu.Tools["Delete Column"].SharedProps.Enabled = false;
                            contextMenu.Tools["Change Loop Name"].SharedProps.Enabled = false;
                            contextMenu.Tools["Change For All Tests"].SharedProps.Enabled = false;
                            contextMenu.Tools["Move Left"].SharedProps.Enabled = false;
                            contextMenu.Tools["Move Right"].SharedProps.Enabled = false;
                            btnApplyAllTests.Enabled = false;
                        }
                    }
                    else
                    {         
                        contextMenu.Tools["Delete Column"].SharedProps.Enabled = false;
                        contextMenu.Tools["Change Loop Name"].SharedProps.Enabled = false;
                        contextMenu.Tools["Change For All Tests"].SharedProps.Enabled = false;
                        contextMenu.Tools["Move Left"].SharedProps.Enabled = false;
                        contextMenu.Tools["Move Right"].SharedProps.Enabled = false;
                        btnApplyAllTests.Enabled = false;
                    }

                    // Adding rows or removing the whole setup only makes sense once the grid has
                    // at least one row.
                    if (loopGrid.Rows.Count > 0)
                    {
                        contextMenu.Tools["Add Row"].SharedProps.Enabled = true;
                        contextMenu.Tools["Remove Loop Setup"].SharedProps.Enabled = true;
                    }
                    else
                    {                       
                        contextMenu.Tools["Add Row"].SharedProps.Enabled = false;
                        contextMenu.Tools["Remove Loop Setup"].SharedProps.Enabled = false;
                    }
                }                

                // Commits any pending edit after either button's handling.
                loopGrid.UpdateData();
            }
            catch (Exception ex)
            {
                // Any failure in this handler is shown to the user in a message dialog.
                AppMessageDialog.Show(this, ex.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
            }
        }
    }
}
