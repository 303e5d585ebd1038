/*
 * Builds pipe-delimited text commands for a WiGig device, sends them through the shared Phone
 * instance and turns the last field of each response into numbers for test code. The nested
 * Flow_Commands and WMI_Command classes each hold their own static Chip_Command and route every
 * call through its sendWMI_FlowCommand or sendWMI_UTCommand. Those methods add the "WDelegate-"
 * device prefix, wait a fixed delay after each exchange and log what was sent and received. Most
 * wrappers report failure as a false return with sentinel out values such as -999 or 12345678.
 * sendWMI_FlowCommand rethrows instead, and the BB init methods let that exception reach their
 * callers. Register helpers read and write named mnemonics or raw addresses directly.
 */
using System;
using System.Threading;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.LibraryManager;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    public partial class NonSignalingTests : Common_Helper
    {
        /// <summary>
        /// Device family selector; Wil6210 is its only member and maps to 0.
        /// </summary>
        public enum DutTypeId
        {
            Wil6210 = 0
        }
       
        /// <summary>
        /// Chooses between IF (0) and RF (1) frequency handling.
        /// </summary>
        public enum FreqRange
        {
            IFFreq = 0,
            RFFreq = 1
        }

        /// <summary>
        /// Holds one packet error ratio measurement: the ratio, the bad and transmitted packet
        /// counts, and an RSSI reading.
        /// </summary>
        private struct ResultsPER
        {
            public double PacketErrorRatio;
            public Int32 NumberOfBadPkts;
            public Int32 NumberOfXmitPkts;
            public Int32 rssi;
        }

        /// <summary>
        /// Target kinds with explicit values 0 to 2, so the numbers stay stable if they are cast or
        /// stored.
        /// </summary>
        public enum TargetType
        {
            QLIB_TARGET_TYPE_MSM_MDM = 0,
            QLIB_TARGET_TYPE_APQ = 1,
            WILSERVER = 2
        }

        /// <summary>
        /// Picks the RX or TX table; the values are implicit, so RX is 0 and TX is 1.
        /// </summary>
        public enum coorTableType
        {
            RX,
            TX
        }
    }
    
    /// <summary>
    /// Holds the per-instance state used to build and send commands; each nested helper class
    /// creates its own instance, so these fields are not shared between helpers.
    /// </summary>
    public class Chip_Command
    {
        /// <summary>
        /// Never assigned in this class, so it stays 0 and every flow or UT command starts with
        /// "WDelegate-0|".
        /// </summary>
        private int deviceNum;
        /// <summary>
        /// Delay in milliseconds applied after every command exchange, so each call costs at least
        /// 125 ms.
        /// </summary>
        private int sleepAfterCommand = 125;
        /// <summary>
        /// Sentinel value left in unsigned outputs when parsing fails.
        /// </summary>
        private uint resultError = 12345678;
        /// <summary>
        /// Interface prefix used only by sendWMICommand; the other senders build the prefix from
        /// deviceNum.
        /// </summary>
        private string intefaceName = "WDelegate-0";
        private string response;
        /// <summary>
        /// Taken once when the instance is built; every send in this class goes through this
        /// singleton.
        /// </summary>
        private Phone phone = Phone.PhoneInstance;

        /// <summary>
        /// Wraps named flow commands; each method formats comma-separated parameters and forwards
        /// them to sendWMI_FlowCommand.
        /// </summary>
        public class Flow_Commands
        {
            /// <summary>
            /// Static, so every Flow_Commands instance shares one Chip_Command and therefore one
            /// device prefix and delay.
            /// </summary>
            private static Chip_Command chipCommand = new Chip_Command();

            /// <summary>
            /// Sends "Preset" with the channel number, for example channel 2 gives
            /// "WDelegate-0|Preset|2". The response is returned as-is.
            /// </summary>
            public bool Preset(uint channel, out string flowResponce)
            {
                // Set first so the out parameter has a value even if the send throws before
                // assigning it.
                flowResponce = "-999";
                try
                {
                    chipCommand.sendWMI_FlowCommand("Preset", channel.ToString(), out flowResponce);
                }
                catch (Exception e)
                {
                    QSPRConsole.writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Sends Measure_Temperature for one RF device and reads BB from field 1 and RF from
            /// field 2 of the comma-split response. Field 0 is skipped.
            /// </summary>
            public bool Measure_Temperature(UInt32 RfDeviceID, out double BB, out double RF, out string flowResponce)
            {
                flowResponce = "-999";
                BB = -999;
                RF = -999;
                try
                {
                    string flowParamters = String.Format("{0}", RfDeviceID);
                    chipCommand.sendWMI_FlowCommand("Measure_Temperature", flowParamters, out flowResponce);
                    // A response with fewer than three comma fields throws
                    // IndexOutOfRangeException here and returns false. BB keeps its parsed value
                    // if only the RF field is missing.
                    string[] arrResult = flowResponce.Split(',');
                    BB = Convert.ToDouble(arrResult[1]);
                    RF = Convert.ToDouble(arrResult[2]) ;
                }
                catch (Exception e)
                {
                    QSPRConsole.writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Parameter order on the wire is device, mode, sector, gain; for example 0,"TX",5,3
            /// gives "0,TX,5,3".
            /// </summary>
            public bool RF_SetSectorGain(UInt32 RfDeviceID, string rfModeType, UInt32 RfSector, UInt32 RfSectorGain, out string flowResponce)
            {
                flowResponce = "-999";
                try
                {
                    string flowParamters = String.Format("{0},{1},{2},{3}", RfDeviceID, rfModeType, RfSector, RfSectorGain);
                    chipCommand.sendWMI_FlowCommand("RF_SetSectorGain", flowParamters, out flowResponce);
                }
                catch (Exception e)
                {
                    QSPRConsole.writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// The order differs from RF_SetSectorGain: the sector comes before the mode string
            /// here.
            /// </summary>
            public bool RF_EdgePhaseSet(UInt32 RfDeviceID, ////Range: device unique chains ; 
                UInt32 RfSector, ////Range: [0-63]
                string rfModeType, ////Range: ["TX"/"RX"]
                UInt32 edge_num, ////Range: [0-7]
                UInt32 edge_phase, ////Range: [0-7]
                UInt32 RfSectorGain, ////Range: [0-(2^Gain bits -1)]
                out string flowResponce)
            {
                flowResponce = "-999";
                try
                {
                    // Six fields in signature order, for example "0,12,RX,2,5,7" for device 0,
                    // sector 12, RX, edge 2, phase 5, gain 7.
                    string flowParamters = String.Format("{0},{1},{2},{3},{4},{5}", RfDeviceID, RfSector, rfModeType, edge_num, edge_phase, RfSectorGain);
                    chipCommand.sendWMI_FlowCommand("RF_EdgePhaseSet", flowParamters, out flowResponce);
                }
                catch (Exception e)
                {
                    QSPRConsole.writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Sends eight comma-separated fields in signature order; the blank lines in the format
            /// call only group them visually.
            /// </summary>
            public bool RF_SectorChainSet(UInt32 RfDeviceID,            //Range: device unique chains ;  
                UInt32 RfSector,            //Range: [0-63]
                string rfModeType,           //Range: [TX/RX]
                UInt32 chain_num,           //Range: device unique chains
                UInt32 edgeTbl,          //Range: [0-(2^EdgeBits-1)]
                UInt32 edge_phase,           //Range for TX: [0-(2^EdgeTypeBIts-1)]
                UInt32 distTbl,           //Range: [0-(2^DistBits-1)]
                UInt32 RfSectorGain,        //Range: [0-(2^Gain bits -1)]
                out string flowResponce)
            {
                flowResponce = "-999";
                try
                {
                    string flowParamters = string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                        RfDeviceID,
                        RfSector,
                        rfModeType,
                        chain_num,

                        edgeTbl,
                        edge_phase,
                        distTbl,

                        RfSectorGain);
                    chipCommand.sendWMI_FlowCommand("RF_SectorChainSet", flowParamters, out flowResponce);
                }
                catch (Exception e)
                {
                    QSPRConsole.writeErrorConsole("Error:" + e.Message);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The Iref array is flattened into the parameter string, so the device sees its
            /// elements as separate trailing fields.
            /// </summary>
            public bool RF_EtypeSet(
                UInt32 RfDeviceID,  	//Range: device unique chains ; 	
                string rfModeType,        //Range: ["TX"] 	
                UInt32 txEdgeTbl,    //Range:[0-7]  	
                UInt32[] TxEdgeIref,    //If number of Iref is not 4, still 4 parameters is needed
                out string flowResponce)
            {
                flowResponce = "-999";
                try
                {
                    // For example device 0, "TX", table 2 and Irefs {1,2,3,4} give
                    // "0,TX,2,1,2,3,4". The element count is not checked here, so the caller must
                    // supply four values.
                    string flowParamters = string.Format("{0},{1},{2},{3}",
                         RfDeviceID,
                         rfModeType,
                         txEdgeTbl,
                         string.Join(",", TxEdgeIref));

                    chipCommand.sendWMI_FlowCommand("RF_EtypeSet", flowParamters, out flowResponce);
                }
                catch (Exception e)
                {
                    QSPRConsole.writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Same layout as RF_EtypeSet, with the distance/current array flattened after the
            /// table index.
            /// </summary>
            public bool RF_DtypeSet(UInt32 RfDeviceID,  	//Range: device unique chains ; 	
                string rfModeType,        //Range: ["TX"] 	
                UInt32 txDtypeTbl,    //Range:[0-7]  	
                UInt32[] TxDist_CurrentTj,    //If number of Iref is not 4, still 4 parameters is needed
                out string flowResponce)
            {
                flowResponce = "-999";
                try
                {
                    // The array is joined with commas, so {4,4,4,4} with device 0, "TX", table 1
                    // gives "0,TX,1,4,4,4,4".
                    string flowParamters = string.Format("{0},{1},{2},{3}",
                         RfDeviceID,
                         rfModeType,
                         txDtypeTbl,
                         string.Join(",", TxDist_CurrentTj));

                    chipCommand.sendWMI_FlowCommand("RF_DtypeSet", flowParamters, out flowResponce);
                }
                catch (Exception e)
                {
                    QSPRConsole.writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

        }

        /// <summary>
        /// Groups UT commands by the first selector sent: "9" for flows, "c" for drivers and "b"
        /// for modes.
        /// </summary>
        public class WMI_Command
        {
            /// <summary>
            /// A Chip_Command separate from the one in Flow_Commands, but built the same way, so it
            /// also targets device 0.
            /// </summary>
            private static Chip_Command chipCommand = new Chip_Command();

            public class flows
            {
                uint resultError = 12345678;

                /// <summary>
                /// Reads the last comma field of the response and treats characters 2–3 as the
                /// whole degrees in hex and characters 4–5 as hundredths in hex. For example
                /// "0x2A32" gives 0x2A = 42 plus 0x32 = 50 / 100 = 0.5, so 42.5.
                /// </summary>
                public bool Get_BB_Temperature (out double result)
                {
                    result = -999;
                    try
                    {
                        string strResult;
                        // The send's own false return is ignored; on failure strResult is "-inf",
                        // and the Substring below then throws, giving a false return.
                        chipCommand.sendWMI_UTCommand("9", "hwf_analog_temperature_sensor_measurement", "1", out strResult);
                        string[] responseArray = strResult.Split(',');
                        string lastResult = responseArray[responseArray.Length - 1];
                        
                        // A last field shorter than six characters throws
                        // ArgumentOutOfRangeException, which is caught below.
                        result = Int32.Parse(lastResult.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                        result += Math.Round(Int32.Parse(lastResult.Substring(4, 2), System.Globalization.NumberStyles.HexNumber) / 100.0, 2);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                /// <summary>
                /// Parses the whole response as hex after removing "0x", for example "0x0" gives 0.
                /// On any failure the caller sees false and 12345678.
                /// </summary>
                public bool Calibration_All(out uint result)
                {
                    result = resultError;
                    try
                    {
                        string strResult;
                        chipCommand.sendWMI_UTCommand("9", "hwf_calib_all", "1", out strResult);
                        result = UInt32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                /// <summary>
                /// Runs the BB_IFLPBK flow and fills Rx_statistics with up to 16 hex counters taken
                /// from the comma-separated response.
                /// </summary>
                public bool IF_loopback_BER(uint nFrames, uint silence, uint MCS_list, uint length, ref uint[] Rx_statistics)
                {
                    try
                    {
                        string strResult;
                        // The XIF device id comes from a fresh DUTprop and is appended as the
                        // fifth parameter after frames, silence, MCS list and length.
                        Common_Helper.DUTprop deviceID = new Common_Helper.DUTprop();
                        string flowParamters = nFrames.ToString() + "," +
                                                silence.ToString() + "," +
                                                MCS_list.ToString() + "," +
                                                length.ToString() + "," +
                                                deviceID.XifDeviceID;

                        // A flow failure throws here, so the catch returns false and the caller's
                        // Rx_statistics array is left as it was.
                        chipCommand.sendWMI_FlowCommand("BB_IFLPBK", flowParamters, out strResult);                       
                       
                        // sendWMI_FlowCommand already returns only the text after the last '|', so
                        // this split normally yields the whole string as one element.
                        string[] arrResult = strResult.Split('|');
                        string stringReceived = arrResult[arrResult.Length - 1];
                        arrResult = null;
                        arrResult = stringReceived.Split(',');
                        // A new 16-slot array replaces the caller's reference. Slots past the
                        // number of returned fields stay 0, and a 17th field throws and returns
                        // false.
                        Rx_statistics = new UInt32[16];
                        uint m = 0;
                        foreach (string n in arrResult)
                        {
                            // Each field is parsed as hex after removing "0x", so "0x10,0x0" fills
                            // slots 0 and 1 with 16 and 0.
                            Rx_statistics[m] = UInt32.Parse(n.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                            m += 1;
                        }
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }
            }

            /// <summary>
            /// Driver-level UT commands. Each method sends with selector "c" and parses the reply
            /// as a hex number after removing any "0x".
            /// </summary>
            public class drivers
            {
                uint resultError = 12345678;

                public bool chip_wmi_hwd_abif_fs_on(uint channel, out int result)
                {
                    result = -999;
                    try
                    {
                        string strResult;
                        // The channel number is the only parameter, for example 2 gives
                        // "WDelegate-0|c|hwd_abif_fs_on|2".
                        chipCommand.sendWMI_UTCommand("c", "hwd_abif_fs_on", channel.ToString(), out strResult);
                        result = Int32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                public bool chip_wmi_hwd_abif_fs_off(out int result)
                {
                    result = -999;
                    try
                    {
                        string strResult;
                        // Sends a fixed "0" parameter.
                        chipCommand.sendWMI_UTCommand("c", "hwd_abif_fs_off", "0", out strResult);
                        result = Int32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                /// <summary>
                /// on_off is passed through unchanged as the only parameter string.
                /// </summary>
                public bool chip_wmi_hwd_phy_tx_singen_transmit(
                        string on_off,
                        out uint result)
                {
                    result = resultError;
                    try
                    {
                        string strResult;
                        chipCommand.sendWMI_UTCommand("c", "hwd_phy_tx_singen_transmit", on_off, out strResult);
                        result = UInt32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                /// <summary>
                /// The command name is built from type, so "TX" becomes "hwd_rfc_tx_sectgain_on".
                /// Only the sector and gain index are sent, as "sector,gain".
                /// </summary>
                public bool chip_wmi_hwd_rfc_sectgain_on(
                        string type,
                        uint rfc_id,
                        uint rf_sector,
                        uint rf_gain_idx,
                        out int result)
                {
                    result = -999;
                    try
                    {
                        string strResult;

                        // A null type throws NullReferenceException from ToLower, which is caught
                        // and returns false.
                        chipCommand.sendWMI_UTCommand("c", "hwd_rfc_" + type.ToLower() + "_sectgain_on", rf_sector.ToString() + "," + rf_gain_idx.ToString(), out strResult);
                        result = Int32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                public bool chip_wmi_hwd_rfc_sect_on(
                        string type,
                        uint rfc_id,
                        uint rf_sector,
                        out int result)
                {
                    result = -999;

                    try
                    {
                        string strResult;
                        // Same naming rule as the sectgain method, for example "RX" gives
                        // "hwd_rfc_rx_sect_on". The sector is the only parameter.
                        chipCommand.sendWMI_UTCommand("c", "hwd_rfc_" + type.ToLower() + "_sect_on", rf_sector.ToString(), out strResult);
                        result = Int32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                /// <summary>
                /// Sends six fields with the device id fixed at 0 and the direction encoded as 1
                /// for TX or 0 for RX. For example sector 3, TX, edge 1, gains 4 and 2 give
                /// "0,3,1,1,4,2".
                /// </summary>
                public bool chip_wmi_hwd_rfc_edge_gain_set(
                        uint sector_num,
                        bool isTx,
                        uint edge_num,
                        uint edge_gain,
                        uint sector_gain,
                        out int result)
                {
                    result = -999;
                    string responseFromChip;
                    uint rfDeviceId = 0;
                    try
                    {
                        string flowParamters = string.Format("{0},{1},{2},{3},{4},{5}",
                            rfDeviceId,
                            sector_num,
                            Convert.ToInt32(isTx),
                            edge_num,
                            edge_gain,
                            sector_gain);

                        chipCommand.sendWMI_UTCommand("c", "hwd_rfc_sector_edge_gain_set", flowParamters, out responseFromChip);
                        result = Int32.Parse(responseFromChip.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                public bool chip_wmi_hwd_read_sector(
                        uint device_id,
                        uint sector_num,
                        bool isTx,
                        out uint psh_hi,
                        out uint psh_lo,
                        out uint etype0,
                        out uint etype1,
                        out uint etype2,
                        out uint dtype_swch_off)
                {
                    // Every output starts at the 12345678 sentinel.
                    psh_hi = psh_lo = etype0 = etype1 = etype2 = dtype_swch_off = resultError;
                    string strResult;
                    string flowParamters;
                    try
                    {
                        // Sends device, sector and direction, where direction is 1 for TX and 0
                        // for RX.
                        flowParamters = String.Format("{0},{1},{2}", device_id, sector_num, Convert.ToInt32(isTx));
                        chipCommand.sendWMI_UTCommand("c", "hwf_rfc_read_sector", flowParamters, out strResult);
                        string[] resultArray = strResult.Split('|');
                        
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                /// <summary>
                /// The three vectors are sent in decimal as "change,mode,value"; only the reply is
                /// parsed as hex.
                /// </summary>
                public bool chip_wmi_hwd_gpio_set_mode(UInt32 gpio_change_vec, UInt32 gpio_mode_vec, UInt32 gpio_val_vec, out UInt32 result)
                {
                    result = resultError;
                    try
                    {
                        string strResult;
                        string flowParamters = string.Format("{0},{1},{2}", gpio_change_vec, gpio_mode_vec, gpio_val_vec);
                        chipCommand.sendWMI_UTCommand("c", "hwd_gpio_set_mode", flowParamters, out strResult);
                        result = UInt32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }

                /// <summary>
                /// Reads the GPIO mode and value vectors from fields 1 and 2 of the comma-split
                /// reply, parsed as hex.
                /// </summary>
                public bool chip_wmi_hwd_gpio_get_status(out UInt32 gpio_mode_vec, out UInt32 gpio_val_vec, out UInt32 result)
                {
                    result = resultError;
                    gpio_mode_vec = resultError;
                    gpio_val_vec = resultError;
                    try
                    {
                        string strResult;
                        // The request carries the constant parameter "1".
                        string flowParamters = string.Format("{0}", 1);
                        chipCommand.sendWMI_UTCommand("c", "hwd_gpio_get_status", flowParamters, out strResult);
                        string[] arrResult = strResult.Split(',');
                        gpio_mode_vec = UInt32.Parse(arrResult[1].Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                        gpio_val_vec = UInt32.Parse(arrResult[2].Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                        // result is only an outcome flag here: 1 after both fields parse,
                        // otherwise the 12345678 sentinel.
                        result = 1;
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + e.Message);
                        return false;
                    }
                    return true;
                }
            }

            /// <summary>
            /// Mode UT commands, sent with selector "b".
            /// </summary>
            public class modes
            {
                public bool chip_wmi_hwm_analog_channel_switch(uint channel_num, out int result)
                {
                    result = -999;
                    try
                    {
                        string strResult;
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_channel_switch", channel_num.ToString(), out strResult);
                        // "-inf" is the value sendWMI_UTCommand leaves when the exchange fails, so
                        // this returns false early without logging a second error.
                        if (strResult == "-inf") return false;
                        result = Int32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error: " + e.Message);
                        return false;
                    }
                    return true;
                }

                public bool chip_wmi_hwm_analog_tx(uint enable, uint tx_mcs, out int result)
                {
                    result = -999;
                    try
                    {
                        string strResult;
                        // Sent as "enable,mcs", for example 1 and 0 give "1,0".
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_tx", enable.ToString() +","+tx_mcs.ToString(), out strResult);
                        result = Int32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error: " + e.Message);
                        return false;
                    }
                    return true;
                }

                public bool chip_wmi_hwm_diversity_activate(uint outXIF, out int result)
                {
                    result = -999;
                    try
                    {
                        string strResult;
                        // The device command name differs from the method name; outXIF is its only
                        // parameter.
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", outXIF.ToString(), out strResult);
                        result = Int32.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (Exception e)
                    {
                        QSPRConsole.writeErrorConsole("Error: " + e.Message);
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Sends a flow command and returns the text after the last '|' of the reply. Unlike the UT
        /// sender, it throws on failure, so callers must catch.
        /// </summary>
        public bool sendWMI_FlowCommand(string flowCommand, string flowParamters, out string result)
        {
            result = "-inf";
            string strSent = null;
            string strReceived = null;
            try
            {
                // The '|' separator is added only when parameters exist, so "Preset" with no
                // parameters becomes "WDelegate-0|Preset" instead of leaving a trailing pipe.
                flowParamters = (flowParamters != "") ? "|" + flowParamters : flowParamters;

                strSent = "WDelegate-" + deviceNum + "|" + flowCommand + flowParamters;
                // The exchange is synchronous, and the fixed sleep follows it, so consecutive
                // commands are always at least 125 ms apart.
                strReceived = phone.FTM_WIGIG_FlowCommand(strSent);
                Thread.Sleep(sleepAfterCommand);
                string[] arrResult = strReceived.Split('|');
                result = arrResult[arrResult.Length - 1];
                // Logged before the failure check, so a failing exchange still shows up in the
                // device monitor log.
                QSPRConsole.writeDevmonConsole(strSent, result);

                // Failure is detected by text anywhere in the full reply, with or without a space
                // before the colon. The plain Exception thrown here then falls into the catch
                // below.
                if ((strReceived.Contains("Fail:") || strReceived.Contains("Fail :")))
                {
                    throw new Exception();
                }
            }
            catch (Exception e)
            {
                // strReceived is still null if the phone call itself threw, so the message then
                // shows an empty response.
                string strErrMsg = string.Format("{0}|{1}|response:{2}", flowCommand, flowParamters, strReceived);
                QSPRConsole.writeErrorConsole("Error:" + e.Message + " , " + strErrMsg);
                // Rethrows after logging, so the caller's catch also runs and usually logs a
                // second error line.
                throw;
            }
            return true;
        }

        /// <summary>
        /// Same format as the flow sender, with the UT selector between the device tag and the
        /// command name. It returns false instead of throwing, and it does not check the reply for
        /// "Fail:".
        /// </summary>
        public bool sendWMI_UTCommand(string utCommand, string wmiCommand, string wmiParamters, out string result)
        {
            result = "-inf";
            string strSent = null;
            string strReceived = null;
            try
            {
                // The separator is added only for non-empty parameters, for example "c",
                // "hwd_abif_fs_off", "0" gives "WDelegate-0|c|hwd_abif_fs_off|0".
                wmiParamters = (wmiParamters != "") ? "|" + wmiParamters : wmiParamters;
                
                strSent = "WDelegate-"+ deviceNum +"|" + utCommand + "|" + wmiCommand + wmiParamters;
                strReceived = phone.FTM_WIGIG_UtCommand(strSent);
                Thread.Sleep(sleepAfterCommand);
                string[] arrResult = strReceived.Split('|');
                // On success result is the last '|' field. On an exception it keeps "-inf", which
                // later hex parsing in callers rejects.
                result = arrResult[arrResult.Length - 1];
                QSPRConsole.writeDevmonConsole(strSent, result);
            }
            catch (Exception e)
            {
                string strErrMsg = string.Format("{0}|{1}|response:{2}", wmiCommand, wmiParamters, strReceived);
                QSPRConsole.writeErrorConsole("Error:" + e.Message + " , " + strErrMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends a WMI command on intefaceName and then takes the result from the next event on
        /// that interface, not from the command's own reply.
        /// </summary>
        public bool sendWMICommand(string wmiCommand, string wmiParamters, out string result)
        {
            result = "-inf";
            string strSent = null;
            string strReceived = null;
            try
            {
                wmiParamters = (wmiParamters != "") ? "|" + wmiParamters : wmiParamters;

                strSent = intefaceName + "|" + wmiCommand + wmiParamters;
                strReceived = phone.FTM_WIGIG_WmiCommand(strSent);
                // Overwrites the command reply, so only the event text is split and returned.
                strReceived = phone.FTM_WIGIG_GetEvent(intefaceName);
                Thread.Sleep(sleepAfterCommand);
                string[] arrResult = strReceived.Split('|');
                result = arrResult[arrResult.Length - 1];
                QSPRConsole.writeDevmonConsole(strSent, result);
            }
            catch (Exception e)
            {
                string strErrMsg = string.Format("{0}|{1}|response:{2}", wmiCommand, wmiParamters, strReceived);
                // Unlike the other senders, this log line leaves out the command details in
                // strErrMsg.
                QSPRConsole.writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs Preset, BB_EnterTx and BB_SendTone in that order on one channel, with xIF as the
        /// last BB_EnterTx field. Any failure throws out of the first failing step, and later steps
        /// are skipped.
        /// </summary>
        public bool sysapi_BB_Init_Tx(
                uint channel,
                uint xIF,
                double toneFreqGhz)
        {
            try
            {
                string result;
                sendWMI_FlowCommand("Preset", channel.ToString(), out result);
                sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + xIF, out result);
                // The tone is sent in MHz, so 1.5 GHz becomes "1,1500". ToString uses the current
                // culture for any fractional part.
                sendWMI_FlowCommand("BB_SendTone", "1," + (toneFreqGhz * 1000).ToString(), out result);
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Same three-step sequence as sysapi_BB_Init_Tx, but BB_EnterTx gets a fixed list ending 0
        /// to 7, and xIF is not part of the sent string.
        /// </summary>
        public bool talyn_sysapi_BB_Init_Tx(
             uint channel,
             uint xIF,
             double toneFreqGhz)
        {
            try
            {
                string result;
                sendWMI_FlowCommand("Preset", channel.ToString(), out result);
                sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1,0,1,2,3,4,5,6,7", out result);
                sendWMI_FlowCommand("BB_SendTone", "1," + (toneFreqGhz * 1000).ToString(), out result);
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Sets the driver mode and logs a fixed "0" as the response, because the phone call
        /// returns nothing here to log.
        /// </summary>
        public bool Set_Driver_Mode(string driverMode)
        {
            try
            {
                phone.FTM_WIGIG_SetDriverMode(driverMode);
                QSPRConsole.writeDevmonConsole("set_local_driver_mode " + driverMode, "0");
            }
            catch (Exception e)
            {
                string strErrMsg = string.Format("{0}|{1}|response:{2}", "set_local_driver_mode", driverMode, response);
                QSPRConsole.writeErrorConsole("Error:" + e.Message + " , " + strErrMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a named register as an unsigned value. On failure it returns false, and the output
        /// is the 999 sentinel.
        /// </summary>
        public bool regUint32MnemonicRead(string interfaceName, string mnemonicName, out uint uint32Value, bool wrConsole = false)
        {
            uint32Value = 999;
            try
            {
                Phone phone = Phone.PhoneInstance;
                uint32Value = phone.FTM_WIGIG_MnemonicRead(interfaceName, mnemonicName);
                // Logging is opt-in, so routine polling can stay quiet.
                if (wrConsole)
                {
                    QSPRConsole.writeDevmonConsole("r " + mnemonicName, uint32Value.ToString());
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same read as regUint32MnemonicRead, formatted as eight lower-case hex digits; for
        /// example 255 becomes "000000ff". On failure the output holds the sentinel string.
        /// </summary>
        public bool regHexMnemonicRead(string interfaceName, string mnemonicName, out string valueHexStr, bool wrConsole = false)
        {
            valueHexStr = "deaddead";
            try
            {
                Phone phone = Phone.PhoneInstance;
                uint uintValue = phone.FTM_WIGIG_MnemonicRead(interfaceName, mnemonicName);
                valueHexStr = uintValue.ToString("x08");
                if (wrConsole)
                {
                    QSPRConsole.writeDevmonConsole("r " + mnemonicName, valueHexStr);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a named register. It reports only true or false and never logs an error.
        /// </summary>
        public bool regUint32MnemonicWrite(string interfaceName, string mnemonicName, uint value, bool wrConsole = false)
        {
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_MnemonicWrite(interfaceName, mnemonicName, value);
                if (wrConsole)
                {
                    QSPRConsole.writeDevmonConsole("w " + mnemonicName, value.ToString());
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Convert.ToUInt32 with base 16 accepts an optional "0x" prefix. Text that is not valid
        /// hex, or that exceeds 32 bits, throws and returns false before anything is written.
        /// </summary>
        public bool regHexMnemonicWrite(string interfaceName, string mnemonicName, string valueHexStr, bool wrConsole = false)
        {
            try
            {
                Phone phone = Phone.PhoneInstance;
                uint uintValue = Convert.ToUInt32(valueHexStr, 16);
                phone.FTM_WIGIG_MnemonicWrite(interfaceName, mnemonicName, uintValue);
                if (wrConsole)
                {
                    QSPRConsole.writeDevmonConsole("w " + mnemonicName, valueHexStr);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Read-modify-write of bits startBit to stopBit at a raw address; other bits keep their
        /// current values.
        /// </summary>
        public bool writeRegisterbits(uint addressChip, uint value, int startBit, int stopBit, out uint newValue)
        {
            newValue = 0;
            uint maxOxValue = UInt32.MaxValue;
            try
            {
                // firstMask has ones from startBit up and secondMask has ones up to stopBit, so
                // their XOR is zero on the field and one elsewhere. For example bits 4 to 7 give
                // 0xFFFFFFF0 ^ 0x000000FF = 0xFFFFFF0F.
                uint firstMask = maxOxValue << startBit;
                uint secondMask = maxOxValue >> (31 - stopBit);
                newValue = firstMask ^ secondMask;
                uint currentValue = phone.FTM_WIGIG_Read(addressChip);

                newValue = newValue & currentValue;
                // value is shifted but not masked, so it must fit in stopBit - startBit + 1 bits;
                // otherwise the addition carries into the bits above the field.
                newValue = newValue + (value << startBit);
                phone.FTM_WIGIG_Write(addressChip, newValue);
            }
            catch (Exception e)
            {
                QSPRConsole.writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Puts the chip in analog TX, configures the sine generator with two tone offsets and a
        /// tone type, then starts transmission. result holds the hex reply to the final transmit
        /// command.
        /// </summary>
        public bool chip_txModeAndSendTone
            (double freqA,
            double freqB,
            uint typeTone,
            out int result)
        {
            result = -999;
            try
            {
                string strResult;
                // The returns of these UT sends are ignored; only the last reply is parsed, so an
                // earlier failure shows up only if it also breaks that parse.
                sendWMI_UTCommand("b", "hwm_analog_tx", "1,0", out strResult);
                // A negative frequency is sent as its magnitude, and a positive one as 2^32 minus
                // the value. For example -1000 becomes 1000 and 1000 becomes 4294966296.
                uint spurFreqA = (uint)(freqA < 0 ? -freqA : Convert.ToUInt32((Math.Pow(2, 32)) - freqA));
                uint spurFreqB = (uint)(freqB < 0 ? -freqB : Convert.ToUInt32((Math.Pow(2, 32)) - freqB));
                sendWMI_UTCommand("c", "hwd_phy_tx_singen_config", spurFreqA + "," + spurFreqB + "," + typeTone, out strResult);
                sendWMI_UTCommand("c", "hwd_phy_tx_singen_transmit", "1", out strResult);
                result = int.Parse(strResult.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
            }
            catch (Exception e)
            {
                // Errors here go to DebugMessage instead of the QSPR console used elsewhere in
                // this class.
                DebugMessage.Write("Error", e.Message);
                return false;
            }
            return true;
        }

        private static General miscCommand = new General();
        /// <summary>
        /// Static and shared by every Chip_Command instance, including those in the nested helper
        /// classes, so all their logs go to one console object.
        /// </summary>
        private static QSPR_Console QSPRConsole = new QSPR_Console();
    }
}
