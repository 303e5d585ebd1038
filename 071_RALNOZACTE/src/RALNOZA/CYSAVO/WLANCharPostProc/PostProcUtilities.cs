/*
 * Gives test steps helpers that write global-variable values and plain strings to text files, run
 * small numeric calculations and split strings into global variables or chunks. Text with "$name$"
 * tokens goes through TranslateGlobals, which swaps each token for that global variable's current
 * value; the token "$SN$" is handled by CheckSnGvar, which makes up and stores a time-based serial
 * number when none is set. Every public step catches its own exceptions, logs them and returns
 * false instead of throwing.
 */
using System;
using System.IO;

using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.CTE.WLANCharPostProc;

namespace RALNOZA.CYSAVO.WLANCharPostProc
{
    class PostProcUtilities
    {
        #region For GCT GUI postprocessing GVar handling
        /// <summary>
        /// gvNameListFormat is both the header and the row template. Example: "$A$,$B$," with A=1
        /// and B=2 writes the header "A,B," once, then the row "1,2" when newLineAfter is set, or
        /// "1,2," with no line break when it is not.
        /// </summary>
        [QTMTest()]
        public bool RecordGVListToFile(String gvNameListFormat, String pathName, 
            String fileName, 
            bool append, bool newLineB4, bool newLineAfter, bool recordHeader)
        {
            StreamWriter sw = null;
            try
            { 
                if (!Directory.Exists(pathName))
                {
                    // Create the log directory if it's not present.
                    Directory.CreateDirectory(pathName);
                }
                
                String path;

                // A backslash is added only when pathName lacks one, so both "C:\logs" and
                // "C:\logs\" give "C:\logs\file".
                if (pathName.EndsWith("\\"))
                    path = pathName + fileName;
                else
                    path = pathName + "\\" + fileName;

                // Tokens in the folder or file name are replaced here, such as "$SN$.csv" becoming
                // the current serial number followed by ".csv".
                path = TranslateGlobals(path);

                bool noExistBefore = false;

                // The header is written only when the file did not exist before this call and
                // recordHeader is set; a file overwritten with append false gets no header.
                if (!File.Exists(path))
                {
                    if (recordHeader)
                    {
                        noExistBefore = true;
                    }

                }

                sw = new StreamWriter(path, append);

                if (newLineB4) sw.WriteLine();

                if (noExistBefore)
                {
                    // Removing every '$' turns the token list into a list of the variable names
                    // themselves.
                    sw.WriteLine(gvNameListFormat.Replace("$","")); //print header first
                }

                String listString = TranslateGlobals(gvNameListFormat);

                // With newLineAfter, trailing commas are trimmed and the line is ended; without it
                // the row is left open so that later calls can continue the same line.
                if (newLineAfter)
                    sw.WriteLine(listString.TrimEnd(new char[] { ',' }));
                else
                    sw.Write(listString);

                sw.Close();
                return true;
            }
            catch (Exception e)
            {
                if (sw != null)
                    sw.Close();
                DebugMessage.Write("ERROR", "RecordGVListToFile() failed:" + e.Message + "(" + e.Source + ").");
                return false;
            }
        }
        [QTMTest()]
        public bool RecordStringToFile(String recordStr, String pathName,
            String fileName,
            bool append, bool newLineB4, bool newLineAfter)
        {
            StreamWriter sw = null;
            try
            {
                if (!Directory.Exists(pathName))
                {
                    // Create the log directory if it's not present.
                    Directory.CreateDirectory(pathName);
                }

                String path;

                if (pathName.EndsWith("\\"))
                    path = pathName + fileName;
                else
                    path = pathName + "\\" + fileName;

                path = TranslateGlobals(path);

                sw = new StreamWriter(path, append);

                if (newLineB4) sw.WriteLine();

                sw.Write(recordStr);

                if (newLineAfter)
                    sw.WriteLine();

                sw.Close();
                return true;
            }
            catch (Exception e)
            {
                if (sw != null)
                    sw.Close();
                DebugMessage.Write("ERROR", "RecordStringToFile() failed:" + e.Message + "(" + e.Source + ").");
                return false;
            }
        }

        #region y=m(x)+b calculation with precision control
        [QTMTest()]
        public bool lineCalc(double x, double m, double b, int precision, out double y)
        {
            // Example: x 2, m 1.5, b 0.123 and precision 2 give 3.123, rounded to 3.12; a
            // precision outside 0 to 15 makes Math.Round throw, and nothing here catches that.
            y = x * m + b;
            y = Math.Round(y, precision);
            return true;
        }

        #endregion

