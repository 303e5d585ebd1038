using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows;
using RALNOZA.PritaLio.PritaLioInterface;
using System.Windows.Threading;
using System.Linq;
using System.Windows.Data;

namespace RALNOZA.PritaLio.Utilities
{
    #region CommonMethodsClass
    /// <summary>
    /// This is common methods class
    /// </summary>
    public static class CommonMethods
    {
        #region Process Control Functions
        /// <summary>
        /// Native shell call, used by LaunchEmailClient to open a target with its associated
        /// handler.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile,
            string lpParameters, string lpDirectory, int nShowCmd);
        #endregion

        #region PritaLio Paths
        /// <summary>
        /// Fixed root for the clipboard file and the Temp folder; ClipboardManager builds its path
        /// and watcher from this value.
        /// </summary>
        static string pritaLioDataPath = @"c:\Talvavan\PritaLio";
        //Path for PritaLio Data :c:\Talvavan\PritaLio
        public static string PritaLioDataPath
        {
            get { return pritaLioDataPath; }

        }
        public static string PritaLioTempDataPath
        {
            // Only builds the path; unlike GetPritaLioTemporaryDirectoryPath, it does not create the
            // folder.
            get { return Path.Combine(PritaLioDataPath, "Temp"); }

        }

        #endregion

        #region Temporary File
        /// <summary>
        /// Always the same fixed name, so each run report overwrites the previous temporary command
        /// line file.
        /// </summary>
        public static string GetRunReportTemporaryFilePath()
        {
            //Get pritalio temporary directory path 
            string fullpath = GetPritaLioTemporaryDirectoryPath();
            //combining it to required filename
            string fullFilePath = Path.Combine(fullpath, "TempCommandLine.xml");
            return fullFilePath;
        }

        #endregion

        #region Upper PritaLio Data File Level 
        public static string GetPritaLioTemporaryDirectoryPath()
        {
            //gets temporary directory path
            string fullpath = Path.Combine(PritaLioDataPath, "Temp");
            // CreateDirectory also makes missing parent folders, so this works even when
            // PritaLioDataPath does not exist yet.
            if (!Directory.Exists(fullpath))
            {
                //if not existed try creating temp directory
                Directory.CreateDirectory(fullpath);
            }
            return fullpath;
        }


        #endregion

