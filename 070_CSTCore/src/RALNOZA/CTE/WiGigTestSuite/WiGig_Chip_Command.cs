/*
 * Builds pipe-delimited text commands for a WiGig chip, sends them through the phone object's
 * FTM_WIGIG calls, and turns the text replies into numbers or success flags. Three senders in the
 * outer class do the transport: each one prefixes an interface name, waits a fixed delay after the
 * call, keeps the last '|' field of the reply and echoes the command and result to the console.
 * The flow sender throws on a failure reply, while the UT and WMI senders return false instead.
 * Nested classes format the parameters for particular commands, call these senders through a
 * static instance and convert the replies, mostly from hex. Register helpers read and write named
 * or addressed registers directly through the same phone instance.
 */
using System;
using QC.QMSL;
using QMSLPhone = QC.QMSLPhone.Phone;
using System.Text;
using RALNOZA.QTMDotNetKernelInterface;
using System.Globalization;
using RALNOZA.TILib.InterfaceDefinitions;
using System.Threading;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Holds the transport methods that every nested command class uses. It also holds the register
    /// helpers, which bypass the text commands and call the phone's read and write functions
    /// directly.
    /// </summary>
    public class WiGig_Chip_Command : WiGig_Common_Helper
    {
        // time of sleep between commands (ms)
        private int sleepAfterCommand = 125;

        // if result = 12345678 - this is an exception in a function and mustn't be and existed result
        uint resultError = 12345678;

        /// <summary>
        /// Never assigned in this class, so it keeps its default 0 and the flow and UT prefixes
        /// read "WDelegate-0", the same name that sendWMICommand uses.
        /// </summary>
        private int deviceNum;

        // inteface name used to make DevMon transactions
        string intefaceName = "WDelegate-0";

        /// <summary>
        /// Not assigned by any method here; the senders declare their own local response that hides
        /// it.
        /// </summary>
        private string response;

        // open device for DevMon and QMSL transactions
        private QMSLPhone phone = QMSLPhone.PhoneInstance;

        #region High-level commands

        #region WMI_FlowCommand
        /// <summary>
        /// Sends a flow command and returns the last '|' field of the reply in result. On a failure
        /// reply, or any exception, it logs the command, parameters and raw reply and then
        /// rethrows. Callers that need a bool must therefore catch; the method never returns false.
        /// </summary>
        public bool sendWMI_FlowCommand(string flowCommand, string flowParamters, out string result)
        {
            // This stays in result if the phone call throws before a reply is split; the same
            // "-inf" is what modes.chip_wmi_hwm_analog_channel_switch tests for.
            result = "-inf";
            string command = null;
            string response = null;
            try
            {
                // A separator is added only when parameters exist. "Preset" with "5" gives
                // "WDelegate-0|Preset|5", and "Preset" with "" gives "WDelegate-0|Preset" with no
                // trailing bar.
                flowParamters = (flowParamters != "" ? "|" + flowParamters : flowParamters);
                command = "WDelegate-" + deviceNum + "|" + flowCommand + flowParamters;
                response = phone.FTM_WIGIG_FlowCommand(command);
                System.Threading.Thread.Sleep(sleepAfterCommand);
                // Only the last field is kept, so a reply "a|b|0x0" yields "0x0". A reply without
                // any '|' is returned whole.
                string[] splitResponse = response.Split('|');
                result = splitResponse[splitResponse.Length - 1];
                QSPRConsole_writeDevmonConsole(command, result);
                // The check runs after result has been set and logged, so the console shows the
                // failing reply before the exception is raised. The bare Exception lands in the
                // catch below, which adds the context and rethrows it.
                if (response.Contains("Fail:") || response.Contains("Fail :") || response.Contains("No Such Flow"))
                    throw new Exception();
            }
            catch (Exception ex)
            {
                string responseExceptionMessage = string.Format("{0}|{1}|response:{2}", flowCommand, flowParamters, response);
                QSPRConsole_writeErrorConsole("Error:" + ex.Message + " , " + responseExceptionMessage);
                // The exception is rethrown rather than converted to false, so callers such as
                // sysapi_BB_Init_Tx stop at the first failing step.
                throw;
            }
            return true;
        }
        #endregion

        #region WMI_UtCommand
        /// <summary>
        /// Sends a UT command built as interface, UT group, WMI command name and optional
        /// parameters, all joined with '|'. Unlike the flow sender it does not inspect the reply
        /// text for failure words. It returns false only when an exception occurs, and then result
        /// is left as "-inf" if the phone call itself threw.
        /// </summary>
        public bool sendWMI_UTCommand(string utCommand, string wmiCommand, string wmiParamters, out string result)
        {
            result = "-inf";
            string command = null;
            string response = null;
            try
            {
                wmiParamters = (wmiParamters != "" ? "|" + wmiParamters : wmiParamters);
                // With utCommand "c", wmiCommand "hwd_abif_fs_on" and parameters "2", the command
                // reads "WDelegate-0|c|hwd_abif_fs_on|2".
                command = "WDelegate-" + deviceNum + "|" + utCommand + "|" + wmiCommand + wmiParamters;
                response = phone.FTM_WIGIG_UtCommand(command);
                System.Threading.Thread.Sleep(sleepAfterCommand);
                string[] splitResponse = response.Split('|');
                // Callers parse this last field directly, most of them as hex after stripping
                // "0x".
                result = splitResponse[splitResponse.Length - 1];
                QSPRConsole_writeDevmonConsole(command, result);
            }
            catch (Exception ex)
            {
                string responseExceptionMessage = string.Format("{0}|{1}|response:{2}", wmiCommand, wmiParamters, response);
                QSPRConsole_writeErrorConsole("Error:" + ex.Message + " , " + responseExceptionMessage);
                return false;
            }
            return true;
        }
        #endregion

        #region sendWMICommand
        /// <summary>
        /// Sends a WMI command on the named interface and then takes its reply from the next event
        /// read on that interface. The result is the last '|' field of that event text.
        /// </summary>
        public bool sendWMICommand(string wmiCommand, string wmiParamters, out string result)
        {
            result = "-inf";
            string command = null;
            string response = null;
            try
            {
                wmiParamters = (wmiParamters != "" ? "|" + wmiParamters : wmiParamters);
                command = intefaceName + "|" + wmiCommand + wmiParamters;
                // The string returned here is replaced on the next line, so only the event text is
                // parsed.
                response = phone.FTM_WIGIG_WmiCommand(command);
                // The event read follows the command, so the event produced by the send can be
                // picked up; the delay is applied only after both calls.
                response = phone.FTM_WIGIG_GetEvent(intefaceName);
                System.Threading.Thread.Sleep(sleepAfterCommand);
                string[] splitResponse = response.Split('|');
                result = splitResponse[splitResponse.Length - 1];
                QSPRConsole_writeDevmonConsole(command, result);
            }
            catch (Exception ex)
            {
                string responseExceptionMessage = string.Format("{0}|{1}|response:{2}", wmiCommand, wmiParamters, response);
                // Only the exception message is logged here; the formatted command text on the
                // previous line is not written out.
                QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region #RF
        #region sysapi_BB_Init_Tx
        /// <summary>
        /// Puts the chip into a tone transmit state with three flow commands in a fixed order:
        /// Preset on the channel, BB_EnterTx with xIF appended to the fixed arguments, then
        /// BB_SendTone. Because sendWMI_FlowCommand throws on failure and the catch rethrows, a
        /// failing step skips the later ones and the exception reaches the caller.
        /// </summary>
        public bool sysapi_BB_Init_Tx(uint channel, uint xIF, double toneFreqGhz)
        {
            try
            {
                string result;
                this.sendWMI_FlowCommand("Preset", channel.ToString(), out result);
                // With xIF 2 the arguments become "1, 0, 0, 1, 1,2", spaces kept as written.
                this.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + xIF, out result);
                // The frequency is multiplied by 1000 before formatting, so 1.25 becomes "1250".
                // The formatting uses the current culture, so a fractional product would be
                // written with that culture's decimal separator.
                this.sendWMI_FlowCommand("BB_SendTone", "1," + (toneFreqGhz * 1000).ToString(), out result);
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Same three-step sequence as sysapi_BB_Init_Tx, but BB_EnterTx always gets the fixed list
        /// ending "0,1,2,3,4,5,6,7" instead of a caller-supplied xIF. There is no xIF parameter to
        /// take it from.
        /// </summary>
        public bool talyn_sysapi_BB_Init_Tx(uint channel, uint xIF, double toneFreqGhz)
        {
            try
            {
                string result;
                this.sendWMI_FlowCommand("Preset", channel.ToString(), out result);
                this.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1,0,1,2,3,4,5,6,7", out result);
                this.sendWMI_FlowCommand("BB_SendTone", "1," + (toneFreqGhz * 1000).ToString(), out result);
            }
            catch
            {
                throw;
            }

            return true;
        }
        #endregion
        #endregion

        #region Set_Driver_Mode
        /// <summary>
        /// Sets the driver mode through the phone object, not through a text command. The console
        /// line always shows "0" as the result, because the call returns nothing here. Any
        /// exception is logged and turned into false.
        /// </summary>
        public bool Set_Driver_Mode(string driverMode)
        {
            try
            {
                phone.FTM_WIGIG_SetDriverMode(driverMode);
                QSPRConsole_writeDevmonConsole("set_local_driver_mode " + driverMode, "0");
            }
            catch (Exception ex)
            {
                string responseExceptionMessage = string.Format("{0}|{1}|response:{2}", "set_local_driver_mode", driverMode, response);
                QSPRConsole_writeErrorConsole("Error:" + ex.Message + " , " + responseExceptionMessage);
                return false;
            }
            return true;
        }
        #endregion

        #region mnemonic_regs
        #region Read
        /// <summary>
        /// Reads a named register through the given interface. This is independent of the delegate
        /// prefix used by the senders, so the caller chooses the interface. Exceptions are
        /// swallowed without logging: the method returns false and uint32Value keeps 999.
        /// </summary>
        public bool regUint32MnemonicRead(string interfaceName, string mnemonicName, out uint uint32Value, bool wrConsole = false)
        {
            uint32Value = 999;
            try
            {
                // This local hides the field, but both refer to PhoneInstance.
                QMSLPhone phone = QMSLPhone.PhoneInstance;
                uint32Value = phone.FTM_WIGIG_MnemonicRead(interfaceName, mnemonicName);

                if (wrConsole == true)
                {
                    QSPRConsole_writeDevmonConsole("r " + mnemonicName, uint32Value.ToString());
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same read as regUint32MnemonicRead, but the value is returned as exactly eight lowercase
        /// hex digits. For example 255 becomes "000000ff". On failure it returns false, and the
        /// string keeps its initial text.
        /// </summary>
        public bool regHexMnemonicRead(string interfaceName, string mnemonicName, out string valueHexStr, bool wrConsole = false)
        {
            valueHexStr = "deaddead";
            try
            {
                QMSLPhone phone = QMSLPhone.PhoneInstance;
                uint uint32Value = phone.FTM_WIGIG_MnemonicRead(interfaceName, mnemonicName);

                valueHexStr = uint32Value.ToString("x08");

                if (wrConsole == true)
                {
                    QSPRConsole_writeDevmonConsole("r " + mnemonicName, valueHexStr);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Write
        /// <summary>
        /// Writes a uint to a named register. Console echo is optional, and any exception gives
        /// false without a log line.
        /// </summary>
        public bool regUint32MnemonicWrite(string interfaceName, string mnemonicName, uint value, bool wrConsole = false)
        {
            try
            {
                QMSLPhone phone = QMSLPhone.PhoneInstance;
                phone.FTM_WIGIG_MnemonicWrite(interfaceName, mnemonicName, value);

                if (wrConsole == true)
                {
                    QSPRConsole_writeDevmonConsole("w " + mnemonicName, value.ToString());
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses valueHexStr as base 16 before writing. "ff" and "0xff" both give 255, while text
        /// that is not hex, or does not fit in 32 bits, throws and returns false before anything is
        /// written. The console echo shows the caller's string, not the parsed number.
        /// </summary>
        public bool regHexMnemonicWrite(string interfaceName, string mnemonicName, string valueHexStr, bool wrConsole = false)
        {
            try
            {

                QMSLPhone phone = QMSLPhone.PhoneInstance;
                uint uint32Value = Convert.ToUInt32(valueHexStr, 16);
                phone.FTM_WIGIG_MnemonicWrite(interfaceName, mnemonicName, uint32Value);

                if (wrConsole == true)
                {
                    QSPRConsole_writeDevmonConsole("w " + mnemonicName, valueHexStr);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
        #endregion
        #endregion

        #region writeRegisterbits
        /// <summary>
        /// Read-modify-write of the bit field startBit..stopBit at a register address. A mask built
        /// from two shifts keeps every bit outside the field; the read value is masked, value
        /// shifted to startBit is added, and the sum is written back and returned in newValue. The
        /// addition means value must fit in stopBit-startBit+1 bits, or it carries into bits above
        /// the field.
        /// </summary>
        public bool writeRegisterbits(uint addressChip, uint value, int startBit, int stopBit, out uint newValue)
        {
            newValue = 0;
            uint temp = UInt32.MaxValue;
            try
            {
                uint complP1 = temp << startBit;
                uint complP2 = temp >> (31 - stopBit);
                // For startBit 4 and stopBit 7: 0xFFFFFFF0 XOR 0x000000FF = 0xFFFFFF0F, so bits
                // 4..7 are cleared. For startBit 0 and stopBit 31 both shifts are zero, the XOR
                // gives 0, and the whole register is replaced by value.
                newValue = complP1 ^ complP2;
                uint result = phone.FTM_WIGIG_Read(addressChip);
                newValue = newValue & result;
                // Continuing the example, a read of 0x12345678 masks to 0x12345608, and value 0xA
                // gives 0x123456A8.
                newValue = newValue + (value << (startBit));
                phone.FTM_WIGIG_Write(addressChip, newValue);
            }
            catch (Exception ex)
            {
                QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                return false;
            }

            return true;
        }
        #endregion

        #region chip_txModeAndSendTone
        /// <summary>
        /// Switches analog Tx on with "1,0", configures the sine generator with two converted
        /// frequencies and a tone type, then starts transmission. The UT replies are hex, and the
        /// transmit reply becomes result.
        /// </summary>
        public bool chip_txModeAndSendTone(double freqA, double freqB, uint typeTone, out int result)
        {
            result = -999;
            try
            {
                string responseData;
                if (!this.sendWMI_UTCommand("b", "hwm_analog_tx", "1,0", out responseData))
                    return false;
                // Negative inputs are negated, so -1000 gives 1000. Non-negative inputs are
                // subtracted from 2^32, so 1000 gives 4294966296. An input of 0 gives 2^32, which
                // does not fit a uint, so Convert throws and the method returns false before
                // configuration. Fractions are rounded by Convert.
                uint freqAtmp = freqA < 0 ? (uint)(-freqA) : Convert.ToUInt32(Math.Pow(2, 32) - freqA);
                uint freqBtmp = freqB < 0 ? (uint)(-freqB) : Convert.ToUInt32(Math.Pow(2, 32) - freqB);
                if (!this.sendWMI_UTCommand("c", "hwd_phy_tx_singen_config", freqAtmp + "," + freqBtmp + "," + typeTone, out responseData))
                    return false;
                // If this send fails, responseData is "-inf", which the hex parse below rejects;
                // the catch then returns false.
                this.sendWMI_UTCommand("c", "hwd_phy_tx_singen_transmit", "1", out responseData);
                // Only the transmit command's reply is parsed. Failures of the two earlier UT
                // commands return false without an exception, so their return values are checked above.
                result = int.Parse(responseData.Replace("0x", String.Empty), NumberStyles.HexNumber);
            }
            catch(Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Wraps named flow commands, each returning true or false instead of letting the flow
        /// sender's exception escape. Parameters are joined with commas into one flow argument.
        /// </summary>
        public class Flow_Commands : WiGig_Common_Helper
        {
            // Create static getter
            private static WiGig_Chip_Command chipCommand = new WiGig_Chip_Command();

            #region Preset
            /// <summary>
            /// preset for chip
            /// </summary>
            /// <param name="channel">support channel: 1, 2, 3, 4, 5, 6</param>
            /// <returns>true - action was success, otherwise false</returns>
            public bool Preset(uint channel, out string flowResponce)
            {
                // Overwritten by the sender's own "-inf" as soon as it is called, so "-999"
                // remains only if that call is never reached.
                flowResponce = "-999";

                try
                {
                    // A failure reply makes the sender throw; the catch logs it a second time and
                    // returns false.
                    chipCommand.sendWMI_FlowCommand("Preset", channel.ToString(), out flowResponce);
                }
                catch (Exception ex)
                {
                    QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                    return false;
                }
                return true;
            }

            #endregion

            #region Measure_Temperature
            /// <summary>
            /// measure BB and RF temperature
            /// </summary>
            /// <returns>true - action was success, otherwise false</returns>
            public bool Measure_Temperature(uint RfDeviceID, out double BB, out double RF, out string flowResponce)
            {
                flowResponce = "-999";
                BB = -999;
                RF = -999;
                try
                {

                    string flowParams = string.Format("{0}", RfDeviceID);
                    chipCommand.sendWMI_FlowCommand("Measure_Temperature", flowParams, out flowResponce);

                    // The reply is expected to carry at least three comma fields, with the two
                    // readings in fields 1 and 2. "0,45.5,50.25" gives BB 45.5 and RF 50.25. With
                    // fewer fields the index throws, and the method returns false with -999 left
                    // in place.
                    string[] splitResponse = flowResponce.Split(',');
                    BB = Convert.ToDouble(splitResponse[1]);
                    RF = Convert.ToDouble(splitResponse[2]);
                }
                catch (Exception ex)
                {
                    QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                    return false;
                }
                return true;
            }
            #endregion

            #region RF_SetSectorGain
            /// <summary>
            /// set gain 
            /// </summary>
            /// <returns>true - action was success, otherwise false</returns>
            public bool RF_SetSectorGain(uint RfDeviceID, string rfModeType, uint RfSector, uint RfSectorGain, out string flowResponce)
            {
                flowResponce = "-999";
                try
                {

                    // Order matters to the receiver: device, mode type, sector, gain. For example
                    // (0,"TX",3,5) gives "0,TX,3,5".
                    string flowParams = string.Format("{0},{1},{2},{3}", RfDeviceID, rfModeType, RfSector, RfSectorGain);
                    chipCommand.sendWMI_FlowCommand("RF_SetSectorGain", flowParams, out flowResponce);
                }
                catch (Exception ex)
                {
                    QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                    return false;
                }
                return true;
            }
            #endregion

            #region RF_EdgePhaseSet
            /// <summary>
            /// set Edge Phase
            /// </summary>
            /// <returns>true - action was success, otherwise false</returns>
            public bool RF_EdgePhaseSet(uint RfDeviceID, uint RfSector, string rfModeType, uint edge_num, uint edge_phase, uint RfSectorGain, out string flowResponce)
            {
                flowResponce = "-999";
                try
                {

                    // Here the sector comes before the mode type, unlike RF_SetSectorGain.
                    string flowParams = string.Format("{0},{1},{2},{3},{4},{5}", RfDeviceID, RfSector, rfModeType, edge_num, edge_phase, RfSectorGain);
                    chipCommand.sendWMI_FlowCommand("RF_EdgePhaseSet", flowParams, out flowResponce);
                }
                catch (Exception ex)
                {
                    QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                    return false;
                }
                return true;
            }
            #endregion

            #region RF_SectorChainSet
            /// <summary>
            /// set Sector Chain
            /// </summary>
            /// <returns>true - action was success, otherwise false</returns>
            public bool RF_SectorChainSet(uint RfDeviceID, uint RfSector, string rfModeType, uint chain_num, uint edgeTbl, uint edge_phase, uint distTbl, uint RfSectorGain, out string flowResponce)
            {
                flowResponce = "-999";
                try
                {

                    string flowParams = string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", RfDeviceID, RfSector, rfModeType, chain_num, edgeTbl, edge_phase, distTbl, RfSectorGain);
                    chipCommand.sendWMI_FlowCommand("RF_SectorChainSet", flowParams, out flowResponce);
                }
                catch (Exception ex)
                {
                    QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                    return false;
                }
                return true;
            }
            #endregion

            #region RF_EtypeSet
            /// <summary>
            /// set E-type table
            /// </summary>
            /// <returns>true - action was success, otherwise false</returns>
            public bool RF_EtypeSet(uint RfDeviceID, string rfModeType, uint txEdgeTbl, uint[] TxEdgeIref, out string flowResponce)
            {
                flowResponce = "-999";
                try
                {

                    // The array is expanded in place, so {1,2,3} with device 0, mode "TX" and
                    // table 1 gives "0,TX,1,1,2,3". A null array throws in string.Join, and the
                    // method returns false.
                    string flowParams = string.Format("{0},{1},{2},{3}", RfDeviceID, rfModeType, txEdgeTbl, string.Join(",", TxEdgeIref));
                    chipCommand.sendWMI_FlowCommand("RF_EtypeSet", flowParams, out flowResponce);
                }
                catch (Exception ex)
                {
                    QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                    return false;
                }
                return true;
            }
            #endregion

            #region RF_DtypeSet
            /// <summary>
            /// set D-type table
            /// </summary>
            /// <returns>true - action was success, otherwise false</returns>
            public bool RF_DtypeSet(uint RfDeviceID, string rfModeType, uint txDtypeTbl, uint[] TxDist_CurrentTj, out string flowResponce)
            {
                flowResponce = "-999";
                try
                {

                    // Built the same way as RF_EtypeSet, with the array values following the table
                    // number.
                    string flowParams = string.Format("{0},{1},{2},{3}", RfDeviceID, rfModeType, txDtypeTbl, string.Join(",", TxDist_CurrentTj));
                    chipCommand.sendWMI_FlowCommand("RF_DtypeSet", flowParams, out flowResponce);
                }
                catch (Exception ex)
                {
                    QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                    return false;
                }
                return true;
            }
            #endregion
        }

        /// <summary>
        /// Groups UT and flow command wrappers into the nested flows, drivers and modes classes.
        /// All three send through this class's static instance, and most of them report success or
        /// failure as a bool.
        /// </summary>
        public class WMI_Command : WiGig_Common_Helper
        {

            // Create static getter
            private static WiGig_Chip_Command chipCommand = new WiGig_Chip_Command();

            /// <summary>
            /// Flow-level UT commands whose replies are decoded here: a temperature value, a
            /// calibration status, and a set of Rx statistics.
            /// </summary>
            public class flows : WiGig_Common_Helper
            {
                uint resultError = 12345678;
                #region Get_BB_Temperature
                public bool Get_BB_Temperature(out double result)
                {
                    result = -999;
                    try
                    {
                        string response;
                        // The return value of the send is not checked. A failed send leaves
                        // "-inf", whose characters at index 2 are not hex, so the parse throws and
                        // the method returns false.
                        chipCommand.sendWMI_UTCommand("9", "hwf_analog_temperature_sensor_measurement", "1", out response);
                        string[] splitResponse = response.Split(',');
                        string temp = splitResponse[splitResponse.Length - 1];
                        // Takes two hex characters after a two-character prefix as the whole part
                        // and the next two as hundredths. "0x2D32" gives 45 + 50/100 = 45.5. A
                        // field shorter than six characters makes Substring throw.
                        result = Int32.Parse(temp.Substring(2, 2), NumberStyles.HexNumber);
                        result = result + Math.Round((Int32.Parse(temp.Substring(4, 2), NumberStyles.HexNumber)) / 100.0, 2);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region Calibration_All
                public bool Calibration_All(out uint result)
                {
                    result = resultError;
                    try
                    {
                        string response;
                        chipCommand.sendWMI_UTCommand("9", "hwf_calib_all", "1", out response);
                        // The whole reply is read as hex once "0x" is removed, so "0x1F" gives 31.
                        result = UInt32.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region IF_loopback_BER
                /// <summary>
                /// Sends BB_IFLPBK and fills Rx_statistics with the comma fields of the reply. It
                /// does this by taking the last '|' field and parsing each comma field as hex. The
                /// caller's array is replaced by a new array of 16 entries.
                /// </summary>
                public bool IF_loopback_BER(uint nFrames, uint silence, uint MCS_list, uint length, ref uint[] Rx_statistics)
                {
                    try
                    {
                        WiGig_Common_Helper.DUTprop dutProp = new WiGig_Common_Helper.DUTprop();
                        string response;
                        // For example nFrames 100, silence 10, MCS_list 1 and length 1024 give
                        // "100,10,1,1024," followed by the XifDeviceID of a freshly created
                        // DUTprop.
                        string parameter = new StringBuilder().Append(nFrames.ToString()).Append(",")
                            .Append(silence.ToString()).Append(",")
                            .Append(MCS_list.ToString()).Append(",")
                            .Append(length.ToString()).Append(",")
                            .Append(dutProp.XifDeviceID).ToString();

                        chipCommand.sendWMI_FlowCommand("BB_IFLPBK", parameter, out response);
                        string[] splitResponse = response.Split('|');
                        string temp = splitResponse[splitResponse.Length - 1];
                        splitResponse = null;
                        splitResponse = temp.Split(',');
                        // The new array is assigned before parsing, so if a field fails to parse
                        // the caller gets a partly filled array along with false. Fields beyond
                        // the sixteenth overflow the index and also give false. Fewer fields leave
                        // the remaining entries at 0.
                        Rx_statistics = new uint[16];
                        uint i = 0;
                        foreach (string str in splitResponse)
                        {
                            Rx_statistics[i] = UInt32.Parse(str.Replace("0x", String.Empty), NumberStyles.HexNumber);
                            i++;
                        }


                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion
            }

            /// <summary>
            /// Driver-level UT commands in group "c". Each one formats its parameters, sends them,
            /// and parses a hex reply into result.
            /// </summary>
            public class drivers : WiGig_Common_Helper
            {
                uint resultError = 12345678;

                #region chip_wmi_hwd_abif_fs_on
                public bool chip_wmi_hwd_abif_fs_on(uint channel, out int result)
                {
                    result = -999;
                    try
                    {
                        string response;
                        chipCommand.sendWMI_UTCommand("c", "hwd_abif_fs_on", channel.ToString(), out response);
                        // int.Parse with HexNumber reads eight-digit values as two's complement,
                        // so "0xFFFFFFFF" gives -1.
                        result = int.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwd_abif_fs_off
                public bool chip_wmi_hwd_abif_fs_off(out int result)
                {
                    result = -999;
                    try
                    {
                        string response;
                        chipCommand.sendWMI_UTCommand("c", "hwd_abif_fs_off", "0", out response);
                        result = int.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwd_phy_tx_singen_transmit
                public bool chip_wmi_hwd_phy_tx_singen_transmit(string on_off, out uint result)
                {
                    result = resultError;
                    try
                    {
                        string response;
                        chipCommand.sendWMI_UTCommand("c", "hwd_phy_tx_singen_transmit", on_off, out response);
                        result = UInt32.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwd_rfc_sector_gain_on
                public bool chip_wmi_hwd_rfc_sectgain_on(string type, uint rfc_id, uint rf_sector, uint rf_gain_idx, out int result)
                {
                    result = -999;
                    try
                    {
                        string response;
                        // The command name is built from type in lower case, so "TX" gives
                        // "hwd_rfc_tx_sectgain_on". Only sector and gain index are sent, for
                        // example "3,5".
                        chipCommand.sendWMI_UTCommand("c", "hwd_rfc_" + type.ToLower() + "_sectgain_on", rf_sector.ToString() + "," + rf_gain_idx.ToString(), out response);
                        result = int.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwd_rfc_sect_on
                public bool chip_wmi_hwd_rfc_sect_on(string type, uint rfc_id, uint rf_sector, out int result)
                {
                    result = -999;
                    try
                    {
                        string response;
                        // Same naming rule as the sector-gain command, but only the sector is
                        // sent.
                        chipCommand.sendWMI_UTCommand("c", "hwd_rfc_" + type.ToLower() + "_sect_on", rf_sector.ToString(), out response);
                        result = int.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwd_rfc_edge_gain_set
                public bool chip_wmi_hwd_rfc_edge_gain_set(uint sector_num, bool isTx, uint edge_num, uint edge_gain, uint sector_gain, out int result)
                {
                    result = -999;
                    string response;
                    uint deviceID = 0;
                    try
                    {
                        // The device field is always 0 here, and isTx becomes 1 or 0. Sector 2,
                        // Tx, edge 4, edge gain 7, sector gain 3 gives "0,2,1,4,7,3".
                        string subString = string.Format("{0},{1},{2},{3},{4},{5}", deviceID, sector_num, Convert.ToInt32(isTx), edge_num, edge_gain, sector_gain);
                        chipCommand.sendWMI_UTCommand("c", "hwd_rfc_sector_edge_gain_set", subString, out response);
                        result = int.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwd_read_sector
                public bool chip_wmi_hwd_read_sector(uint device_id, uint sector_num, bool isTx, out uint psh_hi, out uint psh_lo, out uint etype0,
                                                     out uint etype1, out uint etype2, out uint dtype_swch_off)
                {
                    string response, substring;
                    // All six outputs start as resultError before the send.
                    psh_hi = psh_lo = etype0 = etype1 = etype2 = dtype_swch_off = resultError;
                    try
                    {
                        // isTx is sent as 1 or 0 after the device and sector numbers.
                        substring = string.Format("{0},{1},{2}", device_id, sector_num, Convert.ToInt32(isTx));
                        chipCommand.sendWMI_UTCommand("c", "hwf_rfc_read_sector", substring, out response);
                        string[] splitResponse = response.Split('|');
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwd_gpio_set_mode
                public bool chip_wmi_hwd_gpio_set_mode(uint gpio_change_vec, uint gpio_mode_vec, uint gpio_val_vec, out uint result)
                {
                    result = resultError;
                    try
                    {
                        string response;
                        // The three vectors are sent as decimal numbers, not hex.
                        string subString = string.Format("{0},{1},{2}", gpio_change_vec, gpio_mode_vec, gpio_val_vec);
                        chipCommand.sendWMI_UTCommand("c", "hwd_gpio_set_mode", subString, out response);
                        result = UInt32.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwd_gpio_get_status
                public bool chip_wmi_hwd_gpio_get_status(out uint gpio_mode_vec, out uint gpio_val_vec, out uint result)
                {
                    result = resultError;
                    gpio_mode_vec = resultError;
                    gpio_val_vec = resultError;
                    try
                    {
                        string response;
                        // The single argument is always 1.
                        string subString = string.Format("{0}", 1);
                        chipCommand.sendWMI_UTCommand("c", "hwd_gpio_get_status", subString, out response);
                        // The mode and value vectors are read from comma fields 1 and 2 as hex.
                        // "0x0,0x3,0x1" gives mode 3 and value 1. Result is set to 1 only when
                        // both parse.
                        string[] splitResponse = response.Split(',');
                        gpio_mode_vec = UInt32.Parse(splitResponse[1].Replace("0x", String.Empty), NumberStyles.HexNumber);
                        gpio_val_vec = UInt32.Parse(splitResponse[2].Replace("0x", String.Empty), NumberStyles.HexNumber);
                        result = 1;
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error:" + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion
            }

            /// <summary>
            /// Mode commands in UT group "b". Each returns false on a send or parse failure and
            /// otherwise returns the hex reply as an int.
            /// </summary>
            public class modes : WiGig_Common_Helper
            {

                #region chip_wmi_hwm_analog_channel_switch

                /// <summary>
                /// Function switches the analog channel
                /// </summary>
                /// <param name="channel_num">channel to switch to</param>
                /// <returns></returns>
                public bool chip_wmi_hwm_analog_channel_switch(uint channel_num, out int result)
                {
                    result = -999;
                    try
                    {
                        string response;
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_channel_switch", channel_num.ToString(), out response);
                        // "-inf" is the value the UT sender leaves when its phone call throws, so
                        // this returns false without attempting the parse.
                        if (response == "-inf")
                            return false;
                        result = int.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error: " + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwm_analog_tx
                /// <summary>
                /// Function activates TX or RX downlink
                /// </summary>
                /// <param name="enable">1-Tx, 0-Rx</param>
                /// <param name="tx_mcs">Tx MCS</param>
                /// <returns></returns>
                public bool chip_wmi_hwm_analog_tx(uint enable, uint tx_mcs, out int result)
                {
                    result = -999;
                    try
                    {
                        string response;
                        // Enable and MCS are joined as "enable,mcs"; chip_txModeAndSendTone sends
                        // the same command with "1,0".
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_tx", enable.ToString() + "," + tx_mcs.ToString(), out response);
                        result = int.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error: " + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion

                #region chip_wmi_hwm_diversity_activate
                /// <summary>
                /// Function activates diversity on the given XIF output
                /// </summary>
                /// <param name="outXIF">XIF output</param>
                /// <returns></returns>
                public bool chip_wmi_hwm_diversity_activate(uint outXIF, out int result)
                {
                    result = -999;
                    try
                    {
                        string response;
                        // The XIF output number is the only parameter and is sent in decimal.
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", outXIF.ToString(), out response);
                        result = int.Parse(response.Replace("0x", String.Empty), NumberStyles.HexNumber);
                    }
                    catch (Exception ex)
                    {
                        QSPRConsole_writeErrorConsole("Error: " + ex.Message);
                        return false;
                    }

                    return true;
                }
                #endregion
            }
        }
        #endregion
    }
}
