// Implementation of MultiplexControlInterface interface 
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.MCI;
using RALNOZA.VISA;

namespace RALNOZA.MCI {
    /// <summary>
    /// Multiplex controller that drives the instrument's RF port switching with text commands over
    /// a VISA session. Configure must run first, because it sets the equipment type. EnablePath
    /// then closes the analyzer and generator ports for one DUT path and publishes the port layout
    /// through MCI_EnvManager global variables.
    /// </summary>
    public class MCI_EVNEZO_SCPI : MultiplexControlInterface {
        enum EQUIPMENT_COMBO {
            UNKNOWN,
            CMW500_ONE_INSTR,
            CMW500_TWO_INSTR,
            CMW100,
            CMW500_CMWS_ONE_INSTR,
            CMW500_CMWS_TWO_INSTR,
            ANRITSU_MT8870A,
            LITEPOINT_IQXSTREAM
        }
        /// <summary>
        /// Equipment type found by Configure. It starts as UNKNOWN (the enum's zero value) and
        /// picks the port limit check, the port-name table and which global variables EnablePath
        /// writes. EnablePath called before Configure takes the "other equipment" branch and has no
        /// analyzer limit.
        /// </summary>
        EQUIPMENT_COMBO m_TE;
        #region Private Members
        private string visaResource = "";
        private bool simulation_mode = false;
        private string cfg = "";
        private string[] channel_list_groups;
        private RALNOZA.VISA.Visa32 visaHandle = null;
        /// <summary>
        /// Creates the VISA session on first use outside simulation mode and takes the Resource
        /// from BusConfiguration at that moment. A later change to BusConfiguration does not reach
        /// a session that already exists. In simulation mode, with no session yet, this returns
        /// null.
        /// </summary>
        private RALNOZA.VISA.Visa32 VisaHandle {
            get {
                if (visaHandle == null && !SimulationMode) {
                    visaHandle = new RALNOZA.VISA.Visa32();
                    visaHandle.Resource = this.BusConfiguration;
                }
                return visaHandle;
            }
        }
        #endregion

        #region Public Properties
        public override string BusConfiguration {
            get {
                return visaResource;
            }
            set {
                visaResource = value;
            }
        }

        public override string RoutingConfiguration {
            get {
                return cfg;
            }
            // Removes spaces, tabs and line breaks, then splits on ';' into one group per DUT
            // path. For example, "1:2,3; 4:5" gives the groups "1:2,3" and "4:5". A trailing ';'
            // leaves an empty last group, and EnablePath rejects that path.
            set {
                cfg = value.Replace(" ", string.Empty);
                cfg = cfg.Replace("\r", string.Empty);
                cfg = cfg.Replace("\n", string.Empty);
                cfg = cfg.Replace("\t", string.Empty);
                ChannelListGroups = cfg.Split(';');
            }
        }

        /// <summary>
        /// Reads the instrument identity and sets m_TE from text found in the reply. A reply that
        /// matches no branch leaves m_TE at its previous value, because it is not reset here. In
        /// simulation mode the reads return "", so m_TE stays UNKNOWN. No path in this code returns
        /// false; failures show up as exceptions.
        /// </summary>
        public override bool Configure() {
            string resp = "";
            SendCmd("*IDN?");
            resp = ReadResp();
            char[] comma = { ',' };
            string[] resp_split;

            if (resp.Contains("CMW")) {
                // Asks for the RF terminal labels and uses only the second comma-separated field,
                // so the reply must have at least two fields.
                SendCmd("QCOM:ROUTe:TERMinals:CATalog:RF:LABel?");
                resp = ReadResp();
                resp_split = resp.Split(comma, StringSplitOptions.RemoveEmptyEntries);
                // The "RF1COM"/"RF3COM" test has to come before the plain "RF1" test, because a
                // label that contains "RF1COM" also contains "RF1". Finding both labels means one
                // instrument; finding only one means two instruments.
                if (resp_split[1].Contains("RF1COM") || resp_split[1].Contains("RF3COM")) {
                    //CMW500 system test set
                    if (resp_split[1].Contains("RF1COM") && resp_split[1].Contains("RF3COM")) {
                        //Single instrument CMW500 system test set
                        m_TE = EQUIPMENT_COMBO.CMW500_ONE_INSTR;
                    } else {
                        //Multiple instrument CMW500 system test set
                        m_TE = EQUIPMENT_COMBO.CMW500_TWO_INSTR;
                    }
                } else if (resp_split[1].Contains("RF1")) {
                    //CMW100 system test set
                    m_TE = EQUIPMENT_COMBO.CMW100;                    
                } else if (resp_split[1].Contains("1.1") || resp_split[1].Contains("3.1")) {
                    //CMW500 + CMWS
                    if (resp_split[1].Contains("1.1") && resp_split[1].Contains("3.1")) {
                        //One instrument
                        m_TE = EQUIPMENT_COMBO.CMW500_CMWS_ONE_INSTR;
                    } else {
                        //Multiple instruments
                        m_TE = EQUIPMENT_COMBO.CMW500_CMWS_TWO_INSTR;
                    }
                }
            } else if (resp.Contains("8870")) {
                //Anritsu MT8870A test equipment
                m_TE = EQUIPMENT_COMBO.ANRITSU_MT8870A;
            } else if (resp.Contains("LitePoint")) {
                //LitePoint IQXStream test equipment
                m_TE = EQUIPMENT_COMBO.LITEPOINT_IQXSTREAM;
            }
            SendPreQTISCPI_NativeCommand();
            return true;
        }

