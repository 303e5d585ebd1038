/*
 * Holds the fixed help text for the grid plugin's command-line options and exposes it read-only
 * through CommandLineHelpFile.
 */
namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    class DataGridPluginHelpFile
    {
        /// <summary>
        /// Either the csv or the excel option must be given. The view type names listed here match
        /// the strings defined in FormatTypes.
        /// </summary>
        static string cmdArgs = "\nGrid results Plugin Options \n-------------------------------------- \n" +
               "–csv <CSV output file path>*     Absolute output file path for the CSV file \n" +
               "–excel <Excel output file path>* Absolute output file path for the excel file \n" +
               "–viewtype <values>               Specifies view type for export\n" +
               "<values>                         <Statistics View|LongView|LongWideView|\n" +
               "                                 WideView|Extended>\n" +
               "                                 *MANDATORY parameters(csv OR excel)";

        public static string CommandLineHelpFile
        {
            get { return cmdArgs; }
        }
    }
}
