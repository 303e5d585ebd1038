#region Includes

using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using QTMInterface;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using QTMApplicationCommon;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.Misc;
using Infragistics.Shared;

#endregion

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Form for setting up the global loops in QSPR
    /// </summary>
    public partial class LoopSetup : Form
    {
        ///<summary>
        ///AfterCellActivate event of UltraGrid
        ///<summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        ///<remarks>
        ///If it is any of the first four columns, nothing happens.
        ///From the fifth column, the colors of the previous column's header are reset and
        ///the current column is highlighted.
        ///<remarks>
        private void loopGrid_AfterCellActivate(object sender, EventArgs e)
        {
            try
            {
                // Only loop columns, from index 4 on, take part in header highlighting and
                // drop-down creation.
                if ((loopGrid.ActiveCell.Column.Key != SELECTION) && (loopGrid.ActiveCell.Column.Key != DESCRIPTION) && (loopGrid.ActiveCell.Column.Key != DONT_RUN_CONDITION) && (loopGrid.ActiveCell.Column.Key != ROW_ID))
                {
                    //Reset the previous column's header color values
                    if (currentCol != null)
                    {
                        // This restores the normal header colours of the previously highlighted
                        // column before the new one is marked.
                        currentCol.Header.Appearance.BackColor = Color.FromArgb(233, 242, 199);
                        currentCol.Header.Appearance.ForeColor = Color.Black;
                    }
                    currentCol = loopGrid.ActiveCell.Column;
                    //-----------
                    //Refresh button is enabled only for list and start/stop/step loops
                    if (loopScenario.Count > 0 && currentCol.Index >= 4)
                    {
                        // Only the first loop condition's type decides this. A BYCOUNT or BYTIME
                        // loop can only be the only loop.
                        if (((LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.LIST || ((LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.STARTSTOPSTEP)
                        {
                            btnApplyAllTests.Enabled = true;
                        }
                    }
                    //Sets the new background color for the column header
                    currentCol.Header.Appearance.BackColor = Color.Black;
                    currentCol.Header.Appearance.ForeColor = Color.White;
                    //----
                    
                    ColumnChanged(currentCol.Key, currentCol.Index);
                    CreateDropDownCell(loopGrid.ActiveCell);
                }
                // Commits the active cell's pending edit to the bound table.
                loopGrid.UpdateData();
            }
            catch (Exception ae)
            {
                AppMessageDialog.Show(this, ae.Message, "QSPR - Message Center", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        private void CreateDropDownCell(UltraGridCell currentCell, string testIndex, string paramName)
        {
            try
            {
                if (currentCell.Column.Index >= 4)
                {
                    // Here the test is looked up by index in the loop folder instead of the tree
                    // selection. Failures are ignored.
                    BaseTest testCls = loopFolder.FindTest(testIndex);
                    ParameterCls paramCls = testCls.Properties.Parameters.GetParameter(paramName);
                    TTDParamView.CreateDropDownCell(paramCls, currentCell);
                }
            }
            catch (Exception)
            {
            } 
        }

        private void CreateDropDownCell(UltraGridCell currentCell)
        {
            try
            {
                if (currentCell.Column.Index >= 4)
                {
                    // The test and parameter come from the current tree selections, not from the
                    // cell. Any failure, such as an empty selection, is ignored and no drop-down
                    // is made.
                    BaseTest testCls = (BaseTest)treeTest.SelectedNodes[0].Tag;
                    ParameterCls paramCls = testCls.Properties.Parameters.GetParameter(treeParam.SelectedNodes[0].Text);
                    TTDParamView.CreateDropDownCell(paramCls, currentCell);
                }
            }
            catch (Exception)
            {
            }
        }
        private void radioSSS_MouseDown(object sender, MouseEventArgs e)
        {
            // The hint text is cleared when the radio is pressed, so it is not taken as a value.
            // Text the user typed is kept.
            if (textSSS.Text == "Comma Delimited Value")
            {
                textSSS.Text = "";
            }
        }

        private void radioList_MouseDown(object sender, MouseEventArgs e)
        {
            if (textList.Text == "Comma Delimited Value")
            {
                textList.Text = "";
            }
        }

        private void radioCount_MouseDown(object sender, MouseEventArgs e)
        {
            if (cmbLoopCount.Text == "Integer Value")
            {
                cmbLoopCount.Text = "";
            }
        }
        #region CODEREVIEW
        /// <summary>
        /// To add colum to the loop. It checks whether the entered data is valid before adding and assigns to 
        /// the corresponding variables in the scenario and modifies the grid. Sets the form as modified to 
        /// save the changed setup.
        /// </summary>
        #endregion CODEREVIEW
        private void btnAddCol_Click(object sender, EventArgs e)
        {
            // userEdited is cleared because the pending edit is being applied now.
            modified = true;
            userEdited = false;
            LoopChanged = true;
            ProcessScenarioInput(sender);
        }
        /// <summary>
        /// IsDontRunConditionValid
        ///Checks that every non-empty Don't Run Condition contains a comparison operator
        /// </summary>
        /// <returns>Boolean</returns>
        private bool IsDontRunConditionValid()
        {
            string input;
            string[] dontrunconditions;
            int result;

            foreach (UltraGridRow row in loopGrid.Rows)
            {
                // Cell 2 is the Don't Run Condition.
                input = row.Cells[2].Value.ToString();
                // A non-empty condition is valid if it contains any of the comma-separated
                // DONT_RUN_CONDITIONS entries as a substring. An empty or blank condition always
                // passes.
                dontrunconditions = DONT_RUN_CONDITIONS.Split(',');
                result = -1;
                foreach (string dontrun in dontrunconditions)
                {
                    result = input.IndexOf(dontrun);
                    if (result != -1)
                        break;
                }
                // A single non-empty row without an operator fails the whole grid.
                if (result == -1&& input.Trim()!="")
                    return false;
            }
            return true;
        }


        #region CODEREVIEW

        /// <summary>
        /// btnOK_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // okPressed becomes true only on the path that closes the dialog.
            okPressed = false;
            if (!IsDontRunConditionValid())
            {
                AppMessageDialog.Show("Invalid Don't run condition.", "QSPR - Message Center", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);

                return;
            }

            // Switching to count or time while other loop types exist is refused unless the user
            // agrees to discard the change.
            if (gridTable.Rows.Count > 0)
            {
                if (radioCount.Checked || radioTime.Checked)
                {
                    if (((LoopCondition)loopScenario.LoopConditions[0]).LoopType != LoopTypes.BYCOUNT && radioCount.Checked)
                    {
                        // userEdited is cleared so the unsaved-edit prompt below does not ask a
                        // second time.
                        DialogResult res = AppMessageDialog.Show("Loop ByCount can be the only Loop Condition.\nRemove all the loops and create loop ByCount." + "\n   Do you want to ignore the changes?", "QSPR - Message Center", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, DialogResult.Cancel, MessageDialogType.UIWarning);
                        userEdited = false;
                        if (res == DialogResult.Cancel)
                            return;
                    }
                    else if (((LoopCondition)loopScenario.LoopConditions[0]).LoopType != LoopTypes.BYTIME && radioTime.Checked)
                    {
                        DialogResult res = AppMessageDialog.Show("Loop ByTime can be the only Loop Condition.\nRemove all the loops and create loop ByTime." + "\n   Do you want to ignore the changes?", "QSPR - Message Center", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, DialogResult.Cancel, MessageDialogType.UIWarning);
                        userEdited = false;
                        if (res == DialogResult.Cancel)
                            return;
                    }
                }
            }

            #region CODEREVIEW

            /// <summary>
            ///  Checks if the user has edited the second part ie,  Loop by count/time or list values and has
            ///  not yet pressed Add button before pressing OK button, it gives a warning message.
            /// </summary>
            #endregion CODEREVIEW
            #region Check-In: 25-Aug-06
            /// Reason: warning message when the user has edited the second part ie is Loop by count/time or list values and not
            /// yet pressed Add button before pressing OK button
            #endregion Check-In: 25-Aug-06
            if ((userEdited) && (gridTable.Rows.Count != 0))
            {
                DialogResult res;
                if (((LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT)
                {
                    res = AppMessageDialog.Show("Do you want to lose the currently edited loop condition?" +
                        "\n\nHint (Cancel to edit):\n   *Change Loop value by editing in the grid.\n   *Change Loop name by right clicking the grid column"/*Must place this Hint only for Loop by count*/
                        , "QSPR - Message Center", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, DialogResult.Cancel, MessageDialogType.UIWarning);
                }
                else
                {
                    res = AppMessageDialog.Show("Do you want to lose the currently edited loop condition?", "QSPR - Message Center", MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, DialogResult.Cancel, MessageDialogType.UIWarning);
                }
                if (res == DialogResult.Cancel)
                    return;
                userEdited = false;
            }

            /// Clear the loop scenarios if gird is empty
            if (gridTable.Rows.Count == 0)
            {
                loopScenario.Clear();
                if (!CheckForSingleLoop())
                {
                    return;
                }
                #region CODEREVIEW - BugId: FDS 4.1:482
                //In this case even if User has deleted all the loop conditions, we have to update the scenario
                //so that the changes are synchronized in the GV Selectors screen.
                LoopChanged = true;
                #endregion
                UpdateScenarios();
            }
            else
            {
                /// Remove the empty bottom rows
                ClearBottomEmptyRows();
                UpdateScenarios();
            }

            /// Set Loop folder scenarios without empty scenarios
            if (loopScenario.Count != 0)
            {
                LoopFolder.FolderProperties.Scenarios = loopScenario.Clone();                
            }
            else
            {
                LoopFolder.FolderProperties.Scenarios = null;
            }
            //Push the change flags to the global registration status
            if (LoopChanged)
            {
                GlobalStatus.RegistrationStatus.LoopChanged=true;
            }
            if (LoopRowDeleted)
            {
                GlobalStatus.RegistrationStatus.LoopRowDeleted = true;
            }
            if (LoopValueChanged)
            {
                GlobalStatus.RegistrationStatus.LoopValueChanged=true;
            }
            if (LoopSelectionChanged)
            {
                GlobalStatus.RegistrationStatus.LoopSelectionChanged=true;
            }

            DialogResult = DialogResult.OK;

            //Close the form
            okPressed = true;
            Close();
        }
        #region CODEREVIEW

        /// <summary>
        /// Takes that lists and corrects its length
        /// </summary>
        #endregion CODEREVIEW
        #region Check-In: 29-Aug-06
        /// Reason:  Takes the lists and corrects ts length
        #endregion Check-In: 29-Aug-06
        private Boolean CheckUpdateDescription()
        {
            int testCount = LoopFolder.TestList.Count;

            foreach (UltraGridRow row in loopGrid.Rows)
            {
                string description = row.Cells[3].Value.ToString();
                // Blank descriptions are left untouched.
                if (description.Trim() != "")
                {
                    // Each description is a comma-separated list with one entry per test in the
                    // folder. It is padded with empty entries or cut down to the test count. For
                    // example, with 3 tests "a" becomes "a,,", and "a,b,c,d" becomes "a,b,c".
                    string[] descriptions = description.Trim().Split(","[0]);
                    int descriptionCount = descriptions.Length;
                    if (descriptionCount != testCount)
                    {
                        string[] newDescriptions = new string[testCount];
                        for (int i = 0; i < testCount; i++)
                        {
                            if (i >= descriptionCount)
                            {
                                newDescriptions[i] = "";
                            }
                            else
                            {
                                newDescriptions[i] = descriptions[i];
                            }
                        }
                        // Re-joined with commas and no trailing comma, so the list holds testCount
                        // entries.
                        string description1 = "";
                        for (int i = 0; i < testCount - 1; i++)
                        {
                            description1 = description1 + newDescriptions[i] + ",";
                        }
                        description1 += newDescriptions[testCount - 1];
                        row.Cells[3].Value = description1;
                    }
                }
            }

            return true;
        }

        ///<summary>
        ///Leave event of UltraTextEditor of Column Name.
        ///Asks the user whether to leave without changing the loop name.
        ///<summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void txtColumnName_Leave(object sender, EventArgs e)
        {
            #region CODEREVIEW - BugId: FDS 4.1:595 (Column name changed automatically while sorting, if the column is already in edit mode. Moved the sorting functionality to Mouse Down of columns)
            // The prompt appears only when the editor loses focus without UpdateColumnName or
            // Escape hiding it. Those paths set bColumnNameChangeUser first.
            if (!bColumnNameChangeUser)
            {
                DialogResult res;

                res = AppMessageDialog.Show("Loop name will not change. Do you want to continue?.", "QSPR - Loop Setup", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.UIWarning);

                if (res == DialogResult.Yes)
                {
                    lblNewColumnName.Visible = false;
                    txtColumnName.Visible = false;
                    return;
                }
                else
                {
                    txtColumnName.Focus();                    
                }
            }
            #endregion
        }

        ///<summary>
        ///KeyDown event of the column name editor.
        ///<summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        ///<remarks>
        /// The new column name is taken when the 'Enter' key is pressed.
        /// If the column name contains underscore (_), then appropriate message is shown.
        ///If the escape key is pressed, the editor is hidden and the old column name is kept.
        ///</remarks>
        private void txtColumnName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Splitting on '_' gives more than one part whenever the trimmed name contains an
                // underscore. In that case the editor stays open and the name is not applied.
                string[] test = txtColumnName.Text.Trim().Split('_');
                if (test.Length > 1)
                {
                    AppMessageDialog.Show("Loop name cannot have UNDERSCORE '_'", "QSPR - Loop Setup", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                    return;
                }
                UpdateColumnName();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // The flag suppresses the Leave prompt while the editor is hidden. The old column
                // name is kept.
                bColumnNameChangeUser = true;
                lblNewColumnName.Visible = false;
                txtColumnName.Visible = false;
                bColumnNameChangeUser = false;
            } 
        }

        private void textList_KeyDown(object sender, KeyEventArgs e)
        {
            userEdited = true;
        }

        private void cmbLoopCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            userEdited = true;
        }

        private void numericUpDownTime_ValueChanged(object sender, EventArgs e)
        {
            userEdited = true;
        }


        private void radioHoursMinutes_ValueChanged(object sender, EventArgs e)
        {
            // This applies only when the first loop is BYTIME.
            if (loopScenario.LoopConditions != null && loopScenario.LoopConditions.Count > 0 &&
                ((LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.BYTIME)
            {
                //To contain the details of time for dynamic grid view
                if (chkLoopTimeFromGV.Checked && !string.IsNullOrWhiteSpace(timeTxt.Text))
                {
                    ((LoopCondition)loopScenario.LoopConditions[0]).LoopDetails = radioHoursMinutes.Value.ToString() + 
                        "@#$%" + chkLoopTimeFromGV.Checked.ToString() + "@#$%" + timeTxt.Text.Trim();
                }
                else
                {
                    ((LoopCondition)loopScenario.LoopConditions[0]).LoopDetails = radioHoursMinutes.Value.ToString();
                }
            }
        }

        private void cmbLoopCount_KeyDown(object sender, KeyEventArgs e)
        {
            userEdited = true;
        }

        private void textSSS_KeyDown(object sender, KeyEventArgs e)
        {
            userEdited = true;
        }

        private void txtLoopName_KeyDown(object sender, KeyEventArgs e)
        {
            userEdited = true;
        }

        #region CODEREVIEW

        /// <summary>
        /// Update the loop column with the value supplied
        /// </summary>
        /// <param name="loop"> Loop Condition</param>
        /// <param name="loopValues">Loop Values</param>
        #endregion CODEREVIEW
        private void UpdateLoopColumn(LoopCondition loop, ArrayList loopValues)
        {
            string name = loop.LoopName;

            try
            {
                // If the loop count exceeds the max loop count, show only the original value in a hidden row
                if (IsExceedMaxLoopCount(loopScenario))
                {
                    gridTable.Rows.Clear();
                    DataRow dataRow = gridTable.NewRow();
                    dataRow[1] = "true";
                    dataRow[name] = loop.OriginalValue;
                    gridTable.Rows.Add(dataRow);
                    if (loopGrid.Rows.Count > 0)
                    {
                        loopGrid.Rows[0].Cells[name].Activate();
                        loopGrid.Rows[0].Hidden = true;
                    }
                    return;
                }
                if (loopGrid != null && loopGrid.Rows.Count > 0)
                {
                    loopGrid.Rows[0].Hidden = false;
                }
                #region CODEREVIEW
                /// <summary>
                /// If the loop count is greater than the grid's row count, add the required number of rows and set Select to true
                /// </summary>
            #endregion CODEREVIEW
                if (loopGrid.Rows.Count < loopValues.Count)
                {
                    // j fixes the starting row count, so exactly loopValues.Count - j selected
                    // rows are added. For example, 2 rows and 5 values adds 3 rows.
                    for (int j = loopGrid.Rows.Count, i = 0; i < loopValues.Count - j; i++)
                    {
                        DataRow dataRow = gridTable.NewRow();
                        dataRow[1] = "true";
                        gridTable.Rows.Add(dataRow);
                    }
                }

                #region CODEREVIEW
                /// <summary>
                /// Clear the content of all the cells
                    #endregion CODEREVIEW
                #region Check-In: 29-Aug-06
                /// Reason: Clear the content of all the cells
                #endregion Check-In: 29-Aug-06
                for (int i = 0; i < loopGrid.Rows.Count; i++)
                {
                    // Every existing row in this column is blanked first. Rows beyond
                    // loopValues.Count therefore end up empty instead of keeping old values.
                    try
                    {
                        loopGrid.Rows[i].Cells[name].Value = "";
                    }
                    catch (Exception e)
                    {
                        TraceMessage.Write(this.ToString(), "UpdateLoopColumn 1: " + e.Message, TraceMessageType.Exception);
                    }
                }

                #region CODEREVIEW
                /// <summary>
                /// Copy the loop into the grid column
                    #endregion CODEREVIEW
                #region Check-In: 29-Aug-06
                /// Reason: Copy the loop into the grid column
                #endregion Check-In: 29-Aug-06
                for (int i = 0; i < loopValues.Count; i++)
                {
                    try
                    {
                        // Blank values leave the cell empty and get no drop-down.
                        if (loopValues[i].ToString().Trim() != "")
                        {
                            loopGrid.Rows[i].Cells[name].Value = loopValues[i];
                            CreateDropDownCell(loopGrid.Rows[i].Cells[name]);
                        }
                    }
                    catch (Exception e)
                    {
                        TraceMessage.Write(this.ToString(), "UpdateLoopColumn 2: " + e.Message, TraceMessageType.Exception);
                    }
                }
                try
                {
                    #region CODEREVIEW
                    /// <summary>
                    /// Update the Row ID to track the loop combination in the folder. Update the Selection Panel.
                    #endregion CODEREVIEW
                    #region Check-In: 29-Aug-06
                    /// Reason: Update the Row ID to track the loop combination in the folder. Update the Selection Panel.
                    #endregion Check-In: 29-Aug-06
                    AddRowID();

                    ///Update the grid so that when preview button is pressed
                    loopGrid.UpdateData();
                }
                catch (Exception ve)
                {
                    AppMessageDialog.Show(this, ve.Message, "QSPR - Message Center", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Exception);
                }
            }
            catch (Exception e)
            {
                AppMessageDialog.Show(e.Message, "QSPR - Message Center", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Exception);
            }
        }
        #region CODEREVIEW

        /// <summary>
        /// Check if the same loop exist already
        /// </summary>
        /// <param name="loopName"> Loop Name</param>
        /// <returns> true or false </returns>
        #endregion CODEREVIEW
        #region Check-In: 29-Aug-06
        /// Reason: Check if the same loop exist already
        #endregion Check-In: 29-Aug-06
        private bool CheckLoopName(string loopName)
        {
            // The comparison is case-insensitive and ignores surrounding spaces. It shows a
            // message and returns false on the first duplicate.
            int loopCount = loopScenario.LoopConditions.Count;

            for (int i = 0; i < loopCount; i++)
            {
                if (((LoopCondition)loopScenario.LoopConditions[i]).LoopName.Trim().ToUpper() == loopName.Trim().ToUpper())
                {
                    AppMessageDialog.Show("Loop Name : " + loopName + " already exists!", "QSPR - Loop Setup", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.UIWarning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the column name of the column in focus once its name was changed in the editor.
        /// </summary>
        /// <remarks>
        /// In case of UL and LL columns the suffix of the old column name is kept.
        /// The editor has a property 'Visible'. Only when it is visible the name is changed.
        /// Call loopGrid.UpdateData() so that the grid's current values are committed before the column is renamed.
        /// If the new name already exists, the editor is reset to the old loop name and gets the focus again.
        /// Finally the editor is hidden again.
        /// </remarks>
        private void UpdateColumnName()
        {
            try
            {
                modified = true;
                LoopChanged = true;

                string name = txtColumnName.Text.Trim();

                #region Check-In: 28-Nov-06
                //To maintain the names correctly for list type loops
                if ((oldColumnName.EndsWith("UL") || oldColumnName.EndsWith("LL")) && (name.ToUpper().EndsWith("UL") || name.ToUpper().EndsWith("LL")))
                {
                    name = name.Substring(0, name.Length - 2);
                }
                if (oldColumnName.EndsWith("UL"))
                {
                    name = name + "UL";
                }
                if (oldColumnName.EndsWith("LL"))
                {
                    name = name + "LL";
                }
                #endregion

                if (txtColumnName.Visible == true)
                {
                    // After the suffix is moved over, a name of just "UL" or "LL" means the user
                    // typed nothing. The editor then closes without renaming.
                    if (name.Trim() == "" || name.Trim() == "UL" || name.Trim() == "LL")
                    {
                        bColumnNameChangeUser = true;
                        lblNewColumnName.Visible = false;
                        txtColumnName.Visible = false;
                        bColumnNameChangeUser = false;
                        return;
                    }
                    else
                    {
                        if (oldColumnName != name)
                        {
                            if (CheckLoopName(name))
                            {
                                try
                                {
                                    // This commits pending cell edits before the column is
                                    // renamed, so the edited values are not lost.
                                    loopGrid.UpdateData();
                                }
                                catch (Exception e)
                                {
                                    AppMessageDialog.Show(this, e.Message, "QSPR - Message Center", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Exception);
                                }
                                int index;
                                try
                                {
                                    index = gridTable.Columns.IndexOf(oldColumnName);
                                }
                                catch (Exception e)
                                {
                                    TraceMessage.Write(ToString(), "UpdateColumnName " + e.Message, TraceMessageType.Exception);
                                    return;
                                }
                                // Grid columns 0 to 3 are fixed (row cells 1, 2 and 3 hold the
                                // selection, the Don't Run Condition and the description). Loop
                                // columns start at index 4, so grid column N maps to
                                // LoopConditions[N - 4]. An index below 4 means the name was not a
                                // loop column, and it is left alone.
                                if (index >= 4)
                                {
                                    ((LoopCondition)loopScenario.LoopConditions[index - 4]).LoopName = name;

                                    //Not hardcoding index 4 for LoopConditions
                                    string loopName = ((LoopCondition)loopScenario.LoopConditions[index - 4]).LoopName;
                                    gridTable.Columns[index].ColumnName = loopName;
                                    currentCol.Header.Caption = loopName;
                                    
                                    if (loopName.EndsWith("UL") || loopName.EndsWith("LL"))
                                    {
                                        // The loop-name box shows the name without its UL/LL
                                        // suffix.
                                        txtLoopName.Text = loopName.Substring(0, loopName.Length - 2);
                                    }
                                    else
                                    {
                                        txtLoopName.Text = loopName;
                                    }

                                    #region Check-In: 01-Nov-06
                                    ///<summary>
                                    /// create and set the properties of the first grid cell
                                    ///</summary>
                                    CreateDropDownAllCells();
                                    // The renamed column's first cell is activated so its header
                                    // is highlighted again.
                                    if (loopGrid.Rows.Count > 0)
                                    {
                                        loopGrid.Rows[0].Cells[loopName].Activate();
                                    }
                                    #endregion Check-In: 01-Nov-06
                                }
                                // bColumnNameChangeUser is set around hiding the editor. Hiding it
                                // raises Leave, and while this flag is set, txtColumnName_Leave
                                // skips its "Loop name will not change" prompt.
                                bColumnNameChangeUser = true;
                                lblNewColumnName.Visible = false;
                                txtColumnName.Visible = false;
                                bColumnNameChangeUser = false;
                            }
                            else
                            {
                                // A duplicate name restores the old name and keeps the editor open
                                // for another try.
                                txtColumnName.Text = oldColumnName;
                                txtColumnName.Focus();
                            }
                        }
                        else
                        {
                            bColumnNameChangeUser = true;
                            lblNewColumnName.Visible = false;
                            txtColumnName.Visible = false;
                            bColumnNameChangeUser = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "UpdateColumnName " + e.Message, TraceMessageType.Exception);
            }
        }

        #region CODEREVIEW

        /// <summary>
        /// Remove the empty bottom rows from the grid
        /// </summary>
        /// <returns> true or false </returns>
        #endregion CODEREVIEW
        #region Check-In: 29-Aug-06
        /// Reason: Remove the empty bottom rows from the grid
        #endregion Check-In: 29-Aug-06
        private bool ClearBottomEmptyRows()
        {
            // With a single row nothing is removed, so at least one grid row always remains.
            int rows = loopGrid.Rows.Count;
            
            //DCLH_254 : at least one grid row should exist
            if (rows == 1)
            {
                return true;
            }
            ArrayList beforeDeleteArr = new ArrayList();
            bool bValue = false;

            // The scan goes upward from the last row. It stops at the first row with any non-empty
            // loop cell (column 4 onward), so only a trailing run of empty rows is collected.
            // bValue is never reset, so once set it ends the scan.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 4; j < loopGrid.Rows[i].Cells.Count; j++)
                {
                    UltraGridCell cell = loopGrid.Rows[i].Cells[j] as UltraGridCell;
                    if (cell.Value.ToString().Trim() != "")
                    {
                        bValue = true;
                    }
                }
                if (bValue)
                {
                    break;
                }

                beforeDeleteArr.Add(i);
            }

            if (beforeDeleteArr.Count > 0)
            {
                if (AppMessageDialog.Show("Do you want to clear bottom empty rows?", "Clear Bottom Empty Rows", MessageBoxButtons.YesNo, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.Yes)
                {
                    // Indices are collected from the bottom up, so deleting in that order does not
                    // shift the rows still to be deleted.
                    foreach (int rowIndex in beforeDeleteArr)
                    {
                        loopGrid.Rows[rowIndex].Delete(false);
                    }
                }
            }
            // Returns true whenever empty bottom rows were found, even if the user chose not to
            // delete them.
            if (beforeDeleteArr.Count > 0)
            {
                return true;
            }
            return false;
        }

        ///<summary>
        ///Is to update all the loopScenarios with loop values as those in the updated grid.
        ///<summary>
        ///loops into LoopConditions property of loopScenario
        ///loop contains the loop values, types etc.
        ///Takes GetColumnValues(i + 4) as the values of the loop.
        ///A start/stop/step loop whose values were edited in the grid becomes a list loop.
        /// </summary>
        private void UpdateScenarios()
        {
            try
            {
                // Loop condition i is read from grid column i + 4, so the order of LoopConditions
                // must match the order of the loop columns.
                for (int i = 0; i < loopScenario.LoopConditions.Count; i++)
                {
                    if (((LoopCondition)loopScenario.LoopConditions[i]).LoopType == LoopTypes.LIST)
                    {
                        ((LoopCondition)loopScenario.LoopConditions[i]).LoopValues = GetColumnValues(i + 4);
                        ((LoopCondition)loopScenario.LoopConditions[i]).OriginalValue = GetString(GetColumnValues(i + 4));
                    }
                    else
                        if (((LoopCondition)loopScenario.LoopConditions[i]).LoopType == LoopTypes.BYCOUNT)
                        {
                            ArrayList ar = GetColumnValues(i + 4);
                            // A BYCOUNT or BYTIME loop holds exactly one value. The grid values
                            // are taken only when the column gives one non-empty value; otherwise
                            // the stored values stay as they were.
                            if (ar.Count == 1 && ar[0].ToString().Trim() != "")
                            {
                                ((LoopCondition)loopScenario.LoopConditions[i]).LoopValues = GetColumnValues(i + 4);
                                ((LoopCondition)loopScenario.LoopConditions[i]).OriginalValue = GetString(GetColumnValues(i + 4));
                                ((LoopCondition)loopScenario.LoopConditions[i]).IgnoreIntermediateResults = chkIgnoreIntermediateResults.Checked;
                            }
                        }
                        else
                            if (((LoopCondition)loopScenario.LoopConditions[i]).LoopType == LoopTypes.BYTIME)
                            {
                                ArrayList ar = GetColumnValues(i + 4);
                                if (ar.Count == 1 && ar[0].ToString().Trim() != "")
                                {
                                    ((LoopCondition)loopScenario.LoopConditions[i]).LoopValues = GetColumnValues(i + 4);
                                    ((LoopCondition)loopScenario.LoopConditions[i]).OriginalValue = GetString(GetColumnValues(i + 4));
                                    ((LoopCondition)loopScenario.LoopConditions[i]).IgnoreIntermediateResults = chkIgnoreIntermediateResults.Checked;
                                }
                            }
                            else
                                if (((LoopCondition)loopScenario.LoopConditions[i]).LoopType == LoopTypes.STARTSTOPSTEP)
                                {
                                    // If the edited column no longer matches the start/stop/step
                                    // definition, the loop becomes a LIST loop holding the grid
                                    // values, and IgnoreIntermediateResults is reset to false.
                                    // Otherwise the stored range is kept and the grid values are
                                    // not copied back.
                                    if (!CompareStartStepStopValues(i + 4))
                                    {
                                        ((LoopCondition)loopScenario.LoopConditions[i]).LoopType = LoopTypes.LIST;
                                        ((LoopCondition)loopScenario.LoopConditions[i]).LoopValues = GetColumnValues(i + 4);
                                        ((LoopCondition)loopScenario.LoopConditions[i]).OriginalValue = GetString(GetColumnValues(i + 4));
                                        ((LoopCondition)loopScenario.LoopConditions[i]).IgnoreIntermediateResults = false;
                                    }
                                }
                }
                // Selection, descriptions and Don't Run Conditions are read one entry per grid
                // row, after the loop values.
                loopScenario.ConditionCheck = GetCheckedRows();
                loopScenario.Descriptions = GetDescriptions();
                loopScenario.DontRunCondition = GetDontRunCondition();
                loopScenario.SuppressWarnings = chkBoxSuppressWarnings.Checked;
                AddRowID();

                // Re-applies the current column after the values are refreshed.
                if (currentCol != null)
                {
                    //Correction to infragistics control
                    ColumnChanged(currentCol.Header.Caption, currentCol.Index);
                }
            }
            catch (Exception e)
            {
                AppMessageDialog.Show("ERROR: " + e.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        //Updates the loop condition of the given grid column with the values in the grid
        private void UpdateScenarioAtIndex(int iCol)
        {
            try
            {
                if (iCol < 4)
                {
                    return;
                }
                if (((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopType == LoopTypes.LIST)
                {
                    ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopValues = GetColumnValues(iCol);
                    ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).OriginalValue = GetString(GetColumnValues(iCol));
                    // Shown once per dialog session, when a LIST loop loaded from a source
                    // (non-empty LoopDetails) is edited in the grid.
                    if (((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopDetails.Trim().Length > 0 && warningShownForListFromFile == false)
                    {
                        AppMessageDialog.Show("                Loop values not same as the source file.\nSource file values will be used after a Refresh or tree is Opened again.", "QSPR - Loop Warning", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
                        warningShownForListFromFile = true; //set back to false when source file is set to the scenario properties
                    }
                }
                else
                    if (((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopType == LoopTypes.BYCOUNT)
                    {
                        ArrayList ar = GetColumnValues(iCol);
                        if (ar.Count == 1 && ar[0].ToString().Trim() != "")
                        {
                            ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopValues = GetColumnValues(iCol);
                            ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).OriginalValue = GetString(GetColumnValues(iCol));
                            ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).IgnoreIntermediateResults = chkIgnoreIntermediateResults.Checked;
                        }
                    }
                    else
                        if (((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopType == LoopTypes.STARTSTOPSTEP)
                        {
                            if (!CompareStartStepStopValues(iCol))
                            {
                                ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopType = LoopTypes.LIST;
                                ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopValues = GetColumnValues(iCol);
                                ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).OriginalValue = GetString(GetColumnValues(iCol));
                            }
                        }
                        else
                            if (((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopType == LoopTypes.BYTIME)
                            {
                                ArrayList ar = GetColumnValues(iCol);
                                if (ar.Count == 1 && ar[0].ToString().Trim() != "")
                                {
                                    ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopValues = GetColumnValues(iCol);
                                    ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).OriginalValue = GetString(GetColumnValues(iCol));
                                    //To contain the details of time for dynamic grid view
                                    if (chkLoopTimeFromGV.Checked)
                                    {
                                        ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopDetails = radioHoursMinutes.Value.ToString() +
                        "@#$%" + chkLoopTimeFromGV.Checked.ToString() + "@#$%" + timeTxt.Text.Trim();
                                    }
                                    else
                                    {
                                        ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).LoopDetails = radioHoursMinutes.Value.ToString();
                                    }
                                    ((LoopCondition)loopScenario.LoopConditions[iCol - 4]).IgnoreIntermediateResults = chkIgnoreIntermediateResults.Checked;
                                }
                            }
                if (currentCol != null)
                {
                    //Correction to infragistics control
                    ColumnChanged(currentCol.Header.Caption, currentCol.Index);
                }
            }
            catch (Exception e)
            {
                AppMessageDialog.Show("ERROR: " + e.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        #region CODEREVIEW

        /// <summary>
        /// Get the Checked Row status for the updated grid
        /// </summary>
        /// <returns> true or false </returns>
        #endregion CODEREVIEW
        #region Check-In: 17-Sep-06
        /// Reason:  As a part of code review changes in the method name
        #endregion Check-In: 17-Sep-06
        private ArrayList GetCheckedRows()
        {
            try
            {
                ArrayList isChecked = new ArrayList();
                // In the over-maximum case the grid is not read. One true is added for every value
                // of every loop, so loops with 3 and 4 values give 7 entries.
                if (IsExceedMaxLoopCount(loopScenario))
                {
                    foreach (LoopCondition loopCondition in loopScenario.LoopConditions)
                    {
                        if (loopCondition.LoopValues.Count > 0)
                        {
                            for (int index = 0; index < loopCondition.LoopValues.Count; index++)
                            {
                                isChecked.Add(true);
                            }
                        }
                    }
                    return isChecked;
                }

                foreach (UltraGridRow row in loopGrid.Rows)
                {
                    // The selection cell is compared as text, case-insensitively. Anything other
                    // than "true" counts as unchecked.
                    if (row.Cells[1].Value.ToString().ToUpper() == "TRUE") isChecked.Add(true);
                    else isChecked.Add(false);
                }
                return isChecked;
            }
            catch (Exception e)
            {
                AppMessageDialog.Show("ERROR: " + e.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
            }

            // Null is returned only after an exception has already been shown.
            return null;
        }
    }
    #endregion CODEREVIEW
}
