/*
 * Supplies the fixed usage text for command-line mode through one read-only static property. The
 * text is set once when the type is first used and is never changed, so every read returns the
 * same string. Nothing in this type builds or parses arguments; it only hands the text to whoever
 * prints it.
 */
using System.Linq;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    public static class PritaLioCommandLineHelpString
    {
        /// <summary>
        /// Lists the call forms, the common options, and which of them take precedence over values
        /// in the loaded configuration, followed by numbered example calls. It starts with a
        /// newline so the usage text begins on its own line after any earlier output.
        /// </summary>
        private static string cmdArgs = "\nUSAGE: PritaLio -cmd <source>... [Options] <formatDesc> \nPritaLio -cmd [-g <groupName> <source>]... <formatDesc> \nPritaLio -cmd <source> -gd[groupdiscriminator].. <formatDesc> \nPritaLio -cmd -oldengine <source> ... <formatDesc> \nCommon Command Line Options \n-------------------------------------- \n–qmineconfig <Pritalio config file> Use configration in specified file\n                                 PritaLio settings loaded from this file.\n–ds  <database server>           Database server name\n                                 will override value in PritaLio Config\n–db <database name>              Database name\n                                 will override value in PritaLio Config\n–queryplugin <plugin name>*     Queryplugin name *MANDATORY WITH -qmineconfig \n–resultplugin <plugin name>      Resultplugin name\n                                 will override value in PritaLio Config\n-oldengine                       Use old dataminer engine to generate reports \nNote:  When specifying a directory as a <source> argument all files in that directory will be processed.\nThe File names with space should be specified in double quotes.\n\nExample 1:-cmd \"C:\\Talvavan\\PritaLio\\Files\\datafile.xml\" -f \"C:\\Talvavan\\PritaLio\\Files\\Fd1.xml\" -ppt\n...........\n\nExample 2:-cmd -g \"GroupName\" \"C:\\Talvavan\\PritaLio\\Files\\datafile.xml\" -g \"GroupName2\" \"C:\\Talvavan\\PritaLio\\Files\\datafile2.xml\"  -f \"C:\\Talvavan\\PritaLio\\Files\\Fd1.xml\" -ppt\n...........\n\nExample 3:-cmd \"C:\\Talvavan\\PritaLio\\Files\\datafile.xml\" -csv\n...........\n\nExample 4:-cmd -querystartdate \"8/1/2013\" -queryenddate \"8/13/2013\" -querytype \"General information\" -datafilter \"Tree ID,SDE-179,SDE-178\" -csv\n...........\n\nExample 5:-cmd  -dynamicdate \"Last 3 Months\" -querytype \"Parameter results\" -o \"c:\\Talvavan\\PritaLio\\Temp\\PritaLio_Temp101.xlsx\" -lup -ppt -f \"c:\\Talvavan\\PritaLio\\Temp\\WorkingFD.xml\"\n...........\n\nExample 6:-cmd  -qmineconfig  \"c:\\Talvavan\\PritaLio\\Temp\\QMineconfig.pritalio\" -queryplugin \"File Folder Query\" -csv \"\n...........\n";
        /// <summary>
        /// Returns the help text itself, not a path to a file, so callers can print or show it
        /// directly.
        /// </summary>
        public static string CommandLineHelpFile
        {
            get { return PritaLioCommandLineHelpString.cmdArgs; }
        }
    }
}