        public override bool SimulationMode {
            get {
                return simulation_mode;
            }
            set {
                simulation_mode = value;
            }
        }

        #endregion

        #region Private Properties

        private string[] ChannelListGroups {
            get {
                return channel_list_groups;
            }
            set {
                channel_list_groups = value;
            }
        }

        #endregion

        #region Public Functions

        public MCI_EVNEZO_SCPI() {
        }

        /// <summary>
        /// Closes the switch ports for one 1-based DUT path and then records the resulting port
        /// configuration in global variables. The routing group for the path has the form
        /// "analyzer:generators", where generators is a comma list, for example "1:2,3".
        /// </summary>
        public override void EnablePath(int path, string Technlogy_Code) {
            if (ChannelListGroups.Length < 1)
                throw (new Exception("Invalid RoutingConfig. The number of routes is : " + ChannelListGroups.Length.ToString()));
            // The path is a 1-based index into the routing groups. With three groups, only 1 to 3
            // are accepted.
            if (path > ChannelListGroups.Length || path < 1)
                throw (new Exception("Invalid path number '" + path.ToString() + "' requested. Valid path numbers are 1 - " + ChannelListGroups.Length.ToString()));
            if (ChannelListGroups[path - 1].Length == 0)
                throw (new Exception("The routing configuration for DUT " + path + " is empty!"));

            char[] colon = { ':' };
            // Empty pieces are dropped, so ":2" yields a single entry and is rejected, just like
            // "1:2:3". Exactly one analyzer part and one generator part must remain.
            string[] Channel_Map = ChannelListGroups[path - 1].Split(colon, StringSplitOptions.RemoveEmptyEntries);
            if (Channel_Map.Length != 2) {
                throw (new Exception("DUT: " + path + " Invalid routing configuration: " + ChannelListGroups[path - 1]));
            }
            String analyzerChannelList = Channel_Map[0].ToString();
            String generatorChannelList = Channel_Map[1].ToString();

            SendPreQTISCPI_NativeCommand();
            Validate_Equipment_Port_Limitation(analyzerChannelList, generatorChannelList);

            //Uses the technology code as a command prefix if it is a bluetooth or WLAN technology
            string port_map = "";
            // The code is upper-cased, so "bt" and "BT" both produce the prefix "BT:", and the
            // command becomes "QCOM:BT:SENSe:ROUTe:PORT:CLOSE (@1)". Any other code adds no
            // prefix. The upper-cased value is also what the helper methods receive.
            if (Technlogy_Code.Length != 0) {
                Technlogy_Code = Technlogy_Code.ToUpper();
                if (string.Compare(Technlogy_Code, "BT") == 0 || string.Compare(Technlogy_Code, "WLAN") == 0) {
                    port_map = Technlogy_Code + ":";
                }
            }

            //Disable port switch control if the system is is operating in RF Bypass Mode
            string qcom = MCI_EnvManager.GetInstance().GetGlobalVariable("MCI_EQUIPMENT_BYPASS_EVNEZO_SCPI");
            // The comparison is case-sensitive, so only exactly "TRUE" skips the port-close
            // commands. The global variables are still written either way.
            if (qcom != "TRUE") {
                string Analyzer_cmd = "QCOM:" + port_map + "SENSe:ROUTe:PORT:CLOSE (@" + analyzerChannelList + ")";
                SendCmd(Analyzer_cmd);

                string Generator_cmd = "QCOM:" + port_map + "SOURce:ROUTe:PORT:CLOSE (@" + generatorChannelList + ")";
                SendCmd(Generator_cmd);
            }
            //Set the global variable for the equipment type
            string port_config = path + ":" + analyzerChannelList + ":" + generatorChannelList;
            // Format is path:analyzer:generators. For example, path 2 with the group "1:2,3" gives
            // "2:1:2,3".
            MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EVNEZO_SCPI_EQUIPMENT_DEVICE_RF_PORT_CONFIG", port_config);
            MCI_EnvManager.GetInstance().DebugMessageWrite("Debug", port_config + "\t EVNEZO SCPI Driver");
            //Set unique Global Variables for each Equipment
            if (m_TE == EQUIPMENT_COMBO.CMW100 || m_TE == EQUIPMENT_COMBO.CMW500_ONE_INSTR ||
                m_TE == EQUIPMENT_COMBO.CMW500_TWO_INSTR || m_TE == EQUIPMENT_COMBO.CMW500_CMWS_ONE_INSTR ||
                m_TE == EQUIPMENT_COMBO.CMW500_CMWS_TWO_INSTR) {
                    // The equipment families listed above store port names from their own table
                    // instead of the raw numbers. The 8870 branch stores "PORT"-prefixed names.
                    Set_CMW_GlobalVariable(path, Technlogy_Code);
            } else if (m_TE == EQUIPMENT_COMBO.ANRITSU_MT8870A) {
                Set_8870_GlobalVariable(path, Technlogy_Code);
            } else if (m_TE == EQUIPMENT_COMBO.LITEPOINT_IQXSTREAM) {
                // This family and unknown equipment both store the raw numeric configuration,
                // under the general key and under the key for this DUT.
                MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG", port_config);
                MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT" + path.ToString(), port_config);
            } else {
                //Other equipment
                MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG", port_config);
                MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT" + path.ToString(), port_config);
            }
            // Instrument errors are polled only when commands were actually sent, which matches
            // the bypass test above.
            if (qcom != "TRUE") {
                CheckForErrors();
            }
        }
        #endregion

