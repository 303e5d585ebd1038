using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infralib.Controls;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel;
using VBSVariables = RALNOZA.QTMApplication.QSPRVBScriptVariables;

namespace RALNOZA.QTMApplication
{
	public partial class LoopSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Create the string arrays for the grid rows
		/// </summary>
		private ArrayList GetDescriptions()
		{
			// Both branches return one entry per scenario, so the count matches
			// GetDontRunCondition and GetColumnValues for the same state.
			try
			{
				ArrayList colDescriptions = new ArrayList();
				
				//if loop exceeds max loopcount then get the descriptions from loopscenario.
				if (IsExceedMaxLoopCount(loopScenario))
				{
					// Over the limit the grid is not used. Every condition adds one empty
					// description per loop value. For example, conditions with 3 and 2 values give
					// 5 empty entries.
					foreach (RALNOZA.QTMApplication.LoopCondition loopCondition in loopScenario.LoopConditions)
					{
						if (loopCondition.LoopValues.Count > 0)
						{
							for(int j=0; j<loopCondition.LoopValues.Count; j++)
							{
								colDescriptions.Add("");
							}
						}
					}

					return colDescriptions;
				}//end of count

				//if loop does not exceeds max count then get the desciption from datagrid.
				foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in loopGrid.Rows)
				{	
					// Column 3 holds the description; columns 0 to 3 are fixed, and loop
					// parameters start at column 4.
					colDescriptions.Add(row.Cells[3].Value.ToString());
				}

				return colDescriptions;
			}

			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - GetDescriptions ", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
			// Callers get null after the error dialog has been shown.
			return null;
		}



		/// <summary>
		/// Create the string arrays for the grid rows
		/// </summary>
		private ArrayList GetDontRunCondition()
		{
			try
			{
				ArrayList arrDontRun = new ArrayList();

				//if loop exceeds max loopcount then get the DontRun value from loopscenario.
				if (IsExceedMaxLoopCount(loopScenario))
				{
					foreach (RALNOZA.QTMApplication.LoopCondition loopCondition in loopScenario.LoopConditions)
					{
						if (loopCondition.LoopValues.Count > 0)
						{							
							for(int j=0; j<loopCondition.LoopValues.Count; j++)
							{
								arrDontRun.Add("");
							}
						}
					}
					return arrDontRun;
				}//end of count

				//if loop does not exceeds max count then get the DontRun value from datagrid.
				foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in loopGrid.Rows)
				{	
					// Column 2 holds the DontRun value; column 1 is the run flag ticked by
					// SelectAll.
					arrDontRun.Add(row.Cells[2].Value.ToString());
				}

				return arrDontRun;
			}

			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - GetDontRunCondition ", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
			return null;
		}



		/// <summary>
		/// Create the string arrays for the grid columns
		/// </summary>
		/// <param name="colIndex"></param>
		private ArrayList GetColumnValues(int colIndex)
		{
			try
			{
				ArrayList colValues = new ArrayList();               

				//if loop exceeds max loopcount then get the Values from loopscenario.
				if (IsExceedMaxLoopCount(loopScenario))
				{
					// colIndex is not used on this path. The result is every condition's values
					// joined in condition order, one per scenario, to line up with the other two
					// lists.
					foreach (RALNOZA.QTMApplication.LoopCondition loopCondition in loopScenario.LoopConditions)
					{
                        if (loopCondition.LoopValues.Count > 0)
						{	
							for(int j=0; j<loopCondition.LoopValues.Count; j++)
							{
								colValues.Add(loopCondition.LoopValues[j].ToString());
							}
                        }
					}

					return colValues;					
				}//end of count

				//if loop does not exceeds max count then get the values from the grid table.
				foreach (System.Data.DataRow row in gridTable.Rows)
				{	
					// Reads the bound DataTable rather than the grid cells, so edits must already
					// be committed with UpdateData.
					colValues.Add(row[colIndex].ToString());
				}

				return colValues;
			}

			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
			return null;
		}

		#region OTHER FUNCTIONS


		
		//This is the event that defines what happens when one of the menu items gets clicked
		// The ToolClickEventArgs contains the tool that was clicked, the point you clicked
		// and the tag object off the control.
		private void contextMenu_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			try
			{
				// Keys must match the toolbar tool keys exactly; an unknown key does nothing.
				switch(e.Tool.Key)  
				{
					
					case "Add Row":
						this.AddRow();
						break;
					
					case "Delete Row":
						this.DeleteRow();
						break;
					
					case "Insert Row":
						this.InsertRow();
						break;
					
					case "Delete Column":
						this.DeleteColumn();
						break;
					
					case "Move Left":
						this.MoveLeft();
						break;
					
					case "Move Right":
						this.MoveRight();
						break;
					
					case "Change Loop Name":
						this.ChangeLoopName();
						break;

					case "Remove Loop Setup":
						this.RemoveLoopSetup();
						break;

					case "Cut":
						this.Cut();
						break;
					
					case "Copy":
						this.Copy();
						break;
					
					case "Paste":
						this.Paste();
						break;
					
					case "Paste Last":
						this.PasteLast();
						break;

					case "Select All":
						this.SelectAll();
						break;

					case "Deselect All":
						this.DeselectAll();
						break;

					case "Change For All Tests":
						this.ApplyForAllTests();
						break;
				}
			}
			catch(Exception ex)
			{
				// Errors here are only traced. Each handler shows its own dialog.
				TraceMessage.Write(this.ToString(), "contextMenu_ToolClick " + ex.Message, TraceMessageType.Exception);
			}
		}

		/// <summary>
		/// Select All function for each active row
		/// </summary>
		private void SelectAll()
		{
			try
			{
				foreach (UltraGridRow loopGridRow in this.loopGrid.Rows)
				{
					// Sets every row's run flag, not only the selected rows. UpdateData then
					// commits the values to gridTable.
					loopGridRow.Cells[1].Value = "True";
				}
                this.loopGrid.UpdateData();
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
		}

		/// <summary>
		/// Deselect All function for each active row
		/// </summary>
		private void DeselectAll()
		{
			try
			{
                foreach (UltraGridRow loopGridRow in this.loopGrid.Rows)
				{
					loopGridRow.Cells[1].Value = "False";
				}
                this.loopGrid.UpdateData();
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
		}


		/// <summary>
		/// Cut all values of the selected Cells/Rows
		/// </summary>
		private void Cut()
		{
			try
			{
                if (this.loopGrid.Selected.Rows.Count > 0)
				{
                    // Copy runs first so the rows are captured before DeleteRow asks for
                    // confirmation. If the user cancels, the clipboard still holds the copy.
                    Copy();
					DeleteRow();
				}
                else if (this.loopGrid.Selected.Cells.Count == 1)
				{
					Copy();
                    // Only the first selected cell is cleared.
                    this.loopGrid.Selected.Cells[0].Value = "";
				}
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
		}

		
		/// <summary>
		/// Copy all values of the selected Cells/Rows
		/// </summary>
		private void Copy()
		{
			try
			{
                if (this.loopGrid.Selected.Rows.Count > 0)
				{
					// Each clipboard item is one row's cell values in grid column order. Paste
					// writes them back by position, so they only fit the column layout they were
					// copied from.
					clipBoard = new ArrayList();
                    foreach (UltraGridRow row in this.loopGrid.Selected.Rows)
					{
						ArrayList rowArray = new ArrayList();
						foreach (UltraGridCell cell in row.Cells)
						{
							rowArray.Add(cell.Value.ToString());
						}
						clipBoard.Add(rowArray);
					}
				}	
                else if (this.loopGrid.Selected.Cells.Count == 1)
				{
					clipBoard = new ArrayList();
                    // A single-cell copy stores a bare string. Paste uses the type of the first
                    // item to tell rows from cells.
                    clipBoard.Add(this.loopGrid.Selected.Cells[0].Value.ToString());
				}

			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
		}


		/// <summary>
		/// Paste all values of the Copied Cells/Rows
		/// </summary>
		private void Paste()
		{
			//The StringArrays in the ArrayList represent the rows that are copied
			//with each item of the StringArray representing the value of a Cell

			// Checking for valid Paster when Just 1 Row is selected
			modified = true;

			
                try
                {
                    // Returning here also skips the UpdateScenarios call at the end.
                    if (this.clipBoard == null)
                        return;

					CopyType clipType = CopyType.None;				

					if (this.clipBoard.Count > 0)
					{
						object item = this.clipBoard[0];

						if (item is ArrayList)
							clipType = CopyType.Row;
						else if (item is String)
							clipType = CopyType.Cell;
					}	

					//--DataRow Addition
					if (clipType == CopyType.Row)
					{
                        if (this.loopGrid.Selected.Rows.Count == 1)
                        {
						    
						    // Only the first loop condition's type is checked. A BY COUNT loop
						    // there blocks every row paste or insert.
						    if(((RALNOZA.QTMApplication.LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT)
						    {	
                                AppMessageDialog.Show("Paste is not a valid operation!\nRemove BY COUNT Loop", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.UIWarning);
						    }
						    else
						    {
							// Get Current Row Index
                            int currRow = this.loopGrid.Rows.IndexOf(this.loopGrid.ActiveRow);
					
							// The rows are rebuilt into a new table so the pasted rows can go in
							// the middle. Columns are copied by name only.
							DataTable copyTable = new DataTable();

							//Adding new Grid Columns to the new table
                            foreach (DataColumn newColumn in gridTable.Columns)
                            {
                                copyTable.Columns.Add(newColumn.ColumnName);
                            }

						   //Adding the existing rows from the grid
					
                           foreach (DataRow gridRow in gridTable.Rows)
                           {	
								// If the insertion occurs at the beginning of the grid	
								if (currRow == 0)
								{
									// When there are no rows in the grid initally, then paste the clipboard values in the grid
									if (copyTable.Rows.Count == currRow)
									{
										// With currRow 0 the clipboard rows go in before the first
										// existing row.
										foreach (ArrayList clipArray in this.clipBoard)
										{
											DataRow newRow = copyTable.NewRow();
											int j=0;
											foreach (string item in clipArray)
											{
												newRow[j]=item;
												j++;
											}
											copyTable.Rows.Add(newRow);
										}
									}							

									// Insert new row at beginning
                                    copyTable.Rows.Add(gridRow.ItemArray);
								}
								// The insertion is neither at the beginning nor at the end of the grid
								else
								{
									// Insert existing row
                                    copyTable.Rows.Add(gridRow.ItemArray);

									// Once currRow existing rows have been copied, the clipboard
									// rows follow. For example, rows A B C with row 2 active and
									// clip X give A B X C. The pasted rows take the active row's
									// index.
									if (copyTable.Rows.Count == currRow)
									{
										// User has choosen to paste the values after the specific row in the grid
										foreach (ArrayList clipArray in this.clipBoard)
										{
											DataRow clipRow = copyTable.NewRow();
											int j=0;
											foreach (string item in clipArray)
											{
												clipRow[j]=item;
												j++;
											}
											copyTable.Rows.Add(clipRow);
										}	
									}
								}
                           }

                           // From here gridTable is a different object, and the grid must be
                           // rebound to it.
                           gridTable = copyTable;

						   //--At this point grid is pointing to the table with data goin into the table and not the datatable directly
						   this.loopGrid.DataSource = gridTable;
                           // Runs after the rebind so the drop-downs attach to the rows the grid
                           // now shows.
                           this.CreateDropDownAllCells(); // Always done after setting the Datasource of the grid

                           this.loopGrid.UpdateData();
                           // Rows[currRow] is now the first pasted row.
                           this.loopGrid.ActiveRow = this.loopGrid.Rows[currRow];
                           this.loopGrid.ActiveRow.Selected = true;

						   LoopChanged = true;
						    }
						} 
                        else if (this.loopGrid.Selected.Rows.Count > 1)
                        {
                            AppMessageDialog.Show("Paste can only be done with 1 row selected.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
						}
					}
					//--ValueAddition
					else if (clipType == CopyType.Cell)
					{
                        // The same copied value goes into every selected cell.
                        foreach (UltraGridCell selectedCell in this.loopGrid.Selected.Cells)
							selectedCell.Value = this.clipBoard[0].ToString();

                        this.loopGrid.UpdateData();
						
					}				
				}
				catch(Exception ex)
				{
                    AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
				}
				
			UpdateScenarios();
		}


		/// <summary>
		/// Paste the last copied value/row at the end of the grid
		/// </summary>
		private void PasteLast()
		{
			modified = true;
			try
			{
				// Checking for valid Paster when Just 1 Row is selected
                if (this.loopGrid.Selected.Rows.Count == 1)
				{
					if (this.clipBoard != null)
					{
                        if (((RALNOZA.QTMApplication.LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT)
						{	
                            AppMessageDialog.Show("Paste is not a valid operation!\nRemove BY COUNT Loop", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
						}
						else
						{
                        // Rows are added to the bound table directly, with no rebuild, so they
                        // always land at the end. The single selected row only gates the action.
                        foreach (ArrayList clipArray in this.clipBoard)
						{
                            //Paste at the end of grid always
							DataRow newRow = gridTable.NewRow();

							int j=0;
							foreach (string item in clipArray)
							{
								newRow[j]=item;
								j++;
							}
							gridTable.Rows.Add(newRow);
						}

					    this.CreateDropDownAllCells();
					
                        this.loopGrid.UpdateData();
                        // The active row becomes the last appended row.
                        this.loopGrid.ActiveRow = this.loopGrid.Rows[this.loopGrid.Rows.Count - 1];
                        this.loopGrid.ActiveRow.Selected = true;

						LoopChanged = true;
						}
					}
                }
                else if (this.loopGrid.Selected.Rows.Count > 1)
                {
                    AppMessageDialog.Show("Paste can only be done with 1 row selected.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);                
                }						
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
			UpdateScenarios();
		}

		private void RemoveLoopSetup()
		{
			if (DialogResult.Yes == AppMessageDialog.Show("Loop Scenarios will be deleted.\nDo you want to continue?",
				"QSPR - Loop Scenarios", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning))
			{
				// Reset runs only on Yes.
				Reset();
				LoopChanged = true;
			}
		}

		/// <summary>
		/// Add new row to the end of the grid
		/// </summary>
		private void AddRow()
		{
			// Checking for maxLoopCounts Exceeds or not
			if (IsExceedMaxLoopCount(loopScenario))
			{
                // Over the limit the grid shows no editable scenarios, so rows cannot be added
                // here.
                AppMessageDialog.Show("Loop already exceed max loop conditions, please edit loop conditions from above fields.", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
				return;
			}

			modified = true;
			try
			{
				// A row needs at least one column beyond the first.
				if (gridTable.Columns.Count > 1)
				{
					// check for byCount Type 
					if(((RALNOZA.QTMApplication.LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT)
					{
                        AppMessageDialog.Show("Adding Scenario is not a valid operation!\nRemove BY COUNT Loop for Adding more Scenarios", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
					}
					else
					{
					//Create a new row to the grid
					DataRow row = gridTable.NewRow();

					// New scenarios start with the run flag set.
					row[1] = "true";

					gridTable.Rows.Add(row);

					LoopChanged = true;
					}
				}
				else
				{
                    AppMessageDialog.Show("No Columns Present for adding Scenarios", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                }

				UpdateScenarios();
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
		}


		/// <summary>
		/// Delete the selected row from the grid
		/// </summary>
		private void DeleteRow()
		{
			modified = true;
			if (gridTable.Rows.Count > 0)
			{
				//When row(s) are selected, give a warning before deleting
				DialogResult result;

                // The prompt counts the grid's selected rows. With none selected the message is
                // empty.
                int rows = this.loopGrid.Selected.Rows.Count;
				string strMsg = "";
				if (rows > 1)
                    strMsg = rows + " rows will be deleted";
				else if (rows == 1)
					strMsg = "1 row will be deleted";

                result = AppMessageDialog.Show(this, strMsg, "QSPR - Confirm Row Deletion", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
				
				if (result == DialogResult.OK)
				{
					try
					{
                        // false suppresses the grid's own prompt, because confirmation was already
                        // asked above.
                        this.loopGrid.DeleteSelectedRows(false);
						LoopRowDeleted = true;

						//if all rows are deleted
                        if (this.loopGrid.Rows.Count == 0)
						{
							// Deleting the last scenario clears the whole loop setup.
							Reset();
						}

					}
					catch(Exception ex)
					{
                        AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
					}
				}
			}
			UpdateScenarios();
		}

		/// <summary>
		/// Insert new row to the position of the selected row.  If no row is selected, the row is inserted at position 0.
		/// </summary>
		private void InsertRow()
		{
			modified = true;
			try
			{
				//You can only insert a row if one in selected
                if (this.loopGrid.Selected.Rows.Count == 1)
				{
					// -1 means no column was highlighted, so no cell is reactivated after the
					// insert.
					int colIndex = -1;
					int currRow = 0;
                    if ((object)currentCol != null)
					{
						colIndex = currentCol.Index;
					}

					// check for byCount Type 
					if(((RALNOZA.QTMApplication.LoopCondition)loopScenario.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT) 
					{
                        AppMessageDialog.Show("Adding Scenario not a valid operation!\nRemove BY COUNT Loop for Adding more Scenerios", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Error);
					}
					else
					{
					// Get Current Row Index
                    currRow = this.loopGrid.Rows.IndexOf(this.loopGrid.ActiveRow);					
					
					// Same rebuild as Paste, but the insert is one default row with the run flag
					// set, placed at the active row's index.
					DataTable insertedTable = new DataTable();

					//Adding new Grid Columns to the new table
					foreach (DataColumn newColumn in gridTable.Columns)
					{
						insertedTable.Columns.Add(newColumn.ColumnName);
					}

					//Adding the existing rows from the grid
					foreach (DataRow gridRow in gridTable.Rows)
					{						
						// If the insertion occurs at the beginning of the grid
						if (currRow == 0)
						{								
							// When there are no rows in the grid initally, then paste the current default row in the grid
							if (insertedTable.Rows.Count == currRow)
							{
								DataRow newRow = insertedTable.NewRow();
								newRow[1] = "true";
								insertedTable.Rows.Add(newRow);
							}
							// Insert existing row
							insertedTable.Rows.Add(gridRow.ItemArray);
						}
						// Otherwise....
						else
						{
							// Insert existing row
							insertedTable.Rows.Add(gridRow.ItemArray);

							if (insertedTable.Rows.Count == currRow)
							{
								DataRow clipRow = insertedTable.NewRow();
								clipRow[1] = "true";
								insertedTable.Rows.Add(clipRow);
							}
						}
					}

					gridTable = insertedTable;
					this.loopGrid.DataSource = gridTable;

                    // The inserted row is at currRow, so it becomes active and selected.
                    this.loopGrid.ActiveRow = this.loopGrid.Rows[currRow];
                    this.loopGrid.ActiveRow.Selected = true;

					LoopChanged = true;					
					}

					// The column index is kept across the rebind so the same column's cell is
					// activated in the new row.
					this.CreateDropDownAllCells();
					if (colIndex != -1)
                        this.loopGrid.Rows[currRow].Cells[colIndex].Activate();
				}
                else if (this.loopGrid.Selected.Rows.Count > 1)
                {
                    AppMessageDialog.Show("Insertion is done when only 1 row is selected!", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
				}
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
			UpdateScenarios();
		}

		
		/// <summary>
		/// Create the drop down cells for loopValues for all columns except RunLoop and Description
		/// </summary>
		private void CreateDropDownAllCells()
		{
			try
			{
                foreach (UltraGridRow loopRow in this.loopGrid.Rows)
				{
					foreach (UltraGridCell cell in loopRow.Cells)
					{
						// Grid columns from 4 on map one-to-one to LoopConditions. Column 4 is
						// condition 0.
						int index = cell.Column.Index - 4;
						if (index > -1)	//ignore RunLoop and Description
						{
							RALNOZA.QTMApplication.LoopCondition loopCondition = (RALNOZA.QTMApplication.LoopCondition)loopScenario.LoopConditions[index];
							// Each loop cell offers the values of the condition for its column.
							CreateDropDownCell(cell, loopCondition.TestIndex, loopCondition.ParamName);
						}
					}
				}
			}
			catch
			{
				//somehow it goes and reopens the closed LoopSetup window and gets errors because loopGrid is no longer alive.
			}
		}


		/// <summary>
		/// Delete the column
		/// </summary>
		private void DeleteColumn()
		{
			Cursor.Current=Cursors.WaitCursor;
			modified = true;
			try
			{
                if ((object)currentCol != null)
				{
					DialogResult result;
                    result = AppMessageDialog.Show(this, currentCol.Header.Caption + " Loop will be DELETED", "Confirm Column Deletion", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
					
					if (result == DialogResult.OK)
					{
						// The table column is removed before the condition, and both use the same
						// offset of 4.
						int delColIndex = currentCol.Index;
						
						//Deletes the column in the grid (which means deletes the corresponding column of the datatable)
						gridTable.Columns.RemoveAt(delColIndex);
										
						//Delete the condition in the scenario list
						if (delColIndex != -1)
						{
							loopScenario.DeleteLoopCondition(delColIndex - 4);
							ResetTextBoxes();
						}
					}
				}
				// Only the four fixed columns remain, so no loop is left and the setup is reset.
				if (gridTable.Columns.Count == 4)
				{
					Reset();
				}

				//need to reset highlighted cell
				currentCol = null;

				UpdateScenarios();

                if (this.loopGrid.Rows.Count > 0)
				{
                    // Column 4 is the first loop column after the fixed ones.
                    this.loopGrid.Rows[0].Cells[0].Activate();
                    this.loopGrid.Rows[0].Cells[4].Activate();
				}

				if (clipBoard != null && clipBoard.Count > 0)
				{
					object item = clipBoard[0];
				
					// Row clipboards depend on column positions, so they are dropped once the
					// layout changes. A single-cell copy is kept.
					if (item is ArrayList)
						this.clipBoard = null;
				}
				
				LoopChanged = true;
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
			Cursor.Current=Cursors.Default;
		}


		/// <summary>
		/// Move column left 1 position
		/// </summary>
		private void MoveLeft()
		{
			Cursor.Current=Cursors.WaitCursor;
			modified = true;
			try
			{
                if ((object)currentCol != null && currentCol.Index > 4)
				{
					int colIndex = currentCol.Index;
					
					//Move column position
					if (colIndex != -1)
					{
						//Move the condition in the scenario list
						loopScenario.MoveConditionLeft(colIndex - 4);
						// The condition order is already swapped. Rebuilding from the left
						// neighbour on recreates both swapped columns and every column after them.
						UpdateGridFromIndex(colIndex - 1);
				
						ResetTextBoxes();
					}

                    this.loopGrid.Rows[0].Cells[colIndex - 1].Activate();

                    // The rebuilt columns are new objects, so currentCol is taken from the moved
                    // column's new position.
                    currentCol = this.loopGrid.Rows[0].Cells[colIndex - 1].Column;

					if (clipBoard != null && clipBoard.Count > 0)
					{
						object item = clipBoard[0];
				
						if (item is ArrayList)
							this.clipBoard = null;
					}

					LoopChanged = true;
				}
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Move left", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
			Cursor.Current=Cursors.Default;
		}


		/// <summary>
		/// Move column to right by 1 position
		/// </summary>
		private void MoveRight()
		{
			Cursor.Current=Cursors.WaitCursor;
			modified = true;
			try
			{
                if ((object)currentCol != null)
				{
					int colIndex = currentCol.Index;
					
					//Move column position
					if (colIndex != -1)
					{
						//Move the condition in the scenario list
						loopScenario.MoveConditionRight(colIndex - 4);
						// After a right move the first changed column is the current one, so the
						// rebuild starts there.
						UpdateGridFromIndex(colIndex);

						ResetTextBoxes();
					}

                    // The moved column now sits one place to the right.
                    this.loopGrid.Rows[0].Cells[colIndex + 1].Activate();

                    currentCol = this.loopGrid.Rows[0].Cells[colIndex + 1].Column;

					if (clipBoard != null && clipBoard.Count > 0)
					{
						object item = clipBoard[0];
				
						if (item is ArrayList)
							this.clipBoard = null;
					}

					LoopChanged = true;
				}
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Move right", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
			Cursor.Current=Cursors.Default;
		}


		/// <summary>
		/// Reinitialize the columns in the grid after the column index
		/// </summary>
		/// <param name="Index"></param>
		private bool UpdateGridFromIndex(int Index)
		{
			try
			{
				// Drops every table column from Index on. The loop below then re-adds them from
				// loopScenario, so grid order follows condition order. For example, with Index 5
				// and 3 conditions, conditions 1 and 2 are appended again.
				while (gridTable.Columns.Count > Index) 
				{
					gridTable.Columns.RemoveAt(Index);
				}

				//put the columns back with the updated loop condition order
				for (int i = Index - 4; i < loopScenario.Count; i++)
				{
					RALNOZA.QTMApplication.LoopCondition loopCondition = (RALNOZA.QTMApplication.LoopCondition)loopScenario.LoopConditions[i];
					AppendColumn(loopCondition, loopCondition.LoopValues);
				}
		
				AddRowID(); //add the row number

				return true;
			}
			catch (Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - UpdateGridFromIndex", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
				// The error dialog has already been shown when this returns false.
				return false;
			}
		}

		/// <summary>
		/// Change the name of the header
		/// </summary>
		private void ChangeLoopName()
		{
			try
			{
				modified = true;
				if (gridTable.Columns.Count > 4)
				{
					//open textbox next to the dropdown allow the user to edit the names
					lblNewColumnName.Visible = true;
					this.txtColumnName.Visible = true;
					this.txtColumnName.Focus();
					// currentCol maps to its condition through the same offset of 4.
					string name = ((RALNOZA.QTMApplication.LoopCondition)loopScenario.LoopConditions[currentCol.Index - 4]).LoopName;
					if (name.EndsWith("UL") || name.EndsWith("LL"))
					{
						// A trailing "UL" or "LL" is hidden while editing, so "VccUL" shows as
						// "Vcc". oldColumnName keeps the full name.
						this.txtColumnName.Text = name.Substring(0, name.Length - 2);
					}
					else
					{
						this.txtColumnName.Text = name;
					}

					oldColumnName = name;
				}
				else
                    AppMessageDialog.Show("No Columns Present!", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Information);

				userEdited = false;
			}
			catch(Exception ex)
			{
                AppMessageDialog.Show("ERROR: " + ex.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
			}
		}
		#endregion
	}


}
