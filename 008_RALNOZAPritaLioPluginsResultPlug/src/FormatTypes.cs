/*
 * Display names for the result view formats, used as the DataFormats entries and matching the help
 * text's view type values.
 */
namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    public static class FormatTypes
    {
        public static string NoFormat = "No Format";
        public static string StatisticsView = "Statistics View";
        public static string LongView = "LongView";
        public static string LongWideView = "LongWideView";
        public static string WideView = "WideView";
        public static string Extended = "Extended";
    }
}