        [QTMTest]
        [QTMParameter("evmRSB", "", " ", " ", "dB", "Residual Sideband Image in dB")]
        [QTMParameter("amplErr", "", " ", " ", "dB", "The Amplitude Imbalance error in dB", NumberOfElements = 8)]
        [QTMParameter("phaseErr", "", " ", " ", "Degrees", "The Phase Imbalance error in degrees", NumberOfElements = 8)]
        static public bool TxWlanRSBCalculate(double[] amplErr, double[] phaseErr, out double[] residualSideband)
        {
            double evmRSB = 0;
            int nReadings = phaseErr.Length;
            // The reading count comes from phaseErr, so amplErr must be at least as long or the
            // loop throws, is caught, and returns false with only the earlier entries filled.
            residualSideband = new double[nReadings];
            for (int idx = 0; idx < nReadings; idx++)
            {
                residualSideband[idx] = -999.0;
            }       
            
            try
            {
                for (int idx = 0; idx < nReadings; idx++)
                {
                    // Readings with a zero phase or a -999 value in either array keep the -999.0
                    // marker; a zero phase together with 0 dB amplitude would otherwise take the
                    // log of zero.
                    if ((phaseErr[idx] != 0) && (phaseErr[idx] != -999) && (amplErr[idx] != -999))
                    {

                        // phase*pi/360 is half the phase angle in radians, and the amplitude term
                        // is half of (1 - linear gain). Example: phase 1 degree and 0 dB give
                        // (0.008727)^2, about 7.6e-5, which is about -41.2 dB.
                        evmRSB = Math.Pow((phaseErr[idx] * Math.PI / 360.0), 2);
                        evmRSB += Math.Pow(((1.0 - Math.Pow(10.0, (amplErr[idx] / 20.0))) / 2.0), 2);
                        evmRSB = 10 * Math.Log10(evmRSB);
                        residualSideband[idx] = evmRSB;
                    }
                }
            }
            catch (Exception e)
            {
               DebugMessage.Write("ERROR", "TxWlanRSBCalculate() failed:" + e.Message + "(" + e.Source + ").");
               return false;
            }
            return true;

        }

