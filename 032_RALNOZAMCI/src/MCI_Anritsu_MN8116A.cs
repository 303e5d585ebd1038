using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using RALNOZA.VISA;

namespace RALNOZA.MCI
{
    public class MCI_Anritsu_MN8116A : MultiplexControlInterface
    {
        private bool simulation_mode = false;
        private string[] config_list_groups;
        private string[] addr_list_groups;

        private Visa32 visaHandle;
        private string busConfiguration = "";
        private string cfg = "";
        private string lang_setting = "";
        private Dictionary<string, List<string>> cmdDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Each value is in the format "<VisaResource>;<IP_Addr>;<TargetID>"
        /// </summary>
        public override string BusConfiguration
        {
            get
            {
                return busConfiguration;
            }
            set
            {
                busConfiguration = value;
                // Split keeps empty fields, so "a;;c" gives three entries with an empty IP, which
                // GetMpsBankIPAdder rejects.
                AddrListGroups = busConfiguration.Split(';');
            }
        }

        /// <summary>
        /// Does nothing and returns true
        /// </summary>
        /// <returns></returns>
        public override bool Configure()
        {
            // Nothing is configured here; all setup takes place in EnablePath.
            return true;
        }

        /// <summary>
        /// Paths are separated by ';'. Each path is in the format:
        /// "MPSPortInput(1-6),MPSPortOutput(1-6),ULPort(1-6),DLPort(1-6),TriggerNum(0-3)".
        /// </summary>
        public override string RoutingConfiguration
        {
            get
            {
                return cfg;
            }

            set
            {
                //Remove whitespace chars.
                cfg = value.Replace(" ", string.Empty);
                cfg = cfg.Replace("\r", string.Empty);
                cfg = cfg.Replace("\n", string.Empty);
                cfg = cfg.Replace("\t", string.Empty);
                ConfigListGroups = cfg.Split(';');
            }
        }

        public override bool SimulationMode
        {
            get { return simulation_mode; }
            set { simulation_mode = value; }
        }

        private string[] ConfigListGroups
        {
            get { return config_list_groups; }
            set { config_list_groups = value; }
        }

        private string[] AddrListGroups
        {
            get { return addr_list_groups; }
            set { addr_list_groups = value; }
        }

