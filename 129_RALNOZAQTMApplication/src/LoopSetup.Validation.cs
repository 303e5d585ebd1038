/*
 * Checks the loop-setup form's inputs and copies them into a LoopCondition before the loop is
 * stored. ValidateConditions is the entry point and branches on the selected radio option:
 * start/stop/step, list, count or time. The first two hand off to ValidateSSS or
 * ValidateListValues, which throw on bad input so that the caller can show the message. The list
 * branch can first fill textList from a delimited file through GetLoopValuesFromFile and
 * GetRowsFromFile. IsExceedMaxLoopCount is a separate static check on the total number of loop
 * values.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMInterface;
using RALNOZA.UI.Plus;



#endregion

namespace RALNOZA.QTMApplication
{
    public partial class LoopSetup : System.Windows.Forms.Form
	{
        #region Public Methods

        /// <summary>
        /// Returns true only when every check for the selected option passes; on the first failure
        /// it shows a dialog and returns false. The passed loop may be partly filled by then.
        /// Errors not handled by the inner blocks are traced and reported by the outer catch.
        /// </summary>
        private bool ValidateConditions(ref LoopCondition loop, UltraButton button)
		{
             try
			{
				// if Loop Condition is not COUNT or TIME 
				//		then 
				//			 Test name and Parameter name should be present
				//		else 
				//			 Loop Count or time values should be present
				//
				if (!this.radioCount.Checked && !this.radioTime.Checked)
				{
					// The following codition check is added to stop creating more than one Loop Count or loop time
					// As Loop Count and Loop time acts against all test we need to have only one condition.
					//

					if (this.loopScenario.Count > 0)
						if ((this.loopScenario.LoopConditions[0] as LoopCondition).LoopType == LoopTypes.BYCOUNT)
						{
							// Only the first stored condition is inspected. A count or time loop
							// applies to all tests, so once one is stored, no test or parameter
							// condition can be added until it is deleted.
							AppMessageDialog.Show("Loop BYCOUNT exists, delete this Loop to add other loop conditions.", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							return false;
						}

					if (this.loopScenario.Count > 0)
						if ((this.loopScenario.LoopConditions[0] as LoopCondition).LoopType == LoopTypes.BYTIME)
						{
							AppMessageDialog.Show("Loop BYTIME exists, delete this Loop to add other loop conditions.", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							return false;
						}


					// Test and parameter conditions read SelectedNodes[0] of both trees later, so
					// each tree needs a selection here.
					if (this.treeTest.SelectedNodes.Count == 0 || this.treeParam.SelectedNodes.Count == 0)
					{
						AppMessageDialog.Show("Select a Test and a parameter", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.UIWarning);
						return false;
					}
				}
				// Validations
				//	- Loop Name 
				//  - Loop Values
				if (this.txtLoopName.Text.Trim().Length == 0)
				{
                    AppMessageDialog.Show("Loop name cannot be empty.", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Error);
					return false;
				}

				// SC00047316 start, check for invalid character in Loop name, do not allow "_"
				string[] loopNameParts = this.txtLoopName.Text.Trim().Split('_');

				// The name is split on '_', so any underscore gives more than one part and the
				// name is rejected; "A_B" splits into two parts.
				if (loopNameParts.Length > 1)
				{
                    AppMessageDialog.Show("Loop name cannot have UNDERSCORE '_'", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
					return false;
				}

				// SC00047316 ends

				loop.LoopName = this.txtLoopName.Text.Trim();
				ParameterCls tParam;

				// Boolean parameters are rejected before any parsing, because ValidateDataTypeSSS
				// returns false only for that type.
				if (this.radioSSS.Checked)
				{
					tParam = (ParameterCls)treeParam.SelectedNodes[0].Tag;

					if (!ValidateDataTypeSSS(tParam))
					{
						AppMessageDialog.Show(tParam.DataType 
							+ " data type not valid for Start, Stop, Step type parameter.", "QSPR - Loop Error", 
                            MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
						return false;
					}


					// For parameters that are not user-defined, any parse failure in ValidateSSS
					// ends validation, and no default is offered.
					if (tParam.Type != IOType.USER_DEFINED)
					{
						try
						{
							ValidateSSS(tParam, loop);
						}
						catch(Exception excep)
						{
							AppMessageDialog.Show("Error Calcuating Start, Step, Stop values " + excep.Message, 
								"QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Exception);
							return false;
						}
					}
					else
					{
						// For user-defined parameters, an empty start/stop/step box goes straight
						// to the default-value path instead of being an error.
						bool bDefault = false;
						try
						{
							if (this.textSSS.Text.Trim().Length != 0)
							{
								ValidateSSS(tParam, loop);

							}
							else
							{
								bDefault = true;
							}
						}
						catch(Exception excep)
						{
							// The default-value option is offered only when gridTable already has
							// rows; otherwise the parse error is final.
							if (gridTable.Rows.Count > 0)
							{
								DialogResult dResult = AppMessageDialog.Show("Error Calculating Start, Stop, Step values.\nDo you want to include default values?", "QSPR - Loop Error",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.UIWarning);
								if (dResult == DialogResult.Yes)
								{
									bDefault = true;
								}
								else
								{
									return false;
								}
							}
							else
							{
								AppMessageDialog.Show("Error Calculating Start, Stop, Step values " + excep.Message, "QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
								return false;
							}
						}

						try
						{
							// CreateDefaultValueLoop receives the trimmed caption of the clicked
							// button along with the loop and the parameter.
							if (bDefault)
							{
								this.CreateDefaultValueLoop(loop, tParam, button.Text.Trim());
							}
						}
						catch(Exception excep)
						{
							AppMessageDialog.Show("Error Calcuating Start, Stop, Step values " + excep.Message, 
								"QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Exception);
							return false;
						}
					}

				}

				// When values come from a file, the file is read, the selected column's values are
				// written into textList, and the list is then checked exactly like typed input.
				if (this.radioList.Checked)
				{
					string loopDetails = "";
					if (this.chkListFromFile.Checked)
					{
						if (this.txtFilename.Text.Trim().Length == 0)
						{
							AppMessageDialog.Show("File Name cannot be empty.", "QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							this.txtFilename.Focus();
							return false;
						}

						string loopFilename = this.txtFilename.Text.Trim();

						// With this option, txtFilename holds a global variable name. Its
						// non-empty value becomes the path to read.
						if (this.chkFileNameFromGV.Checked)
						{
							string gvValue;
							if (GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(this.txtFilename.Text.Trim(), out gvValue) 
								&& !String.IsNullOrEmpty(gvValue))
							{
								loopFilename = gvValue;
							}
							else
							{
								AppMessageDialog.Show("Global Variable: " + loopFilename + " has invalid value.",
                                    "QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
								return false;
							}
						}

						// The existence check runs on the resolved path, so a global variable that
						// names a missing file is reported here.
						if (!File.Exists(loopFilename))
						{
							AppMessageDialog.Show("File " + loopFilename + " not found.", "QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							this.txtFilename.Focus();
							return false;
						}

						if (this.cmbFileColumnName.Text.Trim().Length == 0)
						{
							AppMessageDialog.Show("Column name cannot be empty.", "QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							this.cmbFileColumnName.Focus();
							return false;
						}

						string sLoopValuesStr;
						string errorMessage;

						// The radioFileType value is passed as the delimiter name;
						// GetLoopValuesFromFile treats "Tab" as a tab and anything else as a
						// comma.
						if (LoopSetup.GetLoopValuesFromFile(loopFilename, this.cmbFileColumnName.Text.Trim(),
							this.radioFileType.Value.ToString(), out sLoopValuesStr, out errorMessage))
						{
							this.textList.Text = sLoopValuesStr;
						}
						else
						{
							AppMessageDialog.Show(errorMessage, "QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							return false;
						}

						// The stored details keep the raw txtFilename text, not the resolved path,
						// so a global variable name is saved as typed. Four fields are joined with
						// the "@#$%" separator. For typed lists this stays empty.
						loopDetails = this.radioFileType.Value.ToString() + "@#$%" + this.txtFilename.Text.Trim() + "@#$%"
							+ this.cmbFileColumnName.Text.Trim() + "@#$%" + this.chkFileNameFromGV.Checked.ToString();
					}

					loop.LoopDetails = loopDetails;

					// The list branch reads the parameter tree's first selected node again,
					// independently of the start/stop/step branch.
					tParam = (ParameterCls)treeParam.SelectedNodes[0].Tag;
					if (tParam.Type != IOType.USER_DEFINED)
					{
						try
						{
							ValidateListValues(tParam, loop);
						}
						catch(Exception excep)
						{
							AppMessageDialog.Show("Error Calculating List " + excep.Message, "QSPR - Loop Error", 
								MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Exception);
							return false;
						}
					}
					else
					{
						bool bDefault = false;
						// For user-defined parameters, an empty list falls back to the
						// default-value path, as in the start/stop/step case.
						if (this.textList.Text.Trim().Length != 0)
						{
							try
							{
								ValidateListValues(tParam, loop);
							}
							catch(Exception ex)
							{
								if (gridTable.Rows.Count > 0)
								{
									DialogResult dResult = AppMessageDialog.Show("Error Calculating List Values.\nDo you want to include default values?", "QSPR - Loop Setup",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.UIWarning);
									if (dResult == DialogResult.Yes)
									{
										bDefault = true;
									}
									else
									{
										return false;
									}
								}
								else
								{
									AppMessageDialog.Show("Error Calculating List Values" + ex.Message, "QSPR - Loop Setup",
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
									return false;

								}
							}
						}
						else
						{
							bDefault = true;
						}
						try
						{
							if (bDefault)
							{
								this.CreateDefaultValueLoop(loop, tParam, button.Text.Trim());
							}
						}
						catch(Exception excep)
						{
							AppMessageDialog.Show("Error Calcuating list values " + excep.Message, 
								"QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Exception);
							return false;
						}
					}
				}

				// A count loop always has the Int data type and no test or parameter. The count is
				// kept as text in OriginalValue.
				if (this.radioCount.Checked)
				{
					string loopDetails = "";
					loop.LoopType = LoopTypes.BYCOUNT;
					loop.DataType = DataType.Int;
					loop.IgnoreIntermediateResults = this.chkIgnoreIntermediateResults.Checked;

					// In this mode cmbLoopCount holds a global variable name. Its value must parse
					// as Int32; a value of "25" stores OriginalValue "25" and details "True@#$%"
					// followed by the name.
					if (this.chkLoopCountFromGV.Checked)
					{
						int loopCountValue = 0;
						if (this.cmbLoopCount.Text.Trim().Length != 0)
						{

							string gName = this.cmbLoopCount.Text.Trim();
							string gValue;
							if (GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(gName, out gValue) 
								&& !String.IsNullOrEmpty(gValue))
							{
								if (!Int32.TryParse(gValue, out loopCountValue))
								{
									AppMessageDialog.Show("Global Variable: " + gName + " does not contain a valid loop count value.",
										"QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
									return false;
								}

								loop.OriginalValue = loopCountValue.ToString();
								loopDetails = this.chkLoopCountFromGV.Checked.ToString() + "@#$%" + this.cmbLoopCount.Text.Trim();

							}
							else
							{
								AppMessageDialog.Show("Global Variable: " + gName + " has invalid value.",
									"QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
								return false;
							}
						}
						else
						{
							AppMessageDialog.Show("Count Value cannot be empty.", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							return false;
						}
					}
					else
					{
						if (this.cmbLoopCount.Text.Trim().Length != 0)
						{
							try
							{
								int loopCountValue = Int32.MaxValue;
								// The LOOP_FOREVER text is stored unchanged. Any other text must
								// parse as Int32, or the catch shows the parse error.
								if (this.cmbLoopCount.Text.Trim() != LOOP_FOREVER)
								{
									loopCountValue = Int32.Parse(this.cmbLoopCount.Text);
									loop.OriginalValue = loopCountValue.ToString();
								}
								else
								{
									loop.OriginalValue = LOOP_FOREVER;
								}
							}
							catch(Exception excep)
							{
								AppMessageDialog.Show("Error Calcuating Count " + excep.Message, "QSPR - Loop Setup", 
									MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Exception);
								return false;
							}
						}
						else
						{
							AppMessageDialog.Show("Count Value cannot be empty.", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							return false;
						}
					}

					// Literal counts leave LoopDetails empty; only the global variable form
					// records anything.
					loop.LoopDetails = loopDetails;
				}
				else if (this.radioTime.Checked)
				{
					string loopDetails = "";
					loop.LoopType = LoopTypes.BYTIME;
					loop.DataType = DataType.Int;
					loop.IgnoreIntermediateResults = this.chkIgnoreIntermediateResults.Checked;

					// timeTxt is read as a global variable name only in this mode. The value must
					// parse as Int32 and is stored as OriginalValue.
					if (this.chkLoopTimeFromGV.Checked)
					{
						int loopTimeValue = 0;
						string gName = this.timeTxt.Text.Trim();
						string gValue;
						if (GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(gName, out gValue) 
							&& !String.IsNullOrEmpty(gValue))
						{
							if (!Int32.TryParse(gValue, out loopTimeValue))
							{
								AppMessageDialog.Show("Global Variable: " + gName + " does not contain a valid loop count value.",
									"QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
								return false;
							}

							loop.OriginalValue = loopTimeValue.ToString();
							// Details join the hours/minutes choice, the flag and the variable
							// name with "@#$%". In non-GV mode only the hours/minutes choice is
							// kept.
							loopDetails = this.radioHoursMinutes.Value.ToString()
								+ "@#$%" + this.chkLoopTimeFromGV.Checked.ToString() + "@#$%"
								+ this.timeTxt.Text.Trim();
						}
						else
						{
							AppMessageDialog.Show("Global Variable: " + gName + " has invalid value.",
									"QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
							return false;
						}

					}
					else
					{
						try
						{
							// A fixed time comes from the numeric up-down control.
							loop.OriginalValue = this.numericUpDownTime.Value.ToString();
							loopDetails = this.radioHoursMinutes.Value.ToString();
						}
						catch (Exception excep)
						{
							AppMessageDialog.Show("Error In Time: " + excep.Message, "QSPR - Loop Setup", 
								MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Exception);
							return false;
						}
					}

					loop.LoopDetails = loopDetails;
				}

				// LoopType was set either by ValidateSSS or ValidateListValues, or by the branches
				// above. Only non-count, non-time loops get the test and parameter identity copied
				// from the tree selections.
				if (loop.LoopType != LoopTypes.BYCOUNT && loop.LoopType != LoopTypes.BYTIME)
				{
					loop.TestName = treeTest.SelectedNodes[0].Text;
					loop.ParamName = treeParam.SelectedNodes[0].Text;
					BaseTest tTest = (BaseTest)treeTest.SelectedNodes[0].Tag;
					loop.TestIndex = tTest.Index;

					// The 2D index text is copied only while its textbox is visible and is not
					// checked here.
					if (this.txt2DArrayIndex.Visible)
					{
						loop.Array2DIndex = this.txt2DArrayIndex.Text;
					}


				}
			}
			catch (Exception excep)
			{
				// The failure is written to the trace log before the dialog is shown, so it is
				// recorded even though the user only sees the message.
				TraceMessage.Write(this.ToString(), "ValidateConditions " + excep.Message, TraceMessageType.Exception);
				AppMessageDialog.Show("Error validating loop condition " + excep.Message, "QSPR - Loop Error",
					MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Exception);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads one named column from a delimited text file and returns its values joined by
		/// commas. On failure it returns false, with the reason in errorMessage. The first
		/// non-blank line is the header.
		/// </summary>
		public static bool GetLoopValuesFromFile(string fileName, 
			string columnName, 
			string delimiterString,
			out string strValues, 
			out string errorMessage)
		{
			strValues = "";
			errorMessage = "";

			try
			{
				char delimiter = ',';

				if (delimiterString == "Tab")
				{
					delimiter = '\t';
				}

				ArrayList rows = LoopSetup.GetRowsFromFile(fileName);
				// An empty or all-blank file makes rows[0] throw. The outer catch then returns
				// false with that exception's message.
				string[] names = ((string)rows[0]).Split(delimiter);
				int column = -1;
				// The loop does not break, so if a header name repeats, the last matching column
				// is used.
				for (int i = 0; i < names.Length; i++)
				{
					if (names[i].Trim() == columnName.Trim())
					{
						column = i;
					}
				}
				if (column == -1)
				{
					errorMessage = "Column " + columnName + " not found in the file.";
					return false;
				}
				// Data rows start at index 1. The first row sets the string, and each later row
				// appends a comma and its value.
				for (int iLoop = 1; iLoop < rows.Count; iLoop++)
				{
					string[] values = ((string)rows[iLoop]).Split(delimiter);

					try
					{
						if (iLoop == 1)
						{
							strValues = values[column];
						}
						else
						{
							strValues += "," + values[column];
						}
					}
					catch
					{
						// A row too short to have the column adds a lone comma. With header "A,B"
						// and rows "1,2" and "3", column B gives "2,".
						strValues += ",";
					}
				}
				return true;
			}
			catch(Exception e)
			{
				// errorMessage is still empty at this point, so the result is just the exception
				// message.
				errorMessage = errorMessage + e.Message;
				return false;
			}

		}

		/// <summary>
		/// Returns the file's lines in order, minus empty or whitespace-only ones. Lines are kept
		/// untrimmed. FileShare.ReadWrite lets the file be read while another process has it open
		/// for writing.
		/// </summary>
		public static ArrayList GetRowsFromFile(string filename)
		{
			ArrayList rows = new ArrayList();
			// Read the non-empty lines of the file.
			using(FileStream fsChannel = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				using (StreamReader srChannel = new StreamReader(fsChannel))
				{
					string str;
					// ReadLine returns null at end of stream, which ends the loop.
					while ((str = srChannel.ReadLine())!= null)
					{
						if (str.Trim().Length > 0) 
						{
							rows.Add(str);
						}
					}
				}
			}
			return rows;
		}

		/// <summary>
		/// Adds up the value counts of every condition and returns true when the sum is above
		/// 20000. Null input or an empty scenario returns false.
		/// </summary>
		public static bool IsExceedMaxLoopCount(LoopScenarioValues loopValues)
		{
			// Limit Loop viewer to 20000 rows.
			try
			{
				if(loopValues != null
					&& loopValues.LoopConditions.Count > 0)
				{
					int count = 0;
					for(int i=0; i < loopValues.LoopConditions.Count; i++)
						count += (loopValues.LoopConditions[i] as LoopCondition)
                            .LoopValues.Count;
					// The limit is on the total, so three conditions of 7000 values each (21000)
					// exceed it even though no single one does.
					if(count > 20000)
						return true;
				}
			}
			catch(Exception excep)
			{
				// Exceptions are only traced, and the method then returns false, as if the limit
				// were not exceeded.
				TraceMessage.Write("LoopSetup", "IsExceedMaxLoopCount " 
                    + excep.Message, TraceMessageType.Exception);
			}
			
			return false;
		}

		#endregion

		#region Private methods-LoopList

		/// <summary>
		/// Checks the typed list against the parameter's data type and fills in the loop's type,
		/// array index, data type and original value. Any failure is rethrown as a new exception
		/// that carries only the message.
		/// </summary>
		private void ValidateListValues(ParameterCls tParam, LoopCondition loop)
		{
			try
			{
				string defaultValueFromTarget = "";

				// first only remove eol type things in list before check for values..
				this.textList.Text = this.textList.Text.Replace("\r\n", ","); 
				
				//check for cr lf, then check for commas too
				string[] paramList = this.textList.Text.Split(',');

				// textList has by now been rewritten with line breaks turned into commas, so
				// one-value-per-line input such as "1\r\n2" becomes "1,2". The textbox shows this
				// rewritten text.
				if (this.textList.Text.Trim().Length > 0 ) 
				{
					foreach(string str in paramList)
					{
						loop.DataType = tParam.DataType;
						loop.IsNullable = tParam.IsNullable;
						// Blank entries, such as those between doubled commas, are skipped.
						if (str.Trim() == "") continue;

							// Per-item type checks run only for parameters whose display hint is
							// DEC or HEX. Other hints skip straight to ValidateValues.
							if ((tParam.DisplayHint == (int)QTMInterface.DisplayHints.HIVE_DISPHINT_DEC 
								|| tParam.DisplayHint == (int)QTMInterface.DisplayHints.HIVE_DISPHINT_HEX)) 
							{
								switch(loop.DataType)
								{
									case DataType.Int:
									{
										// The parsed results are discarded; each parse matters
										// only because it throws on text that does not match the
										// type.
										int.Parse(str.Trim());
										break;
									}
									case DataType.Int64:
									{
										// Int64 entries are parsed as hexadecimal, so "1F" passes
										// but "0x1F" throws.
										int.Parse(str.Trim(),System.Globalization.NumberStyles.HexNumber);
										break;
									}
									case DataType.Single: 
									{
										double.Parse(str.Trim(),System.Globalization.CultureInfo.InvariantCulture);
										break;
									}
									case DataType.Byte:
									{
										byte.Parse(str.Trim());
										break;
									}
									case DataType.Boolean:
									{
										Convert.ToBoolean(str.Trim());
										break;
									}
								}
							}
					}

					// ValidateValues receives the whole list text, and its return value becomes
					// the loop's OriginalValue.
					loop.LoopType = LoopTypes.LIST;
					defaultValueFromTarget = ValidateValues(tParam, this.textList.Text, loop.LoopType);
				}
				else // use default value
				{
					// An empty list still becomes a LIST loop. Its original value is the
					// parameter's current value only for single-element parameters.
					loop.LoopType = LoopTypes.LIST;
					if (tParam.NoOfElements == 1)
					{
						defaultValueFromTarget = tParam.Value;
					}
					else
					{
						defaultValueFromTarget = "";
					}
				}

				// ArrayIndex is -1 when "All" elements are chosen, and the chosen index otherwise.
				// Scalar parameters get -2.
				if (tParam.NoOfElements > 1)
				{
					if (this.cmParamterIndex.Value.ToString() == "All")
						loop.ArrayIndex = -1;
					else
						loop.ArrayIndex = Convert.ToInt32(this.cmParamterIndex.Value.ToString());
				}
				else
				{
					loop.ArrayIndex = -2;
				}
				loop.DataType = tParam.DataType;
				loop.IsNullable = tParam.IsNullable;
				loop.OriginalValue = defaultValueFromTarget;
			}
			catch(Exception excecp)
			{
				// Callers show only the message text, so it is carried over in a new exception.
				throw new Exception(excecp.Message);
			}
		}

		/// <summary>
		/// Throws unless the text is exactly two comma-separated integers. "1,2" passes, while "1"
		/// or "1,2,3" fail the count check and "a,2" fails parsing.
		/// </summary>
		private void Validate2DArryIndex(string loopIndex)
		{
			// Should be in the format 
			// row index, col index
			string[] pArray = loopIndex.Split(',');

			if(pArray.GetLength(0) != 2)
			{
				throw new Exception("Array index should be in the format row,col");
			}

			int retNum = 0;
			// The parsed number is discarded; only the success of the parse matters.
			if(!Int32.TryParse(pArray[0], out retNum) || !Int32.TryParse(pArray[1], out retNum))
			{
				throw new Exception("Array index should be in the format row,col");
			}
		}
		#endregion

		#region Private Methods-Loop Start, Stop, Step

		/// <summary>
		/// Same flow as ValidateListValues but for a start,stop,step triple, and every value is
		/// checked regardless of display hint. An empty box gives a LIST loop rather than
		/// STARTSTOPSTEP.
		/// </summary>
		private void ValidateSSS(ParameterCls tParam, LoopCondition loop)
		{
			try
			{
				string defaultValueFromTarget = "";

				//split start, step, stop based on commas
				//and verify that all values parse for the data type

				string[] paramList = tParam.Constraints.Split(';');

				// A non-empty box must split into exactly three comma parts. Otherwise an
				// exception with an empty message is thrown, so the caller's dialog shows only its
				// own prefix.
				if (this.textSSS.Text.Trim().Length > 0) 
				{
					//the textbox is not empty
					//so validate it for correctness
					string[] sssvals = this.textSSS.Text.Trim().Split(',');
					
					//the array has to be of length 3
					if (sssvals.Length != 3)
						throw new Exception("");

					// Boolean has no case here; ValidateDataTypeSSS has already rejected it on the
					// path from ValidateConditions.
					switch(tParam.DataType)
					{
						case DataType.Int:
						{
							int.Parse(sssvals[0]);
							int.Parse(sssvals[1]);
							int.Parse(sssvals[2]);
							break;
						}
						case DataType.Int64:
						{
							int.Parse(sssvals[0],System.Globalization.NumberStyles.HexNumber);
							int.Parse(sssvals[1],System.Globalization.NumberStyles.HexNumber);
							int.Parse(sssvals[2],System.Globalization.NumberStyles.HexNumber);
							break;
						}
						case DataType.Single: 
						{
							double.Parse(sssvals[0],System.Globalization.CultureInfo.InvariantCulture);
							double.Parse(sssvals[1],System.Globalization.CultureInfo.InvariantCulture);
							double.Parse(sssvals[2],System.Globalization.CultureInfo.InvariantCulture);
							break;
						}
						case DataType.Byte:
						{
							byte.Parse(sssvals[0]);
							byte.Parse(sssvals[1]);
							byte.Parse(sssvals[2]);
							break;
						}
					}

					// The type is set only after all three values parse, and ValidateValues then
					// supplies the original value.
					loop.LoopType = LoopTypes.STARTSTOPSTEP;
					defaultValueFromTarget = ValidateValues(tParam, 
						this.textSSS.Text, loop.LoopType);
				}
				else // use default value
				{
					// With no typed values, the loop falls back to a LIST built from the
					// parameter's current value.
					loop.LoopType = LoopTypes.LIST;
					if (tParam.NoOfElements == 1)
					{
						defaultValueFromTarget = tParam.Value;
					}
					else
					{
						defaultValueFromTarget = "";
					}
				}

				// Array index rules match ValidateListValues: -1 for "All", the chosen index
				// otherwise, and -2 for scalar parameters.
				if (tParam.NoOfElements > 1)
				{
					if (this.cmParamterIndex.Value.ToString() == "All")
						loop.ArrayIndex = -1;
					else
						loop.ArrayIndex = Convert.ToInt32(this.cmParamterIndex.Value.ToString());
				}
				else
				{
					loop.ArrayIndex = -2;
				}

				loop.DataType = tParam.DataType;
				loop.IsNullable = tParam.IsNullable;
				loop.OriginalValue = defaultValueFromTarget;
			}
			catch(Exception excep)
			{
				throw new Exception(excep.Message);
			}
		}

		//test data type of start, stop and set parameters
		//since this was bein done many times, thats why this method
		private bool ValidateDataTypeSSS(ParameterCls tParam)
		{
			try
			{
				// Boolean is the only type refused; every other type, including ones the
				// start/stop/step parser has no case for, returns true.
				if (tParam.DataType == DataType.Boolean)
				{
					return false;
				}
			}
			catch
			{
				//silent exception
			}
			return true;
		}



		#endregion
    }
}
