/*
 * Sets up the charts for the Excel output: it applies axis scaling, makes worksheet names valid
 * and distinct, turns column numbers into letters, sorts chart rows into series kinds and gives
 * each kind its markers and lines. SetYAxisScaling and SetXAxisScaling write bounds, log scale,
 * reverse order and step onto an axis object, then drop any min/max pair that is not increasing.
 * FixSheetNames cleans every name through FixSheetName, which shares the badworksheetNameCounter
 * field across calls, and then renames duplicates. SetMarker picks a palette and stores it in
 * markerColors. FormatAverageSeries, FormatDataSeries and FormatStatsSeries read that field, so
 * SetMarker must run before them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using DataStructuresDM = RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using DataStructuresDMBasics = RALNOZA.ELNEVIK.DM.DataStructures;
using OpenChartLibOX = RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using StdXLSFormatConstLib = RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput : DataStructuresDM.OutputPlugin
    {
        /// <summary>
        /// Works in a fixed order: the reference limits are applied first, then the display
        /// properties override them, then log scaling clears bounds that are not positive, and last
        /// a non-increasing min/max pair is dropped. A null axis does nothing, and with null
        /// display properties only the reference limits are applied.
        /// </summary>
        private void SetYAxisScaling(OpenChartLibOX.OXValueAxis yAxisObj, DataStructuresDMBasics.FormatDescriptorStructure.Axis dispProps,
                                   double maxPAxis, double minPAxis, int indx)
        {
            if(yAxisObj != null)
            {
                //Case 1: Reference Limits do not have manually entered min and max values
                if (!double.IsInfinity(maxPAxis) && !double.IsNaN(maxPAxis))
                {
                    // An infinite or NaN reference value stands for no limit, so that bound stays
                    // automatic. A finite value is stored as text with the current culture's
                    // number format.
                    yAxisObj.MaxAxisValue = maxPAxis.ToString();
                    yAxisObj.IsMaxApply = true;
                }

                if (!double.IsInfinity(minPAxis) && !double.IsNaN(minPAxis))
                {
                    yAxisObj.IsMinApply = true;
                    yAxisObj.MinAxisValue = minPAxis.ToString();
                }

                //Case 2: Apply Changes from Display Properties
                if (dispProps != null)
                {
                    // min
                    double minVal;
                    // A display minimum replaces the reference minimum only when it parses as a
                    // number. The trimmed text is stored, not a reformatted number, so "  5 "
                    // becomes "5".
                    if (!string.IsNullOrEmpty(dispProps.min) && double.TryParse(dispProps.min, out minVal))
                    {
                        yAxisObj.IsMinApply = true;
                        yAxisObj.MinAxisValue = (dispProps.min).Trim();
                    }

                    // max
                    double maxVal;
                    if (!string.IsNullOrEmpty(dispProps.max) && double.TryParse(dispProps.max, out maxVal))
                    {
                        yAxisObj.IsMaxApply = true;
                        yAxisObj.MaxAxisValue = (dispProps.max).Trim();
                    }

                    // log scale
                    if (dispProps.logScale)
                    {
                        yAxisObj.IsLogScale = true;
                        double minVal1, maxVal1;
                        // These read back whichever bound is now in force, whether it came from a
                        // reference limit or from the display properties. A bound that is empty,
                        // unset or does not parse reads as 0 here, so it counts as not positive
                        // and is cleared below.
                        double.TryParse(yAxisObj.MinAxisValue, out minVal1);
                        double.TryParse(yAxisObj.MaxAxisValue, out maxVal1);
                        yAxisObj.LogScaleUnit = "10";
                        // A logarithmic axis cannot reach zero or below, so such a bound is
                        // removed and left automatic. For example, a reference minimum of 0 with a
                        // maximum of 100 keeps only the maximum of 100.
                        if (minVal1 <= 0)
                        {
                            yAxisObj.IsMinApply = false;
                            yAxisObj.MinAxisValue = String.Empty;
                        }
                        if (maxVal1 <= 0)
                        {
                            yAxisObj.IsMaxApply = false;
                            yAxisObj.MaxAxisValue = String.Empty;
                        }
                    }

                    // reverse order
                    if (dispProps.revOrder)
                    {
                        yAxisObj.IsReverseScale = dispProps.revOrder;
                    }

                    //internval settings
                    if (!string.IsNullOrEmpty(dispProps.step))
                    {
                        double minorTickMarks;
                        // A step that fails to parse leaves 0, which is rejected. Only a positive
                        // step becomes the major unit, and the untrimmed original text is stored.
                        double.TryParse((dispProps.step).Trim(), out minorTickMarks);

                        if ((Math.Sign(minorTickMarks) == 1) && (minorTickMarks != 0))
                        {
                            yAxisObj.ValAxisMajorUnit = (dispProps.step);
                        }
                    }
                    // When both bounds are set and max is not above min, both are dropped together,
                    // never just one, so the axis falls back to automatic scaling. A lone bound is
                    // kept as it is.
                    if (yAxisObj.IsMinApply && yAxisObj.IsMaxApply)
                    {
                        // limit min/max checks
                        double.TryParse(yAxisObj.MinAxisValue, out minVal);
                        // For example, a minimum of "10" and a maximum of "5", or both "7", clear
                        // both bounds and their flags.
                        double.TryParse(yAxisObj.MaxAxisValue, out maxVal);
                        if ((maxVal < minVal) || (maxVal == minVal))
                        {
                            yAxisObj.IsMaxApply = false;
                            yAxisObj.MaxAxisValue = String.Empty;
                            yAxisObj.IsMinApply = false;
                            yAxisObj.MinAxisValue = String.Empty;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Follows the same steps as SetYAxisScaling, but without reference limits. Both the axis
        /// and the display properties must be non-null, or nothing is changed.
        /// </summary>
        private void SetXAxisScaling(OpenChartLibOX.OXCategoryAxis xAxisObj, DataStructuresDMBasics.FormatDescriptorStructure.Axis dispProps)
        {
            if (xAxisObj != null && dispProps != null)
            {
                // min
                double minVal;
                if (!string.IsNullOrEmpty(dispProps.min) && double.TryParse(dispProps.min, out minVal))
                {
                    xAxisObj.IsMinApply = true;
                    xAxisObj.MinAxisValue = (dispProps.min).Trim();
                }

                // max
                double maxVal;
                if (!string.IsNullOrEmpty(dispProps.max) && double.TryParse(dispProps.max, out maxVal))
                {
                    xAxisObj.IsMaxApply = true;
                    xAxisObj.MaxAxisValue = (dispProps.max).Trim();
                }

                // log scale
                if (dispProps.logScale)
                {
                    xAxisObj.IsLogScale = true;
                    double minVal1, maxVal1;
                    // As on the y axis, a bound that is missing, does not parse or is not positive
                    // reads as 0 and is removed once log scale is on.
                    double.TryParse(xAxisObj.MinAxisValue, out minVal1);
                    double.TryParse(xAxisObj.MaxAxisValue, out maxVal1);
                    xAxisObj.LogScaleUnit = "10";
                    if (minVal1 <= 0)
                    {
                        xAxisObj.IsMinApply = false;
                        xAxisObj.MinAxisValue = String.Empty;
                    }
                    if (maxVal1 <= 0)
                    {
                        xAxisObj.IsMaxApply = false;
                        xAxisObj.MaxAxisValue = String.Empty;
                    }
                }

                // reverse order
                if (dispProps.revOrder)
                {
                    xAxisObj.IsReverseScale = dispProps.revOrder;
                }

                //internal settings
                if (!string.IsNullOrEmpty(dispProps.step))
                {
                    double minorTickMarks;
                    // Only a step that parses to a positive number becomes the major unit. The
                    // text is stored as given.
                    double.TryParse((dispProps.step).Trim(), out minorTickMarks);
                    if ((Math.Sign(minorTickMarks) == 1) && (minorTickMarks != 0))
                    {
                        xAxisObj.ValAxisMajorUnit = (dispProps.step);
                    }
                }
                if (xAxisObj.IsMinApply && xAxisObj.IsMaxApply)
                {
                    // limit min/max checks
                    double.TryParse(xAxisObj.MinAxisValue, out minVal);
                    double.TryParse(xAxisObj.MaxAxisValue, out maxVal);
                    // As on the y axis, when both bounds are set, max not above min clears both
                    // bounds.
                    if ((maxVal < minVal) || (maxVal == minVal))
                    {
                        xAxisObj.IsMaxApply = false;
                        xAxisObj.MaxAxisValue = String.Empty;
                        xAxisObj.IsMinApply = false;
                        xAxisObj.MinAxisValue = String.Empty;
                    }
                }
            }
        }


        /// <summary>
        /// Makes sure that there are no invalid characters in the worksheet name
        /// sheets can only have a maximum of 31 chars
        /// sheet names cannot contain any of this characters: \ / ? * [ ] :
        /// </summary>
        /// <param name="worksheetName"></param>
        /// <returns></returns>
        private string FixSheetName(string worksheetName, int sheetCount)
        {
            // The name must not be null, since Replace is called on it directly. Each forbidden
            // character is removed, not replaced, so "Q1/Q2" becomes "Q1Q2".
            worksheetName = worksheetName.Replace(":", "");
            worksheetName = worksheetName.Replace(@"\", "");
            worksheetName = worksheetName.Replace("/", "");
            worksheetName = worksheetName.Replace("?", "");
            worksheetName = worksheetName.Replace("*", "");
            worksheetName = worksheetName.Replace(@"[", "");
            worksheetName = worksheetName.Replace(@"]", "");
            // A name left empty after the cleanup gets a distinct suffix from the shared counter,
            // so two empty names do not collide.
            if (worksheetName == "")
            {
                // badworksheetNameCounter is a class field, so the numbering continues across
                // calls and lists. The first empty name gets the counter's current value, and the
                // counter then increases by one.
                worksheetName = "EmptyName" + badworksheetNameCounter++;
                return worksheetName;
            }
            if (worksheetName.Length > 31)
            {
                // Names longer than 31 characters are cut to their first 30. A 40-character name
                // becomes 30 characters, while a name of exactly 31 is kept unchanged.
                worksheetName = worksheetName.Substring(0, 30);
            }

            return worksheetName;
        }

        /// <summary>
        /// excel sheet names cannot contain duplicates
        /// the last character of a duplicate name is replaced by a letter starting with A.
        /// after Z the pattern continues with digits starting at 1.
        /// </summary>
        /// <param name="wsNames"></param>
        private void FixSheetNames(List<string> wsNames)
        {
            // Every name is cleaned first. FixSheetName never returns an empty string, which keeps
            // the Remove of the last character below within range.
            for(int i = 0; i < wsNames.Count; i++)
            {
                wsNames[i] = FixSheetName(wsNames[i], i);
            }
            bool retry;
            // The set holds lowercased names, so two names that differ only in letter case count
            // as duplicates.
            SortedSet<string> temp = new SortedSet<string>();
            do
            {
                retry = false;
                temp.Clear();
                // The letter used for renaming restarts at 'A' on each pass of the outer loop.
                // Within a pass it moves on after every rename.
                char uniqueAppender = 'A';
                for (int i = 0; i < wsNames.Count; i++)
                {
                    string AdjStr = wsNames[i];
                    AdjStr = AdjStr.ToLower();
                    bool worked = temp.Add(AdjStr);
                    if (worked == false)
                    {
                        retry = true;
                        // For example, in ["Data", "data"] the second entry is found at index 1.
                        // Its last letter is replaced, giving "datA", and the scan starts over.
                        wsNames[i] = wsNames[i].Remove(wsNames[i].Length - 1);
                        wsNames[i] += uniqueAppender++;
                        temp.Clear();
                        // Setting i to 0 restarts the scan. The loop's own increment then moves on
                        // to index 1, and the first name is added to the set directly, without
                        // lowercasing.
                        i = 0;
                        temp.Add(wsNames[i]);
                        // '[' is the character after 'Z', so once the letters are used up the
                        // renaming moves on to digits, starting at '1'.
                        if (uniqueAppender == '[')
                        {
                            uniqueAppender = '1';
                        }
                    }
                }
            } while (retry);
        }
        /// <summary>
        /// Turns a 1-based column number into its letters: 1 gives "A", 26 gives "Z" and 28 gives
        /// "AB". Zero or a negative number gives an empty string.
        /// </summary>
        private string ConvertAlpha(int iCol)
        {
            int intCol = iCol;
            string vColAlpha = string.Empty;
            while (intCol > 0)
            {
                // Subtracting one makes the scheme 1-based. Tracing 28: the remainder 27 % 26 = 1
                // gives 'B', the column becomes (28-1)/26 = 1, then the remainder 0 gives 'A', and
                // the result is "AB".
                int intMod = (intCol - 1) % 26;
                vColAlpha = Convert.ToChar(65 + intMod).ToString() + vColAlpha;
                intCol = (intCol - intMod) / 26;
            }
            return vColAlpha;
        }
        /// <summary>
        /// Sorts a row into a series kind from its label and its position relative to avgSeries.
        /// The checks run in order, so the limit labels in rows 0 and 1 are matched before any
        /// comparison with the position.
        /// </summary>
        private string GetSeriesType(string rowVal, int rowID, int avgSeries)
        {
            // For example, with avgSeries = 5: row 0 "Min Lim" gives "MinSeries", row 5 gives
            // "AverageSeries", row 6 gives "StatsSeries", and row 3 "Min Lim A" gives "Custom
            // Limits".
            if ((rowVal == "Min Lim") && ((rowID == 0) || (rowID == 1)))
            {
                return "MinSeries";
            }
            else if ((rowVal == "Max Lim") && ((rowID == 0) || (rowID == 1)))
            {
                return "MaxSeries";
            }
            else if (rowID == avgSeries)
            {
                return "AverageSeries";
            }
            else if (rowID > avgSeries)
            {
                return "StatsSeries";
            }
            else if (rowID < avgSeries)
            {
                // The trailing space sets custom limits apart from the plain labels. A bare "Min
                // Lim" below the average row does not match and becomes "DataSeries".
                if (rowVal.Contains("Min Lim ") || rowVal.Contains("Max Lim "))
                {
                    return "Custom Limits";
                }
            }
            return "DataSeries";

        }
        /// <summary>
        /// Chooses a palette, stores it in markerColors for the Format methods, and returns a
        /// colour index that spreads the series evenly over that palette. The series count should
        /// be at least one, because the ratio divides by it.
        /// </summary>
        private int SetMarker(int seriesCount, int clrIndex)
        {
            int numMarkers = 0;
            double ratio = 0.0;
            int noOfColors = 0;
            int noOfColorsBig = colorSelectionBig.Count();
            int noOfColorsSmall = colorSelectionSmall.Count();

            // The small palette is used while the series fit in it. Only a series count above its
            // size switches to the big palette.
            if (seriesCount > noOfColorsSmall)
            {
                numMarkers = seriesCount < noOfColorsBig ? seriesCount : noOfColorsBig;
                // The ratio is the palette size divided by the number of distinct colours in use.
                // It is 1 when there are more series than colours.
                ratio = (double)noOfColorsBig / numMarkers;
                noOfColors = noOfColorsBig;
                markerColors = colorSelectionBig;
            }
            else
            {
                numMarkers = seriesCount < noOfColorsSmall ? seriesCount : noOfColorsSmall;
                ratio = (double)noOfColorsSmall / numMarkers;
                noOfColors = noOfColorsSmall;
                markerColors = colorSelectionSmall;
            }

            clrIndex %= noOfColors;
            // The index is first wrapped into the palette, then scaled and rounded. For example,
            // with a palette of 8 and 4 series the ratio is 2, so indices 0 to 3 map to 0, 2, 4
            // and 6.
            return ((int)(clrIndex * ratio + 0.5)) % noOfColors;
        }
        /// <summary>
        /// Draws a limit series as large red triangles with no connecting line, so only the points
        /// show.
        /// </summary>
        private void FormatMinMaxSeries(OpenChartLibOX.OXLineChartSeries minMaxSeries)
        {
            minMaxSeries.MarkerOptions = new OpenChartLibOX.OXMarker
            {
                MarkerSize = 15,
                MarkerType = OpenChartLibOX.OXMarkerTypes.Triangle,
                MarkerFill = new StdXLSFormatConstLib.OXFill { FillColor = Color.Red },
                MarkerLine = new StdXLSFormatConstLib.OXChartBorder
                {
                    BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                    BorderSolidColor = Color.Red
                }
            };
            minMaxSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.NoLine };
        }
        /// <summary>
        /// Gives a custom limit series square markers, with the colour taken from the first
        /// matching custom limit type. Red is the default when there are no settings or no type
        /// matches.
        /// </summary>
        private void FormatCustomLimitSeries(OpenChartLibOX.OXLineChartSeries customLimitSeries,
            string seriesName, DataStructuresDMBasics.ReportSettings reportSettings)
        {
            Color markerColor = Color.Red;
            if((reportSettings != null) && (reportSettings.CustomLimitTypes != null) && (reportSettings.CustomLimitTypes.Count > 0))
            {
                // Find returns the first type, in list order, whose name appears anywhere in the
                // series name. The type's colour text is read as an HTML colour such as "#00FF00".
                DataStructuresDMBasics.LimitDescriptorDataStructure.LimitGroupType temp = reportSettings.CustomLimitTypes.Find(limType => seriesName.Contains(limType.Name));
                if (temp != null)
                {
                    markerColor = System.Drawing.ColorTranslator.FromHtml(temp.Color);
                }
            }

            // Minimum limits get size 7 squares and all other custom limits size 8. Both have a
            // brown outline and no line.
            if (seriesName.Contains("Min Lim "))
            {
                customLimitSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                {
                    MarkerSize = 7,
                    MarkerType = OpenChartLibOX.OXMarkerTypes.Square,
                    MarkerFill = new StdXLSFormatConstLib.OXFill { FillColor = markerColor },
                    MarkerLine = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                        BorderSolidColor = Color.SaddleBrown
                    }
                };
            }
            else
            {
                customLimitSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                {
                    MarkerSize = 8,
                    MarkerType = OpenChartLibOX.OXMarkerTypes.Square,
                    MarkerFill = new StdXLSFormatConstLib.OXFill { FillColor = markerColor },
                    MarkerLine = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                        BorderSolidColor = Color.SaddleBrown
                    }
                };
            }
            customLimitSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.NoLine };

        }
        /// <summary>
        /// Styles the average series as markers joined by a smoothed solid line. It needs
        /// markerColors to be set by SetMarker and markerIndex to be within markerSelection.
        /// </summary>
        private void FormatAverageSeries(OpenChartLibOX.OXChartSeries avgSeries, int markerIndex, int colorIndex, bool cycleColors)
        {
            // This reads markerColors even when colours cycle, so colorIndex must be within the
            // palette in both modes.
            Color innerColor = markerColors[colorIndex];
            
            if (!cycleColors)
            {
                avgSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                {
                    MarkerSize = 5,
                    MarkerType = markerSelection[markerIndex],
                    MarkerFill = new StdXLSFormatConstLib.OXFill { FillColor = markerColors[colorIndex] },
                    MarkerLine = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                        BorderSolidColor = markerColors[colorIndex]
                    }
                };
                avgSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder
                {
                    BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                    BorderSize = 25400,
                    Smoothed = true, //connecting lines for scatter plot
                    BorderSolidColor = markerColors[colorIndex]
                };
            }
            else
            {
                // When colours cycle, no fill or line colour is set and the marker outline is
                // automatic, so the colour is not taken from markerColors.
                avgSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                {
                    MarkerSize = 5,
                    MarkerType = markerSelection[markerIndex],
                    MarkerLine = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Automatic,
                    }
                };
                avgSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder
                {
                    BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                    BorderSize = 25400,
                    Smoothed = true //connecting lines for scatter plot
                };
            }
            

        }
        /// <summary>
        /// Styles a plain data series with palette-coloured markers, or automatic ones when colours
        /// cycle. It draws an unsmoothed line only when the points are to be connected.
        /// </summary>
        private void FormatDataSeries(OpenChartLibOX.OXChartSeries dataMaxSeries, bool isConnectDataPoints, int markerIndex, int colorIndex, bool cycleColors)
        {
           
            if (!cycleColors)
            {
                dataMaxSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                {
                    MarkerSize = 5,
                    MarkerType = markerSelection[markerIndex],
                    MarkerFill = new StdXLSFormatConstLib.OXFill { FillColor = markerColors[colorIndex] },
                    MarkerLine = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                        BorderSolidColor = markerColors[colorIndex]
                    }
                };
            }
            else
            {
                dataMaxSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                {
                    MarkerSize = 5,
                    MarkerType = markerSelection[markerIndex],
                    MarkerLine = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Automatic
                    },
                };
            }
            
            
            // Without connection the series draws no line, so only the markers show.
            if (isConnectDataPoints)
            {
                if (cycleColors)
                {
                    dataMaxSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                        BorderSize = 25400,
                        Smoothed = false, //connecting lines for scatter plot
                    };
                }
                else
                {
                    dataMaxSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                        BorderSize = 25400,
                        Smoothed = false, //connecting lines for scatter plot
                        BorderSolidColor = markerColors[colorIndex]
                    };
                }

            }
            else
            {
                dataMaxSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.NoLine };
            }
        }

        /// <summary>
        /// Picks the style by an exact, case-sensitive match on the series name. Any name that is
        /// not listed falls to the default branch.
        /// </summary>
        private void FormatStatsSeries(OpenChartLibOX.OXLineChartSeries statsSeries, string seriesName, DataStructuresDMBasics.ReportSettings reportSettings)
        {
            switch (seriesName)
            {
                // The plus and minus three-sigma bands have no markers and use smoothed solid
                // lines. The plus band takes a fixed entry of the small palette whatever
                // markerColors holds, and the minus band uses a fixed RGB colour.
                case "Avg+3Sig":
                    statsSeries.MarkerOptions = new OpenChartLibOX.OXMarker { MarkerType = OpenChartLibOX.OXMarkerTypes.None };
                    statsSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                        BorderSolidColor = colorSelectionSmall[7],
                        Smoothed = true,
                        BorderSize = 25400
                    };
                    break;
                case "Avg-3Sig":
                    statsSeries.MarkerOptions = new OpenChartLibOX.OXMarker { MarkerType = OpenChartLibOX.OXMarkerTypes.None };
                    statsSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder
                    {
                        BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                        BorderSolidColor = Color.FromArgb(51, 102, 255),
                        Smoothed = true,
                        BorderSize = 25400
                    };
                    break;
                case "Min":
                    statsSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                    {
                        MarkerSize = 7,
                        MarkerType = markerSelection[1],
                        MarkerFill = new StdXLSFormatConstLib.OXFill { FillColor = ColorTranslator.FromHtml("#99CC00") },
                        MarkerLine = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                            BorderSolidColor = ColorTranslator.FromHtml("#008000") }
                    };
                    statsSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.NoLine };
                    break;
                case "Max":
                    statsSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                    {
                        MarkerSize = 7,
                        MarkerType = markerSelection[2],
                        MarkerFill = new StdXLSFormatConstLib.OXFill { FillColor = ColorTranslator.FromHtml("#99CC00") },
                        MarkerLine = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                            BorderSolidColor = ColorTranslator.FromHtml("#008000")
                        }
                    };
                    statsSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.NoLine };
                    break;
                case "Average":
                    statsSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                    {
                        MarkerSize = 7,
                        MarkerType = markerSelection[6],
                        MarkerLine = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                            BorderSolidColor = System.Drawing.ColorTranslator.FromHtml("#000080")
                        }
                    };
                    statsSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.NoLine };
                    break;
                // High and low limits reuse the large red triangle style of FormatMinMaxSeries.
                case "Lim_High":
                    FormatMinMaxSeries(statsSeries);
                    break;
                case "Lim_Low":
                    FormatMinMaxSeries(statsSeries);
                    break;
                default:
                    // A name containing "Min Lim " or "Max Lim " is styled as a custom limit,
                    // coloured from the report settings.
                    if (seriesName.Contains("Min Lim ") || seriesName.Contains("Max Lim "))
                    {
                        FormatCustomLimitSeries(statsSeries, seriesName, reportSettings);
                    }
                    else
                    {
                        // Other names get markerColors[4], so SetMarker must have stored a palette
                        // with at least five colours before this runs.
                        statsSeries.MarkerOptions = new OpenChartLibOX.OXMarker
                        {
                            MarkerSize = 5,
                            MarkerType = markerSelection[2],
                            MarkerFill = new StdXLSFormatConstLib.OXFill { FillColor = markerColors[4] },
                            MarkerLine = new StdXLSFormatConstLib.OXChartBorder
                            {
                                BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.Solid,
                                BorderSolidColor = markerColors[4]
                            }
                        };
                        statsSeries.DataSeries = new StdXLSFormatConstLib.OXChartBorder { BorderStyle = StdXLSFormatConstLib.OXChartBorderColorType.NoLine };
                    }
                    break;
            }
        }
    }
}
