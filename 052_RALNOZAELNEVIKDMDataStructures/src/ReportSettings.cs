/*
 * Options for one report run: discriminators for grouping, charts and sheets, custom limit types,
 * pre-transform expressions, display and analysis switches, limit and output plugin settings, and
 * nested PowerPoint settings. The classes only store values; none of their setters validate input
 * or react to other settings.
 */
using System.Collections.Generic;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;

namespace RALNOZA.ELNEVIK.DM.DataStructures
{
    public class ReportSettings
    {
        private bool openOutputFiles;
        public bool OpenOutputFiles
        {
            get { return openOutputFiles; }
            set { openOutputFiles = value; }
        }

        private bool runInSequentialMode;
        public bool RunInSequentialMode
        {
            get { return runInSequentialMode; }
            set { runInSequentialMode = value; }
        }

        /// <summary>
        /// The three discriminators start null and are set independently; nothing in this class
        /// requires any of them.
        /// </summary>
        private Discriminator groupDiscriminator;
        public Discriminator GroupDiscriminator
        {
            get { return groupDiscriminator; }
            set { groupDiscriminator = value; }
        }

        private Discriminator chartDiscriminator;
        public Discriminator ChartDiscriminator
        {
            get { return chartDiscriminator; }
            set { chartDiscriminator = value; }
        }

        private Discriminator sheetDiscriminator;
        public Discriminator SheetDiscriminator
        {
            get { return sheetDiscriminator; }
            set { sheetDiscriminator = value; }
        }

        /// <summary>
        /// Null until assigned, unlike PowerPointSettings, so readers must handle a missing list.
        /// </summary>
        private List<LimitGroupType> customLimitTypes;
        public List<LimitGroupType> CustomLimitTypes
        {
            get { return customLimitTypes; }
            set { customLimitTypes = value; }
        }

        private string preTransformExpressions;
        public string PreTransformExpressions
        {
            get { return preTransformExpressions; }
            set { preTransformExpressions = value; }
        }

        /// <summary>
        /// Starts as a new instance, so PowerPointSettings is non-null by default, though the
        /// setter can still assign null.
        /// </summary>
        private PowerPointReportSettings powerPointReportSettings = new PowerPointReportSettings();
        public PowerPointReportSettings PowerPointSettings
        {
            get { return powerPointReportSettings; }
            set { powerPointReportSettings = value; }
        }

        /// <summary>
        /// The auto-property switches below all default to false, and the string properties to
        /// null.
        /// </summary>
        public bool SkipDetailedUnitPlots { get; set; }

        public bool SkipStatsColumns { get; set; }

        public bool SuppressStatisticsPlot { get; set; }

        public bool SuppressUnitDetailsPlot { get; set; }

        public bool SuppressUnitPoints { get; set; }

        public bool SuppressLegends { get; set; }

        public bool SuppressDistributionOverlays { get; set; }

        public bool SuppressHistogramBins { get; set; }

        public bool CycleColors { get; set; }

        public bool ShowLimitUnits { get; set; }

        public bool ShowLimitOnScatterPlots { get; set; }

        public bool IncludeUnitsInLegend { get; set; }

        public bool IncludeInvalidResults { get; set; }

        public bool ReducedSummary { get; set; }

        public bool FailureAnalysis { get; set; }

        public bool AllFailureAnalysis { get; set; }
        public bool StaticStatsColumns { get; set; }
        public bool ShowSerialNumberInChartData { get; set; }

        public bool DrawLinesForUnitDataPoints { get; set; }

        public bool SuppressAverageSeries { get; set; }

        public bool EnableVerboseLoggingMode { get; set; }
        public bool ShowCustomLimits { get; set; }

        public string LimitFilePath { get; set; }

        public bool AutoFormatDescriptor { get; set; }

        public bool AutoLimitDescriptor { get; set; }

        public string SonarSql { get; set; }

        public bool SupressCustomLimitLegend { get; set; }

        public string LimitTypes { get; set; }

        /// <summary>
        /// The equality check only skips storing an identical value; the setter has no other
        /// effect, so Delimiter acts like a plain field and starts null.
        /// </summary>
        private string delimiterString;
        public string Delimiter
        {
            get { return delimiterString; }
            set
            {
                if (delimiterString == value)
                    return;
                delimiterString = value;
            }
        }

        public string OutputPluginName { get; set; }
    }

    /// <summary>
    /// PowerPoint output options; each setter returns early on an unchanged value and otherwise
    /// just stores it.
    /// </summary>
    public class PowerPointReportSettings
    {
        /// <summary>
        /// Defaults to true, the only switch in this class that starts on; the other booleans start
        /// false.
        /// </summary>
        private bool ignoreStatisticalCharts = true;
        public bool IgnoreStatisticalCharts
        {
            get { return ignoreStatisticalCharts; }
            set
            {
                if (ignoreStatisticalCharts == value)
                    return;
                ignoreStatisticalCharts = value;
            }
        }

        private bool slideOrientation;
        public bool SlideOrientation
        {
            get { return slideOrientation; }
            set
            {
                if (slideOrientation == value)
                    return;
                slideOrientation = value;
            }
        }

        private bool stretchCharts;
        public bool StretchCharts
        {
            get { return stretchCharts; }
            set
            {
                if (stretchCharts == value)
                    return;
                stretchCharts = value;
            }
        }

        /// <summary>
        /// Stored as a short that defaults to 0; this class gives its values no meaning.
        /// </summary>
        private short exportFormat;
        public short ExportFormat
        {
            get { return exportFormat; }
            set
            {
                if (exportFormat == value)
                    return;
                exportFormat = value;
            }
        }

        /// <summary>
        /// TemplateFile and SourceFile both start null.
        /// </summary>
        private string templateFile;
        public string TemplateFile
        {
            get { return templateFile; }
            set
            {
                if (templateFile == value)
                    return;
                templateFile = value;
            }
        }

        private string sourceFile;
        public string SourceFile
        {
            get { return sourceFile; }
            set
            {
                if (sourceFile == value)
                    return;
                sourceFile = value;
            }
        }
    }
}
