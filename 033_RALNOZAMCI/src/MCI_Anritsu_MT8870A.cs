/*
 * Converts a routing configuration string into connection and RF port settings for one instrument
 * path and publishes them as global variables through MCI_EnvManager. RoutingConfiguration must be
 * set before EnablePath is called: its setter strips whitespace and splits the text on ';' into
 * one group per path. EnablePath takes group path-1, splits it on ':' into module,input,output
 * triples, and builds two strings per triple. The connection string comes from rewriting the
 * address in BusConfiguration with the module. The port string is formatted from the two port
 * numbers.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace RALNOZA.MCI
{
    public class MCI_Anritsu_MT8870A : MultiplexControlInterface
    {
        #region  Public overriden property
        #region BusConfiguration
        /// <summary>
        /// Holds the base resource string, such as "TCPIP::&lt;address&gt;::INSTR" or "GPIB::11",
        /// which getBusConfiguration splits on "::" and rewrites for each module; fewer than two
        /// fields make EnablePath throw.
        /// </summary>
        public override string BusConfiguration
        {
            get
            {
                return visaResource;
            }
            set
            {
                visaResource = value;
            }
        }
        #endregion
        #endregion

        #region Configure

        /// <summary>
        /// There is no setup step here, so configuration always reports success.
        /// </summary>
        public override bool Configure()
        {
            //does not have an SNA
            return true;
        }
        #endregion

        #region Set-up Functions
        #region RoutingConfiguration Property
        public override string RoutingConfiguration
        {
            get
            {
                return cfg;
            }
            set
            {
                //Re-format the grammar to be able to easily parse everything
                cfg = value.Replace(" ", string.Empty);
                // Removing whitespace first lets multi-line input such as "1,2,3;\r\n4,5,6" split
                // into the clean groups "1,2,3" and "4,5,6". A trailing ';' leaves an empty last
                // group, and enabling that path throws "Bad command".
                cfg = cfg.Replace("\r", string.Empty);
                cfg = cfg.Replace("\n", string.Empty);
                cfg = cfg.Replace("\t", string.Empty);

                //Save all routing information in an array
                ChannelListGroups = (cfg.Split(';'));
            }
        }
        #endregion

        #region SimulationMode Property
        public override bool SimulationMode
        {
            get { return simulation_mode; }
            set { simulation_mode = value; }
        }
        #endregion

        #region ChannelListGroups Property
        private string[] ChannelListGroups
        {
            set { channel_list_groups = value; }
            get { return channel_list_groups; }
        }
        #endregion
        #endregion

        #region EnablePath Function

        /// <summary>
        /// Indexes the comma-separated fields of a routing entry; its member count of three is also
        /// the exact field count EnablePath requires.
        /// </summary>
        private enum MT8870_ROUTING_INFO
        {
            MODULE = 0,
            INPUT_PORT = 1,
            OUTPUT_PORT = 2
        }

        public override void EnablePath(int path, string tech)
        {

            // ChannelListGroups stays null until RoutingConfiguration has been set, so this line
            // requires that setter to have run.
            int numPaths = ChannelListGroups.Length;

            //Fake it out so that each path goes to an individual module
            if (numPaths < 1) { throw new Exception("ChannelListGroups.Length is an invalid number: " + numPaths.ToString()); }
            // Paths are 1-based: with groups "A;B", only paths 1 and 2 are accepted.
            if (path > numPaths || path < 1) { throw new Exception("Invalid path number '" + path.ToString() + "' requested. Valid path numbers are 1 - " + numPaths.ToString()); }

            //Grab the relevant string
            string channelList = ChannelListGroups[path - 1];

            // Every entry writes the same global variable names, so when a group holds several
            // ':'-separated entries, the values of the last entry are the ones that remain.
            foreach (string eachString in channelList.Split(':'))
            {
                string[] args = (eachString.Split(','));
                // For example, "2,1,3" splits into three fields: module "2", input port "1" and
                // output port "3". Two or four fields throw instead.
                if (args.Length == Enum.GetValues(typeof(MT8870_ROUTING_INFO)).Length)
                {
                    // Determine the comm string
                    string busConfig = getBusConfiguration(args[(int)MT8870_ROUTING_INFO.MODULE]);
                    MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_BUS_CONFIG", busConfig);

                    //param[1] is input port number
                    //param[2] is output port number
                    //Anritsu doesn't support any tech
                    //EnablePath treats every measurement as DUT1 because it doesn't know about which DUT is being tested
                    string portConfig = getPortInfo(args[(int)MT8870_ROUTING_INFO.INPUT_PORT], args[(int)MT8870_ROUTING_INFO.OUTPUT_PORT]);
                    MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG", portConfig);
                    // The path number is appended to the name, so path 2 writes
                    // "MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT2" alongside the unsuffixed copy.
                    MCI_EnvManager.GetInstance().SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT" + path.ToString(), portConfig);
                }
                else
                {
                    throw new Exception("Bad command: " + ChannelListGroups[path - 1]);
                }
            }

        }

        #endregion

        #region Private DLL Routing Functions
        private enum EQUIP_BUS_CONFIG
        {
            COMMUNICATION_TYPE = 0,
            ADDRESS = 1
        }

        private enum CONNECTION_TYPE
        {
            TCPIP = 0,  // TCPIP::<address>::INSTR
            GPIB = 1,   // GPIB::11
            INVALID = -1
        }

        /// <summary>
        /// With BusConfiguration "TCPIP::a.b.c.d::INSTR" and module "7", this returns
        /// "CONNECT=TCPIP::a.b.c.7::INSTR". With "GPIB::11" and module "5", the module replaces the
        /// whole address, giving "CONNECT=GPIB::5".
        /// </summary>
        private string getBusConfiguration(string module)
        {
            string commStr = BusConfiguration;
            string adjustedAddress;
            string adjustedCommStr;

            // Split the input based on :: delimiter
            string[] inStrings = Regex.Split(commStr, "::");

            if (inStrings.Length < 2)
            {
                throw new Exception("Bad command: " + commStr);
            }

            // Adjust the address based on input
            adjustedAddress = inStrings[(int)EQUIP_BUS_CONFIG.ADDRESS];
            if (getCommType(inStrings[(int)EQUIP_BUS_CONFIG.COMMUNICATION_TYPE]) == CONNECTION_TYPE.GPIB)
            {
                adjustedAddress = module;
            }
            else if (getCommType(inStrings[(int)EQUIP_BUS_CONFIG.COMMUNICATION_TYPE]) == CONNECTION_TYPE.TCPIP)
            {
                adjustedAddress = changeTCPIPInfo(inStrings[(int)EQUIP_BUS_CONFIG.ADDRESS], module);
            }
            else
            {
                throw new Exception("Bad command: " + adjustedAddress);
            }

            // Reform the communication string
            adjustedCommStr = "CONNECT=" + inStrings[(int)EQUIP_BUS_CONFIG.COMMUNICATION_TYPE] + "::" + adjustedAddress;
            // Fields after the address, such as "INSTR", are re-appended in their original order.
            for (int i = 2; i < inStrings.Length; i++)
            {
                adjustedCommStr = adjustedCommStr + "::" + inStrings[i];
            }
            return adjustedCommStr;
        }

        private CONNECTION_TYPE getCommType(string commString)
        {
            // Matches are case-insensitive substrings, and GPIB is tested first, so a field
            // containing both words counts as GPIB.
            if (Regex.Match(commString, "GPIB", RegexOptions.IgnoreCase).Success)
            {
                return CONNECTION_TYPE.GPIB;
            }
            else if (Regex.Match(commString, "TCPIP", RegexOptions.IgnoreCase).Success)
            {
                return CONNECTION_TYPE.TCPIP;
            }
            return CONNECTION_TYPE.INVALID;
        }

        /// <summary>
        /// Keeps the first three dot-separated parts and replaces the fourth with the module value.
        /// The address must split into exactly four parts, or the method throws.
        /// </summary>
        private string changeTCPIPInfo(string TCPIPInfo, string module)
        {
            // TCPIP format is 192.168.1.80:inst0::INSTR
            string outputInfo = "";
            string[] split = TCPIPInfo.Split('.');
            // We make the assumption (for 2-comp) that the valid TCPIP format is x.x.x.NN
            if (split.Length != 4)
            {
                throw new Exception("Bad command: " + TCPIPInfo);
            }
            // Create a new TCPIP string adjusted for the given module
            for (int i = 0; i < 3; i++)
            {
                outputInfo = outputInfo + split[i] + ".";
            }
            // Append the last item
            outputInfo += module;
            return outputInfo;
        }

        /// <summary>
        /// For example, inputs "1" and "3" give "RF_PORT_IDS=PORT1,PORT3". The values are inserted
        /// as given, without any check.
        /// </summary>
        private string getPortInfo(string inputPort, string outputPort)
        {
            string outputPortInfo = "";
            outputPortInfo = outputPortInfo + "RF_PORT_IDS=PORT" + inputPort + ",PORT" + outputPort;
            return outputPortInfo;
        }

        #endregion  //Private Functions

        #region Private Members
        private string visaResource = "";
        private string[] channel_list_groups;
        private bool simulation_mode;//standard SimulationMode property
        private string cfg = "";//from the standard RoutingConfiguration
        private const string qseqDLLName = "QSEQ_CORE_DLL.dll";
        #endregion
    }
}
