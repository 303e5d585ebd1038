/*
 * Builds histogram output groups from test-run data. ProcessDescriptorData filters the runs by the
 * descriptor's result sets and may split them into discriminator groups. It then calls
 * GenerateHistogramData once per group, or once in all. GenerateHistogramData calls AddResultData
 * for each series: this fills DataTbl with run-id and value columns, records mean, standard
 * deviation, limits and values in StatisticsDict, and widens MinXAxis/MaxXAxis. CalculateXAxisBins
 * turns those extents and the x-axis display settings into bin edges, and OrganizeResultDataInBins
 * writes DistributionTbl from them. The fields reportSettings and fdHistGroupDescriptor are set
 * only by ProcessDescriptorData and read by all later methods, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using RALNOZA.ELNEVIK.DM.DataStructures;

namespace RALNOZA.ELNEVIK.DM.DataProcessor
{
    /// <summary>
    /// Processor for histogram group descriptors; one instance keeps the settings and descriptor of
    /// the last ProcessDescriptorData call in its fields.
    /// </summary>
    internal class HistogramDescriptorProcessor:IDescriptorProcessor
    {
        #region Class Variables
        /// <summary>
        /// Descriptor being processed, cast from the GroupSetDescriptor argument; read by
        /// GenerateHistogramData, AddResultData's callers and CalculateXAxisBins.
        /// </summary>
        private HistogramOutputGroupDescriptor fdHistGroupDescriptor;
        #endregion

        #region Constructor
        internal HistogramDescriptorProcessor()
        {
        }
        #endregion

        #region Class Properties
        /// <summary>
        /// Settings of the current call; the failure-analysis, sequential-mode, serial-number and
        /// limit-unit flags are read from here.
        /// </summary>
        internal ReportSettings reportSettings;
        /// <summary>
        /// Holds the run list as passed in, before the result-set filtering that
        /// ProcessDescriptorData applies to its local parameter.
        /// </summary>
        internal List<TestRunInfo> testRuns;
        #endregion

        #region Calculate and Organize XY Data

        /// <summary>
        /// Returns null when failure analysis is on, throws for a non-histogram descriptor, and
        /// otherwise returns an OutputGroup that may have an empty OutputDataList.
        /// </summary>
        public OutputGroup ProcessDescriptorData(ReportSettings settings, GroupSetDescriptor groupSetDesc, List<TestRunInfo> testRuns)
        {
            reportSettings = settings;
            fdHistGroupDescriptor = groupSetDesc as HistogramOutputGroupDescriptor;
            this.testRuns = testRuns;

            // In failure-analysis mode no histogram is produced at all, so callers must handle a
            // null result.
            if (reportSettings.FailureAnalysis)
            {
                return null;
            }
            else
            {
                // The 'as' cast yields null for any other descriptor type, which is reported here
                // rather than as a later null dereference.
                if (fdHistGroupDescriptor == null)
                    throw new Exception("Unsopported descriptor type");

                OutputGroup histGroup = new OutputGroup();
                histGroup.Name = fdHistGroupDescriptor.Name;

                
                // Only the first display property is used, both here and for the x-axis settings
                // in CalculateXAxisBins.
                if (fdHistGroupDescriptor.OGDisplayProperties != null && fdHistGroupDescriptor.OGDisplayProperties.Count > 0){
                    histGroup.DisplayProp = fdHistGroupDescriptor.OGDisplayProperties[0];
                }

                // Only result sets with both testID and resID set take part, the same rule
                // GenerateHistogramData applies per set; this reassigns the parameter, not the
                // field.
                testRuns=DataProcessorUtils.GetTestFilteredSourceData(fdHistGroupDescriptor.Result.Where(res => !string.IsNullOrEmpty(res.testID) && !string.IsNullOrEmpty(res.resID)), testRuns);
                if (testRuns.Count > 0)
                {
                    // Group-level discriminators or filters split the runs into several
                    // histograms, one per DiscGroup; otherwise one histogram covers all runs.
                    if (fdHistGroupDescriptor.Discriminator1.Count > 0 || fdHistGroupDescriptor.Filter.Count > 0)
                    {
                        List<DiscGroup> chartGroupedItems = DataProcessorUtils.GetFilteredSourceData(fdHistGroupDescriptor, testRuns, fdHistGroupDescriptor.sort,true);
                        if (chartGroupedItems.Count>0)       
                        {
                            // One slot per group, so each loop body writes only its own index and
                            // the output keeps the group order whether the loop runs in parallel
                            // or sequentially.
                            HistogramData[] histDataArray = new HistogramData[chartGroupedItems.Count];

                            // Run  threads
                            CommonFunctions.RunLoop(reportSettings.RunInSequentialMode, 0, chartGroupedItems.Count, (index) =>
                                                                                                                       {
                                                                                                                           // GrpName becomes the name suffix of that histogram,
                                                                                                                           // e.g. "Name : GroupA".
                                                                                                                           histDataArray[index]=GenerateHistogramData(chartGroupedItems[index].TestItems,chartGroupedItems[index].GrpName);
                                                                                                                       });

                            // Collect the results
                            for (int i = 0; i < histDataArray.Length; i++)
                            {
                                // Histograms with no data rows or no distribution rows are dropped
                                // instead of added as empty charts.
                                if (histDataArray[i] != null && histDataArray[i].DataTbl.Rows.Count > 0 && histDataArray[i].DistributionTbl.Rows.Count > 0)
                                {
                                    histGroup.OutputDataList.Add(histDataArray[i]);
                                }
                            }
                        }
                        else
                        {
                            // No groups survived filtering, so the group is returned with no
                            // histograms.
                            return histGroup;
                        }

                    }
                    else
                    {
                        // Single histogram without a name suffix, built from all filtered runs.
                        HistogramData histData = GenerateHistogramData(testRuns);
                        if (histData.DataTbl.Rows.Count > 0 && histData.DistributionTbl.Rows.Count > 0)
                        {
                            histGroup.OutputDataList.Add(histData);
                        }
                    }

                }

                return histGroup;
            }
        }

        /// <summary>
        /// Builds one HistogramData for a run set: each result set adds one or more series, then
        /// statistics and the distribution table are computed. With no runs the name, title and
        /// series stay unset, but the statistics and distribution steps still run.
        /// </summary>
        private HistogramData GenerateHistogramData(List<TestRunInfo> testRuns, string combinedSeriesGrpString=null)
        {

            HistogramData histData =new HistogramData();

            if (testRuns.Count > 0)
            {
                if (!String.IsNullOrEmpty(combinedSeriesGrpString))
                {
                    histData.Name = fdHistGroupDescriptor.Name + " : " + combinedSeriesGrpString;   
                }
                else
                {
                    histData.Name = fdHistGroupDescriptor.Name;
                }

                List<string> xAxisTitleList = new List<string>();
                // Each valid result set contributes its own x-axis title part and its own series.
                foreach(ResultDataSet resultSet in fdHistGroupDescriptor.Result.Where(res=>!string.IsNullOrEmpty(res.resID) && !string.IsNullOrEmpty(res.testID)))
                {
                    // Keeps only runs matching this result set's test that actually hold the resID
                    // parameter, so later lookups of that parameter find it.
                    List<TestRunInfo> resultSetRuns =
                        DataProcessorUtils.GetTestFilteredSourceData(new[] { resultSet }, testRuns).Where(
                            runinfo => runinfo.ContainsParam(resultSet.resID)).
                                ToList();
                    // With AllFailureAnalysis on, a result set is skipped unless at least one of
                    // its runs failed that parameter.
                    if (reportSettings.AllFailureAnalysis && !resultSetRuns.Any(runInfo => runInfo.HasParamFailed(resultSet.resID)))
                        continue;

                    if (resultSetRuns.Count > 0)
                    {
                        // Every run here already contains the parameter, so this is the first run
                        // of the list; its unit is taken as the unit of the whole set.
                        TestRunInfo resultSetFirstParamTestRun = resultSetRuns.Find(runinfo=>runinfo.ContainsParam(resultSet.resID));
                        string paramUnit = resultSetFirstParamTestRun.GetParamValue(resultSet.resID).ParamUnit;
                            // Title part is the set's name if given, else "resID(unit)", else
                            // resID alone.
                            if (!String.IsNullOrEmpty(resultSet.name))
                            {
                                xAxisTitleList.Add(resultSet.name);
                            }
                            else if (!String.IsNullOrEmpty(paramUnit))
                            {
                                xAxisTitleList.Add(resultSet.resID+"("+paramUnit+")");
                            }
                            else
                            {
                                xAxisTitleList.Add(resultSet.resID);
                            }

                        // Per-result-set discriminators give one series per DiscGroup; the
                        // invisible-discriminator name is passed so AddResultData can tell apart
                        // groups that share a visible name.
                        if (resultSet.Discriminator1.Count > 0 || resultSet.Filter.Count > 0) 
                        {
                            List<DiscGroup> histResultList = DataProcessorUtils.GetFilteredSourceData(resultSet, resultSetRuns, resultSet.sort,true);
                            if (histResultList.Count > 0)
                            {
                                foreach(DiscGroup discGroup in histResultList)
                                {
                                    AddResultData(histData, resultSet, discGroup.TestItems, discGroup.GrpName,discGroup.GrpNameWithInvisibleDisc);
                                }
                            }

                        }
                        else
                        {
                            AddResultData(histData, resultSet, resultSetRuns);
                        }

                    }

                }

                // Parts are joined with ':', e.g. sets "Gain" and "Vout" with unit V give
                // "Gain:Vout(V)".
                histData.XAxisTitle = string.Join(":", xAxisTitleList);
            }

            histData.CalculateMeanStdRange();
            // Must follow CalculateMeanStdRange and the AddResultData calls, since bins are
            // derived from MinXAxis/MaxXAxis and StatisticsDict.
            GenerateDistributionData(histData);
            return histData;
        }

        private void GenerateDistributionData(HistogramData histData)
        {
           // Edges are computed first because every DistributionTbl column is written row by row
           // against them.
           List<double> histogramBinsList= CalculateXAxisBins(histData);
            OrganizeResultDataInBins(histData, histogramBinsList);
 
        }

        /// <summary>
        /// DistributionTbl layout: column 0 holds the bin edge; then one count column per series,
        /// one "_Dist" column per series and, optionally, "_Min"/"_Max" limit columns. It has one
        /// row per edge plus a final "More" row, and the start/stop index of each column block is
        /// stored on histData.
        /// </summary>
        private void OrganizeResultDataInBins(HistogramData histData, List<double> histogramBinsList)
        {
            DataColumn xAxisColumn = new DataColumn();
            histData.DistributionTbl.Columns.Add(xAxisColumn);

            for (int i = 0; i < histogramBinsList.Count; i++)
            {
                DataRow currentDataRow = histData.DistributionTbl.NewRow();
                currentDataRow[xAxisColumn] = histogramBinsList[i];
                histData.DistributionTbl.Rows.Add(currentDataRow);
            }


            // The "More" row collects everything above the last edge; its x value is text rather
            // than a number.
            DataRow moreBinRow = histData.DistributionTbl.NewRow();
            moreBinRow[xAxisColumn] = "More";
            histData.DistributionTbl.Rows.Add(moreBinRow);

            // Column names equal the StatisticsDict keys, so count columns line up one-to-one with
            // the series.
            foreach (KeyValuePair<string, HistogramStatsData> keyValue in histData.StatisticsDict)
            {
                histData.DistributionTbl.Columns.Add(keyValue.Key);
                WriteResultFrequency(histData, keyValue.Key, histogramBinsList, moreBinRow,keyValue.Value);
            }
            // Count columns occupy indices 1 to Count-1; when no series has statistics, the
            // histogram indices are not set here.
            if (histData.DistributionTbl.Columns.Count > 1)
            {
                histData.HistogramColumnStartIndex = 1;
                histData.HistogramColumnStopIndex = histData.DistributionTbl.Columns.Count - 1;
            }

            // Normal-curve columns follow the counts in the same series order, named with a
            // "_Dist" suffix.
            foreach (KeyValuePair<string, HistogramStatsData> keyValue in histData.StatisticsDict)
            {
                string columnName=keyValue.Key+ "_Dist";
                histData.DistributionTbl.Columns.Add(columnName);
                WriteNormalDistribution(histData, columnName, histogramBinsList, moreBinRow, keyValue.Value);
            }

            // The normal-curve block starts right after the last count column and runs to the
            // current last column.
            if (histData.DistributionTbl.Columns.Count > histData.HistogramColumnStopIndex)
            {
                histData.NormalDistColumnStartIndex = histData.HistogramColumnStopIndex + 1;
                histData.NormalDistColumnStopIndex = histData.DistributionTbl.Columns.Count - 1;
            }

            // Limit columns are added only for limits that were found (not NaN), so a series may
            // get a "_Min" column, a "_Max" column, both or neither.
            if (reportSettings.ShowLimitUnits)
            {
                foreach (KeyValuePair<string, HistogramStatsData> keyValue in histData.StatisticsDict)
                {
                    string limitColumnName = string.Empty;
                    if (!Double.IsNaN(keyValue.Value.MinLimit))
                    {
                        limitColumnName = keyValue.Key + "_Min";
                        histData.DistributionTbl.Columns.Add(limitColumnName);
                        WriteLimitsFrequceny(histData, limitColumnName, keyValue.Value.MinLimit, histogramBinsList, moreBinRow);
                    }
                    if (!Double.IsNaN(keyValue.Value.MaxLimit))
                    {
                        limitColumnName = keyValue.Key + "_Max";
                        histData.DistributionTbl.Columns.Add(limitColumnName);
                        WriteLimitsFrequceny(histData, limitColumnName, keyValue.Value.MaxLimit, histogramBinsList, moreBinRow);
                    }
                }
            }

            // When columns were added past the normal-curve start index, the limit block is
            // recorded as starting right after the normal-curve block.
            if (histData.DistributionTbl.Columns.Count > histData.NormalDistColumnStartIndex)
            {
                histData.LimitColumnStartIndex = histData.NormalDistColumnStopIndex + 1;
                histData.LimitColumnStopIndex = histData.DistributionTbl.Columns.Count - 1;
            }

        }

        /// <summary>
        /// Writes CommonFunctions.NormalDistribution at each bin edge from the series mean and
        /// standard deviation. Cells stay empty when either is NaN, and the "More" row always gets
        /// 1.
        /// </summary>
        private void WriteNormalDistribution(HistogramData histData, string columnName,List<double> histogramBinsList, DataRow moreBinRow, HistogramStatsData histogramStatsData)
        {
            for (int i = 0; i < histogramBinsList.Count; i++)
            {
                if (!Double.IsNaN(histogramStatsData.Mean) && !Double.IsNaN(histogramStatsData.StdDev))
                {
                        histData.DistributionTbl.Rows[i][columnName] =
                            CommonFunctions.NormalDistribution(histogramBinsList[i], histogramStatsData.Mean, histogramStatsData.StdDev, true);
                }
            }

            // For More Bin value
            moreBinRow[columnName] = 1;

        }

        /// <summary>
        /// Counts values per bin with right-closed intervals: the first row counts all values ≤
        /// edge 0, row i counts edge[i-1] &lt; v ≤ edge[i], and "More" counts v above the last
        /// edge. With edges 0,1,2 and values -0.5,0.5,1,2.5, the rows read 1,2,0 and More 1, so
        /// each value lands in exactly one row.
        /// </summary>
        private void WriteResultFrequency(HistogramData histData, string columnName, List<double> histogramBinsList, DataRow moreBinRow, HistogramStatsData statsData)
        {
            
            for (int i = 0; i < histogramBinsList.Count; i++)
            {
                if (i == 0)
                {
                     var valueInBin = statsData.Vals.Where(val => val <= histogramBinsList[i]);  
                    if (valueInBin != null)
                    {
                        histData.DistributionTbl.Rows[i][columnName] = valueInBin.Count();;
                    }
                }
                else
                {
                     var valueInBin = statsData.Vals.Where(val => val > histogramBinsList[i-1] && val <= histogramBinsList[i]);  
                    if (valueInBin != null)
                    {
                        histData.DistributionTbl.Rows[i][columnName] = valueInBin.Count();;
                    }
                }
                
            }
 
            // For "More" Bin
           var outValues = statsData.Vals.Where(val => histogramBinsList[histogramBinsList.Count-1] < val);

           if (outValues != null)
           {
               moreBinRow[columnName] = outValues.Count();
           }
            
        }

        /// <summary>
        /// Marks with 1 the single row whose interval holds the limit, using the same right-closed
        /// rule as WriteResultFrequency, and 0 in every other row. With edges 0,1,2, a limit of 1.5
        /// sets row 2 to 1; a limit of 3 sets only "More".
        /// </summary>
        private void WriteLimitsFrequceny(HistogramData histData,string columnName,Double limVal, List<double> histogramBinsList,DataRow moreBinRow)
        {
            for (int i = 0; i < histogramBinsList.Count; i++)
            {
                if (i==0)
                {
                    if (limVal <= histogramBinsList[i])
                    {
                        histData.DistributionTbl.Rows[i][columnName] = 1;
                    }
                    else
                    {
                        histData.DistributionTbl.Rows[i][columnName] = 0;
                    }
                }
                else 
                {
                    if (limVal > histogramBinsList[i-1] && limVal <= histogramBinsList[i])
                    {
                        histData.DistributionTbl.Rows[i][columnName] = 1;
                    }
                    else
                    {
                        histData.DistributionTbl.Rows[i][columnName] = 0;
                    }
                }
            }
            // For More bin
            if (histogramBinsList[histogramBinsList.Count - 1] < limVal)
            {
                moreBinRow[columnName] = 1;
            }
            else
            {
                moreBinRow[columnName] = 0;
            }

        }

        /// <summary>
        /// Returns the ascending bin edges. Starting from the data extents, it applies the first
        /// x-axis min/max/step display settings, then picks a step, either rounded automatically or
        /// given and bounded in bin count. The result usually has 12 edges, 18 after halving, at
        /// most 200 when the step is given and the range is automatic, or what the given range and
        /// step yield.
        /// </summary>
        private List<Double> CalculateXAxisBins(HistogramData histData)
        {
            List<Double> histogramBinsList =new List<double>();
            // Default edge count; the automatic step splits the range into histBinCount - 1
            // intervals.
            int histBinCount = 12;
            bool autoGenerateMinMaxXAxis = true;
            bool autoGenerateStepSize = true;
            
            Double step = Double.NaN;
            Double minXVal = Double.NaN;
            Double maxXVal = Double.NaN;

            Double minDataVal = histData.MinXAxis;
            Double maxDataVal = histData.MaxXAxis;

            Boolean bMin = false;
            Boolean bMax = false;

            if ((fdHistGroupDescriptor.OGDisplayProperties != null)
                && (fdHistGroupDescriptor.OGDisplayProperties.Count > 0)
                && (fdHistGroupDescriptor.OGDisplayProperties[0].XAxis != null)
                && (fdHistGroupDescriptor.OGDisplayProperties[0].XAxis.Count > 0))
            {
                Axis xAxis = fdHistGroupDescriptor.OGDisplayProperties[0].XAxis[0];
                // Unparsable or missing min/max leave the matching flag false and the data extent
                // in use.
                bMin = Double.TryParse(xAxis.min, out minXVal);
                bMax = Double.TryParse(xAxis.max, out maxXVal);

                // A step is honoured only if it parses and is positive; zero or negative falls
                // back to the automatic step.
                if(Double.TryParse(xAxis.step, out step) && step > 0)
                {
                    autoGenerateStepSize = false;
                }

                // Both bounds given: the range is fixed and not rounded. With only one bound, that
                // bound is used just when it widens the data range, and only one of the two
                // branches below can apply.
                if(bMin && bMax)
                {
                    autoGenerateMinMaxXAxis = false;
                    minDataVal = minXVal;
                    maxDataVal = maxXVal;
                }
                else if(bMax && maxXVal > maxDataVal)
                {
                    maxDataVal = maxXVal;
                }
                else if(bMin && minXVal < minDataVal)
                {
                    minDataVal = minXVal;
                }
            }

            // Unrounded extents are kept for the median-based narrowing below, which mirrors
            // around the median from these values.
            Double minDataXval = minDataVal;
            Double maxDataXval = maxDataVal;

            if(autoGenerateMinMaxXAxis)
            {
                // Outside fixed bounds, the range goes to CommonFunctions.RoundSmart by reference,
                // which may adjust both ends before the step is derived.
                CommonFunctions.RoundSmart(ref minDataVal, ref maxDataVal,false);
            }

            if(autoGenerateStepSize)
            {
                // Eleven intervals over the range, e.g. 0 to 23 gives a raw step of about 2.09.
                step = (Double)(maxDataVal - minDataVal) / (histBinCount - 1);
                //---------------Round UP Histogram Data Start----------------
                if (step < 0.0005)
                {
                    // Each band adds half a unit of its target decimal place before rounding to
                    // that place, pushing the step up to a round value, e.g. 2.09 + 0.5 rounded to
                    // 0 decimals gives 3.
                    step = CommonFunctions.RoundDouble(step + 0.00005, 4);
                }
                else if (step < 0.005)
                {
                    step = CommonFunctions.RoundDouble(step + 0.0005, 3);
                }
                else if (step < 0.05)
                {
                    step = CommonFunctions.RoundDouble(step + 0.005, 2);
                }
                else if (step < 0.5)
                {
                    step = CommonFunctions.RoundDouble(step + 0.05, 1);
                }
                else if (step < 5)
                {
                    step = CommonFunctions.RoundDouble(step + 0.5, 0);
                }
                else if (step < 50)
                {
                    step = CommonFunctions.RoundDouble(step + 5, -1);
                }
                else if (step < 500)
                {
                    step = CommonFunctions.RoundDouble(step + 50, -2);
                }
                else if (step < 5000)
                {
                    step = CommonFunctions.RoundDouble(step + 500, -3);
                }
                else
                {
                    step = CommonFunctions.RoundDouble(step + 5000, -4);
                }

                // If the rounded step makes 12 bins cover much more than the range, step halves
                // and the count rises to 18, e.g. 3 × 12 × 0.75 = 27 > 23 gives step 1.5 with 18
                // edges.
                if (step * histBinCount * 0.75 > (maxDataVal - minDataVal))
                {
                    step = step / 2;
                    histBinCount = (int)(histBinCount * 1.5);
                }
                //---------------- Round Up Histogram Data End ---------------
            }
            else
            {

                // Edge count from a given step, truncated, e.g. range 0 to 10 with step 3 gives 4
                // edges: 0,3,6,9.
                histBinCount = (int)((maxDataVal - minDataVal) / step + 1);
                if (autoGenerateMinMaxXAxis)
                {
                    // A given step over an automatic range can yield too many bins, so the range
                    // is narrowed around the median of the last series in StatisticsDict, at most
                    // twice.
                    if (histBinCount > 200)
                    {
                        int count = 0;
                        while (histBinCount > 200 && count++ < 2)
                        {
                            double median = double.NaN;
                            if (histData.StatisticsDict.Count > 0)
                            {
                                median = histData.StatisticsDict.ElementAt(histData.StatisticsDict.Count - 1).Value.Vals.Median();
                                // The side nearer the median is kept and mirrored across it, e.g.
                                // min 0, max 1000, median 10 gives max 20 and range 0 to 20.
                                if (median - minDataXval < maxDataXval - median)
                                {
                                    maxDataVal = maxDataXval = 2 * median - minDataXval;
                                    minDataVal = minDataXval;
                                }
                                else
                                {
                                    minDataVal = minDataXval = 2 * median - maxDataXval;
                                    maxDataVal = maxDataXval;
                                }
                                histBinCount = (int)((maxDataXval - minDataXval) / step + 1);
                            }
                        }
                        // The narrowed range is rounded again; if it still needs more than 200
                        // edges, the given step is dropped and the range is split so there are
                        // exactly 200 edges.
                        CommonFunctions.RoundSmart(ref minDataVal, ref maxDataVal,false);
                        histBinCount = (int)((maxDataVal - minDataVal) / step + 1);

                        if (histBinCount > 200)
                        {
                            step = (maxDataVal - minDataVal) / 199;
                            histBinCount = 200;
                        }
                    }

                    // Too few edges from a given step: the range is padded by whole steps, half
                    // (rounded down) below and the rest above, e.g. 7 edges gives 2 steps below
                    // and 3 above.
                    if (histBinCount < 12)
                    {
                        int val = 12 - histBinCount;
                        minDataVal = minDataVal - ((val / 2) * step);
                        val = val - (val / 2);
                        maxDataVal = maxDataVal + (val * step);
                        histBinCount = (int)((maxDataVal - minDataVal) / step + 1);
                    }
                }
            }

            // Bin edges are rounded to six digits below the step (two decimals at least), so small
            // steps still give distinct edges while sums such as 0.7 + 0.2 stay on the decimal grid.
            int edgeDigits = Math.Min(15, Math.Max(2, 6 - (int)Math.Floor(Math.Log10(step))));
            // Edges are minDataVal + i × step, rounded to edgeDigits to avoid floating-point
            // drift.
            for (int i = 0; i < histBinCount; i++)
            {
                histogramBinsList.Add(Math.Round(minDataVal+(step * i), edgeDigits));
            }
            return histogramBinsList;
        }


        /// <summary>
        /// Adds one series to histData: a "_RUNID" column and a value column in DataTbl, plus
        /// statistics in StatisticsDict when it has numeric values. Rows are shared across series
        /// by position in resultSetRuns.
        /// </summary>
        private void AddResultData(HistogramData histData, ResultDataSet resultSet, List<TestRunInfo> resultSetRuns,string combinedGrpName=null, string completeGrpName=null)
        {
            String histDataMemberName = string.Empty;

            // Base name is the set's name or its resID, with "_GroupName" added when present; a
            // discriminator group name follows after ':'.
            String histColumnName = string.IsNullOrEmpty(resultSet.name) ? resultSet.resID : resultSet.name;
            if (!String.IsNullOrEmpty(resultSet.GroupName))
            {
                histColumnName += "_" + resultSet.GroupName;
            }
            if (!string.IsNullOrEmpty(combinedGrpName))
            {
                histDataMemberName = histColumnName + ":" + combinedGrpName;
            }
            else
            {
                histDataMemberName = histColumnName;
            }

            // A repeated name is kept only when the invisible discriminators tell the groups
            // apart; it gets a numeric suffix. Suffixes pile up, e.g. X, then X_1, then X_1_2, so
            // earlier keys are never reused. Otherwise the duplicate series is skipped entirely.
            if (histData.StatisticsDict.ContainsKey(histDataMemberName))
            {
                if (!String.IsNullOrEmpty(completeGrpName) && completeGrpName != combinedGrpName)
                {
                    int i = 1;
                    histDataMemberName += "_" + i;
                    while (histData.StatisticsDict.ContainsKey(histDataMemberName))
                    {
                        histDataMemberName += "_" + ++i;
                    }
                }
                else
                {
                    return;
                }
            }

            // The run-id column is added just before its value column, so each pair sits side by
            // side in DataTbl.
            string runId_ColName = histDataMemberName + "_RUNID";
            DataColumn runIdDataTblColumn = new DataColumn(runId_ColName);

            DataColumn histDataTblColumn = new DataColumn(histDataMemberName);
            // Stores the result set's format on the column for whatever renders the table.
            histDataTblColumn.ExtendedProperties.Add("NumberFormat", resultSet.format);
            histData.DataTbl.Columns.Add(runIdDataTblColumn);
            histData.DataTbl.Columns.Add(histDataTblColumn);

            
            string runId = string.Empty;
            var vals = new List<double>();
            double minLimit = double.NaN;
            double maxLimit = double.NaN;
            for (int testRunIndx = 0; testRunIndx < resultSetRuns.Count; testRunIndx++)
            {
                // Label is "UUT_RunId" when serial numbers are shown, else the run id alone.
                runId = reportSettings.ShowSerialNumberInChartData
                            ? resultSetRuns[testRunIndx].UUT_ID + "_" + resultSetRuns[testRunIndx].RunId
                            : resultSetRuns[testRunIndx].RunId.ToString();
                var paramInfo = resultSetRuns[testRunIndx].GetParamValue(resultSet.resID);

                OutputParamInfo outParamInfo = null;
                if (paramInfo != null)
                {
                    // Non-output parameter info is wrapped in an OutputParamInfo so value, text
                    // value and limits are read the same way.
                    if (paramInfo is OutputParamInfo)
                    {
                        outParamInfo = paramInfo as OutputParamInfo;
                    }
                    else
                    {
                        outParamInfo = new OutputParamInfo(paramInfo);
                    }
                }

                if (outParamInfo != null)
                {
                    // A row is added when this series reaches beyond the rows that earlier series
                    // created; existing rows are reused by index.
                    if (testRunIndx >= histData.DataTbl.Rows.Count)
                    {
                        histData.DataTbl.Rows.Add(histData.DataTbl.NewRow());
                    }
                    histData.DataTbl.Rows[testRunIndx][runIdDataTblColumn] = runId;
                    // A NaN value is shown as its text value and left out of vals, so it affects
                    // neither statistics nor bins.
                    if (Double.IsNaN(outParamInfo.Val))
                    {
                        histData.DataTbl.Rows[testRunIndx][histDataTblColumn] = outParamInfo.StrVal;
                    }
                    else
                    {
                        histData.DataTbl.Rows[testRunIndx][histDataTblColumn] = outParamInfo.Val.ToString();
                        vals.Add(outParamInfo.Val);
                    }
                    
                    // Only the first non-NaN limit across the runs is kept for each side.
                    if (!Double.IsNaN(outParamInfo.MinLimit) && Double.IsNaN(minLimit))
                    {
                        minLimit = outParamInfo.MinLimit;
                    }
                    if (!Double.IsNaN(outParamInfo.MaxLimit) && Double.IsNaN(maxLimit))
                    {
                        maxLimit = outParamInfo.MaxLimit;
                    }
                }
            }

            // only required for mean, stdDev whose values are not null
            if (vals.Count > 0)
            {
                // Only series with at least one numeric value get a StatisticsDict entry and
                // therefore distribution columns; text-only series appear just in DataTbl.
                HistogramStatsData histDataItem = new HistogramStatsData();
                histDataItem.Mean = vals.Avg();
                histDataItem.StdDev = vals.StandardDeviation();
                if (!double.IsNaN(minLimit))
                {
                    histDataItem.MinLimit = minLimit;
                }
                if (!double.IsNaN(maxLimit))
                {
                    histDataItem.MaxLimit = maxLimit;
                }
                histDataItem.Vals = vals;
                // The key is unique here because duplicates either returned earlier or received a
                // suffix.
                histData.StatisticsDict.Add(histDataMemberName, histDataItem);
                // The extents take the overall min/max of the current extent, the series values
                // and, with ShowLimitUnits, its limit. NaN and infinite entries are dropped first,
                // e.g. current 5, limit 2, data min 3 gives MinXAxis 2.
                if (reportSettings.ShowLimitUnits)
                {
                    histData.MinXAxis = new double[] { histData.MinXAxis, minLimit, vals.Min() }.Where(val => !Double.IsNaN(val) && !double.IsNegativeInfinity(val) && !double.IsPositiveInfinity(val)).Min();
                    histData.MaxXAxis = new double[] { histData.MaxXAxis, maxLimit, vals.Max() }.Where(val => !Double.IsNaN(val) && !double.IsNegativeInfinity(val) && !double.IsPositiveInfinity(val)).Max();
                }
                else
                {
                    // Without limit display only the values widen the extents, so limits outside
                    // the data can fall beyond the bins and land in the first row or "More".
                    histData.MinXAxis = new double[] { histData.MinXAxis, vals.Min() }.Where(val => !Double.IsNaN(val) && !double.IsNegativeInfinity(val) && !double.IsPositiveInfinity(val)).Min();
                    histData.MaxXAxis = new double[] { histData.MaxXAxis, vals.Max() }.Where(val => !Double.IsNaN(val) && !double.IsNegativeInfinity(val) && !double.IsPositiveInfinity(val)).Max();
                }
            }
        }

        #endregion
    }
}
