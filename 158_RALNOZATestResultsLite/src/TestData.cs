/*
 * Turns one test message into rows of a results DataTable, with one row per enabled value of each
 * parameter, and also saves and loads objects as binary files. GenerateData moves loop details out
 * of parameter names into msgData.LoopDetails and hands each parameter to AddParam. AddParam picks
 * the enabled, visible elements and calls AddRow for each one. AddRow fills the row, fills the
 * array columns through AddArrayInfo and decides pass or fail from the limits. The static fields
 * must be set before GenerateData runs and are shared by every caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Collections;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using RALNOZA.QTMInterface;
using QsprMiscShared.Utilities;

namespace RALNOZA.TestResultsLite
{
    public class TestData
    {
        /// <summary>
        /// Written into rows only when showLinkedTreeNameCol is also true; an empty name writes
        /// nothing.
        /// </summary>
        public static string linkedRootName = "";
        public static bool showLinkedTreeNameCol = false;
        /// <summary>The data-logging configuration and tester-configuration state of the viewer
        /// that shows the results (TestResultsLite or UltraResults).</summary>
        public static SerialConfig DataLoggingConfig;
        public static bool TesterConfigHasSerialNumber;
        /// <summary>
        /// Separates a parameter's name from its loop details, so "Vout _ Loop1" is logged as
        /// parameter "Vout" with loop "Loop1".
        /// </summary>
        public const string PARAM_LOOP_SEP = " _ ";
        /// <summary>
        /// strCurrUnitName starts as the test path and is replaced by the unit name of each row
        /// added, so the caller gets the unit of the last row. If no row is added it stays the test
        /// path. Any failure is rethrown as a new Exception that carries only the message.
        /// </summary>
        public static void GenerateData(MsgData msgData, DataTable testDT,ArrayList testerConfigList, 
            bool showTestWithoutParams, out string strCurrUnitName)
        {
            strCurrUnitName = msgData.TestFullPath;
            string[] LoopSep = { PARAM_LOOP_SEP };
            string[] LoopDetailsSep = { ConstantNames.CONFIG_SEP };

            try
            {

                Hashtable hashUUT_SN = new Hashtable();
                ParseUUT_SN(msgData.SerialNumber, ref hashUUT_SN);

                // Create and initialize new rows to insert:
                int newRID = 0;
					// Every row added takes the next newRID, so SessionDataRID numbers the rows 0,
					// 1, 2 within this message only.
					if (((ArrayList)msgData.ParamResult).Count > 0)
					{
						string prevLoopValue = "";
						foreach (ParamValue p in (ArrayList)msgData.ParamResult)
						{
							if (p.ParamName.Contains(PARAM_LOOP_SEP))
							{
								// Only the first two parts are used. With "Vout _ L1_ _L2", arr[0]
								// is "Vout" before trimming and arr[1] is "L1_ _L2".
								string[] arr = p.ParamName.Split(LoopSep, StringSplitOptions.None);
								if (prevLoopValue != arr[1])
								{
									// The first loop text seen becomes LoopDetails as it is. Later
									// texts are split into single loops, and each loop is appended
									// only if its trimmed text is not already found in
									// LoopDetails. This changes the caller's msgData, so rows
									// added afterward carry the merged details in ScnValue.
									if (string.IsNullOrEmpty(msgData.LoopDetails))
									{
										msgData.LoopDetails = arr[1].Trim();
									}
									else
									{
										string[] loops = arr[1].Split(LoopDetailsSep, StringSplitOptions.None);
										foreach (string loop in loops)
										{
											if (!msgData.LoopDetails.Contains(loop.Trim()))
											{
												msgData.LoopDetails = msgData.LoopDetails + ConstantNames.CONFIG_SEP + loop;
											}
										}
									}
									ParamValue param = p;		// Do not change the actual structure
									param.ParamName = arr[0].Trim();
									AddParam(msgData, testDT, testerConfigList, ref strCurrUnitName, hashUUT_SN, ref newRID, param);
								}
								else
								{
									ParamValue param = p;		// Do not change the actual structure
									param.ParamName = arr[0].Trim();
									AddParam(msgData, testDT, testerConfigList, ref strCurrUnitName, hashUUT_SN, ref newRID, param);
								}
							}
							else
							{
								AddParam(msgData, testDT, testerConfigList, ref strCurrUnitName, hashUUT_SN, ref newRID, p);
							}
						}
					}
					else
					{
						// A test with no parameters gets a row only when showTestWithoutParams is
						// set. That row has no parameter columns, and its result is the test's own
						// result.
						if (showTestWithoutParams)
						{
							DataRow testRow = testDT.NewRow();
							strCurrUnitName = GetSerialNumber(msgData, testerConfigList, hashUUT_SN, testRow);
							testRow["TestResult"] = msgData.Result;
							testRow["TestName"] = msgData.TestFullPath;
							testRow["SessionDataRID"] = newRID;
							testRow["ScnValue"] = msgData.LoopDetails;
							testDT.Rows.Add(testRow);
						}
					}
            }
            catch (Exception e)
            {
                throw new Exception("GenerateData failed, " + e.Message);
            }

        }

			/// <summary>
			/// count counts only elements whose EnabledDataLogging flag is true. With
			/// EnableVisibleArraySize on and MaxVisibleArraySize at 10, an array with 15 enabled
			/// values logs its first 10 and stops. DataLoggingConfig must be set, and
			/// EnabledDataLogging needs an entry for every value; otherwise the error is rethrown
			/// with the grid message.
			/// </summary>
			private static void AddParam(MsgData msgData, DataTable testDT, ArrayList testerConfigList, 
				ref string strCurrUnitName, Hashtable hashUUT_SN, ref int newRID, ParamValue p)
			{
				int count = 0;
				for (int i = 0; i < p.Value.Count; i++)
				{
					if ((bool)p.EnabledDataLogging[i])
					{
						try
						{
							count++;
							if ((DataLoggingConfig.EnableVisibleArraySize)
								&& (count > DataLoggingConfig.MaxVisibleArraySize))
							{
								break;
							}
							strCurrUnitName = AddRow(msgData, testDT, testerConfigList, hashUUT_SN, ref newRID, p, i);
						}
						catch (Exception e)
						{
							throw new Exception("\n\non addding to Grid " + e.Message);
						}
					}
				}
			}

			/// <summary>
			/// Each column is written in its own try block with an empty catch, so a missing column
			/// or a bad value leaves only that cell empty and the row is still added. The limit and
			/// value cells must be filled before the pass/fail block, because that block reads them
			/// back from the row.
			/// </summary>
			private static string AddRow(MsgData msgData, DataTable testDT, ArrayList testerConfigList, 
				Hashtable hashUUT_SN, ref int newRID, ParamValue p, int counter)
			{
				string retStr;
				DataRow newRow;
				newRow = testDT.NewRow();
				retStr = GetSerialNumber(msgData, testerConfigList, hashUUT_SN, newRow);
				newRow["TestResult"] = msgData.Result; // indicates pass / fail
				newRow["ScnValue"] = msgData.LoopDetails;
				newRow["TestName"] = msgData.TestFullPath;
				newRow["SessionDataRID"] = newRID;
				newRID++;
				try
				{
					// A parameter with more than one value is treated as an array. Element 2 of
					// "Vout" becomes "Vout::2", while ORIGINAL_PARAM_NAME keeps "Vout".
					if (p.Value.Count > 1)
					{
						newRow["ParameterName"] = p.ParamName + ConstantNames.ARRAY_INDEX_SEP + counter;
						AddArrayInfo(newRow, p, counter);
					}
					else
					{
						newRow["ParameterName"] = p.ParamName;
					}
					newRow[ConstantNames.ORIGINAL_PARAM_NAME] = p.ParamName;
				}
				catch { }
				try
				{
					newRow["UOM"] = p.Unit;
				}
				catch { }
				try
				{
					if (counter < p.LL.Count)
					{
						newRow["LowerLimit"] = p.LL[counter];
					}
				}
				catch { }
				try
				{
					string strValue = Convert.ToString(p.Value[counter]);

					if ((p.dataType != DataType.String) && (p.dataType != DataType.Boolean))	// punit doesn't seem to be adhering to char data type
					{
						double val;
						// If a numeric type's value does not parse, its text is kept in CharValue.
						// It gets a NumValue only when QsprUtility can map that text through the
						// constraint.
						if (double.TryParse(strValue, out val))
						{
							newRow["NumValue"] = val;
						}
						else
						{
							if ((p.DispHint == 8)		// Constraint value contains the enum text. Get the number
								&& (QsprUtility.GetParamEnumValueAsDouble(strValue, p.Constraint, out val)))
							{
								newRow["NumValue"] = val;
							}
							newRow["CharValue"] = strValue;
						}
					}
					else
					{
						newRow["CharValue"] = strValue;
					}
				}
				catch { }
				try
				{
					if (counter < p.UL.Count)
					{
						newRow["UpperLimit"] = p.UL[counter];
					}
				}
				catch { }
				try
				{
					if ((!string.IsNullOrEmpty(linkedRootName)) && showLinkedTreeNameCol)
					{
						newRow[ConstantNames.GRID_LINKED_TREE_NAME] = linkedRootName;
					}
				}
				catch { }
				try
				{
					// Empty cells read back as DBNull, whose ToString() is an empty string, so a
					// missing limit fails to parse and is not checked.
					if (p.dataType == DataType.Boolean)
					{
						bool boolValue;
						bool.TryParse(newRow["CharValue"].ToString(), out boolValue);
						bool lowerBool = boolValue;
						bool upperBool = boolValue;
						bool hasLower = bool.TryParse(newRow["LowerLimit"].ToString(), out lowerBool);
						bool hasUpper = bool.TryParse(newRow["UpperLimit"].ToString(), out upperBool);
						if ((hasLower && lowerBool != boolValue) || (hasUpper && upperBool != boolValue))
						{
							newRow["ParamResult"] = TestResult.Failed;
						}
						else
						{
							newRow["ParamResult"] = TestResult.Passed;
						}
					}
					else if ((p.dataType != DataType.String) && (p.dataType != DataType.Boolean))
					{
						// Limits are inclusive: with LowerLimit 1.0 and UpperLimit 2.0, a value of
						// 2.0 passes and 2.1 fails. A NumValue that does not parse is compared as
						// 0.
						double lowerValue, numValue, upperValue;
						bool hasLower = double.TryParse(newRow["LowerLimit"].ToString(), out lowerValue);
						bool hasUpper = double.TryParse(newRow["UpperLimit"].ToString(), out upperValue);
						double.TryParse(newRow["NumValue"].ToString(), out numValue);
						if ((hasLower && lowerValue > numValue) || (hasUpper && numValue > upperValue))
						{
							newRow["ParamResult"] = TestResult.Failed;
						}
						else
						{
							newRow["ParamResult"] = TestResult.Passed;
						}
					}
					else
					{
						// A text value passes when both limits are blank, or when both limits
						// equal the value exactly. In every other case it fails, including when
						// one limit is blank and the other matches.
						string lowerText = newRow["LowerLimit"].ToString();
						string upperText = newRow["UpperLimit"].ToString();
						string charValue = newRow["CharValue"].ToString();
						if (string.IsNullOrEmpty(lowerText.Trim()) && string.IsNullOrEmpty(upperText.Trim()))
						{
							newRow["ParamResult"] = TestResult.Passed;
						}
						else if ((lowerText.CompareTo(charValue) == 0) && (upperText.CompareTo(charValue) == 0))
						{
							newRow["ParamResult"] = TestResult.Passed;
						}
						else
						{
							newRow["ParamResult"] = TestResult.Failed;
						}
					}
				}
				catch { }
				finally
				{
					// If nothing assigned a result, for instance because an earlier step threw,
					// the row falls back to the whole test's result.
					if (string.IsNullOrEmpty(newRow["ParamResult"].ToString()))
					{
						newRow["ParamResult"] = msgData.Result;
					}
				}

				testDT.Rows.Add(newRow);
				return retStr;
			}

			/// <summary>
			/// Numeric text goes to ArrayResult and anything else goes to ArrayParamCharResult.
			/// Failures on single fields are ignored and any other failure is only traced, so this
			/// method never stops AddRow.
			/// </summary>
			private static void AddArrayInfo(DataRow row, ParamValue p, int counter)
			{
				try
				{
					row["ArrayParamIndex"] = counter;
					try
					{
						if (counter < p.LL.Count)
						{
							row["LowerLimit"] = p.LL[counter];
						}
					}
					catch { }
					try
					{
						string strValue = Convert.ToString(p.Value[counter]);
						if ((p.dataType != DataType.String) && (p.dataType != DataType.Boolean))	// punit doesn't seem to be adhering to char data type
						{
							double val;
							if (double.TryParse(strValue, out val))
							{
								row["ArrayResult"] = val;
							}
							else
							{
								row["ArrayParamCharResult"] = strValue;
							}
						}
						else
						{
							row["ArrayParamCharResult"] = strValue;
						}
					}
					catch { }

					try
					{
						if (counter < p.UL.Count)
						{
							row["ArrayUpperLimit"] = p.UL[counter];
						}
					}
					catch { }
				}
				catch (Exception e)
				{
					TraceWriter.WriteLine("AddArrayInfo failed, " + e.Message, "Exception");
				}
			}

        /// <summary>
        /// With TesterConfigHasSerialNumber set, each pair is written to the column named by its
        /// name, and the whole pair string is returned as the unit name. A pair whose column is
        /// missing or that has no value is skipped.
        /// </summary>
        public static string GetSerialNumber(MsgData msgData, ArrayList testerConfigList, Hashtable hashUUT_SN, DataRow row)
		  {
			  if (TesterConfigHasSerialNumber)
			  {
				  string nameValuePairs = GetPartOfUnitIDNameValuePairs(testerConfigList);
				  string[] values = nameValuePairs.Split(new string[] { ConstantNames.CONFIG_SEP }, StringSplitOptions.RemoveEmptyEntries);
				  foreach (string nameValue in values)
				  {
					  try
					  {
						  string[] nameValueArray = nameValue.Split(new string[] {ConstantNames.CONFIG_NAME_VALUE_SEP}, StringSplitOptions.RemoveEmptyEntries);
						  row[nameValueArray[0]] = nameValueArray[1];
					  }
					  catch { }
				  }
				  // The table has no UUT_SN column here; the unit is named by its unit-ID pairs.
				  return nameValuePairs;
			  }
			  else
			  {
				  // When UnitIndex is 0 and there are several serial numbers, the row is marked as
				  // covering all units; with one serial number, the raw SerialNumber is used. Any
				  // other index looks up the 1-based keys from ParseUUT_SN. An unknown index
				  // leaves UUT_SN empty and returns an empty string.
				  if ((msgData.UnitIndex == 0) && (hashUUT_SN.Count > 1))  // For concurrent Test Mode 
				  {
					  row["UUT_SN"] = "All Units";
				  }
				  else if (msgData.UnitIndex == 0)
				  {
					  row["UUT_SN"] = msgData.SerialNumber;
				  }
				  else
				  {
					  try
					  {
						  if (hashUUT_SN.ContainsKey(msgData.UnitIndex))
						  {
							  row["UUT_SN"] = (string) hashUUT_SN[msgData.UnitIndex];
						  }
					  }
					  catch { }
				  }
			  }
			  return row["UUT_SN"].ToString();
		  }

        /// <summary>
        /// Joins the name and value of every entry marked PartOfUnitID, in list order: entries
        /// MCN=123 and SN=A7 give "MCN__123_ _SN__A7". If no entry is marked, the result is empty
        /// and GetSerialNumber writes no columns.
        /// </summary>
        private static string GetPartOfUnitIDNameValuePairs(ArrayList configList)
        {
            try
            {
                string tempStr = "";
                foreach (TesterConfigurationInfo conf in configList)
                {
                    if (conf.PartOfUnitID)
                    {
                        if (tempStr != "")
                        {
                            tempStr = tempStr + ConstantNames.CONFIG_SEP;
									}
                        tempStr = tempStr + conf.Name + ConstantNames.CONFIG_NAME_VALUE_SEP + conf.Value;
								}
					  }
					  return tempStr;
				}
				catch(Exception e)
				{
					throw new Exception("GetPartOfUnitIDNameValuePairs failed, "+e.Message);
				}
			}

        /// <summary>
        /// Splits the serial string on the delimiter into keys 1 to n and drops empty parts, so
        /// "A%^&amp;B%^&amp;" gives {1: "A", 2: "B"}. A string without the delimiter becomes key 1
        /// alone. The caller's table is replaced with a new one.
        /// </summary>
        private static void ParseUUT_SN(string uut_SN, ref Hashtable hashUUT_SN)
        {
            try
            {
                hashUUT_SN = new Hashtable();
                if (uut_SN.Contains("%^&"))
                {
                    string[] arr = uut_SN.Split(new string[] { "%^&" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i <= arr.Length; i++)
                    {
                        hashUUT_SN.Add(i, arr[i - 1]);
                    }
                }
                else
                {
                    hashUUT_SN.Add(1, uut_SN);
                }
            }
            catch (Exception e)
            {
                throw new Exception("ParseUUT_SN failed, "+e.Message);
            }
        }

        /// <summary>
        /// Writes the data to file.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fileName"></param>
        public static void WriteDataToFile(object data, string fileName)
        {
            try
            {
                if (data != null)
                {
                    FileStream fs = new FileStream(fileName, FileMode.Create);
                    using (fs)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(fs, data);
                        fs.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns a plain new object when the file is missing or cannot be read, because the
        /// missing-file exception is caught by the same empty catch. Callers must check the
        /// returned type rather than test for null.
        /// </summary>
        public static object ReadDataFromFile(string fileName)
        {
            object dataRead = new object();
            try
            {
                if (File.Exists(fileName))
                {
                    FileStream fs = new FileStream(fileName,
                        FileMode.Open);

                    using (fs)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();

                        dataRead = formatter.Deserialize(fs);
                        fs.Close();
                    }
                }
                else
                {
                    throw new Exception("Intermediate file: " + fileName + " is missing");
                }

            }
            catch
            {
            }
            // Return the source object.
            return dataRead;
        }
    }
}
