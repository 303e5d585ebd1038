/*
 * Finds the plug-in libraries named SELSATRO.CYNENIA.*.dll in the working directory and keeps each
 * one that holds a type whose direct base class is BuilderBase. It then builds one instance of
 * each such type for the given DUT number. The optional parts of each builder (logger, configurer,
 * packet list, API, gooier, scripter, worker threads) go into one list per kind. The Startup,
 * Shutdown, Load and Save methods then walk those lists in load order.
 * LoadAllLibrariesAndCreateTypes must run first, because every list stays empty until it does; the
 * existing summaries give the order for the later calls, with ApplicationReady last.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
namespace SELSATRO.Framework
{
    public sealed class CYNENIAHandler
    {
        /// <summary>
        /// Assemblies that passed LoadAndCheckLibrary, each held once; CreateBuilders scans only
        /// these.
        /// </summary>
        List<Assembly>                validLibrariesLoaded       = new List<Assembly>();

        List<BuilderBase>             builders                   = new List<BuilderBase>();
        /// <summary>
        /// Gets the Name of each builder as it is added, in the same order as builders.
        /// </summary>
        List<string>                  technologyNames            = new List<string>();

        List<Logger>                  loggers                    = new List<Logger>();

        List<Configurer>              configurers                = new List<Configurer>();
        /// <summary>
        /// The file path each configurer reads and writes in LoadConfigurations and
        /// SaveConfigurations; filled in CreateBuilders.
        /// </summary>
        Dictionary<Configurer,string> configurerToFilenameMap    = new Dictionary<Configurer,string>();

        List<PacketListBase>          packetLists                = new List<PacketListBase>();
        List<APIBase>                 apis                       = new List<APIBase>();
        List<GooierBase>              gooiers                    = new List<GooierBase>();
        List<ScripterBase>            scripters                  = new List<ScripterBase>();
        /// <summary>
        /// One list per builder that offers worker threads; the start and stop loops walk them list
        /// by list.
        /// </summary>
        List<List<WorkerThreadBase>>  workerThreadLists          = new List<List<WorkerThreadBase>>();

        /// <summary>
        /// Compared as a string with each type's immediate base type, so only direct subclasses of
        /// BuilderBase count as builders.
        /// </summary>
        private const string builderBaseClassFullName      = "SELSATRO.Framework.BuilderBase";
        /// <summary>
        /// Goes into the configuration file names and is passed to every builder as its DUT number.
        /// </summary>
        private int          DUTNumber = 1;

        /// <summary>
        /// Static, so the most recently constructed handler decides for every handler whether
        /// CreateBuilders adds the DUT-specific stack.
        /// </summary>
        private static bool isDutSpecificStackAvailable = false;

        public CYNENIAHandler(int DUTNumber,
                          bool enableDutSpecificStack=false)
        {
            this.DUTNumber = DUTNumber;
            isDutSpecificStackAvailable=enableDutSpecificStack;
        }

        /// <summary>
        /// deviceEmulationMode drops builders that cannot emulate and changes the configuration
        /// file names; both flags are passed on to each builder.
        /// </summary>
        public void LoadAllLibrariesAndCreateTypes(bool deviceEmulationMode, bool commandLineMode=false)
        {
            // Because the list starts empty, libraries added earlier by LoadOneLibrary are not
            // carried into this build.
            validLibrariesLoaded = new List<Assembly>();

            // The wider pattern also matches the .External.dll files, so the two lists overlap and
            // the loops below sort out which file to load.
            string[] completeList  = Directory.GetFiles(".","SELSATRO.CYNENIA.*.dll");
            string[] externalList  = Directory.GetFiles(".","SELSATRO.CYNENIA.*.External.dll");

            List<string> completeListAsUpperCase=new List<string>();

            // Upper-casing makes the Contains checks and suffix tests below case-insensitive.
            foreach (string filename in completeList)
                completeListAsUpperCase.Add(filename.ToUpper());

            List<string> externalListAsUpperCase=new List<string>();

            foreach (string filename in externalList)
                externalListAsUpperCase.Add(filename.ToUpper());

            List<string> failedList=new List<string>();

            foreach(string filename in completeListAsUpperCase)
            {

                // External variants are left to the second loop.
                if (filename.EndsWith(".EXTERNAL.DLL") && externalListAsUpperCase.Contains(filename))
                    continue;

                if (!LoadAndCheckLibrary(filename))
                    failedList.Add(filename);
            }

            foreach(string filename in externalListAsUpperCase)
            {
                // A plain library wins over its external variant: with both
                // .\SELSATRO.CYNENIA.X.DLL and .\SELSATRO.CYNENIA.X.EXTERNAL.DLL present, only the
                // first is loaded.
                if (completeListAsUpperCase.Contains(filename.Replace(".EXTERNAL.DLL", ".DLL")))
                    continue;

                if (!LoadAndCheckLibrary(filename))
                    failedList.Add(filename);
            }

            // Builders are created from whatever loaded before the failures are reported, so a
            // caller that catches the exception below still has the working builders.
            CreateBuilders(deviceEmulationMode, commandLineMode, DUTNumber);

            if (failedList.Count > 0)
            {
                StringBuilder reportedException = new StringBuilder();

                foreach (string err in failedList)
                    reportedException.AppendLine("Error loading library " + err.Trim());

                // One exception lists every library that failed, one per line.
                throw new Exception(reportedException.ToString());
            }
        }

        /// <summary>
        /// Adds the assembly to the valid list without creating builders; a later
        /// LoadAllLibrariesAndCreateTypes clears that list first.
        /// </summary>
        public void LoadOneLibrary(string filename)
        {
            if (!LoadAndCheckLibrary(filename))
                throw new Exception("Error loading library " + filename);
        }

        /// <summary>
        /// These getters hand out the live lists, so changes a caller makes show up in the
        /// handler's own loops.
        /// </summary>
        public List<Assembly> GetValidLibrariesLoaded()
        {
            return validLibrariesLoaded;
        }

        public List<BuilderBase> GetBuilders()
        {
            return builders;
        }

        public List<string> GetTechnologyNames()
        {
            return technologyNames;
        }

        public List<Logger> GetLoggers()
        {
            return loggers;
        }

        public List<Configurer> GetConfigurers()
        {
            return configurers;
        }

        public List<PacketListBase> GetPacketLists()
        {
            return packetLists;
        }

        public List<APIBase> GetAPIs()
        {
            return apis;
        }

        public List<GooierBase> GetGooiers()
        {
            return gooiers;
        }

        public List<ScripterBase> GetScripters()
        {
            return scripters;
        }

        /// <summary>
        /// Each lifecycle loop runs in builder order and has no catch, so one exception stops the
        /// remaining items.
        /// </summary>
        public void StartupLoggers()
        {
            foreach (Logger logger in loggers)
                logger.Startup();
        }

        public void ShutdownLoggers()
        {
            foreach (Logger logger in loggers)
                logger.Shutdown();
        }

        public void LoadConfigurations(XmlSerializer xmlSerializer = null)
        {
            foreach (Configurer configurer in configurers)
            {
                try
                {
                    configurer.LoadAndSetConfigurations(configurerToFilenameMap[configurer], xmlSerializer);
                }
                catch (Exception)
                {
                    // A configuration file may fail to load, for example if it is corrupt.
                    // The failure is not reported here; it surfaces when the affected API is first used.
                }
            }
        }

        public void SaveConfigurations(XmlSerializer xmlSerializer = null)
        {
            foreach (Configurer configurer in configurers)
            {
                try
                {
                    configurer.GetAndSaveConfigurations(configurerToFilenameMap[configurer], xmlSerializer);
                }
                catch (Exception)
                {
                    // Do not want to force a lack of a save on an API that was never accessed.
                }
            }
        }

        public void StartupAPIs()
        {
            foreach (APIBase api in apis)
                api.Startup();
        }

        /// <summary>
        /// Shuts down in the same order as startup, not in reverse.
        /// </summary>
        public void ShutdownAPIs()
        {
            foreach (APIBase api in apis)
                api.Shutdown();
        }

        /// <summary>
        /// This function intentionally has startup called BEFORE SetGooiersInvokeControl does.
        /// That is because a window handle isn't yet available at startup time AND is required before asynchronous gooing libraries
        /// are allowed to use it.
        /// Should be called after loggers, configuration, apis etc. however obviously before a test can proceed.
        /// </summary>
        public void StartupGooiers()
        {
            foreach (GooierBase gooier in gooiers)
                gooier.Startup();
        }

        /// <summary>
        /// This function intentionally has SetGooiersInvokeControl called AFTER Startup does.
        /// That is because a window handle isn't yet available at startup time AND is required before asynchronous gooing libraries
        /// are allowed to use it.
        /// Should be called after loggers, configuration, apis and gooier startup have been called however obviously before a test can proceed.
        /// </summary>
        public void SetGooiersInvokeControl(Control control)
        {
            foreach (GooierBase gooier in gooiers)
                gooier.InvokeControl = control;
        }

        public void ShutdownGooiers()
        {
            foreach (GooierBase gooier in gooiers)
                gooier.Shutdown();
        }

        /// <summary>
        /// Starts every worker of every builder, one builder's list after another.
        /// </summary>
        public void StartupWorkerThreads()
        {
            foreach (List<WorkerThreadBase> workerThreadList in workerThreadLists)
                foreach (WorkerThreadBase workerThread in workerThreadList)
                    workerThread.Startup();
        }

        public void ShutdownWorkerThreads()
        {
            foreach (List<WorkerThreadBase> workerThreadList in workerThreadLists)
                foreach (WorkerThreadBase workerThread in workerThreadList)
                    workerThread.Shutdown();
        }

        /// <summary>
        /// Forwards to every builder, including the DUT-specific one when it was added.
        /// </summary>
        public void SetCombinedScripter(CombinedScripter combinedScripter)
        {
            foreach (BuilderBase builder in builders)
                builder.SetCombinedScripter(combinedScripter);
        }

        public void SetDeviceListView(ListView listView)
        {
            foreach (BuilderBase builder in builders)
                builder.SetDeviceListView(listView);
        }

        /// <summary>
        /// This should be the last command sent from the application to any CYNENIA via the "framework".
        /// </summary>
        public void ApplicationReady()
        {
            foreach (BuilderBase builder in builders)
                builder.ApplicationReady();
        }

        /// <summary>
        /// Returns true only when the file loads and one of its types derives directly from
        /// BuilderBase; no such type, a load error, or a type-loading error from GetTypes all give
        /// false.
        /// </summary>
        private bool LoadAndCheckLibrary(string filename)
        {
            try
            {
                // LoadFile needs an absolute path, so the relative names from Directory.GetFiles
                // go through GetFullPath.
                Assembly a = Assembly.LoadFile(Path.GetFullPath(filename));

                foreach (Type t in a.GetTypes())
                {
                    if (t.BaseType != null && t.BaseType.FullName == builderBaseClassFullName)
                    {
                        // Keeps each assembly in the list only once.
                        if (!validLibrariesLoaded.Contains(a))
                            validLibrariesLoaded.Add(a);
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private void CreateBuilders(bool deviceEmulationMode, bool commandLineMode,int dutNumber)
        {
            builders = new List<BuilderBase>();

            foreach (Assembly a in validLibrariesLoaded)
            {
                foreach (Type t in a.GetTypes())

                    if (t.BaseType != null && t.BaseType.FullName == builderBaseClassFullName)
                    {
                        // Needs a public parameterless constructor; an exception here is not
                        // caught and leaves LoadAllLibrariesAndCreateTypes before its failure
                        // report.
                        BuilderBase builder = (BuilderBase)Activator.CreateInstance(t);

                        // In emulation mode a builder that cannot emulate is dropped before it is
                        // built or recorded anywhere.
                        if (deviceEmulationMode)
                        {
                            if (builder.DeviceEmulationModeIsSupported())
                                builder.BuildCYNENIA(PacketReceiveMode.Asynchronous, deviceEmulationMode ,dutNumber, commandLineMode, false);
                            else
                                continue;
                        }
                        else
                            builder.BuildCYNENIA(PacketReceiveMode.Asynchronous, deviceEmulationMode, dutNumber, commandLineMode, false);

                        builders.Add(builder);
                        technologyNames.Add(builder.Name);

                        if (builder.Logger != null)
                            loggers.Add(builder.Logger);

                        if (builder.Configurer != null)
                        {
                            configurers.Add(builder.Configurer);

                            // Example: with DUTNumber 2 and library file X.dll the path is
                            // ConfigDirectory + "X.dll.Config_DUT2.Xml", or
                            // "X.dll.Config_DUT2.EmulationMode.Xml" in emulation mode;
                            // ConfigDirectory is joined without a separator, so it must end with
                            // its own.
                            if (!deviceEmulationMode)
                                configurerToFilenameMap.Add(builder.Configurer, builder.Configurer.ConfigDirectory + Path.GetFileName(a.Location) + ".Config_DUT" + DUTNumber.ToString() + ".Xml");
                            else
                                configurerToFilenameMap.Add(builder.Configurer, builder.Configurer.ConfigDirectory + Path.GetFileName(a.Location) + ".Config_DUT" + DUTNumber.ToString() + ".EmulationMode.Xml");
                        }

                        if (builder.PacketList != null)
                            packetLists.Add(builder.PacketList);

                        if (builder.API != null)
                            apis.Add(builder.API);

                        if (builder.Gooier != null)
                            gooiers.Add(builder.Gooier);

                        if (builder.Scripter != null)
                            scripters.Add(builder.Scripter);

                        if (builder.WorkerThreads != null)
                            workerThreadLists.Add(builder.WorkerThreads);
                    }
            }

            // Create DUT Specific stack and used to set common API's underlying stack to DUT Spefific.
            if (isDutSpecificStackAvailable == true)
            {
                DUTSpecificBuilder dutSpecificBuilder = new DUTSpecificBuilder();               
                // The copy holds only the plug-in builders' APIs, taken before the DUT-specific
                // API is appended below.
                List<APIBase> apiList=new List<APIBase>(apis);
                dutSpecificBuilder.BuildCYNENIA(PacketReceiveMode.Asynchronous, deviceEmulationMode, dutNumber, commandLineMode, false,apiList);

                foreach (APIBase common in apis)
                {
                    // Every CommonAPI is pointed at the DUT-specific API; the cast expects that
                    // builder's API to be a DUTSpecificAPI.
                    if (common is CommonAPI)
                    {
                        ((CommonAPI)common).setCommonStack(((DUTSpecificAPI)(dutSpecificBuilder.API)));
                    }
                }

                builders.Add(dutSpecificBuilder);
                technologyNames.Add(dutSpecificBuilder.Name);

                if (dutSpecificBuilder.Logger != null)
                    loggers.Add(dutSpecificBuilder.Logger);

                if (dutSpecificBuilder.Configurer != null)
                {
                    // No file name is mapped for this configurer, so the lookups in
                    // LoadConfigurations and SaveConfigurations throw for it and their catch
                    // blocks skip it.
                    configurers.Add(dutSpecificBuilder.Configurer);                    
                }

                if (dutSpecificBuilder.PacketList != null)
                    packetLists.Add(dutSpecificBuilder.PacketList);

                if (dutSpecificBuilder.API != null)
                    apis.Add(dutSpecificBuilder.API);

                if (dutSpecificBuilder.Gooier != null)
                    gooiers.Add(dutSpecificBuilder.Gooier);                           

                dutSpecificBuilder.Logger.Startup();
                // The flag is static, so it stays set for every CommonAPI in the process.
                CommonAPI.IsDutSpecificStackAvailable = true;
            }
        }
    }

    public static class HelperUtils
    {
        /// <summary>
        /// Retrieves the Description of a Custom defined enum if its defined, otherwise it just returns as normal
        /// This helps output codes in logging messages
        /// </summary>
        /// <param name="value">The enum to retrieve the description from</param>
        /// <returns>The description of the enum, or value if a description doesn't exist</returns>
        public static string GetDescriptionOfEnum(Enum value)
        {
            // A value with no single named member, such as an undefined number or a combination of
            // flags, gives ToString text like "3" that names no field, so GetField returns null
            // and that text is returned.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            if (fi == null)
                return value.ToString();

            object[] attributes = fi.GetCustomAttributes(false);

            foreach (object o in attributes)
            {
                // The first DescriptionAttribute found wins.
                if (o is DescriptionAttribute)
                    return ((DescriptionAttribute)o).Description;
            }

            return value.ToString();
        }
    }
}
