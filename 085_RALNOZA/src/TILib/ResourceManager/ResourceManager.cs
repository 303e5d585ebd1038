/*
 * Keeps a process-wide registry of instrument resources, built from XML configuration files and
 * keyed by upper-cased resource ID, and hands out driver objects and raw stream access for them.
 * Parsing a file walks its instrument sections and entries. For each entry it finds the
 * hardware-interface class in a DLL by searching candidates in a temporary AppDomain, creates and
 * configures that interface by its kind, may open it, and stores one ResourceItem per resource ID,
 * with all IDs of an entry sharing the same interface object. When the registry is empty,
 * GetAnInstrument first parses the current configuration; it prefers a key prefixed with the
 * caller's module name and creates the driver object on first request, caching it in the entry.
 * The WriteString and Read wrappers bypass the driver and talk to the entry's interface as an
 * IHWStream.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.InstrumentConfigureFile;


namespace RALNOZA.TILib.ResourceManager
{
    public class ResourceManager
    {
        /// <summary>
        /// Maps each upper-cased resource ID, or a module-prefixed ID such as "TEST.DLL-DMM1", to
        /// its ResourceItem. Only ParseConfigFile clears it; AppendConfigFile adds to it and
        /// rejects IDs already present, and CreateAModelInstance stores the created driver object
        /// back into the entry.
        /// </summary>
        private static Dictionary<string, ResourceItem> allResource = new Dictionary<string, ResourceItem>();
        /// <summary>
        /// A relative path, so it resolves against the process's current working directory rather
        /// than the executable's folder; GetAnInstrument loads it when the registry is empty.
        /// </summary>
        private static string configFileName = @".\TesterInstrumentConfig.xml";
        /// <summary>
        /// Default folders for driver and interface DLLs. A configuration file's non-empty
        /// DriverPathName and InterfacePathName replace them, and the replacement stays in effect
        /// for files appended later.
        /// </summary>
        private static string driverFolderPath = @"C:\Program Files\Talvavan\TestInstrument\Drivers";
        private static string interfaceFolderPath = @"c:\Program Files\Talvavan\TestInstrument\Interface";

        /// <summary>
        /// Configuration file name for the TI configuration
        /// </summary>
        public static string ConfigFileName
        {
            get { return configFileName; }
            set
            {
                // Setting the name reparses at once: ParseConfigFile clears the registry first, so
                // every resource from earlier files and every cached driver object is dropped. A
                // missing or invalid file throws from this setter after the new name has already
                // been stored.
                configFileName = value;
                ResourceManager.ParseConfigFile(configFileName);
            }
        }

        /// <summary>
        /// Default driver folder path for the resources
        /// </summary>
        public static string DriverFolderPath
        {
            get { return driverFolderPath; }
            // Read while entries are parsed, where a section without its own DriverPathName falls
            // back to it; entries already stored keep the path they were given.
            set { driverFolderPath = value; }
        }

        /// <summary>
        /// Default inferface folder path for the resources
        /// </summary>
        public static string InterfaceFolderPath
        {
            get { return interfaceFolderPath; }
            // Like DriverFolderPath, this only affects sections parsed afterwards that lack their
            // own InterfacePathName.
            set { interfaceFolderPath = value; }
        }

        /// <summary>
        /// Reset to "1" at the start of every AppendConfigFile call and replaced by the file's
        /// FormatVersion when that is non-empty, so it reflects the file parsed most recently.
        /// </summary>
        private static string formatVersion = "1";
        /// <summary>
        /// C0nfiguration file format version
        /// </summary>
        public static string ConfigFileFormatVersion
        {
            get { return formatVersion; }
        }
        
        /// <summary>
        /// Function which is called by instrument class to check if the calling sequence should be stopped in-side instruments. 
        /// </summary>
        private static CheckForStopDelegate checkForStop;
        /// <summary>
        /// The function to check if the calling sequence should be stopped in-side instruments. 
        /// If it is set to be null, the instrument driver should take no action on it.
        /// </summary>
        public static CheckForStopDelegate CheckForStop
        {
            get { return checkForStop; }
            set { checkForStop = value; }
        }

        /// <summary>
        /// Default checking function for mannual stop if no one has  the user defined checkstop function. 
        /// </summary>
        /// <returns>True if the user want to stop the process, false for normal execution</returns>
        private static bool InstrumentCheckForStopDefault()
        {
            // Instruments are given this method rather than the delegate itself, so the delegate
            // is read at every check; assigning or clearing CheckForStop later takes effect for
            // instruments already handed out. With no delegate set, the answer is always false,
            // meaning keep going.
            if (checkForStop == null)
            {
                return false;
            }
            else
            {
                return checkForStop();
            }
        }

        /// <summary>
        /// Appends the configuration file to the current resources
        /// </summary>
        /// <param name="configFileName">Configuration file name</param>
        public static void AppendConfigureFile(string configFileName)
        {
            // Unlike setting ConfigFileName, this keeps existing entries and adds the file's
            // resources; an ID already registered from an earlier file makes the parse throw
            // "defined twice". If this runs while the registry is empty, GetAnInstrument later
            // finds entries and so never loads ConfigFileName by itself.
            AppendConfigFile(configFileName);
        }

        /// <summary>
        /// Gets an instrument for instrument class.
        /// </summary>
        /// <param name="resourceID">a unique resource ID</param>
        /// <param name="caller">current code which will request the instrument.</param>
        public static IInstrument GetAnInstrument(string resourceID, object caller)
        {
            try
            {
                // An empty registry triggers a full parse of ConfigFileName. A file that parses
                // but yields no enabled instruments leaves the registry empty, so the next call
                // parses it again.
                if (allResource.Count == 0)
                {
                    if (File.Exists(ResourceManager.ConfigFileName))
                    {
                        ResourceManager.ParseConfigFile(ResourceManager.ConfigFileName);
                    }
                    else
                    {
                        throw new FileNotFoundException("Failed to find file ", ResourceManager.ConfigFileName, new Exception("Failed to load the config file while trying to get an instrument "));
                    }
                }

                // Matching is case-insensitive by upper-casing; the parser stores keys the same
                // way.
                resourceID = resourceID.ToUpper();
                string calledFromCodeName = null;
                if (caller != null)
                {
                    // A caller-specific entry wins over the plain one. Example: a caller whose
                    // type lives in module "Test.dll" asking for "dmm1" looks up "TEST.DLL-DMM1"
                    // first and uses "DMM1" only when that key is absent. With a null caller only
                    // the plain ID is tried, and the error message then shows the second key as
                    // empty.
                    calledFromCodeName = caller.GetType().Module.Name;
                    calledFromCodeName = calledFromCodeName.ToUpper() + "-" + resourceID;
                    if (allResource.ContainsKey(calledFromCodeName))
                    {
                        resourceID = calledFromCodeName;
                    }
                }

                IInstrument inst;
                if (allResource.ContainsKey(resourceID))
                {
                    inst = allResource[resourceID].Resource;
                }
                else
                {
                    throw new ResourceNotFoundException("Could not find configuration information for " + resourceID
                        + " or " + calledFromCodeName);
                }

                // The driver object is built once per registry key and cached by
                // CreateAModelInstance; later calls for the same key return that same object, so
                // all callers share its state.
                if (inst == null)
                {
                    inst = CreateAModelInstance(resourceID);

                    if (inst != null)
                    {
                        // Optional name/value settings from the configuration are copied into a
                        // fresh dictionary only on first creation. Two items with the same
                        // ItemName make Dictionary.Add throw, and by then the instrument is
                        // already cached with an incomplete list.
                        inst.OptionalConfigureInfoList = new Dictionary<string, string>();
                        if (allResource[resourceID].OptionalConfigureInfoList != null)
                        {
                            if (allResource[resourceID].OptionalConfigureInfoList.Items != null)
                            {
                                foreach (OptionalConfigInfo optionalInfo in allResource[resourceID].OptionalConfigureInfoList.Items)
                                {
                                    inst.OptionalConfigureInfoList.Add(optionalInfo.ItemName, optionalInfo.ItemValue);
                                }
                            }
                        }
                    }
                }

                // Done on every call, not only at creation, so a cached instrument is again wired
                // to the shared stop check.
                if (inst is ICheckForStop)
                {
                    ((ICheckForStop)inst).CheckForStop = InstrumentCheckForStopDefault;
                }

                return inst;
            }
            catch (System.Exception ex)
            {
                // Like the other outer catch blocks here, this prefixes the method name to Source
                // and rethrows the same exception object, so Source builds up a chain such as
                // "GetAnInstrument CreateAModelInstance ..." for a failure inside driver creation.
                ex.Source = "GetAnInstrument " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Merge list of instruments in different configuration files, when Instruments sections have different mode attribute values
        /// </summary>
        /// <param name="configFileName1">first Configuration file whose instrument sectioins will be merged </param>
        /// <param name="configFileName2">second Configuration file whose instrument sectioins will be merged </param>
        /// <param name="mergedFileName"> a merged configuration file after merge with configFileName1 and configFileName2 to be named merged file name</param>
        public static void MergeInstrumentSections(string configFileName1, string configFileName2, string mergedFileName)
        {

            //Parse several configuration file to instrument list
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigureFile));
            // Unknown elements are ignored and unknown attributes abort, through the same handlers
            // the parser uses, so a file that would not parse cannot be merged either.
            serializer.UnknownNode += new XmlNodeEventHandler(SerializerUnknownNode);
            serializer.UnknownAttribute += new XmlAttributeEventHandler(SerializerUnknownAttribute);
            //Load the first configuration file
            FileStream fs = new FileStream(configFileName1, FileMode.Open, FileAccess.Read);
            // Only the instrument sections are combined. Every other setting of the merged file,
            // such as paths, simulation mode and format version, comes from the first file, and
            // the second file's values are dropped.
            ConfigureFile cf = (ConfigureFile)serializer.Deserialize(fs);
            fs.Close();
            fs = null;

            //Load the second configuration file
            FileStream fs2 = new FileStream(configFileName2, FileMode.Open, FileAccess.Read);
            ConfigureFile cf2 = (ConfigureFile)serializer.Deserialize(fs2);
            fs2.Close();
            fs2 = null;

            //Generate new Instruments array in a merged configuration file 
            Instruments[] tempList = new Instruments[cf.TheList.InstrumentSections.Length + cf2.TheList.InstrumentSections.Length];
            cf.TheList.InstrumentSections.CopyTo(tempList, 0);
            cf2.TheList.InstrumentSections.CopyTo(tempList, cf.TheList.InstrumentSections.Length);
            cf.TheList.InstrumentSections = tempList;

            //Write merged list to mergedFileName
            System.Xml.XmlWriterSettings xmlSettings = new System.Xml.XmlWriterSettings();
            System.Xml.XmlWriter xmlWriter = null;
            // Written with default XmlWriterSettings, replacing any existing file of that name.
            // The registry is not touched, so the merged file has to be loaded separately.
            xmlWriter = System.Xml.XmlWriter.Create(mergedFileName, xmlSettings);
            serializer.Serialize(xmlWriter, cf);
            xmlWriter.Close();
        }


        /// <summary>
        /// Parse the configuration file. If there are too any errors, throw out an exception.
        /// </summary>
        private static void ParseConfigFile(string configFileName)
        {
            // Clearing first makes this a full reload. If AppendConfigFile throws partway, the
            // entries added before the failing instrument stay in the registry.
            allResource.Clear();
            AppendConfigFile(configFileName);
        }

        /// <summary>
        /// Parse the configuration file
        /// </summary>
        private static void AppendConfigFile(string configFileName)
        {
            formatVersion = "1";

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigureFile));
                serializer.UnknownNode += new XmlNodeEventHandler(SerializerUnknownNode);
                serializer.UnknownAttribute += new XmlAttributeEventHandler(SerializerUnknownAttribute);
                FileStream fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read);

                // The whole file is deserialized at once, so an unknown attribute anywhere stops
                // the parse here, through SerializerUnknownAttribute, before any entry is added.
                ConfigureFile cf = (ConfigureFile)serializer.Deserialize(fs);
                fs.Close();
                fs = null;

                if (cf == null || cf.TheList == null)
                {
                    throw new FileLoadException("No configuration list found in " + ConfigFileName);
                }

                if (cf.TheList.FormatVersion != null)
                {
                    if (cf.TheList.FormatVersion.Length > 0)
                    {
                        formatVersion = cf.TheList.FormatVersion;
                    }
                }

                // File-level defaults are simulation off and opening at GetAnInstrument. Each
                // section copies them and may override them, and each instrument copies its
                // section's values and may override them again.
                bool SimulationMode = false;
                DeviceOpenTimeOption DeviceOpenTime = DeviceOpenTimeOption.AtGetInstrument;

                if (cf.TheList.DriverPathName != null)
                {
                    if (cf.TheList.DriverPathName.Length > 0)
                    {
                        driverFolderPath = cf.TheList.DriverPathName;
                    }
                }

                if (cf.TheList.InterfacePathName != null)
                {
                    if (cf.TheList.InterfacePathName.Length > 0)
                    {
                        interfaceFolderPath = cf.TheList.InterfacePathName;
                    }
                }

                if (cf.TheList.SimulationMode != null)
                {
                    // Only the first letter counts after upper-casing, so "true", "Yes" and "Y"
                    // all enable simulation, while any other value, including an empty string,
                    // leaves it off.
                    if (cf.TheList.SimulationMode.ToUpper().StartsWith("T")) // "True" or "T"
                    {
                        SimulationMode = true;
                    }
                    if (cf.TheList.SimulationMode.ToUpper().StartsWith("Y")) //"Yes" or "Y"
                    {
                        SimulationMode = true;
                    }
                }

                if (cf.TheList.DeviceOpenTime != null)
                {
                    if (cf.TheList.DeviceOpenTime.Length > 0)
                    {
                        string timeOption = cf.TheList.DeviceOpenTime.ToUpper();
                        // The substring tests run in order, so a value containing both words, such
                        // as "ConfigCall", picks AtLoadConfigFile. At file level a value matching
                        // neither, such as "AtGet", keeps the AtGetInstrument default.
                        if (timeOption.IndexOf("CONFIG") >= 0)
                        {
                            DeviceOpenTime = DeviceOpenTimeOption.AtLoadConfigFile;
                        }
                        else if (timeOption.IndexOf("CALL") >= 0)
                        {
                            DeviceOpenTime = DeviceOpenTimeOption.At1stFunctionCall;
                        }
                    }
                }

                if (cf.TheList.InstrumentSections == null)
                {
                    throw new ConfigureFileException("No instrument section defined in " + ConfigFileName);
                }

                foreach (Instruments instrSections in cf.TheList.InstrumentSections)
                {
                    string instrumentDriverPath = null;
                    // Per-section copies of the file-level settings, taken afresh for every
                    // section so that one section's overrides never carry into the next.
                    bool instrumentSimulationMode = SimulationMode;
                    DeviceOpenTimeOption instrumentDeviceOpenTime = DeviceOpenTime;

                    // A section's own DriverPathName is used as given, even when empty; only a
                    // missing one falls back to the current driver folder. The same holds for the
                    // interface path below.
                    if (instrSections.DriverPathName != null)
                    {
                        instrumentDriverPath = instrSections.DriverPathName;
                    }
                    else if (driverFolderPath != null)
                    {
                        instrumentDriverPath = driverFolderPath;
                    }

                    string instrumentInterfacePath = null;
                    if (instrSections.InterfacePathName != null)
                    {
                        instrumentInterfacePath = instrSections.InterfacePathName;
                    }
                    else if (interfaceFolderPath != null)
                    {
                        instrumentInterfacePath = interfaceFolderPath;
                    }

                    // Start to handle the working mode
                    if (instrSections.SimulationMode != null)
                    {
                        // Unlike the file and instrument levels, a non-empty section value that
                        // does not begin with T or Y turns simulation off, so a section can cancel
                        // a file-level "true"; an empty value keeps the inherited setting.
                        if (instrSections.SimulationMode.Length > 0)
                        {
                            if (instrSections.SimulationMode.ToUpper().StartsWith("T")) // True or T
                            {
                                instrumentSimulationMode = true;
                            }
                            else if (instrSections.SimulationMode.ToUpper().StartsWith("Y")) //Yes or Y
                            {
                                instrumentSimulationMode = true;
                            }
                            else
                            {
                                instrumentSimulationMode = false;
                            }
                        }
                    }

                    if (instrSections.DeviceOpenTime != null)
                    {
                        if (instrSections.DeviceOpenTime.Length > 0)
                        {
                            // Same substring rules as at file level, with "GET" added so that a
                            // section can go back to AtGetInstrument after a file-level CONFIG or
                            // CALL.
                            string timeOption = instrSections.DeviceOpenTime.ToUpper();
                            if (timeOption.IndexOf("CONFIG") >= 0)
                            {
                                instrumentDeviceOpenTime = DeviceOpenTimeOption.AtLoadConfigFile;
                            }
                            else if (timeOption.IndexOf("CALL") >= 0)
                            {
                                instrumentDeviceOpenTime = DeviceOpenTimeOption.At1stFunctionCall;
                            }
                            else if (timeOption.IndexOf("GET") >= 0)
                            {
                                instrumentDeviceOpenTime = DeviceOpenTimeOption.AtGetInstrument;
                            }
                        }
                    }

                    foreach (InstrumentConf instrument in instrSections.InstrumentList)
                    {
                        // Per-instrument copies of the section's settings, renewed for each entry.
                        bool resSimulationMode = instrumentSimulationMode;
                        DeviceOpenTimeOption resDeviceOpenTime = instrumentDeviceOpenTime;
                        if (instrument.Enabled != null)
                        {
                            // Only values beginning with F or N, such as "false" or "No", disable
                            // an entry; a missing Enabled or any other value, such as "Off", keeps
                            // it. A disabled entry is skipped before any check, so its errors go
                            // unreported and its IDs are not registered.
                            if (instrument.Enabled.ToUpper().StartsWith("F") || // False or F
                                instrument.Enabled.ToUpper().StartsWith("N")) // No or N
                            {
                                continue; //Don't add it
                            }
                        }

                        // An enabled entry must list at least one resource ID; an empty list
                        // aborts the whole parse.
                        if (instrument.ResourceIDs.Items == null || instrument.ResourceIDs.Items.Length == 0)
                        {
                            throw new ConfigureFileException("ResourceID list is not defined in " + ConfigFileName);
                        }

                        if (instrument.SimulationMode != null)
                        {
                            // At this level simulation can only be switched on; a value such as
                            // "false" leaves the section's setting unchanged.
                            if (instrument.SimulationMode.ToUpper().StartsWith("T")) // "True" or "T"
                            {
                                resSimulationMode = true;
                            }
                            if (instrument.SimulationMode.ToUpper().StartsWith("Y")) //"Yes" or "Y"
                            {
                                resSimulationMode = true;
                            }
                        }

                        if (instrument.DeviceOpenTime != null)
                        {
                            if (instrument.DeviceOpenTime.Length > 0)
                            {
                                string timeOption = instrument.DeviceOpenTime.ToUpper();
                                if (timeOption.IndexOf("CONFIG") >= 0)
                                {
                                    resDeviceOpenTime = DeviceOpenTimeOption.AtLoadConfigFile;
                                }
                                else if (timeOption.IndexOf("CALL") >= 0)
                                {
                                    resDeviceOpenTime = DeviceOpenTimeOption.At1stFunctionCall;
                                }
                                else if (timeOption.IndexOf("GET") >= 0)
                                {
                                    resDeviceOpenTime = DeviceOpenTimeOption.AtGetInstrument;
                                }
                            }
                        }

                        IHWInterface hwInterface = null;
                        string interfaceDLL = null;

                        if (instrument.TheInterface == null)
                        {
                            throw new ConfigureFileException("No hardware interface defined in " + ConfigFileName);
                        }

                        // Chooses between one named DLL and a folder scan. Example: InterfaceDLL
                        // "gpib.dll" with interface path C:\Ifc becomes C:\Ifc\gpib.dll and is the
                        // only candidate. A name containing a backslash is used as written. An
                        // empty or missing name makes interfaceDLL the folder itself, and every
                        // *.dll in it is searched.
                        bool searchAllDir = true;
                        interfaceDLL = instrument.TheInterface.InterfaceDLL;
                        if (interfaceDLL != null)
                        {
                            if (interfaceDLL.Length > 0)
                            {
                                // The ".dll" test ignores case and matches anywhere in the name,
                                // so "Gpib.DLL" passes and "gpib" is rejected.
                                if (interfaceDLL.ToLower().Contains(".dll") == false)
                                {
                                    throw new ConfigureFileException("Invalid interface DLL file name: " + interfaceDLL);
                                }
                                else
                                {
                                    if (instrumentInterfacePath != null)
                                    {
                                        if (interfaceDLL.Contains(@"\") == false)
                                        {
                                            // A bare interface DLL name is joined to the interface
                                            // path once an interface path exists.
                                            interfaceDLL = instrumentInterfacePath + @"\" + interfaceDLL;
                                        }
                                    }

                                    searchAllDir = false;
                                }
                            }
                            else
                            {
                                interfaceDLL = instrumentInterfacePath;
                            }
                        }
                        else
                        {
                            interfaceDLL = instrumentInterfacePath;
                        }

                        string theClassName = null;

                        string partialClassName = instrument.TheInterface.PartialClassName;
                        string[] files = null;

                        if (instrument.TheInterface.Interface == null)
                        {
                            throw new ConfigureFileException("Unknown hardware interface for partial class name of name " + partialClassName);
                        }

                        string[] requiredInterfaces;
                        // Passed to the search together with the partial class name. In simulation
                        // mode "ISimulation" goes in front of IHWInterface and the configured
                        // interface name, such as "IGPIB".
                        if (resSimulationMode)
                        {
                            requiredInterfaces = new string[3];//Should has at least IHWInterface, and the specified interface
                            requiredInterfaces[0] = @"ISimulation";
                            requiredInterfaces[1] = @"IHWInterface";
                            requiredInterfaces[2] = instrument.TheInterface.Interface.Name;
                        }
                        else
                        {
                            requiredInterfaces = new string[2];//Should has at least IHWInterface, and the specified interface
                            requiredInterfaces[0] = @"IHWInterface";
                            requiredInterfaces[1] = instrument.TheInterface.Interface.Name;
                        }

                        if (searchAllDir == true)
                        {
                            // For a folder, Directory.GetFiles throws if the folder does not
                            // exist, and an empty folder makes SearchClassXDomain throw
                            // DriverNotFoundException.
                            files = Directory.GetFiles(interfaceDLL, "*.dll");
                        }
                        else
                        {
                            // Parse dll file name
                            files = new string[1];
                            files[0] = interfaceDLL;
                        }

                        // On success interfaceDLL is overwritten with the file holding the match
                        // and theClassName receives its full type name; when nothing matches, the
                        // search throws.
                        SearchClassXDomain(files, partialClassName, requiredInterfaces, out interfaceDLL, out theClassName);


                        if (interfaceDLL == null || interfaceDLL.Length == 0)
                        {
                            throw new ConfigureFileException("Empty interface DLL file name in " + ConfigFileName);
                        }

                        if (theClassName == null || theClassName.Length == 0)
                        {
                            throw new ConfigureFileException("Empty interface type name in " + ConfigFileName);
                        }

                        interfaceDLL.Replace("\\\\", @"\");

                        // The chosen DLL is loaded into the current AppDomain, where it stays for
                        // the life of that domain; the search domain has already been unloaded.
                        Assembly theAssembly = Assembly.LoadFrom(interfaceDLL);
                        Type theType = theAssembly.GetType(theClassName);

                        object handle = null;
                        try
                        {
                            // The null argument array selects the parameterless constructor. A
                            // failure is rethrown as a new Exception whose message adds the class,
                            // file, type and any inner message, and which keeps the original as
                            // InnerException.
                            handle = Activator.CreateInstance(theType, null);
                        }
                        catch (Exception ex)
                        {
                            string msg = "CreateInstance for " + theClassName + " failed.";
                            msg = msg + "\r\nFile name = " + interfaceDLL;
                            msg = msg + "\r\nType = " + theType.ToString();
                            if (ex.InnerException != null)
                            {
                                msg = msg + "\r\n";
                                msg = msg + "\r\nInner message = " + ex.InnerException.Message;
                            }

                            Exception ex2 = new Exception(msg, ex);
                            ex2.Source = "ParseConfigFile";
                            throw ex2;
                        }
                        hwInterface = (IHWInterface)handle;

                        // Each supported kind casts the created object and the configured
                        // interface element to a matching pair, such as IGPIB with GPIBConf, and
                        // copies the settings across. It opens the connection now only when the
                        // resolved open time is AtLoadConfigFile. An object lacking the named
                        // interface throws InterfaceNotImplementedException, and a kind not listed
                        // throws ConfigureFileException.
                        switch (instrument.TheInterface.Interface.Name)
                        {
                            case @"IGPIB":
                                IGPIB gpib = hwInterface as IGPIB;
                                if (gpib == null)
                                {
                                    throw new InterfaceNotImplementedException("Failed to cast hardware interface as IGPIB.");
                                }
                                gpib.BoardID = ((GPIBConf)instrument.TheInterface.Interface).BoardID;
                                gpib.PrimAddress = ((GPIBConf)instrument.TheInterface.Interface).PrimAddress;
                                gpib.ScndAddress = ((GPIBConf)instrument.TheInterface.Interface).ScndAddress;
                                if (resDeviceOpenTime == DeviceOpenTimeOption.AtLoadConfigFile)
                                {
                                    hwInterface.Open();
                                }
                                break;

                            case @"ISerialPort":
                                ISerialPort serial = hwInterface as ISerialPort;
                                if (serial == null)
                                {
                                    throw new InterfaceNotImplementedException("Failed to cast hardware interface as ISerialPort.");
                                }
                                serial.BaudRate = ((SerialPortConf)instrument.TheInterface.Interface).BaudRate;
                                serial.PortNumber = ((SerialPortConf)instrument.TheInterface.Interface).PortNumber;
                                serial.Handshake = ((SerialPortConf)instrument.TheInterface.Interface).Handshake;
                                serial.DataBits = ((SerialPortConf)instrument.TheInterface.Interface).DataBits;
                                serial.Parity = ((SerialPortConf)instrument.TheInterface.Interface).Parity;
                                serial.StopBits = ((SerialPortConf)instrument.TheInterface.Interface).StopBits;
                                if (resDeviceOpenTime == DeviceOpenTimeOption.AtLoadConfigFile)
                                {
                                    hwInterface.Open();
                                }

                                break;

                            case @"ISWFacade":
                                ISWFacade swFacade = hwInterface as ISWFacade;
                                if (swFacade == null)
                                {
                                    throw new InterfaceNotImplementedException("Failed to cast hardware interface as ISWFacade.");
                                }

                                // A missing ConfigInfo is passed on as an empty string, so the
                                // facade never receives null.
                                if (((SWFacadeConf)instrument.TheInterface.Interface).ConfigInfo == null)
                                {
                                    swFacade.ConfigInfo = "";
                                }
                                else
                                {
                                    swFacade.ConfigInfo = ((SWFacadeConf)instrument.TheInterface.Interface).ConfigInfo;
                                }
                                if (resDeviceOpenTime == DeviceOpenTimeOption.AtLoadConfigFile)
                                {
                                    hwInterface.Open();
                                }

                                break;

                            case @"ITcpClient":
                                ITcpClient tcpClient = hwInterface as ITcpClient;
                                if (tcpClient == null)
                                {
                                    throw new InterfaceNotImplementedException("Failed to cast hardware interface as ITcpClient.");
                                }

                                tcpClient.Host = ((TcpClientConf)instrument.TheInterface.Interface).Host;
                                tcpClient.Port = ((TcpClientConf)instrument.TheInterface.Interface).Port;
                                if (resDeviceOpenTime == DeviceOpenTimeOption.AtLoadConfigFile)
                                {
                                    hwInterface.Open();
                                }

                                break;

                            case @"IVisa32":
                                IVisa32 visa32 = hwInterface as IVisa32;
                                if (visa32 == null)
                                {
                                    throw new InterfaceNotImplementedException("Failed to cast hardware interface as IVisa32.");
                                }

                                visa32.Resource = ((Visa32Conf)instrument.TheInterface.Interface).Resource;
                                if (resDeviceOpenTime == DeviceOpenTimeOption.AtLoadConfigFile)
                                {
                                    hwInterface.Open();
                                }

                                break;
                            default:
                                throw new ConfigureFileException("Unknown hardware interface type " + instrument.TheInterface.Interface.Name);
                        }

                        if (hwInterface == null)
                        {
                            throw new ConfigureFileException("Failed to create hardware interface " + theClassName);
                        }

                        // Each ID of this entry gets its own ResourceItem but the same hwInterface
                        // object, so resources listed together share one connection while each
                        // later gets its own driver object. A repeated ID aborts the parse; IDs
                        // are compared after upper-casing and include those from earlier appended
                        // files. IDs of this entry added before the repeat stay registered.
                        foreach (string resourceID in instrument.ResourceIDs.Items)
                        {
                            if (allResource.ContainsKey(resourceID.ToUpper()))
                            {
                                throw new ConfigureFileException(resourceID + " has been defined twice.");
                            }
                            ResourceItem res = new ResourceItem();
                            res.HWInterface = hwInterface;
                            res.DeviceOpenTime = resDeviceOpenTime;
                            res.InterfaceConfig = instrument.TheInterface.Interface;

                            allResource.Add(resourceID.ToUpper(), res);
                        }

                        //The optional configuration information for the interface
                        if (instrument.ConfigInfoList != null)
                        {
                            foreach (string resourceID in instrument.ResourceIDs.Items)
                            {
                                // Each item is read, changed and stored back under the same key,
                                // so the registry holds the change whether ResourceItem is a class
                                // or a struct. The same read-change-store steps recur below for
                                // the driver name and the model.
                                ResourceItem theRes = allResource[resourceID.ToUpper()];
                                theRes.OptionalConfigureInfoList = instrument.ConfigInfoList;
                                allResource.Remove(resourceID.ToUpper());
                                allResource.Add(resourceID.ToUpper(), theRes);
                            }
                        }

                        string instrumentDriverDLL;

                        // Unlike the interface, the driver is only located later. The stored
                        // DriverDLLName is either a DLL path or, when no DriverDLL is given, the
                        // driver folder, and CreateAModelInstance tells the two apart by whether
                        // it contains ".dll". Example: "dmm.dll" with driver path C:\Drv is stored
                        // as C:\Drv\dmm.dll.
                        if (instrument.DriverDLL != null && instrument.DriverDLL.Length > 0)
                        {
                            if (instrument.DriverDLL.ToLower().Contains(".dll") == false)
                            {
                                throw new ConfigureFileException("Invalid driver file name: " + instrument.DriverDLL);
                            }
                            else
                            {
                                if (instrument.DriverDLL.Contains(@"\") == false)
                                {
                                    instrumentDriverDLL = Path.Combine(instrumentDriverPath, instrument.DriverDLL);
                                }
                                else
                                {
                                    instrumentDriverDLL = instrument.DriverDLL;
                                }

                                //Re-write it for all resources
                                foreach (string resourceID in instrument.ResourceIDs.Items)
                                {
                                    ResourceItem theRes = allResource[resourceID.ToUpper()];
                                    theRes.DriverDLLName = instrumentDriverDLL;
                                    allResource.Remove(resourceID.ToUpper());
                                    allResource.Add(resourceID.ToUpper(), theRes);
                                }
                            }
                        }
                        else
                        {
                            foreach (string resourceID in instrument.ResourceIDs.Items)
                            {
                                ResourceItem theRes = allResource[resourceID.ToUpper()];
                                theRes.DriverDLLName = instrumentDriverPath;
                                allResource.Remove(resourceID.ToUpper());
                                allResource.Add(resourceID.ToUpper(), theRes);

                            }
                        }


                        foreach (string resourceID in instrument.ResourceIDs.Items)
                        {
                            ResourceItem theRes = allResource[resourceID.ToUpper()];
                            // The model name is stored upper-cased and later serves as the match
                            // word when driver DLLs are searched; a missing Model makes ToUpper
                            // throw.
                            theRes.ModelName = instrument.Model.ToUpper();
                            theRes.RequiredInterfaces = "";
                            if (instrument.RequiredInterfaces != null)
                            {
                                theRes.RequiredInterfaces = instrument.RequiredInterfaces.ToString();
                            }

                            // "IInstrument" is appended directly to whatever the configuration
                            // supplied, so with nothing configured the stored string is just
                            // "IInstrument".
                            theRes.RequiredInterfaces = theRes.RequiredInterfaces + @"IInstrument";
                            allResource.Remove(resourceID.ToUpper());
                            allResource.Add(resourceID.ToUpper(), theRes);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Source = "ParseConfigFile " + ex.Source;
                throw ex;
            }
        }//end function

        /// <summary>
        /// Builds and caches the driver object for a registry key in three steps. It picks
        /// candidate DLLs from the stored DriverDLLName and finds the model class among them
        /// through SearchClassXDomain. It then creates the object, attaches the entry's shared
        /// hardware interface and stores the result in the entry's Resource.
        /// </summary>
        private static IInstrument CreateAModelInstance(string resourceID)
        {
            String modelName = "";
            string requiredInterfaces = "";
            object handle = null;
            try
            {
                resourceID = resourceID.ToUpper();

                modelName = ResourceManager.GetModelName(resourceID);
                if (modelName == "")
                {
                    throw new ResourceNotFoundException("Failed to find configuration information for " + resourceID);
                }

                string[] stringSeparators = new string[1];
                // The stored required-interface string is split on this one-character separator,
                // made with Convert.ToChar(15); a string without that character, such as the plain
                // "IInstrument", yields a one-element list.
                stringSeparators[0] = Convert.ToChar(15).ToString();


                string[] stringInterList = null;
                requiredInterfaces = ResourceManager.GetRequiredInterfaces(resourceID);
                if (requiredInterfaces != null)
                {
                    stringInterList = requiredInterfaces.Split(stringSeparators, StringSplitOptions.None);
                }

                string driverDLL = "";
                string driverFolder = driverFolderPath;
                bool searchAllDir = true;
                // A DriverDLLName containing ".dll" is the only candidate. Anything else,
                // including the folder stored when no DriverDLL was configured, becomes the folder
                // whose every *.dll is searched.
                if (allResource.ContainsKey(resourceID) == true)
                {
                    if (allResource[resourceID].DriverDLLName != null)
                    {
                        driverDLL = allResource[resourceID].DriverDLLName.ToLower();
                    }

                    if (driverDLL.Contains(".dll") == true)
                    {
                        searchAllDir = false;
                    }
                    else
                    {
                        driverFolder = driverDLL;
                    }
                }

                string[] files = null;
                if (searchAllDir == true)
                {
                    files = Directory.GetFiles(driverFolder, "*.dll");
                }
                else
                {
                    files = new string[1];
                    files[0] = driverDLL;
                }

                string theTypeFullName = null;

                // Overwrites driverDLL with the file that holds the match and sets
                // theTypeFullName; throws when the search reports no match.
                SearchClassXDomain(files, modelName, stringInterList, out driverDLL, out theTypeFullName);

                if (driverDLL == null || driverDLL.Length == 0)
                {
                    throw new DriverNotFoundException("Empty DLL file name.");
                }

                driverDLL.Replace("\\\\", @"\");

                Assembly theAssembly = Assembly.LoadFrom(driverDLL);
                // The type is looked up ignoring case; a name not found gives null rather than an
                // exception.
                Type modelType = theAssembly.GetType(theTypeFullName, false, true);
                //Check whether the NI operation mode is supported if NI Tridend is in use
                if (modelType.ToString() == @"RALNOZA.TILib.WCNTester.WCNTester_NITridentWLAN")
                {
                    try
                    {
                        // For this one driver type the named value must exist under the current
                        // user's registry key. Both checks work through exceptions: a missing key
                        // leaves keyMode null, and a missing or non-integer value fails the cast.
                        // Either case becomes DriverNotFoundException, and the value itself is not
                        // used.
                        RegistryKey keyMode = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Talvavan\Scpi2Dll");
                        int controlOption = (int)keyMode.GetValue(@"1040");
                    }
                    catch (Exception)
                    {
                        throw new DriverNotFoundException("The NI Trident is ONLY supported in the SCPI protocol.");
                    }
                }

                try
                {
                    handle = Activator.CreateInstance(modelType, null);
                }
                catch (Exception ex)
                {
                    string msg = "CreateInstance for " + theTypeFullName + " failed.";
                    msg = msg + "\r\nFile name = " + driverDLL;
                    if (ex.InnerException != null)
                    {
                        msg = msg + "\r\n";
                        msg = msg + "\r\nInner message = " + ex.InnerException.Message;
                    }

                    Exception ex2 = new Exception(msg, ex);
                    ex2.Source = "CreateAModelInstance";
                    throw ex2;
                }

                // An object that is not an IInstrument is rejected. The instrument receives the
                // entry's hardware interface, shared with the other IDs of its configuration
                // entry. That interface is opened here only for AtGetInstrument; AtLoadConfigFile
                // entries were already opened during parsing.
                IInstrument inst = handle as IInstrument;
                if (inst != null)
                {
                    inst.HWInterface = ResourceManager.GetHWInterface(resourceID);
                    if (allResource[resourceID].DeviceOpenTime == DeviceOpenTimeOption.AtGetInstrument)
                    {
                        inst.HWInterface.Open();
                    }
                }
                else
                {
                    throw new DriverNotFoundException(modelType.Name + " is not an IInstrument.");
                }


                // Caching the instrument in the entry is what makes later GetAnInstrument calls
                // for this key return the same object instead of building a new one.
                ResourceItem resItem = allResource[resourceID];
                resItem.Resource = inst;
                allResource.Remove(resourceID); //Update the value
                allResource.Add(resourceID, resItem);

                return inst;
            }
            catch (Exception ex)
            {
                ex.Source = "CreateAModelInstance " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get the hardware class object for the resourceID
        /// </summary>
        /// <param name="resourceID">Resource ID</param>
        /// <returns>A reference of IHWInterface</returns>
        public static IHWInterface GetHWInterface(string resourceID)
        {
            // Upper-cases the key like the other lookups, so WriteString and the Read methods can
            // pass a caller-prefixed key built from a resource ID in any case. Returns null for an
            // unknown key, which those callers use to fall back to the plain ID.
            resourceID = resourceID.ToUpper(); //In case
            if (allResource.ContainsKey(resourceID) == true)
            {
                return allResource[resourceID].HWInterface;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get the modle name for the resourceID
        /// </summary>
        /// <param name="resourceID">Resource ID</param>
        /// <returns>A modle name in the string. Return a nil string if not found. </returns>
        public static string GetModelName(string resourceID)
        {
            // Returns the upper-cased model name stored at parse time, or null for an unknown ID.
            resourceID = resourceID.ToUpper();
            if (allResource.ContainsKey(resourceID) == true)
            {
                return allResource[resourceID].ModelName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get the required interface(s) for the resource
        /// </summary>
        /// <param name="resID">resource ID</param>
        public static string GetRequiredInterfaces(string resID)
        {
            // Returns the stored string ending in "IInstrument", or null for an unknown ID.
            resID = resID.ToUpper();
            if (allResource.ContainsKey(resID) == true)
            {
                return allResource[resID].RequiredInterfaces;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the class search inside a temporary AppDomain, so candidate DLLs opened during the
        /// search go away with AppDomain.Unload and only the chosen file is loaded afterwards by
        /// the caller. The match comes back through the two out parameters, which start as null and
        /// stay null when the method throws.
        /// </summary>
        private static void SearchClassXDomain(string[] files, string matchWord, string[] requiredInterfaces,
              out string fileName, out string theTypeFullName)
        {
            theTypeFullName = null;
            fileName = null;
            try
            {
                if (files == null || files.Length == 0)
                {
                    throw new DriverNotFoundException("No driver files found in the folder.");
                }
                string theExe = Assembly.GetExecutingAssembly().Location;
                // XDomainLoad is created in the new domain from this executing assembly and used
                // here through the proxy from Unwrap. The handler answers a by-name request for
                // this assembly that normal probing cannot satisfy by returning the executing
                // assembly already loaded.
                System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomainAssemblyResolve);

                AppDomain domain = AppDomain.CreateDomain("TIDriverDomain");

                System.Runtime.Remoting.ObjectHandle handle;
                handle = domain.CreateInstanceFrom(theExe, typeof(XDomainLoad).FullName);
                XDomainLoad loadXDomain = (XDomainLoad)handle.Unwrap();

                // On no match, the error text from the other domain is read inside its own try
                // block, and an unknown text is used if reading it throws; the domain is unloaded
                // before the exception is thrown. The message names the file when there was a
                // single candidate, and otherwise the folder of the first candidate.
                if (loadXDomain.FindTheDriver(files, matchWord, requiredInterfaces) == false)
                {
                    string errMsg;
                    try
                    {
                        errMsg = @"[loadXDomain.ErrorMsg is """ + loadXDomain.ErrorMsg + @"""]";
                    }
                    catch (Exception)
                    {
                        errMsg = @"[loadXDomain.ErrorMsg is unknown]";
                    }
                    AppDomain.Unload(domain);
                    if (files.Length == 1)
                    {
                        throw new DriverNotFoundException(@"Failed to find " + matchWord + " driver in " + files[0] + errMsg);
                    }
                    else
                    {
                        throw new DriverNotFoundException(@"Failed to find " + matchWord + " driver in " + Path.GetDirectoryName(files[0]) + errMsg);
                    }
                }

                // Results are copied out before Unload, because the proxy cannot be used once its
                // domain is gone.
                fileName = loadXDomain.TheFileName;
                theTypeFullName = loadXDomain.TheTypeFullName;

                AppDomain.Unload(domain);
            }
            catch (Exception ex)
            {
                ex.Source = "SearchClassXDomain " + ex.Source;
                throw ex;
            }

        }

        private static Assembly CurrentDomainAssemblyResolve(object sender, ResolveEventArgs args)
        {
            String execAssemblyName = Assembly.GetExecutingAssembly().FullName;
            // Compares full display names, so only an exact match of name, version, culture and
            // key token returns this assembly; any other request gets null and resolution fails as
            // usual.
            if (execAssemblyName == args.Name)
            {
                return Assembly.GetExecutingAssembly();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Serializer unknown node event handler
        /// </summary>
        private static void SerializerUnknownNode(object sender, XmlNodeEventArgs e)
        {
            //Do nothing
        }

        /// <summary>
        /// Serializer unknown attribute event handler
        /// </summary>
        private static void SerializerUnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            // Any attribute not mapped on the configuration classes aborts deserialization with a
            // message naming it, for example Unknown attribute Foo='1'; unknown elements pass
            // silently through SerializerUnknownNode instead.
            XmlAttribute attr = e.Attr;
            throw new ConfigureFileException("Unknown attribute " + attr.Name + "='" + attr.Value + "'");
        }


        
        /// <summary>
        /// Wrapper for Instrument Write function
        /// </summary>
        /// <param name="resourceID">Resource ID</param>
        /// <param name="cmd">Command to write</param>
        /// <param name="caller">Calling object</param>
        public static void WriteString(string resourceID, string cmd, object caller)
        {
            try
            {
                IHWInterface hwi;
                string calledFromCodeName;
                // The caller is required here: a null caller throws as soon as its type is read,
                // unlike in GetAnInstrument. The caller-prefixed key is tried first and the plain
                // ID second, both upper-cased by GetHWInterface, so resourceID may be in any case.
                calledFromCodeName = caller.GetType().Module.Name.ToUpper();
                calledFromCodeName = calledFromCodeName + "-" + resourceID;
                hwi = GetHWInterface(calledFromCodeName);
                if (hwi == null)
                {
                    hwi = GetHWInterface(resourceID);
                }
                if (hwi == null)
                {
                    throw new ResourceNotFoundException("Fail to find instrument:" + resourceID);
                }
                // Bypasses any driver object and writes straight to the entry's hardware
                // interface, which must also implement IHWStream.
                IHWStream hws = hwi as IHWStream;
                if (hws == null)
                {
                    throw new InterfaceNotImplementedException(resourceID + " hardware interface is not IHWStream.");
                }
                hws.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "WriteString " + ex.Source;
                throw ex;
            }
        }

        
        /// <summary>
        /// Wrapper for Instrument Read function
        /// </summary>
        public static string ReadString(string resourceID, int size, object caller)
        {
            try
            {
                string result = null;

                IHWInterface hwi;
                string calledFromCodeName;

                // Same lookup as WriteString: the caller-prefixed key first, then the plain ID,
                // and a null caller throws.
                calledFromCodeName = caller.GetType().Module.Name.ToUpper();
                calledFromCodeName = calledFromCodeName + "-" + resourceID;
                hwi = GetHWInterface(calledFromCodeName);
                if (hwi == null)
                {
                    hwi = GetHWInterface(resourceID);
                }
                if (hwi == null)
                {
                    throw new ResourceNotFoundException("Fail to find the instrument:" + resourceID);
                }

                IHWStream hws = hwi as IHWStream;
                if (hws == null)
                {
                    throw new InterfaceNotImplementedException(resourceID + " hardware interface is not IHWStream.");
                }
                result = "";
                // Bytes become characters one for one by casting, so each byte value becomes the
                // character with that code, for example 0x41 becomes 'A'; no text encoding is
                // applied.
                byte[] myByte = hws.Read(10000);
                for (int i = 0; i < myByte.GetLength(0); i++)
                {
                    result = result + ((char)myByte[i]).ToString();
                }    
                
                return result;
            }
            catch (Exception ex)
            {
                ex.Source = "ReadString " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Wrapper for Instrument Read function
        /// </summary>
        public static double ReadDouble(string resourceID, object caller)
        {
            try
            {
                double result;

                IHWInterface hwi;
                string calledFromCodeName;

                // The lookup and the IHWStream check match WriteString; only the handling of the
                // reply differs.
                calledFromCodeName = caller.GetType().Module.Name.ToUpper();
                calledFromCodeName = calledFromCodeName + "-" + resourceID;
                hwi = GetHWInterface(calledFromCodeName);
                if (hwi == null)
                {
                    hwi = GetHWInterface(resourceID);
                }
                if (hwi == null)
                {
                    throw new ResourceNotFoundException("Fail to find the instrument:" + resourceID);
                }

                IHWStream hws = hwi as IHWStream;
                if (hws == null)
                {
                    throw new InterfaceNotImplementedException(resourceID + " hardware interface is not IHWStream.");
                }

                string tempResult = hws.ReadString();
                tempResult = tempResult.Replace(@"\n", "").Replace(@"\r", "");
                // Parsed with the invariant culture, so a reply such as "1.5E-3" reads as 0.0015
                // whatever the machine's regional settings; text that is not a number throws
                // FormatException.
                result = Convert.ToDouble(tempResult, System.Globalization.CultureInfo.InvariantCulture);

                return result;
            }
            catch (Exception ex)
            {
                ex.Source = "ReadDouble " + ex.Source;
                throw ex;
            }
        }


        /// <summary>
        /// Wrapper for Instrument Read function
        /// </summary>
        public static int ReadInt32(string resourceID, object caller)
        {
            try
            {
                int result;

                IHWInterface hwi;
                string calledFromCodeName;

                calledFromCodeName = caller.GetType().Module.Name.ToUpper();
                calledFromCodeName = calledFromCodeName + "-" + resourceID;
                hwi = GetHWInterface(calledFromCodeName);
                if (hwi == null)
                {
                    hwi = GetHWInterface(resourceID);
                }
                if (hwi == null)
                {
                    throw new ResourceNotFoundException("Fail to find the instrument:" + resourceID);
                }

                IHWStream hws = hwi as IHWStream;
                if (hws == null)
                {
                    throw new InterfaceNotImplementedException(resourceID + " hardware interface is not IHWStream.");
                }

                string tempResult = hws.ReadString();
                tempResult = tempResult.Replace(@"\n", "").Replace(@"\r", "");
                // Convert.ToInt32 uses the current culture and accepts only whole numbers, so a
                // reply such as "12.0" throws FormatException and one outside the Int32 range
                // throws OverflowException.
                result = Convert.ToInt32(tempResult);

                return result;
            }
            catch (Exception ex)
            {
                ex.Source = "ReadInt32 " + ex.Source;
                throw ex;
            }
        }
    }
}
