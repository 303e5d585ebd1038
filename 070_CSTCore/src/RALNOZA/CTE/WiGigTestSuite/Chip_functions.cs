/*
 * Drives a WiGig chip under test through WMI commands, UT commands, register mnemonic reads and
 * writes, and direct address reads on the shared phone object. Each operation is a bool-returning
 * method that hands its values back through out or ref parameters. Every method catches its own
 * exceptions and returns false, and most also log the message to the error console. Out values
 * keep a preset when a call fails early. The nested AFE helper re-runs the analog Tx or Rx enable
 * sequence and forces Tx table rows, and the baseband methods call it after their table writes.
 * The nested LO helper sends its oscillator and power writes through a static command object that
 * all its instances share.
 */
using System;
using System.Linq;
using System.Threading;
using QC.QMSLPhone;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// chipCommand and the console logging methods are not declared in this class, so they come
    /// from WiGig_Common_Helper.
    /// </summary>
    public class Chip_functions : WiGig_Common_Helper
    {

        WiGig_Chip_Command.WMI_Command.drivers WMICommand_drivers = new WiGig_Chip_Command.WMI_Command.drivers();
        /// <summary>
        /// AFE instance used by the baseband methods to re-run the analog Tx or Rx enable sequence,
        /// which pauses 600 ms each time.
        /// </summary>
        AFE Chip_BB_AFE = new AFE();
        /// <summary>
        /// Interface name used by most mnemonic reads and writes here; a few methods declare a
        /// local variable with the same value instead.
        /// </summary>
        private string interfaceName = "WDelegate-0";
        /// <summary>
        /// Shared phone instance used for direct address reads, firmware mnemonic reads and packet
        /// transmission.
        /// </summary>
        private Phone phone = Phone.PhoneInstance;
        #region Get values from HW registring /chip
        /// <summary>
        /// Preset into out parameters before each call, so they hold this value if the call throws
        /// before writing them.
        /// </summary>
        private uint resultError = 12345678;
        /// <summary>
        /// Receives command replies in methods that do not inspect them; every such method on one
        /// instance writes to this same field.
        /// </summary>
        private string response;
        private uint result;
        /// <summary>
        /// This function return the device MAC address
        /// </summary>
        /// <param name="MAC_Address"> output param mac address.</param>
        /// <returns>Pass/Fail</returns>
        public bool Get_MAC_Address(out string MAC_Address)
        {
            MAC_Address = "";
            string response = "";
            try
            {
                // Asks the firmware for the address. The first comma field of the reply is
                // expected to hold six bytes joined by '-'.
                chipCommand.sendWMICommand("MAC_ADDR_REQ", "1", out response);
                string[] splResult = response.Split(',');
                string[] splByteSeq = splResult[0].Split('-');
                //Normalize mac address 
                string[] mac_HexArry;
                // Strips each '0x' prefix and left-pads single digits, so '0x4-0x1a' becomes '04'
                // and '1a'; the hex letter case is kept as the reply gave it.
                mac_HexArry = splByteSeq.Select(str => str.Replace("0x", "")).Select(str => str.Length < 2 ? ("0" + str) : str).ToArray();
                if (mac_HexArry.Length == 6)
                {
                    // Substring(0, 2) keeps only two characters of the last byte and drops
                    // anything after them in that field.
                    MAC_Address = "0x" + mac_HexArry[0] + mac_HexArry[1] + mac_HexArry[2] + mac_HexArry[3] + mac_HexArry[4] + mac_HexArry[5].Substring(0, 2);
                }
                else
                {

                    // Any byte count other than six marks the reply unusable and sends control to
                    // the register fallback below.
                    MAC_Address = "-1";
                }
                //It may still fail, use another method to check efuse directly
                if (MAC_Address == "-1")
                {
                    // Reads two 32-bit words: the address is built from the upper two bytes of the
                    // first word and all four bytes of the second.
                    uint mac_address_part0_32bits = phone.FTM_WIGIG_Read(0x908000);
                    uint mac_address_part1_32bits = phone.FTM_WIGIG_Read(0x908004);

                    //Parsing mac_address
                    string s0, s1;
                    // Bytes are taken from low to high within each word. For words 0xAABB0000 and
                    // 0x44332211 the result is 0xBBAA11223344.
                    s0 = (((mac_address_part0_32bits & 0xFF0000) >> 16)).ToString("x2");
                    s0 += (((mac_address_part0_32bits & 0xFF000000) >> 24)).ToString("x2");

                    s1 = (mac_address_part1_32bits & 0xFF).ToString("x2");
                    s1 += (((mac_address_part1_32bits & 0xFF00) >> 8)).ToString("x2");
                    s1 += (((mac_address_part1_32bits & 0xFF0000) >> 16)).ToString("x2");
                    s1 += (((mac_address_part1_32bits & 0xFF000000) >> 24)).ToString("x2");
                    MAC_Address = ("0x" + (s0 + s1).ToUpper());
                }
            }

            catch (Exception e)
            {

                // A null reply or a failing register read ends here. MAC_Address then holds "" or
                // "-1", depending on which step failed.
                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// This function return the status of the RFIC
        /// </summary>
        /// <param name="RFIC_Status"> output param from RFIC status .</param>
        /// <returns>Pass/Fail</returns>
        public bool Get_RFIC_Status(out uint RFIC_Status)
        {
            RFIC_Status = resultError;  //Timeout
            string mnemonic;
            string intefaceName = "WDelegate-0";
            bool quiet = true;
            try
            {
                // Reads the RF status through a firmware register mnemonic instead of a raw
                // address.
                mnemonic = "FW.g_fw_dedicated_registers.fw_dedicated_registers_s.fw_dedicated_registers_s.rf_status";
                RFIC_Status = phone.FTM_WIGIG_MnemonicRead(intefaceName, mnemonic);
                // quiet is a local fixed to true, so every successful read is echoed to the devmon
                // console together with its mnemonic.
                if (quiet == true)
                {
                    QSPRConsole_writeDevmonConsole("r " + mnemonic, RFIC_Status.ToString());
                }
            }
            catch (Exception e)
            {

                // A throwing read leaves RFIC_Status at the preset error value, because the
                // assignment never happens.
                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// This function return port Type
        /// </summary>
        /// <param name="portType"> output param The port type value.</param>
        /// <returns>Pass/Fail</returns>
        public bool Get_PCI_Port_Type(out uint portType)
        {
            portType = resultError;
            try
            {
                // Returns the link speed field of the PCIe endpoint debug register as read, with
                // no conversion.
                chipCommand.regUint32MnemonicRead(interfaceName, "PCIE_EXT.EXT.PCIE_EXT_PCIE_EXT_EP_DEBUG_0.ep_link_speed", out portType, true);
            }

            catch (Exception e)
            {

                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }


            return true;
        }


        /// <summary>
        /// This function check fw and bootloader version on QPW mode
        /// </summary>
        /// <param name="FW"> FW version.</param>
        /// <param name="BL"> BootLoader version.</param>
        /// <returns>Pass/Fail</returns>
        public bool Get_FW_BL_Ver(out uint FW, out uint BL)
        {
            UInt32 access_address;
            // Both outputs start at zero, so a failed first read also leaves BL at zero.
            FW = BL = 0;
            try
            {
                // Both versions are raw 32-bit words read at fixed offsets from the same base
                // address. Each read is logged with its address before the next read starts.
                access_address = 0x880000 + 0xA38;
                FW = phone.FTM_WIGIG_Read(access_address);
                QSPRConsole_readRegisterDevmonConsole(access_address, (int)FW);
                access_address = 0x880000 + 0xA0C;
                BL = phone.FTM_WIGIG_Read(access_address);
                QSPRConsole_readRegisterDevmonConsole(access_address, (int)BL);
            }

            catch (Exception e)
            {
                QSPRConsole_writeErrorConsole("Error" + e.Message);
                return false;
            }
            return true;
        }


        #endregion


        #region BB

        /// <summary>
        /// This function set Tx psat values
        /// </summary>
        /// <param name="txTable">Tx table row.</param>
        /// <param name="SinVal"> output clow sinVal.</param>
        /// <param name="D_Attn"> output array of D_Attn.</param>
        /// <param name="DAC"> output  DAC.</param>
        /// <param name="IF_Amp"> output array of IF_ampTx.</param>
        /// <returns>Pass/Fail</returns>
        public bool Set_BB_TxPsat(uint txTable, out uint SinVal, ref uint[] D_Attn, out uint DAC, ref uint[] IF_Amp)
        {
            // The outputs start at the preset error value and are then overwritten by the read
            // below.
            SinVal = DAC = resultError;
            string txTableStr = txTable.ToString();
            string cmdValue;
            try
            {
                // Captures the current Tx settings before anything changes, so the outputs
                // describe the state before this call. D_Attn needs at least two slots and IF_Amp
                // at least three.
                Get_BB_TxParameters(txTable, ref SinVal, ref D_Attn, ref DAC, ref IF_Amp);
                // The sine generator maximum is zeroed first, before the table row is
                // reprogrammed.
                chipCommand.regUint32MnemonicWrite(interfaceName, "PHY_TX.PHY_TX_SINGEN.PHY_TX_SINGEN_MAX.singen_max_val", 0);
                // Command values are comma-joined strings with the table row first; for row 3 this
                // sends '3,40'.
                cmdValue = txTableStr + ",40";
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_dac_fssel", cmdValue, out response);

                // Analog Tx is re-enabled after the DAC setting and before the IF stage writes,
                // which adds a 600 ms pause.
                Chip_BB_AFE.Set_Analog_Tx();

                // Stages 1, 2 and 3 of the IF Tx control for this row are each set to 15.
                cmdValue = txTableStr + ",1,15";
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", cmdValue, out response);

                cmdValue = txTableStr + ",2,15";
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", cmdValue, out response);

                cmdValue = txTableStr + ",3,15";
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", cmdValue, out response);

                // The row is forced by sending it with first field 0 and then 1, the same pair
                // that force_if_tx_table sends.
                cmdValue = "0," + txTableStr;
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", cmdValue, out response);

                cmdValue = "1," + txTableStr;
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", cmdValue, out response);
                // Manual predistortion attenuation is set last, with fixed values 128 and 128.
                // Set_BB_Tx_paramters sends the same command with the D_Attn values instead.
                cmdValue = "1,128,128";
                chipCommand.sendWMI_UTCommand("c", "hwd_phy_tx_predist_atten_man_config", cmdValue, out response);
            }
            catch (Exception e)
            {
                // Any exception returns false, and the outputs may already have been filled by the
                // read above.
                QSPRConsole_writeErrorConsole("Error" + e.Message);
                return false;
            }
            return true;
        }

        public bool Get_BB_TxParameters(uint txTable, ref uint SinVal, ref uint[] D_Attn, ref uint DAC, ref uint[] IF_Amp)
        {
            string txTableStr = txTable.ToString();


            try
            {

                // Array elements are passed as out arguments, so the caller must allocate D_Attn
                // and IF_Amp. A null or short array throws, and the method returns false.
                chipCommand.regUint32MnemonicRead(interfaceName, "PHY_TX.PHY_TX_ATTEN.PHY_TX_ATTEN_MANUAL.tx_atten_manual_i", out D_Attn[0]);
                chipCommand.regUint32MnemonicRead(interfaceName, "PHY_TX.PHY_TX_ATTEN.PHY_TX_ATTEN_MANUAL.tx_atten_manual_q", out D_Attn[1]);

                chipCommand.regUint32MnemonicRead(interfaceName, "PHY_TX.PHY_TX_SINGEN.PHY_TX_SINGEN_MAX.singen_max_val", out SinVal);

                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.IF_IFC_CTRL_1.caf_iftx_stg1_ctrl", out IF_Amp[0]);
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.IF_IFC_CTRL_1.caf_iftx_stg2_ctrl", out IF_Amp[1]);
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.IF_IFC_CTRL_1.caf_iftx_stg3_ctrl", out IF_Amp[2]);

                // The DAC is read last; values from earlier reads stay written if a later read
                // throws.
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.DAC_IFC_CTRL.caf_iqdacy_fssel", out DAC);


            }
            catch (Exception e)
            {
                QSPRConsole_writeErrorConsole("Error" + e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes Tx values in the layout that Get_BB_TxParameters fills. It uses the same commands
        /// as Set_BB_TxPsat with the caller's values, except that attenuation is sent before the
        /// DAC instead of last.
        /// </summary>
        public bool Set_BB_Tx_paramters(uint txTable, uint SinVal, ref uint[] D_Attn, uint DAC, ref uint[] IF_Amp)
        {
            string txTableStr = txTable.ToString();
            string cmdValue;
            try
            {
                chipCommand.regUint32MnemonicWrite(interfaceName, "PHY_TX.PHY_TX_SINGEN.PHY_TX_SINGEN_MAX.singen_max_val", SinVal);
                cmdValue = "1," + D_Attn[0].ToString() + "," + D_Attn[1].ToString();
                chipCommand.sendWMI_UTCommand("c", "hwd_phy_tx_predist_atten_man_config", cmdValue, out response);

                cmdValue = txTableStr + "," + DAC.ToString();
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_dac_fssel", cmdValue, out response);

                Chip_BB_AFE.Set_Analog_Tx();

                // IF stage values are appended directly, so IF_Amp needs at least three elements.
                // Row 2 with {5,6,7} sends '2,1,5', '2,2,6' and '2,3,7'.
                cmdValue = txTableStr + ",1," + IF_Amp[0];
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", cmdValue, out response);

                cmdValue = txTableStr + ",2," + IF_Amp[1];
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", cmdValue, out response);

                cmdValue = txTableStr + ",3," + IF_Amp[2];
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", cmdValue, out response);

                // The row is forced as in Set_BB_TxPsat: first field 0, then 1.
                cmdValue = "0," + txTableStr;
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", cmdValue, out response);

                cmdValue = "1," + txTableStr;
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", cmdValue, out response);


            }
            catch (Exception e)
            {
                QSPRConsole_writeErrorConsole("Error" + e.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// This function set Tx Work Mode
        /// </summary>
        /// <param name="typeWorkMode">Input value The mode Tx work for use.</param>
        /// <returns>Pass/Fail</returns>
        public bool Set_BB_Work_Mode(string typeWorkMode)
        {
            string response;
            try
            {
                // The match ignores case. An unrecognised mode does nothing and still returns
                // true, and a null mode throws into the catch.
                switch (typeWorkMode.ToUpper())
                {
                    case "TX":
                        {
                            // TX and RX run the AFE enable sequences, which catch their own
                            // errors. A failure there is logged, but this method still returns
                            // true.
                            Chip_BB_AFE.Set_Analog_Tx();
                            break;
                        }
                    case "RX":
                        {
                            Chip_BB_AFE.Set_Analog_Rx();
                            break;
                        }
                    case "TX_DC_CALIB":
                        {
                            // Each remaining mode sends one UT command with fixed arguments, and
                            // the reply is not checked.
                            chipCommand.sendWMI_UTCommand("9", "hwf_calib_vga_dc_entry", "0,0", out response);
                            break;
                        }
                    case "IF_LOOPBACK":
                        {
                            chipCommand.sendWMI_UTCommand("b", "hwm_analog_if_loopback", "1,0,63", out response);
                            break;
                        }
                    case "AM_DETECTOR":
                        {
                            chipCommand.sendWMI_UTCommand("9", "hwm_analog_amdet_loopback", "1,0,63", out response);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                QSPRConsole_writeErrorConsole("Error" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets RX VGA stage1 bias
        /// </summary>
        /// <returns>True or false depending on success of write</returns>
        public bool Set_Rx_VGA_stg1_bias(uint rx_gain_row, uint vga_index, uint vga_bias_val)
        {
            try
            {
                //Table row
                string cmdValue;
                string response;
                // The command is the row, VGA index and bias joined by commas; row 2, index 1,
                // bias 9 gives '2,1,9'.
                cmdValue = rx_gain_row.ToString() + "," + vga_index.ToString() + "," + vga_bias_val.ToString();
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_rx_table_config_vga_bias", cmdValue, out response);

                // Analog Rx is re-enabled after the table write, which adds a 600 ms pause.
                Chip_BB_AFE.Set_Analog_Rx();
            }
            catch (Exception)
            {
                // Exceptions return false here without writing to the error console.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets RX VGA stage1 fine bias, for I and Q channels
        /// </summary>
        /// <returns>True or false depending on success of write</returns>
        public bool Set_Rx_VGA_stg1_fine_bias(uint rx_gain_row, uint is_vga_q, uint stg1_fine_bias)
        {
            try
            {
                //Table row
                string cmdValue;
                string response;
                // The same fine bias is written twice for this row, with the second field 1 and
                // then 0.
                cmdValue = rx_gain_row.ToString() + ",1," + stg1_fine_bias.ToString(); ;
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_rx_table_config_vga_stg1_fine_bias", cmdValue, out response);

                cmdValue = rx_gain_row.ToString() + ",0," + stg1_fine_bias.ToString(); ;
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_rx_table_config_vga_stg1_fine_bias", cmdValue, out response);

                Chip_BB_AFE.Set_Analog_Rx();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets RX VGA stage1 bias and coarse bias
        /// </summary>
        /// <returns>True or false depending on success of write</returns>
        public bool Get_Rx_VGA_Values(out uint vga_bias_val, out uint stg1_fine_bias)
        {
            // Both outputs start at the preset error value; if the first read throws, neither is
            // updated.
            vga_bias_val = stg1_fine_bias = resultError;
            try
            {
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.RVGA_IFC_CTRL_4.caf_rvga_bias1", out vga_bias_val, true);
                // Only the I-channel fine bias field is read.
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.RVGA_IFC_CTRL_1.stg1_fine_bias_i", out stg1_fine_bias, true);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region RF

        /// <summary>
        /// This function enable Tx packet transmission
        /// </summary>
        /// <param name="numberPkts">The number of Packets to Transmit.</param>
        ///  /// <param name="silience">Separation Periode [micro seconds].</param>
        /// /// <param name="MCS">MCS index.</param>
        /// /// <param name="length">Payload [Bytes].</param>
        /// /// <returns>Pass/Fail</returns>
        public bool Set_Tx_transmitPackets(int numberPkts, double silience, uint MCS, int length)
        {
            try
            {
                // Tx is enabled in the PHY register file before the phone is asked to send
                // packets. MCS is cast to int for the phone call, and exceptions return false
                // without logging.
                chipCommand.sendWMI_UTCommand("c", "hwd_phy_rgf_tx_en", "1", out response);
                phone.FTM_WIGIG_TransmitPackets(numberPkts, silience, (int)MCS, length);
            }

            catch (Exception)
            {


                return false;
            }

            return true;
        }

        #endregion

        #region OTP

        /// <summary>
        /// This function writes to OTP
        /// </summary>
        /// <param name="rf_id">rfid.</param>
        /// /// <param name="xpm_bit_address">xpm address.</param>
        /// /// <param name="num_bytes">number of bytes to write.</param>
        /// /// <param name="verify">verify.</param>
        /// /// <param name="data_bytes">array of bytes.</param>
        /// /// <param name="status">OUT param status.</param>
        /// <returns>Pass/Fail</returns>
        public bool Set_OTP_Address(uint rf_id, uint xpm_bit_address, uint num_bytes, uint verify, string[] data_bytes, out uint status)
        {
            // status keeps 999 unless the reply parses as hex.
            status = 999;
            string response = "";
            try
            {               
                string strDatabytes = "";
                // Each byte gets a leading comma, so the format below appends the bytes right
                // after the last fixed field. An empty array adds nothing.
                foreach (string s in data_bytes)
                {
                    strDatabytes = strDatabytes + "," + s;
                }
                // X2 pads to at least two hex digits: 5 becomes '0x05', and 0x1A3 stays '0x1A3'.
                string strXpm_bit_address = "0x" + xpm_bit_address.ToString("X2");
                // For rf_id 1, address 0x10, 2 bytes, verify 1 and data {'0xAA','0xBB'}, this
                // gives '1,0,0,0,0x10,2,1,0,0,0,0xAA,0xBB'.
                string cmdValue = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}{10}", rf_id, 0, 0, 0, strXpm_bit_address, num_bytes, verify, 0, 0, 0, strDatabytes);
                chipCommand.sendWMICommand("RF_XPM_WRITE", cmdValue, out response);
                // The whole reply is parsed as base 16, which accepts a '0x' prefix. Any other
                // text throws, and the method returns false.
                status = Convert.ToUInt32(response, 16);
            }
            catch (Exception e)
            {
                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function gets OTP Address
        /// </summary>
        /// <param name="rf_id">rfid.</param>
        /// /// <param name="xpm_bit_address">xpm address.</param>
        /// /// <param name="num_bytes">number of bytes to write.</param>
        /// /// <param name="dataOTP">Out param OTP data.</param>
        /// <returns>Pass/Fail</returns>
        public bool Get_OTP_Address(uint rf_id, uint xpm_bit_address, uint num_bytes, out string dataOTP)
        {
            dataOTP = "";
            string response = "";
            try
            {
                string strXpm_bit_address = "0x" + xpm_bit_address.ToString("X2");
                // The read request uses the same leading fields as the write: rf_id, three zeros,
                // the address and the byte count.
                string cmdValue = string.Format("{0},{1},{2},{3},{4},{5}", rf_id, 0, 0, 0, strXpm_bit_address, num_bytes);
                chipCommand.sendWMICommand("RF_XPM_READ", cmdValue, out response);
                string[] splResult = response.Split(',');
                // The third comma field of the reply, the '-' separated byte list, is returned as
                // is. A reply with fewer fields throws and returns false.
                dataOTP = splResult[2];
                string[] splByteSeq = splResult[2].Split('-');
            }
            catch (Exception e)
            {
                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This function checks if OTP data is empty
        /// </summary>
        /// <param name="dataOTP">data form OTP .</param>
        /// /// <param name="Empty">Output param if OTP is Empty.</param>
        /// <returns>Pass/Fail</returns>
        public bool checkOTPEmpty(string dataOTP, out bool Empty)
        {
            // Starts true and becomes false on the first token that is not exactly '0x0'.
            Empty = true;
            try
            {
                string[] splByteSeq = dataOTP.Split('-');
                foreach (string s in splByteSeq)
                {
                    // The comparison is literal, so '0x00', '0' or '0X0' count as data. An empty
                    // dataOTP yields one empty token and so reports not empty.
                    if (s != "0x0")
                    {
                        Empty = false;
                    }
                }
            }
            catch (Exception e)
            {
                // A null dataOTP ends here with Empty still true and the method returning false.
                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }
        #endregion


        /// <summary>
        /// This function gets Initial temperature of BB and RF
        /// </summary>
        /// <param name="bb_init_temperature">Output param for BB temperature in index-0.</param>
        /// /// <param name="rf_init_temperature">Output param for BB temperature in index-0 and rest have RF temperatures.</param>
        /// <returns>Pass/Fail</returns>
        public bool chip_wmi_hw_sysapi_get_initial_temperatures(out uint bb_init_temperature, out uint[] rf_init_temperature)
        {
            // The BB output starts at 999, and the RF output is a fresh eight-slot array of zeros.
            bb_init_temperature = 999;
            rf_init_temperature = new uint[8];
            try
            {
                string response;
                chipCommand.sendWMI_UTCommand("a", "hw_sysapi_get_initial_temperatures", "1",out response);
                // In the reply, index 1 holds the BB value in hex and index 2 holds the RF values
                // joined by '-'.
                string[] output = response.Split(',');

                // '0x' is removed because HexNumber parsing rejects the prefix.
                bb_init_temperature = uint.Parse(output[1].Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);                
                string[] output1 = output[2].Split('-');
                int i = 0;
                // Fewer than eight RF values leave the rest at zero. More than eight throw and
                // return false with the first eight filled. For example, '0x1a-0x1b' fills 26 and
                // 27.
                foreach (string temp in output1)
                {
                    rf_init_temperature[i] = uint.Parse(temp.Replace("0x", string.Empty), System.Globalization.NumberStyles.HexNumber);
                    i++;
                }
            }
            catch(Exception e)
            {
                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }




        /// <summary>
        /// Update data in register of Rx edge table
        /// </summary>
        /// <param name="device_Id">Id of device for which register to be read</param>
        /// <param name="rxEdgeTbl">Register number of Rx Edge table</param> 
        /// <param name="rxEdgeValue">array of values of edges</param> 
        /// <returns>True or false depending on success or failure</returns>
        public bool updateRxEdgeTable(uint device_id, uint rxEdgeTbl, uint[] rxEdgeValue)
        {
            try
            {
                // The interface name here is the same "WDelegate-0" used by the
                // rest of the class.
                string intefaceName = "WDelegate-0";
                // Handles exactly two entries, iref1 and iref2, so rxEdgeValue needs at least two
                // elements.
                for (var i = 0; i < 2; i++)
                {
                    // The device and table numbers go inside the angle brackets: device 2, table
                    // 3, i 0 gives 'RFC_RGF.<2>.RX_ETYPE_TBL_.<3>.CFG_VEC.edge_iref1'.
                    string regEdgeStr = string.Format("RFC_RGF.<{0}>.RX_ETYPE_TBL_.<{1}>.CFG_VEC.edge_iref{2}", device_id, rxEdgeTbl, i + 1);
                    string regEdgeStrPwdn = string.Format("RFC_RGF.<{0}>.RX_ETYPE_TBL_.<{1}>.CFG_VEC.edge_iref{2}_pwdn", device_id, rxEdgeTbl, i + 1);
                    chipCommand.regUint32MnemonicWrite(intefaceName, regEdgeStr, rxEdgeValue[i], true);
                    // The power-down flag is the inverse of use: a zero value writes pwdn 1, and
                    // any nonzero value writes 0.
                    chipCommand.regUint32MnemonicWrite(intefaceName, regEdgeStrPwdn, (rxEdgeValue[i] > 0) ? 0x00U : 0x01U, true);
                }

                // The switch is on when either entry is nonzero. {0,5} writes iref1 0 with pwdn 1,
                // iref2 5 with pwdn 0, and swch 1; {0,0} writes swch 0.
                string regEdegSwchStr = string.Format("RFC_RGF.<{0}>.RX_ETYPE_TBL_.<{1}>.CFG_VEC.edge_swch", device_id, rxEdgeTbl);
                chipCommand.regUint32MnemonicWrite(intefaceName, regEdegSwchStr, 
                    (((rxEdgeValue[0] | rxEdgeValue[1]) > 0) ? 0x01U : 0x00U), true);

            }
            catch (Exception e)
            {
                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Update data in register of Rx Dtype table
        /// </summary>
        /// <param name="device_Id">Id of device for which register to be read</param>
        /// <param name="rxDtypeTbl">Register number of Rx Dtype table</param> 
        /// <param name="rxDtypeValue">array of values of Dtype entries</param> 
        /// <returns>True or false depending on success or failure</returns>
        public bool updateRxDtypeTable(uint device_id, uint rxDtypeTbl, uint[] rxDtypeValue)
        {
            try
            {
                string intefaceName = "WDelegate-0";
                // Same write pattern as updateRxEdgeTable, applied to the x4 iref fields of the
                // Dtype table; rxDtypeValue needs at least two elements.
                for (var i = 0; i < 2; i++)
                {
                    string regDtypeStr = string.Format("RFC_RGF.<{0}>.RX_DTYPE_TBL_.<{1}>.CFG_VEC.x4_iref{2}", device_id, rxDtypeTbl, i + 1);
                    string regDtypeStrPwdn = string.Format("RFC_RGF.<{0}>.RX_DTYPE_TBL_.<{1}>.CFG_VEC.x4_iref{2}_pwdn", device_id, rxDtypeTbl, i + 1);
                    chipCommand.regUint32MnemonicWrite(intefaceName, regDtypeStr, rxDtypeValue[i], true);
                    chipCommand.regUint32MnemonicWrite(intefaceName, regDtypeStrPwdn, (rxDtypeValue[i] > 0) ? 0x00U : 0x01U, true);
                }

                // x4_swch is 1 when either value is nonzero and 0 when both are zero.
                string regDtypeSwchStr = string.Format("RFC_RGF.<{0}>.RX_DTYPE_TBL_.<{1}>.CFG_VEC.x4_swch",device_id, rxDtypeTbl);
                chipCommand.regUint32MnemonicWrite(intefaceName, regDtypeSwchStr,
                    (((rxDtypeValue[0] | rxDtypeValue[1]) > 0) ? 0x01U : 0x00U), true);
            }
            catch (Exception e)
            {
                QSPRConsole_writeErrorConsole("Error:" + e.Message);
                return false;
            }
            return true;
        }

        #region Chip_AFE_Helper
        /// <summary>
        /// Nested helper with its own copy of the preset error value and interface name.
        /// Chip_functions holds one instance and calls its analog enable methods.
        /// </summary>
        public class AFE : WiGig_Common_Helper
        {
            private uint resultError = 12345678;
            private string intefaceName = "WDelegate-0";
            /// <summary>
            /// Write value to Tx table
            /// </summary>
            /// <param name="tx_table">Tx Table row</param>
            /// <param name="result">OUT Param</param>
            /// <returns>True or false depending on success of write</returns>
            public bool force_if_tx_table(uint tx_table, out uint result)
            {

                // result keeps 999 if a command throws before the read-back is parsed.
                result = 999;
                try
                {
                    string Response;
                    //if CIF write 
                    chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "0," + tx_table.ToString(), out Response);
                    chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "1," + tx_table.ToString(), out Response);
                    chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_val_get", "1", out Response);

                    //Check the response key 
                    string[] splResult = Response.Split(',');
                    // The second comma field of the read-back is parsed into result. A mismatch
                    // with tx_table is only logged, so the method still returns true.
                    result = Convert.ToUInt32(splResult[1], 16);
                    if (ParseHexString(splResult[1]) != tx_table)
                    {
                        QSPRConsole_writeErrorConsole("Error: write to tx_table=" + tx_table.ToString() + " , but get tx_table=" + splResult[1]);

                    }
                }


                catch (Exception e)
                {

                    QSPRConsole_writeErrorConsole("Error: " + e.Message);
                    return false;
                }
                return true;
            }


            /// <summary>
            /// Enables Analog Tx
            /// </summary>
            /// <returns>True or false depending on success of write</returns>
            public bool Set_Analog_Tx()
            {
                try
                {
                    string response;
                    // Sends the Tx command with first field 0 and then 1, then blocks for 600 ms
                    // before returning.
                    chipCommand.sendWMI_UTCommand("b", "hwm_analog_tx", "0,0", out response);
                    chipCommand.sendWMI_UTCommand("b", "hwm_analog_tx", "1,0", out response);
                    Thread.Sleep(600);
                }
                catch (Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error: " + e.Message);
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Enables Analog Rx
            /// </summary>
            /// <returns>True or false depending on success of write</returns>
            public bool Set_Analog_Rx()
            {
                try
                {
                    string response;
                    // Same sequence as Set_Analog_Tx for the Rx path, also blocking for 600 ms.
                    chipCommand.sendWMI_UTCommand("b", "hwm_analog_rx", "0,0", out response);
                    chipCommand.sendWMI_UTCommand("b", "hwm_analog_rx", "1,0", out response);
                    Thread.Sleep(600);
                }
                catch (Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error: " + e.Message);
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Set's Gain Control
            /// </summary>
            /// <param name="gain">Value of Gain Control</param>
            /// <param name="txTable">Tx Table</param>
            /// <returns>True or false depending on success of write</returns>
            public bool Set_xIF_GainControl(ref int gain, uint txTable, out uint result)
            {
                // result is later filled by the read-back inside force_if_tx_table.
                result = resultError;
                try
                {
                    string response;

                    // Accepts a gain given either as -6, -12 or -18 or as the codes 4, 6 or 7, and
                    // converts it to the code that is written. 0 and any unlisted value become 0.
                    // For example, -12 sets gain to 6 and sends 'row,6', and the caller sees 6
                    // through the ref parameter.
                    switch (gain)
                    {
                        case 0:
                            gain = 0;
                            break;
                        case -6:
                        case 4:
                            gain = 4;
                            break;
                        case -12:
                        case 6:
                            gain = 6;
                            break;
                        case 7:
                        case -18:
                            gain = 7;
                            break;
                        default:
                            gain = 0;
                            break;
                    }
                    //tx table index
                    chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_xif_gain", txTable.ToString() + "," + gain.ToString(), out response);

                    //if CIF write 
                    force_if_tx_table(txTable, out result);
                }
                catch (Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Gets XIF backoff value
            /// </summary>
            /// <param name="readXIF">Out param Actual XIF backoff value</param>
            /// <param name="gainXIF">Out param gain XIF backoff value</param>
            /// <returns>True or false depending on success of write</returns>
            public bool Get_xIF_GainControl(out uint readXIF, out int gainXIF)
            {
                // readXIF keeps the preset error value if the read throws, and gainXIF stays 0.
                readXIF = resultError;
                gainXIF = 0;
                try
                {
                    chipCommand.regUint32MnemonicRead(intefaceName, "CAF_RGF.ABIF_IFC_RO.LO_IFC_CTRL_0.caf_7p5_xif_gc", out readXIF, true);

                    // The inverse of the mapping in Set_xIF_GainControl: code 4 gives -6, 6 gives
                    // -12 and 7 gives -18, while 0 and any other code give 0.
                    switch (readXIF)
                    {
                        case 0:
                            gainXIF = 0;
                            break;
                        case 4:
                            gainXIF = -6;
                            break;
                        case 6:
                            gainXIF = -12;
                            break;
                        case 7:
                            gainXIF = -18;
                            break;
                        default:
                            gainXIF = 0;
                            break;
                    }
                }
                catch (Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Sets gain control bias
            /// </summary>
            /// <param name="bias">Value of bias</param>
            /// <returns>True or false depending on success of write</returns>
            public bool Set_GainControl_Bias(uint bias, out uint result)
            {
                result = resultError;
                try
                {
                    // Writes the bias unchanged to the LO stage 2 Tx-mode control field, with no
                    // range check.
                    chipCommand.regUint32MnemonicWrite(intefaceName, "CAFE_RGF.S_LO_CONTROL.LO_BIAS_CTRL_TX_MODE_1.lo_7p5_stg2_ctrl_tx_mode", bias, true);
                }
                catch (Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Gets gain control bias
            /// </summary>
            /// <param name="readXIF">Out param Actual gain control bias</param>
            /// <returns>True or false depending on success of write</returns>
            public bool Get_GainControl_Bias(out uint readXIF)
            {
                readXIF = resultError;
                try
                {
                    // The value is returned as read from the read-only interface control register.
                    chipCommand.regUint32MnemonicRead(intefaceName, "CAF_RGF.ABIF_IFC_RO.LO_IFC_CTRL_0.caf_7p5_stg2_ctrl", out readXIF, true);
                }
                catch (Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Sets gain control ctrl
            /// </summary>
            /// <param name="ctrl">Value of ctrl</param>
            /// <returns>True or false depending on success of write</returns>
            public bool Set_GainControl_Ctrl(uint ctrl, out uint result)
            {
                result = resultError;
                try
                {
                    // Set_GainControl_Ctrl writes and Get_GainControl_Ctrl reads the same spare
                    // register field, so a write can be checked by reading it back.
                    chipCommand.regUint32MnemonicWrite(intefaceName, "CAF_RGF.S_ANA_SPARE.CAF_COMMON_SPARE_0.lo_7p5_gc_ctrl", ctrl, true);
                }
                catch (Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Gets gain control ctrl
            /// </summary>
            /// <param name="readXIF">Out param Actual gain control ctrl</param>
            /// <returns>True or false depending on success of write</returns>
            public bool Get_GainControl_Ctrl(out uint readXIF)
            {
                readXIF = resultError;
                try
                {
                    chipCommand.regUint32MnemonicRead(intefaceName, "CAF_RGF.S_ANA_SPARE.CAF_COMMON_SPARE_0.lo_7p5_gc_ctrl", out readXIF, true);
                }
                catch (Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }


        }
        #endregion

        #region PHY_Helper
        public class PHY
        {
            private uint resultError = 12345678;
            private string intefaceName = "WDelegate-0";
        }
        #endregion

        #region LO_Helper
        public class LO : WiGig_Common_Helper
        {
            private uint resultError = 12345678;
            private string intefaceName = "WDelegate-0";
            /// <summary>
            /// Static, so every LO instance shares this one command object, and the LO methods send
            /// through it.
            /// </summary>
            private static WiGig_Chip_Command chipCommand = new WiGig_Chip_Command();


            /// <summary>
            /// Write to FS Power
            /// </summary>
            /// <param name="OnOff">Value to write: 1 to power down and 0 to power up.</param>
            /// <param name="readOnOff">out parameter.</param>
            /// <returns>Pass/Fail</returns>
            public bool FS_power_downUp(uint OnOff, out uint readOnOff)
            {
                readOnOff = resultError;
                try
                {
                    // OnOff is written unchanged, so any value the register field accepts passes
                    // through.
                    chipCommand.regUint32MnemonicWrite(intefaceName, "CAFE_RGF.S_SXD_CONTROL.COMMON_DOMAIN_CONTROL.COMMON_DOMAIN_TX_MODE.sxd_com_domain_tx_mode_7p5_stg2_pwdn", OnOff, true);
                }
                catch (Exception e)
                {

                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Get PPM value from the chip
            /// </summary>
            /// <param name="readPPMcap">PPM value output.</param>

            /// <returns>Pass/Fail</returns>
            public bool Get_PPM_Capcitor(out uint readPPMcap)
            {
                // readPPMcap stays at the preset error value when the read throws.
                readPPMcap = resultError;
                try
                {
                    // Reads the same oscillator control field that Set_PPM_Capcitor writes.
                    chipCommand.regUint32MnemonicRead(intefaceName, "CAFE_RGF.S_OSC_CONTROL.OSC_TB_CTRL.osc_ctrl", out readPPMcap, true);
                }
                catch (Exception e)
                {

                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// This function set PPM value
            /// </summary>
            /// <param name="value">PPM value.</param>

            /// <returns>Pass/Fail</returns>
            public bool Set_PPM_Capcitor(uint value, out uint result)
            {

                result = 999;
                try
                {
                    // Writes the value and reads it back into result. A failed read-back leaves
                    // result at the preset error value, and this method still returns true.
                    chipCommand.regUint32MnemonicWrite(intefaceName, "CAFE_RGF.S_OSC_CONTROL.OSC_TB_CTRL.osc_ctrl", value, true);
                    Get_PPM_Capcitor(out result);
                }
                catch(Exception e)
                {
                    QSPRConsole_writeErrorConsole("Error:" + e.Message);
                    return false;
                }

                return true;
            }


        }
        #endregion
    }
}
