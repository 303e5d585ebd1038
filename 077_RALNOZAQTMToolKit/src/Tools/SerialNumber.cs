/*
 * Keeps the serial numbers of several units in one "SN" global variable, joined by a separator
 * string, and uses a "CURRENT_UNIT_INDEX" global to pick the current unit. Indexes start at 1;
 * index 0 means the whole SN string applies to all units. ParseSerialNumber splits SN into a
 * Hashtable keyed by unit index, the getters look entries up there, and SetSerialNumberAtIndex
 * rewrites one entry and joins the table back into SN. Wherever the current index is read as an
 * empty string, it is set to "1" and saved before use. SelectNextValidUnit moves the index forward
 * by using IsCurrentSerialNumberValid as its test.
 */
#region Using directives

using System.Collections;
//Exception Handling
using System;
using RALNOZA.QTMDotNetKernelInterface;

#endregion Using directives

namespace RALNOZA.QTMToolKit.Tools
{
	[QTMTestClass]
    public class SerialNumber
    {
        /// <summary>
        /// Separator between unit entries in SN. For example, "A%^&amp;B" parses to {1:"A", 2:"B"}.
        /// </summary>
        static string UUT_SN_SEP = "%^&";

        [QTMTest(CanAddToTestPlan = true)]
        public static bool ParseSerialNumber(out System.Collections.Hashtable hashUUT_SN)
        {
            // Created before the try block, so callers get a non-null table even when the method
            // returns false.
            hashUUT_SN = new System.Collections.Hashtable();
            try
            {
                string SerialNumber = "";
                // Returns true only when the SN global could be read. An exception thrown after
                // this point is swallowed and the result is false, with the table possibly half
                // filled.
                if (GlobalVariable.GetGlobalVariable("SN", out SerialNumber))
                {
                    if (SerialNumber.Contains(UUT_SN_SEP))
	                {
                        // RemoveEmptyEntries drops empty slots, so "A%^&%^&B" gives {1:"A", 2:"B"}
                        // and later units shift down.
                        string[] arrUUT_SN = SerialNumber.Split(new string[] { UUT_SN_SEP }, StringSplitOptions.RemoveEmptyEntries);
                        for (int iCnt = 1; iCnt <= arrUUT_SN.Length; iCnt++)
                        {
                            // Keys are boxed ints counting from 1 with no gaps, so lookups must
                            // use an int key equal to the unit index.
                            hashUUT_SN.Add(iCnt, arrUUT_SN[iCnt - 1]);
                        }		 
	                }
                    else
                    {
                        // Without a separator, the whole string, even an empty one, becomes unit
                        // 1.
                        hashUUT_SN.Add(1, SerialNumber);
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// The return value says whether the lookup worked, and IsValid says whether the serial is
        /// usable. An "NA" or blank entry returns true with IsValid false. A missing key, an
        /// unreadable SN or an exception returns false. Index 0 and negative indexes are never
        /// keys, so they give "Index not found", and that false result is what stops
        /// SelectNextValidUnit.
        /// </summary>
        [QTMTest(CanAddToTestPlan = true)]
        //Does a serial number exist at current unit index and the serial number is not NA.
        public static bool IsCurrentSerialNumberValid(out bool IsValid, out string ErrorString)
        {
            ErrorString = "";
            IsValid = false;
            try
            {
                string strCurrentSnCounter;
                GlobalVariable.GetGlobalVariable("CURRENT_UNIT_INDEX", out strCurrentSnCounter);

                // An empty index is set to 1 and saved, so this check also changes global state.
                if (strCurrentSnCounter == "")
                {
                    strCurrentSnCounter = "1";
                    GlobalVariable.SetGlobalVariable("CURRENT_UNIT_INDEX", "1");
                }

                // A non-numeric index throws here, and the catch below puts the exception message
                // into ErrorString.
                int iCurrentSnCounter = int.Parse(strCurrentSnCounter);
                System.Collections.Hashtable hashUUT_SN;
                string SerialNumber;
                if (GlobalVariable.GetGlobalVariable("SN", out SerialNumber))
                {
                    // SN is read again inside ParseSerialNumber; its return value is ignored
                    // because the read above already succeeded.
                    ParseSerialNumber(out hashUUT_SN);
                    if (hashUUT_SN.ContainsKey(iCurrentSnCounter))
                    {
                        SerialNumber = (string)hashUUT_SN[iCurrentSnCounter];
                        // The comparison ignores case and surrounding spaces, so "na" and " NA "
                        // also count as not valid.
                        if (SerialNumber.Trim().ToUpper() != "NA" && SerialNumber.Trim() != "")
                        {
                            IsValid = true;
                            return true;
                        }
                        else
                        {
                            IsValid = false;
                            ErrorString = "Serial number is : NA";
                            return true;
                        }
                    }
                    else
                    {
                        IsValid = false;
                        ErrorString = "Index not found";
                        return false;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                ErrorString = e.Message;
                return false;
            }
        }


        /// <summary>
        /// Resolves the current index, using the same empty-means-1 default, and passes it to
        /// SetSerialNumberAtIndex. A current index of 0 therefore replaces the whole SN.
        /// </summary>
        [QTMTest(CanAddToTestPlan = true)]
        /// <summary>
        /// Set the serial number at the current unit index 
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public static bool SetCurrentSerialNumber(string SerialNumber)
        {
            try
            {
                string strCurrentSnCounter;
                GlobalVariable.GetGlobalVariable("CURRENT_UNIT_INDEX", out strCurrentSnCounter);

                if (strCurrentSnCounter == "")
                {
                    strCurrentSnCounter = "1";
                    GlobalVariable.SetGlobalVariable("CURRENT_UNIT_INDEX", "1");
                }

                int iCurrentSnCounter = int.Parse(strCurrentSnCounter);

                return SetSerialNumberAtIndex(iCurrentSnCounter, SerialNumber);
            }
            catch
            {
                return false;
            }
        }

        [QTMTest(CanAddToTestPlan = true)]
        /// <summary>
        /// Set the serial number at Index specified
        /// </summary>
        /// <param name="Index">1 based index use Index = 0 for all units</param>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public static bool SetSerialNumberAtIndex(int Index, string SerialNumber)
        {
            try
            {
                // A positive index can only replace an existing entry; an index beyond the last
                // unit fails, so this cannot add a unit. Example: SN "A%^&B%^&C", Index 2 and "X"
                // give "A%^&X%^&C". Index 0 overwrites SN as a whole.
                if (Index > 0)
                {
                    //Serial number at a particular unit index, SerialNumber will have all SRs delimited by "%^&"
                    System.Collections.Hashtable hashUUT_SN;
                    ParseSerialNumber(out hashUUT_SN);
                    if (hashUUT_SN.ContainsKey(Index))
                    {
                        hashUUT_SN[Index] = SerialNumber;
                        string strSerialNumber = "";
                        // Rebuilding from 1 to Count depends on the keys having no gaps, which
                        // ParseSerialNumber ensures. Empty slots that the parse dropped do not
                        // come back in the rebuilt string.
                        for (int iCnt = 1; iCnt <= hashUUT_SN.Count; iCnt++)
                        {
                            if (iCnt == 1)
                            {
                                strSerialNumber = (string)hashUUT_SN[iCnt];
                            }
                            else
                            {
                                
                                strSerialNumber += UUT_SN_SEP + (string)hashUUT_SN[iCnt];
                            }
                        }
                        GlobalVariable.SetGlobalVariable("SN", strSerialNumber);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if(Index == 0)
                {
                    //Serial Number valid for all units
                    GlobalVariable.SetGlobalVariable("SN", SerialNumber);
                    return true;
                }
                else
                {
                    // Negative indexes are rejected without changing SN.
                    return false;
                }
            }
            catch { }
            return false;
        }

        [QTMTest(CanAddToTestPlan = true)]
        public static bool SetCurrentUnitIndex(int Index)     //1 based index, 0 means use 1 serial number for all units - same as get current serial number
        {
            try
            {
                // Stores any integer without checking it, including negative values, which the
                // getters later reject.
                GlobalVariable.SetGlobalVariable("CURRENT_UNIT_INDEX", Index.ToString());
                return true;
            }
            catch { }
            return false;
        }

        [QTMTest(CanAddToTestPlan = true)]
        public static bool SetCurrentUnitIndexToAllUnits()     
        {
            try
            {
                // Switches to all-units mode, where SN is treated as one serial for every unit.
                GlobalVariable.SetGlobalVariable("CURRENT_UNIT_INDEX", "0");
                return true;
            }
            catch { }
            return false;
        }


        [QTMTest(CanAddToTestPlan = true)]
        public static bool GetCurrentSerialNumber(out string SerialNumber)
        {
            // True means a usable serial was found. On some false returns the output still holds
            // the value that was found, such as "NA".
            SerialNumber = "";
            try
            {
                string strCurrentSnCounter;
                GlobalVariable.GetGlobalVariable("CURRENT_UNIT_INDEX", out strCurrentSnCounter);

                if (strCurrentSnCounter == "")
                {
                    strCurrentSnCounter = "1";
                    GlobalVariable.SetGlobalVariable("CURRENT_UNIT_INDEX", "1");
                }


                int iCurrentSnCounter = int.Parse(strCurrentSnCounter);
                
                // A positive index selects one entry from the parsed table.
                if (iCurrentSnCounter > 0)  // > 0 based index
                {
                    System.Collections.Hashtable hashUUT_SN;
                    ParseSerialNumber(out hashUUT_SN);
                    if (hashUUT_SN.ContainsKey(iCurrentSnCounter))
                    {
                        SerialNumber = (string)hashUUT_SN[iCurrentSnCounter];
                        if (SerialNumber.Trim().ToUpper() == "NA" || SerialNumber.Trim() == "")
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (iCurrentSnCounter == 0)    //0 means 1 SN for all units
                {
                    // In all-units mode the raw SN is returned without splitting, so a multi-unit
                    // string comes back with its separators. The result of the read is ignored.
                    GlobalVariable.GetGlobalVariable("SN", out SerialNumber);
                    if (SerialNumber.Trim().ToUpper() == "NA" || SerialNumber.Trim() == "")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch { }
            return false;
        }


        /// <summary>
        /// Like GetCurrentSerialNumber, but it also reports the index it resolved, a validity flag
        /// and a message. ReturnFalseIfNotValid decides whether an "NA" or blank serial fails the
        /// step or returns true with IsValid false.
        /// </summary>
        [QTMTest(CanAddToTestPlan = true)]
        public static bool GetCurrentSerialNumberCustom(bool ReturnFalseIfNotValid, out int Index, out string SerialNumber, out bool IsValid, out string ErrorMessage)
        {
            SerialNumber = "";
            Index = 0;
            IsValid = false;
            ErrorMessage = "";
            try
            {
                string strCurrentSnCounter;
                GlobalVariable.GetGlobalVariable("CURRENT_UNIT_INDEX", out strCurrentSnCounter);

                if (strCurrentSnCounter == "")
                {
                    strCurrentSnCounter = "1";
                    GlobalVariable.SetGlobalVariable("CURRENT_UNIT_INDEX", "1");
                }

                Index = int.Parse(strCurrentSnCounter);

                // The raw SN is loaded up front for the index-0 branch; the positive-index branch
                // replaces it with the entry for that unit.
                GlobalVariable.GetGlobalVariable("SN", out SerialNumber);
                if (Index > 0)  // > 0 based index
                {
                    System.Collections.Hashtable hashUUT_SN;
                    ParseSerialNumber(out hashUUT_SN);
                    if (hashUUT_SN.ContainsKey(Index))
                    {
                        SerialNumber = (string)hashUUT_SN[Index];
                        if (SerialNumber.Trim().ToUpper() == "NA" || SerialNumber.Trim() == "")
                        {
                            ErrorMessage = "Serial number is : NA";
                            IsValid = false;
                            if (ReturnFalseIfNotValid)
                                return false;
                            else
                            {
                                return true;
                            }

                        }
                        else
                        {
                            IsValid = true;
                            return true;
                        }
                    }
                    else
                    {
                        // Clears the raw SN loaded earlier, so a missing index does not return the
                        // whole string.
                        SerialNumber = "";
                        ErrorMessage = "Index not found";
                        IsValid = false;
                        return false;
                    }
                }
                else if (Index == 0)    //0 means 1 SN for all units
                {
                    if (SerialNumber.Trim().ToUpper() == "NA" || SerialNumber.Trim() == "")
                    {
                        ErrorMessage = "Serial number is : NA";
                        IsValid = false;
                        if (ReturnFalseIfNotValid)
                            return false;
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        IsValid = true;
                        return true;
                    }
                }
                else  // < 0
                {
                     // A negative stored index is reported as an error rather than treated as all
                     // units.
                     ErrorMessage = "Index cannot be less than ZERO";
                        IsValid = false;
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception, including an index that is not a number, clears SerialNumber and
                // returns the exception message.
                ErrorMessage = e.Message;
                IsValid = false;
                SerialNumber = "";
                return false;
            }
        }

        [QTMTest(CanAddToTestPlan = true)]
        /// <summary>
        /// Index 1 based, 0 base for all bases
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public static bool GetSerialNumberAtIndex(int Index, out string SerialNumber)
        {
            // Same lookup as GetCurrentSerialNumber but with an index given by the caller.
            // Negative or missing indexes return false with an empty serial, and an "NA" entry
            // returns false with that value in the output.
            SerialNumber = "";
            try
            {
                if (Index > 0)  // > 0 based index
                {
                    System.Collections.Hashtable hashUUT_SN;
                    ParseSerialNumber(out hashUUT_SN);
                    if (hashUUT_SN.ContainsKey(Index))
                    {
                        SerialNumber = (string)hashUUT_SN[Index];
                        if (SerialNumber.Trim().ToUpper() != "NA" && SerialNumber.Trim() != "")
                        {
                            return true;
                        }
                    }
                }
                else if (Index == 0)    //0 means 1 SN for all units
                {
                    GlobalVariable.GetGlobalVariable("SN", out SerialNumber);
                    if (SerialNumber.Trim().ToUpper() != "NA" && SerialNumber.Trim() != "")
                    {
                        return true;
                    }

                }
            }
            catch { }
            return false;
        }

        [QTMTest(CanAddToTestPlan = true)]
        public static bool GetSerialNumberAtIndexCustom(int Index, bool ReturnFalseIfNotValid, out string SerialNumber, out bool IsValid, out string ErrorMessage)
        {
            SerialNumber = "";
            IsValid = false;
            ErrorMessage = "";
            try
            {
                string sSN;
                // SN is read first; if the read fails, the step reports "Serial Number not found"
                // whatever the index.
                if (GlobalVariable.GetGlobalVariable("SN", out sSN))
                {
                    if (Index > 0)  // > 0 based index
                    {
                        System.Collections.Hashtable hashUUT_SN;
                        ParseSerialNumber(out hashUUT_SN);
                        if (hashUUT_SN.ContainsKey(Index))
                        {
                            SerialNumber = (string)hashUUT_SN[Index];
                            if (SerialNumber.Trim().ToUpper() == "NA" || SerialNumber.Trim() == "")
                            {
                                IsValid = false;
                                ErrorMessage = "Serial number is : NA";
                                if (ReturnFalseIfNotValid)
                                    return false;
                                else
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                IsValid = true;
                                return true;
                            }
                        }
                        else
                        {
                            IsValid = false;
                            ErrorMessage = "Index not found";
                            return false;
                        }
                    }
                    else if (Index == 0)    //0 means 1 SN for all units
                    {
                        // Guards against a null SN before it is trimmed.
                        SerialNumber = sSN ?? "";
                        if (SerialNumber.Trim().ToUpper() == "NA" || SerialNumber.Trim() == "")
                        {
                            IsValid = false;
                            ErrorMessage = "Serial number is : NA";
                            if (ReturnFalseIfNotValid)
                                return false;
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            IsValid = true;
                            return true;
                        }
                    }
                    else
                    {
                        IsValid = false;
                        ErrorMessage = "Index cannot be less than ZERO";
                        SerialNumber = "";
                        return false;
                    }
                }
                else
                {
                    IsValid = false;
                    ErrorMessage = "Serial Number not found";
                    SerialNumber = "";
                    return false;
                }
            }
            catch { }
            // An exception ends up here with ErrorMessage still empty, unlike the current-index
            // variant, which reports the message.
            return false;
        }

        /// <summary>
        /// Steps CURRENT_UNIT_INDEX forward one unit at a time, saving each value, until a valid
        /// serial is found or the index runs past the last unit. Example: SN "A%^&amp;NA%^&amp;C"
        /// with current index 1 moves to 2 (NA, keep going) and then to 3 (valid), and
        /// ValidUnitSelected is true. Starting from 3, it moves to 4, which is not found, so
        /// ValidUnitSelected is false and the index stays at 4. Index 0 moves to 1.
        /// </summary>
        [QTMTest(CanAddToTestPlan = true)]        
        public static bool SelectNextValidUnit(out bool ValidUnitSelected)
        {
            ValidUnitSelected = false;
            int CurrentIndex;
            if (GetCurrentUnitIndex(out CurrentIndex))
            {
                bool IsValid = false;
                // Assumed true, and cleared only when the lookup itself fails.
                ValidUnitSelected = true;
                while (!IsValid )
                {
                    CurrentIndex++;
                    SetCurrentUnitIndex(CurrentIndex);
                    string ErrorString;
                    if (!IsCurrentSerialNumberValid(out IsValid, out ErrorString))
                    {
                        ValidUnitSelected = false;
                        break;
                    }

                }
            }
            // The step reports true in every case, so callers must check ValidUnitSelected.
            return true;
        }

        [QTMTest(CanAddToTestPlan = true)]        
        public static bool GetCurrentUnitIndex(out int Index)
        {
            // Stays -1 when the stored index cannot be parsed.
            Index = -1;             
            try
            {
                string strCurrentSnCounter;
                GlobalVariable.GetGlobalVariable("CURRENT_UNIT_INDEX", out strCurrentSnCounter);

                if (strCurrentSnCounter == "")
                {
                    strCurrentSnCounter = "1";
                    GlobalVariable.SetGlobalVariable("CURRENT_UNIT_INDEX", "1");
                }
                Index = int.Parse(strCurrentSnCounter);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
