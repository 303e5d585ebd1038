/*
 * Runs four two-channel RF switches and the station's signal paths as separate test steps.
 * ConnectDVTSwitches stores each switch's identifier and control flag in fields, and
 * SetDVTSwitches and DisconnectDVTSwitches later read those fields, so ConnectDVTSwitches must run
 * first in a sequence. A switch whose flag is RELEASE_CONTROL gets no hardware calls at all. The
 * public test steps catch any exception, log it and return false, so a hardware error becomes a
 * failed step rather than an exception. The path steps each build a new StationAutoConfig and pass
 * their arguments on to it.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using System.Xml.Serialization;
using System.Xml.Xsl;

namespace RALNOZA.CYSAVO.RFSwitchStationAutoConfig
{
    /// <summary>
    /// The class holds per-switch state across test steps, so the same instance must serve the
    /// connect, set and disconnect steps for that state to carry over.
    /// </summary>
    class WlanRFSwitchAutomation
    {
        /// <summary>
        /// The numeric values matter because the test parameters pass these names and the code
        /// compares them directly. RELEASE_CONTROL is 0, which is also the default of an unassigned
        /// field.
        /// </summary>
        public enum SW_CONTROL_ENABLE
        {
            RELEASE_CONTROL = 0,
            ENABLE_CONTROL = 1
        }
        
        /// <summary>
        /// NC and NO are cast to int and sent to the switch as-is, and integers read back from the
        /// switch are cast straight into this enum. Not_Under_Control is never read from hardware;
        /// SetSwitch_2599 produces it only for a switch whose control is released.
        /// </summary>
        public enum SW_2599_POSITIONS
        {
            NC = 0,
            NO = 1,
            /// <summary>
            /// Besides being a value the switch can return, this is also what every output position
            /// holds before a switch is queried.
            /// </summary>
            Position_Not_Known = 10,
            Not_Under_Control = 11
        }

        /// RFSWInterfaceQTMTestDLL_SDS
        /// IRFSwitch_SetSwitchPosition  parameter
        /// Sw_State                     0                       reference: https://www.ni.com/pdf/manuals/375642j.pdf page: 95
        /// Sw_State                     1                       reference: https://www.ni.com/pdf/manuals/375642j.pdf page: 95
        /// IRFSwitch_GetSwitchPosition  return
        /// Sw_State                     0                       reference: https://www.ni.com/pdf/manuals/375642j.pdf page: 95
        /// Sw_State                     1                       reference: https://www.ni.com/pdf/manuals/375642j.pdf page: 95
        /// Sw_State                     10                      reference: Software spec. if Position not known, set RF Switch Position Await Command

        private string sw2599_1_ident;
        /// <summary>
        /// Together with sw2599_1_ident above, these names are filled only by ConnectDVTSwitches
        /// and reused by DisconnectDVTSwitches to pair each interface with its switch.
        /// </summary>
        private string sw2599_2_ident;
        private string sw2599_3_ident;
        private string sw2599_4_ident;
        /// <summary>
        /// Each of these flags defaults to RELEASE_CONTROL until ConnectDVTSwitches assigns it. If
        /// SetDVTSwitches runs first, every switch is skipped and reported as Not_Under_Control.
        /// </summary>
        private SW_CONTROL_ENABLE sw2599_1_control;
        private SW_CONTROL_ENABLE sw2599_2_control;
        private SW_CONTROL_ENABLE sw2599_3_control;
        private SW_CONTROL_ENABLE sw2599_4_control;

        /// <summary>
        /// There is one interface object per switch, created with the instance and reused by every
        /// step. The suffix 1 to 4 ties an interface to its ident and control fields of the same
        /// number.
        /// </summary>
        private RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS sw2599Interface_1 = new RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS();
        private RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS sw2599Interface_2 = new RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS();
        private RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS sw2599Interface_3 = new RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS();
        private RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS sw2599Interface_4 = new RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS();

        [QTMTest]
        [QTMParameter(ArgumentName = "sw2599_1_name",
                      DefaultValue = "SWITCH_1",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the first NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_2_name",
                      DefaultValue = "SWITCH_2",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the second NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_3_name",
                      DefaultValue = "SWITCH_3",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the third NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_4_name",
                      DefaultValue = "SWITCH_4",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the fourth NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_1_control_enable",
                      DefaultValue = "ENABLE_CONTROL",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Enable control to the first NI 2599 switch")]

        [QTMParameter(ArgumentName = "sw2599_2_control_enable",
                      DefaultValue = "ENABLE_CONTROL",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Enable control to the first NI 2599 switch")]

        [QTMParameter(ArgumentName = "sw2599_3_control_enable",
                      DefaultValue = "ENABLE_CONTROL",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Enable control to the third NI 2599 switch")]

        [QTMParameter(ArgumentName = "sw2599_4_control_enable",
                      DefaultValue = "ENABLE_CONTROL",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Enable control to the fourth NI 2599 switch")]

        public bool ConnectDVTSwitches(
                        string sw2599_1_name,
                        SW_CONTROL_ENABLE sw2599_1_control_enable,
                        string sw2599_2_name,
                        SW_CONTROL_ENABLE sw2599_2_control_enable,
                        string sw2599_3_name,
                        SW_CONTROL_ENABLE sw2599_3_control_enable,
                        string sw2599_4_name,
                        SW_CONTROL_ENABLE sw2599_4_control_enable
                       )
        {
            // Every field is assigned before any switch is contacted, so a later failure still
            // leaves all eight fields set for the disconnect step.
            try
            {
                sw2599_1_ident = sw2599_1_name;
                sw2599_2_ident = sw2599_2_name;
                sw2599_3_ident = sw2599_3_name;
                sw2599_4_ident = sw2599_4_name;
                sw2599_1_control = sw2599_1_control_enable;
                sw2599_2_control = sw2599_2_control_enable;
                sw2599_3_control = sw2599_3_control_enable;
                sw2599_4_control = sw2599_4_control_enable;

                // The switches connect in order and the first failure throws out of the loop.
                // Switches connected before it stay connected, and those after it are not
                // attempted.
                ConnectSwitch(sw2599Interface_1, sw2599_1_ident, sw2599_1_control);
                ConnectSwitch(sw2599Interface_2, sw2599_2_ident, sw2599_2_control);
                ConnectSwitch(sw2599Interface_3, sw2599_3_ident, sw2599_3_control);
                ConnectSwitch(sw2599Interface_4, sw2599_4_ident, sw2599_4_control);
            }
            catch (Exception e)
            {
                // The full exception text, including the stack, goes to the log, and the step
                // reports failure through its return value.
                QTALogMgr.Error("ConnectDVTSwitches() failed: " + e.ToString());
                return false;
            }

            return true;
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "sw2599_1_sw0position",
                      DefaultValue = "NC",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the first NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_1_sw1position",
                      DefaultValue = "NC",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the second NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_2_sw0position",
                      DefaultValue = "NC",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the first NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_2_sw1position",
                      DefaultValue = "NC",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the second NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_3_sw0position",
                      DefaultValue = "NC",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the first NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_3_sw1position",
                      DefaultValue = "NC",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the second NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_4_sw0position",
                      DefaultValue = "NC",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the first NI 2599 switch")]
        [QTMParameter(ArgumentName = "sw2599_4_sw1position",
                      DefaultValue = "NC",
                      LowerLimit = "",
                      UpperLimit = "",
                      Description = "Identifier of the second NI 2599 switch")]

        public bool SetDVTSwitches(
                                    SW_2599_POSITIONS sw2599_1_sw0position,
                                    SW_2599_POSITIONS sw2599_1_sw1position,
                                    SW_2599_POSITIONS sw2599_2_sw0position,
                                    SW_2599_POSITIONS sw2599_2_sw1position,
                                    SW_2599_POSITIONS sw2599_3_sw0position,
                                    SW_2599_POSITIONS sw2599_3_sw1position,
                                    SW_2599_POSITIONS sw2599_4_sw0position,
                                    SW_2599_POSITIONS sw2599_4_sw1position,
                                    out SW_2599_POSITIONS final_sw2599_1_sw0position,
                                    out SW_2599_POSITIONS final_sw2599_1_sw1position,
                                    out SW_2599_POSITIONS final_sw2599_2_sw0position,
                                    out SW_2599_POSITIONS final_sw2599_2_sw1position,
                                    out SW_2599_POSITIONS final_sw2599_3_sw0position,
                                    out SW_2599_POSITIONS final_sw2599_3_sw1position,
                                    out SW_2599_POSITIONS final_sw2599_4_sw0position,
                                    out SW_2599_POSITIONS final_sw2599_4_sw1position
                                    )
        {
            // C# requires out parameters to be assigned on every return path, including the catch
            // below. These defaults are also what a caller sees for any switch that is never
            // reached.
            final_sw2599_1_sw0position = SW_2599_POSITIONS.Position_Not_Known;
            final_sw2599_1_sw1position = SW_2599_POSITIONS.Position_Not_Known;
            final_sw2599_2_sw0position = SW_2599_POSITIONS.Position_Not_Known;
            final_sw2599_2_sw1position = SW_2599_POSITIONS.Position_Not_Known;
            final_sw2599_3_sw0position = SW_2599_POSITIONS.Position_Not_Known;
            final_sw2599_3_sw1position = SW_2599_POSITIONS.Position_Not_Known;
            final_sw2599_4_sw0position = SW_2599_POSITIONS.Position_Not_Known;
            final_sw2599_4_sw1position = SW_2599_POSITIONS.Position_Not_Known;

            try
            {
                // The out arguments alias this method's own out parameters, so values written by
                // SetSwitch_2599 land in the caller's variables as it goes. If switch 2 throws,
                // switch 1 keeps its real positions, switch 2 holds whatever was last written, and
                // switches 3 and 4 stay Position_Not_Known.
                SetSwitch_2599(sw2599Interface_1, sw2599_1_control, sw2599_1_sw0position, sw2599_1_sw1position, out final_sw2599_1_sw0position, out final_sw2599_1_sw1position);
                SetSwitch_2599(sw2599Interface_2, sw2599_2_control, sw2599_2_sw0position, sw2599_2_sw1position, out final_sw2599_2_sw0position, out final_sw2599_2_sw1position);
                SetSwitch_2599(sw2599Interface_3, sw2599_3_control, sw2599_3_sw0position, sw2599_3_sw1position, out final_sw2599_3_sw0position, out final_sw2599_3_sw1position);
                SetSwitch_2599(sw2599Interface_4, sw2599_4_control, sw2599_4_sw0position, sw2599_4_sw1position, out final_sw2599_4_sw0position, out final_sw2599_4_sw1position);
                
            }
            catch (Exception e)
            {
                QTALogMgr.Error("ConnectDVTSwitches() failed: " + e.ToString());
                return false;
            }

            return true;
        }

        [QTMTest]
        public bool DisconnectDVTSwitches()
        {
            try
            {
                // This uses the ident and control values saved by ConnectDVTSwitches. A switch
                // that was never enabled gets no disconnect call, and one failure stops the
                // disconnects that follow.
                DisconnectSwitch(sw2599Interface_1, sw2599_1_ident, sw2599_1_control);
                DisconnectSwitch(sw2599Interface_2, sw2599_2_ident, sw2599_2_control);
                DisconnectSwitch(sw2599Interface_3, sw2599_3_ident, sw2599_3_control);
                DisconnectSwitch(sw2599Interface_4, sw2599_4_ident, sw2599_4_control);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("DisconnectDVTSwitches() failed: " + e.ToString());
                return false;
            }
            return true;
        }

        public void ConnectSwitch(RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS swInterface, string swIdent, SW_CONTROL_ENABLE controlEnabled)
        {
            // With control released, the switch is neither bound nor connected, and this method
            // returns quietly.
            if (controlEnabled == SW_CONTROL_ENABLE.ENABLE_CONTROL)
            {
                string error;

                // The interface is first bound to the named resource, then the connection is
                // opened. Each call reports failure by returning false along with an error text,
                // and that text becomes the exception message.
                if (!swInterface.SetResourceForIRFSwitchDevice(out error, swIdent))
                {
                    throw new Exception(error);
                }
                if (!swInterface.IRFSwitch_ConnectToSwitch(out error)) throw new Exception(error);
            }
        }

        /// <summary>
        /// Both channels are read first, and a channel is written only when its reading differs
        /// from the request. Each output is the requested position if a write succeeded, otherwise
        /// the position that was read.
        /// </summary>
        public void SetSwitch_2599(
                                       RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS swInterface,
                                       SW_CONTROL_ENABLE controlEnabled,
                                       SW_2599_POSITIONS sw1SetPosition,
                                       SW_2599_POSITIONS sw2SetPosition,
                                       out SW_2599_POSITIONS sw1FinalPosition,
                                       out SW_2599_POSITIONS sw2FinalPosition
                                  )
        {
            string error = "";
            // Assigning these first means an exception from the first query leaves both outputs at
            // Position_Not_Known in the caller's variables.
            sw1FinalPosition = SW_2599_POSITIONS.Position_Not_Known;
            sw2FinalPosition = SW_2599_POSITIONS.Position_Not_Known;
            try
            {
                if (controlEnabled == SW_CONTROL_ENABLE.ENABLE_CONTROL)
                {
                    int sw1QueriedPosition;
                    int sw2QueriedPosition;

                    // Channel numbers 1 and 2 here correspond to the sw0 and sw1 parameters of
                    // SetDVTSwitches. The success flag of the query is not checked, so the reading
                    // is used as returned.
                    swInterface.IRFSwitch_GetSwitchPosition(out error, out sw1QueriedPosition, 1);
                    // The cast accepts any integer, so a reading outside the defined names is kept
                    // as an unnamed enum value and still compared below.
                    SW_2599_POSITIONS sw1CurPosition = (SW_2599_POSITIONS)sw1QueriedPosition;
                    sw1FinalPosition = (SW_2599_POSITIONS)sw1QueriedPosition;
                    swInterface.IRFSwitch_GetSwitchPosition(out error, out sw2QueriedPosition, 2);
                    SW_2599_POSITIONS sw2CurPosition = (SW_2599_POSITIONS)sw2QueriedPosition;
                    sw2FinalPosition = (SW_2599_POSITIONS)sw2QueriedPosition;

                    // For example, if the reading is 0 (NC) and NO is requested, a write with 1 is
                    // sent and the output becomes NO. If NC is requested instead, no write is sent
                    // and the output stays NC from the reading.
                    if ((sw1CurPosition) != sw1SetPosition)
                    {
                        // A failed write throws before the output is updated, so the output still
                        // shows the value read from the switch.
                        if (!swInterface.IRFSwitch_SetSwitchPosition(out error, 1, (int)sw1SetPosition))
                        {
                            throw new Exception(error);
                        }
                        sw1FinalPosition = sw1SetPosition;
                    }

                    if ((sw2CurPosition) != sw2SetPosition)
                    {
                        if (!swInterface.IRFSwitch_SetSwitchPosition(out error, 2, (int)sw2SetPosition))
                        {
                            throw new Exception(error);
                        }
                        sw2FinalPosition = sw2SetPosition;
                    }
                }
                else
                {
                    // This path makes no hardware calls, so a released switch can be left
                    // physically in any position while reporting this value.
                    sw1FinalPosition = SW_2599_POSITIONS.Not_Under_Control;
                    sw2FinalPosition = SW_2599_POSITIONS.Not_Under_Control;
                }
            }
            catch (Exception e)
            {
                // The exception is rethrown to the caller, where the test step's own catch logs it
                // and returns false.
                throw e;
            }
        }

        public void DisconnectSwitch(RFSWInterfaceQTMTestDLL_SDS.RFSWInterfaceQTMTestDLL_SDS swInterface, string swIdent, SW_CONTROL_ENABLE controlEnabled)
        {
            // As with connecting, a released switch is skipped, so a switch this class never
            // connected is not disconnected either.
            if (controlEnabled == SW_CONTROL_ENABLE.ENABLE_CONTROL)
            {
                string error;
                if (!swInterface.IRFSwitch_DisconnectFromSwitch(out error)) throw new Exception(error);
            }
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "stationConfigPathAndFileName",
                      DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\StationConfig.xml",
                      Description = "Folder path and file name for the station configuration XML file")]

        public bool GetStationPathConfig(string stationConfigPathAndFileName)
        {
            try
            {
                // A new configuration object is built for each step, so nothing from this call is
                // kept in this class.
                RALNOZA.StationAutoConfig.StationAutoConfig PathConfigLib = new RALNOZA.StationAutoConfig.StationAutoConfig();
                PathConfigLib.GetStationPathConfig(stationConfigPathAndFileName);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Fail getting station configuration : " + e.Message);
                return false;
            }
            return true;
        }


        [QTMTest]
        [QTMParameter(ArgumentName = "dut",
                      DefaultValue = "0",
                      Description = "Dut index ( 0 for the first dut )")]
        [QTMParameter(ArgumentName = "chainMask",
                      DefaultValue = "3",
                      Description = "chain mask")]
        [QTMParameter(ArgumentName = "termType",
                      DefaultValue = "VSA",
                      Description = "Signal termination type")]
        public bool ConnectDutChainsPaths(int dut, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK chainMask, string termType)
        {
            try
            {
                // A new configuration object is created per call and shared by every chain
                // connected in this loop.
                RALNOZA.StationAutoConfig.StationAutoConfig PathConfigLib = new RALNOZA.StationAutoConfig.StationAutoConfig();
                //Only connect the data path for the chains specified in chainMask	
                for (int Index = 0; Index < 8; Index++)    //Index: 0,1,2,3,4,5,6,7
                {
                    //chainMask: bit0, bit1, bit2...bit7	
                    if (((int)chainMask & (1 << Index)) == (1 << Index))
                    {
                        PathConfigLib.ConnectSingleDutChainPath(dut, Index, termType);
                    }
                }
            }
            catch (Exception e)
            {
                // All three path steps log under the same method name and give only the exception
                // message.
                QTALogMgr.Error("ConnectStationDataPath() failed : " + e.Message);
                return false;
            }
            return true;
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "dut",
                      DefaultValue = "0",
                      Description = "Dut index ( 0 for the first dut )")]
        [QTMParameter(ArgumentName = "termType",
                      DefaultValue = "VSA",
                      Description = "Signal termination type")]
        public bool ConnectAllDutChainsPaths(int dut, string termType)
        {
            try
            {
                RALNOZA.StationAutoConfig.StationAutoConfig PathConfigLib = new RALNOZA.StationAutoConfig.StationAutoConfig();
                PathConfigLib.ConnectAllDutChainPaths(dut, termType);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("ConnectStationDataPath() failed : " + e.Message);
                return false;
            }
            return true;
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "dut",
                      DefaultValue = "0",
                      Description = "Dut index ( 0 for the first dut )")]
        [QTMParameter(ArgumentName = "chainIndex",
                      DefaultValue = "1",
                      Description = "chain index ( range 1 - 8 )")]
        [QTMParameter(ArgumentName = "termType",
                      DefaultValue = "VSA",
                      Description = "Signal termination type")]
        public bool ConnectDutChainPerIndex(int dut, UInt32 chainIndex, string termType)
        {
            try
            {

                RALNOZA.StationAutoConfig.StationAutoConfig PathConfigLib = new RALNOZA.StationAutoConfig.StationAutoConfig();
                // chainIndex is 1-based, so it is cast to int and lowered by one to the zero-based
                // chain index. Unlike ConnectDutChainsPaths, there is no translation from a bit position.
                PathConfigLib.ConnectSingleDutChainPath(dut, (int)chainIndex - 1, termType);
            }
            catch (Exception e)
            {
                // Any error from the library, including one for an out-of-range index, ends up
                // here as a logged message and a false result.
                QTALogMgr.Error("ConnectStationDataPath() failed : " + e.Message);
                return false;
            }
            return true;
        }
    }
}
