/*
 * Writes one wide summary table into an Excel worksheet through the OpenXML workbook wrapper,
 * styling cells one by one. The method first fills a dictionary of per-cell style overrides, keyed
 * by cell address. Header cells of columns whose names contain " Min" or " Max" get a bold
 * bordered style, coloured when the column carries a "Color" extended property. Every data cell
 * from the stat-column start gets a bordered, number-formatted style, with a solid fill where the
 * violations dictionary flags that cell. It then builds per-row templates for title rows, the
 * column-name row and data rows, registers merge ranges on the first row, and passes the table and
 * both style sets to WriteDataTableToWorkSheet. Finally it moves the ref rowPosition below the
 * written block so the caller can place the next table under it.
 */
#region Using Directives
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
#endregion

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput : OutputPlugin
    {
        /// <summary>
        /// colPos and rowPosition are the worksheet offsets the block starts at; only rowPosition
        /// is changed here, so callers stacking several summaries must pass the same variable on
        /// each call.
        /// </summary>
        private void WriteWideCardSummaryData(WideSummaryData wd, ref int colPos, ref int rowPosition, string workSheetName, ExcelWorkBook openXMLwriter, ReportSettings reportSettings)
        {
            // The warning below is logged only when wd or its table is null; a table that fails
            // the size checks on the next test is skipped silently, and rowPosition is left
            // unchanged.
            if (wd != null && wd.DataTbl != null)
            {
                // The first HeaderRowStopIndex rows of the table are treated as header rows and
                // the rest as data, so the header count must be below the row count, and the
                // stat-column start must fall inside the table's columns.
                if (wd.DataTbl.Rows.Count > 0 && wd.HeaderRowStopIndex < wd.DataTbl.Rows.Count && wd.StatColStartIndex < wd.DataTbl.Columns.Count)
                {
                    // The names of cellLetter and rowLetter are swapped relative to their content:
                    // cellLetter ends up holding the row-number part of a violation key and
                    // rowLetter the column-name part.
                    string cellLetter = string.Empty;
                    string rowLetter = string.Empty;
                    int colIdx = 0;
                    int rowIdx = 0;
                    string colorHex = string.Empty;
                    // Maps a flagged cell address (ConvertAlpha of the column plus the row number)
                    // to the colour text that FromHtml later turns into that cell's fill.
                    Dictionary<string, string> colorSeqDict = new Dictionary<string, string>();
                    // Per-cell style overrides handed to WriteDataTableToWorkSheet; keys are
                    // address strings such as ConvertAlpha(column) followed by the row number, so
                    // two entries for the same cell would throw on Add.
                    Dictionary<string, OXDisplayStyleProperties> posHeaderCellDispPropDict = new Dictionary<string, OXDisplayStyleProperties>();
                    
                    
                    // Keeps the starting row for the data-row pass; rowPosition itself only moves
                    // at the very end, so both values are equal throughout the loop.
                    int oldRowPosition = rowPosition;
                    // Two-decimal format by default; a non-empty NumberFormat on the summary
                    // replaces it for every data cell styled below.
                    string numFormat = @"0.00";
                    int.TryParse(wd.DataTbl.Namespace, out int sequenceID);
                    if (!string.IsNullOrEmpty(wd.NumberFormat))
                    {
                        numFormat = wd.NumberFormat;
                    }

                    //Search through Stat Columns for Min or Max
                    for (int i = wd.StatColStartIndex - 1 ; i < wd.DataTbl.Columns.Count; i++)
                    {
                        //Look for Min/Max Columns
                        if (wd.DataTbl.Columns[i].ColumnName.Contains(" Min") || wd.DataTbl.Columns[i].ColumnName.Contains(" Max"))
                        {
                           
                            //Check Column Position for Color and add to header formating
                            if (!posHeaderCellDispPropDict.ContainsKey(ConvertAlpha(colPos + i) + (rowPosition + wd.HeaderRowStopIndex)))
                            {
                                // The column's "Color" extended property is read as an HTML colour
                                // string by ColorTranslator.FromHtml and used as a solid fill for
                                // that header cell only; other headers keep the row template
                                // style.
                                if (wd.DataTbl.Columns[i].ExtendedProperties != null && wd.DataTbl.Columns[i].ExtendedProperties.ContainsKey("Color"))
                                {
                                    // The header cell sits at row rowPosition +
                                    // HeaderRowStopIndex, which is the last header row of the
                                    // table (the column-name row). For example, rowPosition 10 and
                                    // HeaderRowStopIndex 2 give worksheet row 12.
                                    posHeaderCellDispPropDict.Add(ConvertAlpha(colPos + i) + (rowPosition + wd.HeaderRowStopIndex), new OXDisplayStyleProperties()
                                    {
                                        RowHeight = @"22.75",
                                        OXObjectFont = new OXFont()
                                        {
                                            FontName = @"Arial",
                                            FontSize = 8,
                                            IsBold = true,
                                            FontColor = Color.Black
                                        },

                                        OXMLObjectAlignment = new OXAlignment()
                                        {
                                            IsWrapped = true,
                                            HorizontalAlignment = OXHorizontalAlignmentValues.Center,
                                            VerticalAlignment = OXVerticalAlignmentValues.Center
                                        },

                                        OXCellBorder = new OXCellBorder()
                                        {
                                        BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        TopBorder = new OXCellTopBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        LeftBorder = new OXCellLeftBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        },

                                        OXObjectFill = new OXFill() { FillColor = ColorTranslator.FromHtml(wd.DataTbl.Columns[i].ExtendedProperties["Color"].ToString()), PatternFillType = OXPatternFillValues.SolidFill }
                                    }
                                 );

                                }
                                else
                                {
                                    // Same bold, centred and bordered header style as above, but
                                    // with no fill, for Min/Max columns that carry no colour.
                                    posHeaderCellDispPropDict.Add(ConvertAlpha(colPos + i) + (rowPosition + wd.HeaderRowStopIndex), new OXDisplayStyleProperties()
                                    {
                                        RowHeight = @"22.75",
                                        OXObjectFont = new OXFont()
                                        {
                                            FontName = @"Arial",
                                            FontSize = 8,
                                            IsBold = true,
                                            FontColor = Color.Black
                                        },

                                        OXMLObjectAlignment = new OXAlignment()
                                        {
                                            IsWrapped = true,
                                            HorizontalAlignment = OXHorizontalAlignmentValues.Center,
                                            VerticalAlignment = OXVerticalAlignmentValues.Center
                                        },

                                        OXCellBorder = new OXCellBorder()
                                        {
                                        BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        TopBorder = new OXCellTopBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        LeftBorder = new OXCellLeftBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        },

                                    }
                                );

                                }
                            }
                        }

                        // This block sits inside the column loop, so it runs once for each stat
                        // column. The first pass fills colorSeqDict completely, because nothing
                        // here depends on i, and the ContainsKey check stops later passes from
                        // adding anything.
                        if (wd.DataViolationsDict.Count > 0)
                        {
                            // When custom limits are off, or no limit types are configured, this
                            // list stays empty and every flagged cell falls back to the default
                            // red text set below.
                            List<LimitGroupType> customGroupList = new List<LimitGroupType>();
                            // Either custom limits or the automatic limit descriptor enables the
                            // configured limit colours.
                            if (reportSettings.ShowCustomLimits || reportSettings.AutoLimitDescriptor)
                            {
                                if (reportSettings.CustomLimitTypes != null && reportSettings.CustomLimitTypes.Count > 0)
                                {
                                    // The first limit group's Color is used for every flagged
                                    // cell.
                                    customGroupList = reportSettings.CustomLimitTypes;
                                }
                                
                            }

                            // Each violation key has the form "<row>__<column name>". For example,
                            // "4__Vcc Max" splits into "4" and "Vcc Max". A key without "__" makes
                            // IndexOf return -1, and Substring(0, -1) then throws.
                            for (int j = 0; j < wd.DataViolationsDict.Count; j++)
                            {
                                /////Get Row Index
                                cellLetter = wd.DataViolationsDict.Keys.ToList()[j];
                                // The key list is rebuilt from Keys on each iteration; the j-th
                                // entry is read twice, once for each half of the split.
                                rowLetter = wd.DataViolationsDict.Keys.ToList()[j]; ;
                                //strip out column tag and set the row index
                                cellLetter = cellLetter.Substring(0, cellLetter.IndexOf("__"));
                                //strip out row tag and set the column name
                                rowLetter = rowLetter.Substring(rowLetter.IndexOf("__") + 2);

                                // Only the first configured limit group's colour is used, whatever
                                // limit the value actually broke.
                                if (customGroupList != null && customGroupList.Count > 0)
                                {
                                    colorHex = customGroupList[0].Color;
                                }
                                else
                                {
                                    // Hex text for pure red, the fill used when no custom limit
                                    // colour is available.
                                    colorHex = "0xFF0000";
                                }
                                
                                // Keys whose row part is not an integer are skipped and leave
                                // their cell unflagged.
                                if (int.TryParse(cellLetter, out rowIdx))
                                {
                                    // IndexOf is zero-based, and the +1 makes it one-based before
                                    // ConvertAlpha; an unknown column name gives IndexOf -1 and so
                                    // colIdx 0.
                                    colIdx = wd.DataTbl.Columns.IndexOf(rowLetter) + 1;
                                    if (!colorSeqDict.ContainsKey(ConvertAlpha(colIdx) + (rowIdx + rowPosition + 1)))
                                    {
                                        // Table row r is placed at worksheet row rowPosition + r +
                                        // 1. For example, rowPosition 10 and key row 4 flag row 15
                                        // of the column found above.
                                        colorSeqDict.Add(ConvertAlpha(colIdx) + (rowIdx + rowPosition + 1), colorHex);
                                    }
                                }
                            }
                        }

                        // j runs from HeaderRowStopIndex + 1 through Rows.Count inclusive, so it
                        // covers exactly the data rows under the same row + 1 convention. For
                        // example, rowPosition 10, HeaderRowStopIndex 2 and 5 rows style worksheet
                        // rows 13 to 15 of column i + colPos. A flagged cell matches only when i +
                        // colPos equals the one-based column index stored in colorSeqDict.
                        for (int j = wd.HeaderRowStopIndex + 1; j <= wd.DataTbl.Rows.Count; j++)
                        {
                            //Add the cell violation into the array
                            if (colorSeqDict.ContainsKey(ConvertAlpha(i + colPos) + (oldRowPosition + j)))
                            {
                                // Adds without a ContainsKey check. Within one column these rows
                                // lie below the Min/Max header row, and each i is a different
                                // column, so these keys never repeat an entry already in the
                                // dictionary.
                                posHeaderCellDispPropDict.Add(ConvertAlpha(i + colPos) + (oldRowPosition + j), new OXDisplayStyleProperties()
                                {
                                    RowHeight = @"15.25",
                                    OXMLObjectAlignment = new OXAlignment()
                                    {
                                        IsWrapped = true,
                                        HorizontalAlignment = OXHorizontalAlignmentValues.Left,
                                        VerticalAlignment = OXVerticalAlignmentValues.Top
                                    },

                                    OXCellBorder = new OXCellBorder()
                                    {
                                        BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        TopBorder = new OXCellTopBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        LeftBorder = new OXCellLeftBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                    },

                                    OXObjectFill = new OXFill() { FillColor = ColorTranslator.FromHtml(colorSeqDict[ConvertAlpha(i + colPos) + (oldRowPosition + j)]), PatternFillType = OXPatternFillValues.SolidFill },

                                    CellFormatType = numFormat
                                }
                                   );
                            }
                            else
                            {
                                //insert blank for border
                                if (!posHeaderCellDispPropDict.ContainsKey(ConvertAlpha(i + colPos) + (oldRowPosition + j)))
                                {
                                    // Unflagged data cells still get an explicit bordered,
                                    // number-formatted style, so the stat area keeps its grid and
                                    // decimal format even without a fill.
                                    posHeaderCellDispPropDict.Add(ConvertAlpha(i + colPos) + (oldRowPosition + j), new OXDisplayStyleProperties()
                                    {
                                        RowHeight = @"15.25",
                                        OXMLObjectAlignment = new OXAlignment()
                                        {
                                            IsWrapped = true,
                                            HorizontalAlignment = OXHorizontalAlignmentValues.Left,
                                            VerticalAlignment = OXVerticalAlignmentValues.Top
                                        },

                                        OXCellBorder = new OXCellBorder()
                                        {
                                            BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                            TopBorder = new OXCellTopBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                            LeftBorder = new OXCellLeftBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                            RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                                        },

                                        CellFormatType = numFormat
                                    }
                                        );
                                }
                            }
                        }
                    }

                    //build default header style template
                    OXDisplayStyleProperties defaultTemplateHeader = new OXDisplayStyleProperties()
                    {

                        RowHeight = @"1",

                        OXObjectFill = new OXFill() { FillColor = Color.White, PatternFillType = OXPatternFillValues.SolidFill },

                        OXObjectFont = new OXFont()
                        {
                            FontName = @"Arial",
                            FontSize = 8,
                            FontColor = Color.White
                        },

                        OXMLObjectAlignment = new OXAlignment()
                        {
                            IsWrapped = true,
                            HorizontalAlignment = OXHorizontalAlignmentValues.Left,
                            VerticalAlignment = OXVerticalAlignmentValues.Center
                        },

                        OXCellBorder = new OXCellBorder()
                        {
                        BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.None, Color = Color.White },
                        TopBorder = new OXCellTopBorder() { BorderStyle = OXCellBorderStyles.None, Color = Color.White },
                        LeftBorder = new OXCellLeftBorder() { BorderStyle = OXCellBorderStyles.None, Color = Color.White },
                        RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.None, Color = Color.White },
                        }
                    };

                    //build Card Name Title Style Template
                    OXDisplayStyleProperties cardNameDataHeader = new OXDisplayStyleProperties()
                    {

                        RowHeight = @"50.25",

                        OXObjectFill = new OXFill() { FillColor = Color.White, PatternFillType = OXPatternFillValues.SolidFill },
                            
                        OXObjectFont = new OXFont()
                        {
                            FontName = @"Arial",
                            FontSize = 10,
                            IsBold = true,
                            FontColor = Color.Black
                        },

                        OXMLObjectAlignment = new OXAlignment()
                        {
                            IsWrapped = true,
                            HorizontalAlignment = OXHorizontalAlignmentValues.Center,
                            VerticalAlignment = OXVerticalAlignmentValues.Top
                        },

                        OXCellBorder = new OXCellBorder()
                        {
                        BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        TopBorder = new OXCellTopBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        LeftBorder = new OXCellLeftBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        }
                    };

                    //build Column Header Style Template
                    OXDisplayStyleProperties columnNameHeader = new OXDisplayStyleProperties()
                    {

                        RowHeight = @"22.75",

                        OXObjectFill = new OXFill() { FillColor = Color.White, PatternFillType = OXPatternFillValues.SolidFill },

                        OXObjectFont = new OXFont()
                        {
                            FontName = @"Arial",
                            FontSize = 8,
                            IsBold = true,
                            FontColor = Color.Black
                        },

                        OXMLObjectAlignment = new OXAlignment()
                        {
                            IsWrapped = true,
                            HorizontalAlignment = OXHorizontalAlignmentValues.Center,
                            VerticalAlignment = OXVerticalAlignmentValues.Center
                        },

                        OXCellBorder = new OXCellBorder()
                        {
                        BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        TopBorder = new OXCellTopBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        LeftBorder = new OXCellLeftBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        }
                    };

                    //build default cell data Template
                    OXDisplayStyleProperties defaultCellDataTemplate = new OXDisplayStyleProperties()
                    {

                        RowHeight = @"15.25",

                        OXMLObjectAlignment = new OXAlignment()
                        {
                            IsWrapped = true,
                            HorizontalAlignment = OXHorizontalAlignmentValues.Left,
                            VerticalAlignment = OXVerticalAlignmentValues.Top
                        },

                        OXCellBorder = new OXCellBorder()
                        {
                        BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        TopBorder = new OXCellTopBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        LeftBorder = new OXCellLeftBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.Thin, Color = Color.Black },
                        },

                        CellFormatType = numFormat


                    };


                    //Add all templates into the dictionary template list
                    Dictionary<int, OXDisplayStyleProperties> templaterow = new Dictionary<int, OXDisplayStyleProperties>();

                    // Template keys are one-based row numbers within the table: the title rows
                    // come first, then the column-name row, then data rows up to Rows.Count.
                    int dictKey = 1;
                    // Adds HeaderRowStopIndex - 1 title rows. For example, HeaderRowStopIndex 3
                    // gives keys 1 and 2 here, key 3 for the column-name header, and keys 4 to
                    // Rows.Count for data.
                    for (int i = 0; i < wd.HeaderRowStopIndex - 1; i++)
                    {
                        templaterow.Add(dictKey++, cardNameDataHeader);
                    }

                    // The last header row (key HeaderRowStopIndex, or 1 when HeaderRowStopIndex is
                    // 0) gets the column-name style, matching the row the Min/Max header overrides
                    // were placed on.
                    templaterow.Add(dictKey++, columnNameHeader);

                    // i starts at the next free key and advances in step with dictKey, so the keys
                    // added equal i and the template count ends at Rows.Count.
                    for (int i = dictKey; i <= wd.DataTbl.Rows.Count; i++)
                    {
                        templaterow.Add(dictKey++, defaultCellDataTemplate);
                    }

                    //Merge Cells if there are any
                    if (wd.MergeColumnList != null)
                    {
                        // A merge is registered only when both named columns exist and the start
                        // column comes before the end column; other entries are ignored without a
                        // log.
                        foreach (MergeDataIndicator mergeColumns in wd.MergeColumnList)
                        {
                            if (wd.DataTbl.Columns.Contains(mergeColumns.StartColName) && wd.DataTbl.Columns.Contains(mergeColumns.EndColName) &&
                                wd.DataTbl.Columns.IndexOf(mergeColumns.StartColName) < wd.DataTbl.Columns.IndexOf(mergeColumns.EndColName))
                            {

                                // Merges across the block's first worksheet row, rowPosition + 1,
                                // using one-based table column indexes. For example, start index
                                // 1, end index 3 and rowPosition 5 give ConvertAlpha(2) + "6" :
                                // ConvertAlpha(4) + "6".
                                openXMLwriter.SetMergeCellRange(ConvertAlpha(wd.DataTbl.Columns.IndexOf(mergeColumns.StartColName) + 1) + (rowPosition + 1) + ":" + ConvertAlpha(wd.DataTbl.Columns.IndexOf(mergeColumns.EndColName) + 1) + (rowPosition + 1));
                            }
                        }                       
                    }
                    
                    //Write out the data and formating
                   openXMLwriter.WriteDataTableToWorkSheet(workSheetName, wd.DataTbl, rowPosition, colPos, templaterow, defaultTemplateHeader, posHeaderCellDispPropDict);
                    // Moves the caller's row cursor past the table's rows plus 3 more, leaving a
                    // gap before whatever is written next on the same sheet.
                    rowPosition = rowPosition + wd.DataTbl.Rows.Count + 3;
                }
            }
            else
            {
                 // Reached only when wd or its table is null; rowPosition is left unchanged in
                 // that case.
                 WriteLog("This wide summary card did not have data to process", LogType.Warning);
            }
        }
    }
}
