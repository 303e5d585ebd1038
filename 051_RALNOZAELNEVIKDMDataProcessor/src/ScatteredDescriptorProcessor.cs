/*
 * Builds scatter-chart output from a scatter descriptor and a list of test runs.
 * ProcessDescriptorData keeps only runs that match the descriptor's valid series and can split
 * them into discriminator groups. For each run set, GenerateScatteredData creates one table: a
 * label column from AddHeaderData, then X/Y columns (and optional limit columns) per series,
 * written by AppendTestRunData through one of three grouping methods. Axis extremes are gathered
 * on the ScatteredData while rows are written and are rounded or cleared once all series are done.
 * The descriptor and settings are stored in fields by ProcessDescriptorData, and the private
 * methods read them from there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Text.RegularExpressions;
using OutputDataStructure = RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using TestRunInfo = RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure.TestRunInfo;
using ParamInfo = RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure.ParamInfo;
using OutputParamInfo = RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure.OutputParamInfo;

namespace RALNOZA.ELNEVIK.DM.DataProcessor
{
    /// <summary>
    /// Implements IDescriptorProcessor for scatter descriptors; each ProcessDescriptorData call
    /// overwrites the shared fields, so one instance handles one descriptor at a time.
    /// </summary>
    internal class ScatteredDescriptorProcessor : IDescriptorProcessor
    {
        /// <summary>
        /// Set by ProcessDescriptorData; null when the descriptor passed in is not a
        /// ScatterOutputGroupDescriptor.
        /// </summary>
        private ScatterOutputGroupDescriptor fdScatteredChartDescriptor;
        internal ReportSettings reportSettings;
        /// <summary>
        /// Holds the list as passed in. The filtering in ProcessDescriptorData reassigns only the
        /// parameter of the same name, so this field keeps the unfiltered runs.
        /// </summary>
        internal List<TestRunInfo> testRuns ;

        internal ScatteredDescriptorProcessor()
        { }

        /// <summary>
        /// Returns null when FailureAnalysis is on and throws when the descriptor has the wrong
        /// type. Otherwise it returns a named group whose OutputDataList may be empty, for example
        /// when no run matches a valid series.
        /// </summary>
        public OutputDataStructure.OutputGroup ProcessDescriptorData(ReportSettings settings, GroupSetDescriptor groupSetDesc, List<TestRunInfo> testRuns)
        {
            reportSettings = settings;
            this.fdScatteredChartDescriptor = groupSetDesc as ScatterOutputGroupDescriptor;
                      this.testRuns = testRuns;
            // This check comes before the type check, so with FailureAnalysis on, a wrong
            // descriptor type returns null instead of throwing.
            if (reportSettings.FailureAnalysis)
            {
                return null;
            }

            if (this.fdScatteredChartDescriptor == null)
            {
                throw new Exception("Unsopported descriptor type");
            }
            OutputDataStructure.OutputGroup scatteredOutputGroup = new OutputDataStructure.OutputGroup();
            scatteredOutputGroup.Name = this.fdScatteredChartDescriptor.Name;

            // Only the first display-property entry is used, both here and for the axis scales in
            // GenerateScatteredData.
            if (this.fdScatteredChartDescriptor.OGDisplayProperties != null && this.fdScatteredChartDescriptor.OGDisplayProperties.Count > 0)
            {
                scatteredOutputGroup.DisplayProp = this.fdScatteredChartDescriptor.OGDisplayProperties[0];
            }

            //Filter runs by the series in the given descriptor 
            testRuns = DataProcessorUtils.GetTestFilteredSourceData(this.fdScatteredChartDescriptor.Series.Where(series =>
            {
                // A series is usable only if it has a test ID and both dependent and independent
                // variables with non-empty IDs; GenerateScatteredData repeats this exact predicate
                // when walking the series.
                return !string.IsNullOrEmpty(series.testID) && series.DepVar != null && !string.IsNullOrEmpty(series.DepVar.IdVariable) && series.IndVar != null && !string.IsNullOrEmpty(series.IndVar.IdVariable);
            }), testRuns);

            // With no matching runs the group is returned with its name and display properties but
            // no data.
            if (testRuns.Count > 0)
            {
                // Chart-level discriminators or filters produce one table per group; otherwise all
                // runs go into a single table.
                if (this.fdScatteredChartDescriptor.Discriminator1.Count > 0 || this.fdScatteredChartDescriptor.Filter.Count > 0)
                {
                    // Each returned DiscGroup supplies the runs and the group name that later
                    // becomes the " : name" suffix of the table name.
                    List<DiscGroup> chartGroupedItems = DataProcessorUtils.GetFilteredSourceData(this.fdScatteredChartDescriptor, testRuns, fdScatteredChartDescriptor.sort, true);

                    if (chartGroupedItems.Count > 0)
                    {
                        OutputDataStructure.ScatteredData[] outputScatteredDataArray;
                        // One slot per group lets the loop body write by index without locking and
                        // keeps the output in group order even when run in parallel.
                        outputScatteredDataArray = new OutputDataStructure.ScatteredData[chartGroupedItems.Count];

                        // Runs sequentially or in parallel depending on RunInSequentialMode; the
                        // body reads the shared descriptor and settings but writes only its own
                        // array slot.
                        CommonFunctions.RunLoop(reportSettings.RunInSequentialMode, 0, chartGroupedItems.Count, index =>
                         {
                             outputScatteredDataArray[index] = GenerateScatteredData(chartGroupedItems[index].TestItems, chartGroupedItems[index].GrpName);
                         });
                        for (int i = 0; i < outputScatteredDataArray.Length; i++)
                        {
                            // The header alone gives one column and three rows, so ColumnCount > 1
                            // is the test that drops tables where no series added data.
                            if (outputScatteredDataArray[i] != null && outputScatteredDataArray[i].DataTbl.RowCount > 0 && outputScatteredDataArray[i].DataTbl.ColumnCount > 1)
                            {
                                scatteredOutputGroup.OutputDataList.Add(outputScatteredDataArray[i]);
                            }
                        }

                    }
                    else
                    {
                        // Discriminators matched nothing, so the group is returned without any
                        // tables.
                        return scatteredOutputGroup;
                    }
                }
                else
                {
                    // The null group name leaves the table name equal to the descriptor name.
                    OutputDataStructure.ScatteredData outputScatteredData = GenerateScatteredData(testRuns,null);
                    if (outputScatteredData.DataTbl.RowCount > 0 && outputScatteredData.DataTbl.ColumnCount > 1)
                    {
                        scatteredOutputGroup.OutputDataList.Add(outputScatteredData);
                    }
                }
            }
            return scatteredOutputGroup;
        }

        /// <summary>
        /// Do the scattered data genreation on the given set of test run
        /// </summary>
        private OutputDataStructure.ScatteredData GenerateScatteredData(List<TestRunInfo> testRuns, string combinedSeriesGrpString=null)
        {   
            // Explicit axis bounds from the display properties turn auto-scaling off for that
            // axis; otherwise AppendTestRunData widens the scales as values arrive and the final
            // pass rounds them.
            OutputDataStructure.ScatteredData scatData = new OutputDataStructure.ScatteredData();

            // With no runs the result has no header rows or columns, so the caller's
            // RowCount/ColumnCount check drops it.
            if (testRuns.Count > 0)
            {
                //Add properties to the given scattered data
                if (this.fdScatteredChartDescriptor.OGDisplayProperties != null && this.fdScatteredChartDescriptor.OGDisplayProperties.Count > 0)
                {
                    OuputGraphDisplayProperties dispProp = this.fdScatteredChartDescriptor.OGDisplayProperties[0];
                    if (dispProp.XAxis.Count > 0)
                    {
                        double temp;
                        // A bound that fails to parse leaves the auto flag unchanged, but parsing
                        // either bound alone is enough to switch the whole axis off auto-scaling.
                        // For example, min "0" with an empty max gives UseAutoScaleXAxis false.
                        if (double.TryParse(dispProp.XAxis[0].min, out temp))
                        {
                            scatData.XAxisMinScale = temp;
                            scatData.UseAutoScaleXAxis = false;
                        }
                        if (double.TryParse(dispProp.XAxis[0].max, out temp))
                        {
                            scatData.XAxisMaxScale = temp;
                            scatData.UseAutoScaleXAxis = false;
                        }
                    }

                    // Axis index 1 is the primary Y axis and 2 the secondary; entries with any
                    // other index are ignored.
                    foreach (Axis axisdesc in dispProp.YAxis)
                    {
                        double temp;
                        if (axisdesc.index == 1)
                        {
                            if (double.TryParse(axisdesc.min, out temp))
                            {
                                scatData.YAxisMinScale = temp;
                                scatData.UseAutoScaleYAxis = false;
                            }
                            if (double.TryParse(axisdesc.max, out temp))
                            {
                                scatData.YAxisMaxScale = temp;
                                scatData.UseAutoScaleYAxis = false;
                            }
                        }
                        else if (axisdesc.index == 2)// sec Y axis
                        {
                            if (double.TryParse(axisdesc.min, out temp))
                            {
                                scatData.SecYAxisMinScale = temp;
                                scatData.UseAutoScaleSecYAxis = false;
                            }
                            if (double.TryParse(axisdesc.max, out temp))
                            {
                                scatData.SecYAxisMaxScale = temp;
                                scatData.UseAutoScaleSecYAxis = false;
                            }
                        }
                    }

                }

                if (!string.IsNullOrEmpty(combinedSeriesGrpString))
                {
                    // For example, descriptor name "Gain" with group "25C" gives "Gain : 25C".
                    scatData.Name = fdScatteredChartDescriptor.Name + " : " + combinedSeriesGrpString;
                }
                else
                {
                    scatData.Name = fdScatteredChartDescriptor.Name;
                }

                scatData.XAxisTitle = fdScatteredChartDescriptor.xName;
                scatData.YAxisTitle = fdScatteredChartDescriptor.yName;
                scatData.SecYAxisTitle = fdScatteredChartDescriptor.secYName;


                // The header must be in place first: it fills column 0 and rows 0–2, and
                // AppendTestRunData starts writing data at row 3.
                AddHeaderData(scatData);
                foreach (ScatteredChartSeries scatSeries in this.fdScatteredChartDescriptor.Series.Where(series =>
                {
                    return !string.IsNullOrEmpty(series.testID) && series.DepVar != null && !string.IsNullOrEmpty(series.DepVar.IdVariable) && series.IndVar != null && !string.IsNullOrEmpty(series.IndVar.IdVariable);
                }))
                {
                    //Filter each test runs 
                    //This could result in test runs with no parameter data matching the given series only if the given descriptor data is generated from 
                    //different sources
                    List<TestRunInfo> tempTestRuns;
                    // Narrows the table's runs to those belonging to this one series before the
                    // parameter checks below.
                    tempTestRuns = DataProcessorUtils.GetTestFilteredSourceData(new ScatteredChartSeries[] { scatSeries }, testRuns);

                    //remove test run without the given parameters
                    tempTestRuns = tempTestRuns.Where(runinfo =>
                    {
                        // Runs lacking either variable are dropped, so the GetParamValue calls
                        // later for this series are made only on runs that contain both IDs.
                        return runinfo.ContainsParam(scatSeries.DepVar.IdVariable) && runinfo.ContainsParam(scatSeries.IndVar.IdVariable);
                    }).ToList();

                    // In all-failure analysis, a series is left out entirely unless at least one
                    // of its runs has a failed dependent parameter.
                    if (this.reportSettings.AllFailureAnalysis)
                    {
                        if (!tempTestRuns.Any(runInfo =>{ return runInfo.HasParamFailed(scatSeries.DepVar.IdVariable); }))
                        {
                            continue;
                        }
                    }

                    if (tempTestRuns.Count > 0)
                    {
                        // Find cannot miss here, because every run left in tempTestRuns passed the
                        // ContainsParam check on the dependent variable.
                        TestRunInfo runInfo = tempTestRuns.Find(runinfo => { return runinfo.ContainsParam(scatSeries.DepVar.IdVariable); });
                        string dataUnit = runInfo.GetParamValue(scatSeries.DepVar.IdVariable).ParamUnit;

                        // Series-level discriminators split the runs again. The series group name,
                        // not the chart-level one, is what goes into the legend and the row-2
                        // conditions cell.
                        if (scatSeries.Discriminator1.Count > 0 || scatSeries.Filter.Count > 0)
                        {
                            List<DiscGroup> scatGroupedItems = DataProcessorUtils.GetFilteredSourceData(scatSeries, tempTestRuns, scatSeries.sort, true);
                            if (scatGroupedItems.Count > 0)
                            {
                                foreach (var scatItem in scatGroupedItems)
                                {
                                    AddScatteredSeriesGrpData(scatData, scatSeries, scatItem.TestItems, scatItem.GrpName);
                                }
                            }
                        }
                        else
                        {
                            AddScatteredSeriesGrpData(scatData, scatSeries, tempTestRuns);
                        }

                    }
                }
                // Final scale pass, done once all series have widened the extremes: fixed axes are
                // cleared to NaN, and auto axes are rounded.
                double minScale, maxScale;
                minScale = maxScale = double.NaN;
                // When the axis was fixed by the descriptor, both scale values are reset to NaN,
                // including any parsed above or widened by limit values.
                if (scatData.UseAutoScaleXAxis == false)
                {
                    scatData.XAxisMinScale = scatData.XAxisMaxScale = double.NaN;

                }
                else
                {
                    if (!double.IsNaN(scatData.XAxisMaxScale))
                    {
                        maxScale = scatData.XAxisMaxScale;
                    }

                    if (!double.IsNaN(scatData.XAxisMinScale))
                    {
                        minScale = scatData.XAxisMinScale;
                    }

                    // Passes the gathered extremes (NaN where no numeric value was seen) to
                    // RoundSmart, which may replace them through the ref parameters.
                    CommonFunctions.RoundSmart(ref minScale, ref maxScale, false, 0);

                    scatData.XAxisMaxScale = maxScale;
                    scatData.XAxisMinScale = minScale;
                }

                // The locals are reset before each axis; otherwise a NaN Y extreme would inherit
                // the rounded X value left over from the previous block.
                maxScale = minScale = double.NaN;
                if (scatData.UseAutoScaleYAxis == false)
                {
                    scatData.YAxisMinScale = scatData.YAxisMaxScale = double.NaN;
                }
                else
                {
                    if (!double.IsNaN(scatData.YAxisMaxScale))
                    {
                        maxScale = scatData.YAxisMaxScale;
                    }

                    if (!double.IsNaN(scatData.YAxisMinScale))
                    {
                        minScale = scatData.YAxisMinScale;
                    }

                    CommonFunctions.RoundSmart(ref minScale, ref maxScale, false, 0);

                    scatData.YAxisMaxScale = maxScale;
                    scatData.YAxisMinScale = minScale;
                }

                // Same reset-then-round pattern for the secondary Y axis, fed only by series whose
                // axisIndex is 2.
                maxScale = minScale = double.NaN;
                if (scatData.UseAutoScaleSecYAxis == false)
                {
                    scatData.SecYAxisMinScale = scatData.SecYAxisMaxScale = double.NaN;
                }
                else
                {
                    if (!double.IsNaN(scatData.SecYAxisMaxScale))
                    {
                        maxScale = scatData.SecYAxisMaxScale;
                    }

                    if (!double.IsNaN(scatData.SecYAxisMinScale))
                    {
                        minScale = scatData.SecYAxisMinScale;
                    }

                    CommonFunctions.RoundSmart(ref minScale, ref maxScale, false, 0);

                    scatData.SecYAxisMaxScale = maxScale;
                    scatData.SecYAxisMinScale = minScale;
                }
            }


          return scatData;
        }

        //single Depedent Value and single sweep value set
        private void AddScatteredSeriesGrpData(OutputDataStructure.ScatteredData scatteredData, ScatteredChartSeries scatSeries, List<TestRunInfo> testRuns, string combinedGrpName = null)
        {
            // groupByTC takes priority over groupAll; when neither is set, runs are split by run
            // ID and unit test run index.
            if (testRuns.Count > 0)
            {
                if (scatSeries.groupByTC)
                {
                    GroupByTestCase(scatteredData, scatSeries, testRuns,combinedGrpName);
                }
                else if (scatSeries.groupAll)
                {
                    GroupAll(scatteredData, scatSeries, testRuns, combinedGrpName);
                }
                else
                {
                    GroupByUnitTestRunIndex(scatteredData, scatSeries, testRuns,combinedGrpName);
                }
            }
        }

        /// <summary>
        /// Appends one X/Y column pair for a run set, plus min/max limit columns when
        /// ShowLimitOnScatterPlots is set and limits exist. It writes one row per run from row 3
        /// down, so columns from different series share row positions. The legend name uses the
        /// RunId of the first run in the given order, which callers sort by ascending X. For
        /// example, DepVar "Vout", GroupName "A", group "25C" and RunId 42 give "Vout_A 25C 42",
        /// and the name without RunId is "Vout_A 25C".
        /// </summary>
        private void AppendTestRunData(OutputDataStructure.ScatteredData scatteredData,ScatteredChartSeries scatSeries,IEnumerable<TestRunInfo> testRuns,string combinedGrpName)
        {
            if(testRuns.Count()>0)
            {
                //Data Row strating rowindex
                int rowIndex = 3;
                //Get the first test run
                long firstrunId = testRuns.ElementAt<TestRunInfo>(0).RunId;

                //In legend first dependent variable name and Id (Group) is used for name generation 
                string seriesName = !string.IsNullOrEmpty(scatSeries.GroupName) ? scatSeries.DepVar.IdVariable + "_" + scatSeries.GroupName : scatSeries.DepVar.IdVariable;

                //Create string for the group by condition value 
                // Name to be displayed in legend "param1_param2 (GrpName,xxxxRunIdxxxx)"
                string seriesYLegendName = string.Join(" ", new string[] { seriesName, combinedGrpName, firstrunId.ToString() }.Where(str => { return !string.IsNullOrEmpty(str); }));
                //Legned name without RunId this is used in updating ChartOutDispPropLst.
                string seriesNameWithoutRunId = string.Join(" ", new string[] { seriesName, combinedGrpName }.Where(str => { return !string.IsNullOrEmpty(str); }));

                // Add to Chart properties list
                // if there is same series with same display proverties they will be combined to same color
                if (scatteredData.ResultDisplayList.All(rd => { return (rd.Item1 + " " + rd.Item2) != seriesNameWithoutRunId; }) || scatteredData.ResultDisplayList.Count == 0)
                {
                    // The display list is matched on series name and group name joined by a space,
                    // so groups of the same series that match an existing entry do not add another
                    // display entry.
                    scatteredData.ResultDisplayList.Add(new Tuple<string, string, SeriesDisplayProperties>(seriesName, combinedGrpName, scatSeries.DisplayProperties));
                }

                // Add sweep value(x value) for the series and header information
                int indepVarColIndex = scatteredData.DataTbl.AddColumn();
                // X column header: row 0 holds the legend name, row 1 the variable ID and row 2
                // the group name; the Y column gets only its variable ID in row 1.
                scatteredData.DataTbl.SetValue(seriesYLegendName, 0, indepVarColIndex);
                scatteredData.DataTbl.SetValue(scatSeries.IndVar.IdVariable, 1, indepVarColIndex);
                scatteredData.DataTbl.SetValue(combinedGrpName, 2, indepVarColIndex);

                //Add dependent value for the series and header information
                int depVarColIndex = scatteredData.DataTbl.AddColumn();
                scatteredData.DataTbl.SetValue(scatSeries.DepVar.IdVariable, 1, depVarColIndex);

                // Limit columns are created only when a run first has that limit, so earlier rows
                // of this set get no limit cell.
                int minLimColumnIndex = -1;
                int maxLimColumnIndex = -1;

                double tempVal = double.NaN;
                foreach (var runInfo in testRuns)
                {
                    // Rows are added only beyond the current count; a later, shorter set reuses
                    // existing rows and leaves the rows below it empty in its columns.
                    if (rowIndex >= scatteredData.DataTbl.RowCount)
                    {
                        scatteredData.DataTbl.AddNewRow();
                    }

                    //Add Sweep value 
                    if (double.IsNaN(runInfo.GetParamValue(scatSeries.IndVar.IdVariable).Val))
                    {
                        // A non-numeric X is written as its string value and does not affect the X
                        // scale.
                        scatteredData.DataTbl.SetValue(runInfo.GetParamValue(scatSeries.IndVar.IdVariable).StrVal, rowIndex, indepVarColIndex);
                    }
                    else
                    {
                        tempVal = runInfo.GetParamValue(scatSeries.IndVar.IdVariable).Val;
                        // X extremes are tracked only while auto-scaling; a fixed axis keeps its
                        // parsed bounds until the final pass.
                        if (scatteredData.UseAutoScaleXAxis)
                        {
                            if (double.IsNaN(scatteredData.XAxisMaxScale) || scatteredData.XAxisMaxScale < tempVal)
                            {
                                scatteredData.XAxisMaxScale = tempVal;
                            }

                            if (double.IsNaN(scatteredData.XAxisMinScale) || scatteredData.XAxisMinScale > tempVal)
                            {
                                scatteredData.XAxisMinScale = tempVal;
                            }
                        }
                        scatteredData.DataTbl.SetValue(tempVal.ToString(), rowIndex, indepVarColIndex);
                    }

                    //Add Dependent for scattered data
                    ParamInfo depParam = runInfo.GetParamValue(scatSeries.DepVar.IdVariable);
                    // A plain ParamInfo is wrapped in an OutputParamInfo so that its limits can be
                    // read the same way; a missing parameter leaves every cell in this row's Y and
                    // limit columns empty.
                    OutputParamInfo outParam = null;

                    if (depParam != null)
                    {
                        if (depParam is OutputParamInfo)
                        {
                            outParam = depParam as OutputParamInfo;
                        }
                        else
                        {
                            outParam = new OutputParamInfo(depParam);
                        }
                    }

                    if (outParam != null)
                    {
                        // A NaN dependent value leaves its Y cell empty, but the limits below are
                        // still written for that row.
                        if (!double.IsNaN(outParam.Val))
                        {
                            //Find Maximium and Minimum of dependent value range
                            if (scatSeries.DisplayProperties.axisIndex != 2 && scatteredData.UseAutoScaleYAxis)
                            {
                                // Any axisIndex other than 2 counts as the primary Y axis.
                                if (double.IsNaN(scatteredData.YAxisMaxScale) || scatteredData.YAxisMaxScale < outParam.Val)
                                {
                                    scatteredData.YAxisMaxScale = outParam.Val;
                                }

                                if (double.IsNaN(scatteredData.YAxisMinScale) || scatteredData.YAxisMinScale > outParam.Val)
                                {
                                    scatteredData.YAxisMinScale = outParam.Val;
                                }

                            }
                            else if(scatSeries.DisplayProperties.axisIndex == 2 && scatteredData.UseAutoScaleSecYAxis)
                            {
                                if (double.IsNaN(scatteredData.SecYAxisMaxScale) || scatteredData.SecYAxisMaxScale < outParam.Val)
                                {
                                    scatteredData.SecYAxisMaxScale = outParam.Val;
                                }

                                if (double.IsNaN(scatteredData.SecYAxisMinScale) || scatteredData.SecYAxisMinScale > outParam.Val)
                                {
                                    scatteredData.SecYAxisMinScale = outParam.Val;
                                }

                            }

                            scatteredData.DataTbl.SetValue(outParam.Val.ToString(), rowIndex, depVarColIndex);
                        }

                        //Add row for min limit if reportSettings.ShowLimitOnScatterPlots==true and a min limit value (minlimit==Nan means no min limit available)
                        if (reportSettings.ShowLimitOnScatterPlots && !double.IsNaN(outParam.MinLimit))
                        {
                            //add a collumn for min limit
                            if (minLimColumnIndex < 0)
                            {
                                minLimColumnIndex = scatteredData.DataTbl.AddColumn();
                                scatteredData.DataTbl.SetValue(scatSeries.DepVar.IdVariable + "_minLim", 1, minLimColumnIndex);
                            }


                            // Unlike the measured values, limits widen the Y range without
                            // checking the auto-scale flag, so plotted limits stay inside the
                            // range; a fixed axis is reset to NaN at the end anyway.
                            if (scatSeries.DisplayProperties.axisIndex != 2)
                            {
                                if (double.IsNaN(scatteredData.YAxisMaxScale) || scatteredData.YAxisMaxScale < outParam.MinLimit)
                                {
                                    scatteredData.YAxisMaxScale = outParam.MinLimit;
                                }

                                if (double.IsNaN(scatteredData.YAxisMinScale) || scatteredData.YAxisMinScale > outParam.MinLimit)
                                {
                                    scatteredData.YAxisMinScale = outParam.MinLimit;
                                }
                            }
                            else
                            {
                                if (double.IsNaN(scatteredData.SecYAxisMaxScale) || scatteredData.SecYAxisMaxScale < outParam.MinLimit)
                                {
                                    scatteredData.SecYAxisMaxScale = outParam.MinLimit;
                                }

                                if (double.IsNaN(scatteredData.SecYAxisMinScale) || scatteredData.SecYAxisMinScale > outParam.MinLimit)
                                {
                                    scatteredData.SecYAxisMinScale = outParam.MinLimit;
                                }
                            }

                            scatteredData.DataTbl.SetValue(outParam.MinLimit.ToString(), rowIndex, minLimColumnIndex);

                        }

                        //Add row for max limit if reportSettings.ShowLimitOnScatterPlots==true and a max limit value (maxlimit==Nan means no max limit available)
                        if (reportSettings.ShowLimitOnScatterPlots && !double.IsNaN(outParam.MaxLimit))
                        {
                            //add a collumn for max limit
                            if (maxLimColumnIndex < 0)
                            {
                                // Both limit columns are labelled "<DepVar>_minLim" or
                                // "<DepVar>_maxLim" in row 1 and have no legend name in row 0.
                                maxLimColumnIndex = scatteredData.DataTbl.AddColumn();
                                scatteredData.DataTbl.SetValue(scatSeries.DepVar.IdVariable + "_maxLim", 1, maxLimColumnIndex);
                            }

                            if (scatSeries.DisplayProperties.axisIndex != 2)
                            {
                                if (double.IsNaN(scatteredData.YAxisMaxScale) || scatteredData.YAxisMaxScale < outParam.MaxLimit)
                                {
                                    scatteredData.YAxisMaxScale = outParam.MaxLimit;
                                }

                                if (double.IsNaN(scatteredData.YAxisMinScale) || scatteredData.YAxisMinScale > outParam.MaxLimit)
                                {
                                    scatteredData.YAxisMinScale = outParam.MaxLimit;
                                }
                            }
                            else
                            {
                                if (double.IsNaN(scatteredData.SecYAxisMaxScale) || scatteredData.SecYAxisMaxScale < outParam.MaxLimit)
                                {
                                    scatteredData.SecYAxisMaxScale = outParam.MaxLimit;
                                }

                                if (double.IsNaN(scatteredData.SecYAxisMinScale) || scatteredData.SecYAxisMinScale > outParam.MaxLimit)
                                {
                                    scatteredData.SecYAxisMinScale = outParam.MaxLimit;
                                }
                            }
                            scatteredData.DataTbl.SetValue(outParam.MaxLimit.ToString(), rowIndex, maxLimColumnIndex);
                        }
                    }

                    // The row advances for every run even when cells were left empty, which keeps
                    // X, Y and limit values of one run on the same row.
                    ++rowIndex;
                }
            }

        }

        /// <summary>
        /// Each distinct (RunId, UnitTestRunIndex) pair becomes its own X/Y column pair, sorted by
        /// ascending X. The anonymous-type key compares by value, so runs with RunId 7 and index 0
        /// share a group, while RunId 7 with index 1 gets a separate one.
        /// </summary>
        private void GroupByUnitTestRunIndex(OutputDataStructure.ScatteredData scatteredData, ScatteredChartSeries scatSeries, List<TestRunInfo> testRuns, string combinedGrpName)
        {
            var runInfoGrp = testRuns.GroupBy(runInfo => { return new { runInfo.RunId, runInfo.UnitTestRunIndex }; });

            //If Not grouping all data,data are grouped by unique unit test index of run info
            if (runInfoGrp.Count() > 0)
            {
                foreach (var grp in runInfoGrp)
                {
                    // A group is skipped entirely if any of its runs has a non-numeric X value,
                    // since it could not be sorted on X.
                    if (grp.All(runinfo => { return !Double.IsNaN(runinfo.GetParamValue(scatSeries.IndVar.IdVariable).Val); }))
                    {
                        AppendTestRunData(scatteredData, scatSeries, grp.OrderBy(runinfo=> { return runinfo.GetParamValue(scatSeries.IndVar.IdVariable).Val; }),combinedGrpName);
                    }
                }
            }
        }

        /// <summary>
        /// Puts all runs into one X/Y column pair sorted by X; if any run's X is non-numeric,
        /// nothing is added for this series.
        /// </summary>
        private void GroupAll(OutputDataStructure.ScatteredData scatteredData, ScatteredChartSeries scatSeries, List<TestRunInfo> testRuns, string combinedGrpName)
        {
            if (testRuns.TrueForAll(runinfo => { return !Double.IsNaN(runinfo.GetParamValue(scatSeries.IndVar.IdVariable).Val); }))
            {
                AppendTestRunData(scatteredData, scatSeries, testRuns.OrderBy(runinfo => { return runinfo.GetParamValue(scatSeries.IndVar.IdVariable).Val; }), combinedGrpName);
            }

            return;
        }

        /// <summary>
        /// Each RunId becomes one X/Y column pair, so all unit test runs of a test share a single
        /// curve, sorted by X.
        /// </summary>
        private void GroupByTestCase(OutputDataStructure.ScatteredData scatteredData, ScatteredChartSeries scatSeries, List<TestRunInfo> testRuns, string combinedGrpName)
        {
            var runInfoGrp = testRuns.GroupBy(runInfo => { return runInfo.RunId; });

            //Data are grouped by run id of run info
            if (runInfoGrp.Count() > 0)
            {
                foreach (var grp in runInfoGrp)
                {
                    if (grp.All(runinfo => { return !Double.IsNaN(runinfo.GetParamValue(scatSeries.IndVar.IdVariable).Val); }))
                    {
                        AppendTestRunData(scatteredData, scatSeries, grp.OrderBy(runinfo => { return runinfo.GetParamValue(scatSeries.IndVar.IdVariable).Val; }), combinedGrpName);
                    }
                }
            }
        }

        //Adds Header informaiton to the given data table
        private void AddHeaderData(OutputDataStructure.ScatteredData scatteredData)
        {
            // Column 0 becomes the label column: row 0 holds the legend name, row 1 the variable
            // IDs and row 2 the group conditions.
            scatteredData.DataTbl.AddColumn();
            scatteredData.DataTbl.AddNewRow();
            scatteredData.DataTbl.AddNewRow();
            scatteredData.DataTbl.AddNewRow();
            scatteredData.DataTbl.SetValue("Name", 0, 0);
            scatteredData.DataTbl.SetValue("X,Y", 1, 0);
            scatteredData.DataTbl.SetValue("Conditions", 2, 0);
        }

    }

}
