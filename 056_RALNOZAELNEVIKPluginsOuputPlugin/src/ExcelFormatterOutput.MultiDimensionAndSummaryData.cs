/*
 * Writes two kinds of report cards into a named worksheet of an ExcelWorkBook: a multi-dimension
 * data table under its name, and a summary table under a merged, coloured title with per-cell
 * styles. Both methods take row and column positions by reference and write their title one row
 * above the given row. When a card is written, they move the row past the table plus three rows so
 * the caller can place the next card below it. The summary path first turns the card's violation
 * entries into a map from cell address to fill colour. It then builds a map from cell address to
 * style, which the workbook writer applies while writing the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.WorkSheetDetails;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;
using System.Drawing;
using System.ComponentModel.Composition;

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput : OutputPlugin
    {
        /// <summary>
        /// Writes a multi-dimension card's name and table at the given position. colPos is left
        /// unchanged, and rowPos moves only when there is data, so a card without data keeps the
        /// position where it was and only logs a warning.
        /// </summary>
        private void WriteMultiDimensionData(MultiDimensionData mdd, ref int colPos, ref int rowPos, 
            string workSheetName, ExcelWorkBook openXMLWritter)
        {
            if (mdd != null && mdd.DataTbl != null)
            {
                int rowPosition = rowPos;
                // One style shared by every cell of the table: light grey solid fill, 9pt black
                // Arial, wrapped centred text and thin black borders on all four sides.
                OXDisplayStyleProperties columnFormatting = new OXDisplayStyleProperties() { RowHeight = "11.25", 
                    OXObjectFill = new OXFill() { FillColor = Color.LightGray, 
                        PatternFillType = OXPatternFillValues.SolidFill}, 
                    OXObjectFont = new OXFont() { FontName = "Arial", FontSize = 9, IsBold = false, 
                        FontColor = Color.Black }, 
                    OXMLObjectAlignment = new OXAlignment() { IsWrapped = true, 
                        HorizontalAlignment = OXHorizontalAlignmentValues.Center, 
                        VerticalAlignment = OXVerticalAlignmentValues.Top }, OXCellBorder = new OXCellBorder() { 
                        BottomBorder = new OXCellBottomBorder() { BorderStyle = OXCellBorderStyles.Thin, 
                            Color = Color.Black }, TopBorder = new OXCellTopBorder(){ BorderStyle = OXCellBorderStyles.Thin,
                                Color = Color.Black } , LeftBorder = new OXCellLeftBorder(){ BorderStyle = OXCellBorderStyles.Thin,
                                    Color = Color.Black} , RightBorder = new OXCellRightBorder() { BorderStyle = OXCellBorderStyles.Thin,
                                        Color = Color.Black } } };

                // The name goes in the row above rowPos, so callers must pass a rowPos of at least
                // 2 to leave room for it.
                openXMLWritter.WriteToCell(workSheetName, mdd.Name, rowPosition - 1, colPos,
                    null, true);
                openXMLWritter.WriteDataTableToWorkSheet(workSheetName, mdd.DataTbl, rowPos, colPos, null, columnFormatting, null);
                             
                // Example: a table of 10 rows written at row 5 moves rowPos to 18, so the next
                // card's name is written at row 17.
                rowPos += mdd.DataTbl.Rows.Count + 3; //Allows spaceing between tables
            }
            else
            {
                WriteLog("This multiDimensionChart card did not have data to process", LogType.Warning);
            }
        }

        /// <summary>
        /// Writes the summary data to the excelworkbook
        /// </summary>
        /// <param name="sd">The summary data to process</param>
        /// <param name="colPos">The starting col position</param>
        /// <param name="rowPosition">The starting row position</param>
        /// <param name="workSheetName">The workSheet name</param>
        /// <param name="openXMLwriter">The instance of the open xml writer</param>
        private void WriteSummaryData(SummaryData sd, ref int colPos, ref int rowPosition, string workSheetName, ExcelWorkBook openXMLwriter, bool skipStats, ReportSettings reportSettings)
        {
            #region Local Declarations
            // Number format for data cells. It is replaced only when a row's first-column value
            // has an entry in NumberFormatsDict; otherwise it carries over from the last matched
            // row, even across columns.
            string numberFormatString = "0.00";
            
            string violationTblRow = string.Empty;
            string violationTblColumn = string.Empty;
            int rowValue = 0;
            int totalSColumns = sd.SummaryTbl.Columns.Count;
            int colValue = 0;
           
            int rowCount = 0;
            int wordBreakRowIndex = 0;
            Dictionary<string, string> violationsDict = new Dictionary<string, string>();
            string maxColumn = totalSColumns.ToString();
            // One-based position of the "Min" column, or 0 when the table has no such column. It
            // splits the wide leading columns from the narrow value columns and sets where
            // data-cell formatting starts.
            int minColumn = sd.SummaryTbl.Columns.IndexOf("Min") + 1;
            List<OXColumn> columns = new List<OXColumn>();
            Dictionary<int, OXDisplayStyleProperties> summaryHeaderCellFormat = new Dictionary<int, OXDisplayStyleProperties>();
            Dictionary<string, OXDisplayStyleProperties> formatSpecifics = new Dictionary<string, OXDisplayStyleProperties>();
            OXDisplayStyleProperties titleStyle = new OXDisplayStyleProperties
            {
                RowHeight = "18",
                OXObjectFill = new OXFill()
                {
                    FillColor = ColorTranslator.FromHtml("#003366"),
                    PatternFillType = OXPatternFillValues.SolidFill
                },
                OXObjectFont = new OXFont()
                {
                    IsBold = true,
                    FontName = "Arial",
                    FontSize = 14,
                    FontColor = Color.White
                },
                OXMLObjectAlignment = new OXAlignment()
                {
                    IsWrapped = true,
                    HorizontalAlignment = OXHorizontalAlignmentValues.Center,
                    VerticalAlignment = OXVerticalAlignmentValues.Center
                }
            };
            OXDisplayStyleProperties summaryLabelFormat = new OXDisplayStyleProperties
            {
                RowHeight = "56.25",
                OXObjectFont = new OXFont()
                {
                    IsBold = true,
                    FontName = "Arial",
                    FontSize = 8,
                    FontColor = Color.Black
                },
                OXMLObjectAlignment = new OXAlignment()
                {
                    HorizontalAlignment = OXHorizontalAlignmentValues.Left,
                    VerticalAlignment = OXVerticalAlignmentValues.Top,
                    IsWrapped = true
                }
            }; 
            #endregion

            // The summary always starts in the first column, whatever position the caller passed,
            // and the caller sees that change through the ref.
            colPos = 1;
            
            #region Write Summary Title
            // The title sits one row above the table and is merged across every table column. For
            // example, with 5 columns and rowPosition 4, the range is the letter for column 1 plus
            // "3:" plus the letter for column 5 plus "3".
            openXMLwriter.WriteToCell(workSheetName, sd.Name, (rowPosition - 1), colPos, titleStyle, true);
            openXMLwriter.SetMergeCellRange(ConvertAlpha(colPos) + (rowPosition - 1).ToString() + ":" +
                Convert.ToString(ConvertAlpha(sd.SummaryTbl.Columns.Count)) + (rowPosition - 1).ToString());
            #endregion

            #region Setting Violation Colors
            string violationColor = string.Empty;
            // Builds violationsDict, keyed by the worksheet cell address of each violating value,
            // so the formatting loop below can look cells up by the same address form.
            if (sd.DataViolationsDict.Count > 0)
            {
                List<LimitGroupType> customLimitTypes = new List<LimitGroupType>();
                // Custom limit colours are used only when custom or automatic limits are turned on
                // and at least one limit group is given.
                if ((reportSettings.ShowCustomLimits || reportSettings.AutoLimitDescriptor))
                {
                    if(reportSettings.CustomLimitTypes != null && reportSettings.CustomLimitTypes.Count > 0)
                        customLimitTypes = reportSettings.CustomLimitTypes;
                }
                for (int i = 0; i < sd.DataViolationsDict.Count; i++)
                {
                    violationTblRow = sd.DataViolationsDict.Keys.ToList()[i];
                    violationTblColumn = sd.DataViolationsDict.Keys.ToList()[i];
                    // A key holds the data row index before its first "__" and the column name
                    // after its last "_"; for example, "2__x_Max" gives row "2" and column "Max".
                    violationTblRow = violationTblRow.Substring(0, violationTblRow.IndexOf("__"));
                    violationTblColumn = violationTblColumn.Substring(violationTblColumn.LastIndexOf("_")+1);
                    // With custom limit groups, the colour is that of the group whose name equals
                    // the violation's stored value. Otherwise every violation gets the fixed
                    // default colour string.
                    if (customLimitTypes != null && customLimitTypes.Count > 0)
                    {
                        // Find returns null when no limit group's name matches the violation
                        // value stored for this key, and reading Color then throws.
                        violationColor = customLimitTypes.Find(lgt => lgt.Name == sd.DataViolationsDict[sd.DataViolationsDict.Keys.ToList()[i]]).Color;
                    }
                    else
                    {
                        violationColor = "0xFF0000";
                    }
                    // Keys whose row part is not an integer are skipped. The address adds
                    // rowPosition + 1 to the zero-based data row, matching rowCount in the loop
                    // below, so row 0 of a table at rowPosition 4 lands on sheet row 5.
                    if (Int32.TryParse(violationTblRow, out rowValue))
                    {
                        // IndexOf is zero-based, so adding 1 gives the worksheet column number,
                        // which matches because the table always starts in column 1.
                        colValue = sd.SummaryTbl.Columns.IndexOf(violationTblColumn) + 1;
                        // If two violations map to the same cell, the first colour is kept.
                        if (!violationsDict.ContainsKey((ConvertAlpha(colValue)) + (rowValue + rowPosition + 1)))
                            violationsDict.Add((ConvertAlpha(colValue)) + (rowValue + rowPosition + 1),  violationColor);
                    }
                }
            }
            #endregion
            
            #region Declaring and Assigning Column Data
            // Columns before "Min" get width 21, and columns from "Min" through the last table
            // column get width 8. For example, with "Min" at index 3 of 7 columns, columns 1–3 are
            // wide and columns 4–7 narrow.
            columns.Add(new OXColumn() { StartIndex = "1", EndIndex = (minColumn -1).ToString() , ColWidth = 21 });
            columns.Add(new OXColumn() { StartIndex = minColumn.ToString(), EndIndex = maxColumn, ColWidth = 8 });
            openXMLwriter.AddCustomHeightColumnsToSheet(columns); 
            #endregion
           
            rowCount = rowPosition;
            // Data-cell styles are built only for zero-based column indexes from minColumn + 1
            // upward. With "Min" at index 3, minColumn is 4 and styling starts at index 5, the
            // sixth sheet column.
            wordBreakRowIndex = minColumn + 1;

            #region Declaring and Assigning Summary Sheet CellFormatting
            // Every column gets a header style on the table's first row. Columns whose name
            // contains " Min" or " Max" are filled with the colour in the column's "Color"
            // extended property, which must be present and readable by ColorTranslator.FromHtml.
            for (int col = 0; col < sd.SummaryTbl.Columns.Count; col++)
            {
                if (sd.SummaryTbl.Columns[col].ColumnName.Contains(" Min") || sd.SummaryTbl.Columns[col].ColumnName.Contains(" Max"))
                {   
                    formatSpecifics.Add(ConvertAlpha(colPos + col) + (rowPosition), new OXDisplayStyleProperties
                    {
                        RowHeight = "56.25",
                        OXObjectFont = new OXFont()
                        {
                            IsBold = true,
                            FontName = "Arial",
                            FontSize = 8,
                            FontColor = Color.Black
                        },
                        OXMLObjectAlignment = new OXAlignment()
                        {
                            HorizontalAlignment = OXHorizontalAlignmentValues.Left,
                            VerticalAlignment = OXVerticalAlignmentValues.Top,
                            IsWrapped = true
                        },
                        OXObjectFill = new OXFill()
                        {
                            FillColor = ColorTranslator.FromHtml(sd.SummaryTbl.Columns[col].ExtendedProperties["Color"].ToString()),
                            PatternFillType = OXPatternFillValues.SolidFill
                        }
                    });
                
                }
                else
                {
                    formatSpecifics.Add(ConvertAlpha(colPos + col) + (rowPosition), new OXDisplayStyleProperties
                    {
                        RowHeight = "56.25",
                        OXObjectFont = new OXFont()
                        {
                            IsBold = true,
                            FontName = "Arial",
                            FontSize = 8,
                            FontColor = Color.Black
                        },
                        OXMLObjectAlignment = new OXAlignment()
                        {
                            HorizontalAlignment = OXHorizontalAlignmentValues.Left,
                            VerticalAlignment = OXVerticalAlignmentValues.Top,
                            IsWrapped = true
                        }
                    });
                }
                
                if (col >= wordBreakRowIndex)
                {
                    // rowCount restarts for each styled column at the first data row, just below
                    // the header row at rowPosition.
                    rowCount = rowPosition + 1;
                    for (int r = 0; r < sd.SummaryTbl.Rows.Count; r++)
                    {
                        // The format lookup is keyed by the text in the row's first column.
                        if (sd.NumberFormatsDict.Count > 0 && sd.NumberFormatsDict.ContainsKey(sd.SummaryTbl.Rows[r][0].ToString()))
                        {
                            numberFormatString = sd.NumberFormatsDict[sd.SummaryTbl.Rows[r][0].ToString()];
                        }

                        // Cells listed in violationsDict get a solid fill in their violation
                        // colour plus the number format. All other cells get only the font and
                        // number format.
                        if (violationsDict.ContainsKey((ConvertAlpha((col + 1)) + (rowCount))))
                        {
                            // formatSpecifics.Add throws on a duplicate address. Here each address
                            // is unique per column and row, and data rows start below the header
                            // row, so they never collide with the header entries.
                            formatSpecifics.Add(ConvertAlpha((col + 1)) + (rowCount), new OXDisplayStyleProperties
                            {
                                CellFormatType = numberFormatString,
                                OXObjectFill = new OXFill()
                                {
                                    FillColor = ColorTranslator.FromHtml(violationsDict[(ConvertAlpha((col + 1)) + (rowCount))]),
                                    PatternFillType = OXPatternFillValues.SolidFill
                                },
                                OXObjectFont = new OXFont()
                                {
                                    FontName = "Arial",
                                    FontSize = 8,
                                    FontColor = Color.Black
                                }
                            });
                        }
                        else 
                        {
                            formatSpecifics.Add(ConvertAlpha((col + 1)) + (rowCount), new OXDisplayStyleProperties
                            {
                                OXObjectFont = new OXFont()
                                {
                                    FontName = "Arial",
                                    FontSize = 8,
                                    FontColor = Color.Black
                                }, CellFormatType = numberFormatString
                            });
                        }
                        // Moves to the next sheet row, keeping rowCount aligned with data row r.
                        rowCount++;
                    }
                }
            }
            #endregion

            // The table goes at rowPosition, so its header row lines up with the header styles
            // keyed on that row. summaryHeaderCellFormat is passed empty and column formatting as
            // null, so all styling comes from formatSpecifics.
            openXMLwriter.WriteDataTableToWorkSheet(workSheetName, sd.SummaryTbl, rowPosition, colPos, summaryHeaderCellFormat, null, formatSpecifics);
            // Data rows occupy rowPosition + 1 through rowPosition + row count. Adding three puts
            // the next card's title two rows below the last data row, leaving one blank row
            // between them.
            rowPosition += sd.SummaryTbl.Rows.Count + 3; 
        }
    }
}