        [QTMTest()]
        public bool GlobalsIntSubtract(String gv1, String gv2, out int result)
        {
            // -999 stays in result whenever a lookup or conversion fails.
            result = -999;
            try
            {
                String resultStr;
                if (!GlobalVariable.GetGlobalVariable(gv1, out resultStr))
                {
                    throw new Exception("Failed to get global variable1:" + gv1);
                }
                String resultStr2;
                if (!GlobalVariable.GetGlobalVariable(gv2, out resultStr2))
                {
                    throw new Exception("Failed to get global variable1:" + gv2);
                }
                // Both values must parse as 32-bit integers ("10" and "3" give 7); text such as
                // "1.5" throws a FormatException and the method returns false.
                result = Convert.ToInt32(resultStr) - Convert.ToInt32(resultStr2);
            }
            catch (Exception e)
            {
                DebugMessage.Write("ERROR", "GlobalsIntSubtract() failed:" + e.Message + "(" + e.Source + ").");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each pass replaces the first "$name$" token and every other copy of it. Example:
        /// "log_$SN$_$CH$.txt" with SN "123" and CH "6" gives "log_123_6.txt". A lookup failure
        /// throws to the caller.
        /// </summary>
        internal static String TranslateGlobals(String cmdStr)
        {
            int iFoundFirstDollar;
            int iFoundSecondDollar;
            String gName;
            String cmdStr2 = cmdStr;

            // A replaced value that itself contains '$' is scanned again on the next pass.
            while ((iFoundFirstDollar = cmdStr2.IndexOf('$')) >= 0)
            {
                iFoundSecondDollar = cmdStr2.IndexOf('$', iFoundFirstDollar + 1);
                if (iFoundSecondDollar >= 0)
                {
                    gName = cmdStr2.Substring(iFoundFirstDollar + 1, iFoundSecondDollar - iFoundFirstDollar - 1);

                    String value;

                    if (gName == "SN")
                    {
                        value = CheckSnGvar();
                    }
                    else
                    {
                        if (!GlobalVariable.GetGlobalVariable(gName, out value))
                        {
                            throw new Exception("Failed to get global variable:" + gName);
                        }
                    }
                    gName = "$" + gName + "$";
                    cmdStr2 = cmdStr2.Replace(gName, value);
                }
                else
                {
                    // A lone '$' with no closing partner stops the scan and leaves it and the rest
                    // of the text as they are.
                    break;
                }
            }

            return cmdStr2;
        }
        //The router needs the standard SN to identify the phone. If no "SN" is set,
        //a CLPCCalData(Month_Day_Year_Hour_Minute_Second_MilliSec) tag is used as SN.
        private static String CheckSnGvar()
        {
            // A stored non-empty SN is returned unchanged; otherwise the made-up value is stored,
            // so later calls in the same run get that same value.
            String snGvarValue = "";
            bool getGVRetVal = GlobalVariable.GetGlobalVariable("SN", out snGvarValue);
            bool mySetSn = false;
            if (!getGVRetVal) // if get failed, we can SetGlobal "SN" global variable.
            {
                mySetSn = true;
            }
            else //snGvarValue has the input SN if get with getGV returned success
            {
                if (snGvarValue == "")
                {
                    mySetSn = true;
                }
            }

            if (mySetSn)
            {
                DateTime dt = System.DateTime.Now;
                snGvarValue = "CLPCCalData(" + dt.Month + "_" + dt.Day + "_" + dt.Year + "_" + dt.Hour + "_" + dt.Minute + "_" + dt.Second + "_" + dt.Millisecond + ")";
                GlobalVariable.SetGlobalVariable("SN", snGvarValue);
            }

            return snGvarValue;
        }

        #endregion

        //Splits each element of a CGX formatted data string and stores
        //every element in a numbered global variable.
        [QTMTest]
        public bool StringToGVs(String targetStr, String gvName)
        {
            String[] subStr;

            int nSubStrCount = 0;
            try
            {
                // A null or empty text or base name is rejected before anything is set.
                if (String.IsNullOrEmpty(targetStr) || String.IsNullOrEmpty(gvName))
                {
                    DebugMessage.Write("ERROR", "string empty or null");
                    return false;
                }

                // Splitting on space, comma, newline and tab leaves empty pieces wherever
                // separators are next to each other; these are skipped below.
                subStr = targetStr.Split(new char[] { ' ', ',', '\n', '\t' });

                foreach(string s in subStr)
                {
                    String sTrim = s.Trim();
                    if(!String.IsNullOrEmpty(sTrim))
                    {
                        // Numbering counts only non-empty pieces. Example: "1.5, 2.0\n3" with
                        // gvName "X" sets X_0 "1.5", X_1 "2.0" and X_2 "3"; a '\r' left on a piece
                        // is removed by Trim.
                        String currGVName = gvName + '_' + nSubStrCount.ToString();
                        if(!GlobalVariable.SetGlobalVariable(currGVName, sTrim))
                        {
                            throw new Exception("Failed to set global variable:" + currGVName);
                        }

                        ++nSubStrCount;
                    }
                }       
            }
            catch (Exception e)
            {
                TestResource.QTALogMgr.Error("StringToGVs() failed:" + e.Message + "(" + e.Source + ").");
                return false;
            }

            return true;
        }

        

        [QTMParameter(ArgumentName = "InString", DefaultValue = "")]
        [QTMTest]
        [QTMParameter(ArgumentName = "SubStringLen", DefaultValue = "2")]
        [QTMParameter(ArgumentName = "Seperator", DefaultValue = ",")]
        [QTMParameter(ArgumentName = "OutString", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool StringSplit(String InString, int SubStringLength, String Seperator, out String OutString)
        {

            OutString = "";
            try
            {
                // A length below 1 returns the input unchanged, without uppercasing.
                if (SubStringLength < 1)
                {
                    OutString = InString;
                    return true;
                }
                // Trailing whitespace is removed before chunking, so it never ends up as a chunk
                // of its own.
                InString = InString.TrimEnd(); //remove the end spaces or nulls

                // The separator is trimmed too, so a separator of spaces becomes empty and the
                // chunks run together.
                Seperator = Seperator.Trim();

                int iPos;
                // The loop runs ceiling(length / SubStringLength) times and the last chunk may be
                // shorter. Example: "abcde" with 2 and "," builds "ab,cd,e,", which becomes
                // "AB,CD,E" after the trim and uppercasing below.
                for (iPos = 0; iPos < ((InString.Length + SubStringLength - 1) / SubStringLength); iPos++)
                {
                    int chunkLength = Math.Min(SubStringLength, InString.Length - iPos * SubStringLength);
                    OutString += InString.Substring(iPos * SubStringLength, chunkLength) + Seperator;
                }
                // TrimEnd drops any trailing characters found in the separator's character set,
                // not just one whole copy of the separator.
                OutString = OutString.TrimEnd(Seperator.ToCharArray()); //removing the seperator from the end

                OutString = OutString.ToUpper(); //converting to uppercase

                return true;
            }
            catch (Exception e)
            {
                TestResource.QTALogMgr.Error("StringSplit() failed: " + e.Message);
                return false;
            }
        }
    }
}