        #region Private Functions
        private void SendPreQTISCPI_NativeCommand() {
            if (m_TE == EQUIPMENT_COMBO.ANRITSU_MT8870A) {
                return;
            }
        }

        /// <summary>
        /// For the 8870 type and for the families listed here, the analyzer list may hold only one
        /// port, so "1,2:3" throws. Any other equipment type has no limit, and the generator list
        /// is not limited for any type.
        /// </summary>
        private void Validate_Equipment_Port_Limitation(string analyzerChannelList, string generatorChannelList) {
            char[] comma = { ',' };
            string[] analyzer_port = analyzerChannelList.Split(comma, StringSplitOptions.RemoveEmptyEntries);
            string[] generator_port = generatorChannelList.Split(comma, StringSplitOptions.RemoveEmptyEntries);

            if (m_TE == EQUIPMENT_COMBO.ANRITSU_MT8870A) {
                if (analyzer_port.Length > 1) {
                    throw (new Exception("MCI:MT8870A analyzer list size is greater than 1. MT8870A can only have one active analyzer port"));
                }
            } else if (m_TE == EQUIPMENT_COMBO.CMW100 || m_TE == EQUIPMENT_COMBO.CMW500_ONE_INSTR ||
                m_TE == EQUIPMENT_COMBO.CMW500_TWO_INSTR || m_TE == EQUIPMENT_COMBO.CMW500_CMWS_ONE_INSTR ||
                m_TE == EQUIPMENT_COMBO.CMW500_CMWS_TWO_INSTR) {
                if (analyzer_port.Length > 1) {
                    throw (new Exception("MCI:R&S family analyzer list size is greater than 1. R&S family can only have one active analyzer port"));
                }
            }
            return;
        }

