/*
 * Shared static helpers for the interface layer. CommonFunctions builds and cleans the data and
 * temp folders, picks numbered temp file names, detects file types from their first characters,
 * serializes objects as XML, binary or data contract, kills processes and reads command-line
 * values. Constants holds the settable mode, main window and data path, plus the folder paths
 * derived from them. Extensions adds a null-tolerant ForEach and collection helpers. Temp paths
 * come from CommonFunctions' own fixed data path, but CreatePritaLioDirectories and the plugin
 * settings path use Constants.PritaLioDataPath, so setting the latter does not move the Temp
 * folder. In command-line mode ClosePritaLioInCommandLineMode raises ReportGenerated, which
 * callers watch to decide when to shut down.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Xml.XPath;
using RALNOZA.PritaLio.PritaLioInterface;
using System.Threading.Tasks;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    public static class CommonFunctions
    {
        private static Action<FileInfo> PritaLioPluginNotAvailableDelegate;
        //When PritaLio ran on command line we need to have a flag when report is generated
        //so that we can shutdown the PritaLio . m_ReportGenerated is sset when report is
        //generated or come out because of an error in command line arguments
        public static bool ReportGenerated = false;
        /// <summary>
        /// Fixed root for every Temp path in this class; unlike Constants.PritaLioDataPath it has
        /// no setter.
        /// </summary>
        private static string pritaLioDataPath = @"c:\Talvavan\PritaLio";

        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern IntPtr ShellExecute(
            IntPtr hwnd,
            string lpOperation,
            string lpFile,
            string lpParameters,
            string lpDirectory,
            int nShowCmd);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeConsole();

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(String strClassName, string strWindowName);

        [DllImport("user32.dll", EntryPoint = "SetActiveWindow", SetLastError = true)]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        public static string PritaLioDataPath
        {
            get { return pritaLioDataPath; }
        }

        public static string PritaLioTempDataPath
        {
            // Only builds the path; unlike GetPritaLioTemporaryDirectoryPath it never creates the
            // folder.
            get { return Path.Combine(PritaLioDataPath, "Temp"); }
        }

        /// <summary>
        /// Creates the PritaLio specific folders.
        /// </summary>
        public static void CreatePritaLioDirectories()
        {
            // The two folders are independent: the data root is a fixed location, while the
            // plugins folder sits beside the application folder rather than under this root.
            if (!Directory.Exists(Constants.PritaLioDataPath))
            {
                // C:\Talvavan\PritaLio\
                Directory.CreateDirectory(Constants.PritaLioDataPath);
            }

            //PritaLio plugins directory
            if (!Directory.Exists(Constants.PluginsFolderPath))
            {
                Directory.CreateDirectory(Constants.PluginsFolderPath);
            }
        }

        /// <summary>
        /// Function to return a run report file path
        /// .\Temp\TempCommandLine.xml
        /// </summary>
        /// <returns>File Name</returns>
        public static string GetRunReportTemporaryFilePath()
        {
            // Going through GetPritaLioTemporaryDirectoryPath makes sure the Temp folder exists.
            // The file name is fixed, so every caller shares and overwrites the same file.
            string tempDir = GetPritaLioTemporaryDirectoryPath();
            return Path.Combine(tempDir, "TempCommandLine.xml");
        }

        /// <summary>
        /// Function to return the a PritaLio temporary file path
        /// The file name is the next free number appended to the default name
        /// .\PritaLio_Temp1.cxml
        /// </summary>
        /// <returns>File Name</returns>
        public static string GetTempOutputFilePath(string ext)
        {
            string initialName = "PritaLio_Temp";
            try
            {
                //if the directory does not exists directly pass the first file name
                if (!Directory.Exists(PritaLioTempDataPath))
                {
                    // A newly created folder holds no temp files, so numbering starts at 0 here.
                    // When the folder exists but holds no matching file, the loop below leaves
                    // maxTempID at 0 and the first name ends in 1.
                    Directory.CreateDirectory(PritaLioTempDataPath);
                    return PritaLioTempDataPath + @"\" + initialName + "0." + ext;
                }
                //Get the list of all file in the directory starting with initialName
                string[] tempFileList = Directory.GetFiles(PritaLioTempDataPath, initialName + '*' + '.' + ext);
                int maxTempID = 0;
                // Length of the fixed prefix "<temp folder>\PritaLio_Temp"; the number lies
                // between this prefix and ".ext".
                int indexLen = (PritaLioTempDataPath + @"\" + initialName).Length;
                foreach (string fileName in tempFileList)
                {
                    int currTempID = 0;
                    //For each file extract the FileNumber i.e PritaLio_Temp0.cxml then find no 0 by getting 7 (Temp) + 1 (index) + 0 chars from end
                    if (int.TryParse(fileName.Substring(indexLen, fileName.Length - (indexLen + ext.Length + 1)), out currTempID))
                    {
                        maxTempID = currTempID > maxTempID ? currTempID : maxTempID;
                    }
                }
                //increment FileNumber and format the file
                return PritaLioTempDataPath + @"\" + initialName + Convert.ToString((maxTempID + 1)) + "." + ext;
            }
            catch (Exception)
            {
                // Any I/O failure, such as a folder that cannot be created or listed, yields null,
                // so callers must check the result.
                return null;
            }
        }

        /// <summary>
        /// This function will clean up the PritaLio temporary folder by deleting files older than
        /// PritaLioGlobalInformation.PritaLioTempFolderCleanupDays days. This is an asynchronous away on UI and is performed on 
        /// logon to QNavi
        /// </summary>
        public static void CleanupTemporaryFolder()
        {
            string pritaLioTempDir = GetPritaLioTemporaryDirectoryPath();
            Action<string, TimeSpan> cleanupTempFolderAction = CleanupPritaLioTempFolder;
            // The number of whole days comes from
            // PritaLioGlobalInformation.PritaLioTempFolderCleanupDays. A value of 0 makes every
            // file last written before now eligible for deletion.
            TimeSpan cleanUpDuration = new TimeSpan(PritaLioGlobalInformation.PritaLioTempFolderCleanupDays, 0, 0, 0);
            // The work runs on a thread-pool task and this method returns at once. Exceptions
            // raised inside the task do not reach the caller.
            Task.Factory.StartNew(() => { cleanupTempFolderAction(pritaLioTempDir, cleanUpDuration); });
        }

        /// <summary>
        /// Delete files from the QNavi temp folder which are N days older
        /// </summary>
        /// <param name="path">Temp folder</param>
        /// <param name="duration">Duration N</param>
        private static void CleanupPritaLioTempFolder(string path, TimeSpan duration)
        {
            if (Directory.Exists(path))
            {
                DirectoryInfo tempDir = new DirectoryInfo(path);
                FileInfo[] files = tempDir.GetFiles();
                // A file goes once its last write time plus the duration lies before now; with 7
                // days, a file last written 8 days ago is deleted. GetFiles lists only top-level
                // files, so the Run and Logs subfolders and their contents stay. A delete that
                // throws stops the remaining deletions. ForEach is the extension defined below.
                files.Where(file => file.LastWriteTime.Add(duration) < DateTime.Now).ForEach(file => file.Delete());
            }
        }

        /// <summary>
        /// Unlike PritaLioTempDataPath, this creates the Temp folder when it is missing. Every
        /// caller, including the Constants path getters, can therefore write into the folder
        /// straight away.
        /// </summary>
        public static string GetPritaLioTemporaryDirectoryPath()
        {
            string tempDir = Path.Combine(PritaLioDataPath, "Temp");
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            return tempDir;
        }

        public static bool IsFormatDescriptorFile(string sourceFile)
        {
            return (HasText(sourceFile, "<FormatDescriptor"));
        }

        /// <summary>
        /// A file containing "&lt;ROOT" near its start counts as a Qtm file.
        /// FileSystemItemsGroup.GetFiles uses this check to clear IsSuiteFile.
        /// </summary>
        public static bool IsQtmFile(string sourceFile)
        {
            return (HasText(sourceFile, "<ROOT"));
        }

        public static bool IsFileTypeSupported(string sourceFile)
        {
            return (HasText(sourceFile, "Dataminer.net CSV Format"));
        }

        /// <summary>
        /// Reads at most bufferSizeToSearch characters into a zero-filled block. In a shorter file
        /// the rest of the block stays '\0', which cannot match the text. Both sides are
        /// lower-cased, so "&lt;root" also matches. Read errors return false, but the StreamReader
        /// is opened outside the try, so a missing or locked file throws to the caller.
        /// </summary>
        private static bool HasText(string filePath, string text, int bufferSizeToSearch = 1024)
        {
            using (StreamReader rawFileStreamReader = new StreamReader(filePath))
            {
                try
                {
                    char[] block = new char[bufferSizeToSearch];
                    rawFileStreamReader.ReadBlock(block, 0, bufferSizeToSearch);
                    string firstFewLines = new string(block);
                    if (firstFewLines.ToLower().Contains(text.ToLower()))
                        return true;
                    return false;
                }
                catch { return false; }
            }
        }

        /// <summary>
        /// Returns the .xml files first and the .cxml files after them, so the list is grouped by
        /// extension rather than sorted. A missing folder makes EnumerateFiles throw
        /// DirectoryNotFoundException.
        /// </summary>
        public static List<FileInfo> GetFiles(DirectoryInfo qtmDir, bool includeSubFolders)
        {
            List<FileInfo> allFiles = new List<FileInfo>();
            if (includeSubFolders)
            {
                allFiles.AddRange(qtmDir.EnumerateFiles("*.xml", SearchOption.AllDirectories));
                allFiles.AddRange(qtmDir.EnumerateFiles("*.cxml", SearchOption.AllDirectories));
            }
            else
            {
                allFiles.AddRange(qtmDir.EnumerateFiles("*.xml", SearchOption.TopDirectoryOnly));
                allFiles.AddRange(qtmDir.EnumerateFiles("*.cxml", SearchOption.TopDirectoryOnly));
            }
            return allFiles;
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file. The XML and data-contract writers use the
        /// runtime type of obj, so a derived instance is written with its own members, and obj must
        /// not be null. An unhandled serialization type leaves an empty file. Exceptions propagate
        /// to the caller, unlike in Deserialize.
        /// </summary>
        public static void Serialize<T>(string filePath, T obj, SerializationTypes serialzationType = SerializationTypes.Xml) where T : class
        {
            using (FileStream objectSerializerStream = new FileStream(filePath, FileMode.Create))
            {
                if (serialzationType == SerializationTypes.Xml)
                {
                    XmlSerializer tester = new XmlSerializer(obj.GetType());
                    tester.Serialize(objectSerializerStream, obj);
                }
                else if (serialzationType == SerializationTypes.Binary)
                {
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Serialize(objectSerializerStream, obj);
                }
                else if (serialzationType == SerializationTypes.DataContractSerializer)
                {
                    new System.Runtime.Serialization.DataContractSerializer(obj.GetType()).WriteObject(objectSerializerStream, obj);
                }
                objectSerializerStream.Close();
            }
        }

        /// <summary>
        /// Returns null when the file is missing, when reading throws, or when the result is not a
        /// T. Unlike Serialize, the XML and data-contract readers are built for typeof(T), so the
        /// file must be readable as T.
        /// </summary>
        public static T Deserialize<T>(string filePath, SerializationTypes serialzationType = SerializationTypes.Xml) where T : class
        {
            T obj = null;
            try
            {
                if (File.Exists(filePath))
                {
                    using (FileStream objectDeserializerStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        object result = null;
                        if (serialzationType == SerializationTypes.Xml)
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(T));
                            result = serializer.Deserialize(objectDeserializerStream);
                        }
                        else if (serialzationType == SerializationTypes.Binary)
                        {
                            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            result = formatter.Deserialize(objectDeserializerStream);
                        }
                        else if (serialzationType == SerializationTypes.DataContractSerializer)
                        {
                            result = new System.Runtime.Serialization.DataContractSerializer(typeof(T)).ReadObject(objectDeserializerStream);
                        }
                        objectDeserializerStream.Close();
                        obj = result as T;
                        // The callback lets the loaded object rebuild its state after any of the
                        // three readers. It runs inside the try, so an exception thrown by it also
                        // makes the method return null.
                        if (obj != null && obj is IXmlSerializationCallback)
                        {
                            ((IXmlSerializationCallback)obj).OnXmlDeserialization();
                        }
                    }
                }
            }
            catch (Exception)
            {
                obj = null;
            }
            return obj;
        }

        /// <summary>
        /// XML-only variant for callers that know the type only at run time. The same
        /// null-on-failure rules apply.
        /// </summary>
        public static object Deserialize(string filePath, Type dataType)
        {
            object obj = null;
            try
            {
                if (File.Exists(filePath))
                {
                    using (StreamReader objectDeserializerStream = new StreamReader(filePath))
                    {
                        XmlSerializer serializer = new XmlSerializer(dataType);
                        obj = serializer.Deserialize(objectDeserializerStream);
                        objectDeserializerStream.Close();
                    }
                    if (obj != null && obj is IXmlSerializationCallback)
                    {
                        ((IXmlSerializationCallback)obj).OnXmlDeserialization();
                    }
                }
            }
            catch
            {
                obj = null;
            }
            return obj;
        }

        /// <summary>
        /// Nothing is caught here. Malformed XML throws, wrapped by XmlSerializer in
        /// InvalidOperationException, and a null string makes the StringReader constructor throw.
        /// </summary>
        public static T DeserializeString<T>(string stringToDeserialize) where T : class
        {
            T obj = null;
            using (StringReader objectDeserializerStream = new StringReader(stringToDeserialize))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                object result = serializer.Deserialize(objectDeserializerStream);
                objectDeserializerStream.Close();
                obj = result as T;
                if (obj != null && obj is IXmlSerializationCallback)
                {
                    ((IXmlSerializationCallback)obj).OnXmlDeserialization();
                }
            }
            return obj;
        }

        /// <summary>
        /// The serializer is built for typeof(T), not the runtime type, so a derived instance that
        /// T's serializer does not know makes Serialize throw. StringWriter reports UTF-16, so the
        /// output's XML declaration names utf-16.
        /// </summary>
        public static string SerializeToString<T>(T obj) where T : class
        {
            string value = null;
            using (StringWriter objectSerializerStream = new StringWriter())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(objectSerializerStream, obj);
                objectSerializerStream.Close();
                value = objectSerializerStream.ToString();
            }
            return value;
        }

        /// <summary>
        /// Kills every process whose name starts with the given name
        /// </summary>
        /// <param name="processName"></param>
        public static void KillProcess(string processName)
        {
            Process[] processList = Process.GetProcesses();

            foreach (Process p in processList)
            {
                // The match is a case-insensitive prefix test on ProcessName, which carries no
                // .exe, so "report" also hits "reportviewer". An empty name matches every process.
                // Kill failures, such as access denied or a process that has already exited, are
                // swallowed and the loop continues.
                if (p.ProcessName.ToLower().StartsWith(processName.ToLower()))
                {
                    try
                    {
                        p.Kill();
                    }
                    catch (Exception)
                    { }
                }
            }
            return;
        }

        public static void LaunchEmailClient(string emailAddress)
        {
            // The address is passed to the shell as the file to open, so whichever handler is
            // registered for it starts, for example the one for a mailto: link. The return value
            // is ignored.
            ShellExecute(IntPtr.Zero, "open", emailAddress, string.Empty, string.Empty, 4);
        }

        public static List<string> GetValuesFromXQuery(XPathNavigator xNav, string xQuery)
        {
            List<string> allValues = new List<string>();
            // Select throws XPathException for an invalid expression. Each selected node
            // contributes its string value in document order; no match gives an empty list.
            XPathNodeIterator iter = xNav.Select(xQuery);
            if (iter.Count > 0)
            {
                while (iter.MoveNext())
                    allValues.Add(iter.Current.Value);
            }
            return allValues;
        }

        /// <summary>
        /// Method called to close the PritaLio when in command line mode
        /// </summary>
        public static void ClosePritaLioInCommandLineMode()
        {
            Console.WriteLine("\nExiting from PritaLio-Command Line Mode......");
            // This only sets the flag; the shutdown itself is left to the code that watches
            // ReportGenerated.
            ReportGenerated = true;
        }

        /// <summary>
        /// Gets the command line values in the agiven inex
        /// </summary>
        /// <param name="argKey">If this is passed then we have to check the cmdLineArgsList for this key 
        /// and get the next arg as the parameter</param>
        /// <param name="currentIndex"> If argKey is empty then this should be valid. In this cse we ae going
        /// to gte the next value as value</param>
        /// <returns>string</returns>
        public static string GetCommandLineValue(string argKey, List<string> cmdLineArgsList, int currentIndex = -1)
        {
            string retVal = string.Empty;
            int nextIndex = -1;
            // With args {-queryplugin, Foo} and argKey -queryplugin, IndexOf finds 0, so nextIndex
            // is 1 and "Foo" is returned. Only the first occurrence of the key counts, and the key
            // match is case-sensitive.
            if (currentIndex == -1)
            {
                if (cmdLineArgsList.Contains(argKey))
                {
                    nextIndex = cmdLineArgsList.IndexOf(argKey) + 1;
                }
            }
            else
            {
                // When currentIndex is given, argKey is ignored and the value is simply the next
                // element.
                nextIndex = currentIndex + 1;
            }

            // nextIndex stays -1 when the key is absent, and a key in the last position gives
            // Count; both cases return an empty string.
            if (nextIndex > 0 && nextIndex < cmdLineArgsList.Count)
            {
                retVal = cmdLineArgsList[nextIndex];
            }
            if (!string.IsNullOrEmpty(retVal))
            {
                // An empty char array makes TrimEnd and TrimStart strip white space, so
                // surrounding blanks are removed from the value.
                retVal = retVal.TrimEnd(new char[] { }).TrimStart(new char[] { });
            }
            return retVal;
        }

        /// <summary>
        /// Dealing with recipes as arguments in command line for Data filters. This function will return the values associated for the recipe
        /// </summary>
        /// <param name="argKeyIndex"></param>
        /// <param name="cmdLineArgsList"></param>
        /// <param name="filterValueList"></param>
        /// <returns></returns>
        public static string GetCommandLineValueForDataFilters(int argKeyIndex, List<string> cmdLineArgsList, out List<string> filterValueList)
        {
            string retVal = string.Empty;
            int nextIndex = 0;
            filterValueList = null;

            // argKeyIndex is the position of the filter key; the value is the single argument that
            // follows it.
            nextIndex = argKeyIndex + 1;
            if (nextIndex < cmdLineArgsList.Count)
            {
                // "RecipeA,v1,v2" returns "RecipeA" with filterValueList {v1, v2}. Split always
                // yields at least one element, so the count check always passes, and text without
                // commas gives itself plus an empty list. With no following argument,
                // filterValueList stays null and the result is empty.
                filterValueList = cmdLineArgsList[nextIndex].Split(',').ToList();
                if (filterValueList != null && filterValueList.Count > 0)
                {
                    retVal = filterValueList[0];
                    filterValueList.RemoveAt(0);
                }
            }
            return retVal;
        }
    }

    /// <summary>
    /// Process-wide static settings read by both the GUI and command-line paths; each setter
    /// changes the value for every later caller in the process.
    /// </summary>
    public static class Constants
    {
        private static object mainWindow = null; // object, so that Constants loads where WPF is absent (command-line mode)
        private static bool enableFullPritalio;
        private static PritaLioModes pritaLioMode = PritaLioModes.GUI;
        private static string pritaLioDataPath = @"c:\Talvavan\PritaLio";

        public static Window MainWindow
        {
            get
            {
                // The setter only accepts a Window, so this cast succeeds and null stays null.
                return (Window)mainWindow;
            }
            set
            {
                mainWindow = value;
            }
        }

        public static System.Windows.Threading.Dispatcher MainWindowDispatcher
        {
            // Null until MainWindow is set, as in command-line mode, so callers that marshal to
            // the UI thread must check for null.
            get { return MainWindow != null ? MainWindow.Dispatcher : null; }
        }

        public static PritaLioModes PritaLioMode
        {
            get
            {
                return pritaLioMode;
            }
            set
            {
                pritaLioMode = value;
            }
        }

        public static string PritaLioDataPath
        {
            get
            {
                return pritaLioDataPath;
            }
            set
            {
                pritaLioDataPath = value;
            }
        }

        public static string PluginsFolderPath
        {
            get
            {
                // Resolves to a PritaLioPlugins folder beside the assembly's folder: for
                // C:\App\bin it gives C:\App\bin\..\PritaLioPlugins. Path.Combine does not
                // normalise the "..".
                return Path.Combine(ApplicationFolderPath, @"..\PritaLioPlugins");
            }
        }

        public static string ApplicationFolderPath
        {
            // Uses the location of the assembly running this code, the interface library itself.
            get { return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location); }
        }

        public static string PluginSettingsMainConfigPath
        {
            get
            {
                // Follows the settable Constants.PritaLioDataPath, not the fixed root used for
                // Temp.
                return Path.Combine(PritaLioDataPath, "PritaLioPluginSettings.config");
            }
        }

        public static bool EnableFullPritalio
        {
            get { return enableFullPritalio; }
            set { enableFullPritalio = value; }
        }

        public static int MaxLimitForCommandLineArgs
        {
            get
            {
                return 32699;//In search for the max value found this 
            }
        }

        public static string TempFolderPath
        {
            get
            {
                // Reading this getter creates the Temp folder when it is missing, but not the Run
                // subfolder.
                return Path.Combine(CommonFunctions.GetPritaLioTemporaryDirectoryPath(), "Run");
            }
        }

        public static string CommandLineModeLogFolderPath
        {
            // As with TempFolderPath, only Temp is created; the Logs subfolder is not.
            get { return Path.Combine(CommonFunctions.GetPritaLioTemporaryDirectoryPath(), "Logs"); }
        }

        public static string CommandLineModeConfigfileArg
        {
            // Command-line keys are compared exactly, so case matters, when looked up through
            // GetCommandLineValue.
            get { return "-qmineconfig"; }
        }

        public static string CommandLineModeQueryPlugin
        {
            get { return "-queryplugin"; }
        }

        public static string CommandLineModeResultPlugin
        {
            get { return "-resultplugin"; }
        }

        public static string CommandLineHelpFilePath
        {
            get { return Path.Combine(ApplicationFolderPath, "PritaLio-CommandLineHelp.pdf"); }
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// A null sequence or a null action makes this a no-op instead of throwing; AddRange below
        /// relies on this for a null collection.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            if (enumerable != null)
            {
                foreach (T item in enumerable)
                {
                    if (action != null)
                    {
                        action(item);
                    }
                }
            }
        }

        public static void RemoveAll<T>(this ObservableCollection<T> observableCollection, Predicate<T> match)
        {
            // ToList takes a snapshot first, because removing from the ObservableCollection while
            // enumerating it would throw. Remove drops one equal item per call, but an item
            // present twice appears twice in the snapshot, so all copies go. Each removal raises
            // its own CollectionChanged event.
            List<T> matchedItemsList = observableCollection.ToList().FindAll(match);
            matchedItemsList.ForEach(matchItem => observableCollection.Remove(matchItem));
        }

        public static void AddRange<T>(this SortedSet<T> sortedSet, IEnumerable<T> collection)
        {
            // SortedSet.Add ignores items already present, so duplicates in the collection are
            // dropped silently.
            collection.ForEach(col => sortedSet.Add(col));
        }
    }
}
