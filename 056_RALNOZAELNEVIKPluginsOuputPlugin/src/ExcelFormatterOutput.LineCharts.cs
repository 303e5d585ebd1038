/*
 * Writes each series group of a LinearData block to the worksheet as a styled table, then builds
 * one combined line chart for the whole block and one statistics chart per group, and appends them
 * to the caller's chart list. Inside the group loop, every table row is classified by
 * GetSeriesType, which selects its cell styles, any TestRunInfo hyperlink, and which chart series
 * list it joins. The ref row and column counters are shared with the caller, so each group's table
 * and chart references line up with the rows actually written. After the loop, the collected
 * series are joined in a fixed order (unit data, averages, limits, custom limits), and that order
 * is what the legend-deletion indexes rely on.
 */
#region Namespace
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;

using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
#endregion

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput : RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure.OutputPlugin
    {
        #region Internal methods for Linear Data

        /// <summary>
        /// Writes every group table, then configures the charts. rowPosition moves past each table,
        /// colPos is reset to 1, and startGraphRowPos follows rowPosition so that the cell
        /// references built for the next group point at that group's rows. lstcellHyperlink gains
        /// one entry per unit data row. totalChartIndex is the key under which the number of
        /// statistics charts made here is recorded.
        /// </summary>
        private void WriteLineChartsAndData(LinearData ld, string workSheetName, ref int rowPosition, ref int colPos, ref int startGraphRowPos, ExcelWorkBook openXMLwriter, List<OXChart> chartList, ReportSettings reportSettings, ref List<OXHyperlink> lstcellHyperlink, OuputGraphDisplayProperties dispProp, int totalChartIndex)
        {
            string xAxisTitle = string.Empty; ;
            string yAxisTitle = string.Empty;

            #region for primary axis series
            List<OXLineChartSeries> chartSeriesAttributes = new List<OXLineChartSeries>();

            // These flags span all groups, so the main chart gets at most one low-limit series and
            // one high-limit series for the whole block, taken from the first group that has each.
            bool maxLimitWritten = false;
            bool minLimitWritten = false;
            bool chartXaxisCreated = false;
            OXCategoryAxis xAxis = null;
            string markerType = string.Empty;
            // The main chart's series are collected in separate lists by kind and joined only at
            // the end; the join order fixes each series' legend index.
            List<OXLineChartSeries> chartUnitDataAttributes = new List<OXLineChartSeries>();
            List<OXLineChartSeries> chartLmtAttributes = new List<OXLineChartSeries>();
            List<OXLineChartSeries> chartAvgAttributes = new List<OXLineChartSeries>();
            // statsLineChartList and statsGroupList are filled together, so index k in one always
            // matches index k in the other.
            List<OXLineChart> statsLineChartList = new List<OXLineChart>();
            List<LinearSeriesGroup> statsGroupList = new List<LinearSeriesGroup>();
            List<OXLineChartSeries> customLimitAttributeList = new List<OXLineChartSeries>();
            // elneVikSeries is a per-group color/marker index, wrapped by markerSelection.Count();
            // ctsSeriesTicker counts the groups processed and feeds SetMarker.
            int elneVikSeries = 0;
            int ctsSeriesTicker = 0;
            int markerTicker = 0;
            // Counts every series added to the main chart (units, averages, limits, custom
            // limits). It is checked against 254 before each addition.
            int unitPlotCount = 0;

            int i;
            // Total number of average rows across all groups, counted up front so unit series can
            // leave room for them under the 254 cap.
            int unitCount = 0;

            #region Local Variables for Sifting Graph Constraints
            string strCellType = string.Empty;
            string strCellValue = string.Empty;
            int violationCellCol;
            int violationCellRow;
            // Built again for each group that has violations. The keys are cell addresses made the
            // same way as the addresses checked in the row loop, and the values are optional fill
            // colors.
            Dictionary<string, string> dictHyperLinkedRow = new Dictionary<string, string>();
            #endregion

            //Prepare the Style for the Header Cells
            OXDisplayStyleProperties HeaderStyle = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont() { FontColor = Color.Black, FontSize = 8, FontName = "Arial" },
                OXObjectFill = new OXFill() { PatternFillType = OXPatternFillValues.SolidFill, FillColor = System.Drawing.ColorTranslator.FromHtml("#C0C0C0") }

            };

            // normalstyle is used for plain rows in the per-index style map; hyperLinkStyle is
            // used only for the column-A cell of unit data rows.
            OXDisplayStyleProperties normalstyle = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont() { FontColor = Color.Black, FontSize = 8, FontName = "Arial" }
            };

            OXDisplayStyleProperties hyperLinkStyle = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont() { IsHyperLink = true },
                CellFormatType = "0"
            };

            OXDisplayStyleProperties PassingDataCellStyleProperty = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont() { FontColor = Color.Black, FontSize = 8, FontName="Arial" },
                OXObjectFill = new OXFill() { PatternFillType = OXPatternFillValues.SolidFill, FillColor = Color.Red }
            };


            // One shared instance is used for every non-violating data cell, so the CellFormatType
            // set on it applies to all of them.
            OXDisplayStyleProperties DataCellStyleProperty = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont() { FontColor = System.Drawing.Color.Black, FontSize = 8, FontName="Arial" }
            };

            //To count the average series
            for (i = 0; i < ld.SeriesGroupList.Count; i++)
            {
                // This pre-pass only counts; it writes nothing. Its total limits unit series at
                // the DataSeries case. For example, with 3 averages, unit series stop once
                // unitPlotCount reaches 251.
                for (int j = 0; j < ld.SeriesGroupList[i].SeriesTbl.Rows.Count; j++)
                {
                    markerType = GetSeriesType(ld.SeriesGroupList[i].SeriesTbl.Rows[j][0].ToString(), j, ld.SeriesGroupList[i].StatisticsRowsStartIndex);

                    if (markerType == "AverageSeries")
                    {
                        unitCount++;
                    }
                }
            }

            foreach (LinearSeriesGroup lsg in ld.SeriesGroupList)
            {
                // A fresh list per group, so each statistics chart holds only its own group's
                // series.
                List<OXLineChartSeries> chartStatsAttributes = new List<OXLineChartSeries>();
                //prepare the postion to write the series Data.
                Dictionary<int, OXDisplayStyleProperties> lstLinearSeriesStyleDict = new Dictionary<int, OXDisplayStyleProperties>();
                // Styles are keyed by cell address such as "A7", so every address may be added
                // only once per group; Dictionary.Add throws on a duplicate key.
                Dictionary<string, OXDisplayStyleProperties> lstCellStylePropertyListByAdress = new Dictionary<string, OXDisplayStyleProperties>();

                // write the series data from startGraphRowPos + index of series location + 1.
                // _index has to increment for each row in the series data.
                int _index = 1;
                // graphRowPos follows the table row being styled; after it is incremented once per
                // row, it ends at rowPosition plus the row count.
                int graphRowPos = (rowPosition);

                string celltype = string.Empty;
                string headerCellRef = string.Empty;

                // Each group table starts at column 1, so data values start at the column after
                // it, which the chart references below assume.
                colPos = 1;

                #region Setting up Constraints for Sifting Graph Cells
                if (lsg.DataViolationsDict.Count > 0)
                {
                    // Cleared only when this group has violations; a group with none keeps the
                    // previous group's entries, which may still match its row addresses.
                    dictHyperLinkedRow.Clear();
                    for (int i2 = 0; i2 < lsg.DataViolationsDict.Count; i2++)
                    {
                        strCellType = lsg.DataViolationsDict.Keys.ElementAt(i2);
                        strCellValue = lsg.DataViolationsDict.Keys.ElementAt(i2);
                        // Each key is parsed as "row__...col": the text before the first "__" is
                        // the row index and the text after the last "_" is the column index. For
                        // example, key "3__x_4" gives row 3 and column 4.
                        strCellType = strCellType.Substring(0, strCellType.IndexOf("__"));
                        strCellValue = strCellValue.Substring(strCellValue.LastIndexOf("_") + 1);
                        // Keys whose parts are not integers are skipped silently.
                        if (Int32.TryParse(strCellValue, out violationCellCol) && Int32.TryParse(strCellType, out violationCellRow))
                        {
                            // The address uses column violationCellCol + 1 and row
                            // violationCellRow + rowPosition + 1, the same formula the row loop
                            // uses with c and graphRowPos. Violation (row r, column c) therefore
                            // lands on table row r, column c, and a repeated address keeps its
                            // first color.
                            if (!dictHyperLinkedRow.ContainsKey(ConvertAlpha(violationCellCol + 1) + (violationCellRow + rowPosition + 1)))
                            {
                                dictHyperLinkedRow.Add(ConvertAlpha(violationCellCol + 1) + (violationCellRow + rowPosition + 1), (
                                    lsg.DataViolationsDict.Values.ElementAt(i2)));
                            }
                        }
                    }
                }

                #endregion

                // Builds the header line one row above the table: column 0 gets "Result :", column
                // 1 the group's series name, and the remaining columns empty header-styled cells.
                for (int c = 0; c < lsg.SeriesTbl.Columns.Count; c++)
                {
                    if (c == 0)
                    {
                        openXMLwriter.WriteToCell(workSheetName, "Result :", rowPosition - 1, colPos + c, HeaderStyle, true);
                    }
                    else if (c == 1)
                    {
                        openXMLwriter.WriteToCell(workSheetName, lsg.SeriesName, rowPosition - 1, colPos + c, HeaderStyle, true);
                    }
                    else
                    {
                        openXMLwriter.WriteToCell(workSheetName, null, rowPosition - 1, colPos + c, HeaderStyle, true);
                    }
                }
                // For each table row, records a style for its index (1-based, via _index) and for
                // its column-A address, and for unit data rows also per-cell styles and a
                // hyperlink.
                for (i = 0; i < lsg.SeriesTbl.Rows.Count; ++i)
                {
                    //To get the series type for writing style to cells
                    celltype = GetSeriesType(lsg.SeriesTbl.Rows[i][0].ToString(), i, lsg.StatisticsRowsStartIndex);


                    // Min and max limit rows get the grey header fill so they stand out from unit
                    // rows.
                    if (celltype == "MinSeries" || celltype == "MaxSeries")
                    {
                        lstLinearSeriesStyleDict.Add(_index++, HeaderStyle);
                        lstCellStylePropertyListByAdress.Add("A" + (graphRowPos + 1), HeaderStyle);
                    }
                    else if (celltype == "DataSeries")
                    {
                        lstLinearSeriesStyleDict.Add(_index++, normalstyle);
                        // The unit row's label cell gets the hyperlink style; the matching
                        // OXHyperlink is added below.
                        lstCellStylePropertyListByAdress.Add("A" + (graphRowPos + 1), hyperLinkStyle);


                        #region Violation Setting
                        // Column 0 holds the row label, so only c > 0 is styled here. A violating
                        // cell gets a solid fill: red by default, or the HTML color stored for its
                        // address when that string is non-empty.
                        for (int c = 0; c < lsg.SeriesTbl.Columns.Count; c++)
                        {
                            if (c > 0)
                            {
                                if (dictHyperLinkedRow.ContainsKey(ConvertAlpha(c + 1) + (graphRowPos + 1)))
                                {
                                    string strFillColor = System.Drawing.ColorTranslator.ToHtml(Color.Red);

                                    if (!string.IsNullOrEmpty(dictHyperLinkedRow[ConvertAlpha(c + 1) + (graphRowPos + 1)]))
                                    {
                                        strFillColor = dictHyperLinkedRow[ConvertAlpha(c + 1) + (graphRowPos + 1)];
                                    }
                                    // This sets the format on the shared passing-cell style; the
                                    // style added on the next line is a new object with font and
                                    // fill only.
                                    PassingDataCellStyleProperty.CellFormatType = lsg.NumberFormat;
                                    lstCellStylePropertyListByAdress.Add(ConvertAlpha(c + 1) + (graphRowPos + 1), new OXDisplayStyleProperties()
                                    {
                                        OXObjectFont = new OXFont() { FontColor = Color.Black, FontSize = 8, FontName="Arial"  },
                                        OXObjectFill = new OXFill() { PatternFillType = OXPatternFillValues.SolidFill, FillColor = System.Drawing.ColorTranslator.FromHtml(strFillColor) }
                                    });
                                }
                                else
                                {
                                    // Assigned once per cell, but every assignment within a group
                                    // uses the same lsg.NumberFormat.
                                    DataCellStyleProperty.CellFormatType = lsg.NumberFormat;
                                    lstCellStylePropertyListByAdress.Add(ConvertAlpha(c + 1) + (graphRowPos + 1),
                                        DataCellStyleProperty);
                                    
                                }
                            }

                        }
                        #endregion

                        // The hyperlink target row on the TestRunInfo sheet is the row label's
                        // number plus 2. Here the label itself must be an integer, e.g. label 5
                        // gives 'TestRunInfo'!A7; Convert.ToInt32 throws if it is not numeric.
                        if (reportSettings.ShowSerialNumberInChartData == false)
                        {                            
                            lstcellHyperlink.Add(new OXHyperlink
                            {
                                DisplayText = lsg.SeriesTbl.Rows[i][0].ToString(),
                                CellRef = "A" + (graphRowPos + 1).ToString(),
                                Location = "'TestRunInfo'!A" + (Convert.ToInt32(lsg.SeriesTbl.Rows[i][0]) + 2).ToString()
                                
                            }
                                     );
                        }
                        else
                        {
                            // With serial numbers shown, the label carries a suffix after its last
                            // "_", and that suffix is the number used. For example, "X_12" links
                            // to 'TestRunInfo'!A14.
                            headerCellRef = lsg.SeriesTbl.Rows[i][0].ToString();
                            lstcellHyperlink.Add(new OXHyperlink
                            {
                                DisplayText = lsg.SeriesTbl.Rows[i][0].ToString(),
                                CellRef = "A" + (graphRowPos + 1).ToString(),
                                Location = "'TestRunInfo'!A" + (Convert.ToInt32(headerCellRef.Substring(headerCellRef.LastIndexOf("_") + 1)) + 2).ToString()
                            }
                         );

                        }
                    }
                    else if (celltype == "Custom Limits")
                    {
                        lstLinearSeriesStyleDict.Add(_index++, HeaderStyle);
                        lstCellStylePropertyListByAdress.Add("A" + (graphRowPos + 1), HeaderStyle);
                    }
                    else
                    {
                        lstLinearSeriesStyleDict.Add(_index++, normalstyle);
                        lstCellStylePropertyListByAdress.Add("A" + (graphRowPos + 1), normalstyle);
                    }

                    //To write the series on the xsheet UD/Avg..
                    graphRowPos++;

                }
                // The table is written at rowPosition and colPos, using the per-index and
                // per-address style maps built above.
                openXMLwriter.WriteDataTableToWorkSheet(workSheetName, lsg.SeriesTbl, rowPosition, colPos, lstLinearSeriesStyleDict,
                                                       HeaderStyle, lstCellStylePropertyListByAdress);

                // Skips the rows just written plus three more, leaving a gap and room for the next
                // group's header at rowPosition - 1. For example, starting at 5 with 10 rows, the
                // next group starts at 18.
                rowPosition += lsg.SeriesTbl.Rows.Count + 3;

                // position for drawing graph
                if (chartXaxisCreated == false)
                {
                    // The category axis is built only from the first group: it spans row
                    // startGraphRowPos from the column after colPos to the last table column.
                    // Every chart made here later shares this same object.
                    xAxis = new OXCategoryAxis();
                    xAxis.CategoryAxisDataSource = string.Format("'{0}'!${1}:${2}", workSheetName, ConvertAlpha(colPos + 1) + "$" + startGraphRowPos, ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + startGraphRowPos);
                    xAxis.xaxisValues = ld.XAxisValues;

                    chartXaxisCreated = true;
                }
                //write chart lines for DataSeries of current primary y axis type
                elneVikSeries = elneVikSeries % markerSelection.Count(); //markerSelection.Count is the number of available markers.
                // The color index wraps modulo the number of available markers; the marker choice
                // comes from SetMarker, using the group count and this group's ordinal.
                markerTicker = SetMarker(ld.SeriesGroupList.Count, ctsSeriesTicker);

                int iavgSeriesCount = 0;
                // Second pass over the rows, turning each one into chart series. Row i1 is
                // referenced at sheet row startGraphRowPos + 1 + i1, columns colPos + 1 through
                // the column count, which matches the table written above.
                for (int i1 = 0; i1 < lsg.SeriesTbl.Rows.Count; i1++)
                {
                    markerType = GetSeriesType(lsg.SeriesTbl.Rows[i1][0].ToString(), i1, lsg.StatisticsRowsStartIndex);
                    switch (markerType)
                    {
                        case "DataSeries":
                            // Unit series are skipped when suppressed or when they would use up
                            // the slots set aside for averages; the cap is 254 minus the average
                            // count from the pre-pass.
                            if (reportSettings.SuppressUnitPoints == false && (unitPlotCount < 254 - unitCount))
                            {
                                OXLineChartSeries cdata = new OXLineChartSeries();
                                cdata.SeriesType = lsg.IsSecondarySeries ? OXSeriesTypes.Secondary : OXSeriesTypes.Primary;
                                cdata.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));
                                cdata.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                //ud chart attribute
                                FormatDataSeries(cdata, reportSettings.DrawLinesForUnitDataPoints, elneVikSeries, markerTicker, reportSettings.CycleColors);

                                chartUnitDataAttributes.Add(cdata);
                                unitPlotCount++;
                                // Moves straight on to the next row, so a plotted unit row does
                                // nothing more in this iteration.
                                continue;
                            }
                            break;
                        case "AverageSeries":
                            // Averages are checked against the plain 254 cap, using the room the
                            // unit limit left for them.
                            if (reportSettings.SuppressAverageSeries == false && unitPlotCount < 254)
                            {
                                OXLineChartSeries cAvg = new OXLineChartSeries();
                                cAvg.SeriesType = lsg.IsSecondarySeries ? OXSeriesTypes.Secondary : OXSeriesTypes.Primary;
                                cAvg.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));
                                cAvg.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                FormatAverageSeries(cAvg, elneVikSeries, markerTicker,reportSettings.CycleColors);

                                chartAvgAttributes.Add(cAvg);
                                unitPlotCount++;
                            }
                            iavgSeriesCount++;
                            // Only the first average row of a group goes onto that group's
                            // statistics chart, under the fixed name "Average", and only while
                            // statistics plotting is on.
                            if (iavgSeriesCount == 1 && reportSettings.SuppressStatisticsPlot == false)
                            {
                                // For the stats sheet
                                // Statistics series for average - with name as Average
                                OXLineChartSeries cLines = new OXLineChartSeries();

                                // Statistics charts give their series no secondary flag; a
                                // secondary group is handled by the SecondaryYAxis marker on the
                                // chart instead.
                                cLines.SeriesType = OXSeriesTypes.Primary;

                                cLines.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));
                                cLines.SeriesTextValue = "Average";
                                cLines.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                chartStatsAttributes.Add(cLines);

                            }

                            break;

                        case "MinSeries":

                            // Because of minLimitWritten, only the first low limit across all
                            // groups reaches the main chart; every group's low limit can still
                            // reach its own statistics chart below.
                            if (reportSettings.ShowLimitUnits && minLimitWritten == false && unitPlotCount < 254)
                            {
                                OXLineChartSeries cLmtLow = new OXLineChartSeries();

                                cLmtLow.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));
                                cLmtLow.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                FormatMinMaxSeries(cLmtLow);

                                chartLmtAttributes.Add(cLmtLow);

                                minLimitWritten = true;
                                unitPlotCount++;
                            }

                            if (reportSettings.SuppressStatisticsPlot == false)
                            {
                                // For the stats sheet
                                OXLineChartSeries cLines = new OXLineChartSeries();

                                cLines.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));
                                cLines.SeriesTextValue = "Lim_Low";
                                cLines.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));
                                chartStatsAttributes.Add(cLines);
                                
                            }
                            break;

                        case "MaxSeries":

                            // Same rule as the low limit: one high-limit series on the main chart
                            // for the whole block, plus one per group on the statistics charts.
                            if (reportSettings.ShowLimitUnits && maxLimitWritten == false && unitPlotCount < 254)
                            {
                                OXLineChartSeries cLmtHigh = new OXLineChartSeries();

                                cLmtHigh.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));
                                cLmtHigh.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                           ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                FormatMinMaxSeries(cLmtHigh);

                                chartLmtAttributes.Add(cLmtHigh);
                              
                                maxLimitWritten = true;
                                unitPlotCount++;
                            }

                            if (reportSettings.SuppressStatisticsPlot == false)
                            {
                                // For the stats sheet
                                OXLineChartSeries cLines = new OXLineChartSeries();

                                cLines.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));
                                cLines.SeriesTextValue = "Lim_High";
                                cLines.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                chartStatsAttributes.Add(cLines);

                            }


                            break;

                        case "Custom Limits":
                            
                            // Unlike min/max, every custom limit row is plotted while slots
                            // remain, each styled from its own row label by
                            // FormatCustomLimitSeries.
                            if (reportSettings.ShowLimitUnits && unitPlotCount < 254)
                            {
                              

                                OXLineChartSeries cCustomLimit = new OXLineChartSeries();
                                cCustomLimit.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));

                                cCustomLimit.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                FormatCustomLimitSeries(cCustomLimit, lsg.SeriesTbl.Rows[i1][0].ToString(), reportSettings);
                                customLimitAttributeList.Add(cCustomLimit);

                                unitPlotCount++;
                            }

                            if (reportSettings.SuppressStatisticsPlot == false)
                            {
                                // For the stats sheet
                                OXLineChartSeries cLines = new OXLineChartSeries();

                                cLines.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i1));
                                // The statistics series keeps the custom limit's own row label as
                                // its name, and that name later drives FormatStatsSeries.
                                cLines.SeriesTextValue = lsg.SeriesTbl.Rows[i1][0].ToString();
                                cLines.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                chartStatsAttributes.Add(cLines);

                            }
                            break;
                        case "StatsSeries":

                            // Cpk_Hi/Cpk_Lo rows (matched by substring) and Median, Yield(%),
                            // StdDev and Samples rows (matched exactly) are left off the
                            // statistics chart; every other statistics row is plotted.
                            if (!lsg.SeriesTbl.Rows[i1][0].ToString().Contains("Cpk_Hi") && lsg.SeriesTbl.Rows[i1][0].ToString() != "Median"
                                && lsg.SeriesTbl.Rows[i1][0].ToString() != "Yield(%)" && lsg.SeriesTbl.Rows[i1][0].ToString() != "StdDev"
                                && lsg.SeriesTbl.Rows[i1][0].ToString() != "Samples" && reportSettings.SuppressStatisticsPlot == false
                                && !lsg.SeriesTbl.Rows[i1][0].ToString().Contains("Cpk_Lo"))
                            {
                                #region for Stats series tab  -- if the statistics are enabled
                                // For the stats sheet
                                OXLineChartSeries cLines = new OXLineChartSeries();

                                // Only these four names get a SeriesTextValue; any other
                                // statistics row name leaves it at its default. These series also
                                // set no SeriesTextReference, so their name comes only from this
                                // value.
                                if (lsg.SeriesTbl.Rows[i1][0].ToString() == "Avg+3StDev")
                                {
                                    cLines.SeriesTextValue = "Avg+3Sig";
                                }
                                else if (lsg.SeriesTbl.Rows[i1][0].ToString() == "Avg-3StDev")
                                {
                                    cLines.SeriesTextValue = "Avg-3Sig";
                                }                                
                                else if (lsg.SeriesTbl.Rows[i1][0].ToString() == "Min")
                                {
                                    cLines.SeriesTextValue = "Min";
                                }
                                else if (lsg.SeriesTbl.Rows[i1][0].ToString() == "Max")
                                {
                                    cLines.SeriesTextValue = "Max";
                                }
                                

                                cLines.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                       ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i1), ConvertAlpha(lsg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i1));

                                chartStatsAttributes.Add(cLines);
                                #endregion
                            }
                            break;

                    }
                }

                // The color index is incremented without a wrap here and is wrapped at the start
                // of the next group. startGraphRowPos moves to the next table's position so its
                // references line up.
                ctsSeriesTicker++;
                elneVikSeries++;//to change the color of series for next group.
                startGraphRowPos = rowPosition;

                #region Graphs creation for Statistics data
                // prepare graphs data for writing 
                // Preparing  Line Chart Series & Data for Primary
                if (chartStatsAttributes.Count > 0)
                {
                    // A group gets a statistics chart only if at least one statistics series
                    // survived the filters and suppress settings above.
                    OXLineChart statsLineChart = new OXLineChart(ld.Name + ":" + lsg.SeriesName + ":" + "Stats");

                    statsLineChart.ChartTitle = ld.Name + ":" + lsg.SeriesName + ":" + "Stats";

                    //attach the style to line chart series
                    for (int i2 = 0; i2 < chartStatsAttributes.Count; i2++)
                    {
                        // Each statistics series is styled by its display name, e.g. "Lim_Low" or
                        // "Avg+3Sig", which is why those names are set before this point.
                        FormatStatsSeries(chartStatsAttributes[i2], chartStatsAttributes[i2].SeriesTextValue.ToString(), reportSettings);
                    }
                    //Append all series to current chart
                    statsLineChart.ChartSeriesList = chartStatsAttributes;
                    // Here a secondary axis object only marks that the group is secondary. The
                    // loop below uses it to pick the secondary scaling and then removes it.
                    if (lsg.IsSecondarySeries)
                    {
                        statsLineChart.SecondaryYAxis = new OXValueAxis();

                    }
                    statsLineChartList.Add(statsLineChart);
                    // Added in step with statsLineChartList so the k-th chart can later look up
                    // its group's parameter name and auto-scaling flags.
                    statsGroupList.Add(lsg);
                }



                #endregion
            }

            #region Graphs creation with unit data

            OXLineChart lineChartAttributes = new OXLineChart(ld.Name);
            yAxisTitle = ld.PrimaryYAxisTitle;
            xAxisTitle = ld.XAxisTitle;
            //To Create Base Line Graph after writing all data to Worksheet...

            lineChartAttributes.CreateLineChart(OXLineChartStyles.StandardLine, new OXChartPosition() { rowStartPos = 0, rowEndPos = 0, colStartPos = 0, colEndPos = 0 }, lineChartAttributes);

            lineChartAttributes.ChartTitle = ld.Name;
            lineChartAttributes.ChartXAxis = xAxis;
            // With no display properties the code behaves as if it were "1", i.e. a right-hand
            // legend. The value "0" or the SuppressLegends setting turns the legend off.
            String dispPropLegPos = "1";
            OXLegendPositionValues liChartLegPos = OXLegendPositionValues.Bottom;
            if (dispProp != null)
            {
                dispPropLegPos = dispProp.legendPosition.ToString();
            }

            // liChartLegPos records the chosen position for the statistics charts. For
            // unrecognized codes the main chart is set to Bottom and liChartLegPos to Right.
            if (dispPropLegPos == "0" || reportSettings.SuppressLegends == true)
            {
                lineChartAttributes.ChartLegend.LegendPosition = OXLegendPositionValues.off;
                liChartLegPos = OXLegendPositionValues.off;
            }
            else if (dispPropLegPos == "1")
            {
                lineChartAttributes.ChartLegend.LegendPosition = OXLegendPositionValues.Right;
                liChartLegPos = OXLegendPositionValues.Right;
            }
            else if (dispPropLegPos == "2")
            {
                lineChartAttributes.ChartLegend.LegendPosition = OXLegendPositionValues.Left;
                liChartLegPos = OXLegendPositionValues.Left;
            }
            else if (dispPropLegPos == "3")
            {
                lineChartAttributes.ChartLegend.LegendPosition = OXLegendPositionValues.Top;
                liChartLegPos = OXLegendPositionValues.Top;
            }
            else if (dispPropLegPos == "4")
            {
                lineChartAttributes.ChartLegend.LegendPosition = OXLegendPositionValues.Bottom;
                liChartLegPos = OXLegendPositionValues.Bottom;
            }
            else
            {
                lineChartAttributes.ChartLegend.LegendPosition = OXLegendPositionValues.Bottom;
                liChartLegPos = OXLegendPositionValues.Right;
            }
            lineChartAttributes.ChartLegend.ShowAllLegenedEntries = reportSettings.IncludeUnitsInLegend;
            lineChartAttributes.ChartLegend.LegendStyle = new OXDisplayStyleProperties();
            lineChartAttributes.ChartLegend.LegendStyle.OXObjectFont = new OXFont { FontSize = 9 };

            // enableLegendShadow is a class member; when set, the legend style gets a default
            // chart border on this chart and, below, on every statistics chart.
            if (enableLegendShadow == true)
            {
                lineChartAttributes.ChartLegend.LegendStyle.OXChartBorder = new OXChartBorder();

            }

            //custom limits replace the min/max limit series
            if (customLimitAttributeList != null && customLimitAttributeList.Count > 0 && chartLmtAttributes != null && chartLmtAttributes.Count > 0)
            {
                // When custom limits exist, every standard min/max series is removed from the main
                // chart, so custom limits take their place.
                chartLmtAttributes.RemoveAll(ser => ser != null);
            }
            //Attach the series data to chart..
            lineChartAttributes.ChartSeriesList = chartSeriesAttributes.Concat(chartUnitDataAttributes).Concat(chartAvgAttributes).Concat(chartLmtAttributes).Concat(customLimitAttributeList).ToList();

            #region Removed legends based on config settings
            // Legend indexes of unwanted entries are listed for deletion. The first N indexes are
            // taken to be the primary unit series, where N is the primary unit count.
            if (reportSettings.IncludeUnitsInLegend == false)
            {
                if (reportSettings.SupressCustomLimitLegend == false)
                {
                    // Legend indexes 0 to _elneVikSeries - 1 are the primary-axis unit series, and
                    // these are hidden when units are excluded from the legend.
                    int _elneVikSeries = chartUnitDataAttributes.FindAll(ds => ds.SeriesType == OXSeriesTypes.Primary).Count;
                    int _ctLsgSeriesDeletedElements = 0;
                  
                    lineChartAttributes.ChartLegend.DeleteLegendPositions = new List<int>();
                    for (int _ctDataSeriesLegendPos = 0; _ctDataSeriesLegendPos < _elneVikSeries; _ctDataSeriesLegendPos++)
                        lineChartAttributes.ChartLegend.DeleteLegendPositions.Add(_ctDataSeriesLegendPos);
                    if (_elneVikSeries == 0)
                    {
                        // Offset at which secondary unit entries are deleted. With no primary
                        // units it is limits plus custom limits; otherwise it is primary units
                        // plus primary averages plus limits plus custom limits. For example, 3
                        // primary units, 1 primary average, 2 limits and no custom limits give
                        // deletions 0, 1, 2, and secondary units from index 6.
                        _ctLsgSeriesDeletedElements = chartLmtAttributes.Count + customLimitAttributeList.Count;
                    }
                    else
                    {
                        _ctLsgSeriesDeletedElements = _elneVikSeries + chartAvgAttributes.FindAll(ds => ds.SeriesType == OXSeriesTypes.Primary).Count + chartLmtAttributes.Count + customLimitAttributeList.Count;
                    }

                    for (int chtAvg = 0; chtAvg < chartUnitDataAttributes.FindAll(ds => ds.SeriesType == OXSeriesTypes.Secondary).Count; chtAvg++)
                        lineChartAttributes.ChartLegend.DeleteLegendPositions.Add(_ctLsgSeriesDeletedElements + chtAvg);

                }
                else
                {
                    int _elneVikSeries = chartUnitDataAttributes.FindAll(ds => ds.SeriesType == OXSeriesTypes.Primary).Count;
                    int chartAvgSeriesonPrimaryCount = chartAvgAttributes.FindAll(ds => ds.SeriesType == OXSeriesTypes.Primary).Count;

                    int _ctLsgSeriesDeletedElements = 0;
                    
                    lineChartAttributes.ChartLegend.DeleteLegendPositions = new List<int>();
                    for (int _ctDataSeriesLegendPos = 0; _ctDataSeriesLegendPos < _elneVikSeries; _ctDataSeriesLegendPos++)
                        lineChartAttributes.ChartLegend.DeleteLegendPositions.Add(_ctDataSeriesLegendPos);

                    // This branch also hides the custom-limit legend entries: the positions right
                    // after primary units and primary averages, one per custom limit. For example,
                    // with 3 primary units and 1 primary average, indexes 4 onward.
                    for (int _lsgSeries = _elneVikSeries + chartAvgSeriesonPrimaryCount; _lsgSeries < _elneVikSeries + chartAvgSeriesonPrimaryCount + customLimitAttributeList.Count; _lsgSeries++)
                        lineChartAttributes.ChartLegend.DeleteLegendPositions.Add(_lsgSeries);
                    if (_elneVikSeries == 0)
                    {
                        _ctLsgSeriesDeletedElements = chartLmtAttributes.Count + customLimitAttributeList.Count;
                    }
                    else
                    {
                        _ctLsgSeriesDeletedElements = _elneVikSeries + chartAvgAttributes.FindAll(ds => ds.SeriesType == OXSeriesTypes.Primary).Count + chartLmtAttributes.Count + customLimitAttributeList.Count;
                    }

                    for (int _ctAvgSecSeriesLgndPos = 0; _ctAvgSecSeriesLgndPos < chartUnitDataAttributes.FindAll(ds => ds.SeriesType == OXSeriesTypes.Secondary).Count; _ctAvgSecSeriesLgndPos++)
                        lineChartAttributes.ChartLegend.DeleteLegendPositions.Add(_ctLsgSeriesDeletedElements + _ctAvgSecSeriesLgndPos);


                }

            }

            #endregion

            lineChartAttributes.PrimaryYAxis = new OXValueAxis()
            {
                PrimaryYAxisTitle = yAxisTitle
            };

            // A secondary Y axis is created only when at least one series on the main chart is
            // marked secondary.
            if (lineChartAttributes.ChartSeriesList != null && lineChartAttributes.ChartSeriesList.Count > 0)
            {
                if (lineChartAttributes.ChartSeriesList.Exists(chrt => chrt.SeriesType == OXSeriesTypes.Secondary))
                {
                    lineChartAttributes.SecondaryYAxis = new OXValueAxis()
                    {
                        SecondaryYAxisTitle = ld.SecondaryYAxisTitle
                    };
                }
            }
            // Here xAxis must already have been set in the group loop, which needs at least one
            // series group.
            lineChartAttributes.ChartXAxis.PrimaryXAxisTitle = xAxisTitle;

            #region chart scaling
            // Scaling defaults to empty Axis objects. FirstOrDefault replaces them with null when
            // dispProp lists axes but none has the requested AxisType.
            Axis primaryYAxis = new Axis();
            Axis SecondaryYAxis = new Axis();
            Axis xAxisFormat = new Axis();
            if (dispProp != null)
            {
                if (dispProp.YAxis != null)
                {
                    primaryYAxis = dispProp.YAxis.FirstOrDefault(dsp => dsp.AxisType == "Primary");
                }
                // The secondary format is read only when the main chart actually has a secondary
                // axis; otherwise the default object remains, and the statistics loop also uses
                // it.
                if (dispProp.YAxis != null && lineChartAttributes.SecondaryYAxis != null)
                {
                    SecondaryYAxis = dispProp.YAxis.FirstOrDefault(dsp => dsp.AxisType == "Secondary");
                }
                if (dispProp.XAxis != null && dispProp.XAxis.Count > 0)
                {
                    xAxisFormat = dispProp.XAxis.FirstOrDefault(dsp => dsp.AxisType == "Primary");
                    // X-axis scaling is applied to the shared axis object, so the statistics
                    // charts inherit it as well.
                    SetXAxisScaling(lineChartAttributes.ChartXAxis, xAxisFormat);
                }
            }

            // The last argument selects the axis: 1 for secondary, 0 for primary. Both calls run
            // regardless of dispProp, using the block's own auto min/max flags.
            SetYAxisScaling(lineChartAttributes.SecondaryYAxis, SecondaryYAxis, ld.AutoMaxSecYAxis, ld.AutoMinSecYAxis, 1);
            SetYAxisScaling(lineChartAttributes.PrimaryYAxis, primaryYAxis, ld.AutoMaxYAxis, ld.AutoMinYAxis, 0);

            #region Write unit data graphs
            // Only the main chart is suppressed by this setting; statistics charts are still added
            // below.
            if (!reportSettings.SuppressUnitDetailsPlot)
            {
                chartList.Add(lineChartAttributes);
            }
            #endregion
            #endregion

            #region Level Chart - Write Stats Graphs
            // Finishes each statistics chart: shared X axis, Y axis titled with the group's
            // parameter name, scaling, legend style, and the series cap.
            for (int i1 = 0; i1 < statsLineChartList.Count; i1++)// for created statistics line style chart
            {
                statsLineChartList[i1].CreateLineChart(OXLineChartStyles.StandardLine, new OXChartPosition() { rowStartPos = 0, rowEndPos = 0, colStartPos = 0, colEndPos = 0 }, statsLineChartList[i1]);
                // Assign the chart graph to the same X axis
                statsLineChartList[i1].ChartXAxis = xAxis;
                // The title is set on the shared axis object, so it is the same xAxisTitle already
                // used by the main chart.
                statsLineChartList[i1].ChartXAxis.PrimaryXAxisTitle = xAxisTitle;
                // The chart index is used as the index into statsGroupList, which holds the
                // group of each statistics chart, in order.
                statsLineChartList[i1].PrimaryYAxis = new OXValueAxis()
                {
                    PrimaryYAxisTitle = statsGroupList[i1].ParameterName
                };
                // A secondary group's statistics chart is drawn on its primary axis using the
                // secondary-axis format from dispProp. The marker axis is then cleared so the
                // chart has a single Y axis.
                if (statsLineChartList[i1].SecondaryYAxis != null)
                {
                    SetYAxisScaling(statsLineChartList[i1].PrimaryYAxis, SecondaryYAxis, statsGroupList[i1].AutoStatsMaxYAxis, statsGroupList[i1].AutoStatsMinYAxis, 0);
                    statsLineChartList[i1].SecondaryYAxis = null;
                }
                else
                {
                    SetYAxisScaling(statsLineChartList[i1].PrimaryYAxis, primaryYAxis, statsGroupList[i1].AutoStatsMaxYAxis, statsGroupList[i1].AutoStatsMinYAxis, 0);
                }

                statsLineChartList[i1].ChartLegend.LegendStyle = new OXDisplayStyleProperties();
                statsLineChartList[i1].ChartLegend.LegendStyle.OXObjectFont = new OXFont { FontSize = 9 };

                if (enableLegendShadow == true)
                {
                    statsLineChartList[i1].ChartLegend.LegendStyle.OXChartBorder = new OXChartBorder();

                }
                // Statistics charts follow SuppressLegends and the position picked for the main
                // chart, but always show every legend entry.
                statsLineChartList[i1].ChartLegend.SuppressLegend = reportSettings.SuppressLegends;
                statsLineChartList[i1].ChartLegend.LegendPosition = liChartLegPos;
                statsLineChartList[i1].ChartLegend.ShowAllLegenedEntries = true;
                // The series count is capped at 255 by dropping the oldest entries and keeping the
                // last 255. For example, 260 series lose the first 5, and a warning is logged.
                if (statsLineChartList[i1].ChartSeriesList.Count > 255)
                {
                    statsLineChartList[i1].ChartSeriesList.RemoveRange(0, statsLineChartList[i1].ChartSeriesList.Count - 255);
                    this.OnWriteLog("Number of line chart series exceeded maximum excel limit, not all series are printed in Worksheet " + workSheetName + " for chart " + ld.Name, LogType.Warning);

                }
            }

            #region Write stats graphs
            if (statsLineChartList != null && statsLineChartList.Count > 0)
            {
                // Statistics charts are appended after the main chart, in group order.
                statsLineChartList.ForEach(s => chartList.Add(s));

                // The class-level statsLineChartList, not the local list, records how many
                // statistics charts this block added, keyed by totalChartIndex.
                this.statsLineChartList.Add(totalChartIndex, statsLineChartList.Count);
            }
            #endregion
            #endregion
            #endregion
            #endregion
        }
        #endregion
    }
}
