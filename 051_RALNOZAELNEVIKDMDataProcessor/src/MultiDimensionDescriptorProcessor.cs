/*
 * Builds chart tables from test runs for a multi-dimension group descriptor and returns them in an
 * output group. ProcessDescriptorData narrows the runs to the descriptor's result sets. It then
 * either splits them into groups by chart discriminators and filters, or keeps them together as a
 * single group. Each group goes through ProcessResultDataSet, which pivots the runs into a
 * DataTable. In that table the first column " " holds a series name built from Z-axis items, the
 * other columns are named from X-axis item values, and each cell holds the result parameter. Axis
 * titles are passed by ref, shared by all groups, filled only while empty, and finally written
 * back into the descriptor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures;
using System.Data;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using FormatDescriptorStructure = RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using InputDataStructure = RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using OutputDataStructure = RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
namespace RALNOZA.ELNEVIK.DM.DataProcessor
{
    /// <summary>
    /// Each call to ProcessDescriptorData overwrites the instance fields, so one instance holds the
    /// state of only the latest call.
    /// </summary>
    public class MultiDimensionDescriptorProcessor : IDescriptorProcessor
    {
        private const string BLANK_COLUMN = " ";
        /// <summary>
        /// Holds groupSetDesc cast with "as", so it is null when the caller passes any other
        /// descriptor type.
        /// </summary>
        private FormatDescriptorStructure.MultiDimensionOutputGroupDescriptor fdMultiDimensionChartDescriptor;
        internal ReportSettings reportSettings;
        internal List<InputDataStructure.TestRunInfo> testRuns;
        internal MultiDimensionDescriptorProcessor()
        {
        }

        /// <summary>
        /// Returns null in failure-analysis mode and throws for a descriptor of the wrong type.
        /// Otherwise it returns an output group whose OutputDataList holds one MultiDimensionData
        /// per non-empty chart group, or a single one when there are no discriminators or filters.
        /// </summary>
        public OutputDataStructure.OutputGroup ProcessDescriptorData(ReportSettings settings, FormatDescriptorStructure.GroupSetDescriptor groupSetDesc, List<InputDataStructure.TestRunInfo> testRuns)
        {
   
            this.reportSettings = settings;
            this.fdMultiDimensionChartDescriptor = groupSetDesc as FormatDescriptorStructure.MultiDimensionOutputGroupDescriptor;
            this.testRuns = testRuns;
            // This check comes before the type check, so in failure-analysis mode even an
            // unsupported descriptor yields null instead of an exception.
            if (reportSettings.FailureAnalysis)
            {
                return null;
            }
            if (this.fdMultiDimensionChartDescriptor == null)
            {
                throw new Exception("Unsopported descriptor type");
            }

            OutputDataStructure.OutputGroup multiChartOutputDataGrp = new OutputDataStructure.OutputGroup();
            multiChartOutputDataGrp.Name = fdMultiDimensionChartDescriptor.Name;
            // Only the first display property is carried over; the rest are ignored.
            if (fdMultiDimensionChartDescriptor.OGDisplayProperties != null && fdMultiDimensionChartDescriptor.OGDisplayProperties.Count > 0)
                multiChartOutputDataGrp.DisplayProp = fdMultiDimensionChartDescriptor.OGDisplayProperties[0];
            // Keeps only result sets that have both a testID and a resID. This reassigns the
            // parameter, not the field, so this.testRuns still refers to the unfiltered list set
            // above.
            testRuns = DataProcessorUtils.GetTestFilteredSourceData(fdMultiDimensionChartDescriptor.GetResultSets().Where(res => { return (!String.IsNullOrEmpty(res.testID) && !String.IsNullOrEmpty(res.resID)); }), testRuns);
            if (testRuns.Count > 0)
            {
                // Titles start from the descriptor; any that are empty are derived inside
                // ProcessResultDataSet from the first matching run.
                string xAxisTitle = fdMultiDimensionChartDescriptor.xName;
                string yAxisTitle = fdMultiDimensionChartDescriptor.yName;
                string zAxisTitle = fdMultiDimensionChartDescriptor.zName;
                // Any chart-level discriminator or filter makes one chart per group; with neither,
                // all runs go into a single chart.
                if (fdMultiDimensionChartDescriptor.Discriminator1.Count > 0 || fdMultiDimensionChartDescriptor.Filter.Count > 0)
                {
                    ////filter the test run based on discriminators and filter and group them in a list.
                    List<DiscGroup> chartGroupedItems = DataProcessorUtils.GetFilteredSourceData(fdMultiDimensionChartDescriptor, testRuns, fdMultiDimensionChartDescriptor.sort, true);
                    // Keyed by chart-level discriminator Id, with null values until some group
                    // supplies a value; Dictionary.Add throws if two items share an Id.
                    multiChartOutputDataGrp.ChartLevelDiscriminatorValues = new Dictionary<string, List<string>>();
                    IEnumerable<OutputDataStructure.DescriptorItem> chartDiscriminators = fdMultiDimensionChartDescriptor.GetDescriptorItems(1);
                    if (chartDiscriminators != null)
                    {
                        chartDiscriminators.ForEach(disc => multiChartOutputDataGrp.ChartLevelDiscriminatorValues.Add(disc.Id, null));
                    }
                    if (chartGroupedItems.Count > 0)
                    {
                        // Results are written into this array by group index, so OutputDataList
                        // keeps the group order whatever order RunLoop runs the iterations in.
                        OutputDataStructure.MultiDimensionData[] multiDimDataArray = new OutputDataStructure.MultiDimensionData[chartGroupedItems.Count];
                        CommonFunctions.RunLoop(reportSettings.RunInSequentialMode, 0, chartGroupedItems.Count, (index) =>
                        {
                            OutputDataStructure.MultiDimensionData chartData;
                            Stopwatch watch = new Stopwatch();
                            watch.Start();

                            // Only the first MultiDimensionResultSet entry is charted. The three
                            // title variables are captured by every iteration, so a title filled
                            // by one group is seen as non-empty by the groups after it.
                            chartData = ProcessResultDataSet(fdMultiDimensionChartDescriptor.MultiDimensionResultSet[0], chartGroupedItems[index].TestItems, chartGroupedItems[index].GrpName, ref xAxisTitle, ref yAxisTitle, ref zAxisTitle);
                            // A descriptor named "Temp" and a group named "A" give the chart name
                            // "Temp : A".
                            chartData.Name = fdMultiDimensionChartDescriptor.Name + " : " + chartGroupedItems[index].GrpName;
                            // Each chart takes the titles as derived in ProcessResultDataSet.
                            chartData.XAxisTitle = xAxisTitle;
                            chartData.YAxisTitle = yAxisTitle;
                            chartData.ZAxisTitle = zAxisTitle;
                            multiDimDataArray[index] = chartData;
                        });
                        List<string> combinedGrpNames = new List<string>();
                        for (int grpIndex = 0; grpIndex < multiDimDataArray.Length; grpIndex++)
                        {
                            if ((multiDimDataArray[grpIndex] != null) && (multiDimDataArray.Count() > 0))
                            {
                                multiChartOutputDataGrp.OutputDataList.Add(multiDimDataArray[grpIndex]);
                                if (chartGroupedItems[grpIndex].ParamsDict != null)
                                {
                                    // Collects, per chart discriminator, the distinct values seen
                                    // across all kept groups, in group order.
                                    foreach (OutputDataStructure.DescriptorItem chartDisc in chartDiscriminators)
                                    {
                                        if (chartGroupedItems[grpIndex].ParamsDict.ContainsKey(chartDisc.Id))
                                        {
                                            InputDataStructure.ParamInfo discValParamInfo = chartGroupedItems[grpIndex].ParamsDict[chartDisc.Id];
                                            // The string value is preferred; the numeric value is
                                            // used only when StrVal is null or empty.
                                            string discVal = !String.IsNullOrEmpty(discValParamInfo.StrVal) ? discValParamInfo.StrVal : discValParamInfo.Val.ToString();
                                            if (discValParamInfo != null)
                                            {
                                                // The first value creates the list and later values
                                                // are appended only if new, so groups with values
                                                // "5", "5", "10" leave ["5", "10"].
                                                if (multiChartOutputDataGrp.ChartLevelDiscriminatorValues[chartDisc.Id] == null)
                                                {
                                                    multiChartOutputDataGrp.ChartLevelDiscriminatorValues[chartDisc.Id] = new List<string>() { discVal };
                                                }
                                                else if (!multiChartOutputDataGrp.ChartLevelDiscriminatorValues[chartDisc.Id].Contains(discVal))
                                                {
                                                    multiChartOutputDataGrp.ChartLevelDiscriminatorValues[chartDisc.Id].Add(discVal);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no groups the result has an empty OutputDataList but keeps the
                        // discriminator keys, and the derived titles are not written back to the
                        // descriptor.
                        return multiChartOutputDataGrp;
                    }
                }
                else
                {
                    // The single-chart path uses all filtered runs and keeps the plain descriptor
                    // name without a group suffix.
                    OutputDataStructure.MultiDimensionData multiDimData = ProcessResultDataSet(fdMultiDimensionChartDescriptor.MultiDimensionResultSet[0], testRuns, "", ref xAxisTitle, ref yAxisTitle, ref zAxisTitle);
                    multiDimData.Name = fdMultiDimensionChartDescriptor.Name;
                    if (multiDimData != null)
                    {
                        multiChartOutputDataGrp.OutputDataList.Add(multiDimData);
                    }
                }
                // Writing the titles back means a later call with this same descriptor starts from
                // these non-empty titles and keeps them unchanged.
                fdMultiDimensionChartDescriptor.xName = xAxisTitle;
                fdMultiDimensionChartDescriptor.yName = yAxisTitle;
                fdMultiDimensionChartDescriptor.zName = zAxisTitle;
            }
            return multiChartOutputDataGrp;
        }

        /// <summary>
        /// Returns a MultiDimensionData whose DataTbl is built only when some run carries resID and
        /// XAxis is set. Each row is one slice of a series (named by Z values), each column after "
        /// " is an X-value combination, and each cell is the result value.
        /// </summary>
        private OutputDataStructure.MultiDimensionData ProcessResultDataSet(FormatDescriptorStructure.MultiDimensionResult multiDimensionResult, List<InputDataStructure.TestRunInfo> testRuns, string combinedStr, ref string xAxisTitle, ref string yAxisTitle, ref string zAxisTitle)
        {
            string seriesName = string.Empty;
            OutputDataStructure.MultiDimensionData outputData = new OutputDataStructure.MultiDimensionData();
            // Narrows the runs first to this result set's test and then to runs that actually
            // carry the result parameter.
            testRuns = DataProcessorUtils.GetTestFilteredSourceData(new FormatDescriptorStructure.ResultDataSet[] { multiDimensionResult }, testRuns);
            testRuns = testRuns.Where(runinfo => { return runinfo.ContainsParam(multiDimensionResult.resID); }).ToList();
            if (testRuns.Count > 0)
            {
                Dictionary<string, List<DataRow>> seriesDataRowDict = new Dictionary<string, List<DataRow>>();
                if (multiDimensionResult.XAxis != null)
                {
                    // Runs are grouped by the Z axis first, and each Z group is split further by
                    // the X axis below.
                    List<DiscGroup> zDiscories = DataProcessorUtils.GetFilteredSourceData(multiDimensionResult.ZAxis, testRuns, multiDimensionResult.sort, true);
                    outputData.DataTbl = new DataTable();
                    // Column " " comes first and holds the series name; RemoveEmptyRowsFromTable
                    // skips column 0 for this reason.
                    if (!outputData.DataTbl.Columns.Contains(" "))
                        outputData.DataTbl.Columns.Add(" ");
                    List<OutputDataStructure.DescriptorItem> xAxisColumns = new List<OutputDataStructure.DescriptorItem>(multiDimensionResult.XAxis.GetDescriptorItems(1));
                    // Removing duplicate items keeps a value from appearing twice in a combined
                    // column or series name.
                    xAxisColumns = DataProcessorUtils.RemoveDuplicateDescriptorItems(xAxisColumns);
                    List<OutputDataStructure.DescriptorItem> zAxisColumns = new List<OutputDataStructure.DescriptorItem>(multiDimensionResult.ZAxis.GetDescriptorItems(1));
                    zAxisColumns = DataProcessorUtils.RemoveDuplicateDescriptorItems(zAxisColumns);

                    //Fetch 1st MS
                    List<DiscGroup> discGroups = DataProcessorUtils.GetFilteredSourceData(multiDimensionResult, testRuns, multiDimensionResult.sort, true);
                    List<InputDataStructure.TestRunInfo> chartTestItems = discGroups[0].TestItems;
                    InputDataStructure.TestRunInfo firstMsTestInfo = chartTestItems.Find(s => s.ContainsParam(multiDimensionResult.resID));

                    // The Y title defaults to the result parameter id.
                    if (string.IsNullOrEmpty(yAxisTitle))
                        yAxisTitle = multiDimensionResult.resID;
                    if (string.IsNullOrEmpty(xAxisTitle))
                        xAxisTitle = GetAxisTitle(xAxisColumns, firstMsTestInfo);
                    if (string.IsNullOrEmpty(zAxisTitle))
                        zAxisTitle = GetAxisTitle(zAxisColumns, firstMsTestInfo);

                    // Without Z groups the runs are grouped by the result set itself, and the
                    // table's Namespace "NoZAxisData" marks that no Z axis applied.
                    if (zDiscories == null || zDiscories.Count == 0)
                    {
                        zDiscories = DataProcessorUtils.GetFilteredSourceData(multiDimensionResult, testRuns, multiDimensionResult.sort, true);
                        outputData.DataTbl.Namespace = "NoZAxisData";
                    }
                    foreach (DiscGroup group in zDiscories)
                    {
                        List<DiscGroup> xAxisData = DataProcessorUtils.GetFilteredSourceData(multiDimensionResult.XAxis, group.TestItems, multiDimensionResult.sort, true);
                        foreach (DiscGroup xAxisGrp in xAxisData)
                        {
                            foreach (InputDataStructure.TestRunInfo runInfo in xAxisGrp.TestItems)
                            {
                                // A parameter that is not already an OutputParamInfo is wrapped in
                                // one, so Val and StrVal are read the same way below.
                                InputDataStructure.ParamInfo param = runInfo.GetParamValue(multiDimensionResult.resID);
                                InputDataStructure.OutputParamInfo outputParam = null;
                                if (param != null)
                                {
                                    if (param is InputDataStructure.OutputParamInfo)
                                        outputParam = param as InputDataStructure.OutputParamInfo;
                                    else
                                        outputParam = new InputDataStructure.OutputParamInfo(param);
                                }

                                if (outputParam != null)
                                {
                                    // X items Voltage = 3.3 and Temp = 25 give the column
                                    // "3.3:25"; the Z items give the series name the same way.
                                    string columnName = CombineColumnValues(xAxisColumns, runInfo);
                                    seriesName = CombineColumnValues(zAxisColumns, runInfo);

                                    if (!string.IsNullOrEmpty(columnName) && !outputData.DataTbl.Columns.Contains(columnName))
                                    {
                                        outputData.DataTbl.Columns.Add(columnName);
                                    }
                                    // NaN marks a non-numeric result, so the string value is used
                                    // instead.
                                    string val = !Double.IsNaN(outputParam.Val) ? outputParam.Val.ToString() : outputParam.StrVal;
                                    // Each series keeps a list of detached rows. A value goes into
                                    // the first row of that series whose cell in this column is
                                    // still DBNull, or into a new row. So if series "A" gets two
                                    // values for column "3.3", they land in the first and second
                                    // rows of "A".
                                    if (seriesDataRowDict.ContainsKey(seriesName))
                                    {
                                        DataRow seriesRow = seriesDataRowDict[seriesName].Find(dRow => Convert.IsDBNull(dRow[columnName]));
                                        if (seriesRow != null)
                                            seriesRow[columnName] = val;
                                        else
                                        {
                                            seriesRow = outputData.DataTbl.NewRow();
                                            seriesRow[columnName] = val;
                                            seriesDataRowDict[seriesName].Add(seriesRow);
                                        }
                                    }
                                    else
                                    {
                                        // The first value of a new series starts its row list.
                                        DataRow dataRow = outputData.DataTbl.NewRow();
                                        dataRow[columnName] = val;
                                        List<DataRow> rows = new List<DataRow>();
                                        rows.Add(dataRow);
                                        seriesDataRowDict.Add(seriesName, rows);
                                    }
                                }
                            }
                        }
                    }
                    // Rows are created detached by NewRow and are added to the table only here,
                    // after each one is stamped with its series name in column " ".
                    if (seriesDataRowDict.Count > 0)
                    {
                        foreach (KeyValuePair<string, List<DataRow>> seriesRowPair in seriesDataRowDict)
                        {
                            seriesRowPair.Value.ForEach(row => row[" "] = seriesRowPair.Key);
                            seriesRowPair.Value.ForEach(row => outputData.DataTbl.Rows.Add(row));
                        }
                    }
                    // Drops rows that have no value in any data column.
                    RemoveEmptyRowsFromTable(outputData.DataTbl);
                }
            }
            return outputData;
        }

        /// <summary>
        /// Builds a ":"-joined key from the visible items. Filter items contribute their Name, or
        /// their Id when Name is empty, followed by the filter Value. Other items contribute the
        /// run's value for that Id, and are skipped when the run lacks the parameter. A null run
        /// gives an empty string.
        /// </summary>
        private string CombineColumnValues(List<OutputDataStructure.DescriptorItem> axisDiscItems, InputDataStructure.TestRunInfo runInfo)
        {
            List<string> discVal = new List<string>();
            if (runInfo != null)
            {
                for (int xAxisDiscIndex = 0; xAxisDiscIndex < axisDiscItems.Count; xAxisDiscIndex++)
                {
                    if (axisDiscItems[xAxisDiscIndex].IsVisible)
                    {
                        if (axisDiscItems[xAxisDiscIndex].IsFilter)
                        {
                            if (!string.IsNullOrEmpty(axisDiscItems[xAxisDiscIndex].Name))
                            {
                                discVal.Add(axisDiscItems[xAxisDiscIndex].Name + axisDiscItems[xAxisDiscIndex].Value);
                            }
                            else
                            {
                                discVal.Add(axisDiscItems[xAxisDiscIndex].Id + axisDiscItems[xAxisDiscIndex].Value);
                            }
                        }
                        else if (runInfo.ContainsParam(axisDiscItems[xAxisDiscIndex].Id))
                        {
                            InputDataStructure.ParamInfo param = runInfo.GetParamValue(axisDiscItems[xAxisDiscIndex].Id);
                            // A numeric value is used unless it is NaN, in which case the string
                            // value stands in.
                            discVal.Add(Double.IsNaN(param.Val) ? param.StrVal : param.Val.ToString());
                        }
                    }
                }
            }
            return (String.Join(":", discVal));
        }

        /// <summary>
        /// Removes rows whose cells after the series column are all DBNull or empty strings; a null
        /// table is ignored.
        /// </summary>
        private void RemoveEmptyRowsFromTable(DataTable dataTable)
        {
            if (dataTable != null)
            {
                // Rows are gathered first and removed afterward, because removing inside the index
                // loop would shift later rows and skip some.
                List<DataRow> toBeDeletedRows = new List<DataRow>();
                for (int rowIndex = 0; rowIndex < dataTable.Rows.Count; rowIndex++)
                {
                    bool dataFound = true;
                    // Starts at 1 so that the series-name column alone never keeps a row; the flag
                    // stays true only while every data cell is DBNull or empty.
                    for (int columnIndex = 1; columnIndex < dataTable.Columns.Count; columnIndex++)
                    {
                        if (!Convert.IsDBNull(dataTable.Rows[rowIndex][columnIndex]) && !string.IsNullOrEmpty(dataTable.Rows[rowIndex][columnIndex].ToString()))
                        {
                            dataFound = false;
                            break;
                        }
                    }
                    if (dataFound)
                    {
                        toBeDeletedRows.Add(dataTable.Rows[rowIndex]);
                    }
                }
                toBeDeletedRows.ForEach(dataRow => dataTable.Rows.Remove(dataRow));
            }
        }

        /// <summary>
        /// Builds a ":"-joined axis title from the visible items. An item with a Name contributes
        /// that Name, followed by its Value when it is a filter. Otherwise, if the sample run has
        /// the parameter, it contributes the Id plus the unit in parentheses and the filter Value.
        /// For example, Id "Vdd" with unit "V" gives "Vdd(V)".
        /// </summary>
        private string GetAxisTitle(List<OutputDataStructure.DescriptorItem> axisDiscItems, InputDataStructure.TestRunInfo runInfo)
        {
            List<string> discVal = new List<string>();
            string columnVal = string.Empty;
            if (runInfo != null)
            {
                for (int xAxisDiscIndex = 0; xAxisDiscIndex < axisDiscItems.Count; xAxisDiscIndex++)
                {
                    // Reset for each item so that text from an earlier item never carries into the
                    // next.
                    columnVal = string.Empty;
                    if (axisDiscItems[xAxisDiscIndex].IsVisible)
                    {
                        if (!String.IsNullOrEmpty(axisDiscItems[xAxisDiscIndex].Name))
                        {
                            if (axisDiscItems[xAxisDiscIndex].IsFilter)
                            {
                                discVal.Add(axisDiscItems[xAxisDiscIndex].Name + axisDiscItems[xAxisDiscIndex].Value);
                            }
                            else
                            {
                                discVal.Add(axisDiscItems[xAxisDiscIndex].Name);
                            }
                        }
                        else if (runInfo.ContainsParam(axisDiscItems[xAxisDiscIndex].Id))
                        {
                            columnVal = axisDiscItems[xAxisDiscIndex].Id;
                            // The unit is read from the sample run only, so the title shows that
                            // run's unit for the whole axis.
                            if (!String.IsNullOrEmpty(runInfo.GetParamValue(axisDiscItems[xAxisDiscIndex].Id).ParamUnit))
                            {
                                columnVal += "(" + runInfo.GetParamValue(axisDiscItems[xAxisDiscIndex].Id).ParamUnit + ")";
                            }
                            if (axisDiscItems[xAxisDiscIndex].IsFilter)
                            {
                                columnVal += axisDiscItems[xAxisDiscIndex].Value;
                            }
                            discVal.Add(columnVal);
                        }
                    }
                }
            }
            return (String.Join(":", discVal));
        }
    }
}
