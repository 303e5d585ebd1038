/*
 * Writes two worksheets into an Excel workbook for the output plugin: an "FD" sheet and a
 * "TestRunInfo" sheet. WriteFormatDescriptor puts version, command line and a reprocessing command
 * at the top of "FD", then writes the format descriptor string one '>'-terminated piece per row.
 * WriteUnitInformation flattens the per-run unit dictionary into a DataTable, one row per run, and
 * hands it with per-row fonts to the workbook's table writer. The two methods share no state and
 * need no call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using System.Data;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput:OutputPlugin
    {
        #region Write FormatDescriptor
        /// <summary>
        /// Function to write Format Descriptor sheet.
        /// </summary>
        private void WriteFormatDescriptor(ExcelWorkBook openXMLWriter, string fd, string version, string commandLine, string hiddenReportCommandForReprocessing)
        {
            // Split drops the '>' separators, so they are added back before writing. The empty
            // text after a final '>' becomes the last element.
            string[] fdSplitted = fd.Split('>');
            int rowIndex = 1;
            openXMLWriter.CreateWorkSheet("FD", "11.25", "15");
            // Bold black Arial 8 is used for the label rows.
            OXDisplayStyleProperties boldPropertyHdr = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont()
                {
                    IsBold = true,
                    FontColor = Color.Black,
                    FontSize = 8,
                    FontName = "Arial"
                }
            };

            OXDisplayStyleProperties boldProperty = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont()
                {
                    IsBold = false,
                    FontColor = Color.Black,
                    FontSize = 8,
                    FontName = "Arial"
                }
            };

            // Same font as the plain text but white, so the reprocessing command is in the sheet
            // without standing out from the black text.
            OXDisplayStyleProperties boldPropertyHidden = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont()
                {
                    IsBold = false,
                    FontColor = Color.White,
                    FontSize = 8,
                    FontName = "Arial"
                }
            };


            // Resulting layout: row 1 "Version", row 2 the version, row 3 left blank, row 4
            // "Command Line", row 5 the command line, row 6 the reprocessing command, row 7
            // "Format Descriptor", descriptor pieces from row 8.
            openXMLWriter.WriteToCell("FD", "Version", rowIndex++, 1, boldPropertyHdr, true);
            openXMLWriter.WriteToCell("FD", version, rowIndex++, 1, boldProperty, true);
            rowIndex++;

            openXMLWriter.WriteToCell("FD", "Command Line", rowIndex++, 1, boldPropertyHdr, true);
            openXMLWriter.WriteToCell("FD", commandLine, rowIndex ++, 1,boldProperty, true);
            openXMLWriter.WriteToCell("FD", hiddenReportCommandForReprocessing, rowIndex++, 1, boldPropertyHidden, true);
            openXMLWriter.WriteToCell("FD", "Format Descriptor", rowIndex++, 1, boldPropertyHdr, true);

            // The last split element is skipped. For "<a><b>" the split gives "<a", "<b", "", so
            // rows 8 and 9 get "<a>" and "<b>". Any text after the final '>' is not written, and a
            // descriptor with no '>' writes no rows.
            for (int iCounter = 0; iCounter < fdSplitted.Count() -1; iCounter++)
            {
                fdSplitted[iCounter] = fdSplitted[iCounter] + ">";
                openXMLWriter.WriteToCell("FD", fdSplitted[iCounter], rowIndex++, 1, boldProperty, true);
            }
        }
        #endregion
        #region Write UnitInformation
       
        /// <summary>
        /// Builds one row per dictionary entry, with the key as RunID, then writes the table to the
        /// "TestRunInfo" sheet.
        /// </summary>
        private void WriteUnitInformation(ExcelWorkBook openXMLwriter,Dictionary<int, UnitInformation> unitTbl)
       { 
            // The order columns are added here is the table's column order.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("RunID"));
            dt.Columns.Add(new DataColumn("UUTID"));
            dt.Columns.Add(new DataColumn("Status"));
            dt.Columns.Add(new DataColumn("UUT_SW"));
            dt.Columns.Add(new DataColumn("TesterID"));
            dt.Columns.Add(new DataColumn("Date"));
            dt.Columns.Add(new DataColumn("Time"));
            dt.Columns.Add(new DataColumn("Tree"));
            dt.Columns.Add(new DataColumn("Rev"));
            dt.Columns.Add(new DataColumn("Path"));
            dt.Columns.Add(new DataColumn("DLLName"));
            dt.Columns.Add(new DataColumn("DLLVersion"));
            dt.Columns.Add(new DataColumn("SourceFile"));
            DataRow row;
            foreach (KeyValuePair<int, UnitInformation>kv in unitTbl)
            {
                row = dt.NewRow();
                row["RunID"] = kv.Key.ToString();
                // An empty or null FilePath leaves SourceFile unset (DBNull), as does every
                // optional key below that is absent.
                if(!string.IsNullOrEmpty(kv.Value.FilePath))
                  row["SourceFile"] = kv.Value.FilePath.ToString();
                row["UUTID"] = kv.Value.SerialNumber.ToString();
                // Short date and long time strings follow the current culture's formats.
                row["Date"] = kv.Value.StartDateTime.ToShortDateString();
                row["Time"] = kv.Value.StartDateTime.ToLongTimeString();
                row["Status"] = kv.Value.UnitResult.ToString();
                if (kv.Value.UnitDataItemsDict.ContainsKey("TesterID"))
                {
                    row["TesterID"] = kv.Value.UnitDataItemsDict["TesterID"];
                }
                // Path keeps the full tree path and Tree only its file name, e.g.
                // "C:\trees\main.tre" gives "main.tre".
                if (kv.Value.UnitDataItemsDict.ContainsKey("Tree_FileName"))
                {
                    string treePath = kv.Value.UnitDataItemsDict["Tree_FileName"];
                    string fileName = Path.GetFileName(treePath);
                    row["Path"] = treePath;
                    row["Tree"] = fileName;
                }
                if (kv.Value.UnitDataItemsDict.ContainsKey("UUT_SW"))
                {
                    row["UUT_SW"]= kv.Value.UnitDataItemsDict["UUT_SW"];
                }
                // Only the first software-config entry (index 0) is shown, as DLLName and
                // DLLVersion.
                if (kv.Value.UnitDataItemsDict.ContainsKey("SWConfigInfo_0_Name"))
                {
                    row["DLLName"] = kv.Value.UnitDataItemsDict["SWConfigInfo_0_Name"];
                }
                if (kv.Value.UnitDataItemsDict.ContainsKey("SWConfigInfo_0_Version"))
                {
                    
                       row["DLLVersion"] = kv.Value.UnitDataItemsDict["SWConfigInfo_0_Version"];
                   
                }
                dt.Rows.Add(row);
            }
            // Keys run 1 to the number of data rows, one black Arial 8 style per data row.
            int rIndex = 1;
            Dictionary<int,OXDisplayStyleProperties> displayProp = new Dictionary<int, OXDisplayStyleProperties>();
            // Passed empty, so no per-column summary styles are supplied.
            Dictionary<string,OXDisplayStyleProperties> summaryDisPropDict = new Dictionary<string, OXDisplayStyleProperties>();
            
            for (int i = 0; i < dt.Rows.Count; i++)
            {
               displayProp.Add(rIndex++, new OXDisplayStyleProperties()
                {
                    OXObjectFont = new OXFont()
                    {
                        FontName = "Arial",
                        FontSize = 8,
                        FontColor = Color.Black
                      }
               });
            }
            
            // Bold Arial 8, the only bold style given to the table writer.
            OXDisplayStyleProperties summaryProp = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont()
                {
                    IsBold=true,
                    FontName = "Arial",
                    FontSize=8,
                    FontColor=Color.Black
                }
            };
            openXMLwriter.WriteDataTableToWorkSheet("TestRunInfo", dt, 1, 1, displayProp, summaryProp, summaryDisPropDict);
        }
        #endregion
    }
}
