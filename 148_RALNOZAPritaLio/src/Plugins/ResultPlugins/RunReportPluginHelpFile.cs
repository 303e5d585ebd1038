/*
 * Holds the fixed help text that lists the report plugin's command-line options and exposes it
 * through a single read-only static property. The text is one string literal joined with "+", so
 * it is built once when the class is first used and never changes at run time. Nothing here
 * parses, checks or acts on arguments: callers only read the text and show it. The class keeps no
 * other state, so the property has no required call order.
 */
using System;
using System.Linq;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    /// <summary>
    /// Internal, so only code in the same assembly can read the text. The string starts with a
    /// newline, so the option list always begins on a fresh line after any text printed before it.
    /// The asterisk after "-f &lt;formatDesc&gt;" is a footnote marker that points to the closing
    /// "*MANDATORY Parameter" line. That footnote is indented to line up with the option
    /// descriptions, so reordering or removing lines can detach it from the option it marks. The
    /// text is not generated from any option definitions, so a new or renamed flag only shows up
    /// here if someone adds it to the literal by hand.
    /// </summary>
    internal class RunReportPluginHelpFile
    {
        // ******************************************************************
        // *********  NOTE: changes made to the code must be   **************
        // *********  reflected in here.                     ***************
        // *******************************************************************
        private static string cmdArgs = "\n" +
        "Generate Report Plugin Options: \n" +
        "-------------------------------------- \n" +
        "-gd <discriminator>   Groups data based on specified discriminator.\n" +
        "                      <discriminator> can be id or id:val (Band or Band:=1)\n" +
        "-cd <discriminator>   Similar to -gd, but creates new charts\n" +
        "                      for each discriminated value\n" +
        "-sd <discriminator>   Similar to -gd, but creates new worksheets\n" +
        "                      for each discriminated value\n" +
        "-o <outputfilename>   Saves the output to the specified file. \n" +
        "                      Closes Excel upon completion.\n" +
        "-v <formatDesc>       Validates the format descriptor\n" +
        "-f <formatDesc>*      Allows you to specify multiple format descriptors\n" +
        "-l <LimitDesc><LimitTypes> Use limit descriptor file defining limit binning with Optional comma separated Limit names(Eg.Func,Std)\n" +
        "-ss                   Suppress statistics plot on all binned chart groups\n" +
        "-sud                  Suppress unit detail plot on all binned chart groups\n" +
        "-sup                  Suppress unit points on all binned chart groups\n" +
        "-sl                   Suppress legend on all charts \n" +
        "-so                   Suppress distribution overlays on histogram plots\n" +
        "-shb                  Suppress histogram bins on histogram plots\n" +
        "-cup                  Cycle colors on unit data points\n" +
        "-lup                  Show limits unit data points\n" +
        "-lsp                  Show limits scatter plots\n" +
        "-suutid               Show serial number and run id in chart data tables\n" +
        "-dup                  Draw lines for unit series in line chart\n" +
        "-sa                   Suppress average series in line chart\n" +
        "-d                    Enable verbose logging mode\n" +
        "-ul                   Unit legend - included all units in legend\n" +
        "-autoFD               Automatically grabs format descriptor\n" +
        "-autoLD<Limittypes>   Automatically grabs limit descriptor with comma separated limit type names\n" +
        "-scl                  Suppresses the custom limits legends on line charts\n" +
        "-sql                  Grab source data from SONAR database\n" +
        "-skipDetail           Do not generate detailed units plots\n" +
        "-skipStatsColumns     Do not include stats columns in summary tables\n" +
        "-ppt <OutputFilePath> Generate powerpoint with charts\n" +
        "-xlstoppt <excelsourcefile><pptdestinationfile> Export to powerpoint from excel\n" +
        "                      *MANDATORY Parameter";
        // ******************************************************************
        // *********  NOTE: changes made to the code must be   **************
        // *********  reflected in here.                     ***************
        // ******************************************************************
        public static string CommandLineHelpFile { get { return RunReportPluginHelpFile.cmdArgs; } }
    }
}
