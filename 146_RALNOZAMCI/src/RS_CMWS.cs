/*
 * Drives a multiplexer instrument over VISA by turning a semicolon-separated routing string into
 * per-path connector settings. Setting RoutingConfiguration strips whitespace and splits the
 * string into path entries; EnablePath then picks one entry by 1-based path number and validates
 * its connectors. When no listed connector is one of the RF-named ones, EnablePath switches the
 * connector group off, switches each listed connector on, and drains the instrument error queue.
 * The VISA handle is created lazily from BusConfiguration on first use outside simulation mode, so
 * BusConfiguration must be set before the first command. Each write and read is logged through
 * WriteTPLMessage, also in simulation mode.
 */
using System;
using System.Linq;

using RALNOZA.MCI;
using RALNOZA.VISA;

namespace RALNOZA.MCI
{
    public class RS_CMWS : MultiplexControlInterface
    {
        //instance field(s)
        private string visaResource = "";               //ex: CMWS::USB0::0x0AAD::0x0119::101139::INSTR
        /// <summary>
        /// Routing string with all spaces, tabs and line breaks removed, as stored by the
        /// RoutingConfiguration setter.
        /// </summary>
        private string cfg = "";
        private bool simulation_mode;
        /// <summary>
        /// One entry per path; path N uses index N-1. It stays null until RoutingConfiguration is
        /// set, and EnablePath reads its Length.
        /// </summary>
        private string[] cmws_configurations;
        private VISA.Visa32 visaHandle;   
        
        //class constant(s)
        private const Int32 CMWS_NUMBER_OF_PARAMETERS=2;

        //constructor(s) and destructor(s)
        public RS_CMWS()
            : base()
        {
        }
        

        //accessor method(s)
        public override String BusConfiguration
        {
            get
            {
                return visaResource; ;
            }

            set
            {
                visaResource = value;
            }
        }

        /// <summary>
        /// Sends nothing and reports success.
        /// </summary>
        public override Boolean Configure()
        {
            //equipment is configured when it is loaded
            return true;
        }
        

        public override String RoutingConfiguration
        {
            get
            {
                return cfg;
            }

            set
            {
                cfg = value;
                //remove carriage returns, newlines, spaces, tabs
                cfg = cfg.Replace(" ", string.Empty);
                cfg = cfg.Replace("\r", string.Empty);
                cfg = cfg.Replace("\n", string.Empty);
                cfg = cfg.Replace("\t", string.Empty);
                
                // "A:RA1;B:R21" gives two entries. A trailing ';' adds an empty entry, which
                // counts as a path and later fails the two-parameter check.
                CmwsConfigurations = cfg.Split(';');                
            }
        }

        public override Boolean SimulationMode
        {
            get
            {
                return simulation_mode;
            }

            set
            {
                simulation_mode = value;
                
            }
        }

        private String[] CmwsConfigurations
        {
            get
            {
                return cmws_configurations;
            }

            set
            {
                cmws_configurations = value;
            }
        }

        private RALNOZA.VISA.Visa32 VisaHandle
        {
            get
            {
                // The handle is built only once and takes whatever BusConfiguration holds at that
                // moment. In simulation mode no handle is built, so this returns null.
                if ((visaHandle == null) && (!SimulationMode))
                {
                    visaHandle = new VISA.Visa32();                    
                    visaHandle.Resource = BusConfiguration;
                }
                return visaHandle;
            }

        }

