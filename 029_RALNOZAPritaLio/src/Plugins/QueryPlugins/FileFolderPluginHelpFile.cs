/*
 * Holds the fixed usage text for the file/folder query options and exposes it through a read-only
 * static property.
 */
namespace RALNOZA.PritaLio.Plugins.QueryPlugins
{
    class FileFolderPluginHelpFile
    {
        /// <summary>
        /// Verbatim string: each doubled quote prints as one quote, and line breaks and indentation
        /// appear exactly as written.
        /// </summary>
        static string cmdArgs = @"
File Folder Query Options: 
-------------------------------------- 
-g <groupName>                     Creates groups of data.
                                   <groupName> will assign names to the groups
-r -g <groupName>                  Creates groups of data including subfolders for a directory.
                                   <groupName> will assign names to the groups
-datafilter<""Key,Value1,Value2""> Data filter for file data
-r <folderName>                    Include subfolders, specified per folder
                                   *MANDATORY parameters*Datafile is MANDATORY";

        public static string CommandLineHelpFile { get { return cmdArgs; } }
    }
}
