/*
 * Turns calibration CSV and I/Q capture files into derived CSVs, logged power figures and finally
 * a phase table written to the device. WlanIBFPhaseDeltaMax reads per-chain phase measurements,
 * differences successive rows within each phyId and channel group, and writes the results wrapped
 * into 0 to 360. CSVFileAVG and CSVFileRadAVG average several such CSVs cell by cell; the second
 * first moves angles that sit on opposite sides of the 0/360 seam onto one side. WLANIBFCalIntoBDF
 * reads one averaged CSV, converts degrees to 1024 units per turn, and writes the channel list and
 * per-chain tables through dut.bdWrite. WlanIBFPower stands apart and logs the mean-removed power
 * in dB of four column pairs for each capture file. The default file names of the averaging
 * methods and WLANIBFCalIntoBDF line up, so the averaged output becomes that method's input.
 */
using System;
using System.IO;
using RALNOZA.CTE.WlanDutControl;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        /// <summary>
        /// Reads the phase-delta CSV and treats each run of rows sharing phyId and channel as a
        /// group. The group's first row is used only as a baseline. For every later row it writes
        /// previous minus current phase per chain, wrapped into 0 up to but not including 360 and
        /// rounded to two decimals. Each output row carries the current row's phyId, channel and
        /// gainIdx. It logs and returns false on a wrong column count, a missing header or any
        /// exception.
        /// </summary>
        [QTMParameter(ArgumentName = "PhaseDeltaFile", DefaultValue = @"C:\Log\IBFcal\fd.csv", DisplayHint = DisplayHints.FILE, Description = "Filename for Phase Delta Measurement input")]
        [QTMParameter(ArgumentName = "PhaseDeltaMaxFile", DefaultValue = @"C:\Log\IBFcal\fd_Max.csv", DisplayHint = DisplayHints.FILE, Description = "Filename for Phase Delta Max output")]
        [QTMTest]
        public Boolean WlanIBFPhaseDeltaMax(string PhaseDeltaFile, string PhaseDeltaMaxFile)
        {
            // PhaseDelta acts as a value type here, since its fields are assigned on unassigned
            // locals. That makes preCal and curCal independent values, each needing its own
            // phaseDelta array.
            PhaseDelta preCal;
            PhaseDelta curCal;

            // IBFCalChainNum sets both the array length and how many phase columns are read from
            // each row.
            preCal.phaseDelta = new double[IBFCalChainNum];
            curCal.phaseDelta = new double[IBFCalChainNum];

            // A -1 id cannot match a parsed row, so the first data row always starts a new group.
            preCal.phyId = -1;
            preCal.channel = -1;
            preCal.gainIdx = -1;
            curCal.phyId = -1;
            curCal.channel = -1;
            curCal.gainIdx = -1;

            try
            {
                StreamReader reader = new StreamReader(PhaseDeltaFile);
                StreamWriter    WrFile = new StreamWriter(PhaseDeltaMaxFile);
                string txt = "";
                int i;
                // A single empty first line is skipped. For an empty file, ReadLine gives null and
                // the Length call throws, which the catch turns into false.
                String txLine = reader.ReadLine();
                if (txLine.Length == 0)
                {
                    txLine = reader.ReadLine();
                }
                string[] arrays = txLine.Split(',');
                // Expected column count is (IBFCalChainNum - 1) * 3 + 5; with IBFCalChainNum at 4
                // that is 3*3+1+4 = 14. The header and every data row are held to this count.
                int pColloms = (IBFCalChainNum - 1) * 3 + 1 + 4;
                if (arrays.Length != pColloms)
                {
                    RALNOZA.TestResource.QTALogMgr.Error("WlanIBFPhaseDeltaMax() failed: " + PhaseDeltaFile + "-line:<" + txLine + "> should have " + pColloms + " columns.");
                    return false;
                }
                // Only the first cell is tested for the text phyId. The output header names four
                // pd columns whatever IBFCalChainNum is.
                if (arrays[0].Contains("phyId"))
                {
                    txt = "phyId,channel,gainIdx,pd0Max,pd1Max,pd2Max,pd3Max";
                    WrFile.WriteLine(txt);
                }
                else
                {
                    RALNOZA.TestResource.QTALogMgr.Error("WlanIBFPhaseDeltaMax() failed: " + PhaseDeltaFile + " doesn't have header row." );
                    WrFile.Close();
                    reader.Close();
                    return false;
                }
                txLine = reader.ReadLine();
                // unpair marks that the next row read must serve as the baseline for a new phyId
                // and channel group. It starts true, so the first data row is a baseline.
                Boolean unpair = true;
                double offset;
                double u;
                while (txLine != null)
                {
                    // Every data row must match the header's column count.
                    arrays = txLine.Split(','); 
                    if (arrays.Length != pColloms)
                    {
                        RALNOZA.TestResource.QTALogMgr.Error("WlanIBFPhaseDeltaMax() failed: " + PhaseDeltaFile + "-line:<" + txLine + "> should have " + pColloms + " columns.");
                        return false;                    
                    }
                    // Column 2 is skipped. The gain index comes from column 3, and the phase for
                    // chain i from column i + 4; an empty phase cell counts as 0.
                    curCal.phyId = System.Convert.ToInt32(arrays[0]);
                    curCal.channel = System.Convert.ToInt32(arrays[1]);
                    curCal.gainIdx = System.Convert.ToInt32(arrays[3]);
                    for (i = 0; i < IBFCalChainNum; i++)
                    {
                        if (arrays[i + 4].Length == 0)
                        {
                            curCal.phaseDelta[i] = 0;
                        }
                        else
                        {
                            curCal.phaseDelta[i] = System.Convert.ToDouble(arrays[i + 4]);
                        }
                    }
                    // Chain 0's sign is flipped on every parsed row, baseline or not, so chain 0
                    // differences are taken between negated values on both sides.
                    curCal.phaseDelta[0] = curCal.phaseDelta[0]*(-1);

                    // Only a change in phyId or channel starts a new group; a change in gainIdx
                    // alone does not.
                    if  ( (curCal.phyId != preCal.phyId) || (curCal.channel != preCal.channel) )
                    {
                        unpair = true;
                    }
                    // At a group start, the row just parsed becomes preCal and the following line
                    // is parsed into curCal, so the group's first output is row two minus row one.
                    // If the file ends right after a baseline row, ReadLine returns null and Split
                    // throws, which the catch turns into false.
                    if (unpair)
                    {
                        unpair = false;
                        txLine = reader.ReadLine();
                        arrays = txLine.Split(',');
                        if (arrays.Length != pColloms)
                        {
                            RALNOZA.TestResource.QTALogMgr.Error("WlanIBFPhaseDeltaMax() failed: " + PhaseDeltaFile + "-line:<" + txLine + "> should have " + pColloms + " columns.");
                            return false;
                        }
                        preCal.phyId = curCal.phyId;
                        preCal.channel = curCal.channel;
                        preCal.gainIdx = curCal.gainIdx;
                        curCal.phyId = System.Convert.ToInt32(arrays[0]);
                        curCal.channel = System.Convert.ToInt32(arrays[1]);
                        curCal.gainIdx = System.Convert.ToInt32(arrays[3]);
                        for (i = 0; i < IBFCalChainNum; i++)
                        {
                            // Copying element by element keeps preCal's array separate from
                            // curCal's. Copying the array reference instead would make both share
                            // one array, so the overwrite below would change the baseline too and
                            // every difference would be 0.
                            preCal.phaseDelta[i] = curCal.phaseDelta[i];
                            if (arrays[i + 4].Length == 0)
                            {
                                curCal.phaseDelta[i] = 0;
                            }
                            else
                            {
                                curCal.phaseDelta[i] = System.Convert.ToDouble(arrays[i + 4]);
                            }                    
                        }
                    curCal.phaseDelta[0] = curCal.phaseDelta[0] * (-1);
                    }
                    // The output row is labelled with the current row's ids, not the baseline's.
                    txt = curCal.phyId.ToString() + "," + curCal.channel.ToString() + "," + curCal.gainIdx.ToString();

                    offset = 0;
                    for (i = 0; i < IBFCalChainNum; i++)
                    {
                        // This is previous minus current, not current minus previous. Each later
                        // row in the group is differenced against the raw previous reading.
                        offset = preCal.phaseDelta[i] - curCal.phaseDelta[i];
                        // Whole turns are removed so the result lies from 0 up to under 360. For
                        // offset 725, u = floor(725/360) = 2, leaving 5. For -725, u = -2, leaving
                        // -5, and adding 360 gives 355. For pre 10 and cur 350, offset -340 keeps
                        // u at 0 and becomes 20.
                        if (offset > 0)
                        {
                            u = Math.Floor( offset / 360);
                        }
                        else
                        {
                            u = -1 * Math.Floor( offset * (-1) / 360);
                        }
                        offset = offset - u * 360;
                        if (offset < 0)
                        {
                            offset = offset + 360;
                        }
                        // Math.Round with a digit count rounds exact midpoints to even, and
                        // ToString uses the current culture.
                        txt = txt + "," + Math.Round( offset, 2).ToString();
                        // Keeps the current reading as the base for the next row's difference in
                        // the same group.
                        preCal.phaseDelta[i] = curCal.phaseDelta[i];
                    }
                    WrFile.WriteLine(txt);
                    // Updating the previous ids after each output keeps unpair false while the
                    // group continues, so later rows are differenced against the row just before
                    // them.
                    preCal.phyId = curCal.phyId;
                    preCal.channel = curCal.channel;
                    preCal.gainIdx = curCal.gainIdx;
                    txLine = reader.ReadLine();
                }
                // Closing the writer flushes its buffer; the output file is complete only after
                // this call.
                WrFile.Close();
                reader.Close();
            }
            catch (Exception exc)
            {
                RALNOZA.TestResource.QTALogMgr.Error("WlanIBFPhaseDeltaMax() failed: " + exc.Message);
                return false;
            }
            return true;
        }


        

        /// <summary>
        /// Handles each file matching iqFileNames in iqFilePath, in the order GetFiles returns
        /// them. It skips one header line and loads rows of eight numeric columns. For each of four
        /// column pairs (0-1, 2-3, 4-5, 6-7) it computes, in dB, the mean over 1024 rows of the
        /// squared distance from the pair's mean. Each file's four values are logged, and the out
        /// values end up holding the last file's results. It returns false when no file matches,
        /// when a row has other than eight columns, or on any exception.
        /// </summary>
        [QTMParameter(ArgumentName = "iqFilePath", DefaultValue = @"C:\Log\IBFcal\", DisplayHint = DisplayHints.FILE, Description = "Path for avg input IQ files")]
        [QTMParameter(ArgumentName = "iqFileNames", DefaultValue = "iqFile*.txt", DisplayHint = DisplayHints.FILE, Description = "Filenames for IQ files")]
        [QTMTest]
        public Boolean WlanIBFPower(string iqFilePath, string iqFileNames, out double pwrIQ0, out double pwrIQ1, out double pwrIQ2, out double pwrIQ3)
        {
            int fileNum;
            int colNum;
            int rowsMax;
            int i, j;


            // Out parameters must be assigned before any return, including the early false
            // returns, so they start at 0.
            pwrIQ0 = 0;
            pwrIQ1 = 0;
            pwrIQ2 = 0;
            pwrIQ3 = 0;

            try
            {

                DirectoryInfo DirInfo = new DirectoryInfo(iqFilePath);
                FileInfo[] foundFiles = DirInfo.GetFiles(iqFileNames);
                // GetFiles matches the wildcard in that folder only, not in subfolders. A missing
                // folder throws DirectoryNotFoundException, caught below.
                if (foundFiles.Length <= 0)
                {
                    RALNOZA.TestResource.QTALogMgr.Error("CSVFileAVG failed: 0 file in folder " + iqFilePath + " match iqFileNames");
                    return false;
                }

                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                {
                    StreamReader file = new StreamReader(foundFiles[fileNum].FullName);
                    int rowDone = 0;
                    // There is room for 2600 data rows per file. A longer file throws
                    // IndexOutOfRangeException, which the catch turns into false.
                    Double[,] IQ = new Double[2600, 8];
                    string txLine = null;
                    string[] arrays;
                    const int colloms = 8;

                    // The first line is taken as a header: it is split but none of its values are
                    // stored.
                    txLine = file.ReadLine();
                    arrays = txLine.Split(',');
                    // The column count is fixed at 8 for every data row, whatever the header
                    // holds.
                    colNum = colloms;

                    txLine = file.ReadLine();
                    while (txLine != null)
                    {
                        arrays = txLine.Split(',');
                        if (arrays.Length != colNum)
                        {
                            RALNOZA.TestResource.QTALogMgr.Error("WlanIBFPower() failed: " + foundFiles[fileNum].FullName + "-line:<" + txLine + "> should have " + colNum + " columns.");
                            return false;
                        }
                        for (i = 0; i < colNum; i++)
                        {
                            // A cell that does not parse as a number throws FormatException,
                            // caught below.
                            IQ[rowDone, i] = System.Convert.ToDouble(arrays[i]);
                        }
                        rowDone++;
                        txLine = file.ReadLine();
                    }
                    file.Close();

                    // Only the first 1024 rows enter the mean and the power. A file with fewer
                    // data rows is still averaged over 1024, with the unfilled rows counting as
                    // zeros.
                    rowsMax = 1024;

                    // The per-column mean is subtracted below, so a constant offset in either
                    // column of a pair adds nothing to the power.
                    Double[] iMean = new Double[colNum];
                    for (i = 0; i < rowsMax; i++)
                    {
                        for (j = 0; j < colNum; j++)
                        {
                            iMean[j] += IQ[i, j];
                        }
                    }
                    for (j = 0; j < colNum; j++)
                    {
                        iMean[j] = iMean[j] / rowsMax;
                    }

                    // Holds one power value per row and pair; colloms / 2 gives the four pairs.
                    Double[,] pwrCalc = new Double[rowsMax, colloms / 2];
                    for (i = 0; i < rowsMax; i++)
                    {
                        // Each pair contributes (a - meanA)^2 + (b - meanB)^2 per row, the squared
                        // distance of that row's point from the pair's mean point.
                        pwrCalc[i, 0] = (IQ[i, 0] - iMean[0]) * (IQ[i, 0] - iMean[0]) + (IQ[i, 1] - iMean[1]) * (IQ[i, 1] - iMean[1]);
                        pwrCalc[i, 1] = (IQ[i, 2] - iMean[2]) * (IQ[i, 2] - iMean[2]) + (IQ[i, 3] - iMean[3]) * (IQ[i, 3] - iMean[3]);
                        pwrCalc[i, 2] = (IQ[i, 4] - iMean[4]) * (IQ[i, 4] - iMean[4]) + (IQ[i, 5] - iMean[5]) * (IQ[i, 5] - iMean[5]);
                        pwrCalc[i, 3] = (IQ[i, 6] - iMean[6]) * (IQ[i, 6] - iMean[6]) + (IQ[i, 7] - iMean[7]) * (IQ[i, 7] - iMean[7]);
                    }
                    // The sums are reset per file, so the out values reflect only the last file
                    // processed.
                    pwrIQ0 = 0;
                    pwrIQ1 = 0;
                    pwrIQ2 = 0;
                    pwrIQ3 = 0;
                    for (i = 0; i < rowsMax; i++)
                    {
                        pwrIQ0 = pwrIQ0 + pwrCalc[i, 0];
                        pwrIQ1 = pwrIQ1 + pwrCalc[i, 1];
                        pwrIQ2 = pwrIQ2 + pwrCalc[i, 2];
                        pwrIQ3 = pwrIQ3 + pwrCalc[i, 3];
                    }
                    // This gives mean power in dB. For example, a pair whose squared distances sum
                    // to 10.24 over 1024 rows gives 10*log10(0.01) = -20. A pair with no variation
                    // gives log10(0), which is negative infinity, not an exception.
                    pwrIQ0 = 10 * Math.Log10(pwrIQ0 / rowsMax);
                    pwrIQ1 = 10 * Math.Log10(pwrIQ1 / rowsMax);
                    pwrIQ2 = 10 * Math.Log10(pwrIQ2 / rowsMax);
                    pwrIQ3 = 10 * Math.Log10(pwrIQ3 / rowsMax);

                    // The "#.##" format drops trailing zeros and writes nothing at all for an
                    // exact 0.
                    string sPower = foundFiles[fileNum].FullName + "-power: " + pwrIQ0.ToString("#.##") + ", " + pwrIQ1.ToString("#.##") + ", " + pwrIQ2.ToString("#.##") + ", " + pwrIQ3.ToString("#.##") + ", ";
                    RALNOZA.TestResource.QTALogMgr.Log(sPower);
                }
            }
            catch (Exception exc)
            {
                RALNOZA.TestResource.QTALogMgr.Error("WlanIBFPhaseDeltaMax() failed: " + exc.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Averages cell by cell across all files in CSVFilePath that match CSVFileNames, and
        /// writes the result to CSVAvgFileName in the same folder. Only cells inside the inclusive
        /// row and column window are averaged; every other cell is copied as text from the first
        /// file found. Row and column indexes start at 0 and count the header line. A header row
        /// therefore has to be left out of the window, or its text fails to parse and the method
        /// returns false.
        /// </summary>
        [QTMParameter(ArgumentName = "CSVFilePath", DefaultValue = @"C:\Log\IBFcal\", DisplayHint = DisplayHints.FILE, Description = "Path for avg input CSV files")]
        [QTMParameter(ArgumentName = "CSVFileNames", DefaultValue = @"PhaseDelta_PHY_A0_*_Max.csv", DisplayHint = DisplayHints.FILE, Description = "Filenames for CSV avg inp")]
        [QTMParameter(ArgumentName = "CSVAvgFileName", DefaultValue = @"PhaseDelta_PHY_A0_avg.csv", DisplayHint = DisplayHints.FILE, Description = "Filename as CSV avg output no path")]
        [QTMParameter(ArgumentName = "avgStartRow"   , DefaultValue = @"0", DisplayHint = DisplayHints.FILE, Description = "csv row number to start avg")]
        [QTMParameter(ArgumentName = "avgStopRow"    , DefaultValue = @"-1", DisplayHint = DisplayHints.FILE, Description = "csv row number to stop  avg, -1 to the end")]
        [QTMParameter(ArgumentName = "avgStartCol"   , DefaultValue = @"0", DisplayHint = DisplayHints.FILE, Description = "csv col number to start avg")]
        [QTMParameter(ArgumentName = "avgStopCol"    , DefaultValue = @"-1", DisplayHint = DisplayHints.FILE, Description = "csv col number to stop  avg, -1 to the end")]
        [QTMTest]
        public Boolean CSVFileAVG(string CSVFilePath, string CSVFileNames, string CSVAvgFileName, int avgStartRow, int avgStopRow, int avgStartCol, int avgStopCol)
        {
            int fileNum;
            int rows;
            int colNum;
            int row;
            int col;
            int[] rowCount;
            int[] colCount;

            try
            {

                DirectoryInfo DirInfo = new DirectoryInfo(CSVFilePath);
                // GetFiles matches the wildcard in that folder only, not in subfolders.
                FileInfo[] foundFiles = DirInfo.GetFiles(CSVFileNames);
                if (foundFiles.Length <= 0)
                {
                    RALNOZA.TestResource.QTALogMgr.Error("CSVFileAVG failed: 0 file in folder " + CSVFilePath + " match CSVFileNames");
                    return false;
                }

                rows = 0;
                colNum = 0;
                rowCount = new int[foundFiles.Length];
                colCount = new int[foundFiles.Length];
                string txLine = null;
                string[] arrays;
                // The first pass counts every line, blank ones included. It takes each file's
                // column count from its first non-empty line.
                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                {
                    rowCount[fileNum] = 0;
                    colCount[fileNum] = 0;
                    StreamReader file = new StreamReader(foundFiles[fileNum].FullName);
                    while ((txLine = file.ReadLine()) != null)
                    {
                        rowCount[fileNum]++;
                        if ((txLine.Length > 0) && (colCount[fileNum] == 0))
                        {
                            arrays = txLine.Split(',');
                            colCount[fileNum] = arrays.Length;
                        }
                    }
                    file.Close();
                }
                // Comparing each file with the one before it makes all row counts equal. Column
                // counts are not compared; the first file's count sets the width.
                for (fileNum = 1; fileNum < foundFiles.Length; fileNum++)
                {
                    if (rowCount[fileNum] != rowCount[fileNum-1])
                    {
                        string sTemp = foundFiles[fileNum].FullName + "\n" + foundFiles[fileNum - 1].FullName + "\nhave different number of rows, can't run avg.";
                        RALNOZA.TestResource.QTALogMgr.Error("CSVFileAVG failed:\n" + sTemp);
                        return false;
                    }
                }
                // These sizes come from the first file and hold for every file after the check
                // above.
                rows = rowCount[0];
                colNum = colCount[0];
                
                // avgArrays holds every file's cells as text. It is pre-filled with empty strings
                // so that blank lines and short rows still have something to write out.
                string[][][] avgArrays = new string[foundFiles.Length][][];
                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                {
                    avgArrays[fileNum] = new string[rows][];
                    for (row = 0; row < rows; row++ )
                    {
                        avgArrays[fileNum][row] = new string[colNum];
                        for (col = 0; col < colNum; col ++)
                        {
                            avgArrays[fileNum][row][col] = "";
                        }
                    }
                }
                
                Double[][] avgRes = new Double[rows][];
                for (row = 0; row < rows; row++)
                {
                    avgRes[row] = new Double[colNum];
                    for (col = 0; col < colNum; col++)
                    {
                        avgRes[row][col] = 0;
                    }
                }

                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                { 
                    StreamReader file = new StreamReader(foundFiles[fileNum].FullName);
                    // Reads exactly rows lines per file. A line with more cells than the first
                    // file's width throws IndexOutOfRangeException, caught below.
                    for (row = 0; row < rows; row++)
                    {
                        txLine = file.ReadLine();
                        // A blank line leaves that row of empty strings in place.
                        if (txLine.Length > 0)
                        {
                            arrays = txLine.Split(',');
                            for (col = 0; col < arrays.Length; col++)
                            {
                                 avgArrays[fileNum][row][col] = arrays[col];
                            }
                        }
                    }
                    file.Close();
                }  

                // -1 stretches the window to the last row or column. Any other value is used as
                // given, and a window reaching past the data throws, caught below.
                if (avgStopRow == -1)
                {
                    avgStopRow = rows - 1;
                }
                if (avgStopCol == -1)
                {
                    avgStopCol = colNum - 1;
                }
                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                { 
                    for (row = avgStartRow; row <= avgStopRow; row++)
                    {
                        for (col = avgStartCol; col <= avgStopCol; col++)
                        {
                            avgRes[row][col] = avgRes[row][col] + System.Convert.ToDouble(avgArrays[fileNum][row][col]);
                        }
                    }
                }  

                for (row = avgStartRow; row <= avgStopRow; row++)
                {
                    for (col = avgStartCol; col <= avgStopCol; col++)
                    {
                        // Example: values 1, 2 and 4.5 in three files sum to 7.5 and average 2.5,
                        // written as "2.5". The "#.##" format rounds to two decimals and writes an
                        // exact 0 as an empty cell.
                        avgRes[row][col] = avgRes[row][col] / foundFiles.Length;
                        // The average overwrites the first file's cell, so the output keeps that
                        // file's text everywhere outside the window.
                        avgArrays[0][row][col] = avgRes[row][col].ToString("#.##");
                    }
                }
                // Path and name are joined with a backslash here. Each written line ends with a
                // comma, which adds an empty last cell.
                StreamWriter WrFile = new StreamWriter(CSVFilePath + "\\" + CSVAvgFileName);
                for (row = 0; row < rows; row++)
                {
                    txLine = "";
                    for (col = 0; col < colNum; col++)
                    {
                        txLine = txLine + avgArrays[0][row][col] + ",";
                    }
                    WrFile.WriteLine(txLine);
                }
                WrFile.Close();
            }
            catch (Exception exc)
            {
                RALNOZA.TestResource.QTALogMgr.Error("CSVFileAVG() failed: " + exc.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches files, checks row counts, applies the window and writes output the same way as
        /// CSVFileAVG, but treats window cells as angles in degrees. Before averaging, values on
        /// opposite sides of the 0/360 seam are shifted by a full turn so the mean is taken on one
        /// side. A negative mean is then moved up by 360.
        /// </summary>
        [QTMParameter(ArgumentName = "CSVFilePath", DefaultValue = @"C:\Log\IBFcal\", DisplayHint = DisplayHints.FILE, Description = "Path for avg input CSV files")]
        [QTMParameter(ArgumentName = "CSVFileNames", DefaultValue = @"PhaseDelta_PHY_A0_*_Max.csv", DisplayHint = DisplayHints.FILE, Description = "Filenames for CSV avg inp")]
        [QTMParameter(ArgumentName = "CSVAvgFileName", DefaultValue = @"PhaseDelta_PHY_A0_avg.csv", DisplayHint = DisplayHints.FILE, Description = "Filename as CSV avg output no path")]
        [QTMParameter(ArgumentName = "avgStartRow"   , DefaultValue = @"0", DisplayHint = DisplayHints.FILE, Description = "csv row number to start avg")]
        [QTMParameter(ArgumentName = "avgStopRow"    , DefaultValue = @"-1", DisplayHint = DisplayHints.FILE, Description = "csv row number to stop  avg, -1 to the end")]
        [QTMParameter(ArgumentName = "avgStartCol"   , DefaultValue = @"0", DisplayHint = DisplayHints.FILE, Description = "csv col number to start avg")]
        [QTMParameter(ArgumentName = "avgStopCol"    , DefaultValue = @"-1", DisplayHint = DisplayHints.FILE, Description = "csv col number to stop  avg, -1 to the end")]
        [QTMTest]
        public Boolean CSVFileRadAVG(string CSVFilePath, string CSVFileNames, string CSVAvgFileName, int avgStartRow, int avgStopRow, int avgStartCol, int avgStopCol)
        {
            int fileNum;
            int rows;
            int colNum;
            int row;
            int col;
            int[] rowCount;
            int[] colCount;

            try
            {

                // Finding the files, checking row counts and loading the cells repeat CSVFileAVG
                // step for step.
                DirectoryInfo DirInfo = new DirectoryInfo(CSVFilePath);
                FileInfo[] foundFiles = DirInfo.GetFiles(CSVFileNames);
                if (foundFiles.Length <= 0)
                {
                    RALNOZA.TestResource.QTALogMgr.Error("CSVFileAVG failed: 0 file in folder " + CSVFilePath + " match CSVFileNames");
                    return false;
                }

                rows = 0;
                colNum = 0;
                rowCount = new int[foundFiles.Length];
                colCount = new int[foundFiles.Length];
                string txLine = null;
                string[] arrays;
                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                {
                    rowCount[fileNum] = 0;
                    colCount[fileNum] = 0;
                    StreamReader file = new StreamReader(foundFiles[fileNum].FullName);
                    while ((txLine = file.ReadLine()) != null)
                    {
                        rowCount[fileNum]++;
                        if ((txLine.Length > 0) && (colCount[fileNum] == 0))
                        {
                            arrays = txLine.Split(',');
                            colCount[fileNum] = arrays.Length;
                        }
                    }
                    file.Close();
                }
                for (fileNum = 1; fileNum < foundFiles.Length; fileNum++)
                {
                    if (rowCount[fileNum] != rowCount[fileNum-1])
                    {
                        string sTemp = foundFiles[fileNum].FullName + "\n" + foundFiles[fileNum - 1].FullName + "\nhave different number of rows, can't run avg.";
                        RALNOZA.TestResource.QTALogMgr.Error("CSVFileAVG failed:\n" + sTemp);
                        return false;
                    }
                }
                rows = rowCount[0];
                colNum = colCount[0];
                
                string[][][] avgArrays = new string[foundFiles.Length][][];
                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                {
                    avgArrays[fileNum] = new string[rows][];
                    for (row = 0; row < rows; row++ )
                    {
                        avgArrays[fileNum][row] = new string[colNum];
                        for (col = 0; col < colNum; col ++)
                        {
                            avgArrays[fileNum][row][col] = "";
                        }
                    }
                }
                
                Double[][] avgRes = new Double[rows][];
                for (row = 0; row < rows; row++)
                {
                    avgRes[row] = new Double[colNum];
                    for (col = 0; col < colNum; col++)
                    {
                        avgRes[row][col] = 0;
                    }
                }

                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                { 
                    StreamReader file = new StreamReader(foundFiles[fileNum].FullName);
                    for (row = 0; row < rows; row++)
                    {
                        txLine = file.ReadLine();
                        if (txLine.Length > 0)
                        {
                            arrays = txLine.Split(',');
                            for (col = 0; col < arrays.Length; col++)
                            {
                                 avgArrays[fileNum][row][col] = arrays[col];
                            }
                        }
                    }
                    file.Close();
                }  

                if (avgStopRow == -1)
                {
                    avgStopRow = rows - 1;
                }
                if (avgStopCol == -1)
                {
                    avgStopCol = colNum - 1;
                }
                // Reused for every cell, it holds each file's plain distance from the first file's
                // value, not the distance around the circle.
                Double[] dEachVal = new Double[foundFiles.Length];
                for (row = avgStartRow; row <= avgStopRow; row++)
                {
                    for (col = avgStartCol; col <= avgStopCol; col++)
                    {
                        // For each cell, the first file's value is the reference. If any file
                        // differs from it by more than 45, the values are taken to straddle the
                        // seam and are rewritten below.
                        Boolean inCircle = true;
                        Double dFirst = System.Convert.ToDouble(avgArrays[0][row][col]);
                        for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                        { 
                            dEachVal[fileNum] = Math.Abs(System.Convert.ToDouble(avgArrays[fileNum][row][col]) - dFirst);
                            if(dEachVal[fileNum] > 45)
                            {
                                inCircle = false;
                            }
                        }
                        if (!inCircle)
                        {
                            for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                            {
                                Double dRad = System.Convert.ToDouble(avgArrays[fileNum][row][col]);
                                // When the reference is at least 180 in magnitude, the values near
                                // it move by a turn, including the reference itself at distance 0;
                                // otherwise the far values move. Example: 350, 5 and 355 have
                                // distances 0, 345 and 5. The reference is at least 180, so 350
                                // becomes -10 and 355 becomes -5. The average is -10/3 = -3.33,
                                // and adding 360 gives 356.67.
                                if (Math.Abs(dFirst) >= 180 )
                                {
                                    if (dEachVal[fileNum] <= 45)
                                    {
                                        if (dRad > 0)
                                        {
                                            // A rewritten value goes back as "#.##" text, so it is
                                            // rounded to two decimals before it is summed.
                                            avgArrays[fileNum][row][col] = (dRad - 360).ToString("#.##");
                                        }
                                        else
                                        {
                                            avgArrays[fileNum][row][col] = (dRad + 360).ToString("#.##");
                                        }
                                    }
                                }
                                else
                                {
                                    // Example with a reference under 180: 10, 350 and 20 give
                                    // distances 0, 340 and 10. Only 350 moves, to -10, and the
                                    // average is 20/3 = 6.67.
                                    if (dEachVal[fileNum] > 45)
                                    {
                                        if (dRad > 0)
                                        {
                                            avgArrays[fileNum][row][col] = (dRad - 360).ToString("#.##");
                                        }
                                        else
                                        {
                                            avgArrays[fileNum][row][col] = (dRad + 360).ToString("#.##");
                                        }
                                    }
                                }


                            }
                        }
                    }
                }

                // The sums use the possibly shifted text values. A cell that needed no shift is
                // therefore averaged just as CSVFileAVG would average it.
                for (fileNum = 0; fileNum < foundFiles.Length; fileNum++)
                { 
                    for (row = avgStartRow; row <= avgStopRow; row++)
                    {
                        for (col = avgStartCol; col <= avgStopCol; col++)
                        {
                            avgRes[row][col] = avgRes[row][col] + System.Convert.ToDouble(avgArrays[fileNum][row][col]);
                        }
                    }
                }  

                for (row = avgStartRow; row <= avgStopRow; row++)
                {
                    for (col = avgStartCol; col <= avgStopCol; col++)
                    {
                        avgRes[row][col] = avgRes[row][col] / foundFiles.Length;
                        // A negative average is brought back into the 0 to 360 range by adding one
                        // turn.
                        if (avgRes[row][col] < 0)
                        {
                            avgRes[row][col] += 360;
                        }
                        // As in CSVFileAVG, the result overwrites the first file's cell, and the
                        // text outside the window is kept.
                        avgArrays[0][row][col] = avgRes[row][col].ToString("#.##");
                    }
                }
                StreamWriter WrFile = new StreamWriter(CSVFilePath + "\\" + CSVAvgFileName);
                for (row = 0; row < rows; row++)
                {
                    txLine = "";
                    for (col = 0; col < colNum; col++)
                    {
                        txLine = txLine + avgArrays[0][row][col] + ",";
                    }
                    WrFile.WriteLine(txLine);
                }
                WrFile.Close();
            }
            catch (Exception exc)
            {
                RALNOZA.TestResource.QTALogMgr.Error("CSVFileAVG() failed: " + exc.Message);
                return false;
            }
            return true;
        }


        
        /// <summary>
        /// Reads the averaged phase CSV and converts each chain's degrees, for each channel and
        /// gain index, to 1024 units per turn. It writes first the channel list and then one table
        /// per chain through dut.bdWrite, at addresses obtained from dut.bdGetIBFCalInfo. The table
        /// sizes come from that device query, so the query must run before anything is allocated.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter(ArgumentName = "CSVFilePath", DefaultValue = @"C:\Log\IBFcal\", DisplayHint = DisplayHints.FILE, Description = "Path for avg input CSV files")]
        [QTMParameter(ArgumentName = "CSVFileNames", DefaultValue = @"PhaseDelta_PHY_A0_avg.csv", DisplayHint = DisplayHints.FILE, Description = "Filenames for CSV avg inp")]
        [QTMTest]
        public Boolean WLANIBFCalIntoBDF(PhyID phyId, string CSVFilePath, string CSVFileNames)
        {
            uint bdAddrChan = 0 ;
            uint bdAddrCal = 0 ;
            try
            {
                byte tMaxIBFCalCHANNS;
                byte tMaxIBFCalCHAINS;
                // The sizes and the two target addresses come from the device for this phyId. The
                // sizes are stored in the class fields, which set every array size and loop bound
                // below.
                dut.bdGetIBFCalInfo(phyId, out tMaxIBFCalCHANNS, out tMaxIBFCalCHAINS, out bdAddrChan, out bdAddrCal);
                maxIBFCalCHANNS = tMaxIBFCalCHANNS;
                maxIBFCalCHAINS = tMaxIBFCalCHAINS;

            }
            catch (Exception exc)
            {
                RALNOZA.TestResource.QTALogMgr.Error("WLANIBFCalIntoBDF failed: " + exc.Message);
                return false;
            }
             

            // One 4096-byte buffer serves every write. A chain's table needs maxIBFCalCHANNS *
            // maxIBFCalGLUTSIZE * 2 bytes, so with 62 gain entries (124 bytes per channel) the
            // buffer holds up to 33 channels.
            byte[] byteArray = new byte[4096];
            _IBFCalData[,] ibfCal_1;
            // Channel slots the CSV does not fill stay 0 and are still written.
            ushort[] chan_1 = new ushort[maxIBFCalCHANNS];
            

            //creat & initiate calData
            ibfCal_1 = new _IBFCalData[maxIBFCalCHAINS, maxIBFCalCHANNS];
            int chain;
            int cnt ;
            int idxGainVar ;
            for (chain = 0; chain < maxIBFCalCHAINS; chain++)
            {
                for (cnt = 0; cnt < maxIBFCalCHANNS; cnt++)
                {
                    // Every entry starts at 0, so gain indexes missing from the CSV are written as
                    // 0.
                    ibfCal_1[chain, cnt]._IBFCalDataInit(maxIBFCalGLUTSIZE);
                    for (idxGainVar = 0; idxGainVar < maxIBFCalGLUTSIZE; idxGainVar++)
                    { 
                       ibfCal_1[chain, cnt].IBFCalPD[idxGainVar] = 0;
                    }
                }
            }

            
            // read csv file to struct array

            string readFile;
            // Path and name are joined with no separator, so CSVFilePath must end with one, as the
            // default does.
            readFile = CSVFilePath + CSVFileNames;
            ushort c;
            int gIdx;
            string txLine = null;
            string[] arrays;
            // This reading step sits outside any try. An I/O or parse exception here reaches the
            // caller instead of producing false.
            StreamReader file = new StreamReader(readFile);
            txLine = file.ReadLine();    //ignore header line
            cnt = 0;
            double i;
            ushort omg;
            // Blank lines are skipped and leave the channel slots untouched.
            while ((txLine = file.ReadLine()) != null)
            {
                if (txLine.Length > 0)
                {
                    arrays = txLine.Split(',');
                    // Column 1 is the channel, column 2 the gain index, and columns 3 onward hold
                    // one phase per chain. This matches the phyId,channel,gainIdx,pd layout that
                    // WlanIBFPhaseDeltaMax writes.
                    if( arrays.Length < 4)
                    {
                        RALNOZA.TestResource.QTALogMgr.Error("WLANIBFCalIntoBDF() failed at line:" + txLine);
                        return false;
                    }    
                    c = Convert.ToUInt16(arrays[1]);
                    gIdx = Convert.ToInt16(arrays[2]);
                    // An out-of-range gain index ends the method with false before anything is
                    // written to the device.
                    if ((gIdx < 0) || (gIdx >= maxIBFCalGLUTSIZE))
                    {
                        RALNOZA.TestResource.QTALogMgr.Error("WLANIBFCalIntoBDF() failed, gainIdx" + gIdx.ToString() + " not in 0 to 61 range for line:" + txLine);
                        return false;
                    }
                    // A channel slot opens whenever the channel differs from the previous row's,
                    // so each channel's rows must be contiguous; a channel that reappears later
                    // gets a second slot. Once all slots are used, extra channels are only logged,
                    // and their rows go into the last slot.
                    if (cnt == 0)
                    {
                        chan_1[cnt++] = c;
                    }
                    else if (c != chan_1[cnt - 1])   //new chan
                    {
                        if (cnt >= maxIBFCalCHANNS)
                        {
                            RALNOZA.TestResource.QTALogMgr.Log("WLANIBFCalIntoBDF() CSV file" + readFile + "channel more than maxChannel " + maxIBFCalCHANNS.ToString() + " in line:" + txLine);
                        }
                        else
                        {
                            chan_1[cnt++] = c;
                        }
                    }
                    // The 61 is fixed, so gainIdx 0 lands in entry 61 and gainIdx 61 in entry 0.
                    idxGainVar = 61 - gIdx;  // in CSV, gaisIdx 0 for lower gain; in BDF higher gain is on lower address gainIdx 61 
                    string tempTxt = "chann:" + chan_1[cnt-1].ToString() + ", gainIdx:" + gIdx.ToString() + ", pd:";
                    for (chain = 0; chain < maxIBFCalCHAINS; chain++)
                    {
                        // Missing or empty phase cells, including the empty cell left by a
                        // trailing comma, are read as 0.
                        if (arrays.Length > (chain + 3))
                        {
                            if (arrays[chain + 3].Length > 0)
                            {
                                i = Convert.ToDouble(arrays[chain + 3]);
                            }
                            else
                            { 
                                i = 0;                    
                            }
                        }
                        else
                        {
                            i = 0;                    
                        }
                        if (i < 0)    //phase delta min in script is -179, here is <=0  1024=2pi
                        {
                            i += 360;
                        }
                        // Rounds to the nearest unit at 1024 units per 360 degrees. For example,
                        // 90 gives floor(256 + 0.5) = 256, and -90 becomes 270 and then 768.
                        omg = (ushort)Math.Floor(i * 1024.0 / 360.0 + 0.5);
                        ibfCal_1[chain, cnt - 1].IBFCalPD[idxGainVar] = omg;
                        tempTxt += omg.ToString() + ", ";
                    }
                    // One log line per CSV row lists the converted value for every chain.
                    RALNOZA.TestResource.QTALogMgr.Log(tempTxt);
                }
            }
            file.Close();


            int byteCnt = 0;
            uint addrCount = 0;
            //The calibrate file doesn't contain the version number of the ibf files.
            //Write number of channels for calChannList
            try
            {
                // Each value is written low byte first, so channel 5180 (0x143C) becomes 0x3C,
                // 0x14. All maxIBFCalCHANNS slots are written, used or not.
                for (cnt = 0; cnt < maxIBFCalCHANNS; cnt++)  
                {
                    c = chan_1[cnt];
                    byteArray[byteCnt++] = (byte)(c & 0x00ff);
                    byteArray[byteCnt++] = (byte)(c >> 8);
                }
                // addrCount is the byte count passed to bdWrite, not an address.
                addrCount = (uint)(maxIBFCalCHANNS * 2);
                dut.bdWrite(bdAddrChan, addrCount, byteArray);

                // Each chain's table is ordered by channel slot and then by gain entry. Setting
                // byteCnt back to 0 reuses the same buffer for every chain.
                for (chain = 0; chain < maxIBFCalCHAINS; chain++)
                {
                    byteCnt = 0;
                    for (cnt = 0; cnt < maxIBFCalCHANNS; cnt++)  
                    {
                        for (idxGainVar = 0; idxGainVar < maxIBFCalGLUTSIZE; idxGainVar++)
                        {
                            c = ibfCal_1[chain, cnt].IBFCalPD[idxGainVar];
                            byteArray[byteCnt++] = (byte)(c & 0x00ff);
                            byteArray[byteCnt++] = (byte)(c >> 8);
                        }
                    }
                    // With 8 channel slots and 62 gain entries, this is 8 * 62 * 2 = 992 bytes per
                    // chain.
                    addrCount = (uint)(maxIBFCalCHANNS * maxIBFCalGLUTSIZE * 2);
                    dut.bdWrite(bdAddrCal, addrCount, byteArray);
                    // Advancing the address by each chain's byte count lays the chain tables back
                    // to back from the address the device returned.
                    bdAddrCal = bdAddrCal + addrCount;
                }
                RALNOZA.TestResource.QTALogMgr.Log("WLANIBFCalIntoBDF successfully !");
            }
            catch (Exception exc)
            {
                RALNOZA.TestResource.QTALogMgr.Error("WLANIBFCalIntoBDF failed: " + exc.Message);
                return false;
            }
            return true;
        }

    }
}
