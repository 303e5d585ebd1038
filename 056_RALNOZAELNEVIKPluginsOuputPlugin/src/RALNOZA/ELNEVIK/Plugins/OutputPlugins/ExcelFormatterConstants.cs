/*
 * Fixed names for chart and table data kinds, worksheet names and the default font (Arial, size
 * 8), used by the Excel output formatter.
 */
namespace RALNOZA.ELNEVIK.Plugins.OutputPlugins
{
    public static class ExcelFormatterConstants
    {
        /// <summary>
        /// These are compile-time constants, so any referencing assembly embeds their values when
        /// it is built.
        /// </summary>
        public const string LineChart = "LinearData";
        public const string HistogramChart = "HistogramData";
        public const string ScatteredChart = "ScatteredData";
        public const string SummaryTable = "SummaryData";
        public const string WideCardSummaryTable = "WideSummaryData";
        public const string DefaultFontName = "Arial";
        public const int DefaultFontSize = 8;
        public const string FormatDescriptorSheet = "FD";
        public const string UniInfoSheet = "TestRunInfo";
        public const string MultiDimensionData = "MultiDimensionData";
        public const string CombinationChartData = "ComboChartData";
    }
}