        private Visa32 VisaHandle
        {
            get
            {
                // In simulation mode this returns null, so callers must check SimulationMode
                // before dereferencing it.
                if (visaHandle == null && SimulationMode == false)
                {
                    visaHandle = new Visa32();
                    // The handle is created only when first used, outside simulation, and it needs
                    // BusConfiguration to be set first, otherwise AddrListGroups is null.
                    visaHandle.Resource = AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MT8870A_VISARESOURCE)];
                }
                return visaHandle;
            }
        }

        /// <summary>
        /// Read from the instrument at the start of every enable path command
        /// to determine what language to send commands in.
        /// </summary>
        private string LangSetting
        {
            set { lang_setting = value; }
            get { return lang_setting; }
        }

        public MCI_Anritsu_MN8116A()
        {
            //Dictionary<COMMAND_KEY, "NATIVE|SCPI">
            cmdDic.Clear();
            cmdDic.Add("MPS", new List<string>() { "MPS", "SYST:MPSW" });
            cmdDic.Add("MPS_TARGET_IP", new List<string>() { "MPS_TARGET_IP", "SYST:MPSW:COMM:NET:TARG:IPVF:STAT:IPAD" });
            cmdDic.Add("MPS_TARGET", new List<string>() { "MPS_TARGET", "SYST:MPSW:TARG" });
            cmdDic.Add("MPS_PORT", new List<string>() { "MPS_PORT", "ROUT:MPSW:PORT:CONN:DIR" });
            cmdDic.Add("MPS_FUNCTION", new List<string>() { "MPS_FUNCTION", "SYST:MPSW:FUNC" });
            cmdDic.Add("MPS_DLPORT", new List<string>() { "MPS_DLPORT", "ROUT:MPSW:PORT:CONN:DIR:OUTP" });
            cmdDic.Add("MPS_ULPORT", new List<string>() { "MPS_ULPORT", "ROUT:MPSW:PORT:CONN:DIR:INP" });
            cmdDic.Add("MPS_DLROUTE", new List<string>() { "MPS_DLROUTE", "ROUT:MPSW:PATH:OUTP" });
            cmdDic.Add("MPS_ULROUTE", new List<string>() { "MPS_ULROUTE", "ROUT:MPSW:PATH:INP" });
            cmdDic.Add("MPS_TRIGSEL", new List<string>() { "MPS_TRIGSEL", "ROUT:MPSW:TRIG:SEL" });
            cmdDic.Add("MPS_MODE", new List<string>() { "MPS_MODE", "SYST:MPSW:MODE" });
            cmdDic.Add("SYSERR?", new List<string>() { "SYSERR?", "SYST:ERR?" });
            cmdDic.Add("SYSERRALL?", new List<string>() { "SYSERRALL?", "SYST:ERR:ALL?" });
            cmdDic.Add("MPS?", new List<string>() { "MPS?", "SYST:MPSW?" });
            cmdDic.Add("MPS_TARGET_IP?", new List<string>() { "MPS_TARGET_IP?", "SYST:MPSW:COMM:NET:TARG:IPVF:STAT:IPAD?" });
            cmdDic.Add("MPS_PORT?", new List<string>() { "MPS_PORT?", "ROUT:MPSW:PORT:CONN:DIR?" });
        }

        /// <summary>
        /// Returns the command for the given key in the language the instrument is set to.
        /// </summary>
        /// <returns></returns>
        private string GetCmd(string key)
        {
            // Any reply containing "NAT" selects the native column (index 0); every other reply,
            // including an empty one in simulation, selects SCPI (index 1).
            int langIdx = LangSetting.Contains("NAT") ? 0 : 1;
            return cmdDic[key][langIdx];
        }

        /// <summary>
        /// This method will issue the appropriate native programming 
        /// command sequence to establish signal routing according to 
        /// the defined path configuration parameters.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="TechInfo"></param>
        public override void EnablePath(int path, string TechInfo)
        {
            //Check Path is valid
            int ConfigCount = ConfigListGroups.Length;
            if (ConfigCount < 1) //This is probably never going to happen
            {
                throw new Exception("ConfigListGroups.Length is an invalid number: " + ConfigCount.ToString());
            }
            // Paths are numbered from 1; path n uses ConfigListGroups[n - 1]. An empty or trailing
            // ';' still counts as a path and fails later, at the field count check.
            if ((path > ConfigCount) || (path < 1))
            {
                throw new Exception("Invalid path number '" + path.ToString() + "' requested. Valid path numbers are 1 - " + ConfigCount);
            }

            // The address list must have exactly one field for each MN8116A_BUS_CONFIG value
            // (three), in enum order: "VisaResource;IP;TargetID".
            if (AddrListGroups.Length != System.Enum.GetValues(typeof(MN8116A_BUS_CONFIG)).Length)
            {
                throw new Exception("Bad BusConfiguration: " + BusConfiguration);
            }

            //Get a path configure string
            string[] RoutingParam = ConfigListGroups[path - 1].Split(',');
            // Path configuration strings: "MPSPortInput,MPSPortOutput,ULPort,DLPort,TriggerNum"
            if (RoutingParam.Length != System.Enum.GetValues(typeof(MN8116A_ROUTING)).Length)
            {
                throw new Exception("Bad RoutingConfiguration: " + ConfigListGroups[path - 1]);
            }

            try
            {
                //Query language setting.
                SendCmd("SYST:LANG?");
                // Must be read before the first GetCmd call, since every later command depends on
                // this language setting.
                LangSetting = ReadResp();
                //Clear error buffer
                SendCmd(GetCmd("SYSERRALL?"));
                ReadResp();

                bool NeedSetMps = true; //Whether it is required to change MPS setting
                // Both flags start true so that any reply other than OFF with a matching IP and
                // port leads to switching MPS off and setting it up again.
                bool NeedTurnOffMps = true; //Whether it is required to turn off MPS then turn on with new settings

                //Query and see whether MPS is set to new settings(no need to turn off) or old settings(need to turn off)
                SendCmd(GetCmd("MPS?") + " " + AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_TARGET_ID)]);
                String MpsRes = ReadResp();
                CheckForError();

                // A substring test: any reply containing "OFF" is taken as disabled, and MPS is
                // then set up without being switched off first.
                if (MpsRes.Contains("OFF"))
                {
                    NeedSetMps = true;
                    NeedTurnOffMps = false;
                }
                else //MPS already ON(supported in MT8000A 6.65 or later)
                {
                    //Check Target IP
                    SendCmd(GetCmd("MPS_TARGET_IP?") + " " + AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_TARGET_ID)]);
                    String MpsRes_Ip = ReadResp();
                    CheckForError();
                    // The instrument answers with the address in its own form, so the configured
                    // IP is converted to comma form before the match; digits on either side of
                    // the match make it fail.
                    if (CheckMpsIpRes(MpsRes_Ip, GetMpsBankIPAdder()))
                    {
                        //Check MPS Port
                        SendCmd(GetCmd("MPS_PORT?") + " " + AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_TARGET_ID)]);
                        String MpsRes_Port = ReadResp();
                        CheckForError();
                        // The query reply lists output before input, so the configured values are
                        // passed in that order, matching the order the setting command uses.
                        if (CheckMpsPortRes(MpsRes_Port, RoutingParam[Convert.ToInt16(MN8116A_ROUTING.MPS_PORT_OUT)], RoutingParam[Convert.ToInt16(MN8116A_ROUTING.MPS_PORT_IN)]) == true)
                        {
                            NeedSetMps = false;
                            NeedTurnOffMps = false;
                        }
                    }
                }

                // Off must come before the IP and port are changed; the sequence then ends by
                // switching it back on.
                if (NeedTurnOffMps == true)
                {
                    //Diable first
                    SendCmd(GetCmd("MPS") + " " + AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_TARGET_ID)] + ",OFF");
                    CheckForError();
                }

                //Setup parameters if needed
                if (NeedSetMps == true)
                {
                    //Setup Target IP
                    SendCmd(GetCmd("MPS_TARGET_IP") + " " + AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_TARGET_ID)] + "," + GetMpsBankIPAdder());
                    CheckForError();
                    //Setup MPS port
                    SendCmd(GetCmd("MPS_PORT") + " " + AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_TARGET_ID)] +
                        ",PORT" + RoutingParam[Convert.ToInt16(MN8116A_ROUTING.MPS_PORT_OUT)] +
                        ",PORT" + RoutingParam[Convert.ToInt16(MN8116A_ROUTING.MPS_PORT_IN)]);
                    CheckForError();
                    //Enable MPS
                    SendCmd(GetCmd("MPS") + " " + AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_TARGET_ID)] + ",ON");
                    CheckForError();
                }

                //Setup MPS routes again
                //Setup MPS mode
                SendCmd(GetCmd("MPS_MODE") + " QMULTI");
                CheckForError();
                //Setup MPS target
                SendCmd(GetCmd("MPS_TARGET") + " " + AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_TARGET_ID)]);
                CheckForError();
                //Set MPS function ON
                SendCmd(GetCmd("MPS_FUNCTION") + " ON");
                CheckForError();
                //Setup trigger
                SendCmd(GetCmd("MPS_TRIGSEL") + " TRG" + RoutingParam[Convert.ToInt16(MN8116A_ROUTING.MPS_TRIGGER)]);
                CheckForError();
                //Setup MPS port and channels routes
                SendCmd(GetCmd("MPS_DLPORT") + " " + RoutingParam[Convert.ToInt16(MN8116A_ROUTING.MPS_DLPORT)]);
                CheckForError();
                SendCmd(GetCmd("MPS_ULPORT") + " " + RoutingParam[Convert.ToInt16(MN8116A_ROUTING.MPS_ULPORT)]);
                CheckForError();
                //Set MPS path AUTO
                SendCmd(GetCmd("MPS_DLROUTE") + " AUTO");
                CheckForError();
                SendCmd(GetCmd("MPS_ULROUTE") + " AUTO");
                CheckForError();
            }
            finally
            {
                //Close connection
                Close();
            }
        }

        /// <summary>
        /// Function to bind the IP address format from dot to comma.
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        private string ConvertMpsIPAdderParam(string ip)
        {
            return ip.Replace(".", ",");
        }

        /// <summary>
        /// Get the IP address(the second element in AddrListGroups).
        /// </summary>
        /// <returns></returns>
        private string GetMpsBankIPAdder()
        {
            string ret = "";
            // An empty IP field is rejected here rather than sending a blank address to the
            // instrument.
            if (!AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_IP)].Equals(String.Empty))
            {
                ret = ConvertMpsIPAdderParam(AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MPS_IP)]);
            }
            else
            {
                throw new Exception("Bad BusConfiguration: " + BusConfiguration);
            }
            return ret;
        }

        private void CheckForError()
        {
            //Query the instrument error
            SendCmd(GetCmd("SYSERRALL?"));
            String strRet = ReadResp();
            //Check return string
            if ((SimulationMode == false) && (strRet.Contains("No error") == false))
            {
                throw new Exception("MN8116A reported the following errors: \n" + strRet);
            }
        }

        private void SendCmd(string cmd)
        {
            try
            {
                if (SimulationMode == false)
                {
                    VisaHandle.WriteString(cmd + "\n");
                }
                // The command is logged whether or not it was actually written, so simulation runs
                // leave the same trace.
                WriteTPLMessage("IEEE488_WR", AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MT8870A_VISARESOURCE)] + ";" + cmd);
            }
            catch (Exception ex)
            {
                // In simulation VisaHandle is null here, so this check itself would throw
                // NullReferenceException.
                if (!VisaHandle.IsOpen())
                {
                    throw new Exception("Cannot communicate with MN8116A. " + ex.Message);
                }
                else
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        private string ReadResp()
        {
            string resp = string.Empty;
            try
            {
                if (SimulationMode == false)
                {
                    resp = VisaHandle.ReadString();
                }
                WriteTPLMessage("IEEE488_RD", AddrListGroups[Convert.ToInt16(MN8116A_BUS_CONFIG.MT8870A_VISARESOURCE)] + ";" + resp);
            }
            catch (Exception ex)
            {
                if (!VisaHandle.IsOpen())
                {
                    throw new Exception("Cannot communicate with MN8116A");
                }
                else
                {
                    throw new Exception(ex.Message);
                }
            }
            return resp;
        }

        private void Close()
        {
            try
            {
                if ((SimulationMode == false) && (VisaHandle.IsOpen()))
                {
                    VisaHandle.Close();
                }
            }
            catch (Exception ex)
            {
                if (!VisaHandle.IsOpen())
                {
                    throw new Exception("Cannot communicate with MN8116A. " + ex.Message);
                }
                else
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        private bool CheckMpsIpRes(string resIp, string configIp)
        {
            bool status = false;
            if (configIp.Length > 0 && Regex.IsMatch(resIp, @"(?<!\d)" + Regex.Escape(configIp) + @"(?!\d)"))
            {
                status = true;
            }
            return status;
        }

        private bool CheckMpsPortRes(string resPort, string configPortout, string configPortin)
        {
            bool status = false;

            string[] aryResOutIn = resPort.Split(',');
            // Expects at least two comma-separated fields; a reply without a comma throws
            // IndexOutOfRangeException. The match is by substring, so "PORT1" also matches a reply
            // of "PORT10".
            if (aryResOutIn[0].Contains("PORT" + configPortout) && aryResOutIn[1].Contains("PORT" + configPortin))
            {
                status = true;
            }

            return status;
        }

        private enum MN8116A_BUS_CONFIG
        {
            /// <summary>
            /// Visa resource of MT8870A.
            /// </summary>
            MT8870A_VISARESOURCE = 0,
            /// <summary>
            /// IP address of MPS BANK.
            /// </summary>
            MPS_IP,
            /// <summary>
            /// Target ID of MT8000A.
            /// </summary>
            MPS_TARGET_ID
        }

        private enum MN8116A_ROUTING
        {
            /// <summary>
            /// Port num of MT8000A from MPS.
            /// </summary>
            MPS_PORT_IN = 0,
            /// <summary>
            /// Port num of MT8000A to MPS.
            /// </summary>
            MPS_PORT_OUT,
            /// <summary>
            /// Port num of EUT,used by uplink of MPS.
            /// </summary>
            MPS_ULPORT,
            /// <summary>
            /// Port num of EUT,used by downlink of MPS.
            /// </summary>
            MPS_DLPORT,
            /// <summary>
            /// Trigger selection 0-3: Trigger0-3.
            /// </summary>
            MPS_TRIGGER
        }
    }
}
