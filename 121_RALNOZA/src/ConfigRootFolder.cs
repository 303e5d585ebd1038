/*
 * Locates the folder holding station and product configuration files, keeps its location in the
 * LocalMachine registry, and lists the configurations found there. The constructor resolves the
 * root from the registry or a built-in default, creates it if needed and writes it back, so the
 * registry and the disk agree after construction. ScanDirectoryForProductStationConfigFiles
 * refills the two shared lists and then notifies the assigned handler. The GetFirst methods only
 * read those lists, so they reflect the last scan. The nested handler turns registry failures into
 * null or false instead of exceptions.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

public class ConfigRootFolder
{
    public delegate void ScanConfigRootFolder();
    /// <summary>
    /// Invoked directly at the end of every scan, so a handler must be assigned before
    /// ScanDirectoryForProductStationConfigFiles runs.
    /// </summary>
    public ScanConfigRootFolder OnScanConfigRootFolder;

    public const string PRODUCT_CONFIG = "8x26";
    public const string STATION_CONFIG = "SWDL";

    private const string PRODUCT_EXT = ".pcfg";
    private const string STATION_EXT = ".scfg";

    //DataMembers
    private RegistryHandler registryHandler;
    /// <summary>
    /// Default used only when the registry holds no path to an existing directory.
    /// </summary>
    private string rootDirectory = "C:\\Talvavan\\SWDL";

    /// <summary>
    /// Holds product configuration folder names, not paths; each scan clears and refills it.
    /// </summary>
    private List<string> productConfigFiles;
    /// <summary>
    /// Holds full paths of station files as returned by Directory.GetFiles; each scan clears and
    /// refills it.
    /// </summary>
    private List<string> stationconfigFiles;

    public ConfigRootFolder()
    {
        this.registryHandler = new RegistryHandler();

        // Null when the stored path is missing or unreadable, or points to a directory that no
        // longer exists.
        string registryResult = ReadRootFolderLocationFromRegistry();

        if (registryResult != null)
        {
            rootDirectory = registryResult;
        }

        // Only the default can be missing here, since a registry path is accepted only if it
        // already exists.
        if (!Directory.Exists(this.rootDirectory))
        {
            Directory.CreateDirectory(this.rootDirectory);
        }

        //Write into Registry
        WriteRootFolderLocationIntoRegistry(rootDirectory);

        productConfigFiles = new List<string>();
        stationconfigFiles = new List<string>();
    }

    #region Public Properties
    public List<string> ProductConfigFiles
    {
        get { return this.productConfigFiles; }
        set { this.productConfigFiles = value; }
    }

    public List<string> StationConfigFiles
    {
        get { return this.stationconfigFiles; }
        set { this.stationconfigFiles = value; }
    }

    /// <summary>
    /// Setting this changes where later scans look, but it neither updates the registry nor creates
    /// the folder.
    /// </summary>
    public string RootDirectory
    {
        get { return this.rootDirectory; }
        set { this.rootDirectory = value; }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Station files are collected before product folders. The handler fires only after both lists
    /// are refilled, so it sees both results from the same scan.
    /// </summary>
    public void ScanDirectoryForProductStationConfigFiles()
    {
        // Find configuration files 
        GetStationConfigFiles();
        GetProductConfigs();

        OnScanConfigRootFolder();
    }

    #endregion

    #region Private Method
    private void GetStationConfigFiles()
    {
        stationconfigFiles.Clear();

        // Find all scfgs in the root folder and copy their names to a list
        string[] files = Directory.GetFiles(this.rootDirectory);

        // Only top-level files are checked, and the suffix match is case-sensitive, so a file
        // ending in .SCFG is skipped.
        foreach (string file in files)
            if (file.EndsWith(STATION_EXT))
                stationconfigFiles.Add(file);
    }

    private void GetProductConfigs()
    {
        productConfigFiles.Clear();

        // Find all configurations in root folder, and store only directory name if a 
        // config file of same name is found
        string[] directories = Directory.GetDirectories(this.rootDirectory);

        foreach (string directory in directories)
        {
            // Example: with root C:\Cfg and subfolder C:\Cfg\Alpha, the last token is Alpha and
            // the test path is C:\Cfg\Alpha\Alpha.pcfg. If that file exists, only the name Alpha
            // is added.
            string[] configTokens = directory.Split('\\');
            string configDirectoryName = configTokens[configTokens.Count() - 1];

            string testPath = Path.Combine(this.rootDirectory, configDirectoryName + "\\" + configDirectoryName + PRODUCT_EXT);
            if (File.Exists(testPath))
                productConfigFiles.Add(configDirectoryName);
        }
    }

    /// <summary>
    /// Returns the first entry from the last scan in the order Directory.GetFiles gave, or an empty
    /// string when the scan found none or no scan has run.
    /// </summary>
    public string GetFirstStationConfigFileFromRootFolder()
    {
        if (this.stationconfigFiles.Count > 0)
        {
            return this.stationconfigFiles[0];
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Same rule as the station variant, but the entry is a folder name, not a path.
    /// </summary>
    public string GetFirstProductConfigFileFromRootFolder()
    {
        if (this.productConfigFiles.Count > 0)
        {
            return this.productConfigFiles[0];
        }
        else
        {
            return "";
        }
    }

    #endregion

    #region Reading and writing from/to Registry
    public string ReadRootFolderLocationFromRegistry()
    {
        //Path
        String configurationSubKey = @"SOFTWARE\Wow6432Node\Talvavan\SWDL\Configuration\RootFolder";
        String keyName = "ROOT_FOLDER";

        // Directory.Exists returns false for null, so a missing key falls through to null. The
        // registry is read a second time to get the value that is returned.
        if (Directory.Exists(registryHandler.ReadFromRegistry(configurationSubKey, keyName)))
        {
            return registryHandler.ReadFromRegistry(configurationSubKey, keyName);
        }
        else
        {
            return null;
        }
    }

    public void WriteRootFolderLocationIntoRegistry(string rootFolderLocation)
    {
        String configurationSubKey = @"SOFTWARE\Wow6432Node\Talvavan\SWDL\Configuration\RootFolder";
        String keyName = "ROOT_FOLDER";

        registryHandler.WriteIntoRegistry(configurationSubKey, keyName, rootFolderLocation);
    }

    public string ReadProductConfigLocationFromRegistry()
    {
        String configurationSubKey = @"SOFTWARE\Wow6432Node\Talvavan\SWDL\Configuration\ProductConfig";
        String keyName = "PRODUCT_CONFIG";

        // Unlike the root folder reader, this returns the value without checking it on disk, and
        // it may be null.
        return registryHandler.ReadFromRegistry(configurationSubKey, keyName);
    }

    public void WriteProductConfigLocationIntoRegistry(string productConfig)
    {
        String configurationSubKey = @"SOFTWARE\Wow6432Node\Talvavan\SWDL\Configuration\ProductConfig";
        String keyName = "PRODUCT_CONFIG";

        registryHandler.WriteIntoRegistry(configurationSubKey, keyName, productConfig);
    }

    public string ReadStationConfigLocationFromRegistry()
    {
        String configurationSubKey = @"SOFTWARE\Wow6432Node\Talvavan\SWDL\Configuration\StationConfig";
        String keyName = "STATION_CONFIG";

        return registryHandler.ReadFromRegistry(configurationSubKey, keyName);
    }

    public void WriteStationConfigLocationIntoRegistry(string stationConfig)
    {
        String configurationSubKey = @"SOFTWARE\Wow6432Node\Talvavan\SWDL\Configuration\StationConfig";
        String keyName = "STATION_CONFIG";

        registryHandler.WriteIntoRegistry(configurationSubKey, keyName, stationConfig);
    }

    private class RegistryHandler
    {
        /// <summary>
        /// All reads and writes go under HKEY_LOCAL_MACHINE. A write the process has no rights for
        /// throws inside the try and yields false.
        /// </summary>
        RegistryKey localMachineRootKey = Registry.LocalMachine;

        public string ReadFromRegistry(string configurationSubKey, string keyValue)
        {
            try
            {
                RegistryKey localMachineSubKey = localMachineRootKey.OpenSubKey(configurationSubKey);

                if (localMachineSubKey != null)
                {
                    // A missing value makes GetValue return null, so ToString throws and the catch
                    // turns that into null. A missing subkey also gives null.
                    return localMachineSubKey.GetValue(keyValue).ToString();
                }
            }
            catch
            {
                return null;
            }

            return null;
        }

        public bool WriteIntoRegistry(string configurationSubKey, string keyName, string keyValue)
        {
            try
            {
                // CreateSubKey opens the key for writing and creates any missing levels of the
                // path.
                RegistryKey localMachineSubKey = localMachineRootKey.CreateSubKey(configurationSubKey);
                localMachineSubKey.SetValue(keyName, keyValue);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
    #endregion
}