        //public method(s)
        public override void EnablePath(Int32 path, String tech)
        {           
            Int32 num_configurations = CmwsConfigurations.Length;
            if (num_configurations < 1)
            {
                throw new Exception("CmwsConfigurations.Length is an invalid number: " + num_configurations);
            }
            // Path numbers run from 1 to the entry count: with three entries, path 0 or 4 throws.
            if ((path > num_configurations) || (path <1))
            {
                throw new Exception("Invalid path number '" + path + "' requested. Valid path numbers are 1 - " + num_configurations);
            }

            String current_path_config = cmws_configurations[path-1];
            // "E229X_RL1_RL2:RA1,R21" splits into the name "E229X_RL1_RL2" and the connector list
            // "RA1,R21".
            String[] current_path_config_parameters = current_path_config.Split(':');

            //ex: E229X_RL1_RL2:RA1,R21
            //ex: E229X_RL3_RL4:RA2,R22
            //ex: E229X_RLE1:RFAC,RFBC
            if (current_path_config_parameters.Length != CMWS_NUMBER_OF_PARAMETERS)
            {
                throw new Exception("Invalid number of parameters for path '" + path + "'. Number of parameters found: '" + current_path_config_parameters.Length + "'. Required: '"+CMWS_NUMBER_OF_PARAMETERS+"'.");
            }
            Boolean all_connectors_are_rf = true;  
           


            String rf_port                            = "";
            String output_connector_to_enable     = "";
            
            String[] output_connectors = current_path_config_parameters[1].Split(',');     //ex: RA1,R21
            for (Int32 i = 0; i < output_connectors.Length; i++)
            {
                // Maps each matrix connector to the group it belongs to, e.g. RA3 to RA18 and R26
                // to R258. Any name outside these lists and the RF list below throws.
                switch (output_connectors[i])
                {
                    case "RA1":
                    case "RA2":
                    case "RA3":
                    case "RA4":
                    case "RA5":
                    case "RA6":
                    case "RA7":
                    case "RA8":
                        output_connector_to_enable = "RA18";
                        break;
                    case "R11":
                    case "R12":
                    case "R13":
                    case "R14":
                    case "R15":
                    case "R16":
                    case "R17":
                    case "R18":
                        output_connector_to_enable = "R118";
                        break;
                    case "R31":
                    case "R32":
                    case "R33":
                    case "R34":
                    case "R35":
                    case "R36":
                    case "R37":
                    case "R38":
                        output_connector_to_enable = "R318";
                        break;
                    case "R21":
                    case "R22":
                    case "R23":
                    case "R24":
                        output_connector_to_enable = "R214";
                        break;
                    case "R25":
                    case "R26":
                    case "R27":
                    case "R28":
                        output_connector_to_enable = "R258";
                        break;
                    case "RB1":
                    case "RB2":
                    case "RB3":
                    case "RB4":
                        output_connector_to_enable = "RB14";
                        break;
                    default:
                        //check for RF connectors
                        if ((output_connectors[i] == "RFAC") ||
                            (output_connectors[i] == "RFBC") ||
                            (output_connectors[i] == "RFAO") ||
                            (output_connectors[i] == "RF1C") ||
                            (output_connectors[i] == "RF2C") ||
                            (output_connectors[i] == "RF3C") ||
                            (output_connectors[i] == "RF4C"))
                        {
                            // An RF-named connector is its own group and clears
                            // all_connectors_are_rf, which suppresses the instrument commands
                            // below.
                            output_connector_to_enable = output_connectors[i];
                            all_connectors_are_rf = false;
                        }
                        else
                        {
                            throw new Exception("Invalid CMWS Output Port. Check Configuration File.");
                        }   
                        break;

                }
                // The first connector fixes rf_port, and every later connector must map to the
                // same group. For "RA1,R21", RA18 and R214 differ, so it throws. Once the flag has
                // been cleared, such mismatches are no longer rejected.
                if (rf_port == "")
                {
                    rf_port = output_connector_to_enable;
                }
                else
                {
                    if (rf_port != output_connector_to_enable)
                    {
                        if (all_connectors_are_rf == true)
                        {
                            throw new Exception("Invalid configuration of CMWS Output Ports. Check Configuration File.");
                        }
                    }
                }
                
            }
            if (all_connectors_are_rf == true) //RF path selection
            {
                // Clears the status and error queue first, so that CheckForErrors reports only
                // errors from this command sequence.
                SendCmd("*CLS");
                //Turn everything OFF
                String cmd = "CONFigure:GPRF:GEN:CMWS:USAGe:TX:ALL " + rf_port + ", OFF, OFF, OFF, OFF, OFF, OFF, OFF, OFF";
                // Only the R214 and R258 group names contain "R2", so those groups get four OFF
                // values and every other group gets eight.
                if (rf_port.Contains("R2")) //HB connectors only have 4 attachments
                {
                    cmd = "CONFigure:GPRF:GEN:CMWS:USAGe:TX:ALL " + rf_port + ", OFF, OFF, OFF, OFF";
                }               
                

                //turn on RF port
                SendCmd(cmd);
                // Each listed connector is switched on by its own name, not by its group name.
                for (Int32 i = 0; i < output_connectors.Length; i++)
                {
                    cmd = "CONFigure:GPRF:GEN:CMWS:USAGe:TX " + output_connectors[i] + ", ON";
                    SendCmd(cmd);
                }
                CheckForErrors();
            }

            MCI_EnvManager env = MCI_EnvManager.GetInstance();
            // Stores "path:name:connectors", e.g. "1:E229X_RL1_RL2:RA1,R21". Each call overwrites
            // this key, while the next key is suffixed with the path number (…DUT1) and keeps one
            // value per path.
            env.SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG", path+":"+ current_path_config_parameters[0]+":"+current_path_config_parameters[1]);
            env.SetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT" + path, path + ":" + current_path_config_parameters[0] + ":" + current_path_config_parameters[1]);
        }