        /// <summary>
        /// Function to convert the FormatDescriptorStructure.Discriminator to a string.
        /// </summary>
        /// <param name="discriminator">Variable of Type : FormatDescriptorStructure.Discriminator that needs to be converted in form of a string.</param>
        /// <returns>In form of  x1 AND/OR (x2)* ,  x1 AND/OR (x2) and x1 AND/OR x2 </returns>
        public static string DiscrimnatorToString(Discriminator discriminator)
        {
            // A null discriminator yields an empty string rather than an exception.
            String tempString = string.Empty;
            List<String> recursiveDisArraysString = new List<string>();
            if (discriminator != null)
            {
                // A leaf with no children and no filters prints just its id and optional value.
                if(discriminator.Discriminator1.Count()==0 && discriminator.Filter.Count()==0)
                {
                    // Count() here needs Discriminator1 and Filter to be non-null sequences; a
                    // null one throws.
                    return GetDiscriminatorString(discriminator);
                }
                if (discriminator.Discriminator1.Count() > 0)
                {
                    // Child discriminators and filters are ORed together and the group is ANDed
                    // with this node. Example: node A with children B and C gives "A AND  ( B OR C
                    // ) ".
                    string DisString =
                        DiscriminatorArrayToString(discriminator.Discriminator1);
                    // Empty results are skipped so that no stray " OR " joins an empty part.
                    if(!String.IsNullOrEmpty(DisString))
                    recursiveDisArraysString.Add(DisString);
                }
                if(discriminator.Filter.Count()>0)
                {
                    string Filterstring = DiscriminatorArrayToString(discriminator.Filter);
                    if(!String.IsNullOrEmpty(Filterstring))
                    recursiveDisArraysString.Add(Filterstring);
                }
                string str= String.Join(" OR ", recursiveDisArraysString.ToArray());
                // Parentheses are added only when the joined part has an operator. The test is a
                // plain substring match, so an id or value containing "AND" or "OR" also gets
                // parentheses.
                if(str.Contains("AND") || str.Contains("OR"))
                tempString = GetDiscriminatorString(discriminator) +
                    " AND  ( " + str+ " ) ";
                else tempString = GetDiscriminatorString(discriminator) +
                    " AND " + str;

            }
            return tempString;
        }
        /// <summary>
        /// function that returns simple string from Discriminator Object
        /// </summary>
        /// <param name="dis"></param>
        /// <returns></returns>
        public static string GetDiscriminatorString(Discriminator dis)
        {
            // disValue is printed inside braces only when present; for example id X with value 5
            // gives "X {5} ".
            if (string.IsNullOrEmpty(dis.disValue))
            {
                return dis.id;
            }
            else
                return dis.id + " {" + dis.disValue + "} ";
        }
        /// <summary>
        /// function to convert discriminator/filter array into string
        /// discriminators in same array are suceeded with OR
        /// </summary>
        /// <param name="discriminatorArray"></param>
        /// <returns></returns>
        public static string DiscriminatorArrayToString(IEnumerable<Discriminator> discriminatorArray)
        {
            List<string> data = new List<string>();
            foreach (Discriminator disArray in discriminatorArray)
            {
                string str = DiscrimnatorToString(disArray);
                // Compound entries are wrapped in parentheses so the outer OR cannot change their
                // grouping.
                if (str.Contains("AND") || str.Contains("OR")) str = " ( " + str + " ) ";
                data.Add(str);
            }
            // An empty sequence gives an empty string, which the caller then leaves out.
            return String.Join(" OR ", data.ToArray());
        }
        /// <summary>
        /// Only OneWay multibindings are refreshed; single bindings and other modes are ignored.
        /// </summary>
        internal static void UpdateBindingExpression(DependencyObject depObj, 
            DependencyProperty dependencyProperty, bool isMultiBinding, 
            BindingMode mode)
		{
			if(isMultiBinding)
			{
                // If the property has no multibinding, mbe is null and the call below throws.
                MultiBindingExpression mbe = BindingOperations.GetMultiBindingExpression(depObj, dependencyProperty);
				if (mode == BindingMode.OneWay)
				{
					mbe.UpdateTarget();
				}
			}
		}
        /// <summary>
        /// Checks if Source the file format requirements to be parsed by Report Generation Plugins of PritaLio.
        /// </summary>
        /// <param name="sourceFile">File path of Source File</param>
        /// <returns>True/False depending on if Source File is Format Descriptor XML</returns>
        public static bool IsFormatDescriptorFile(string sourceFile)
        {
            // Only the first 1024 characters are searched, so the root tag must appear near the
            // start of the file.
            return HasText(sourceFile, "<FormatDescriptor");
        }
        /// <summary>
        /// Checks if DataPack.QtmFile matches the file format requirements to be parsed by Report Generation Plugins of PritaLio.
        /// </summary>
        /// <param name="sourceFile">File path of <see cref="RALNOZA.PritaLio.DataFilesDataStructures.DataPack.QtmFile">QtmFile</see></param>
        /// <returns>True/False depending on if <see cref="RALNOZA.PritaLio.DataFilesDataStructures.DataPack.QtmFile">QtmFile</see> is Format Descriptor XML</returns>
        public static bool IsQtmFile(string sourceFile)
        {
            // The match ignores case and is not anchored to the root element; "<ROOT" anywhere in
            // the first block counts.
            return HasText(sourceFile,"<ROOT");
        }
        /// <summary>
        /// Checks if the given <see cref="System.IO.File">File</see> has given <paramref name="text"/> in it's Root node.
        /// </summary>
        /// <param name="filePath">Path of the file to be checked</param>
        /// <param name="text">Text to be found</param>
        /// <param name="bufferSizeToSearch"></param>
        /// <returns>True/False depending on if the File has given text in it's Root node.</returns>
        static bool HasText(string filePath,string text,int bufferSizeToSearch=1024)
        {
            // The reader is opened outside the try block, so a missing or locked file throws to
            // the caller instead of returning false.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath))
            {
                try
                {
                    char[] buffer = new char[bufferSizeToSearch];
                    // A short file leaves the rest of the buffer as '\0' characters, which cannot
                    // match the search text.
                    sr.ReadBlock(buffer, 0, bufferSizeToSearch);
                    string str = new string(buffer);
                    if (str.ToLower().Contains(text.ToLower()))
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Gets all the Xml Files in the current Directory and its Sub Directory
        /// </summary>
        /// <param name="qtmDir">Current Directory from which we have to do recursive search</param>
        /// <returns>List of Xml filenames as String</returns>
        public static List<FileInfo> GetFilesRecursively(System.IO.DirectoryInfo qtmDir)
        {
            // Recurses into every subfolder and reads them all eagerly into the list; an
            // inaccessible subfolder makes the whole call throw.
            return new List<FileInfo>(qtmDir.EnumerateFiles("*.xml", SearchOption.AllDirectories));
        }
        /// <summary>
        /// Combines Application Folder Path and given Relative Path and Get the Absolute Path
        /// </summary>
        /// <param name="relativePath">Relative Path of the File/Directory from the Application Path</param>
        /// <returns>Absolute Directory Path of the Given Directory/File </returns>
        public static string GetAbsolutePathForCurrentApplicationFile(string relativePath)
        {
            // Resolved against the folder of this assembly, not the current working directory.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), relativePath);
        }
        public static bool IsCurrentPathInReadOnlyDrives(string filePath)
        {
            for (int i = 0; i < Constants.ReadOnlyDrives.Length; i++)
            {
                // This is a case-insensitive substring test, so a path that only contains a listed
                // entry somewhere inside it also counts as read-only.
                if (filePath.ToLower().Contains(Constants.ReadOnlyDrives[i].ToLower()))
                    return true;
            }
            return false;
        }

        ///**************************************** RUN REPORT***********************************************/

        /// <summary>
        /// Checks if Dataminer Exists in any of the locations given in :
        /// <see cref="Constants.DataMinerNetExecutablePathList">DataMinerNetExecutablePathList</see>
        /// </summary>
        /// <returns>Dataminer.exe Path if dataminer exists ,null otherwise</returns>
        public static string GetDataMinerExecutablePath()
        {
            // The first path in list order that exists wins.
            for (int i = 0; i < Constants.DataMinerNetExecutablePathList.Length; i++)
            {
                if (File.Exists(Constants.DataMinerNetExecutablePathList[i]))
                {
                    return Constants.DataMinerNetExecutablePathList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets temporary file path for given extension
        /// e.g: C:\Talvavan\PritaLio\Temp\PritaLio_Temp0.xlsx
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static string GetTempOutputFilePath(string ext)
        {
            string baseName = "PritaLio_Temp";
            try
            {

                if (!Directory.Exists(CommonMethods.PritaLioTempDataPath))
                {
                    Directory.CreateDirectory(CommonMethods.PritaLioTempDataPath);
                    // If the folder had to be created, no earlier files can exist, so numbering
                    // starts at 0.
                    return CommonMethods.PritaLioTempDataPath + @"\" + baseName + "0." + ext;
                }
                // The search pattern can also match names such as PritaLio_TempX.ext; those fail to
                // parse below and are skipped.
                string[] files = Directory.GetFiles(CommonMethods.PritaLioTempDataPath, baseName + "*." + ext);
                int max = 0;
                // Prefix length used to cut out the number. Example: ...\PritaLio_Temp7.xlsx with ext
                // "xlsx" leaves "7", and the result is ...\PritaLio_Temp8.xlsx.
                int headerLength = (CommonMethods.PritaLioTempDataPath + @"\" + baseName).Length;
                int count;
                foreach (string file in files)
                {
                    count = 0;
                    // Drops the prefix and the "." + ext suffix, leaving the numeric part.
                    if (int.TryParse(file.Substring(headerLength, file.Length - (headerLength + ext.Length + 1)), out count))
                    {
                        max = (count > max) ? count : max;
                    }
                }

                // The next name is only computed, not reserved, so two callers at once can get the
                // same path.
                return CommonMethods.PritaLioTempDataPath + @"\" + baseName + (max + 1).ToString() + "." + ext;
            }
            catch (Exception)
            {
                // Any file system failure makes the method return null instead of throwing.
                return null;
            }
        }


        ///**************************************** E2P***********************************************/


        /// <summary>
        /// Gets FormatDescriptor from given File path
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static FormatDescriptor GetFormatDescriptorForE2P(string filePath)
        {
            // A null or blank path returns null instead of being passed on to the reader.
            if (!string.IsNullOrWhiteSpace(filePath))
            {
                return FormatDescriptor.ReadFormatDescriptor(filePath);
            }
            return null;
        }

        ///**************************************** Email***********************************************/

        /// <summary>
        /// Uses Shell Execute API to launch email client
        /// </summary>
        /// <param name="emailAddress"></param>
        public static void LaunchEmailClient(string emailAddress)
        {
            // The final argument 4 is the native show-window code passed through unchanged.
            ShellExecute(IntPtr.Zero, "open", emailAddress, string.Empty, string.Empty, 4);
        }


        //***************************************Kill Excel PowerPoint Dataminer********************************************/

        /// <summary>
        /// Find and kill the specific process given as paramaeter
        /// </summary>
        /// <param name="name"></param>
        /// <param name="kill"></param>
        /// <returns></returns>
        private static int FindAndKill(string name, bool kill = false)
        {

            int count = 0;
            int errorCount = 0;
            int successCount = 0;

            foreach (Process p in Process.GetProcesses())
            {
                // Prefix match, case-sensitive, so "EXCEL" also counts any process whose name
                // begins with EXCEL.
                if (p.ProcessName.StartsWith(name))
                {
                    ++count;
                    if (kill)
                    {
                        try
                        {
                            p.Kill();
                            ++successCount;
                        }
                        catch (Exception)
                        {
                            ++errorCount;
                        }
                    }
                }
            }
            // Returns the number of matches, not the number killed; a failed kill is still
            // included in the count.
            return count;
        }

        /// <summary>
        /// Kills all PritaLio supported applications.
        /// </summary>
        /// <param name="getPermission">This flag decides whether PritaLio needs user permission</param>
        /// <param name="recommend">this flag decides whether by the detection of any of the supported application ,PritaLio needs to get the 
        /// confirmation from user if its okay for killing the process or not</param>
        public static void KillAll(bool getPermission = true, bool recommend = false)
        {

            // Process name prefixes, matched by prefix in FindAndKill.
            string[] names = { "EXCEL", "POWERPNT", "DataMiner" };

            if (recommend)
            {
                string s = "";
                string s1 = "";
                bool[] flag = { false, false, false };
                int i;
                for (i = 0; i < names.Length; ++i)
                {
                    s1 = names[i];
                    // With kill left false, this call only counts matches.
                    int res = FindAndKill(s1);
                    if (res > 0)
                    {
                        if (s != "") s += ", ";
                        s += s1 + "(" + res + ") ";
                        // Records which names were found so that only those are closed after the
                        // user agrees.
                        flag[i] = true;
                    }
                }
                if (s != "")
                {
                    // Outside SUITE mode no question is asked and the found processes are closed
                    // directly.
                    if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.GUI)
                    {
                        MessageBoxResult result =
                            MessageBox.Show(
                            "PritaLio has detected[ " + s + "]running on this computer. It is highly recommended that you close all running instances. \nDo you want PritaLio to close them for you? Please save all your work before continuing.",
                            "PritaLio Warning", MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.Yes);
                        if (result == MessageBoxResult.No)
                        {
                            return;
                        }

                    }
                    // The user has already agreed once, so KillProcess must not ask again for each
                    // name.
                    getPermission = false;
                    for (i = 0; i < names.Length; ++i)
                    {
                        s1 = names[i];
                        if (flag[i])
                        { 
                            KillProcess(s1,getPermission);
                        }
                    }
                    return;

                }
            }
            else
            {
                // Without recommend, each name gets its own prompt when getPermission is true.
                foreach (string s1 in names)
                {
                    KillProcess(s1,getPermission);
                }
            }
        }
        
        /// <summary>
        /// Kills the given Process name. if user permission is needed, it asks for permission to kill other wise it will silently kills all processes
        /// without permission.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="getPermission"></param>
        public static void KillProcess(string name, bool getPermission =true)
        {
            if (getPermission)
            {
                // Counts first so the prompt can show how many instances will be closed.
                int count = FindAndKill(name);
                if (count > 0)
                {
                    // Only SUITE mode asks the user; other modes kill without asking even though
                    // permission was requested.
                    if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.GUI)
                    {
                        MessageBoxResult result =
                            MessageBox.Show("PritaLio will now kill all running instances of <" + name + "(" + count +
                                            ")> on this computer. Please save all your work. \nDo you want to continue?",
                                            "PritaLio Warning", MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No);
                        if (result == MessageBoxResult.Yes)
                        {
                            FindAndKill(name, true);
                        }
                    }
                    else
                        FindAndKill(name, true);
                }
            }
            else
            {
                FindAndKill(name, true);
            }
        }
    }
    #endregion
}
