/*
 * Keeps a ProductSetup object graph that is read from and written to an XML file with
 * XmlSerializer, and exposes its nested sections through pass-through properties. Load
 * deserializes the file, takes ProductName from the file name and, if the configured QSPR
 * executable is missing, tries GetQsprExecutablePathFromRegistry. LoadVerifyProductConfigurations
 * then repairs or checks the paths and timeout, and writes the result back through Save before
 * OnLoad is raised. CreateDefaultProductSetupXml fills the same graph with defaults and writes a
 * new file. The productSetup and filename fields are shared state: Save with no argument writes to
 * whichever file was last loaded or saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RALNOZA.OldConfig;
using Microsoft.Win32;

public class ProductConfigManager
{
    public delegate void LoadEvent();

    private const string XTT_TIMEOUT = "XTT_TIMEOUT";
    private const string XTT_TIMEOUT_OFFSET = "XTT_TIMEOUT_OFFSET";
    private const string BINARY_IMAGE_FOLDER_PATH = "BINARY_IMAGE_FOLDER_PATH";

    /// <summary>
    /// Path of the last file that Load or Save completed with; a Save call with no argument writes
    /// here.
    /// </summary>
    private string filename = "";

    /// <summary>
    /// Load replaces this whole graph, so a reference taken before a Load still points to the old
    /// settings.
    /// </summary>
    public ProductSetup productSetup;

    /// <summary>
    /// Raised at the very end of Load, after verification and the write-back have succeeded; an
    /// exception thrown by a handler is wrapped by Load's catch like any other load failure.
    /// </summary>
    public ProductConfigManager.LoadEvent OnLoad;

    /// <summary>
    /// Builds empty sections so the pass-through properties can be used before any file is loaded;
    /// the one-element arrays hold a null entry, which GetGlobalVariables skips.
    /// </summary>
    public ProductConfigManager()
    {
        productSetup = new ProductSetup();
        productSetup.GeneralProductSetup = new GeneralProductSetupType();
        productSetup.QSPRSetup = new QSPRSetupType();
        productSetup.QSPRSetup.TestTreeSetup = new TestTreeSetupType();
        productSetup.QSPRSetup.TestTreeSetup.GlobalVariables = new GlobalVariableType[1];
        productSetup.QFILSetup = new QFILSetupType();
        productSetup.QFILSetup.RawProgramAndPatchFiles = new RawprogramAndPatchFileName[1];
    }

    /// <summary>
    /// Any failure in Load propagates out of this constructor, so no half-built manager is
    /// returned.
    /// </summary>
    public ProductConfigManager(string filename)
        : this()
    {
        this.Load(filename);
    }

    /// <summary>
    /// Values CreateDefaultProductSetupXml writes into a new file; TEST_TREE_TIMEOUT and
    /// QSPR_TREE_PATH equal the fallbacks that LoadVerifyProductConfigurations applies to a bad
    /// timeout or a missing test tree.
    /// </summary>
    public struct ProductConfigDefaultValues
    {
        public const int NUMBER_OF_PANELS = 8;
        public const int NUMBER_OF_COLUMNS = 4;
        public const bool START_QSPR_AT_START = false;
        public const bool GET_SERIAL_FROM_QSPR = true;
        public const bool USE_USB_SIMULATOR = false;
        public const String APPLICATION_TITLE = "QMSCT";
        public const int TEST_TREE_TIMEOUT = 500;
        public const String QSPR_TREE_PATH = @"C:\Talvavan\QSPR\Samples\TestTree\RestartTree.xtt";
        public const String IMAGE_PATH = @"C:\SwImages";
        public const String APP_LANGUAGE = "ENGLISH";
        public const String DOWNLOAD_ENGINE = "QSPR";
        public const String CONTENTS_XML = "contents.xml";
        public const int NUMBER_OF_GLOBAL_VARIABLES = 1;
        public const int NUMBER_OF_PROGRAMMING_AND_PATCH_FILES = 1;
        public const String RAWPROGRAM_XML = "rawprogram_unsparse.xml";
        public const String PATCH_XML = "patch0.xml";
        public const String PROGRAMMER = @"prog_emmc_firehose_8x26.mbn";
        public const string ROOTFOLDER = @"C:\Talvavan\SWDL\";
        public const string STATION_CONFIG = "SWDL.scfg";
    }//struct

    public string StationConfigName
    {
        get { return productSetup.GeneralProductSetup.StationConfigName; }
        set { productSetup.GeneralProductSetup.StationConfigName = value; }
    }
    public string Filename 
    {
        get { return filename; }
        set { filename = value; }
    } 
    public string ProductName 
    {
        get { return productSetup.GeneralProductSetup.ProductName; }
        set { productSetup.GeneralProductSetup.ProductName = value; }
    }
    public string DownloadEngine
    {
        get { return productSetup.GeneralProductSetup.DownloadEngine; }
        set { productSetup.GeneralProductSetup.DownloadEngine = value; }
    }
    public string Image 
    {
        // Maps to BinaryImageFolderPath; verification creates this folder if it does not exist.
        get { return productSetup.GeneralProductSetup.BinaryImageFolderPath; }
        set { productSetup.GeneralProductSetup.BinaryImageFolderPath = value; }
    }
    public string Programmer 
    {
        get { return productSetup.GeneralProductSetup.Programmer; }
        set { productSetup.GeneralProductSetup.Programmer = value; } 
    }
    public int ConnectDelayMs 
    {
        get { return productSetup.QSPRSetup.ConnectDelayMs; }
        set { productSetup.QSPRSetup.ConnectDelayMs = value; } 
    }
    public int ConnectTries
    {
        get { return productSetup.QSPRSetup.ConnectTries; }
        set { productSetup.QSPRSetup.ConnectTries = value; } 
    }
    public string QSPRExecutablePath 
    {
        get { return productSetup.QSPRSetup.QSPRExecutablePath; }
        set { productSetup.QSPRSetup.QSPRExecutablePath = value; } 
    }
    public string TestTreePath 
    {
        get { return productSetup.QSPRSetup.TestTreeSetup.TestTreePath; }
        set { productSetup.QSPRSetup.TestTreeSetup.TestTreePath = value; } 
    }
    public string TestTreeTitle
    {
        get { return productSetup.QSPRSetup.TestTreeSetup.Title; }
        set { productSetup.QSPRSetup.TestTreeSetup.Title = value; } 
    }
    public bool ShowQSPRStartStopMessages 
    {
        get { return productSetup.QSPRSetup.ShowQSPRStartStopMessages; }
        set { productSetup.QSPRSetup.ShowQSPRStartStopMessages = value; } 
    }
    public bool KillQSPRImmediatelyOnTimeout 
    {
        get { return productSetup.QSPRSetup.TestTreeSetup.KillQSPRImmediatelyOnTimeout; }
        set { productSetup.QSPRSetup.TestTreeSetup.KillQSPRImmediatelyOnTimeout = value; }
    }
    public int TestTreeTimeoutSeconds 
    {
        get { return productSetup.QSPRSetup.TestTreeSetup.TestTreeTimeoutSeconds; }
        set { productSetup.QSPRSetup.TestTreeSetup.TestTreeTimeoutSeconds = value; } 
    }
    public GlobalVariableType[] GlobalVariables
    {
        get { return productSetup.QSPRSetup.TestTreeSetup.GlobalVariables; }
        set { productSetup.QSPRSetup.TestTreeSetup.GlobalVariables = value; } 
    }
    public string ContentsFile 
    {
        get { return productSetup.QFILSetup.ContentsFilePath; }
        set { productSetup.QFILSetup.ContentsFilePath = value; } 
    }
    public RawprogramAndPatchFileName[] Rawprogramfiles 
    { 
        get { return productSetup.QFILSetup.RawProgramAndPatchFiles; }
        set { productSetup.QFILSetup.RawProgramAndPatchFiles = value; } 
    }
    /// <summary>
    /// Runs after deserialization with filename already set, and ends by saving, so any corrections
    /// it makes are written back into the same file.
    /// </summary>
    private void LoadVerifyProductConfigurations()
    {
        try
        {
            if (!File.Exists(this.QSPRExecutablePath))
            {
                // Tries the other Program Files folder once, e.g. C:\Program Files\Q\qspr.exe
                // becomes C:\Program Files (x86)\Q\qspr.exe; the first test cannot match an (x86)
                // path because "Files (" follows there, not "Files\".
                if (this.QSPRExecutablePath.Contains(@"\Program Files\"))
                {
                    this.QSPRExecutablePath = this.QSPRExecutablePath.Replace(@"\Program Files\", @"\Program Files (x86)\");
                }
                else if (this.QSPRExecutablePath.Contains(@"\Program Files (x86)\"))
                {
                    this.QSPRExecutablePath = this.QSPRExecutablePath.Replace(@"\Program Files (x86)\", @"\Program Files\");
                }
                if (!File.Exists(this.QSPRExecutablePath))
                {
                    throw new Exception(MultiLanguageManger.CommonResource.BoxMsgQsprNotFound + " " + this.QSPRExecutablePath);
                }
            }
            // The stored path may be wrapped in double quotes; only this stripped copy is checked
            // for existence, and the stored value keeps its quotes.
            string testTree = TestTreePath;
            if(testTree.StartsWith("\"") && testTree.EndsWith("\""))
            {
                // E.g. a 10-character quoted value yields Substring(1, 8), dropping the first and
                // last character.
                testTree = testTree.Substring(1, testTree.Length-2); //Remove quotes
            }
            if (!File.Exists(testTree))
            {
                // Only if the built-in sample tree also exists is the configured path replaced;
                // otherwise loading fails.
                if (!File.Exists(@"C:\Talvavan\QSPR\Samples\TestTree\RestartTree.xtt"))
                {
                    throw new Exception(MultiLanguageManger.CommonResource.BoxMsgTreeNotFound + @" C:\Talvavan\QSPR\Samples\TestTree\RestartTree.xtt");
                }

                // Shows a modal message box, so loading blocks until the user closes it.
                System.Windows.Forms.MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgTreeNotFound + " " + this.TestTreePath + "\n" +
                    MultiLanguageManger.CommonResource.BoxMsgTreeChanged + 
                    "\nC:\\Talvavan\\QSPR\\Samples\\TestTree\\RestartTree.xtt");
                TestTreePath = @"C:\Talvavan\QSPR\Samples\TestTree\RestartTree.xtt";

                testTree = TestTreePath;
                if (testTree.StartsWith("\"") && testTree.EndsWith("\""))
                {
                    testTree = testTree.Substring(1, testTree.Length - 2); //Remove quotes
                }
            }

            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(this.Image))
            {
                Directory.CreateDirectory(this.Image);
            }

            // Zero or negative timeouts are replaced with 500 after the user is notified.
            if (this.TestTreeTimeoutSeconds < 1)
            {
                System.Windows.Forms.MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgInvalidTimeout);
                this.TestTreeTimeoutSeconds = 500;
            }

            // Saves even when nothing changed, so loading always rewrites the file.
            Save();
        }
        catch (Exception e)
        {
            // The localized format receives the file name, the exception source and its message;
            // Load wraps this exception once more.
            throw new Exception(String.Format(MultiLanguageManger.CommonResource.ErrMsgLoadConfigFileFailed, this.filename, e.Source, e.Message));
        }
    }
    /// <summary>
    /// Reads the XML into productSetup, fills derived values, verifies, saves and finally raises
    /// OnLoad; every failure after the stream is opened surfaces as one wrapped Exception.
    /// </summary>
    public void Load(string filename)
    {
        bool isFileExist = File.Exists(filename);
        if (!isFileExist)
            throw new Exception(filename + " not exists!!");

        // Opened read-only, and other readers are allowed while it is open.
        FileStream configFileStream = new FileStream(filename,
          FileMode.Open, FileAccess.Read, FileShare.Read);

        try
        {
            XmlSerializer CfgSerializer = new XmlSerializer(typeof(ProductSetup));
            this.productSetup = (ProductSetup)CfgSerializer.Deserialize(configFileStream);
            this.filename = filename;
            // The product name always comes from the file name, e.g. C:\cfg\Board7.xml gives
            // Board7, overriding any name stored in the XML.
            this.ProductName = Path.GetFileNameWithoutExtension(filename);

            //Find qspr path
            if (!System.IO.File.Exists(this.QSPRExecutablePath))
            {
                // The lookup returns null on failure, and File.Exists(null) is false, so the
                // configured path is kept in that case.
                string qsprPath = GetQsprExecutablePathFromRegistry();
                if (File.Exists(qsprPath))
                {
                    this.QSPRExecutablePath = qsprPath;
                }
            }

            // Must close before verification because Save reopens this same file with
            // FileMode.Create for writing, which an open read handle would block; closing again in
            // finally is harmless.
            configFileStream.Close();

            LoadVerifyProductConfigurations();

            //Call back for library to update any dependencies
            if (OnLoad != null)
            {
                OnLoad();
            }
        }
        catch (Exception e)
        {
            // Only the message text of the inner exception is carried over.
            throw new Exception("Unable to read product configuration file. "+ filename + " Exception: " + e.Message);
        }
        finally
        {
            configFileStream.Close();
        }
    }
    /// <summary>
    /// Passing a different name works as "save as": both filename and ProductName switch to the new
    /// file.
    /// </summary>
    public void Save(string filename = null)
    {
        if (filename == null)
            filename = this.filename;

        // ProductName is set before writing, so the saved XML always carries the target file's
        // base name.
        this.ProductName = Path.GetFileNameWithoutExtension(filename);

        FileStream configFileStream = new FileStream(filename,
            FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
        try
        {
            XmlSerializer CfgSerializer = new XmlSerializer(typeof(ProductSetup));
            CfgSerializer.Serialize(configFileStream, this.productSetup);
            // Updated only after serialization succeeds.
            this.filename = filename;
        }
        catch (Exception e)
        {
            throw new Exception("Unable to save product configuration file. " + filename + "Exception: " + e.Message);
        }
        finally
        {
            configFileStream.Close();
        }
    }

    /// <summary>
    /// Overwrites fields of the current graph in place but leaves filename and ProductName
    /// untouched, so a later Save with no argument still targets the previously used file.
    /// </summary>
    public void CreateDefaultProductSetupXml(string filename)
    {
        XmlSerializer newCfgSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ProductSetup));

        productSetup.GeneralProductSetup.Programmer = ProductConfigDefaultValues.PROGRAMMER;
        productSetup.GeneralProductSetup.BinaryImageFolderPath = ProductConfigDefaultValues.IMAGE_PATH;
        productSetup.GeneralProductSetup.DownloadEngine = ProductConfigDefaultValues.DOWNLOAD_ENGINE;
        productSetup.GeneralProductSetup.StationConfigName = ProductConfigDefaultValues.STATION_CONFIG;

        // On 64-bit Windows, QSPR is expected under the 32-bit Program Files (x86) folder.
        if (Environment.Is64BitOperatingSystem)
        {
            productSetup.QSPRSetup.QSPRExecutablePath = 
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) 
                + @"\Qualcomm\ELBERIA\bin\qspr.exe";
        }
        else
        {
            productSetup.QSPRSetup.QSPRExecutablePath = 
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) 
                + @"\Qualcomm\ELBERIA\bin\qspr.exe";
        }

        productSetup.QSPRSetup.TestTreeSetup.TestTreePath = ProductConfigDefaultValues.QSPR_TREE_PATH;
        productSetup.QSPRSetup.TestTreeSetup.TestTreeTimeoutSeconds = ProductConfigDefaultValues.TEST_TREE_TIMEOUT;
        // One slot with a null entry; GetGlobalVariables ignores it.
        productSetup.QSPRSetup.TestTreeSetup.GlobalVariables = new GlobalVariableType[ProductConfigDefaultValues.NUMBER_OF_GLOBAL_VARIABLES];

        productSetup.QFILSetup.ContentsFilePath = ProductConfigDefaultValues.CONTENTS_XML;
        // Each slot gets the same default rawprogram and patch file names.
        productSetup.QFILSetup.RawProgramAndPatchFiles = new RawprogramAndPatchFileName[ProductConfigDefaultValues.NUMBER_OF_PROGRAMMING_AND_PATCH_FILES];
        for (int i = 0; i < ProductConfigDefaultValues.NUMBER_OF_PROGRAMMING_AND_PATCH_FILES; i++)
        {
            productSetup.QFILSetup.RawProgramAndPatchFiles[i] = new RawprogramAndPatchFileName();
            productSetup.QFILSetup.RawProgramAndPatchFiles[i].RawProgramFile = ProductConfigDefaultValues.RAWPROGRAM_XML;
            productSetup.QFILSetup.RawProgramAndPatchFiles[i].PatchFile = ProductConfigDefaultValues.PATCH_XML;
        }

        //Returns the directory path in the string form
        string dirPath = Path.GetDirectoryName(filename);
        // A bare file name yields an empty directory path, which is the current folder.
        if (!string.IsNullOrEmpty(dirPath) && !Directory.Exists(dirPath))
        { 
            Directory.CreateDirectory(dirPath);
        }
        // File.Create truncates or creates the file.
        StreamWriter newConfigStreamWriter = new StreamWriter(File.Create(filename));
        newCfgSerializer.Serialize(newConfigStreamWriter, productSetup);
        newConfigStreamWriter.Close();
    }

    //Looks up the values of the global variables by name
    public Dictionary<string, string> GetGlobalVariables()
    {
        // Null entries are skipped; a repeated name makes Dictionary.Add throw ArgumentException,
        // and a null name throws ArgumentNullException.
        Dictionary<string, string> globalDict = new Dictionary<string, string>();
        foreach (GlobalVariableType g in this.productSetup.QSPRSetup.TestTreeSetup.GlobalVariables)
        {
            if (g == null)
                continue;
            globalDict.Add(g.Name, g.Value);
        }

        return globalDict;
    }

    /// <summary>
    /// Looks first for qspr.exe beside this assembly, then next to the DLL registered for the
    /// QSPR3.Application COM class, and returns null on any failure, including missing registry
    /// keys that cause NullReferenceException.
    /// </summary>
    public String GetQsprExecutablePathFromRegistry()
    {
        try
        {
            //First look for QSPR in current directory.
            string currentPath = this.GetType().Assembly.Location;
            string workingDir = System.IO.Directory.GetParent(currentPath).FullName;
            string tryQsprPath = Path.Combine(workingDir, "qspr.exe");
            if (File.Exists(tryQsprPath))
            {
                return tryQsprPath;
            }

            RegistryKey root = Registry.ClassesRoot;
            // The default value of this key holds the CLSID used in the lookups below.
            RegistryKey clsid = root.OpenSubKey(@"QSPR3.Application\CLSID");
            String RegKey = clsid.GetValue("").ToString();

            // The Wow6432Node registration is tried before the plain CLSID key.
            RegistryKey regKeyValues = root.OpenSubKey(@"Wow6432Node\CLSID\" + RegKey + @"\InprocServer32"); //64-bit
            if (regKeyValues == null)
            {
                regKeyValues = root.OpenSubKey(@"CLSID\" + RegKey + @"\InprocServer32"); //32-bit
            }
            string qsprDllPath = regKeyValues.GetValue("CodeBase").ToString();

            System.Uri uri = new System.Uri(qsprDllPath);

            // remove dll's file name, so the folder is rest
            workingDir = System.IO.Directory.GetParent(uri.LocalPath).FullName;
            tryQsprPath = Path.Combine(workingDir, "qspr.exe");

            if (File.Exists(tryQsprPath))
            {
                return tryQsprPath;
            }
            else
            {
                return null;
            }
        }
        catch
        {
            return null;
        }
    }
}//class