        /// <summary>
        /// Translates the numeric ports of the path's group into names from a table chosen by m_TE.
        /// Every analyzer and generator number must be a key in that table, or the lookup throws
        /// KeyNotFoundException.
        /// </summary>
        private void Set_CMW_GlobalVariable(int path, string tech) {
            char[] colon = { ':' };
            string[] Channel_Map = ChannelListGroups[path - 1].Split(colon, StringSplitOptions.RemoveEmptyEntries);

            char[] comma = { ',' };
            Dictionary<string, string> map = new Dictionary<string, string>();
            map.Clear();

            // For CMW500_ONE_INSTR, the group "1:3,4" becomes analyzer "RF1C" and generators
            // "RF2C,RF3C".
            if (m_TE == EQUIPMENT_COMBO.CMW500_ONE_INSTR) {
                map.Add("1", "RF1C");
                map.Add("2", "RF1O");
                map.Add("3", "RF2C");
                map.Add("4", "RF3C");
                map.Add("5", "RF3O");
                map.Add("6", "RF4C");
            } else if (m_TE == EQUIPMENT_COMBO.CMW500_TWO_INSTR) {
                // Keys are unique but values repeat, so ports 1 and 4 both map to "RFAC".
                map.Add("1", "RFAC");
                map.Add("2", "RFAO");
                map.Add("3", "RFBC");
                map.Add("4", "RFAC");
                map.Add("5", "RFAO");
                map.Add("6", "RFBC");
            } else if (m_TE == EQUIPMENT_COMBO.CMW100) {
                map.Add("1", "R11");
                map.Add("2", "R12");
                map.Add("3", "R13");
                map.Add("4", "R14");
                map.Add("5", "R15");
                map.Add("6", "R16");
                map.Add("7", "R17");
                map.Add("8", "R18");
                map.Add("9", "R19");
            } else if (m_TE == EQUIPMENT_COMBO.CMW500_CMWS_ONE_INSTR) {
                // Keys 9 to 16 map to the R3x names and keys 17 to 24 map to the R2x names, so the
                // numbering does not follow the name order.
                map.Add("1", "R11");
                map.Add("2", "R12");
                map.Add("3", "R13");
                map.Add("4", "R14");
                map.Add("5", "R15");
                map.Add("6", "R16");
                map.Add("7", "R17");
                map.Add("8", "R18");
                map.Add("9", "R31");
                map.Add("10", "R32");
                map.Add("11", "R33");
                map.Add("12", "R34");
                map.Add("13", "R35");
                map.Add("14", "R36");
                map.Add("15", "R37");
                map.Add("16", "R38");
                map.Add("17", "R21");
                map.Add("18", "R22");
                map.Add("19", "R23");
                map.Add("20", "R24");
                map.Add("21", "R25");
                map.Add("22", "R26");
                map.Add("23", "R27");
                map.Add("24", "R28");
            } else if (m_TE == EQUIPMENT_COMBO.CMW500_CMWS_TWO_INSTR) {
                // Numbers 1–8 and 9–16 map to the same RA1–RA8 names, and numbers 17–20 and 21–24
                // map to the same RB1–RB4 names.
                map.Add("1", "RA1");
                map.Add("2", "RA2");
                map.Add("3", "RA3");
                map.Add("4", "RA4");
                map.Add("5", "RA5");
                map.Add("6", "RA6");
                map.Add("7", "RA7");
                map.Add("8", "RA8");
                map.Add("9", "RA1");
                map.Add("10", "RA2");
                map.Add("11", "RA3");
                map.Add("12", "RA4");
                map.Add("13", "RA5");
                map.Add("14", "RA6");
                map.Add("15", "RA7");
                map.Add("16", "RA8");
                map.Add("17", "RB1");
                map.Add("18", "RB2");
                map.Add("19", "RB3");
                map.Add("20", "RB4");
                map.Add("21", "RB1");
                map.Add("22", "RB2");
                map.Add("23", "RB3");
                map.Add("24", "RB4");
            }

            // Builds a comma-joined list of names with no trailing comma. Continuing the example
            // above, path 1 produces "1:RF1C:RF2C,RF3C".
            string[] ports = Channel_Map[1].Split(comma, StringSplitOptions.RemoveEmptyEntries);
            string analyzerPort = Channel_Map[0];
            string generatorPorts = "";
            for (int i = 0; i < ports.Length; i++) {
                generatorPorts += map[ports[i]];
                if (i != ports.Length - 1) {
                    generatorPorts += ",";
                }
            }
            analyzerPort = map[analyzerPort];
            MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG", path + ":" + analyzerPort + ":" + generatorPorts);

            //Send test time RF port mapping to val sweep if they are different from the default values.
            for (int i = 0; i < ChannelListGroups.Length; i++) {
                // Only the group at index path - 1 is handled. It is translated the same way as
                // above and stored under the key for this DUT, for example
                // MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT1.
                if (i == (path - 1)) {
                    string[] path_config = ChannelListGroups[i].Split(colon, StringSplitOptions.RemoveEmptyEntries);
                    string path_analyzerPort = path_config[0];
                    path_analyzerPort = map[path_analyzerPort];

                    string[] path_ports = path_config[1].Split(comma, StringSplitOptions.RemoveEmptyEntries);
                    string path_generatorPorts = "";

                    for (int k = 0; k < path_ports.Length; k++) {
                        path_generatorPorts += map[path_ports[k]];
                        if (k != path_ports.Length - 1) {
                            path_generatorPorts += ",";
                        }
                    }
                    MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT" + path.ToString(), path + ":" + path_analyzerPort + ":" + path_generatorPorts);
                }
            }
        }

