/*
 * Converts the charts of an Excel workbook into a PowerPoint presentation by driving both
 * applications over COM: each chart is cut from the workbook and pasted onto a slide of a deck
 * opened from a template. Run starts MakePresentation, either directly or on a cancellable
 * background worker. Without a format descriptor, every chart is dumped one per slide. Otherwise
 * sheets and charts are matched against the descriptor's output groups and collected into Slide
 * objects in SlideList (through a ChartTree when grouping), which WriteChartList then pastes and
 * lays out. Because a cut removes a chart from its sheet, stored chart positions are renumbered as
 * charts leave, and TotalChartsWritten is balanced between Report and failed pastes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using PPT = Microsoft.Office.Interop.PowerPoint;
using System.IO;
using System.Runtime.InteropServices;
using RALNOZA.PritaLio.Utilities;
using RALNOZA.PritaLio.PritaLioInterface;
using System.Collections;
using System.Reflection;
using System.ComponentModel.Composition;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    /// <summary>
    /// The class used to convert Microsoft Excel file to Microsoft Office PowerPoint presentation
    /// </summary>
    public partial class E2P
    {
        /// <summary>
        /// Charts whose title ends with this suffix are skipped when
        /// PPTConfig.IgnoreStatisticalCharts is set, both in DumpChart and in ProcessExcelCharts.
        /// </summary>
        const string Stats = "Stats";
        /// <summary>
        /// Occurs when a output log message is to be displayed
        /// </summary>
        public event E2POutputEventHandler OnE2POutput;
        /// <summary>
        /// Occurs when the Excel to PowerPoint conversion process is completed
        /// </summary>
        public event Action OnE2PCompleted;
        /// <summary>
        /// Signature of OnE2POutput; WriteLog always raises it with a null sender.
        /// </summary>
        public delegate void E2POutputEventHandler(object sender, string outputMessage);

        /// <summary>
        /// The default powerpoint template used to create the PPT file
        /// </summary>
        public static readonly string DefaultPowerPointTemplate = @"\DefaultTemplate.pptx";
        // The ChartTree required for ordering the slides
        ChartTree RootChartTree;
        /// <summary>
        /// The list of slides to be written to the PPT file
        /// </summary>
        System.Collections.ArrayList SlideList;
        // Stores the total number of charts in Excel
        int TotalChartsInExcel;
        // Stores the total number of charts that need to be written in PowerPoint
        int TotalChartsToBeWritten;
        // Stores the total number of charts written in PowerPoint
        int TotalChartsWritten;
        // Stores the total number of charts that don't match any output groups in the format descriptor
        int UnmatchedCharts;
        // Stores the total number of Powerpoint slides originally
        int OriginalSlideCount;
        /// <summary>
        /// The configuration object for powerpoint
        /// </summary>
        PowerPointConfig PPTConfig;
        /// <summary>
        /// The format descriptor object that is used to process the Excel and output the PowerPoint file.
        /// </summary>
        FormatDescriptor FD;
        /// <summary>
        /// The current Cancellable Background Worker used to process the Excel to PPT conversion.
        /// </summary>
        RALNOZA.PritaLio.PritaLioInterface.CancellableBackgroundWorker worker;
        /// <summary>
        /// Stores whether the process is to be run in the background
        /// </summary>
        bool RunInBackgroud;
        // Stores the start time of the process
        DateTime startTime;
        #region Interop Elements
        /// <summary>
        /// Created once by OpenExcel and reused by every later call; ReleaseExcel quits it.
        /// </summary>
        Excel.Application excelApplication;
        /// <summary>
        /// The workbook the charts are cut from; ReleaseExcel closes it without saving, so the cuts
        /// made during the run are discarded.
        /// </summary>
        Excel.Workbook excelWorkBook;
        /// <summary>
        /// Shared by DumpSheet, ProcessExcelCharts and PasteChart, each reloading it for its
        /// current sheet; ProcessExcelCharts compares its Count before and after a cut to detect
        /// that a chart left the sheet.
        /// </summary>
        private Excel.ChartObjects chartObjects;
        /// <summary>
        /// Created once by OpenPowerPoint and reused by every later call.
        /// </summary>
        private PPT.Application powerpointApplication;
        /// <summary>
        /// Opened from the template file; all slides are added to it and it is saved under
        /// PPTConfig.OutputFile.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation;
        /// <summary>
        /// The slide COMCutPaste pastes into; DumpChart and WriteChartList set it before any paste.
        /// </summary>
        private PPT.Slide pptSlide;
        /// <summary>
        /// Set by COMCutPaste to the shape just pasted; callers position and size it right after a
        /// successful paste, so it only ever refers to the latest chart.
        /// </summary>
        private PPT.ShapeRange shapeRange;
        #endregion

        /// <summary>
        /// The constructor to initialize the E2P instance
        /// </summary>
        public E2P(PowerPointConfig pptConfig, FormatDescriptor formatDescriptor) {
            // Copies the settings into a fresh PowerPointConfig, so the template and output
            // fallbacks below change only this instance's copy.
            PPTConfig = new PowerPointConfig();
            PPTConfig.IgnoreStatisticalCharts = pptConfig.IgnoreStatisticalCharts;
            PPTConfig.SlideOrientation = pptConfig.SlideOrientation;
            PPTConfig.StretchCharts = pptConfig.StretchCharts;
            PPTConfig.ExportFormat = pptConfig.ExportFormat;
            // Load the Template file
            PPTConfig.TemplateFile = pptConfig.TemplateFile;
            // If an error has occurred with the temp file or parameters were changed in ppt export window then this needs to be fixed
            // use the default template
            if (!File.Exists(PPTConfig.TemplateFile)) {
                // A missing template file falls back to the default template under the data path.
                PPTConfig.TemplateFile = CommonMethods.PritaLioDataPath + DefaultPowerPointTemplate;
            }
            PPTConfig.OutputFile = pptConfig.OutputFile;
            if (String.IsNullOrWhiteSpace(PPTConfig.OutputFile)) {
                // A blank output path is replaced by a temporary .pptx path.
                PPTConfig.OutputFile = CommonMethods.GetTempOutputFilePath("pptx");
            }
            PPTConfig.SourceFile = pptConfig.SourceFile;
            // The copy keeps the source path, but a temporary source is detached from the caller's
            // config by clearing its path and flag.
            if (pptConfig.IsTemporarySourceFile) {
                pptConfig.SourceFile = null;
                pptConfig.IsTemporarySourceFile = false;
            }
            // Stored by reference; ValidateFDAndExcelSource may switch off GroupCharts on this
            // same object.
            FD = formatDescriptor;
        }

        /// <summary>
        /// Runs the Excel to Powerpoint conversion process.
        /// </summary>
        /// <param name="RunInBackgroudThread"></param>
        public void Run(bool RunInBackgroudThread = false) {

            RunInBackgroud = RunInBackgroudThread;
            // In background mode MakePresentation runs on a worker while a progress window with a
            // cancel action is shown; OnE2PCompleted is raised only on this path, after the worker
            // ends.
            if (RunInBackgroud) {

                worker = new CancellableBackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.DoWork += (object s, DoWorkEventArgs args) => {
                    // Run the process in a seperate thread and store the result.
                    args.Result = MakePresentation();
                };
                worker.RunWorkerCompleted += (object s, RunWorkerCompletedEventArgs args) => {
                    PritaLioGlobalInformation.CloseProgessWindow();
                    // If the process was aborted then release all the objects.
                    if (args.Cancelled) {
                        ReleaseAll();
                    }
                    if (OnE2PCompleted != null) {
                        OnE2PCompleted();
                    }
                };
                var msg = "Creating powerpoint report...";
                var cancel = new Action(() => {
                    // The progress window's cancel action calls AbortWorker on this worker.
                    worker.AbortWorker();
                });
                PritaLioGlobalInformation.ShowProgressWindow(msg, true, cancel);
                // Cancellation support is enabled before RunWorkerAsync starts the work.
                worker.WorkerSupportsCancellation = true;
                worker.RunWorkerAsync();

            } else {
                // The synchronous path ignores the boolean result and raises no completion event.
                MakePresentation();
            }
        }

        /// <summary>
        /// Returns false as soon as one stage fails. The stages must run in this order:
        /// ValidateFDAndExcelSource opens the workbook, ProcessExcelCharts fills SlideList from it,
        /// and WriteChartList pastes that list.
        /// </summary>
        private bool MakePresentation() {
            // Prior to conversion kill all Excel and PowerPoint sessions
            CommonMethods.KillAll(true, true);

            // Start time used by PPTComplete to report the elapsed time.
            startTime = DateTime.Now;
            WriteLog("Starting PowerPoint Conversion\t***** Please avoid using Cut/Copy/Paste during this process as it uses the Operating System's Clipboard *****");
            // Without a format descriptor no matching is done and every chart is written one per
            // slide.
            if (FD == null) {
                return DumpAll();
            } else {
                // Short-circuit evaluation means a failed stage skips all later ones.
                if (!ValidateFDAndExcelSource() || !ProcessExcelCharts() || !WriteChartList()) {
                    return false;
                } else {
                    return true;
                }
            }
        }

        #region PowerPointProcessor

        /// <summary>
        /// Starts PowerPoint and opens the template only on the first call; later calls return true
        /// at once, so every caller can call it before pasting.
        /// </summary>
        private bool OpenPowerPoint() {
            if (powerpointApplication == null) {
                try {
                    // The COM class is created from its CLSID, and the instance is cast to the
                    // PowerPoint application type.
                    Type type = Type.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B"));
                    powerpointApplication = (PPT.Application)Activator.CreateInstance(type);
                    // Presentations.Open takes ReadOnly, Untitled and WithWindow; all three are
                    // false, so the template opens editable under its own name with no window.
                    pptPresentation = powerpointApplication.Presentations.Open(PPTConfig.TemplateFile, Microsoft.Office.Core.MsoTriState.msoFalse,
                        Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                    // Recorded so WriteChartList inserts its slides right after the template's own
                    // slides.
                    OriginalSlideCount = pptPresentation.Slides.Count;
                } catch (Exception) {
                    // Any failure to start or open returns false, with nothing logged here.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Used when there is no format descriptor: every chart of every sheet becomes its own
        /// slide, in sheet order and chart order.
        /// </summary>
        private bool DumpAll() {
            WriteLog("Writing Power Point Slides Deck");
            if (!OpenExcel()) {
                return false;
            }
            try {
                if (!OpenPowerPoint()) {
                    return false;
                }
                var currentSlideCount = pptPresentation.Slides.Count;
                foreach (Excel.Worksheet currentSheet in excelWorkBook.Worksheets) {
                    // The first pass only counts, so the number to write is known before any chart
                    // is cut; afterwards both counters hold the workbook's chart total. Example:
                    // sheets with 2, 0 and 3 charts give 5.
                    this.TotalChartsInExcel = this.TotalChartsInExcel + ((Excel._Worksheet)currentSheet).ChartObjects(System.Reflection.Missing.Value).Count;
                    TotalChartsToBeWritten = TotalChartsInExcel;
                }
                // The second pass moves the charts sheet by sheet.
                foreach (Excel.Worksheet sheet in excelWorkBook.Worksheets) {
                    DumpSheet(sheet);
                }
                // Saved in Open XML format; the third argument of SaveAs, msoTrue, embeds TrueType
                // fonts.
                pptPresentation.SaveAs(PPTConfig.OutputFile, PPT.PpSaveAsFileType.ppSaveAsOpenXMLPresentation, Microsoft.Office.Core.MsoTriState.msoTrue);
                PPTComplete();
                return true;
            } catch (Exception ex) {
                try {
                    // On failure, a partial deck is still saved and opened when more than one
                    // chart was written; if that save also throws, the COM objects are released
                    // instead.
                    if (TotalChartsWritten > 1) {
                        pptPresentation.SaveAs(PPTConfig.OutputFile, PPT.PpSaveAsFileType.ppSaveAsOpenXMLPresentation, Microsoft.Office.Core.MsoTriState.msoTrue);
                        PPTComplete();
                    }
                } catch (Exception) {
                    ReleaseAll();
                }
                HandleError(ex);
                return false;
            }
        }

        /// <summary>
        /// Iterates a list snapshot because DumpChart cuts each chart, which changes the live
        /// ChartObjects collection during the loop.
        /// </summary>
        private void DumpSheet(Excel.Worksheet targetSheet) {
            this.chartObjects = ((Excel._Worksheet)targetSheet).ChartObjects(System.Reflection.Missing.Value); 
            foreach (Excel.ChartObject chartObject in chartObjects.Cast<Excel.ChartObject>().ToList()) {
                DumpChart(chartObject);
            }
        }

        /// <summary>
        /// Writes one chart on a new slide at the end of the deck and counts it through Report(1).
        /// A failed paste is taken back by the decrement in PasteChartObject, so the net change is
        /// zero.
        /// </summary>
        private void DumpChart(Excel.ChartObject chartObject) {
            if (!OpenPowerPoint()) {
                return;
            }
            var currentSlideCount = pptPresentation.Slides.Count;
            var hasTitle = chartObject.Chart.HasTitle;
            var title = "Untitled";
            if (hasTitle) {
                title = chartObject.Chart.ChartTitle.Caption;
            }
            // Both callers have already added this chart to TotalChartsToBeWritten, so a skipped
            // statistics chart is taken back out.
            if (PPTConfig.IgnoreStatisticalCharts && title.EndsWith(Stats)) {
                TotalChartsToBeWritten--;
                return;
            }
            // Slides.Add at Count + 1 appends after the current last slide; the title-only
            // layout's first shape receives the title.
            pptSlide = pptPresentation.Slides.Add(currentSlideCount + 1, PPT.PpSlideLayout.ppLayoutTitleOnly);
            try {
                pptSlide.Shapes[1].TextFrame.TextRange.Text = title;
            } catch (Exception ex) {
                // On failure the new slide's COM reference is released before the exception is
                // rethrown.
                ReleaseObject(pptSlide);
                throw ex;
            }
            var cO = chartObject;
            // Left and Top are set only after a successful paste, because otherwise shapeRange
            // still holds an earlier chart's shape.
            if (PasteChartObject(ref cO)) {
                shapeRange.Left = 135;
                shapeRange.Top = 135;
            }
            Report(1);
        }

        /// <summary>
        /// Starting at index i, returns the index of the output group with the longest name that
        /// prefixes the sheet name, so a more specific group beats a shorter one that matched
        /// first. Example: with "Sales" at i and "Sales North" later, the sheet "Sales North East"
        /// gets the index of "Sales North". The result stays 0 unless a non-empty name matches.
        /// </summary>
        private int VerifySheetMatch(string completeSheetName, int i) {
            OutputGroupSetDescriptor toReturn;
            string longestMatchingString = "";
            int matchingSheetIndex = 0;
            for (; i < FD.OutputGroupSet.Count; i++) {
                toReturn = FD.OutputGroupSet[i];
                if (completeSheetName.StartsWith(toReturn.Name)) {
                    if (toReturn.Name.Length > longestMatchingString.Length) {
                        longestMatchingString = toReturn.Name;
                        matchingSheetIndex = i;
                    } else if (toReturn.Name == longestMatchingString) {
                        WriteLog("Duplicate sheets found '" + toReturn.Name + "'. Please verify output presentation for any inconsistencies");
                    }
                }
            }
            return matchingSheetIndex;
        }





        /// <summary>
        /// Fills SlideList, or RootChartTree when grouping, by matching each sheet to an output
        /// group and each chart to an entry of that group. Unmatched sheets and charts are written
        /// straight to PowerPoint by DumpSheet and DumpChart as they are met. Returns false on an
        /// exception or when nothing is to be written.
        /// </summary>
        private bool ProcessExcelCharts() {
            WriteLog("Processing Charts from MSExcel");
            // Excel's worksheet and chart collections are 1-based, so sheetcount starts at 1;
            // chartcount is a chart's position within the current sheet.
            ushort sheetcount = 1;
            ushort chartcount = 0;
            // Output groups are searched only from this index on, so sheets are expected in the
            // same order as the descriptor's groups.
            int lastMatchedFDIndex = 0;
            try {

                SlideList = new System.Collections.ArrayList();
                if (FD.GroupCharts) {
                    RootChartTree = new ChartTree("Root", null);
                }

                for (; sheetcount <= excelWorkBook.Worksheets.Count; sheetcount++) {
                    Excel.Worksheet currentSheet = excelWorkBook.Worksheets[sheetcount];
                    var totalChartNumber = ((Excel._Worksheet)currentSheet).ChartObjects(Missing.Value).Count;
                    this.TotalChartsInExcel = this.TotalChartsInExcel + totalChartNumber;
                    // A sheet without charts adds nothing to the totals and needs no matching.
                    if (totalChartNumber == 0) {
                        continue;
                    }
                    var sheetRange = currentSheet.UsedRange;
                    // The group name is read from the first cell of the sheet's used range, not
                    // from the tab name.
                    string sheetname = Convert.ToString((object)(sheetRange.Cells[1, 1] as Excel.Range).Value);
                    OutputGroupSetDescriptor toReturn = null;
                    var isPresentInFD = false;
                    int i = lastMatchedFDIndex;
                    // The first group whose name prefixes the sheet name decides. If it is enabled
                    // for PowerPoint (true or null), VerifySheetMatch may move the choice to a
                    // longer matching name further on. A matching but disabled group leaves
                    // toReturn null, and the sheet is skipped without a message.
                    for (; i < FD.OutputGroupSet.Count; i++) {
                        var outputGroup = FD.OutputGroupSet[i];
                        if (sheetname.StartsWith(outputGroup.Name)) {
                            isPresentInFD = true;
                            if (outputGroup.IsForPPTChecked == true || outputGroup.IsForPPTChecked == null) {
                                var actualMatchedIndex = VerifySheetMatch(sheetname, i);
                                if (actualMatchedIndex != i) {
                                    i = actualMatchedIndex;
                                }
                                toReturn = FD.OutputGroupSet[i];
                            }
                            break;
                        }
                    }
                    if (toReturn == null) {
                        // A sheet that matches no group at all has its charts written one per
                        // slide straight away, and they are added to both the unmatched count and
                        // the to-be-written count.
                        if (isPresentInFD == false && totalChartNumber != 0) {
                            WriteLog("Cannot find a matching sheet in the Format Descriptor for Excel Sheet: '" + sheetname + "'\t");
                            UnmatchedCharts = UnmatchedCharts + totalChartNumber;
                            TotalChartsToBeWritten = TotalChartsToBeWritten + totalChartNumber;
                            DumpSheet(currentSheet);
                        }
                        continue;
                    } else {
                        // A tab name containing '=' keeps the search at the same group, so the
                        // next sheet can match it again; otherwise the next search starts at the
                        // following group.
                        if (currentSheet.Name.Contains('=')) {
                            lastMatchedFDIndex = i;
                        } else {
                            lastMatchedFDIndex = i + 1;
                        }
                        this.chartObjects = ((Excel._Worksheet)currentSheet).ChartObjects(Missing.Value);
                        Slide toAdd = null;
                        ushort currentSlideIndex = 0;
                        // Without grouping, charts are packed into Slide objects with
                        // toReturn.ChartsPerSlide slots each.
                        if (chartObjects.Count > 0 && !FD.GroupCharts) {
                            toAdd = new Slide(toReturn.ChartsPerSlide);
                        }
                        // A snapshot list is iterated because DumpChart cuts unmatched charts out
                        // of the live collection.
                        foreach (Excel.ChartObject chartObject in chartObjects.Cast<Excel.ChartObject>().ToList()) {
                            // Counted before the statistics check, so a skipped chart, which stays
                            // on the sheet, still occupies its position.
                            chartcount++;
                            ChartTitle chartTitle = null;
                            if (chartObject.Chart.HasTitle) {
                                chartTitle = new ChartTitle(chartObject.Chart.ChartTitle.Caption);
                            } else {
                                chartTitle = new ChartTitle("Untitled");
                            }
                            if (PPTConfig.IgnoreStatisticalCharts && chartTitle.FullName.EndsWith(Stats)) {
                                continue;
                            }
                            // processMe stays false unless FindMatchingChartInSheet finds a
                            // winning entry enabled for PowerPoint.
                            bool processMe = false;
                            var isPresent = FindMatchingChartInSheet(chartTitle, toReturn, ref processMe);
                            // The chart is identified by sheet index and position, which
                            // PasteChart later uses to fetch it again.
                            Chart chartToAdd = new Chart(sheetcount, chartcount);
                            chartToAdd.Title = chartTitle;
                            if (isPresent) {
                                if (processMe) {
                                    // Counted as to be written here; TotalChartsWritten rises only
                                    // when WriteChartList pastes the chart, and Report(0) below
                                    // just prints a progress dot.
                                    TotalChartsToBeWritten++;
                                    if (FD.GroupCharts) {
                                        GroupChart(chartToAdd, toReturn,"");
                                    } else if (currentSlideIndex < toReturn.ChartsPerSlide) {
                                        toAdd.Charts[currentSlideIndex++] = chartToAdd;
                                    } else {
                                        SlideList.Add(toAdd);
                                        AddSlideTitle(toAdd);
                                        toAdd = new Slide(toReturn.ChartsPerSlide);
                                        currentSlideIndex = 0;
                                        toAdd.Charts[currentSlideIndex++] = chartToAdd;
                                    }
                                }
                                Report(0);
                            } else {
                                // A chart that matches no entry of its group is written on its own
                                // slide immediately.
                                WriteLog("Cannot find a matching chart in the Format Descriptor for Excel Chart: '" + chartToAdd.Title.FullName + "'\t");
                                UnmatchedCharts++;
                                TotalChartsToBeWritten++;
                                var countBeforeDump = chartObjects.Count;
                                DumpChart(chartObject);
                                // After a successful cut the later charts move down one position,
                                // so chartcount steps back to keep the next index right. Example:
                                // of charts 1, 2 and 3, chart 2 is cut; the third becomes item 2
                                // and is recorded as 2.
                                if (chartObjects.Count < countBeforeDump) {
                                    chartcount--;
                                }
                            }
                        }
                        // The last, partly filled slide is queued only if it holds at least one
                        // chart.
                        if (chartObjects.Count > 0 && !FD.GroupCharts && toAdd.Charts[0] != null) {
                            SlideList.Add(toAdd);
                            AddSlideTitle(toAdd);
                        }
                        // Positions restart at the next sheet.
                        chartcount = 0;
                        continue;
                    }
                }
                if (FD.GroupCharts) {
                    // With grouping, the tree filled by GroupChart is flattened into slides once
                    // all sheets are read.
                    MakeSlideList(RootChartTree, "");
                }
            } catch (Exception e) {
                // Excel is released, the failure is logged and the run stops.
                ReleaseExcel();
                HandleError(e);
                return false;
            }
            // Nothing matched and nothing was dumped, so no presentation is written.
            if (TotalChartsToBeWritten == 0) {
                WriteLog("No matching charts to write in the excel source file.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks the tree depth first, building the title from each node's Key joined by " : " (the
        /// root key is left out). A node with a non-null Value is a leaf group: Value gives the
        /// charts per slide, and its children's Values are the Chart objects.
        /// </summary>
        private void MakeSlideList(ChartTree tree, string title) {
            if (tree.Key != "Root") {
                title += tree.Key + " : ";
            }
            if (tree.Value != null) {
                // Drops the last two characters of the trailing separator. Example: keys "North"
                // then "Q1" build "North : Q1 : ", and the final colon and space are removed.
                title = title.Remove(title.Length - 2);
                // Children are split into slides of dtc charts each. Example: dtc 2 with three
                // children gives one slide with two charts and one with a single chart.
                var dtc = Convert.ToInt16(tree.Value);
                Slide tempSlide = new Slide(dtc);
                int tempCounter = 0;
                foreach (ChartTree child in tree.TreeList) {
                    if (tempCounter < dtc) {
                        tempSlide.Charts[tempCounter++] = (Chart)child.Value;
                    } else {
                        tempSlide.Title = title;
                        SlideList.Add(tempSlide);
                        tempSlide = new Slide(dtc);
                        tempCounter = 0;
                        tempSlide.Charts[tempCounter++] = (Chart)child.Value;
                    }
                }
                // Charts[0] is null only when the group had no children, so no empty slide is
                // queued.
                if (tempSlide.Charts[0] != null) {
                    tempSlide.Title = title;
                    SlideList.Add(tempSlide);
                }
            } else {
                // Inner nodes only pass the growing title on to their children.
                foreach (ChartTree child in tree.TreeList) {
                    MakeSlideList(child, title);
                }
            }
        }

        /// <summary>
        /// Writes each queued Slide onto a new title-only slide, pastes its charts and places them
        /// by count. Slides are inserted after the template's slides, ahead of any slides DumpChart
        /// appended during matching.
        /// </summary>
        private bool WriteChartList() {

            WriteLog("Writing Power Point Slides Deck");
            try {
                if (!OpenPowerPoint()) {
                    return false;
                }
                // Insertion starts right after the template's original slides, and the index grows
                // by one per queued slide.
                var currentSlideCount = OriginalSlideCount;
                for (int i = 0; i < SlideList.Count; i++) {
                    var slide = SlideList[i] as Slide;
                    var chartsCount = slide.ChartsCount;
                    try {
                        // A failure while adding the slide or setting its title releases the slide
                        // reference and is rethrown to the outer handler.
                        pptSlide = pptPresentation.Slides.Add(++currentSlideCount, PPT.PpSlideLayout.ppLayoutTitleOnly);
                        pptSlide.Shapes[1].TextFrame.TextRange.Text = slide.Title;
                    } catch (Exception ex) {
                        ReleaseObject(pptSlide);
                        throw ex;
                    }
                    switch (chartsCount) {
                        case 1:
                            // A single chart keeps its pasted size (setSize false) and sits at
                            // 135, 135 points.
                            if (PasteChart(slide.Charts[0], i, false)) {
                                shapeRange.Left = 135;
                                shapeRange.Top = 135;
                            }
                            break;
                        case 2:
                            // SlideOrientation true places the two charts side by side at the same
                            // height; false stacks them at the same left edge.
                            if (PPTConfig.SlideOrientation) {
                                if (PasteChart(slide.Charts[0], i)) {
                                    shapeRange.Left = 10;
                                    shapeRange.Top = 175;
                                }
                                if (PasteChart(slide.Charts[1], i)) {
                                    shapeRange.Left = 370;
                                    shapeRange.Top = 175;
                                }
                            } else {
                                if (PasteChart(slide.Charts[0], i)) {
                                    shapeRange.Left = 190;
                                    shapeRange.Top = 60;
                                }
                                if (PasteChart(slide.Charts[1], i)) {
                                    shapeRange.Left = 190;
                                    shapeRange.Top = 290;
                                }
                            }
                            break;
                        case 3:
                            // Three charts: two in the left column, top and bottom, and one on the
                            // right at mid height.
                            if (PasteChart(slide.Charts[0], i)) {
                                shapeRange.Left = 10;
                                shapeRange.Top = 60;
                            }
                            if (PasteChart(slide.Charts[1], i)) {
                                shapeRange.Left = 370;
                                shapeRange.Top = 175;
                            }
                            if (PasteChart(slide.Charts[2], i)) {
                                shapeRange.Left = 10;
                                shapeRange.Top = 290;
                            }
                            break;
                        case 4:
                            // Four charts form a two by two grid.
                            if (PasteChart(slide.Charts[0], i)) {
                                shapeRange.Left = 10;
                                shapeRange.Top = 60;
                            }
                            if (PasteChart(slide.Charts[1], i)) {
                                shapeRange.Left = 370;
                                shapeRange.Top = 60;
                            }
                            if (PasteChart(slide.Charts[2], i)) {
                                shapeRange.Left = 10;
                                shapeRange.Top = 290;
                            }
                            if (PasteChart(slide.Charts[3], i)) {
                                shapeRange.Left = 370;
                                shapeRange.Top = 290;
                            }
                            break;
                        // Slides with no charts or more than four get only their title.
                        default:
                            break;
                    }
                    // Counts every chart of the slide; failed pastes have already been subtracted
                    // in PasteChartObject.
                    Report(chartsCount);
                }
                // Same save and partial-save handling as in DumpAll.
                pptPresentation.SaveAs(PPTConfig.OutputFile, PPT.PpSaveAsFileType.ppSaveAsOpenXMLPresentation, Microsoft.Office.Core.MsoTriState.msoTrue);
                PPTComplete();
                return true;
            } catch (Exception ex) {
                try {
                    if (TotalChartsWritten > 1) {
                        pptPresentation.SaveAs(PPTConfig.OutputFile, PPT.PpSaveAsFileType.ppSaveAsOpenXMLPresentation, Microsoft.Office.Core.MsoTriState.msoTrue);
                        PPTComplete();
                    }
                } catch (Exception) {
                    ReleaseAll();
                }
                HandleError(ex);
                return false;
            }
        }


        #endregion





        #region Process Control

        /// <summary>
        /// Checks the grouping settings, then opens the workbook. A grouping order that is missing,
        /// empty or has a blank group name turns grouping off on the shared FD, and the run goes on
        /// without it. Only a failure to open Excel makes it return false.
        /// </summary>
        private bool ValidateFDAndExcelSource() {
            var status = true;
            if (FD.GroupCharts == true) {
                if (FD.PPTGroupsList == null || FD.PPTGroupsList.Count == 0) {
                    WriteLog("Grouping Order must be specified correctly to group charts in PowerPoint. PritaLio will continue without regrouping the charts in PowerPoint.");
                    FD.GroupCharts = false;
                } else {
                    foreach (var Group in FD.PPTGroupsList) {
                        if (String.IsNullOrWhiteSpace(Group.GroupName)) {
                            WriteLog("Grouping Order must be specified correctly to group charts in PowerPoint. PritaLio will continue without regrouping the charts in PowerPoint.");
                            FD.GroupCharts = false;
                            break;
                        } else {
                            Group.GroupName.Trim();
                        }
                    }
                }
            }
            if (FD != null && status) {
                if (!OpenExcel()) {
                    status = false;
                }
            }
            return status;
        }

        /// <summary>
        /// Starts Excel and opens the source workbook only on the first call; later calls return
        /// true at once.
        /// </summary>
        private bool OpenExcel() {
            if (excelApplication == null) {
                try {
                    if (File.Exists(PPTConfig.SourceFile)) {
                        Type type = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
                        excelApplication = (Excel.Application)Activator.CreateInstance(type);
                        // Workbooks.OpenXML gets only the file name; the stylesheet and load
                        // option arguments are passed as missing.
                        excelWorkBook = excelApplication.Workbooks.OpenXML(PPTConfig.SourceFile, Missing.Value, Missing.Value);
                    }
                } catch (Exception ex) {
                    // The failure is logged with the source path, and false stops the caller.
                    WriteLog("Error opening the excel source file: " + PPTConfig.SourceFile);
                    HandleError(ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the longest entry name, across the three descriptor lists in turn, that prefixes
        /// the chart title. The lists share one best match, so a longer name in a later list
        /// overrides a shorter one found earlier. processMe is set by the winner's IsForPPTChecked,
        /// where true or null means include; returns true when any non-empty name matched.
        /// </summary>
        private bool FindMatchingChartInSheet(ChartTitle myTitle, OutputGroupSetDescriptor outputGroup, ref bool processMe) {
            string longestMatchingString = "";
            foreach (var element in outputGroup.OutputGroupDescriptor_Lin) {
                if (myTitle.FullName.StartsWith(element.Name)) {
                    // Example: for the title "Sales Total", a checked entry "Sales" sets processMe
                    // true, then an unchecked "Sales Total" in a later list replaces it and sets
                    // processMe false.
                    if (element.Name.Length > longestMatchingString.Length) {
                        longestMatchingString = element.Name;
                        if (element.IsForPPTChecked == true || element.IsForPPTChecked == null) {
                            processMe = true;
                        } else {
                            processMe = false;
                        }
                    } else if (element.Name.Length == longestMatchingString.Length) {
                        // An entry of equal length does not replace the current best; a warning
                        // naming the kept entry is logged.
                        WriteLog("Duplicate charts found '" + longestMatchingString + "' in sheet '" + outputGroup.Name
                            + "'. Please verify output presentation for any inconsistencies");
                    }
                }
            }
            foreach (var element in outputGroup.OutputGroupDescriptor_Hist) {
                if (myTitle.FullName.StartsWith(element.Name)) {
                    if (element.Name.Length > longestMatchingString.Length) {
                        longestMatchingString = element.Name;
                        if (element.IsForPPTChecked == true || element.IsForPPTChecked == null) {
                            processMe = true;
                        } else {
                            processMe = false;
                        }
                    } else if (element.Name.Length == longestMatchingString.Length) {
                        WriteLog("Duplicate charts found '" + longestMatchingString + "' in sheet '" + outputGroup.Name
                            + "'. Please verify output presentation for any inconsistencies");
                    }
                }
            }
            foreach (var element in outputGroup.OutputGroupDescriptor_Sc) {
                if (myTitle.FullName.StartsWith(element.Name)) {
                    if (element.Name.Length > longestMatchingString.Length) {
                        longestMatchingString = element.Name;
                        if (element.IsForPPTChecked == true || element.IsForPPTChecked == null) {
                            processMe = true;
                        } else {
                            processMe = false;
                        }
                    } else if (element.Name.Length == longestMatchingString.Length) {
                        WriteLog("Duplicate charts found '" + longestMatchingString + "' in sheet '" + outputGroup.Name
                            + "'. Please verify output presentation for any inconsistencies");
                    }
                }
            }
            // Entries with empty names match every title but never raise the length, so on their
            // own they do not count as a match.
            if (longestMatchingString.Length > 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a slide title from the chart titles' parts, joined with " : " and limited to
        /// three parts by commonIndex. One chart uses its first parts; several charts use only the
        /// parts equal in all of them. Any exception gives "Untitled", and prefix is always
        /// prepended.
        /// </summary>
        private void AddSlideTitle(Slide slide, string prefix = "") {
            string title = "Untitled";
            try {
                int commonIndex = 2;
                int minimumLength = slide.Charts[0].Title.Parts.Length;
                int j = 0, k = 0;
                if (slide.ChartsCount == 1) {
                    if (slide.Charts[0].Title.Parts.Length == 1) {
                        title = slide.Charts[0].Title.Parts[0];
                    } else {
                        title = "";
                        // A single chart uses at most commonIndex + 1 parts. Example: parts A, B,
                        // C, D give "A : B : C"; parts A, B lower commonIndex to 1 and give "A :
                        // B".
                        commonIndex = commonIndex < minimumLength ? commonIndex : minimumLength - 1;
                        for (; j < minimumLength; j++) {
                            title += slide.Charts[0].Title.Parts[j];
                            if (j < commonIndex) {
                                title += " : ";
                            } else if (j == commonIndex) {
                                break;
                            }
                        }
                    }
                } else {
                    ArrayList removeIndices = new ArrayList();
                    j = 1;
                    // Compares each further chart with the first one over the shortest part count
                    // so far, collecting every position where a part differs.
                    for (; j <= slide.Charts.Length - 1; j++) {
                        if (slide.Charts[j] == null) {
                            break;
                        }
                        Chart currentTitle = slide.Charts[j];

                        if (currentTitle.Title.Parts.Length < minimumLength) {
                            minimumLength = currentTitle.Title.Parts.Length;
                        }
                        k = 0;
                        for (; k < minimumLength; k++) {
                            if (slide.Charts[0].Title.Parts[k] != currentTitle.Title.Parts[k] && !removeIndices.Contains(k)) {
                                removeIndices.Add(k);
                            }
                        }
                    }
                    // commonIndex is capped at the number of shared positions minus one, so the
                    // join stops at the last kept part.
                    commonIndex = commonIndex < minimumLength - removeIndices.Count ? commonIndex : minimumLength - removeIndices.Count - 1;

                    j = 0; k = 0;
                    // Example: Sales, North, Q1 and Sales, South, Q1 differ at position 1, which
                    // leaves two shared parts, sets commonIndex to 1 and gives "Sales : Q1". If
                    // every position differs, nothing is appended and the title stays "Untitled".
                    for (; j < minimumLength; j++) {
                        if (!removeIndices.Contains(j)) {
                            if (k == 0) {
                                title = "";
                            }
                            title += slide.Charts[0].Title.Parts[j];
                            if (k < commonIndex) {
                                title += " : ";
                            } else if (k == commonIndex) {
                                break;
                            }
                            k++;
                        }
                    }

                }
            } catch (Exception) {
                title = "Untitled";
            } finally {
                slide.Title = prefix + title;
            }
        }





        #endregion




        #region Helper Functions

        /// <summary>
        /// Fetches the chart by its stored sheet and position, then cuts and pastes it onto
        /// pptSlide. Every later chart on that sheet then moves down one place, so the positions of
        /// charts still waiting in SlideList are fixed. Returns false, changing nothing, when the
        /// paste fails.
        /// </summary>
        private bool PasteChart(Chart chart, int listIndex, bool setSize = true) {
            Excel._Worksheet sheet = excelWorkBook.Worksheets[chart.WorksheetId];
            this.chartObjects = sheet.ChartObjects(System.Reflection.Missing.Value);
            var chartCount = chartObjects.Count;
            Excel.ChartObject chartObject = chartObjects.Item(chart.ChartId);
            if (PasteChartObject(ref chartObject)) {
                // The pasted chart's id is set to 0, so it no longer matches any position.
                var idx = chart.ChartId;
                chart.ChartId = 0;
                // chartCount becomes the number of charts that followed the pasted one. Example:
                // with five charts on the sheet and id 2 pasted, three remain, and ids 3, 4 and 5
                // become 2, 3 and 4.
                chartCount = chartCount - idx;
                var i = 0;
                // Only the current and later slides are scanned; the loop stops at the first slide
                // reached after that many ids were lowered.
                for (int j = listIndex; j < SlideList.Count; j++) {
                    Slide slide = SlideList[j] as Slide;
                    if (i == chartCount) {
                        break;
                    }
                    for (var k = 0; k < slide.Charts.Length; k++) {
                        if (slide.Charts[k] == null) {
                            break;
                        }
                        if (slide.Charts[k].WorksheetId == chart.WorksheetId && slide.Charts[k].ChartId > idx) {
                            slide.Charts[k].ChartId--;
                            i++;
                        }
                    }
                }
            } else {
                return false;
            }
            if (setSize) {
                // ExportFormat 2 pastes with the default data type and gets a smaller box than the
                // picture formats.
                if (PPTConfig.ExportFormat == 2) {
                    shapeRange.Height = 230;
                    shapeRange.Width = 320;
                } else {
                    shapeRange.Height = 310;
                    shapeRange.Width = 330;
                }
            }
            return true;
        }

        /// <summary>
        /// Up to three paste attempts are made before giving up.
        /// </summary>
        private bool PasteChartObject(ref Excel.ChartObject chartObject) {
            byte i = 1;
            for (; i <= 3; i++) {
                if (COMCutPaste(ref chartObject)) {
                    return true;
                }
            }
            string t = "";
            try {
                t = chartObject.Chart.ChartTitle.Caption;
            } catch (Exception) {
            }
            WriteLog("Failed to copy chart: " + t);
            // Takes back the count the caller's Report adds for this chart, so TotalChartsWritten
            // matches the charts actually pasted.
            TotalChartsWritten--;
            return false;
        }

        /// <summary>
        /// Cut removes the chart from the worksheet and puts it on the system clipboard, from where
        /// PasteSpecial inserts it into pptSlide.
        /// </summary>
        private bool COMCutPaste(ref Excel.ChartObject chartObject) {
            try {
                chartObject.Activate();
                chartObject.Cut();
                // ExportFormat 0 pastes a PNG picture, 1 a GIF picture and 2 the clipboard's
                // default format; no chart is pasted as an icon or as a link.
                switch (PPTConfig.ExportFormat) {
                    case 0:
                    shapeRange = pptSlide.Shapes.PasteSpecial(PPT.PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "",
                            Microsoft.Office.Core.MsoTriState.msoFalse);
                    break;
                    case 1:
                    shapeRange = pptSlide.Shapes.PasteSpecial(PPT.PpPasteDataType.ppPasteGIF, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "",
                            Microsoft.Office.Core.MsoTriState.msoFalse);
                    break;
                    case 2:
                    shapeRange = pptSlide.Shapes.PasteSpecial(PPT.PpPasteDataType.ppPasteDefault, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "",
                            Microsoft.Office.Core.MsoTriState.msoFalse);
                    break;
                }
                return true;
            } catch {
                // Any COM error counts as a failed attempt, which PasteChartObject retries.
                return false;
            }
        }



        /// <summary>
        /// Called after a save: COM objects are released first, then totals and the elapsed time
        /// (hh:mm:ss) are logged, and the output file is opened through Process.Start.
        /// </summary>
        private void PPTComplete() {
            ReleaseAll();
            WriteLog("PowerPoint presentation generated. Total charts written = " + TotalChartsWritten + ".\t Time taken: " + DateTime.Now.Subtract(startTime).ToString(@"hh\:mm\:ss"));
            // Example: 10 charts to write and 8 written logs "Missed 2 charts".
            if (TotalChartsWritten != TotalChartsToBeWritten) {
                WriteLog("Missed " + (TotalChartsToBeWritten - TotalChartsWritten).ToString() + " charts in conversion process.");
            }
            System.Diagnostics.Process.Start(PPTConfig.OutputFile);
        }

        /// <summary>
        /// Adds chartsWritten to TotalChartsWritten and prints one progress dot per chart, with a
        /// single dot for 0; values above four print nothing.
        /// </summary>
        private void Report(int chartsWritten) {
            TotalChartsWritten = TotalChartsWritten + chartsWritten;
            switch (chartsWritten) {
                case 4:
                Utilities.OutputLogger.OutputCollection.WriteLogMessageToCurrentLog("....", false);
                break;
                case 3:
                Utilities.OutputLogger.OutputCollection.WriteLogMessageToCurrentLog("...", false);
                break;
                case 2:
                Utilities.OutputLogger.OutputCollection.WriteLogMessageToCurrentLog("..", false);
                break;
                case 1:
                case 0:
                Utilities.OutputLogger.OutputCollection.WriteLogMessageToCurrentLog(".", false);
                break;
                default:
                break;
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void WriteLog(string message) {
            if (OnE2POutput != null) {
                OnE2POutput(null, message);
            }
        }

        /// <summary>
        /// Logs a fixed failure message.
        /// </summary>
        private void HandleError(Exception ex) {
            WriteLog("Chart conversion process to PowerPoint was unsuccessful.");
        }

        /// <summary>
        /// PowerPoint is released before Excel.
        /// </summary>
        private void ReleaseAll() {
            ReleasePowerPoint();
            ReleaseExcel();
            // Waiting for finalizers and then collecting lets the released COM wrappers be
            // finalized.
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private void ReleaseExcel() {
            try {
                chartObjects = null;
                if (excelWorkBook != null) {
                    // The workbook is closed without saving changes, so the charts cut out during
                    // the run stay in the source file.
                    excelWorkBook.Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                    excelWorkBook = null;
                }
                if (excelApplication != null) {
                    // Excel is quit before its COM reference is finally released.
                    excelApplication.Quit();
                    ReleaseObject(excelApplication);
                }
            } catch (Exception) {
                // On any failure the references are dropped anyway.
                excelWorkBook = null;
                excelApplication = null;
            }
        }

        private void ReleasePowerPoint() {
            try {
                // Slide and shape references are cleared before the presentation is closed and
                // PowerPoint is quit.
                shapeRange = null;
                pptSlide = null;
                if (pptPresentation != null) {
                    pptPresentation.Close();
                    pptPresentation = null;
                }
                if (powerpointApplication != null) {
                    powerpointApplication.Quit();
                    ReleaseObject(powerpointApplication);
                }
            } catch (Exception) {
                pptPresentation = null;
            }
        }

        /// <summary>
        /// FinalReleaseComObject drops the wrapper's reference count to zero; a forced collection
        /// follows whether or not it succeeds.
        /// </summary>
        private void ReleaseObject(object obj) {
            try {
                Marshal.FinalReleaseComObject(obj);
                obj = null;
            } catch (Exception) {
                obj = null;
            } finally {
                GC.Collect();
            }
        }

        #endregion
    }
}
