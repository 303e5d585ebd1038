/*
 * Reads a multiplexer XML configuration file into DutCfg objects and answers lookups on them.
 * ExtractInfoForAllDuts drives everything. It deserializes and validates the file only when
 * nothing is cached or the stored file name does not contain the requested one. It then builds one
 * DutCfg per DUT node, resolving each listed multiplexer ID to its Multiplexer node, and counts
 * the DUTs in each group. GetDutInfo, GetNumDutsInGroup and GetDutAndGroupIds share the cached
 * configuration, DUT list and group counts, and the latter two need a successful extraction first.
 * Any failure clears all three caches, so the next call starts over.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace RALNOZA.MultiplexManager
{
    public class DutInformation
    {
        /// <summary>
        /// Pairs a group ID with the number of DUT nodes read for it; GetNumDutsInGroup looks
        /// counts up here.
        /// </summary>
        private struct Grouping
        {
            public int ID { get; set; }
            public int NumDuts { get; set; }
        }
        /// <summary>
        /// Holds the deserialized file contents; null means nothing is loaded, which forces a
        /// reload on the next extraction.
        /// </summary>
        private ConfigurationFile cfg;
        private ConfigurationFile CfgFile
        {
            get { return cfg; }
            set { cfg = value; }
        }
        /// <summary>
        /// Set only after a successful deserialize and reset to empty on failure, so the cache test
        /// and the error messages name the file last loaded.
        /// </summary>
        private string cfg_filename = "";
        private string ConfigFileName
        {
            get { return cfg_filename; }
            set { cfg_filename = value; }
        }
        /// <summary>
        /// Holds the DUTs from every group, flattened in file order; it is null until built and is
        /// set back to null whenever a new file is loaded.
        /// </summary>
        private List<DutCfg> allDuts;
        private List<DutCfg> AllDuts
        {
            get { return allDuts; }
            set { allDuts = value; }
        }
        private List<Grouping> grouping_list;
        private List<Grouping> GroupingList
        {
            get { return grouping_list; }
            set { grouping_list = value; }
        }
        /// <summary>
        /// Reuses or rebuilds the cache through ExtractInfoForAllDuts, then returns the first DUT
        /// whose DutID matches. Extraction already rejects duplicate DUT IDs, so at most one can
        /// match, and an absent ID throws.
        /// </summary>
        public DutCfg GetDutInfo(string configFile, int dutNumber)
        {
            ExtractInfoForAllDuts(configFile);
            // Return the approriate info for the DUT
            foreach (DutCfg dut in AllDuts)
                if (dut.DutID == dutNumber)
                    return dut;

            throw (new Exception("No DUT Info available in " + ConfigFileName + " for DUT ID = " + dutNumber.ToString()));
        }
        public void ExtractInfoForAllDuts(string configFile)
        {
            // Every failure below, including those from deserializing and validation, lands in the
            // catch, which wipes the caches before rethrowing.
            try
            {
                // get file contents deserialized, check for errors
                if ((CfgFile == null) || !ConfigFileName.Contains(configFile))
                {
                    // Order matters: validation reads the CfgFile that the deserialize fills, and
                    // clearing AllDuts forces the rebuild below for the new file.
                    DeserializeConfigFile(configFile);
                    ValidateConfigFileEntries();
                    AllDuts = null;
                }
                // Create list of DUTs from config file
                if (AllDuts == null)
                {
                    AllDuts = new List<DutCfg>();
                    // The group counts are rebuilt together with the DUT list, so the two always
                    // describe the same file.
                    if (GroupingList == null)
                    {
                        GroupingList = new List<Grouping>();
                    }
                    else
                    {
                        GroupingList.Clear();
                    }
                    // Each GROUP yields one DutCfg per DUT node, plus one Grouping entry whose
                    // count equals that group's number of DUT nodes.
                    foreach (Group grp in CfgFile.MultiDUTConfigItems.GroupsSection.GroupList)
                    {
                        int numDutsInThisGroup = 0;
                        for (int j = 0; j < grp.DutList.Length; j++)
                        {
                            DutCfg dutCfg = new DutCfg();
                            dutCfg.GroupID = grp.GroupID;
                            dutCfg.DutID = grp.DutList[j].DutID;
                            dutCfg.MultiplexerType = grp.DutList[j].MultiplexerType;
                            // Each new DutCfg gets its own empty multiplexer list here.
                            if (dutCfg.MultiplexerCfgList == null)
                            {
                                dutCfg.MultiplexerCfgList = new List<MuxCfg>();
                            }
                            else
                            {
                                dutCfg.MultiplexerCfgList.Clear();
                            }
                            // MULTIPLEXER_IDS and MULTIPLEXER_PATHS are comma-separated integer
                            // lists matched by position, and validation has already required them
                            // to have equal lengths. For IDs "2,-1,3" and paths "1,0,4",
                            // multiplexer 2 gets path 1, the second slot is skipped, and
                            // multiplexer 3 gets path 4. Convert.ToInt32 throws FormatException on
                            // a non-numeric entry.
                            string[] muxIDs = grp.DutList[j].MultiplexerIDs.Split(',');
                            int[] muxIDList = new int[muxIDs.Length];
                            for (int k = 0; k < muxIDs.Length; k++)
                            {
                                muxIDList[k] = Convert.ToInt32(muxIDs[k]);
                            }
                            string[] muxPaths = grp.DutList[j].MultiplexerPaths.Split(',');
                            int[] muxPathsList = new int[muxPaths.Length];
                            for (int k = 0; k < muxPaths.Length; k++)
                            {
                                muxPathsList[k] = Convert.ToInt32(muxPaths[k]);
                            }
                            //set the Mux and Mux paths
                            for (int k = 0; k < muxIDList.Length; k++)
                            {
                                // An ID of -1 marks an unused slot; its path is ignored and no
                                // MuxCfg is added for it.
                                if (muxIDList[k] != -1)
                                {
                                    bool foundMuxPathStatus = false;
                                    // Searches the Multiplexer nodes linearly for this ID and
                                    // stops at the first match.
                                    foreach (Multiplexer mux in CfgFile.MultiDUTConfigItems.MultiplexersSection.MultiplexerList)
                                    {
                                        if (mux.MultiplexerID == muxIDList[k])
                                        {
                                            MuxCfg cfg = new MuxCfg();
                                            cfg.Mux = mux;
                                            cfg.Path = muxPathsList[k];
                                            dutCfg.MultiplexerCfgList.Add(cfg);
                                            foundMuxPathStatus = true;
                                            break;
                                        }
                                    }
                                    // A DUT that refers to a multiplexer ID no MULTIPLEXER node
                                    // defines aborts the whole extraction.
                                    if (foundMuxPathStatus == false)
                                    {
                                        throw (new Exception("MULTIPLEXER ID = " + muxIDList[k].ToString() + " was specified for GROUP ID = " + dutCfg.GroupID.ToString() +
                                                ", DUT ID = " + dutCfg.DutID.ToString() + " but that MULTIPLEXER ID does not exist in " + ConfigFileName));
                                    }
                                }
                            }
                            AllDuts.Add(dutCfg);
                            numDutsInThisGroup++;
                        }
                        // Stored once the group's DUTs have been counted; GetNumDutsInGroup
                        // returns NumDuts from this entry.
                        Grouping gp = new Grouping();
                        gp.ID = grp.GroupID;
                        gp.NumDuts = numDutsInThisGroup;
                        GroupingList.Add(gp);
                    }
                    // If more than 1 duts have the same dut id, throw an error
                    {
                        // Each DUT is compared only with the entries after it, because k stays one
                        // past the current index. With three DUTs all using ID 2, the pairs (0,1),
                        // (0,2) and (1,2) each add a message, and all three lines go into one
                        // exception.
                        int k = 1;
                        string duplicateDutsStatus = "";
                        foreach (DutCfg cfg in AllDuts)
                        {
                            for (int i = k; i < AllDuts.Count; i++)
                            {
                                if (cfg.DutID == AllDuts[i].DutID)
                                {
                                    duplicateDutsStatus += "More than one DUT was assigned DUT ID = " + cfg.DutID.ToString() +
                                            " in " + ConfigFileName + ". Each DUT must have a unique DUT ID.\n";
                                }
                            }
                            k++;
                        }
                        if (duplicateDutsStatus.Length > 0)
                        {
                            throw (new Exception(duplicateDutsStatus));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Clearing all three caches leaves the object as if nothing had been loaded. A
                // later call then re-reads the file, and GetNumDutsInGroup and GetDutAndGroupIds
                // refuse to run on partial data.
                CfgFile = null;
                AllDuts = null;
                GroupingList = null;
                throw (ex);
            }
        }
        // throws exception if there is a failure
        private void DeserializeConfigFile(string configFileName)
        {
            // CfgFile is cleared first, so a failed read never leaves the previous file's contents
            // in place.
            CfgFile = null;
            try
            {
                // XmlSerializer maps the XML onto ConfigurationFile; a missing file or malformed
                // XML throws here and goes to the catch.
                XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationFile));
                FileStream fileStreamForReading = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                CfgFile = (ConfigurationFile)deserializer.Deserialize(fileStreamForReading);
                fileStreamForReading.Close();
                fileStreamForReading = null;
                if (CfgFile == null)
                {
                    throw (new Exception("Deserialization of " + configFileName + "failed!\n"));
                }
                // The name is stored only after a non-null result, so the cache check in
                // ExtractInfoForAllDuts never matches a file that failed to load.
                ConfigFileName = configFileName;
                EnvManager.GetInstance().DebugMessageWrite("Debug", "Multiplex Manager Config File: " + ConfigFileName);
            }
            catch (Exception ex)
            {
                // Both fields are reset together before rethrowing, which keeps the name and the
                // contents consistent.
                CfgFile = null;
                ConfigFileName = "";
                throw (ex);
            }
        }

        /// <summary>
        /// Collects every problem in the loaded file instead of stopping at the first, then throws
        /// one exception if any were found. The checks cover required nodes and IDs of at least 1.
        /// They cover non-empty DRIVER_DLL, BUS_CONFIG and ROUTING_CONFIG values. They also check
        /// that multiplexer IDs, bus configs, group IDs and per-multiplexer port/band pairs are
        /// unique, and that each DUT has matching ID and path lists.
        /// </summary>
        private void ValidateConfigFileEntries()
        {
            string errorList = "";
            if (CfgFile.MultiDUTConfigItems == null)
            {
                errorList += " MULTI_DUT_CONFIG node is missing.\n";
            }
            else
            {
                if (CfgFile.MultiDUTConfigItems.MultiplexersSection == null)
                {
                    errorList += " MULTIPLEXERS node is missing.\n";
                }
                else
                {
                    if (CfgFile.MultiDUTConfigItems.MultiplexersSection.MultiplexerList.Length == 0)
                    {
                        errorList += " No MULTIPLEXER nodes listed.\n";
                    }
                    else
                    {
                        // j is one past the current multiplexer's index, so the inner loop
                        // compares it only with later entries and checks each pair once.
                        int j = 1;
                        foreach (Multiplexer mux in CfgFile.MultiDUTConfigItems.MultiplexersSection.MultiplexerList)
                        {
                            string muxID = mux.MultiplexerID.ToString();
                            // An ID of -1 is reported as "Unknown"; any other value below 1 is
                            // reported as given.
                            if (mux.MultiplexerID < 1)
                            {
                                if (mux.MultiplexerID == -1)
                                {
                                    muxID = "Unknown";
                                }
                                errorList += " MULTIPLEXER ID = " + muxID + ". Missing or invalid MULTIPLEXER ID. Must be an integer value greater than or equal to 1.\n";
                            }
                            if (mux.DriverDLL.Length == 0)
                            {
                                errorList += " DRIVER_DLL was not specified for MULTIPLEXER ID = " + muxID + ".\n";
                            }
                            if (mux.BusConfig.Length == 0)
                            {
                                errorList += " BUS_CONFIG was not specified for MULTIPLEXER ID = " + muxID + ".\n";
                            }
                            // Make sure that same BusSetup and MUX id is not used twice
                            for (int k = 0; k < mux.RoutingList.Length; k++)
                            {
                                if (mux.RoutingList[k].Routing_Config.Length == 0)
                                {
                                    errorList += " ROUTING_CONFIG was not specified for MULTIPLEXER ID = " + muxID + ".\n";
                                }
                                // A missing PORTS value is only written to the debug output and
                                // does not count as an error.
                                if (mux.RoutingList[k].Ports.Length == 0)
                                {
                                    EnvManager.GetInstance().DebugMessageWrite("Debug", " Config item PORTS is missing in xml file");
                                }
                            }
                            // BUS_CONFIG comparison ignores case and spaces, so "com 1" and "COM1"
                            // count as the same bus and are reported as a duplicate.
                            string thisMux = mux.BusConfig.ToUpper().Replace(" ", "");
                            for (int i = j; i < CfgFile.MultiDUTConfigItems.MultiplexersSection.MultiplexerList.Length; i++)
                            {
                                if (mux.MultiplexerID == CfgFile.MultiDUTConfigItems.MultiplexersSection.MultiplexerList[i].MultiplexerID)
                                {
                                    errorList += " More than one MULTIPLEXER was assigned MULTIPLEXER ID = " + mux.MultiplexerID.ToString() + ". ID must be unique for each MULTIPLEXER.\n";
                                }
                                string compMux = CfgFile.MultiDUTConfigItems.MultiplexersSection.MultiplexerList[i].BusConfig.ToUpper().Replace(" ", "");
                                if (thisMux.Equals(compMux))
                                {
                                    errorList += " More than one MULTIPLEXER is using BUS_CONFIG = \"" + mux.BusConfig + "\". BUS_CONFIG must be unique for each MULTIPLEXER.\n";
                                }
                            }
                            // Make sure there are no duplicates in Port Configs
                            List<string> usedPortConfigurations = new List<string>();
                            string usedBands = "";
                            for (int k = 0; k < mux.RoutingList.Length; k++)
                            {
                                string portConfig = mux.RoutingList[k].Ports.ToUpper().Replace(" ", "");
                                // When an entry's bands value is empty, usedBands keeps the value
                                // from an earlier entry of this multiplexer (or stays empty for
                                // the first), and that value goes into the key.
                                if (mux.RoutingList[k].bands != "")
                                {
                                    usedBands = mux.RoutingList[k].bands.ToUpper().Replace(" ", "");
                                }
                                portConfig = portConfig + " " + usedBands;
                                if (usedPortConfigurations.Contains(portConfig))
                                {
                                    errorList += " PORTS are duplicated in xml file . PORTS must be unique for each MULTIPLEXER.\n";
                                }
                                usedPortConfigurations.Add(portConfig);
                            }
                            j++;
                        }
                    }
                }
                if (CfgFile.MultiDUTConfigItems.GroupsSection == null)
                {
                    errorList += " GROUPS node is missing.\n";
                }
                else
                {
                    if (CfgFile.MultiDUTConfigItems.GroupsSection.GroupList.Length == 0)
                    {
                        errorList += " No GROUP nodes listed.\n";
                    }
                    else
                    {
                        // Uses the same one-past-current-index scheme as for multiplexers, here
                        // for the group ID uniqueness check further down.
                        int j = 1;
                        foreach (Group grp in CfgFile.MultiDUTConfigItems.GroupsSection.GroupList)
                        {
                            string group = grp.GroupID.ToString();
                            if (grp.GroupID < 1)
                            {
                                if (grp.GroupID == -1)
                                {
                                    group = "Unknown";
                                }
                                errorList += " GROUP ID = " + group + ". Missing or invalid GROUP ID. Must be an integer value greater than or equal to 1.\n";
                            }
                            if (grp.DutList.Length == 0)
                            {
                                errorList += " No DUT nodes listed for GROUP ID = " + group + ".\n";
                            }
                            else
                            {
                                foreach (Dut dut in grp.DutList)
                                {
                                    string dutID = dut.DutID.ToString();
                                    if (dut.DutID < 1)
                                    {
                                        if (dut.DutID == -1)
                                        {
                                            dutID = "Unknown";
                                        }
                                        errorList += " DUT ID = " + dutID + ". Missing or invalid DUT ID. Must be an integer value greater than or equal to 1.\n";
                                    }
                                    if (dut.MultiplexerIDs.Length == 0)
                                    {
                                        errorList += " Missing MULTIPLEXER_IDS for DUT ID = " + dutID + ".\n";
                                    }
                                    if (dut.MultiplexerPaths.Length == 0)
                                    {
                                        errorList += " Missing MULTIPLEXER_PATHS for DUT ID = " + dutID + ".\n";
                                    }
                                    // The per-entry checks run only when both lists are present,
                                    // and the path check runs only when their entry counts match.
                                    if ((dut.MultiplexerIDs.Length > 0) && (dut.MultiplexerPaths.Length > 0))
                                    {
                                        string[] muxIDs = dut.MultiplexerIDs.Split(',');
                                        string[] muxPaths = dut.MultiplexerPaths.Split(',');
                                        if (muxIDs.Length != muxPaths.Length)
                                        {
                                            errorList += " MULTIPLEXER_IDS and MULTIPLEXER_PATHS for DUT ID = " + dutID + " must contain the same number of entries.\n";
                                            errorList += "\tThey contain " + muxIDs.Length.ToString() + " and " + muxPaths.Length.ToString() + " entries, respectively.\n";
                                        }
                                        else
                                        {
                                            for (int k = 0; k < muxIDs.Length; k++)
                                            {
                                                // Paths must be positive for every slot whose
                                                // multiplexer ID is not -1. A non-numeric entry
                                                // makes Convert.ToInt32 throw, which ends validation
                                                // with that exception instead of the collected list.
                                                if ((Convert.ToInt32(muxIDs[k]) != -1) && (Convert.ToInt32(muxPaths[k]) <= 0))
                                                {
                                                    errorList += " Invalid entry in MULTIPLEXER_PATHS: " + muxPaths[k] + " for DUT ID = " + dutID +
                                                           " MULTIPLEXER ID = " + muxIDs[k] + ".\n";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            for (int i = j; i < CfgFile.MultiDUTConfigItems.GroupsSection.GroupList.Length; i++)
                            {
                                if (grp.GroupID == CfgFile.MultiDUTConfigItems.GroupsSection.GroupList[i].GroupID)
                                {
                                    errorList += " More than one GROUP was assigned GROUP ID = " + grp.GroupID.ToString() + ". ID must be unique for each GROUP.\n";
                                }
                            }
                            j++;
                        }
                    }
                }
            }
            // The combined message starts with the file name and follows with one line per
            // problem.
            if (errorList.Length != 0)
            {
                throw (new Exception("Error in " + ConfigFileName + ":\n" + errorList));
            }
        }

        // throws exception if there is a failure
        public int GetNumDutsInGroup(int groupID)
        {
            int numDuts = 0;
            // Requires a completed ExtractInfoForAllDuts; after a failed extraction both lists are
            // null and this throws.
            if (AllDuts == null)
            {
                throw (new Exception("ExtractInfoForAllDuts must be called prior to calling this function"));
            }
            if (GroupingList == null)
            {
                throw (new Exception("Grouping list is not available"));
            }
            foreach (Grouping gp in GroupingList)
            {
                if (gp.ID == groupID)
                {
                    numDuts = gp.NumDuts;
                    break;
                }
            }
            // Validation rejects groups with no DUT nodes, so a count of 0 here means no Grouping
            // has this ID.
            if (numDuts == 0)
            {
                throw (new Exception("Unable to determine number of DUTs with Group ID = " + groupID.ToString()));
            }
            return numDuts;
        }
        // throws exception if there is a failure
        public void GetDutAndGroupIds(out string dutIDs, out string groupIDs)
        {
            // The out strings are left unassigned when this throws.
            if (AllDuts == null)
            {
                throw (new Exception("ExtractInfoForAllDuts must be called prior to calling this function"));
            }
            dutIDs = "";
            groupIDs = "";
            // Builds two parallel comma-separated lists in AllDuts order, so position n of each
            // describes the same DUT. DUTs 1 and 2 in group 1 and DUT 3 in group 2 give "1,2,3"
            // and "1,1,2"; with no DUTs both strings stay empty.
            for (int i = 0; i < AllDuts.Count; i++)
            {
                dutIDs += AllDuts[i].DutID;
                groupIDs += AllDuts[i].GroupID;
                if ((i + 1) < AllDuts.Count)
                {
                    dutIDs += ",";
                    groupIDs += ",";
                }
            }
        }
    }
}