        /// <summary>
        /// Adds "PORT" before each number instead of using a table, so any number is accepted. For
        /// example, path 1 with "1:2,3" stores "1:PORT1:PORT2,PORT3", under both the general key
        /// and the key for this DUT.
        /// </summary>
        private void Set_8870_GlobalVariable(int path, string tech) {
            char[] colon = { ':' };
            string[] Channel_Map = ChannelListGroups[path - 1].Split(colon, StringSplitOptions.RemoveEmptyEntries);

            char[] comma = { ',' };
            string[] ports = Channel_Map[1].Split(comma, StringSplitOptions.RemoveEmptyEntries);

            string generatorPorts = "";
            for (int i = 0; i < ports.Length; i++) {
                generatorPorts += "PORT" + ports[i];
                if (i != ports.Length - 1) {
                    generatorPorts += ",";
                }
            }
            string analyzerPort = Channel_Map[0];
            analyzerPort = "PORT" + analyzerPort;

            string port_config = analyzerPort + ":" + generatorPorts;
            MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG", path + ":" + port_config);
            MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT" + path.ToString(), path + ":" + port_config);
        }

        /// <summary>
        /// Drains the instrument error queue and passes all the entries, one per line, to
        /// WriteErrorMessage in a single call.
        /// </summary>
        private void CheckForErrors() {
            string resp = "";
            string errorList = "";
            // Repeats the query until a reply is empty or contains "No error". In simulation mode
            // the first pass supplies "No error", so the loop runs once and reports nothing.
            do {
                SendCmd("QCOM:SYST:ERR?");
                if (!simulation_mode) {
                    resp = ReadResp();
                } else {
                    resp = "No error";
                }
                if (resp.Length > 0 && !resp.Contains("No error")) {
                    errorList += resp;
                    errorList+= "\n";
                }
            } while (resp.Length > 0 && !resp.Contains("No error"));

            if (errorList.Length != 0) {
                this.WriteErrorMessage("EVNEZO SCPI Instrument reported the following errors: \n" + errorList);
            }
        }

        /// <summary>
        /// In simulation mode nothing is written, but the command is still logged with the bus
        /// resource as a prefix, in the form "resource;command".
        /// </summary>
        private void SendCmd(string cmd) {

            try {
                if (!SimulationMode) {
                    VisaHandle.WriteString(cmd);
                }
                WriteTPLMessage("IEEE488_WR", this.BusConfiguration + ";" + cmd);
            } catch (Exception ex) {
                // A closed session gets a message saying the instrument cannot be reached. Any
                // other failure is rethrown with only the original message text.
                if (VisaHandle.IsOpen() == false) {
                    throw new Exception("Cannot communicate with EVNEZO SCPI Instrument. " + ex.Message);
                } else {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns the instrument reply, or "" in simulation mode. The reply is logged in either
        /// case.
        /// </summary>
        private string ReadResp() {
            string resp = "";
            try {
                if (!SimulationMode) {
                    resp = VisaHandle.ReadString();
                }
                WriteTPLMessage("IEEE488_RD", this.BusConfiguration + ";" + resp);
            } catch (Exception ex) {
                // A closed session produces a fixed message that leaves out the original exception
                // text. Other failures keep the original message.
                if (VisaHandle.IsOpen() == false) {
                    throw new Exception("Cannot communicate with EVNEZO SCPI Instrument");
                } else {
                    throw new Exception(ex.Message);
                }
            }
            return resp;
        }
        #endregion
    }
}