        /// <summary>
        /// Queries the error queue repeatedly until the response is empty or contains "No error".
        /// Each other response is collected on its own line, and all of them are thrown together.
        /// In simulation mode ReadResp returns "", so the loop stops after one query.
        /// </summary>
        private void CheckForErrors()
        {
            String error_read = "";
            String errors_found = "";
            //Read error queue until all data is read from queue
            do
            {
                SendCmd("SYST:ERR?");
                error_read = ReadResp();
                if (error_read.Length > 0)
                {
                    if (!error_read.Contains("No error"))
                    {
                        errors_found += error_read;
                        errors_found += "\n";
                    }
                }
            }
            while ((error_read.Length > 0) && (!error_read.Contains("No error")));
            if (errors_found.Length > 0)
            {
                throw new Exception("CMWS reported the following errors: \n" + errors_found);
            }
        }
        /// <summary>
        /// Writes the command only outside simulation mode, but always logs it with the bus
        /// resource as prefix.
        /// </summary>
        private void SendCmd(string cmd)
        {
            //catch any errors our of equipment communication, throw exception to GUI
            try
            {
                if (!SimulationMode)
                {
                    VisaHandle.WriteString(cmd);
                }
                WriteTPLMessage("IEEE488_WR", BusConfiguration + ";" + cmd);
            }
            catch (Exception err)
            {
                // An open-state check picks the message: a closed session is reported as a
                // communication failure, and any other error is rethrown with its original message
                // only.
                if (!VisaHandle.IsOpen())
                {
                    throw new Exception("Cannot communicate with CMWS. " + err.Message);
                }
                throw new Exception(err.Message);
            }
        }
        /// <summary>
        /// Returns "" in simulation mode, which also ends the CheckForErrors loop.
        /// </summary>
        private String ReadResp()
        {
            String s = "";
            //catch any errors our of equipment communication, throw exception to GUI
            try
            {
                if (!SimulationMode)
                {
                    s = VisaHandle.ReadString();
                }
                WriteTPLMessage("IEEE488_RD", BusConfiguration + ";" + s);
            }
            catch (Exception err)
            {
                if (!VisaHandle.IsOpen())
                {
                    throw new Exception("Cannot communicate with CMWS");
                }
                throw new Exception(err.Message);
            }
            return s;
        }
    }
}
