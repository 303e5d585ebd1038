/*
 * Sets up the loop-scenario form when it loads and keeps its controls in step. Load first checks
 * the loop folder. It then fills a parameter tree with global-variable names and a test tree with
 * the folder's tests, and binds gridTable to loopGrid. If the folder already has scenarios, it
 * rebuilds the grid from a clone of them. ScenarioSetup calls AppendColumn once per loop
 * condition, so the grid columns follow the condition order. That is why later code maps grid
 * column 4 onward to condition index 0 onward. The rest of the file sets radio-button control
 * states, sets tree node icons and colours, compares grid values with stored loop values, and
 * joins strings with commas.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using System.Data;

using RALNOZA.QTMMFCInterface;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    public partial class LoopSetup : System.Windows.Forms.Form
    {
        #region Constructor/Destructor

        #endregion End of Constructor/Destructor

        #region Designer Code

        #endregion End of component Designer code

        #region Private Methods

        /// <summary>
        /// Rebuilds the grid from loopScenario, one column per loop condition in collection order.
        /// It then passes the scenario's condition check, descriptions and don't-run data to their
        /// helpers. Any exception is shown in a dialog, and the form is refreshed either way.
        /// </summary>
        private void ScenarioSetup()
        {
            try
            {
                for (int i = 0; i < loopScenario.LoopConditions.Count; i++)
                {
                    LoopCondition loop = (LoopCondition)loopScenario.LoopConditions[i];
                    AppendColumn(loop, loop.LoopValues);
                }
                CheckGridRows(loopScenario.ConditionCheck);
                AddDescription(loopScenario.Descriptions);
                AddDontRunCondition(loopScenario.DontRunCondition);
                // Row numbering runs last so it covers every row that AppendColumn added.
                AddRowID();
            }
            catch (Exception excep)
            {
                AppMessageDialog.Show("ERROR : " + excep.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
            }
            this.Refresh();
        }

        /// <summary>
        /// Writes 1-based row numbers as strings into column 0 (the ROW_ID column); a three-row
        /// table gets "1", "2", "3". Nothing happens when gridTable is null, and any exception is
        /// swallowed.
        /// </summary>
        private void AddRowID()
        {
            try
            {
                if (gridTable != null)
                {
                    int i = 0;
                    foreach (DataRow dr in gridTable.Rows)
                    {
                        i++;
                        dr[0] = i.ToString();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds one grid column named after the loop condition and fills its cells with loopValues.
        /// Rows are added as needed so row i holds value i. The grid is bound to gridTable, so rows
        /// added to the table are indexed through loopGrid.Rows.
        /// </summary>
        private void AppendColumn(LoopCondition loop, ArrayList loopValues)
        {
            string paramName = loop.LoopName;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The first call creates the four fixed columns in this order: row ID, selection
                // (default "false"), don't-run and description. Loop-condition columns therefore
                // start at index 4.
                if (gridTable.Columns.Count == 0)
                {
                    DataColumn column0 = gridTable.Columns.Add(ROW_ID);
                    column0.DefaultValue = "";
                     
                    DataColumn column = gridTable.Columns.Add(SELECTION);
                    column.DefaultValue = "false";

                    DataColumn dontRunColumn = gridTable.Columns.Add(DONT_RUN_CONDITION);
                    dontRunColumn.DefaultValue = "";

                    DataColumn desColumn = gridTable.Columns.Add(DESCRIPTION);
                    desColumn.DefaultValue = "";
                }

                // Adding a second column with the same LoopName makes DataColumnCollection.Add
                // throw, and the outer catch shows that as a dialog.
                gridTable.Columns.Add(paramName);
                // When the scenario exceeds the maximum loop count, the grid holds a single row
                // with the condition's OriginalValue instead of the full value list. That row is
                // marked selected and hidden, and the method returns here.
                if (IsExceedMaxLoopCount(loopScenario))
                {
                    // Reuses row 0 if one exists, so each later condition puts its original value
                    // in the same row.
                    DataRow dr = gridTable.Rows.Count > 0 ? gridTable.Rows[0] : gridTable.NewRow();
                    dr[1] = "true";
                    dr[paramName] = loop.OriginalValue;
                    if (gridTable.Rows.Count == 0)
                        gridTable.Rows.Add(dr);
                 
                    loopGrid.Rows[0].Cells[4].Activate();
                    loopGrid.Rows[0].Hidden = true;
                    return;
                }
                // Unhides row 0, which may still be hidden from the max-loop-count case above.
                if(loopGrid != null &&  loopGrid.Rows.Count >0)
                    loopGrid.Rows[0].Hidden = false;
                // Adds only the missing rows, each marked selected: with 2 grid rows and 5 values,
                // 3 rows are added. Rows are never removed when this condition has fewer values
                // than earlier ones.
                if (loopGrid.Rows.Count < loopValues.Count)
                {
                    int gridCount = loopGrid.Rows.Count;
                    for (int j = 0; j < loopValues.Count - gridCount; j++)
                    {
                        DataRow dr = gridTable.NewRow();
                        dr[1] = "true";
                        gridTable.Rows.Add(dr);
                    }
                }
                for (int i = 0; i < loopValues.Count; i++)
                {
                    try
                    {
                        // Blank values get no value and no drop-down editor, so those cells keep
                        // whatever the new column holds. A failure on one value is traced and the
                        // loop goes on to the next.
                        if (loopValues[i].ToString().Trim() != "")
                        {
                            loopGrid.Rows[i].Cells[paramName].Value = loopValues[i];
                            CreateDropDownCell(loopGrid.Rows[i].Cells[paramName], loop.TestIndex, loop.ParamName);
                        }
                    }
                    catch (Exception er)
                    {
                        TraceMessage.Write(this.ToString(), "AppendColumn " + er.Message, TraceMessageType.Exception);
                    }
                }
                try
                {
                    // Commits pending grid edits to gridTable; a failure is shown in a dialog but
                    // does not stop the method.
                    loopGrid.UpdateData();
                }
                catch (Exception er)
                {
                    AppMessageDialog.Show("ERROR: " + er.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
                }
                clipBoard = null;
                LoopChanged = true;
            }
            catch (Exception er)
            {
                AppMessageDialog.Show(er.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
            }
            LoopChanged = true;
            Cursor.Current = Cursors.Default;
        }

        #endregion End of Private Methods

        #region Private Events

        #region Form Events

        #endregion End of Form Events

        #region Control Events

        /// <summary>
        /// Stops early and closes the form when LoopFolder is null or the folder is an active link
        /// node. Otherwise it builds both trees, binds the grid and loads any existing scenarios.
        /// </summary>
        private void LoopSetup_Load(object sender, System.EventArgs e)
        {
            if (LoopFolder == null)
            {
                AppMessageDialog.Show("Loop Folder not selected!", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                this.Close();
                return;
            }
            // IsLinkActive is compared with true, so a null value counts as not active and the
            // form stays open.
            if(loopFolder.Properties.LinkNode && loopFolder.Properties.IsLinkActive == true)
            {
                AppMessageDialog.Show("Scenario Setup not valid for link nodes.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                this.Close();
                return;
            }
            // LoadGV runs before the test node is added, so the GV_LIST node comes before the test
            // node among the tree's top nodes.
            LoadGV();
            testNode = this.treeTest.Nodes.Add(LoopFolder.Properties.TestName);
            testNode.Tag = LoopFolder;
            LoadTree(LoopFolder, testNode);
            this.treeTest.ExpandAll();
            // The binding must happen before ScenarioSetup, because AppendColumn writes through
            // loopGrid.Rows, which mirror gridTable.
            this.loopGrid.DataSource = gridTable;
            if (LoopFolder.FolderProperties.Scenarios == null || LoopFolder.FolderProperties.Scenarios.Count == 0)
            {
                radioSSS.Checked = true;
                loopScenario = new LoopScenarioValues();
            }
            else
            {
                // Edits work on the result of Clone, not on the folder's own Scenarios collection.
                loopScenario = LoopFolder.FolderProperties.Scenarios.Clone();
                ScenarioSetup();
                // Activates the first loop-condition cell (column 4, after the four fixed
                // columns).
                if (this.loopGrid.Rows != null && loopGrid.Rows.Count >0)
                    loopGrid.Rows[0].Cells[4].Activate();
            }
            // The break picture is shown only for a valid Condition. A Condition that exists but
            // is not valid leaves its visibility as it was.
            if (loopScenario.Condition != null)
            {
                if (loopScenario.Condition.IsValid == true)
                {
                    this.pictureBoxBreak.Visible = true;
                }
            }
            else
            {
                this.pictureBoxBreak.Visible = false;
            }
            ResetTestTree(testNode);
            ResetRegistrationBooleans();
            this.chkBoxSuppressWarnings.Checked = loopScenario.SuppressWarnings;

            // These flags are reset after all setup, so the freshly loaded state counts as
            // unmodified.
            modified = false;
            userEdited = false;
        }

        #region Parameter Tree

        /// <summary>
        /// Adds a parameter node for every sorted global-variable name. It also collects those
        /// names into a ParameterCollection, each entry typed as a Double input, and attaches it to
        /// the GV_LIST folder in treeTest. An existing first GV_LIST node is reused only when
        /// treeTest has more than one top node; otherwise a new GV_LIST node is added.
        /// </summary>
        private void LoadGV()
        {
            try
            {
                ParameterCollection param = new ParameterCollection();
                treeParam.Nodes.Clear();
                ParameterCls pCls;
                foreach (string s in RALNOZA.GlobalVariableManager.QTMGlobalVariable.SortedGVNames)
                {
                    treeParam.Nodes.Add(s);
                    pCls = new ParameterCls();
                    pCls.DataType = RALNOZA.QTMInterface.DataType.Double;
                    pCls.Name = s;
                    pCls.Type = RALNOZA.QTMInterface.IOType.Input;
                    param.Add(pCls);
                }
                if ((treeTest.Nodes.Count > 1) && (string.Compare(treeTest.Nodes[0].Text, GV_LIST) == 0))
                {
                    UltraTreeNode node = treeTest.Nodes[0];
                    ((FolderTest)node.Tag).Properties.Parameters = param;
                }
                else
                {
                    FolderTest folder = new FolderTest();
                    folder.Properties.TestName = GV_LIST;
                    folder.Properties.Parameters = param;
                    
                    UltraTreeNode node = treeTest.Nodes.Add(GV_LIST);
                    node.Tag = folder;
                }
            }
            catch (Exception er)
            {
                TraceMessage.Write(this.ToString(), "LoadGV failed " + er.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Adds a node for each test in the folder under parentNode, tagging it with the test, and
        /// recurses depth-first into subfolders. An exception stops that level's loop and is
        /// traced.
        /// </summary>
        private void LoadTree(FolderTest loopFolder, UltraTreeNode parentNode)
        {
            try
            {
                UltraTreeNode node;
                foreach (BaseTest item in loopFolder.TestList)
                {
                    node = parentNode.Nodes.Add("", item.Properties.TestName);
                    node.Tag = item;
                    if (item is FolderTest)
                    {
                        LoadTree((FolderTest)item, node);
                    }
                }
            }
            catch(Exception e)
            {
                TraceMessage.Write(this.ToString(), "LoadTree " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Searches the subtree depth-first for the first node whose BaseTest.Index equals
        /// TestIndex and selects it. It then selects the top parameter node whose text equals
        /// ParamName, clearing the earlier parameter selection only when one matches. It returns
        /// true on the first test match, which ends the search. A tag that is not a BaseTest
        /// throws; the exception is traced and the result is false.
        /// </summary>
        private bool HighlightTest(UltraTreeNode nodeParent,  string  TestIndex, string ParamName)
        {
            try
            {
                foreach (UltraTreeNode node in nodeParent.Nodes)
                {
                    if (((BaseTest)node.Tag).Index == TestIndex)
                    {
                        node.Selected = true;
                        foreach (UltraTreeNode test in this.treeParam.Nodes)
                        {
                            if (test.Text == ParamName)
                            {
                                this.treeParam.SelectedNodes.Clear();
                                test.Selected = true;
                                break;
                            }
                        }
                        return true;
                    }
                    if (node.Nodes.Count > 0)
                    {
                        if (HighlightTest(node, TestIndex, ParamName))
                            return true;
                    }
                }
            }
            catch(Exception er)
            {
                TraceMessage.Write(this.ToString(), "HighLightTest " + er.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Selects nodeParent and the matching top node in treeParam. It returns true even when no
        /// parameter name matches, and false only when an exception is thrown.
        /// </summary>
        private bool HighlightGV(UltraTreeNode nodeParent,  string gvName)
        {
            try
            {
                nodeParent.Selected = true;
                foreach (UltraTreeNode test in this.treeParam.Nodes)
                {
                    if (test.Text == gvName)
                    {
                        this.treeParam.SelectedNodes.Clear();
                        test.Selected = true;
                        break;
                    }
                }
                return true;
            }
            catch (Exception er)
            {
                TraceMessage.Write(this.ToString(), "HighlightGV " + er.Message, TraceMessageType.Exception);
            }
            return false;
        }

        #endregion End of Parameter Tree

        #region Loop Options

        /// <summary>
        /// Count mode turns on the count combo and the count-from-GV check box and turns off the
        /// time and limit-change controls. The GV select button is enabled only if count-from-GV is
        /// already checked. Leaving count mode does not touch btnUpdateList or the time controls,
        /// so radioTime_CheckedChanged sets those.
        /// </summary>
        private void radioCount_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioCount.Checked)
            {
                
                chkLoopCountFromGV.Enabled = true;
                this.btnInputChange.Enabled = false;
                this.btnULChange.Enabled = false;
                this.btnLLChange.Enabled = false;
                this.cmbLoopCount.Enabled = true;
                this.btnUpdateList.Enabled = false;
                this.numericUpDownTime.Enabled = false;
                this.radioHoursMinutes.Enabled = false;
                this.chkIgnoreIntermediateResults.Visible = true;

                if (chkLoopCountFromGV.Checked)
                    btnSelectCountGV.Enabled = true;
            }
            else
            {
                btnSelectCountGV.Enabled = false;
                chkLoopCountFromGV.Enabled = false;
                this.btnInputChange.Enabled = true;
                this.btnULChange.Enabled = true;
                this.btnLLChange.Enabled = true;
                this.cmbLoopCount.Enabled = false;
                this.chkIgnoreIntermediateResults.Visible = false;
            }
        }

        /// <summary>
        /// Mirrors the count handler for time mode: it enables the time controls and the
        /// time-from-GV check box. The GV time button is enabled only when time-from-GV is already
        /// checked.
        /// </summary>
        private void radioTime_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioTime.Checked == true)
            {
                chkLoopTimeFromGV.Enabled = true;
                this.numericUpDownTime.Enabled = true;
                this.radioHoursMinutes.Enabled = true;
                this.btnInputChange.Enabled = false;
                this.btnULChange.Enabled = false;
                this.btnLLChange.Enabled = false;
                this.cmbLoopCount.Enabled = false;
                this.btnUpdateList.Enabled = false;
                this.cmbLoopCount.Enabled = false;
                this.chkIgnoreIntermediateResults.Visible = true;
                if (chkLoopTimeFromGV.Checked)
                    btnSelectTimeGV.Enabled = true;
            }
            else
            {
                btnSelectTimeGV.Enabled = false;
                chkLoopTimeFromGV.Enabled = false;
                this.btnInputChange.Enabled = true;
                this.btnULChange.Enabled = true;
                this.btnLLChange.Enabled = true;
                this.cmbLoopCount.Enabled = false;
                this.numericUpDownTime.Enabled = false;
                this.radioHoursMinutes.Enabled = false;
                this.chkIgnoreIntermediateResults.Visible = false;
            }
        }

        private void radioTime_MouseDown(object sender, MouseEventArgs e)
        {
        }

        		#region Selection Setup

        /// <summary>
        /// Selection-setup mode enables the selection text box and the update-list button only
        /// while its radio button is checked.
        /// </summary>
        private void radioSSS_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioSSS.Checked)
            {
                this.textSSS.Enabled = true;
                this.btnUpdateList.Enabled = true;
            }
            else
            {
                this.textSSS.Enabled = false;
                this.btnUpdateList.Enabled = false;
            }
        }

        /// <summary>
        /// The check-box handler is called directly so that controls depending on chkListFromFile
        /// follow its new Enabled state in both branches.
        /// </summary>
        private void radioList_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioList.Checked)
            {
            	this.textList.Enabled = true;
                this.chkListFromFile.Enabled = true;
                chkListFromFile_CheckedChanged(this, EventArgs.Empty);
                this.btnUpdateList.Enabled = false;
            }
            else
            {
                this.textList.Enabled = false;
                this.chkListFromFile.Enabled = false;
                chkListFromFile_CheckedChanged(this, EventArgs.Empty);
            }
        }

        #endregion End of Selection Setup

        #endregion End of Loop Options

        #endregion End of Control Events

        #endregion End of Private Events

        #region Private Helper methods

        /// <summary>
        /// Sets icons for ParentNode and its whole subtree. A folder with at least one scenario
        /// gets the scenario images; other folders get image indices 2 and 6, and plain tests get
        /// 16. Link nodes whose link is inactive or unknown are drawn in red, but this check
        /// applies only to ParentNode's children, not to ParentNode itself. Any node with children
        /// is cast to FolderTest, so only folders may have child nodes.
        /// </summary>
        private void ResetTestTree(UltraTreeNode ParentNode)
        {
            if (ParentNode.Nodes.Count > 0)
            {
                BaseTest folder = (BaseTest)ParentNode.Tag;
                if (((FolderTest)folder).FolderProperties.Scenarios != null)
                {
                    if (((FolderTest)folder).FolderProperties.Scenarios.Count > 0)
                    {
                        ParentNode.Override.NodeAppearance.Image = SCENARIO_IMAGE;
                        ParentNode.Override.ExpandedNodeAppearance.Image = SCENARIO_SELECTED_IMAGE;
                    }
                    else
                    {
                        ParentNode.Override.NodeAppearance.Image = 2;
                        ParentNode.Override.ExpandedNodeAppearance.Image = 6;
                    }
                }
                else
                {
                    ParentNode.Override.NodeAppearance.Image = 2;
                    ParentNode.Override.ExpandedNodeAppearance.Image = 6;
                }
            }
            foreach (UltraTreeNode node in ParentNode.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    BaseTest folder = (BaseTest)node.Tag;
                    if (((FolderTest)folder).FolderProperties.Scenarios != null)
                    {
                        if (((FolderTest)folder).FolderProperties.Scenarios.Count > 0)
                        {
                            node.Override.NodeAppearance.Image = SCENARIO_IMAGE;
                            node.Override.ExpandedNodeAppearance.Image = SCENARIO_SELECTED_IMAGE;
                        }
                        else
                        {
                            node.Override.NodeAppearance.Image = 2;
                            node.Override.ExpandedNodeAppearance.Image = 6;
                        }
                    }
                    else
                    {
                        node.Override.NodeAppearance.Image = 2;
                        node.Override.ExpandedNodeAppearance.Image = 6;
                    }
                    if (folder.Properties.LinkNode == true)
                    {
                        if (folder.Properties.IsLinkActive == null || (bool)folder.Properties.IsLinkActive == false)
                        {
                            node.Override.NodeAppearance.ForeColor = Color.Red;
                        }
                    }
                    // Recursion re-applies the image logic to this node as the new ParentNode
                    // before walking its children.
                    ResetTestTree(node);
                }
                else
                {
                    BaseTest test = (BaseTest)node.Tag;
                    // A folder with no child nodes still gets the folder images, not the test
                    // image.
                    if (test is FolderTest)
                    {
                        node.Override.NodeAppearance.Image = 2;
                        node.Override.ExpandedNodeAppearance.Image = 6;
                    }
                    else
                    {
                        node.Override.NodeAppearance.Image = 16;
                        node.Override.ExpandedNodeAppearance.Image = 16;
                    }
                    if (test.Properties.LinkNode == true)
                    {
                        if (test.Properties.IsLinkActive == null || (bool)test.Properties.IsLinkActive == false)
                        {
                            node.Override.NodeAppearance.ForeColor = Color.Red;
                        }
                    }
                }
            }
        }

        #region Create Loop Check methods

        /// <summary>
        /// In count or time mode, runs ProcessScenarioInput with a new button whose Text is INPUT,
        /// after clearing userEdited. It returns false only when that call returns false; in the
        /// other modes it returns true.
        /// </summary>
        private bool CheckForSingleLoop()
        {
            if ((radioCount.Checked || radioTime.Checked))
            {
                UltraButton button = new UltraButton();
                button.Text = LoopSetup.INPUT;
                userEdited = false;

                if (ProcessScenarioInput(button) == false)
                   return false;
            }
            return true;
        }

        #endregion End of Create Loop Check methods

        #region Save dialog methods 

        #endregion End of Save dialog methods 

        #region Standard Selection Setup
        #endregion End of Standard Selection Setup

        #region List of Values Selection Setup

        #endregion End of List of Values Selection Setup

        #region Loop Condition Setup

        #endregion End of Loop Condition Setup

        #region Clipboard 
        /// <summary>
        /// Checks whether a grid column still matches its loop condition's stored values. Grid
        /// column n maps to condition n - 4, because the first four columns are fixed, so column
        /// must be at least 4. Values are compared in pairs as strings, and any extra column
        /// entries must be blank. With stored [1,2,3], column [1,2,3,""] gives true; [1,2] gives
        /// false because stored values are left over; [1,2,3,4] gives false.
        /// </summary>
        public bool CompareStartStepStopValues(int column)
        {
            //no check for column having max loopcount
            if (IsExceedMaxLoopCount(loopScenario))
                 return true;

            ArrayList loopParamValues=((LoopCondition)loopScenario.LoopConditions[column-4]).LoopValues;
            ArrayList columnValues=GetColumnValues(column);
            int iter= loopParamValues.Count;
            if (iter > columnValues.Count)
            {
                iter = columnValues.Count;
            }
            for (int i = 0; i < iter; i++)
            {
                if (!loopParamValues[i].ToString().Equals(columnValues[i].ToString()))
                {
                    return false;
                }
            }
            // Equal to the stored count means the column had at least as many entries, so only the
            // extras beyond it remain to check.
            if (iter == loopParamValues.Count)
            {
                for (int i = loopParamValues.Count; i < columnValues.Count; i++)
                {
                    if (!columnValues[i].ToString().Trim().Equals(""))
                    {
                        return false;
                    }
                }
            }
            else if (loopParamValues.Count > columnValues.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Joins the list with commas and no spaces: ["a","b","c"] gives "a,b,c", and an empty list
        /// gives "". Each element is cast to string, so a non-string element throws
        /// InvalidCastException.
        /// </summary>
        public string GetString(ArrayList list)
        {
            string modifiedParamName = "";
            if (list.Count > 0)
            {
                modifiedParamName = (string)list[0];
            }
            for (int i = 1; i < list.Count; i++)
            {
                modifiedParamName += "," + (string)list[i];
            }
            return modifiedParamName;
        }
        #endregion

        #endregion //End of private helper methods
    }
}
