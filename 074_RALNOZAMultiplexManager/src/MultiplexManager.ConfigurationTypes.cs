using System;
using System.Data.OleDb;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace RALNOZA.MultiplexManager
{
    /// <summary>
    /// Enum to show the source of input parameter
    /// The two parameter streams are considered when searching for input parameters (GV_PARAMETERS)
    /// QSPR global variables or the node specific input parameters
    /// </summary>
    public enum InputParameterSource
    {
        /// <summary>
        /// Members take the implicit values 0 and 1. Inserting a member ahead of them shifts any
        /// stored numeric value.
        /// </summary>
        QSPR_GLOBAL_VARIABLES,
        TEST_TREE_INPUT_PARAMETERS
    }

    /// <summary>
    /// Root of the multiplex manager configuration file
    /// </summary>
    [XmlRoot("root")]
    public class ConfigurationFile
    {
        /// <summary>
        /// Has no initializer, so this stays null when the file has no MULTI_DUT_CONFIG element.
        /// Callers must check it before reading deeper sections.
        /// </summary>
        private MultiDUTConfig multiDutConfigItems;

        /// <summary>
        /// MultiDutConfig Node name. this is the top level node in the XML
        /// </summary>
        [XmlElement("MULTI_DUT_CONFIG")]
        public MultiDUTConfig MultiDUTConfigItems
        {
            set
            {
                multiDutConfigItems = value;
            }
            get
            {
                return multiDutConfigItems;
            }
        }

    }

    /// <summary>
    /// Data source
    /// </summary>
    public class MultiDUTConfig
    {
        /// <summary>
        /// Both sections stay null when their element is missing from the file, unlike the lists
        /// inside them, which start empty.
        /// </summary>
        private Multiplexers multiplexerSection;
        private Groups groupSection;

        [XmlElement("MULTIPLEXERS")]
        public Multiplexers MultiplexersSection
        {
            set
            {
                multiplexerSection = value;
            }
            get
            {
                return multiplexerSection;
            }
        }

        [XmlElement("GROUPS")]
        public Groups GroupsSection
        {
            set
            {
                groupSection = value;
            }
            get
            {
                return groupSection;
            }
        }

    }

    /// <summary>
    /// Container for the multiplexer data
    /// </summary>
    public class Multiplexers
    {
        private ArrayList multiplexerList;

        /// <summary>
        /// Constructor. Create space for multiplexer entries
        /// </summary>
        public Multiplexers()
        {
            // Allocated here because the deserializer never calls the setter when the file has no
            // MULTIPLEXER elements. The getter then returns an empty array instead of failing on a
            // null list.
            multiplexerList = new ArrayList();
        }

        /// <summary>
        /// Get all MULTIPLEXER [array] entries. 
        /// Return an array of Multiplexer objects
        /// </summary>
        [XmlElement("MULTIPLEXER")]
        public Multiplexer[] MultiplexerList
        {
            // Assignment replaces all entries rather than appending. A null value is ignored and
            // keeps the current entries.
            set
            {
                if ( null != value)
                {
                    Multiplexer[] list;

                    // Store incoming values from the XML deserializer
                    list = (Multiplexer[])value;

                    // Remove old entries
                    multiplexerList.Clear();

                    // Add the incoming values
                    foreach (Multiplexer m in list)
                    {
                        multiplexerList.Add(m);
                    }
                }
            }
            
            get
            {
                // Returns a fresh copy on every read, so setting a slot of the returned array (say
                // ret[0] = null) leaves the stored list unchanged. The Multiplexer objects
                // themselves are shared, so changing their properties does change the stored
                // entries.
                Multiplexer[] ret = new Multiplexer[multiplexerList.Count];
                multiplexerList.CopyTo(ret);
                return ret;
            }
        }


    }

    /// <summary>
    /// Multiplexer definition
    /// </summary>
    public class Multiplexer
    {
        /// <summary>
        /// -1 remains when the ID attribute is missing, so -1 marks an entry without an ID. The
        /// strings start empty so absent elements read back as "" rather than null.
        /// </summary>
        int id = -1;
        string driver_dll = "";
        string bus_cfg = "";
        string simulation_mode = "";

        // Routing entries
        private ArrayList routingList;

        /// <summary>
        /// Constructor. Establish storage for the routings section
        /// </summary>
        public Multiplexer()
        {
            // Created up front so a multiplexer with no ROUTING_CONFIG element yields an empty
            // array.
            routingList = new ArrayList();
        }


        /// <summary>
        /// Multiplexer routing attribute
        /// </summary>
        [XmlElement("ROUTING_CONFIG")]
        public ROUTING_CONFIG[] RoutingList
        {
            get
            {
                // A copy is built on each read. To change the routes, assign a whole new array
                // through the setter.
                ROUTING_CONFIG[] ret = new ROUTING_CONFIG[routingList.Count];
                routingList.CopyTo(ret);
                return ret;
            }
            set
            {
                // A null value is ignored. Any other value replaces the existing routes rather
                // than extending them.
                if (null != value)
                {
                    ROUTING_CONFIG[] list;

                    // Store incoming values from the XML deserializer
                    list = value;

                    // Remove old entries
                    routingList.Clear();

                    // Add the incoming values
                    foreach (ROUTING_CONFIG m in list)
                    {
                        routingList.Add(m);
                    }
                }
            }
        }

        /// <summary>
        /// Multiplexer ID
        /// </summary>
        [XmlAttribute("ID")]
        public int MultiplexerID
        {
            set
            {
                id = value;
            }

            get
            {
                return id;
            }
        }

        /// <summary>
        /// Multiplexer driver DLL
        /// </summary>
        [XmlElement("DRIVER_DLL")]
        public string DriverDLL
        {
            set
            {
                driver_dll = value;
            }
            get
            {
                return driver_dll;
            }
        }

        /// <summary>
        /// Bus connectivity information
        /// </summary>
        [XmlElement("BUS_CONFIG")]
        public string BusConfig
        {
            set
            {
                bus_cfg = value;
            }
            get
            {
                return bus_cfg;
            }
        }

        /// <summary>
        /// Simulation mode
        /// </summary>
        [XmlElement("SIMULATION_MODE")]
        public string SimulationMode
        {
            set
            {
                simulation_mode = value;
            }
            get
            {
                return simulation_mode;
            }
        }

    }

    /// <summary>
    /// Multiplexer routing containter. Define a routing descriptor
    /// </summary>
    public class ROUTING_CONFIG
    {
        /// <summary>
        /// Holds the element's inner text through XmlText. The attributes below are read from the
        /// same ROUTING_CONFIG element.
        /// </summary>
        private string routing_config = "";
        
        /// <summary>
        /// Container itself.  This is the routing configuration 
        /// </summary>
        [XmlText]
        public string Routing_Config
        {
            set
            {
                routing_config = value;
            }

            get
            {
                return routing_config;
            }
        }

        /// <summary>
        /// Routing description
        /// </summary>
        public string ports = "";
        /// <summary>
        /// These backing fields start empty so an absent attribute reads as "" rather than null.
        /// </summary>
        public string bands = "";
        public string description = "";
        public string tx_cal_path_number = "";
        public string rx_cal_path_number = "";
        public string tx_cal_path_config_name = "";
        public string rx_cal_path_config_name = "";


        /// <summary>
        /// Routing description. provide a textual description of a route 
        /// </summary>
        [XmlAttribute("DESCRIPTION")]
        public string Description
        {
            set
            {
                description = value;
            }

            get
            {
                return description;
            }
        }

        /// <summary>
        /// Ports of the route
        /// </summary>
        [XmlAttribute("PORTS")]
        public string Ports
        {
            set
            {
                ports = value;
            }

            get
            {
                return ports;
            }
        }

        /// <summary>
        /// Bands of the route
        /// </summary>
        [XmlAttribute("BANDS")]
        public string Bands
        {
            set
            {
                bands = value;
            }

            get
            {
                return bands;
            }
        }

        /// <summary>
        /// CalDB transmit path Ids
        /// </summary>
        [XmlAttribute("CALDB_TX_PATH_ID")]
        public string Tx_Cal_Path_Number
        {
            set
            {
                tx_cal_path_number = value;
            }

            get
            {
                return tx_cal_path_number;
            }
        }

        /// <summary>
        /// CalDB receive path Ids
        /// </summary>
        [XmlAttribute("CALDB_RX_PATH_ID")]
        public string Rx_Cal_Path_Number
        {
            set
            {
                rx_cal_path_number = value;
            }

            get
            {
                return rx_cal_path_number;
            }
        }

        /// <summary>
        /// CalDB transmit path config names
        /// </summary>
        [XmlAttribute("CALDB_TX_CONFIG_NAME")]
        public string Tx_Cal_Path_Config_Name
        {
            set
            {
                tx_cal_path_config_name = value;
            }

            get
            {
                return tx_cal_path_config_name;
            }
        }

        /// <summary>
        /// CalDB receive path config names
        /// </summary>
        [XmlAttribute("CALDB_RX_CONFIG_NAME")]
        public string Rx_Cal_Path_Config_Name
        {
            set
            {
                rx_cal_path_config_name = value;
            }

            get
            {
                return rx_cal_path_config_name;
            }
        }
    }

    /// <summary>
    /// Container for multiplex DUT definitions
    /// </summary>
    public class Dut
    {
        // Multiplexer type
        private int multiplexer_type;

        // DUT descriptor
        private int id = -1;
        /// <summary>
        /// Both values are stored as the raw text read. Nothing here splits them or checks that
        /// their entry counts match.
        /// </summary>
        private string multiplexer_ids = "";
        private string multiplexer_paths = "";

        /// <summary>
        /// DUT identifier
        /// </summary>
        [XmlAttribute("ID")]
        public int DutID
        {
            set
            {
                id = value;
            }

            get
            {
                return id;
            }
        }

        /// <summary>
        /// CSV list of corresponding multiplex ids
        /// </summary>
        [XmlElement("MULTIPLEXER_IDS")]
        public string MultiplexerIDs
        {
            set
            {
                multiplexer_ids = value;
            }

            get
            {
                return multiplexer_ids;
            }
        }

        /// <summary>
        /// CSV list of corresponding path Ids
        /// </summary>
        [XmlElement("MULTIPLEXER_PATHS")]
        public string MultiplexerPaths
        {
            set
            {
                multiplexer_paths = value;
            }

            get
            {
                return multiplexer_paths;
            }
        }

        /// <summary>
        /// Multiplexer type of the DUT
        /// </summary>
        [XmlElement("MULTIPLEXER_TYPE")]
        public int MultiplexerType
        {
            // multiplexer_type has no initializer, so a DUT without MULTIPLEXER_TYPE reads as 0,
            // not -1 like the IDs. Text that is not an integer here or in any ID attribute makes
            // deserialization throw.
            set
            {
                multiplexer_type = value;
            }

            get
            {
                return multiplexer_type;
            }
        }
    }

    /// <summary>
    /// Container for the Group definitions
    /// </summary>
    public class Groups
    {
        /// <summary>
        /// Group list
        /// </summary>
        private ArrayList groupList;
        public Groups()
        {
            // Created here so a GROUPS section with no GROUP elements gives an empty array.
            groupList = new ArrayList();

        }

        /// <summary>
        /// Group list
        /// </summary>
        [XmlElement("GROUP")]
        public Group[] GroupList
        {
            set
            {
                // Null is ignored. Otherwise the incoming groups replace the old ones.
                if (null != value)
                {
                    Group[] list;

                    // Store incoming values from the XML deserializer
                    list = (Group[])value;

                    // Remove old entries
                    groupList.Clear();

                    // Add the incoming values
                    foreach (Group d in list)
                    {
                        groupList.Add(d);
                    }
                }
            }

            get
            {
                // Each read builds a new array, so replacing its slots does not change the stored
                // groups.
                Group[] ret = new Group[groupList.Count];
                groupList.CopyTo(ret);
                return ret;
            }

        }
    }

    /// <summary>
    /// Group containing the individual DUT definitions
    /// </summary>
    public class Group
    {
        private int id = -1;
        /// <summary>
        /// Initialized at the field so a group without DUT elements yields an empty array.
        /// </summary>
        private ArrayList dutList = new ArrayList();

        /// <summary>
        /// Constructor
        /// </summary>
        public Group()
        {
        }

        /// <summary>
        /// Group ID
        /// </summary>
        [XmlAttribute("ID")]
        public int GroupID
        {
            set
            {
                id = value;
            }

            get
            {
                return id;
            }
        }

        /// <summary>
        /// Build a list of DUT definitiosn
        /// </summary>
        [XmlElement("DUT")]
        public Dut[] DutList
        {
            set
            {
                // Null is ignored. Otherwise the incoming DUTs replace the old list.
                if (null != value)
                {
                    Dut[] list;

                    // Store incoming values from the XML deserializer
                    list = (Dut[])value;

                    // Remove old entries
                    dutList.Clear();

                    // Add the incoming values
                    foreach (Dut d in list)
                    {
                        dutList.Add(d);
                    }
                }
            }

            get
            {
                // Returns a copy. Only assignment through the setter changes which DUTs the group
                // holds.
                Dut[] ret = new Dut[dutList.Count];
                dutList.CopyTo(ret);
                return ret;
            }
        }

    }

    /// <summary>
    /// Access to dynamically loaded DLLs
    /// </summary>
    internal static class DynamicLibrary
    {
        /// <summary>
        /// Load library
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string dllName);

        /// <summary>
        /// get a function handle for executing a call
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        public static extern IntPtr GetProcAddress(IntPtr hHandle, string functionName);

        /// <summary>
        /// Free a previously opened library
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hHandle);

    }

    /// <summary>
    /// Constants
    /// </summary>
    public static class MM_Constants
    {
        /// <summary>
        /// Multiplex configuration file global variable. This contrains the file name (not the path) of the file
        /// containing the multiplex manager container information
        /// </summary>
        public const string GV_MultiplexManagerCfgFile = "MULTIPLEX_MANAGER_CONFIG_FILE";

        /// <summary>
        /// The QSPR global variable parameter containing the DUT Index ID
        /// </summary>
        public const string GV_DutIndex = "DUT_INDEX";

        /// <summary>
        /// Global Variable: Test Tree Timeout
        /// </summary>
        public const string GV_TestTreeTimeout = "XTT_TIMEOUT";

        /// <summary>
        /// Global variable: Test Tree Timeout Offset
        /// </summary>
        public const string GV_TestTreeTimeoutOffset = "XTT_TIMEOUT_OFFSET";

        /// <summary>
        /// Global variable: Checks whether or not to execute RF Port selection script outside of a multiplexer node
        /// </summary>
        public const string GV_MultiplexManagerDisableRFPortSelection = "MM_DISABLE_RF_PORT_SELECTION_IN_NON_MM_NODE";
    }

}
