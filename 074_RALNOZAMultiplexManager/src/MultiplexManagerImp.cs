/*
 * Serializes access to shared RF multiplexers among several DUTs and switches their signal routes.
 * LockResourceImp places a DUT in a per-group queue. The queue is kept in a named memory-mapped
 * file and guarded by a named group mutex. LockResourceImp returns once the DUT occupies the
 * queue's first slot, and UnlockResourceImp removes it so the next waiting DUT moves into that
 * slot. The switch methods take a named per-multiplexer mutex, pick routing entries from the DUT's
 * configuration, hand a routing string to the multiplexer control interface and publish
 * calibration path data as global variables. Each *Imp entry point can take its config file and
 * DUT number from QSPR global variables instead of its parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO.MemoryMappedFiles;
using System.Security.AccessControl;
using System.Security.Principal;

namespace RALNOZA.MultiplexManager
{
    /// <summary>
    /// Keeps no DUT state of its own beyond a lazily built DutInformation. Coordination between
    /// processes lives in named mutexes and the static memory-mapped file table. The *Imp methods
    /// wrap their work in try/catch, log the exception message through EnvManager and report
    /// failure as false, so callers learn of errors through the return value and the debug log.
    /// </summary>
    public class MultiplexManagerImp
    {
        private const int LockIndefinitely = -1;
        /// <summary>
        /// Stored into the millisecond timeout when no positive timeout is given; WaitInQueue
        /// compares against it to skip the elapsed-time check entirely.
        /// </summary>
        private const int WaitIndefinitely = -1;

        /// <summary>
        /// Prefix of the named mutex guarding one multiplexer. The multiplexer ID is appended, so
        /// every process switching the same multiplexer waits on the same system-wide object.
        /// </summary>
        private const string MultiplexerMutexName = "MULTI_DUT_MUTEX___MULTIPLEXER_ID_";
        /// <summary>
        /// Prefix of the named mutex that guards one group's queue. The group ID is appended, and
        /// WaitInQueue and RemoveFromQueue build the same name, so they exclude each other across
        /// processes.
        /// </summary>
        private const string MultiplexManagerQueueMutexName = "QC_MULTIPLEX_MANAGER_QUEUE___GROUP_ID_";
        /// <summary>
        /// Prefix of the named memory-mapped file holding one group's queue, suffixed with the
        /// group ID.
        /// </summary>
        private const string MultiplexManagerQueueName = "QC_MM_QUEUE_NAME___GROUP_ID_";

        /// <summary>
        /// Size in bytes of each queue file and also its slot count. Each slot is one byte: slot 0
        /// holds the DUT that owns the lock, and slots 1 to 63 hold the waiting DUTs in arrival
        /// order. Zero marks an empty slot, and DUT numbers are stored as single bytes.
        /// </summary>
        const int maxNumberOfDUTs = 64;

        /// <summary>
        /// Last DUT index read by DutIndexFromGV. The property re-reads the global variable on
        /// every access, so this field is only a copy of the latest value.
        /// </summary>
        private int dut_index_from_GV;
        /// <summary>
        /// Backing field for AllDutInfo; it stays null until the first call that needs
        /// configuration data.
        /// </summary>
        private DutInformation all_dut_info;
        private String cfg_filename = "";
        private String single_tree_timeout = "";

        /// <summary>
        /// Reads MULTIPLEX_MANAGER_CONFIG_FILE on every access and throws if it is empty. The
        /// calling *Imp method's catch turns that into a false result.
        /// </summary>
        private string CfgFilenameFromGV
        {
            get
            {
                cfg_filename = EnvManager.GetInstance().GetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE");

                if (cfg_filename.Length == 0)
                {
                    throw new Exception("QSPR Global Variable MULTIPLEX_MANAGER_CONFIG_FILE has not been set!");
                }

                return cfg_filename;
            }
        }

        /// <summary>
        /// Reads DUT_INDEX on every access. An empty value throws with a message, and a non-numeric
        /// value throws from Convert.ToInt32, both ending in the caller's catch.
        /// </summary>
        private int DutIndexFromGV
        {
            get
            {
                string dut_index_string;
                dut_index_string = EnvManager.GetInstance().GetGlobalVariable("DUT_INDEX");

                if (dut_index_string.Length == 0)
                {
                    throw new Exception("QSPR Global Variable DUT_INDEX has not been set!");
                }

                dut_index_from_GV = Convert.ToInt32(dut_index_string);

                return dut_index_from_GV;
            }
        }

        /// <summary>
        /// XTT_TIMEOUT in seconds, parsed on every access. LockResourceImp reads it several times,
        /// and each read goes back to EnvManager.
        /// </summary>
        private int SingleTreeTimeout
        {
            get
            {
                single_tree_timeout = EnvManager.GetInstance().GetGlobalVariable("XTT_TIMEOUT") ;

                if (single_tree_timeout.Length == 0)
                {
                    throw new Exception("QSPR Global Variable XTT_TIMEOUT has not been set!");
                }

                return Convert.ToInt32(single_tree_timeout);
            }
        }


        // lazy DutInformation init
        private DutInformation AllDutInfo
        {
            get 
            {
                // Once created, the same DutInformation object serves every later call on this
                // instance, for the lock, switch and query methods alike.
                if (all_dut_info == null)
                {
                    all_dut_info = new DutInformation();
                }
                return all_dut_info;
            }
        }


        //******************************************************
        // MM Lock & Unlock
        //******************************************************

        public Boolean UnlockResourceImp(InputParameterSource Input_Parameter_Source,
                                         String Multiplex_Manager_Config_File,
                                         int DUT_Number)
        {
            // Starts true and turns false only when an exception escapes. A group whose queue file
            // was never created is not an error, because RemoveFromQueue returns quietly on
            // FileNotFoundException.
            Boolean ret = true;
            try
            {
                LogHeader("UnlockResource");
                // With QSPR_GLOBAL_VARIABLES the config file and DUT number parameters are
                // overwritten from global variables; with any other source the caller's values are
                // used unchanged.
                if (Input_Parameter_Source == InputParameterSource.QSPR_GLOBAL_VARIABLES)
                {
                    Multiplex_Manager_Config_File = CfgFilenameFromGV;
                    DUT_Number = DutIndexFromGV;
                }

                // Only the DUT's GroupID from this lookup is needed here, to name the group mutex
                // and queue file.
                DutCfg DutConfig = AllDutInfo.GetDutInfo(Multiplex_Manager_Config_File, DUT_Number);

                // Removing this DUT shifts the queue left, so the next waiting DUT lands in slot
                // 0, which is exactly what that DUT's WaitInQueue polling loop is watching for.
                RemoveFromQueue(DutConfig, DUT_Number);
            }
            catch (Exception ex)
            {
                EnvManager.GetInstance().DebugMessageWrite("Error", ex.Message);
                ret = false;
            }
            return ret;
        }


        /// <summary>
        /// Blocks until this DUT owns slot 0 of its group's queue or the timeout passes, and
        /// returns true only on ownership. Lock_Acq_Timeout is in seconds, and zero or a negative
        /// value waits without limit. With global-variable input, the passed timeout is ignored and
        /// recomputed from XTT_TIMEOUT and the group size. Each successful lock has to be followed
        /// by UnlockResourceImp, because later DUTs in the group wait until this one leaves slot 0.
        /// </summary>
        public Boolean LockResourceImp(InputParameterSource Input_Parameter_Source,
                                       String Multiplex_Manager_Config_File,
                                       int DUT_Number,
                                       int Lock_Acq_Timeout)
        {
            Boolean ret = false;
            try
            {
                LogHeader("LockResource");
                if (Input_Parameter_Source == InputParameterSource.QSPR_GLOBAL_VARIABLES)
                {
                    Multiplex_Manager_Config_File = CfgFilenameFromGV;
                    DUT_Number = DutIndexFromGV;
                }

                DutCfg DutConfig = AllDutInfo.GetDutInfo(Multiplex_Manager_Config_File, DUT_Number);
                // The group size drives the timeouts below, with one tree time counted for each
                // other DUT in the group.
                int NumDutsInGroup = AllDutInfo.GetNumDutsInGroup(DutConfig.GroupID);

                if (Input_Parameter_Source == InputParameterSource.QSPR_GLOBAL_VARIABLES)
                {
                    // Tree timeout is the total time allowed to run the tree and does not include an hints driver's communication time.
                    int Tree_Timeout = 0;
                    // Example: XTT_TIMEOUT 30 and 4 DUTs give 30 * 3 = 90, which is published as
                    // XTT_TIMEOUT_OFFSET. A group with a single DUT gives 0.
                    Tree_Timeout = SingleTreeTimeout * (NumDutsInGroup - 1);
                    EnvManager.GetInstance().SetGlobalVariable("XTT_TIMEOUT_OFFSET", Tree_Timeout.ToString());

                    // Mutex lock timeout is the the time allowed to lock the mutex and therefore must also account for the hints driver's communication time.
                    int Mutex_Lock_Timeout = SingleTreeTimeout + Tree_Timeout; 
                    // The logged figure is the mutex lock timeout, 30 + 90 = 120 s in the example.
                    // It is only written to the log and is not used for any wait.
                    EnvManager.GetInstance().DebugMessageWrite("Debug", "Tree timeout for DUT " + DUT_Number + " in Group " + DutConfig.GroupID + " with " + NumDutsInGroup + " DUTs: " + Mutex_Lock_Timeout + " sec");
                    
                    // Calculate the timeout for acquiring the lock.  
                    // Account for as many trees as in the Queue and don't include an hints driver's communication time.
                    int LockAcqTimeout = SingleTreeTimeout * (NumDutsInGroup - 1);
                    // The same product as Tree_Timeout, so 90 s in the example. For a one-DUT
                    // group it is 0, which the branch below turns into an unlimited wait.
                    Lock_Acq_Timeout = LockAcqTimeout;
                }

                // Display the timeout for acquiring the lock.
                if (Lock_Acq_Timeout > 0)
                {
                    // Used only for the log line. For example, 90 s prints as 00:01:30:000.
                    TimeSpan LockAcqTimeout = TimeSpan.FromSeconds(Convert.ToDouble(Lock_Acq_Timeout));
                    EnvManager.GetInstance().DebugMessageWrite("Debug", "Mutex lock acquisition timeout: " + LockAcqTimeout.Hours.ToString().PadLeft(2, '0') + ":" + LockAcqTimeout.Minutes.ToString().PadLeft(2, '0') + ":" + LockAcqTimeout.Seconds.ToString().PadLeft(2, '0') + ":" + LockAcqTimeout.Milliseconds.ToString().PadLeft(3, '0'));
                    // Converts seconds to the milliseconds that WaitInQueue compares against
                    // elapsed Environment.TickCount, so 90 becomes 90000.
                    Lock_Acq_Timeout = Lock_Acq_Timeout * 1000;
                }
                else
                {
                    Lock_Acq_Timeout = WaitIndefinitely;
                    EnvManager.GetInstance().DebugMessageWrite("Debug", "Mutex lock acquisition timeout: Wait indefinitely");
                }

                // False here means one of two things. Either the wait timed out, after this DUT
                // was taken back out of the queue, or the group mutex could not be taken within 60
                // s.
                ret = WaitInQueue(DutConfig, DUT_Number, Lock_Acq_Timeout);
            }
            catch (Exception ex)
            {
                EnvManager.GetInstance().DebugMessageWrite("Error", ex.Message);
                ret = false;
            }
            return ret;
        }


        /// <summary>
        /// takes a CalPathNumber and builds up the cal path string
        /// this cal path string can be used in the calibration DB string from the config file
        /// that will be used to indicate which cal path we want for tx/rx cal results
        /// example:
        /// calPathNumber:1:9:2
        /// </summary>
        public void BuildCalPathNumbers(ref String sCalPathNumbers, String CalPathNumber)
        {
            // Joins entries with ':' only between them. Starting from '', adding '1' gives '1',
            // then adding '9' gives '1:9', then adding '2' gives '1:9:2'.
            if ( sCalPathNumbers.Length == 0)
            {
                sCalPathNumbers = sCalPathNumbers + CalPathNumber;
            }
            else
            {
                sCalPathNumbers = sCalPathNumbers + ":";
                sCalPathNumbers = sCalPathNumbers + CalPathNumber;
            }
        }


        private string[] Split(Separator sepType, String stringToBeSplitted)
        {
            // Removes spaces, tabs and line breaks everywhere in the input, not only at the ends,
            // before splitting. For example, ' A1 : G1 ;;' split by SemiColon gives the single
            // element 'A1:G1', because empty pieces are dropped.
            stringToBeSplitted = Regex.Replace(stringToBeSplitted, "[ \n\r\t]", "");
            if (sepType == Separator.Colon)
            {
                return stringToBeSplitted.Split(Colon, StringSplitOptions.RemoveEmptyEntries);
            }
            else if (sepType == Separator.SemiColon)
            {
                return stringToBeSplitted.Split(semiColon, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                return stringToBeSplitted.Split(Comma, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>
        /// Separator arrays shared by Split and BuildRoutingConfig_V2. BuildRoutingConfig declares
        /// local arrays with the same names, which hide these fields inside that method.
        /// </summary>
        private char[] semiColon = new char[] { ';' };
        private char[] Colon = new char[] { ':' };
        private char[] Comma = new char[] { ',' };

        /// <summary>
        /// Selects which side of an 'analyzer:generator' routing segment a routing builder
        /// collects: the left part for Analyzer, the right part for Generator.
        /// </summary>
        public enum TE_Port_Dir { Analyzer, Generator };
        private enum Separator { SemiColon, Colon, Comma };

        /// Takes a routing configuration string and adds the current data to the file
        public void BuildRoutingConfig_V2(ref List<string> ListOfCurrentPort, TE_Port_Dir te_port_Dir, string routingConfig, ref string sCalPathNumber, string CalNumberFromRoutingConfig, ref string sCalPathConfigName, String ConfigNameFromRoutingConfig)
        {
            // Each ';' segment of routingConfig has the form 'analyzerPort:generatorPort', and
            // segment j feeds ListOfCurrentPort[j]. Every segment needs text on both sides of ':',
            // or the [1] index below throws.
            string[] temp = Split(Separator.SemiColon, routingConfig);

            // When the counts differ, as many empty entries are appended as there are segments.
            // Starting from an empty list, this gives exactly one entry per segment.
            if (ListOfCurrentPort.Count != temp.Length)
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    ListOfCurrentPort.Add("");
                }
            }

            // Set when any segment gains a new port. The calibration number and config name below
            // are appended only when this call changed the port list, and then only once rather
            // than once per segment.
            bool modified = false;
            for (int j = 0; j < temp.Length; j++)
            {
                // Empty pieces are dropped here too, so 'A1::G1' still reads as analyzer A1 and
                // generator G1.
                string AnalyzerPort = temp[j].Split(Colon, StringSplitOptions.RemoveEmptyEntries)[0];
                string GeneratorPort = temp[j].Split(Colon, StringSplitOptions.RemoveEmptyEntries)[1];
                if (te_port_Dir == TE_Port_Dir.Generator)
                {
                    // A port is appended after a comma only if the entry text does not already
                    // contain it. Repeated calls with the same route therefore leave the entry
                    // unchanged and keep modified false.
                    if (ListOfCurrentPort[j].Length != 0 && !ListOfCurrentPort[j].Contains(GeneratorPort))
                    {
                        ListOfCurrentPort[j] = ListOfCurrentPort[j] + "," + GeneratorPort;
                        modified = true;
                    }
                    // An empty entry fails the append check above, so for each segment at most one
                    // of the two branches changes the entry.
                    if (ListOfCurrentPort[j].Length == 0)
                    {
                        ListOfCurrentPort[j] = GeneratorPort;
                        modified = true;
                    }
                }

                if (te_port_Dir == TE_Port_Dir.Analyzer)
                {
                    if (ListOfCurrentPort[j].Length != 0 && !ListOfCurrentPort[j].Contains(AnalyzerPort))
                    {
                        ListOfCurrentPort[j] = ListOfCurrentPort[j] + "," + AnalyzerPort;
                        modified = true;
                    }
                    if (ListOfCurrentPort[j].Length == 0)
                    {
                        ListOfCurrentPort[j] = AnalyzerPort;
                        modified = true;
                    }
                }
            }
            // this if clause needs to be after the loop to avoid mismatch
            // when we add two , in the calPathNumber string
            if (modified == true)
            {
                // Example: sCalPathNumber '1' and CalNumberFromRoutingConfig '3' give '1,3'. A
                // call that added no port leaves '1' as it is.
                if (sCalPathNumber.Length == 0)
                {
                    sCalPathNumber = CalNumberFromRoutingConfig;
                }
                else
                {
                    sCalPathNumber = sCalPathNumber + "," + CalNumberFromRoutingConfig;
                }

                if (sCalPathConfigName.Length == 0)
                {
                    sCalPathConfigName = ConfigNameFromRoutingConfig;
                }
                else
                {
                    sCalPathConfigName = sCalPathConfigName + "," + ConfigNameFromRoutingConfig;
                }
            }
        }

        /// Takes a routing configuration string and adds the current data to the file
        public void BuildRoutingConfig(ref String currentRoutingConfig, TE_Port_Dir te_port_Dir, String routingConfig)
        {
            // Merges into a whole 'A:G;A:G' string. It splits currentRoutingConfig into parallel
            // analyzer and generator lists, appends the new ports for one direction and rebuilds
            // the string. Unlike BuildRoutingConfig_V2, it appends a port even if that port is
            // already listed.
            List<string> ListOfCurrentAnalyzerPorts = new List<string>();
            List<string> ListOfCurrentGeneratorPorts = new List<string>();

            char[] semiColon = new char[] { ';' };
            char[] Colon = new char[] { ':' };

            routingConfig = Regex.Replace(routingConfig, "[ \n\r\t]", "");
            // The segment count of the new config fixes how many segments the rebuilt string has.
            // The current config needs at least that many segments, since both later loops index
            // the lists by new-segment position.
            int routingConfigCount = routingConfig.Split(semiColon, StringSplitOptions.RemoveEmptyEntries).Length;
            if (currentRoutingConfig.Length > 0)
            {
                // Existing segments are split on ':' without dropping empties, so ':G1' keeps an
                // empty analyzer part. A segment without ':' throws on the [1] index.
                String[] temp  = currentRoutingConfig.Split(semiColon, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    String AnalyzerPort = temp[i].Split(Colon)[0];
                    String GeneratorPort = temp[i].Split(Colon)[1];
                    ListOfCurrentAnalyzerPorts.Add(AnalyzerPort);
                    ListOfCurrentGeneratorPorts.Add(GeneratorPort);
                }
            }
            else
            {
                // With no current config, one empty analyzer/generator pair is created per new
                // segment, so the first call simply copies one side of the new config.
                for (int i = 0; i < routingConfigCount; i++)
                {
                    ListOfCurrentGeneratorPorts.Add("");
                    ListOfCurrentAnalyzerPorts.Add("");
                }
            }

            String[] asi = routingConfig.Split(semiColon, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < asi.Length; j++)
            {
                String AnalyzerPort = asi[j].Split(Colon, StringSplitOptions.RemoveEmptyEntries)[0];
                String GeneratorPort = asi[j].Split(Colon, StringSplitOptions.RemoveEmptyEntries)[1];

                if (te_port_Dir == TE_Port_Dir.Generator)
                {
                    // Example: current 'A1:G1', new 'A2:G2' and Generator direction. The generator
                    // list becomes 'G1,G2' while the analyzer list stays 'A1'.
                    if (ListOfCurrentGeneratorPorts[j].Length != 0)
                    {
                        ListOfCurrentGeneratorPorts[j] = ListOfCurrentGeneratorPorts[j] + "," + GeneratorPort;
                    }
                    else
                    {
                        ListOfCurrentGeneratorPorts[j] = GeneratorPort;
                    }
                }

                if (te_port_Dir == TE_Port_Dir.Analyzer)
                {
                    if (ListOfCurrentAnalyzerPorts[j].Length != 0)
                    {
                        ListOfCurrentAnalyzerPorts[j] = ListOfCurrentAnalyzerPorts[j] + "," + AnalyzerPort;
                    }
                    else
                    {
                        ListOfCurrentAnalyzerPorts[j] = AnalyzerPort;
                    }
                }
            }

            // Rebuilds the string from the first routingConfigCount pairs, joined by ';'.
            // Continuing the example, the result is 'A1:G1,G2'.
            currentRoutingConfig = "";
            for (int i = 0; i < routingConfigCount; i++)
            {
                string temp = ListOfCurrentAnalyzerPorts[i] + ":" + ListOfCurrentGeneratorPorts[i];
                if (i == 0)
                {
                    currentRoutingConfig = temp;
                }
                else
                {
                    currentRoutingConfig = currentRoutingConfig + ";" + temp;
                }

            }
        }


        public Boolean SetPortsPathsGlobalVariableImp(InputParameterSource Input_Parameter_Source,
                                              String Multiplex_Manager_Config_File,
                                              int dut)
        {
            // Publishes, for the DUT's first multiplexer, the routed port list and the Tx/Rx
            // calibration path numbers covering antennas WWAN_ANT0 up to the highest antenna named
            // in its routing list. Returns false for QCTE multiplexers, when the port list or Tx
            // numbers come out empty, or on any exception.
            try
            {
            if (Input_Parameter_Source == InputParameterSource.QSPR_GLOBAL_VARIABLES)
            {
                Multiplex_Manager_Config_File = CfgFilenameFromGV;
                dut = DutIndexFromGV;
            }

            DutCfg dutCfg = AllDutInfo.GetDutInfo(Multiplex_Manager_Config_File, dut);

            // Only index 0 is used, so other multiplexers of the DUT play no part here. An empty
            // list throws, which the catch turns into false.
            MuxCfg muxCfg = dutCfg.MultiplexerCfgList[0];
            // GetAntennasTokenS ends with a trailing comma that Split discards. Routing entries
            // naming WWAN_ANT2 and WWAN_ANT5 yield six tokens, WWAN_ANT0 through WWAN_ANT5.
            String[] antennaTokenList = Split(Separator.Comma, GetAntennasTokenS(muxCfg));
            // MultiplexerType is published before the QCTE check, so it is set even when the
            // method returns false just below.
            EnvManager.GetInstance().SetGlobalVariable("MultiplexerType", dutCfg.MultiplexerType.ToString());
            EnvManager.GetInstance().DebugMessageWrite("Debug", "MultiplexerType " + dutCfg.MultiplexerType.ToString());
            if (dutCfg.MultiplexerType == MultiplexerTypeEnum.QCTE)
            {
                // returning false here will allow the non-MM measurement to execute without failing
                return false;
            }

            List<string> ListOfCurrentPort = new List<string>();
            List<string> ListOfCurrentGenPort = new List<string>();
            string sCalAnalyzerPathNumber = "";
            string sCalGeneratorPathNumber = "";
            string sCalPathConfigName_Analyzer = "";
            string sCalPathConfigName_Generator = "";

            // Pads to Path entries so that ListOfCurrentPort[Path - 1], the routing segment of this
            // DUT's multiplexer path, exists below; Path must be at least 1.
            for (int i = 0; i < muxCfg.Path; i++)
            {
                ListOfCurrentPort.Add("");
            }

            Boolean found;
            found = false;
            // Each antenna token is checked against each routing entry. A token matching several
            // entries merges all of their ports and calibration data, while a token matching none
            // leaves a placeholder.
            for (int i = 0; i < antennaTokenList.Length; i++)
            {
                found = false;

                for (int j = 0; j < muxCfg.Mux.RoutingList.Length; j++)
                {
                    if (Contain(muxCfg.Mux.RoutingList[j].Ports, antennaTokenList[i]))
                    {
                        // Analyzer ports are gathered together with Tx calibration data, and
                        // generator ports together with Rx calibration data, into separate lists
                        // and strings.
                        BuildRoutingConfig_V2(ref ListOfCurrentPort,
                                              TE_Port_Dir.Analyzer,
                                              muxCfg.Mux.RoutingList[j].Routing_Config,
                                              ref sCalAnalyzerPathNumber,
                                              muxCfg.Mux.RoutingList[j].Tx_Cal_Path_Number,
                                              ref sCalPathConfigName_Analyzer,
                                              muxCfg.Mux.RoutingList[j].Tx_Cal_Path_Config_Name);

                        BuildRoutingConfig_V2(ref ListOfCurrentGenPort,
                                              TE_Port_Dir.Generator,
                                              muxCfg.Mux.RoutingList[j].Routing_Config,
                                              ref sCalGeneratorPathNumber,
                                              muxCfg.Mux.RoutingList[j].Rx_Cal_Path_Number,
                                              ref sCalPathConfigName_Generator,
                                              muxCfg.Mux.RoutingList[j].Rx_Cal_Path_Config_Name);

                        found = true;
                    }
                }

                if (!found)
                {
                    // A token with no routing entry appends a bare comma to this path's port entry
                    // and to both calibration-number strings, so the missing antenna still leaves
                    // a separator.
                    ListOfCurrentPort[muxCfg.Path - 1] = ListOfCurrentPort[muxCfg.Path - 1] + ",";
                    sCalAnalyzerPathNumber = sCalAnalyzerPathNumber + ",";
                    sCalGeneratorPathNumber = sCalGeneratorPathNumber + ",";
                }
            }


            string newAntenna = ";";
            // Joining a one-element array returns that element unchanged, so antennaList is just
            // the port entry for this multiplexer's Path.
            string[] arr = new string[] { ListOfCurrentPort[muxCfg.Path - 1] };
            string antennaList = String.Join(newAntenna, arr);

            EnvManager.GetInstance().DebugMessageWrite("Debug", "MM_Ports_For_AntNumbers " + antennaList);
            SetGlobalVariable("MM_Ports_For_AntNumbers", antennaList);

            // Tx and Rx calibration numbers are paired as 'tx:rx'; for example, '1,2' and '3,4'
            // give '1,2:3,4'.
            string sCalPathNumberPair = sCalAnalyzerPathNumber + ":" + sCalGeneratorPathNumber;
            EnvManager.GetInstance().DebugMessageWrite("Debug", "MM_Paths_For_AntNumbers " + sCalPathNumberPair);
            EnvManager.GetInstance().SetGlobalVariable("MM_Paths_For_AntNumbers", sCalPathNumberPair);

            // using single string formati because only one injects at a time
            // have to remove ; in the string and create a string that can be
            // passed as OutputParamter reference to XTT
            if (String.IsNullOrEmpty(antennaList) || String.IsNullOrEmpty(sCalAnalyzerPathNumber))
                return false;

            return true;
            }
            catch (Exception ex)
            {
                EnvManager.GetInstance().DebugMessageWrite("Error", ex.Message);
                return false;
            }
        }

        //******************************************************
        // Independent of the Config File Info
        // Only based on the hardware configurations
        // DUT1: RF Switch 123
        //******************************************************
        public Boolean SwitchPathAntennaNumbersImp(InputParameterSource Input_Parameter_Source,
                                                   String Multiplex_Manager_Config_File,
                                                   int DUT_Number,
                                                   String Tx_Antenna_Numbers,
                                                   String Rx_Antenna_Numbers,
                                                   String Technology_Code)
        {
            // Switches each multiplexer of the DUT to the union of routes whose Ports name any
            // requested Tx or Rx antenna. It then publishes the resulting calibration path numbers
            // and config names, and finally enables the path with the given technology code.
            LogHeader("SwitchPathByAntennaNumbers"); StartTPLContext("SwitchPathByAntennaNumbers");

            // Becomes true only after a multiplexer is switched, and any later failure resets it
            // to false. A DUT with an empty multiplexer list therefore returns false.
            Boolean ret = false;

            // Set the global $MM_DISABLE_RF_PORT_SELECTION_IN_NON_MM_NODE to 1 to force the calibration
            // database string to be built using currently switched RF ports.
            EnvManager.GetInstance().SetGlobalVariable("MM_DISABLE_RF_PORT_SELECTION_IN_NON_MM_NODE", "1");

            try
            {
                if (Input_Parameter_Source == InputParameterSource.QSPR_GLOBAL_VARIABLES)
                {
                    Multiplex_Manager_Config_File = CfgFilenameFromGV;
                    DUT_Number = DutIndexFromGV;
                }

                DutCfg dutCfg = AllDutInfo.GetDutInfo(Multiplex_Manager_Config_File, DUT_Number);

                for (int muxCfg_i = 0; muxCfg_i < dutCfg.MultiplexerCfgList.Count; muxCfg_i++)
                {
                    MuxCfg muxCfg;
                    muxCfg = dutCfg.MultiplexerCfgList[muxCfg_i];

                    string mutexName = MultiplexerMutexName + muxCfg.Mux.MultiplexerID.ToString();

                    // A named mutex is a system-wide object, so this serializes switching of one
                    // multiplexer ID across all processes. It is created unowned and taken by
                    // WaitOne below.
                    Mutex muxMutex = new Mutex(false, mutexName);

                    // Waits at most 60 s. On timeout, the TimeoutException below ends the loop,
                    // and the remaining multiplexers are not switched.
                    if (muxMutex.WaitOne(60000))
                    {
                        try
                        {
                            MCI.MultiplexControlInterface Mux_Ctrl_Interface = muxCfg.MuxCtrlInterface;

                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Multiplexer ID: " + muxCfg.Mux.MultiplexerID);
                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Driver DLL: " + muxCfg.Mux.DriverDLL);
                            
                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Routing Configuration: " + Mux_Ctrl_Interface.RoutingConfiguration);
                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Bus Configuration: " + Mux_Ctrl_Interface.BusConfiguration);
                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Tx Ant: " + Tx_Antenna_Numbers);
                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Rx Ant: " + Rx_Antenna_Numbers);
                            if (Mux_Ctrl_Interface.SimulationMode)
                            {
                                EnvManager.GetInstance().DebugMessageWrite("Debug", "********************************");
                                EnvManager.GetInstance().DebugMessageWrite("Debug", "SIMULATION MODE                 ");
                                EnvManager.GetInstance().DebugMessageWrite("Debug", "********************************");
                            }
                            else
                            {
                                EnvManager.GetInstance().DebugMessageWrite("Debug", " Simulation Mode: False");
                            }

                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Switching Multiplexer " + muxCfg.Mux.MultiplexerID + " to DUT number " + DUT_Number + "\n");

                            // Antenna lists are comma-separated. Whitespace is stripped and empty
                            // items are dropped, so 'ANT0, ANT1,' yields two tokens.
                            string[] Tx_AntS = Split(Separator.Comma, Tx_Antenna_Numbers);
                            string[] Rx_AntS = Split(Separator.Comma, Rx_Antenna_Numbers);

                            string sRouting_config_combined = "";
                            string sCalAnalyzerPathNumber = "";
                            string sCalPathConfigName_Analyzer = "";
                            string sCalGeneratorPathNumber = "";
                            string sCalPathConfigName_Generator = "";

                            List<string> ListOfCurrentTxPort = new List<string>();
                            List<string> ListOfCurrentRxPort = new List<string>();

                            // Each routing entry is tried against each Tx antenna. Because
                            // BuildRoutingConfig_V2 skips ports already present, an entry matched
                            // by two antennas adds its ports and calibration data only once.
                            for (int i = 0; i < muxCfg.Mux.RoutingList.Length; i++)
                            {
                                // The switch path code has no options. If the Tx_AntS array contains a token that
                                // is present in the RoutingList Node we will switch the paths using the Routing_Config.
                                for (int j = 0; j < Tx_AntS.Length; j++)
                                {
                                    if (Contain(muxCfg.Mux.RoutingList[i].Ports, Tx_AntS[j]))
                                    {
                                        BuildRoutingConfig_V2(ref ListOfCurrentTxPort,
                                                              TE_Port_Dir.Analyzer,
                                                              muxCfg.Mux.RoutingList[i].Routing_Config,
                                                              ref sCalAnalyzerPathNumber,
                                                              muxCfg.Mux.RoutingList[i].Tx_Cal_Path_Number,
                                                              ref sCalPathConfigName_Analyzer,
                                                              muxCfg.Mux.RoutingList[i].Tx_Cal_Path_Config_Name);
                                    }
                                }
                            }

                            for (int i = 0; i < muxCfg.Mux.RoutingList.Length; i++)
                            {
                                // The switch path code has no options. If the Rx_AntS array contains a token that
                                // is present in the RoutingList Node we will switch the paths using the Routing_Config.
                                for (int j = 0; j < Rx_AntS.Length; j++)
                                {
                                    if (Contain(muxCfg.Mux.RoutingList[i].Ports, Rx_AntS[j]))
                                    {
                                        BuildRoutingConfig_V2(ref ListOfCurrentRxPort,
                                                              TE_Port_Dir.Generator,
                                                              muxCfg.Mux.RoutingList[i].Routing_Config,
                                                              ref sCalGeneratorPathNumber,
                                                              muxCfg.Mux.RoutingList[i].Rx_Cal_Path_Number,
                                                              ref sCalPathConfigName_Generator,
                                                              muxCfg.Mux.RoutingList[i].Rx_Cal_Path_Config_Name);
                                    }
                                }
                            }

                            for (int i = 0; i < Math.Max(ListOfCurrentTxPort.Count, ListOfCurrentRxPort.Count); i++)
                            {
                                // The loop covers the longer side; a side with fewer segments
                                // contributes an empty part. Each segment ends with ';'. Example: Tx ["A1,A2"]
                                // and Rx ["G1"] give "A1,A2:G1;".
                                sRouting_config_combined = sRouting_config_combined + (i < ListOfCurrentTxPort.Count ? ListOfCurrentTxPort[i] : "") + ":" + (i < ListOfCurrentRxPort.Count ? ListOfCurrentRxPort[i] : "") + ";";
                            }

                            // Each value goes to a generic variable and to a copy suffixed with
                            // the DUT number, such as MCI_TX_CAL_PATH_NUMBERS_DUT2. With several
                            // multiplexers, each pass overwrites both, so they end up holding the
                            // last multiplexer's values.
                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Cal DB: Tx Cal Path Numbers " + sCalAnalyzerPathNumber);
                            EnvManager.GetInstance().SetGlobalVariable("MCI_TX_CAL_PATH_NUMBERS", sCalAnalyzerPathNumber);
                            EnvManager.GetInstance().SetGlobalVariable("MCI_TX_CAL_PATH_NUMBERS_DUT" + DUT_Number, sCalAnalyzerPathNumber);
                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Cal DB: Rx Cal Path Numbers " + sCalGeneratorPathNumber);
                            EnvManager.GetInstance().SetGlobalVariable("MCI_RX_CAL_PATH_NUMBERS", sCalGeneratorPathNumber);
                            EnvManager.GetInstance().SetGlobalVariable("MCI_RX_CAL_PATH_NUMBERS_DUT" + DUT_Number, sCalGeneratorPathNumber);

                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Cal DB: Tx Cal Config Name used by Connectivity " + sCalPathConfigName_Analyzer);
                            EnvManager.GetInstance().SetGlobalVariable("MCI_TX_CAL_CONFIG_NAME", sCalPathConfigName_Analyzer);
                            EnvManager.GetInstance().SetGlobalVariable("MCI_TX_CAL_CONFIG_NAME_DUT" + DUT_Number, sCalPathConfigName_Analyzer);

                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Cal DB: Rx Cal Config Name used by Connectivity " + sCalPathConfigName_Generator);
                            EnvManager.GetInstance().SetGlobalVariable("MCI_RX_CAL_CONFIG_NAME", sCalPathConfigName_Generator);
                            EnvManager.GetInstance().SetGlobalVariable("MCI_RX_CAL_CONFIG_NAME_DUT" + DUT_Number, sCalPathConfigName_Generator);
                            // The config file in use is written back. Later global-variable-driven
                            // calls therefore read the same file, even when this call received it
                            // as a parameter.
                            EnvManager.GetInstance().SetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", Multiplex_Manager_Config_File);

                            // The routing string has to be set before EnablePath, which receives
                            // only the path number and the technology code.
                            Mux_Ctrl_Interface.RoutingConfiguration = sRouting_config_combined;

                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Switching Multiplexer: Routing configuration string is " + sRouting_config_combined + "\n");
                            Mux_Ctrl_Interface.EnablePath(dutCfg.MultiplexerCfgList[muxCfg_i].Path, Technology_Code);

                            ret = true;
                        }
                        catch (Exception ex)
                        {
                            // Errors here are logged and passed to the outer catch, which returns
                            // false and skips the remaining multiplexers.
                            EnvManager.GetInstance().DebugMessageWrite("Debug", "MM: " + ex.Message);
                            throw;
                        }
                        finally
                        {
                            // Released in finally, so a throwing driver call does not leave this
                            // multiplexer's mutex held.
                            muxMutex.ReleaseMutex();
                        }
                    }
                    else
                    {
                        throw new TimeoutException("Failed to aquire Multiplexer Mutex: " + mutexName + ". Check the execution time of the Multiplex Controller Interface being used.");
                    }

                }
            }
            catch (Exception ex)
            {
                EnvManager.GetInstance().DebugMessageWrite("Error", ex.Message);
                ret = false;
            }
            StopTPLContext();
            return ret;
        }

        //******************************************************
        // Independent of the Config File Info
        // Only based on the hardware configurations
        // DUT1: RF Switch 123
        //******************************************************
        public Boolean SwitchPathImp(InputParameterSource Input_Parameter_Source,
                                     String Multiplex_Manager_Config_File,
                                     int DUT_Number,
                                     String Requested_RF_Ports,
                                     String Requested_Bands)
                                  
        {
            // Starts true, so a DUT with no multiplexers succeeds without switching anything. Any
            // exception sets it to false.
            Boolean ret = true;
            String tech = "";

            try
            {
                LogHeader("SwitchPath"); StartTPLContext("SwitchPath");

                if (Input_Parameter_Source == InputParameterSource.QSPR_GLOBAL_VARIABLES)
                {
                    Multiplex_Manager_Config_File = CfgFilenameFromGV;
                    DUT_Number = DutIndexFromGV;
                }
                
                // Set the global $MM_DISABLE_RF_PORT_SELECTION_IN_NON_MM_NODE to 1 to force the calibration
                // database string to be built using currently switched RF ports.
                EnvManager.GetInstance().SetGlobalVariable("MM_DISABLE_RF_PORT_SELECTION_IN_NON_MM_NODE", "1");
                Requested_RF_Ports = Requested_RF_Ports.ToUpper(); //making sure ports values are in upper-case, since technology are validate in upper-case

                // Counts the technologies named in the ports, either as a prefix or surrounded by
                // underscores, and exactly one is required. 'LTE_B1' gives LTE, while
                // 'GSM_B2,LTE_B1' counts two and throws. WCDMA and TDSCDMA do not also count as
                // CDMA, since neither starts with 'CDMA' nor contains '_CDMA_'.
                int tec_count = 0;
                if ((Requested_RF_Ports.StartsWith("WCDMA")) || (Requested_RF_Ports.Contains("_WCDMA_")))
                {
                    tech = "WCDMA";
                    tec_count++;
                }
                if (Requested_RF_Ports.StartsWith("CDMA") || (Requested_RF_Ports.Contains("_CDMA_")))
                {
                    tech = "CDMA";
                    tec_count++;
                }
                if (Requested_RF_Ports.StartsWith("GSM") || (Requested_RF_Ports.Contains("_GSM_")))
                {
                    tech = "GSM";
                    tec_count++;
                }
                if (Requested_RF_Ports.StartsWith("TDSCDMA") || (Requested_RF_Ports.Contains("_TDSCDMA_")))
                {
                    tech = "TDSCDMA";
                    tec_count++;
                }
                if ((Requested_RF_Ports.StartsWith("LTE")) || (Requested_RF_Ports.Contains("_LTE_")))
                {
                    tech = "LTE";
                    tec_count++;
                }
                if ((Requested_RF_Ports.StartsWith("GNSS")) || (Requested_RF_Ports.Contains("_GNSS_")))
                {
                    tech = "GNSS";
                    tec_count++;
                }
                if ((Requested_RF_Ports.StartsWith("BT")) || (Requested_RF_Ports.Contains("_BT_")))
                {
                    tech = "BT";
                    tec_count++;
                }
                if ((Requested_RF_Ports.StartsWith("WLAN")) || (Requested_RF_Ports.Contains("_WLAN_")))
                {
                    tech = "WLAN";
                    tec_count++;
                }
 
                if (tec_count > 1)
                {
                    throw new Exception("Error: More than one technology was specified in the Requested RF Ports.");
                }
                else if (tec_count == 0)
                {
                    throw new Exception("Error: Unknown technology was specified in the Requested RF Ports.");
                }

                // The DUT's configuration is looked up only after the technology check, so a port
                // string naming no technology, or several, fails first.
                DutCfg dutCfg = AllDutInfo.GetDutInfo(Multiplex_Manager_Config_File, DUT_Number);

                for (int muxCfg_i = 0; muxCfg_i < dutCfg.MultiplexerCfgList.Count; muxCfg_i++)
                {
                    MuxCfg muxCfg;
                    muxCfg = dutCfg.MultiplexerCfgList[muxCfg_i];

                    string mutexName = MultiplexerMutexName + muxCfg.Mux.MultiplexerID.ToString();

                    Mutex muxMutex = new Mutex(false, mutexName);

                    if (muxMutex.WaitOne(60000))
                    {
                        try
                        {
                            // Records the requested ports on the multiplexer config before a route
                            // is chosen.
                            muxCfg.Port = Requested_RF_Ports;
                            MCI.MultiplexControlInterface Mux_Ctrl_Interface = muxCfg.MuxCtrlInterface;

                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Multiplexer ID: " + muxCfg.Mux.MultiplexerID);
                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Driver DLL: " + muxCfg.Mux.DriverDLL);
                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Routing Configuration: " + Mux_Ctrl_Interface.RoutingConfiguration);
                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Bus Configuration: " + Mux_Ctrl_Interface.BusConfiguration);
                            if (Mux_Ctrl_Interface.SimulationMode)
                            {
                                EnvManager.GetInstance().DebugMessageWrite("Debug", "********************************");
                                EnvManager.GetInstance().DebugMessageWrite("Debug", "SIMULATION MODE                 ");
                                EnvManager.GetInstance().DebugMessageWrite("Debug", "********************************");
                            }
                            else
                            {
                                EnvManager.GetInstance().DebugMessageWrite("Debug", " Simulation Mode: False");
                            }

                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Switching Multiplexer " + muxCfg.Mux.MultiplexerID + " to DUT number " + DUT_Number + "\n");

                            Boolean found = false;

                            // With no ports and no bands requested, a config with exactly one
                            // routing entry uses that entry directly. More than one entry is
                            // ambiguous and throws.
                            if (Requested_RF_Ports == "" && Requested_Bands == "" && muxCfg.Mux.RoutingList.Length == 1)
                            {
                                Mux_Ctrl_Interface.RoutingConfiguration = muxCfg.Mux.RoutingList[0].Routing_Config;

                                EnvManager.GetInstance().DebugMessageWrite("Debug", " Routing Configuration for " + muxCfg.Mux.RoutingList[0].Ports + ": " + Mux_Ctrl_Interface.RoutingConfiguration);

                                Mux_Ctrl_Interface.EnablePath(dutCfg.MultiplexerCfgList[muxCfg_i].Path, tech);

                                found = true;
                            }
                            else if (Requested_RF_Ports == "" && Requested_Bands == "" && muxCfg.Mux.RoutingList.Length > 1)
                            {
                                throw new Exception("Error: Requested RF Port was not specified and there is more than one Routing Configuration present in the Multiplex Manager Configuration file.");
                            }
                            else
                            {
                                Boolean inPort = false;
                                Boolean inBand = false;
                                // Requests are split on ',' after removing spaces, and empty items
                                // are kept. An empty band string therefore yields one empty band,
                                // which the band check skips.
                                string[] ports = Requested_RF_Ports.Replace(" ", string.Empty).Split(',');
                                string[] bands = Requested_Bands.Replace(" ", string.Empty).Split(',');
                                // First pass. An entry with non-empty Ports matches when each
                                // requested port is in its Ports and each non-empty requested band
                                // is in its Bands. inPort records whether any requested port
                                // appeared in any entry, inBand whether any band matched, and the
                                // first full match wins.
                                for (int i = 0; i < muxCfg.Mux.RoutingList.Length; i++)
                                {
                                    if (muxCfg.Mux.RoutingList[i].Ports != "")
                                    {
                                        Boolean found_port = true;
                                        foreach (string port in ports)
                                        {
                                            if (Contain(muxCfg.Mux.RoutingList[i].Ports, port))
                                            {
                                                inPort = true;
                                            }
                                            else
                                            {
                                                found_port = false;
                                            }
                                        }
                                        if (found_port)
                                        {
                                            Boolean found_band = true;
                                            foreach (string band in bands)
                                            {
                                                if (band != "")
                                                {
                                                    // Bands is upper-cased here, and Contain also
                                                    // upper-cases both sides, so band matching ignores
                                                    // case.
                                                    if (Contain(muxCfg.Mux.RoutingList[i].Bands.ToUpper(), band))
                                                    {
                                                        inBand = true;
                                                    }
                                                    else
                                                    {
                                                        found_band = false;
                                                    }
                                                }
                                            }
                                            if (found_band)
                                            {
                                                Mux_Ctrl_Interface.RoutingConfiguration = muxCfg.Mux.RoutingList[i].Routing_Config;
                                                EnvManager.GetInstance().DebugMessageWrite("Debug", " Routing Description: " + muxCfg.Mux.RoutingList[i].Description);
                                                EnvManager.GetInstance().DebugMessageWrite("Debug", " Routing Configuration for PORTS:" + muxCfg.Mux.RoutingList[i].Ports + "    BANDS:" + muxCfg.Mux.RoutingList[i].Bands + ": is" + Mux_Ctrl_Interface.RoutingConfiguration);

                                                Mux_Ctrl_Interface.EnablePath(dutCfg.MultiplexerCfgList[muxCfg_i].Path, tech);

                                                found = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                               

                                // Fallback when no entry mentions any requested port: the first
                                // entry with empty Ports serves as a catch-all route.
                                if (!found && !inPort)
                                {
                                    for (int i = 0; i < muxCfg.Mux.RoutingList.Length; i++)
                                    {

                                        if (muxCfg.Mux.RoutingList[i].Ports == "")
                                        {
                                            Mux_Ctrl_Interface.RoutingConfiguration = muxCfg.Mux.RoutingList[i].Routing_Config;
                                            EnvManager.GetInstance().DebugMessageWrite("Debug", " Routing Configuration for " + muxCfg.Mux.RoutingList[i].Ports + ": " + Mux_Ctrl_Interface.RoutingConfiguration);

                                            Mux_Ctrl_Interface.EnablePath(dutCfg.MultiplexerCfgList[muxCfg_i].Path, tech);
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                                else if (!found && !inBand)
                                {
                                    for (int i = 0; i < muxCfg.Mux.RoutingList.Length; i++)
                                    {
                                        if (muxCfg.Mux.RoutingList[i].Ports != "")
                                        {
                                            Boolean found_port = true;
                                            foreach (string port in ports)
                                            {
                                                if (!Contain(muxCfg.Mux.RoutingList[i].Ports, port))
                                                {
                                                    found_port = false;
                                                }
                                            }
                                            if (found_port)
                                            {
                                                foreach (string band in bands)
                                                {
                                                    if (muxCfg.Mux.RoutingList[i].Bands == "")
                                                    {
                                                        Mux_Ctrl_Interface.RoutingConfiguration = muxCfg.Mux.RoutingList[i].Routing_Config;
                                                        EnvManager.GetInstance().DebugMessageWrite("Debug", " Routing Configuration for " + muxCfg.Mux.RoutingList[i].Ports + ": " + Mux_Ctrl_Interface.RoutingConfiguration);

                                                        Mux_Ctrl_Interface.EnablePath(dutCfg.MultiplexerCfgList[muxCfg_i].Path, tech);
                                                        found = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                // This continue moves on to the next multiplexer once this one has
                                // found a route. The finally block still releases the mutex.
                                if (found == true)
                                    continue;
                            }

                            // Reached when no route was chosen. For example, a port may match in
                            // one entry and a band in another, with no entry holding both; then
                            // neither fallback applies and this throws.
                            if (!found)
                            {
                                throw new Exception("Unable to find a ROUTING_CONFIG entry that contains all the requested PORTS and BANDSin the Multiplex Manager configuration file.\nPORTS:" + Requested_RF_Ports + "\nBANDS:" + Requested_Bands);
                            }

                            // Only the single-entry case reaches this line, because every other
                            // successful match continues to the next multiplexer above.
                            EnvManager.GetInstance().DebugMessageWrite("Debug", "Switching Multiplexer " + muxCfg.Mux.MultiplexerID + " to DUT number " + DUT_Number + "\n");
                        }
                        finally
                        {
                            muxMutex.ReleaseMutex();
                        }

                    }
                    else
                    {
                        throw new TimeoutException("Failed to aquire Multiplexer Mutex: " + mutexName + ". Check the execution time of the Multiplex Controller Interface being used.");
                    }
                }
            }
            catch (Exception ex)
            {
                EnvManager.GetInstance().DebugMessageWrite("Error", ex.Message);
                ret = false;
            }

            StopTPLContext();
            return ret;
        }



        //******************************************************
        //******************************************************
        public Boolean GetDutAndGroupIDsImp(InputParameterSource Input_Parameter_Source,
                                            String Multiplex_Manager_Config_File,
                                            out String Dut_IDs,
                                            out String Group_IDs)
        {
            // Unlike the other entry points, this reads the whole config through
            // ExtractInfoForAllDuts and needs no DUT number. The out strings stay empty when that
            // fails.
            Boolean ret = true;
            Dut_IDs = "";
            Group_IDs = "";
            try
            {

                if (Input_Parameter_Source == InputParameterSource.QSPR_GLOBAL_VARIABLES)
                {
                    Multiplex_Manager_Config_File = CfgFilenameFromGV;
                }

                AllDutInfo.ExtractInfoForAllDuts(Multiplex_Manager_Config_File);

                AllDutInfo.GetDutAndGroupIds(out Dut_IDs,
                                             out Group_IDs);
            }
            catch (Exception ex)
            {
                EnvManager.GetInstance().DebugMessageWrite("Error", ex.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Case-insensitive exact match of token against the comma-separated items. Items are not
        /// trimmed, so 'A, B' holds ' B' rather than 'B'. An empty list or an empty token gives
        /// false.
        /// </summary>
        private Boolean Contain(String CommaDelimitedString, String token)
        {
            Boolean ret = false;
            token = token.ToUpper();
            CommaDelimitedString = CommaDelimitedString.ToUpper();

            char[] comma = { ',' };

            String[] tokenList = CommaDelimitedString.Split(comma, StringSplitOptions.RemoveEmptyEntries);

            if (tokenList.Length == 0)
            {
                return ret = false;
            }
            else
            {
                for (int i = 0; i < tokenList.Length; i++)
                {
                    if (token == tokenList[i])
                    {
                        return ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Thin pass-through to the EnvManager singleton. The setter below is also used internally
        /// to publish MM_Ports_For_AntNumbers.
        /// </summary>
        public String GetGlobalVariable(String name)
        {
            return EnvManager.GetInstance().GetGlobalVariable(name);
        }

        public void SetGlobalVariable(String name, String value)
        {
            EnvManager.GetInstance().SetGlobalVariable(name, value);
        }

        /// <summary>
        /// Prints a banner with the current QTM test name, falling back to the calling method's
        /// name when that lookup throws.
        /// </summary>
        private void LogHeader(String callingMethod)
        {
            String TestName;

            try
            {
                TestName = EnvManager.GetInstance().QTMInfoGetTestName();
            }
            catch (Exception)
            {
                TestName = callingMethod;
            }

            EnvManager.GetInstance().DebugMessageWrite("Debug", "====================================");
            EnvManager.GetInstance().DebugMessageWrite("Debug", TestName); 
            EnvManager.GetInstance().DebugMessageWrite("Debug", "====================================");
        }

        /// <summary>
        /// Opens the TPL2 debug context labelled with the test and method name. StopTPLContext
        /// closes the same TPL2 context, so each start needs one matching stop.
        /// </summary>
        private void StartTPLContext(String callingMethod)
        {
            String TestName;

            try
            {
                TestName = EnvManager.GetInstance().QTMInfoGetTestName();
            }
            catch (Exception)
            {
                TestName = callingMethod;
            }

            EnvManager.GetInstance().DebugMessageTPLStartContext("TPL2", TestName + " MultipexManager " + callingMethod, "ALG");
        }

        private void StopTPLContext()
        {
            EnvManager.GetInstance().DebugMessageTPLStopContext("TPL2");
        }
       

        /// <summary>
        /// Builds 'WWAN_ANT0,...,WWAN_ANTn,' where n is the highest number found after stripping
        /// 'WWAN_ANT' from each routing port. Ports that do not parse as a number count as 0, so
        /// with no numeric antennas the result is 'WWAN_ANT0,'.
        /// </summary>
        private String GetAntennasTokenS(MuxCfg muxCfg)
        {
            int maxAntennaNumber = 0;

            // find the max antenna number
            for (int toki = 0; toki < muxCfg.Mux.RoutingList.Length; toki++)
            {
                string[] antennas = muxCfg.Mux.RoutingList[toki].Ports.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);

                for (int toka = 0; toka < antennas.Length; toka++)
                {
                    int antennaNumber = 0;
                    int.TryParse(antennas[toka].Replace("WWAN_ANT", ""), out antennaNumber);
                    if (antennaNumber > maxAntennaNumber)
                    {
                        maxAntennaNumber = antennaNumber;
                    }
                }
            }
            // then all all the antennas from 0 to maxAntennaNumber
            // if we have ANT2, ANT5 then we would add 0,1,2,3,4,5
            string maxAntennaString = "";
            for (int i = 0; i <= maxAntennaNumber; i++)
            {
                maxAntennaString = maxAntennaString + "WWAN_ANT" + i + ",";
            }


            return maxAntennaString;
        }


        /// <summary>
        /// Adds this DUT to its group's queue. If another DUT holds slot 0, it polls every 50 ms
        /// until other DUTs' removals have shifted this DUT into slot 0. It returns true at once
        /// when slot 0 is empty or already holds this DUT.
        /// </summary>
        private Boolean WaitInQueue(DutCfg DutConfig, int DUT_Number, int Lock_Acq_Timeout_ms)
        {
            Boolean ret = true;
            Boolean isQInUse = false;

            string queueName = MultiplexManagerQueueName + DutConfig.GroupID;

            // DUTs in this group will be locked using this Mutex.
            Mutex GroupMutex = new Mutex(false, MultiplexManagerQueueMutexName + DutConfig.GroupID.ToString());

            if (GroupMutex.WaitOne(60000))
            {
                try
                {
                    // If this group doesn't have a Queue yet, create it.
                    if (!mmFiles.ContainsKey(queueName))
                    {
                        try
                        {
                            // Another process may already have created this group's queue. Opening
                            // it first lets all processes share one file, and it is created below
                            // only when none exists.
                            MemoryMappedFile mmf = MemoryMappedFile.OpenExisting(queueName);
                            // Keeping the handle in the static table holds the named mapping open
                            // for as long as this process runs.
                            mmFiles.Add(queueName, mmf);
                        }
                        catch (FileNotFoundException)
                        {
                            MemoryMappedFileSecurity security = new MemoryMappedFileSecurity(); 
                            security.AddAccessRule(new AccessRule<MemoryMappedFileRights>(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MemoryMappedFileRights.FullControl, AccessControlType.Allow));
                            
                            MemoryMappedFile mmf = MemoryMappedFile.CreateNew(queueName, maxNumberOfDUTs, MemoryMappedFileAccess.ReadWrite);

                            mmFiles.Add(queueName, mmf);

                            MemoryMappedViewAccessor accessor = mmFiles[queueName].CreateViewAccessor();
                            Byte DutInQueue = 0;
                            // Each slot is written as 0, meaning empty, before any DUT uses the
                            // new queue.
                            for (int i = 0; i < maxNumberOfDUTs; i++)
                            {
                                accessor.Write(i, DutInQueue);
                            }
                        }
                    }

                    // Add this DUT to the Queue if the Queue is in use.
                    MemoryMappedFile mmFile = mmFiles[queueName];
                    MemoryMappedViewAccessor tempAccessor = mmFile.CreateViewAccessor();
                    Byte CurrentlyRunningDut = 0;
                    tempAccessor.Read(0, out CurrentlyRunningDut);
                    // Example: slot 0 holds 3 and DUT 5 arrives, so 5 goes into the first zero
                    // slot from 1 upward and must wait. If slot 0 is 0, or already 5, DUT 5 takes
                    // slot 0 and owns the lock immediately.
                    if (CurrentlyRunningDut != 0 && CurrentlyRunningDut != (Byte)DUT_Number)
                    {
                        isQInUse = true;

                        // Slots fill in arrival order, so RemoveFromQueue's left shift hands slot
                        // 0 to the earliest waiter.
                        for (int i = 1; i < maxNumberOfDUTs; i++)
                        {
                            Byte DutInQueue = 0;
                            tempAccessor.Read(i, out DutInQueue);
                            if (DutInQueue == 0)
                            {
                                tempAccessor.Write(i, (Byte)DUT_Number);
                                break;
                            }
                        }
                    }
                    else
                    {
                        tempAccessor.Write(0, (Byte)DUT_Number);
                    }
                    tempAccessor.Dispose();
                }
                finally
                {
                    // The group mutex is released before polling, so other DUTs can unlock and
                    // shift the queue while this one waits.
                    GroupMutex.ReleaseMutex();
                }

                if (isQInUse)
                {
                    // Environment.TickCount counts milliseconds, the same unit as
                    // Lock_Acq_Timeout_ms.
                    int StartTime = Environment.TickCount;
                    Boolean TimeOut = false;

                    while (isQInUse)
                    {
                        // TimeOut is computed after this check, so once the limit passes, one more
                        // poll still runs. A DUT that reaches slot 0 on that poll keeps the lock
                        // and returns true.
                        if (TimeOut)
                        {
                            EnvManager.GetInstance().DebugMessageWrite("Error", "Timeout while waiting to aquire the lock for DUT: " + DUT_Number + ". Increase the XTT_TIMEOUT to account for XTT execution time and the number of DUTs being used.");
                            // Removing itself keeps a DUT that gave up from later reaching slot 0
                            // and blocking the rest of the group.
                            RemoveFromQueue(DutConfig, DUT_Number);
                            ret = false;
                            break;
                        }
                        else
                        {
                            TimeOut = (Lock_Acq_Timeout_ms != WaitIndefinitely) && ((Environment.TickCount - StartTime) > Lock_Acq_Timeout_ms);
                        }

                        // The 50 ms sleep sets the polling rate, so a freed lock is noticed after
                        // at most about one sleep plus the mutex wait.
                        Thread.Sleep(50);
                        if (GroupMutex.WaitOne(60000))
                        {
                            try
                            {
                                MemoryMappedViewAccessor accessor = mmFiles[queueName].CreateViewAccessor();
                                Byte CurrentlyRunningDut = 0;
                                accessor.Read(0, out CurrentlyRunningDut);
                                if (CurrentlyRunningDut == (Byte)DUT_Number)
                                {
                                    isQInUse = false;
                                }
                            }
                            finally
                            {
                                GroupMutex.ReleaseMutex();
                            }
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                }
            }
            else
            {
                EnvManager.GetInstance().DebugMessageWrite("Error", "Failed to acquire Queue Lock: QC_MULTIPLEX_MANAGER_QUEUE___GROUP_ID_" + DutConfig.GroupID.ToString());
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Deletes each occurrence of the DUT number from the group queue by shifting later slots
        /// left and zeroing the last slot. If the queue file does not exist, the call does nothing.
        /// </summary>
        private void RemoveFromQueue(DutCfg DutConfig, int DUT_Number)
        {
            // DUTs in this Group are being updated using this Mutex.
            Mutex GroupMutex = new Mutex(false, MultiplexManagerQueueMutexName + DutConfig.GroupID.ToString());

            try
            {
                // OpenExisting comes before the mutex wait, so for a group that never locked, the
                // call leaves through the empty FileNotFoundException catch.
                MemoryMappedFile mmf = MemoryMappedFile.OpenExisting(MultiplexManagerQueueName + DutConfig.GroupID.ToString());
                if (GroupMutex.WaitOne(60000))
                {
                    try
                    {
                        MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor();
                        Byte temp = 0;
                        int index = 0;
                        // index advances only when a slot is kept, so after a shift, the value
                        // moved into the same position is examined next. Example: [3,5,7,0,...]
                        // without 3 becomes [5,7,0,...], and DUT 5 now holds slot 0.
                        for (int i = 0; i < maxNumberOfDUTs; i++)
                        {
                            accessor.Read(index, out temp);
                            if (temp == (Byte)DUT_Number)
                            {
                                for (int j = index; j < maxNumberOfDUTs - 1; j++)
                                {
                                    accessor.Read(j + 1, out temp);
                                    accessor.Write(j, temp);
                                }
                                accessor.Write(maxNumberOfDUTs - 1, 0);
                            }
                            else
                            {
                                index++;
                            }
                        }
                    }
                    finally
                    {
                        GroupMutex.ReleaseMutex();
                    }
                }
                else
                {
                    // Propagates to the calling *Imp method, whose catch logs the message and
                    // returns false.
                    throw new Exception("Failed to remove DUT:" + DUT_Number + " from the Queue.");
                }
            }
            catch (FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Static, so every instance in the process shares one handle per queue name. Entries are
        /// added when a group is first used and are never removed here.
        /// </summary>
        private static Dictionary<String, MemoryMappedFile> mmFiles = new Dictionary<String, MemoryMappedFile>();
    }
}
