/*
 * Lays out one histogram block on a worksheet and queues a matching chart. The block holds a
 * title, the raw data table with hyperlinked serial or bin cells, and a per-series statistics
 * block. Below those comes a distribution table whose overlay columns become NORMDIST formulas.
 * Every cell is written through the ExcelWorkBook writer, and the chart series point back at those
 * cells by address. The ref row and column positions, the hyperlink list and the chart list are
 * shared with the caller, so blocks written one after another stack down the sheet and their links
 * and charts are collected for later output.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel.Composition; 
using System.Collections.Generic;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Drawing;  
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput : OutputPlugin
    {     
        #region Private Members

        /// <summary>
        /// On return, rowPosition points past this block so the caller can start the next one below
        /// it, and colPos is left at 1; the new chart is only appended to chartList, not drawn
        /// here.
        /// </summary>
        private void WriteHistogramChartsAndData(HistogramData hd, ref int colPos, 
            ref int rowPosition, String workSheetName, ExcelWorkBook openXMLwriter, 
            List<OXChart> chartList, ReportSettings reportSettings, 
            OuputGraphDisplayProperties dispProp,
            ref List<OXHyperlink> listOfHyperlinks)
        {
            // Column 1 is assumed further down: the chart series build their category range from
            // ConvertAlpha(1) and address table column i as ConvertAlpha(i + 1), which only match
            // the written cells while colPos is 1.
            colPos = 1;
            // Fallback format for value columns; once a column sets NumberFormat, that value
            // carries over to later columns that have none.
            string numberFormat = "0.00";
            string linkIndex = string.Empty;

            OXDisplayStyleProperties defaultDisplayStyle = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont() { FontColor = System.Drawing.Color.Black, FontName = "Arial", FontSize = 8.0 }
            };

            // This one style object is reused for every value cell, and its CellFormatType is
            // reassigned before each write.
            OXDisplayStyleProperties decimalDisplayStyle = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont() { FontColor = System.Drawing.Color.Black, FontName = "Arial", FontSize = 8.0 }
            };
            // Style for the serial-number or bin cells that get hyperlinks into the TestRunInfo
            // sheet.
            OXDisplayStyleProperties linkDisplayStyle = new OXDisplayStyleProperties()
            {
                OXObjectFont = new OXFont() { IsHyperLink = true }
            };

            // The title goes in the row above the table, so callers must pass a rowPosition of at
            // least 2.
            openXMLwriter.WriteToCell(workSheetName, hd.Name, rowPosition - 1,
                colPos, defaultDisplayStyle, true);

            // Writes the whole table first; the loop below then rewrites each data cell with its
            // own style, which places data row j at rowPosition + 1 + j, one row below the table's
            // start row.
            openXMLwriter.WriteDataTableToWorkSheet(workSheetName, hd.DataTbl, rowPosition, colPos,
                null, defaultDisplayStyle, null);

            int i;
            int j;
            // Column 0 and every other even column hold serial numbers or bin labels; the odd
            // columns hold numeric values.
            for (i = 0; i < hd.DataTbl.Columns.Count; i++)
            {
                if (hd.DataTbl.Columns[i].ExtendedProperties.Count > 0 && hd.DataTbl.Columns[i].ExtendedProperties.ContainsKey("NumberFormat"))
                {
                    numberFormat = hd.DataTbl.Columns[i].ExtendedProperties["NumberFormat"].ToString();
                }

                for (j = 0; j < (hd.DataTbl.Rows).Count; j++)
                {
                    // Since 0 % 2 is 0, the i == 0 test adds nothing; it simply marks the first
                    // column as a link column.
                    if (i == 0 || i % 2 == 0)//serial number/bin range
                    {
                        openXMLwriter.WriteToCell(workSheetName, hd.DataTbl.Rows[j][i].ToString(), rowPosition + 1 + j, colPos + i,
                            linkDisplayStyle, true);
                        // Each non-empty link cell gets a hyperlink to column A of TestRunInfo at
                        // row number plus 2. For example, a cell reading 7 links to
                        // 'TestRunInfo'!A9. Convert.ToInt32 throws FormatException if the text is
                        // not a whole number.
                        if (!reportSettings.ShowSerialNumberInChartData)
                        {
                            if (!string.IsNullOrEmpty(hd.DataTbl.Rows[j][i].ToString()))
                            {
                                // The CellRef row, rowPosition + j + 1, is the same row the cell
                                // was just written to.
                                listOfHyperlinks.Add(new OXHyperlink() { DisplayText = hd.DataTbl.Rows[j][i].ToString(), CellRef = ConvertAlpha(colPos + i) + (rowPosition + j + 1).ToString(), Location = "'TestRunInfo'!A" + (Convert.ToInt32(hd.DataTbl.Rows[j][i].ToString()) + 2).ToString() });
                            }
                        }
                        else
                        {
                            // When serial numbers are shown, the number after the last underscore
                            // is used instead, so SN_12 links to 'TestRunInfo'!A14. Text with no
                            // underscore is parsed whole, because LastIndexOf returns -1 and the
                            // substring starts at 0.
                            linkIndex = hd.DataTbl.Rows[j][i].ToString().ToString();
                            if (!string.IsNullOrEmpty(linkIndex))
                            {
                                listOfHyperlinks.Add(new OXHyperlink() { DisplayText = linkIndex.ToString(), CellRef = ConvertAlpha(colPos + i) + (rowPosition + j + 1).ToString(), Location = "'TestRunInfo'!A" + (Convert.ToInt32(linkIndex.Substring(linkIndex.LastIndexOf("_") + 1)) + 2).ToString() });
                            }
                        }

                    }
                    else
                    {
                        // Applies the most recent NumberFormat to this value cell.
                        decimalDisplayStyle.CellFormatType = numberFormat;

                        openXMLwriter.WriteToCell(workSheetName, hd.DataTbl.Rows[j][i].ToString(), rowPosition + 1 + j, colPos + i,
                            decimalDisplayStyle, true);
                    }
                }                
            }        

            // Skips the data rows plus a gap. The statistics labels are written from rowPosition -
            // 1, so only two blank rows separate them from the data.
            rowPosition = rowPosition + hd.DataTbl.Rows.Count + 3;
            HistogramStatsData hsd;

            //Statistics Table
            int statColPos = colPos;
            // statTableStart - 1 is the Mean row and statTableStart is the StdDev row; the
            // NORMDIST formulas below point at these two rows.
            int statRowPos = rowPosition;
            int statTableStart = rowPosition;
            // Each statistics entry takes two columns and four rows (Mean, StdDev, MaxLim,
            // MinLim), moving right by 2 per entry. With three entries starting at column 1, the
            // pairs fill columns 1-2, 3-4 and 5-6.
            foreach (KeyValuePair<String, HistogramStatsData> keyValuePair in hd.StatisticsDict)
            {
                // Every entry restarts at the same top row, so the entries sit side by side and
                // statRowPos ends at rowPosition + 4.
                statRowPos = rowPosition;

                hsd = keyValuePair.Value;
                openXMLwriter.WriteToCell(workSheetName, "Mean", statRowPos - 1, statColPos,
                    defaultDisplayStyle, true);
                openXMLwriter.WriteToCell(workSheetName, hsd.Mean.ToString(), statRowPos - 1, statColPos + 1,
                    defaultDisplayStyle, true);
                statRowPos++;

                openXMLwriter.WriteToCell(workSheetName, "StdDev", statRowPos - 1, statColPos,
                    defaultDisplayStyle, true);
                openXMLwriter.WriteToCell(workSheetName, hsd.StdDev.ToString(), statRowPos - 1, statColPos + 1,
                    defaultDisplayStyle, true);
                statRowPos++;


                openXMLwriter.WriteToCell(workSheetName, "MaxLim", statRowPos - 1, statColPos,
                    defaultDisplayStyle, true);
                openXMLwriter.WriteToCell(workSheetName, hsd.MaxLimit.ToString(), statRowPos - 1, statColPos + 1,
                    defaultDisplayStyle, true);
                statRowPos++;

                openXMLwriter.WriteToCell(workSheetName, "MinLim", statRowPos - 1, statColPos,
                    defaultDisplayStyle, true);
                openXMLwriter.WriteToCell(workSheetName, hsd.MinLimit.ToString(), statRowPos - 1, statColPos + 1,
                    defaultDisplayStyle, true);
                statRowPos++;

                statColPos += 2;

            }

            // The range summary goes one column past the last pair, leaving a blank column. With
            // three entries from column 1, the label lands in column 8 and its value in column 9.
            openXMLwriter.WriteToCell(workSheetName, "Mean Range", rowPosition - 1, statColPos + 1,
               defaultDisplayStyle, true);
            openXMLwriter.WriteToCell(workSheetName, hd.MeanRange.ToString(), rowPosition - 1, statColPos + 2,
                defaultDisplayStyle, true);

            openXMLwriter.WriteToCell(workSheetName, "StdDev Range", rowPosition, statColPos + 1,
               defaultDisplayStyle, true);
            openXMLwriter.WriteToCell(workSheetName, hd.StdDevRange.ToString(), rowPosition, statColPos + 2,
                defaultDisplayStyle, true);

            // With no statistics entries, statRowPos still equals rowPosition, so the distribution
            // table starts right after the gap; otherwise it starts four rows further down.
            rowPosition = statRowPos;

            //Distribution Table.
            DataRow dr;
            // The table header is written at distTableStart, so its data row j sits at
            // distTableStart + 1 + j; the formulas and chart ranges rely on this.
            int distTableStart = rowPosition;

            //Copy the Distribution Table to another DataTable, to calculate the NormDist.
            DataTable tempDistTbl = hd.DistributionTbl.Copy();
            // The k-th normal-distribution column uses the k-th statistics pair, because both
            // advance by two columns in the same order. The mean value sits at column statColPos +
            // 1 in row statTableStart - 1, and the StdDev value in row statTableStart.
            statColPos = colPos;//Column Position of the Mean/StdDev cells used by the NormDist formulas.

            // Only the copy is filled with formula text, so hd.DistributionTbl keeps its original
            // values; the bin labels in column 0 of the copy are used as the x values.
            for (i = 0; i < hd.DistributionTbl.Columns.Count; i++)
            {
                //check if its a column for which the normdist has to be calculated
                if (i >= hd.NormalDistColumnStartIndex && i <= hd.NormalDistColumnStopIndex)
                {
                    for (j = 0; j < hd.DistributionTbl.Rows.Count; j++)
                    {
                        // The first bin gets the cumulative probability up to its own bin value.
                        if (j == 0)
                        {
                            dr = tempDistTbl.Rows[j];
                            dr[i] = "=NORMDIST(" + ConvertAlpha(colPos) + (distTableStart + 1 + j) + "," + ConvertAlpha(statColPos + 1) + (statTableStart - 1) + "," + ConvertAlpha(statColPos + 1) + statTableStart + ",TRUE)";
                        }
                        else
                        {
                            dr = tempDistTbl.Rows[j];
                            // Middle bins get the probability between the previous bin value and
                            // this one, CDF(x_j) - CDF(x_j-1). With distTableStart 20 and
                            // statTableStart 15, row j=1 subtracts the CDF at the row-21 bin value
                            // from the CDF at the row-22 one, using Mean from row 14 and StdDev
                            // from row 15.
                            dr[i] = "=NORMDIST(" + ConvertAlpha(colPos) + (distTableStart + 1 + j) + "," + ConvertAlpha(statColPos + 1) + (statTableStart - 1) + "," + ConvertAlpha(statColPos + 1) + statTableStart + ",TRUE)" + "-" + "NORMDIST(" + ConvertAlpha(colPos) + (distTableStart + j) + "," + ConvertAlpha(statColPos + 1) + (statTableStart - 1) + "," + ConvertAlpha(statColPos + 1) + statTableStart + ",TRUE)";
                        }

                        // The last bin overwrites the value set above with the upper tail, 1 -
                        // CDF(x_j-1), so the column adds up to 1.
                        if (j == hd.DistributionTbl.Rows.Count - 1)
                        {
                            dr = tempDistTbl.Rows[j];
                            dr[i] = "=1-NORMDIST(" + ConvertAlpha(colPos) + (distTableStart + j) + "," + ConvertAlpha(statColPos + 1) + (statTableStart - 1) + "," + ConvertAlpha(statColPos + 1) + statTableStart + ",TRUE)";
                        }
                    }
                    statColPos = statColPos + 2;
                }
            }
            // Written at colPos, so table column c lands in sheet column colPos + c, the layout
            // the chart references below assume.
            openXMLwriter.WriteDataTableToWorkSheet(workSheetName, tempDistTbl, rowPosition, colPos,
               null, defaultDisplayStyle, null);
            // Leaves rowPosition past the distribution table plus a three-row gap, ready for the
            // caller's next block.
            rowPosition = rowPosition + hd.DistributionTbl.Rows.Count + 3;

            // The chart position given below is all zeros; the chart's placement on the sheet is
            // not decided in this method.
            OxHistogramChart ochart = new OxHistogramChart(hd.Name);

            //Create a histogram chart
            ochart.CreateHistogramChart(OXHistogramChartStyles.StandardNormalDistribution, new OXChartPosition() { rowStartPos = 0, colStartPos = 0, rowEndPos = 0, colEndPos = 0 }, ochart);

            //Set Chart Title
            ochart.ChartTitle = hd.Name;
            // The axis and the series lists are replaced with empty ones, so only the series added
            // below appear on the chart.
            ochart.ChartXAxis = new OXCategoryAxis();
            ochart.BarChartSeriesList = new List<OXBarChartSeries>();
            ochart.LineChartSeriesList = new List<OXLineChartSeries>();
            ochart.ChartXAxis.xaxisValues = new List<String>();

            //create bar chart series.
            //create line chart series.
            int k = 0;
            int colorIndex = 0;
            int lineIndex = 0;
            int noOfSeries = 0;
            OXBarChartSeries barSeries;
            OXBarChartSeries limitSeries;	
            OXLineChartSeries lineSeries;
            // When bins are suppressed, no Primary series are created, which the legend trimming
            // below depends on.
            bool displayComponents = !reportSettings.SuppressHistogramBins;

            // i is a distribution-table column index, and table column i sits in sheet column i +
            // 1 because colPos is 1. The loop runs to Count inclusive, but i is used only in range
            // comparisons and addresses, never to index the table.
            for (i = 1; i <= hd.DistributionTbl.Columns.Count; i++)
            {
                // Histogram columns become bar series on the primary axis, each taking its header
                // cell as the name and its data rows as values.
                if (i >= hd.HistogramColumnStartIndex && i <= hd.HistogramColumnStopIndex)
                {
                    // The 254 cap is shared by bar, line and limit series, and series past the cap
                    // are dropped silently.
                    if (displayComponents && noOfSeries < 254)
                    {
                        // SetMarker receives the size of the histogram range and a running
                        // counter, and its result indexes markerColors; the bar fill and border
                        // both use that color.
                        colorIndex = SetMarker(hd.HistogramColumnStopIndex - hd.HistogramColumnStartIndex + 1, lineIndex++);
                        barSeries = new OXBarChartSeries()
                        {
                            CategoryAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName, ConvertAlpha(1) + "$" + (distTableStart + 1),
                                ConvertAlpha(1) + "$" + (distTableStart + hd.DistributionTbl.Rows.Count)),
                            SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, ConvertAlpha(i + 1) + "$" + distTableStart),
                            SeriesType = OXSeriesTypes.Primary,
                            ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName, ConvertAlpha(i + 1) + "$" + (distTableStart + 1),
                                ConvertAlpha(i + 1) + "$" + (distTableStart + hd.DistributionTbl.Rows.Count)),
                            MarkerOptions = new OXMarker()
                            {
                                MarkerFill = new OXFill()
                                {
                                    FillColor = markerColors[colorIndex]
                                }
                            },
                            DataSeries = new OXChartBorder()
                            {
                                BorderStyle = OXChartBorderColorType.NoLine,
                                BorderSolidColor = markerColors[colorIndex]
                            }
                        };
                        ochart.BarChartSeriesList.Add(barSeries);
                        noOfSeries++;
                    }                    
                }
                // Normal-distribution columns become smoothed line series on the secondary axis,
                // coloured by their own counter k.
                if (i >= hd.NormalDistColumnStartIndex && i <= hd.NormalDistColumnStopIndex)
                {
                    if (!reportSettings.SuppressDistributionOverlays && noOfSeries < 254)
                    {
                        colorIndex = SetMarker(hd.NormalDistColumnStopIndex - hd.NormalDistColumnStartIndex + 1, k++);
                        lineSeries = new OXLineChartSeries()
                        {
                            CategoryAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName, ConvertAlpha(1) + "$" + (distTableStart + 1),
                                ConvertAlpha(1) + "$" + (distTableStart + hd.DistributionTbl.Rows.Count)),
                            SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, ConvertAlpha(i + 1) + "$" + distTableStart),
                            SeriesType = OXSeriesTypes.Secondary,
                            ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName, ConvertAlpha(i + 1) + "$" + (distTableStart + 1),
                                ConvertAlpha(i + 1) + "$" + (distTableStart + hd.DistributionTbl.Rows.Count)),
                            MarkerOptions = new OXMarker()
                            {
                                MarkerType = OXMarkerTypes.Square
                            },
                            DataSeries = new OXChartBorder()
                            {
                                BorderStyle = OXChartBorderColorType.Solid,
                                BorderSolidColor = markerColors[colorIndex],
                                BorderSize = 25400,
                                Smoothed=true
                            }
                        };
                        ochart.LineChartSeriesList.Add(lineSeries);
                        noOfSeries++;
                    }
                }
                // Limit columns become secondary bar series only when ShowLimitUnits is set. Their
                // category range starts at the header row distTableStart, one row above the other
                // series' ranges.
                if (i >= hd.LimitColumnStartIndex && i <= hd.LimitColumnStopIndex && reportSettings.ShowLimitUnits)//last column(YL-YU) Limit.
                {
                    if (noOfSeries < 254)
                    {
                        limitSeries = new OXBarChartSeries()
                        {
                            CategoryAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName, ConvertAlpha(1) + "$" + distTableStart,
                                ConvertAlpha(1) + "$" + (distTableStart + hd.DistributionTbl.Rows.Count)),
                            SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, ConvertAlpha(i + 1) + "$" + distTableStart),
                            SeriesType = OXSeriesTypes.Secondary,
                            ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName, ConvertAlpha(i + 1) + "$" + (distTableStart + 1),
                                ConvertAlpha(i + 1) + "$" + (distTableStart + hd.DistributionTbl.Rows.Count)),
                            MarkerOptions = new OXMarker()
                            {
                                MarkerFill = new OXFill()
                                {
                                    FillColor = Color.Red
                                },
                                MarkerLine = new OXChartBorder()
                                {
                                    BorderStyle = OXChartBorderColorType.NoLine
                                }
                            },
                            DataSeries = new OXChartBorder()
                            {
                                BorderStyle = OXChartBorderColorType.Solid,
                                BorderSolidColor = Color.Black,
                                BorderSize = 12700
                            }
                        };

                        ochart.BarChartSeriesList.Add(limitSeries);
                        noOfSeries++;
                    }
                    
                }

                // The category labels are collected once, on the first pass, from column 0 of the
                // original table.
                if (i == 1)
                {
                    for (j = 0; j < hd.DistributionTbl.Rows.Count; j++)
                    {
                        ochart.ChartXAxis.xaxisValues.Add(hd.DistributionTbl.Rows[j][0].ToString());
                        // This is reassigned once per row with the same range text; only the final
                        // value matters.
                        ochart.ChartXAxis.CategoryAxisDataSource = String.Format("'{0}'!${1}:${2}", workSheetName, ConvertAlpha(1) + "$" + (distTableStart + 1),
                                ConvertAlpha(1) + "$" + (distTableStart + hd.DistributionTbl.Rows.Count));//Set the Category Source.  
                    }
                }
            }

            // With no display properties, the legend defaults to code 1, which places it on the
            // right.
            String legend = "1";
            if (dispProp != null)
            {
                legend = dispProp.legendPosition.ToString();
            }

            // Legend codes: 0 or SuppressLegends turns it off, 2 puts it at the bottom, 3 on the
            // left, and 1, 4 or any other value on the right.
            if (legend == "0" || reportSettings.SuppressLegends)
            {
                ochart.ChartLegend.LegendPosition = OXLegendPositionValues.off;
            }
            else if (legend == "1")
            {
                ochart.ChartLegend.LegendPosition = OXLegendPositionValues.Right;
            }
            else if (legend == "2")
            {
                ochart.ChartLegend.LegendPosition = OXLegendPositionValues.Bottom;
            }
            else if (legend == "3")
            {
                ochart.ChartLegend.LegendPosition = OXLegendPositionValues.Left;
            }
            else if (legend == "4")
            {
                ochart.ChartLegend.LegendPosition = OXLegendPositionValues.Right;
            }
            else ochart.ChartLegend.LegendPosition = OXLegendPositionValues.Right;

            // Marks legend positions for deletion from the first index after the Primary bars.
            // Example: 3 histogram bars, 3 overlay lines and 1 limit bar give startIndex 3 and
            // endIndex 7, so positions 3 to 6 are listed.
            if (!reportSettings.IncludeUnitsInLegend)
            {
                //Get the Position of the Series that contains the char/histogram data.
                //The aim is to delte the legend for limits and overlay series to keep chart clear.

                int startIndex = 0;
                int endIndex = 0;
                if (displayComponents)
                {
                    startIndex = ochart.BarChartSeriesList.FindAll(ds => (ds.SeriesType == OXSeriesTypes.Primary)).Count;
                    endIndex = startIndex + ochart.BarChartSeriesList.FindAll(ds => (ds.SeriesType == OXSeriesTypes.Secondary)).Count +
                        ochart.LineChartSeriesList.FindAll(ds => (ds.SeriesType == OXSeriesTypes.Secondary)).Count;
                }
                else
                {
                    // With bins suppressed there are no Primary bars, so startIndex is 0 and only
                    // as many positions as there are Secondary bar series are listed.
                    startIndex = ochart.BarChartSeriesList.FindAll(ds => (ds.SeriesType == OXSeriesTypes.Primary)).Count;
                    endIndex = ochart.BarChartSeriesList.FindAll(ds => (ds.SeriesType == OXSeriesTypes.Secondary)).Count;
                }

                ochart.ChartLegend.DeleteLegendPositions = new List<int>();
                for (j = startIndex; j < endIndex; j++)
                {
                    ochart.ChartLegend.DeleteLegendPositions.Add(j);
                }
            }
            // A fresh style object is used, so the legend font is always size 9 whatever the chart
            // creation set before.
            ochart.ChartLegend.LegendStyle = new OXDisplayStyleProperties();
            ochart.ChartLegend.LegendStyle.OXObjectFont = new OXFont() { FontSize = 9.0 };
            
            //
            //  Enable or disable the display of the legend's shadow.
            //
            if (enableLegendShadow) ochart.ChartLegend.LegendStyle.OXChartBorder = new OXChartBorder();


            ochart.PrimaryYAxis = new OXValueAxis()
            {
                PrimaryYAxisTitle = hd.YAxisTitle
            };

            ochart.ChartXAxis.PrimaryXAxisTitle = hd.XAxisTitle;
            // The histogram chart drops the category axis's major grid lines.
            ochart.ChartXAxis.IsNoMajorGridLineTrue = true;

            // The secondary axis carries the overlay lines and limit bars, titled with the
            // normal-distribution title.
            ochart.SecondaryYAxis = new OXValueAxis()
            {
                SecondaryYAxisTitle = hd.NormalDistTitle
            };


            //Get the Axis From the Display Properties Defined for the Chart.
            Axis YPrimaryAxisFromGraphTemplate = new Axis();
            Axis YSecondaryAxisFromGraphTemplate = new Axis();


            // Template scaling applies only when display properties list Y axes. FirstOrDefault
            // returns null when no axis of the requested type exists, and that null is passed on
            // to SetYAxisScaling.
            if (dispProp != null && dispProp.YAxis != null && dispProp.YAxis.Count > 0)
            {

                //
                //  Retrieve the primary Y axis scaling information from the XML Graph Template
                //
                YPrimaryAxisFromGraphTemplate = dispProp.YAxis.FirstOrDefault(dsp => dsp.AxisType == "Primary");
                // The last argument selects the axis: 0 for primary, 1 for secondary.
                SetYAxisScaling(ochart.PrimaryYAxis, YPrimaryAxisFromGraphTemplate, double.PositiveInfinity, 0.00, 0);

                //
                //  Retrieve the secondary Y axis scaling information from the XML Graph Template
                //
                if (ochart.SecondaryYAxis != null)
                {
                    YSecondaryAxisFromGraphTemplate = dispProp.YAxis.FirstOrDefault(dsp => dsp.AxisType == "Secondary");
                    SetYAxisScaling(ochart.SecondaryYAxis, YSecondaryAxisFromGraphTemplate, double.PositiveInfinity, 0.00, 1);
                }

            }

            // These come after the template scaling, so both axes end with a minimum of 0 and a
            // linear scale, replacing any value the template set for these properties.
            ochart.PrimaryYAxis.IsMinApply = true;
            ochart.PrimaryYAxis.MinAxisValue = "0";
            ochart.SecondaryYAxis.IsMinApply = true;
            ochart.SecondaryYAxis.MinAxisValue = "0";
            ochart.PrimaryYAxis.IsLogScale = false;
            ochart.SecondaryYAxis.IsLogScale = false;
            // The chart is only queued here; it is rendered later from chartList.
            chartList.Add(ochart);
        }  
        #endregion   
    }
}
