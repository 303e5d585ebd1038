/*
 * Reads chip identity and status and adjusts baseband, analog, OTP and RF table settings. It does
 * this through Chip_Command (WMI commands, unit-test commands and register mnemonic reads and
 * writes) and through the shared Phone instance (raw address reads, mnemonic reads, packet
 * transmit). Most public methods put a sentinel into their outputs first, catch any exception,
 * usually log it to the error console, and return false, so callers must check the bool before
 * trusting outputs. Tx and Rx table changes end by re-entering analog Tx or Rx mode through the
 * nested AFE helper, which waits 600 ms each time. Settings captured by Get_BB_TxParameters can be
 * written back later with Set_BB_Tx_paramters.
 */
using System;
using Microsoft.Win32;
using System.Linq;
using System.Net.NetworkInformation;
using System.Globalization;
using System.Threading;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    /// <summary>
    /// Each instance has its own Chip_Command and its own AFE helper, which has a separate
    /// Chip_Command. The Phone is the library's shared instance, so every Chip_functions object
    /// talks to the same phone connection.
    /// </summary>
    public class Chip_functions
    {
        public Chip_Command chipCommand = new Chip_Command();
        private Chip_Command.WMI_Command.drivers WMICommand_drivers = new Chip_Command.WMI_Command.drivers();
        /// <summary>
        /// Static, so one console writer serves all instances of this class.
        /// </summary>
        private static QSPR_Console QSPRConsole = new QSPR_Console();
        private QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
        /// <summary>
        /// Used after Tx or Rx table writes to re-enter analog Tx or Rx mode.
        /// </summary>
        Chip_functions.AFE Chip_BB_AFE = new Chip_functions.AFE();
        /// <summary>
        /// Written into outputs before a read is attempted, so a read that throws leaves this value
        /// beside a false return.
        /// </summary>
        private uint resultError = 12345678;
        /// <summary>
        /// Interface name passed to every mnemonic read and write made by this class.
        /// </summary>
        string interfaceName = "WDelegate-0";
        /// <summary>
        /// Shared sink for replies in methods that declare no local of their own, so it only ever
        /// holds the latest reply.
        /// </summary>
        private string response;

        private uint result;

        /// <summary>
        /// Tries the WMI MAC request first and falls back to raw register reads only when that
        /// reply does not yield six byte tokens. If the WMI command itself throws, the fallback is
        /// skipped and the method returns false.
        /// </summary>
        public bool Get_MAC_Address(out string MAC_Address)
        {
            MAC_Address ="";
            string response = "";

            try
            {
                chipCommand.sendWMICommand("MAC_ADDR_REQ", "1", out response);
                // The reply's first comma field holds dash-separated bytes. For example
                // "0x0-0x3-0x7f-0xa-0x12-0x34,..." gives the tokens 00, 03, 7f, 0a, 12, 34 after
                // "0x" is stripped and single digits are zero-padded.
                string[] ResArray = response.Split(',');
                ResArray = ResArray[0].Split('-');
                string[] formated_MAC_Address = ResArray.Select(str =>
                                                {
                                                    str = str.Replace("0x","");
                                                    if(str.Length < 2)
                                                        str = "0" + str;
                                                    return str;
                                                }).ToArray();
                // Any token count other than six sets the "-1" marker that selects the register
                // fallback below.
                if(formated_MAC_Address.Length == 6)
                {
                    // Tokens are joined with their case as received, e.g. "0x00037f0a1234".
                    // Substring(0, 2) drops anything after the first two characters of the last
                    // token.
                    MAC_Address = "0x" + formated_MAC_Address[0] + formated_MAC_Address[1] + formated_MAC_Address[2] + formated_MAC_Address[3] + formated_MAC_Address[4] + formated_MAC_Address[5].Substring(0, 2);
                }
                else
                {
                    MAC_Address = "-1";
                }

                // Fallback: takes bytes 2 and 3 of the first word, then bytes 0 to 3 of the
                // second, lowest byte first, each as two hex digits. For example MAC_2B =
                // 0xBBAA0000 and MAC_2B2 = 0x44332211 give "0xAABB11223344". Unlike the WMI path,
                // this result is always uppercase.
                if (MAC_Address == "-1")
                {
                   UInt32 addr = 0x908000;
                   UInt32 MAC_2B = phone.FTM_WIGIG_Read(addr);

                   addr = 0x908004;
                   UInt32 MAC_2B2 = phone.FTM_WIGIG_Read(addr);

                   addr = 0x90808;

                   string MACAddress = ((MAC_2B & 0x00FF0000) >> 16).ToString("x2");
                   MACAddress += ((MAC_2B & 0xFF000000) >> 24).ToString("x2");

                   MACAddress += ((MAC_2B2 & 0x000000FF) >> 0).ToString("x2");
                   MACAddress += ((MAC_2B2 & 0x0000FF00) >> 8).ToString("x2");
                   MACAddress += ((MAC_2B2 & 0x00FF0000) >> 16).ToString("x2");
                   MACAddress += ((MAC_2B2 & 0xFF000000) >> 24).ToString("x2");

                   MAC_Address = "0x" + MACAddress.ToUpper();
                }
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the firmware rf_status field directly through the Phone by mnemonic. It echoes the
        /// read to the devmon console as an "r &lt;mnemonic&gt;" line with the value.
        /// </summary>
        public bool Get_RFIC_Status(out uint RFIC_Status)
        {
            RFIC_Status = resultError;
            bool writeConsole = true;

            try
            {
                string mnemonicName = "FW.g_fw_dedicated_registers.fw_dedicated_registers_s.fw_dedicated_registers_s.rf_status";
                RFIC_Status = phone.FTM_WIGIG_MnemonicRead(interfaceName, mnemonicName);

                if (writeConsole == true)
                    QSPRConsole.writeDevmonConsole("r " + mnemonicName, RFIC_Status.ToString());
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the endpoint link-speed debug field. portType keeps the sentinel if the read
        /// throws.
        /// </summary>
        public bool Get_PCI_Port_Type(out uint portType)
        {
            portType = resultError;
            try
            {
                chipCommand.regUint32MnemonicRead(interfaceName, "PCIE_EXT.EXT.PCIE_EXT_PCIE_EXT_EP_DEBUG_0.ep_link_speed", out portType, true);
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both outputs start at 0, not at the sentinel. The FW word is read before the BL word,
        /// and each is logged with its address. The (int) cast means values above int.MaxValue
        /// appear negative in the log.
        /// </summary>
        public bool Get_FW_BL_Ver(out uint FW, out uint BL)
        {
            FW = BL = 0;
            try
            {
                UInt32 BL_addr = 0x880A0C;
                UInt32 FW_addr = 0x880A38;

                FW = phone.FTM_WIGIG_Read(FW_addr);
                QSPRConsole.readRegisterDevmonConsole(FW_addr, (int)FW);
                BL = phone.FTM_WIGIG_Read(BL_addr);
                QSPRConsole.readRegisterDevmonConsole(BL_addr, (int)BL);
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Saves the current Tx settings into the caller's variables first, then overwrites them:
        /// sine generator max 0, DAC fssel 40 in the given table, all three IF stages at 15, the
        /// table index forced, and predistortion attenuation 128/128. The saved values can be
        /// handed back to Set_BB_Tx_paramters to restore the previous state. D_Attn needs at least
        /// two elements and IF_Amp at least three.
        /// </summary>
        public bool Set_BB_TxPsat(uint txTable, out uint SinVal, ref uint[] D_Attn, out uint DAC, ref uint[] IF_Amp)
        {
            // Sentinels only; the snapshot on the next call replaces them when its reads succeed.
            SinVal = DAC = resultError;
            string index = txTable.ToString();
            try
            {
                Get_BB_TxParameters(txTable, ref SinVal, ref D_Attn, ref DAC, ref IF_Amp);

                chipCommand.regUint32MnemonicWrite(interfaceName, "PHY_TX.PHY_TX_SINGEN.PHY_TX_SINGEN_MAX.singen_max_val", 0, false);

                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_dac_fssel", index + ",40", out response);
                // Re-enters analog Tx after the fssel change, which adds the AFE's 600 ms wait.
                Chip_BB_AFE.Set_Analog_Tx();

                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", index + ",1,15", out response);
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", index + ",2,15", out response);
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", index + ",3,15", out response);

                // Force mode is sent with 0 and then 1 for the same table index, the same pair
                // AFE.force_if_tx_table sends.
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "0," + index, out response);
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "1," + index, out response);
                chipCommand.sendWMI_UTCommand("c", "hwd_phy_tx_predist_atten_man_config", "1,128,128", out response);
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fills caller-allocated arrays in place: D_Attn[0..1] with the I/Q manual attenuation and
        /// IF_Amp[0..2] with the three IF stage controls. SinVal and DAC are filled from the sine
        /// generator and fssel fields. The IF and DAC values come from CAF_RGF read-only fields.
        /// Reads run in order and stop at the first exception, so later outputs keep whatever they
        /// held before.
        /// </summary>
        public bool Get_BB_TxParameters(uint txTable, ref uint SinVal, ref uint[] D_Attn, ref uint DAC, ref uint[] IF_Amp)
        {
            string index = txTable.ToString();
            try
            {
                chipCommand.regUint32MnemonicRead(interfaceName, "PHY_TX.PHY_TX_ATTEN.PHY_TX_ATTEN_MANUAL.tx_atten_manual_i", out D_Attn[0], false);
                chipCommand.regUint32MnemonicRead(interfaceName, "PHY_TX.PHY_TX_ATTEN.PHY_TX_ATTEN_MANUAL.tx_atten_manual_q", out D_Attn[1], false);
                chipCommand.regUint32MnemonicRead(interfaceName, "PHY_TX.PHY_TX_SINGEN.PHY_TX_SINGEN_MAX.singen_max_val", out SinVal, false);

                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.IF_IFC_CTRL_1.caf_iftx_stg1_ctrl", out IF_Amp[0], false);
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.IF_IFC_CTRL_1.caf_iftx_stg2_ctrl", out IF_Amp[1], false);
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.IF_IFC_CTRL_1.caf_iftx_stg3_ctrl", out IF_Amp[2], false);
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.DAC_IFC_CTRL.caf_iqdacy_fssel", out DAC, false);
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error" + Exc.Message);
                return false;
            }
            return true;

        }
        /// <summary>
        /// Writes back values in the layout Get_BB_TxParameters produces. The sine max comes first,
        /// then the I/Q attenuation through the predistortion command (leading 1), then fssel
        /// followed by analog Tx re-entry, the three IF stages, and finally the forced table index.
        /// Example: txTable 2 with IF_Amp {5,6,7} sends "2,1,5", "2,2,6" and "2,3,7".
        /// </summary>
        public bool Set_BB_Tx_paramters(uint txTable, uint SinVal, ref uint[] D_Attn, uint DAC, ref uint[] IF_Amp)
        {
            string index = txTable.ToString();
            try
            {
                chipCommand.regUint32MnemonicWrite(interfaceName, "PHY_TX.PHY_TX_SINGEN.PHY_TX_SINGEN_MAX.singen_max_val", SinVal, false);

                chipCommand.sendWMI_UTCommand("c", "hwd_phy_tx_predist_atten_man_config", "1," + D_Attn[0].ToString() + "," + D_Attn[1].ToString(), out response);

                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_dac_fssel", index + "," + DAC.ToString(), out response);
                Chip_BB_AFE.Set_Analog_Tx();

                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", index + ",1," + IF_Amp[0], out response);
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", index + ",2," + IF_Amp[1], out response);
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_iftx_ctrl", index + ",3," + IF_Amp[2], out response);

                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "0," + index, out response);
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "1," + index, out response);
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// The mode match ignores case, so "tx" and "TX" behave alike. A string that matches no
        /// case sends nothing and still returns true. A null string throws inside the try and
        /// returns false. The AFE methods catch and log their own failures, so a failed TX or RX
        /// switch still returns true here.
        /// </summary>
        public bool Set_BB_Work_Mode(string typeWorkMode)
        {
            string response;
            try
            {
                switch (typeWorkMode.ToUpper())
                {
                    case "TX":
                        Chip_BB_AFE.Set_Analog_Tx();
                        break;
                    case "RX":
                        Chip_BB_AFE.Set_Analog_Rx();
                        break;
                    case "TX_DC_CALIB":
                        chipCommand.sendWMI_UTCommand("9", "hwf_calib_vga_dc_entry", "0,0", out response);
                        break;
                    case "IF_LOOPBACK":
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_if_loopback", "1,0,63", out response);
                        break;
                    case "AM_DETECTOR":
                        chipCommand.sendWMI_UTCommand("9", "hwm_analog_amdet_loopback", "1,0,63", out response);
                        break;

                }
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error" + Exc.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends "row,index,bias" (row 3, index 1, bias 20 gives "3,1,20") and then re-enters
        /// analog Rx, which waits 600 ms. Exceptions return false without logging.
        /// </summary>
        public bool Set_Rx_VGA_stg1_bias(uint rx_gain_row, uint vga_index, uint vga_bias_val)
        {
            try
            {
                string response;
                string arguments = rx_gain_row.ToString() + "," + vga_index.ToString() + "," + vga_bias_val.ToString();
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_rx_table_config_vga_bias", arguments, out response);

                Chip_BB_AFE.Set_Analog_Rx();

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes the same fine bias twice for the row, once with 1 and once with 0 as the second
        /// field. Row 2 with bias 5 sends "2,1,5" and then "2,0,5". Analog Rx is then re-entered.
        /// </summary>
        public bool Set_Rx_VGA_stg1_fine_bias(uint rx_gain_row, uint is_vga_q, uint stg1_fine_bias)
        {
            try
            {
                string response;
                string arguments = rx_gain_row.ToString() + ",1," + stg1_fine_bias.ToString();
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_rx_table_config_vga_stg1_fine_bias", arguments, out response);

                arguments = rx_gain_row.ToString() + ",0," + stg1_fine_bias.ToString();
                chipCommand.sendWMI_UTCommand("c", "hwd_abif_rx_table_config_vga_stg1_fine_bias", arguments, out response);

                Chip_BB_AFE.Set_Analog_Rx();

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the stage-1 bias and fine-bias status fields. Both keep the sentinel when the
        /// first read throws; only stg1_fine_bias keeps it when the second read throws.
        /// </summary>
        public bool Get_Rx_VGA_Values(out uint vga_bias_val, out uint stg1_fine_bias)
        {
            vga_bias_val = stg1_fine_bias = resultError;
            try
            {
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.RVGA_IFC_CTRL_4.caf_rvga_bias1", out vga_bias_val, true);
                chipCommand.regUint32MnemonicRead(interfaceName, "CAF_RGF.ABIF_IFC_RO.RVGA_IFC_CTRL_1.stg1_fine_bias_i", out stg1_fine_bias, true);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Enables PHY Tx through a unit-test command before asking the Phone to send packets. MCS
        /// is cast to int for the Phone call. Failures return false without logging.
        /// </summary>
        public bool Set_Tx_transmitPackets(int numberPkts, double silience, uint MCS, int length)
        {
            try
            {
                chipCommand.sendWMI_UTCommand("c", "hwd_phy_rgf_tx_en", "1", out response);
                phone.FTM_WIGIG_TransmitPackets(numberPkts, silience, (int)MCS, length);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Continuous packets at mcs for the Tx measurements; sector -1 keeps the Tx sector that
        /// is set. The Tx level comes from the gain row already set, so power is not sent.
        /// </summary>
        public bool Set_Tx_transmitPackets(int sector, double power, uint mcs)
        {
            // Runs outside any try, so an exception from this command propagates to the caller. A
            // false reply returns false before any packet is sent.
            if (sector >= 0 && !chipCommand.sendWMI_UTCommand("c", "hwd_rfc_tx_sectgain_on", sector + ",0,0", out response))
                return false;
            return Set_Tx_transmitPackets(0, 5, mcs, 4096);
        }
        /// <summary>
        /// Builds ten fixed fields and then appends the data bytes, each prefixed by a comma.
        /// Example: rf_id 1, address 26, 2 bytes, verify 1 and data {"0x12","0x34"} give
        /// "1,0,0,0,0x1A,2,1,0,0,0,0x12,0x34". With no data bytes, only the ten fields are sent.
        /// </summary>
        public bool Set_OTP_Address(uint rf_id, uint xpm_bit_address, uint num_bytes, uint verify, string[] data_bytes, out uint status)
        {
            status = 999;
            string response = "";
            try
            {
                string data = "";
                foreach (string val in data_bytes)
                {
                    data += "," + val;
                }
                // "X2" pads to at least two uppercase hex digits; addresses above 255 produce more
                // digits.
                string strBitMaskAddress = "0x" + xpm_bit_address.ToString("X2");
                //! set the RF_XPM_WRITE
                string arguments = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}{10}", rf_id, 0, 0, 0, strBitMaskAddress , num_bytes, verify, 0, 0, 0, data);
                chipCommand.sendWMICommand("RF_XPM_WRITE", arguments, out response);

                //! parse WMI
                status = Convert.ToUInt32(response, 16);

            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends "rf_id,0,0,0,address,count" and returns the third comma field of the reply
        /// unchanged, e.g. "0x12-0x34". A reply with fewer than three fields throws, leaving
        /// dataOTP empty and returning false.
        /// </summary>
        public bool Get_OTP_Address(uint rf_id, uint xpm_bit_address, uint num_bytes, out string dataOTP)
        {
            dataOTP = "";
            string response = "";
            try
            {
                string strBitMaskAddress = "0x" + xpm_bit_address.ToString("X2");
                //! set the RF_XPM_READ
                string arguments = string.Format("{0},{1},{2},{3},{4},{5}", rf_id, 0, 0, 0, strBitMaskAddress, num_bytes);
                chipCommand.sendWMICommand("RF_XPM_READ", arguments, out response);

                //! parse WMI
                string[] ResArray = response.Split(',');
                dataOTP = ResArray[2];
                ResArray = ResArray[2].Split('-');
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reports empty only if every dash-separated token is exactly "0x0". The comparison is on
        /// text, so "0x00" or "0X0" counts as data. "0x0-0x0" gives true and "0x0-0x1" gives false.
        /// An empty string yields one empty token and therefore false. A null string throws,
        /// returning false with Empty left true.
        /// </summary>
        public bool checkOTPEmpty(string dataOTP, out bool Empty)
        {
            Empty = true;
            try
            {
                string[] data = dataOTP.Split('-');
                foreach (string val in data)
                {
                    if (val!="0x0")
                    {
                        Empty = false;
                    }
                }
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reply field 1 is the BB temperature and field 2 holds dash-separated RF temperatures,
        /// all parsed as hex after removing "0x". The RF array always has eight slots: fewer tokens
        /// leave zeros, and a ninth token throws after the first eight are filled, so the method
        /// returns false.
        /// </summary>
        public bool chip_wmi_hw_sysapi_get_initial_temperatures(out uint bb_init_temperature, out uint[] rf_init_temperature)
        {
            bb_init_temperature = 999;
            rf_init_temperature = new uint[8];
            string response;
            try
            {
                chipCommand.sendWMI_UTCommand("a", "hw_sysapi_get_initial_temperatures", "1", out response);
                string[] ResArray = response.Split(',');
                //! BB Temperature
                bb_init_temperature = UInt32.Parse(ResArray[1].Replace("0x", string.Empty), NumberStyles.HexNumber);
                ResArray = ResArray[2].Split('-');
                int i = 0;
                foreach(string val in ResArray)
                {
                    rf_init_temperature[i] = UInt32.Parse(val.Replace("0x",string.Empty), NumberStyles.HexNumber);
                    i++;
                }

            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// For each of the two values it writes edge_iref1 or edge_iref2, then the matching _pwdn
        /// flag: 1 when the value is 0, otherwise 0. edge_swch is set to 1 when either value is
        /// nonzero. Example: device 2, table 5 and values {0,7} write &lt;2&gt;/&lt;5&gt; iref1=0,
        /// iref1_pwdn=1, iref2=7, iref2_pwdn=0 and swch=1. rxEdgeValue needs at least two elements.
        /// </summary>
        public bool updateRxEdgeTable(uint device_id, uint rxEdgeTbl, uint[] rxEdgeValue)
        {
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    string mnemonic = string.Format("RFC_RGF.<{0}>.RX_ETYPE_TBL_.<{1}>.CFG_VEC.edge_iref{2}", device_id, rxEdgeTbl, i + 1);
                    string mnemonic_pwdn = string.Format("RFC_RGF.<{0}>.RX_ETYPE_TBL_.<{1}>.CFG_VEC.edge_iref{2}_pwdn", device_id, rxEdgeTbl, i + 1);
                    chipCommand.regUint32MnemonicWrite(interfaceName, mnemonic, rxEdgeValue[i], true);
                    chipCommand.regUint32MnemonicWrite(interfaceName, mnemonic_pwdn, rxEdgeValue[i] > 0 ? (uint)0 : (uint)1, true);
                }
                string mnemonic_switch = string.Format("RFC_RGF.<{0}>.RX_ETYPE_TBL_.<{1}>.CFG_VEC.edge_swch", device_id, rxEdgeTbl);
                chipCommand.regUint32MnemonicWrite(interfaceName, mnemonic_switch, (rxEdgeValue[0]|rxEdgeValue[1]) > 0 ? (uint)1 : (uint)0, true);
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same write sequence and power-down rule as updateRxEdgeTable, applied to the x4_iref1/2,
        /// pwdn and x4_swch fields of the D-type table.
        /// </summary>
        public bool updateRxDtypeTable(uint device_id, uint rxDtypeTbl, uint[] rxDtypeValue)
        {
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    string mnemonic = string.Format("RFC_RGF.<{0}>.RX_DTYPE_TBL_.<{1}>.CFG_VEC.x4_iref{2}", device_id, rxDtypeTbl, i + 1);
                    string mnemonic_pwdn = string.Format("RFC_RGF.<{0}>.RX_DTYPE_TBL_.<{1}>.CFG_VEC.x4_iref{2}_pwdn", device_id, rxDtypeTbl, i + 1);
                    chipCommand.regUint32MnemonicWrite(interfaceName, mnemonic, rxDtypeValue[i], true);
                    chipCommand.regUint32MnemonicWrite(interfaceName, mnemonic_pwdn, rxDtypeValue[i] > 0 ? (uint)0 : (uint)1, true);
                }
                string mnemonic_switch = string.Format("RFC_RGF.<{0}>.RX_DTYPE_TBL_.<{1}>.CFG_VEC.x4_swch", device_id, rxDtypeTbl);
                chipCommand.regUint32MnemonicWrite(interfaceName, mnemonic_switch, (rxDtypeValue[0] | rxDtypeValue[1]) > 0 ? (uint)1 : (uint)0, true);
            }
            catch (Exception Exc)
            {
                QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                return false;
            }
            return true;
        }
        #region "Base Classes"
        
            /// <summary>
            /// Holds fields only and declares no methods.
            /// </summary>
            public class PHY
            {
                public Chip_Command chipCommand = new Chip_Command();
                private uint resultError = 12345678;
                private string intefaceName = "WDelegate-0";
                private static QSPR_Console QSPRConsole = new QSPR_Console();

            }
            /// <summary>
            /// Keeps its own Chip_Command and interface name, separate from the enclosing class's
            /// instance.
            /// </summary>
            public class AFE
            {
                public Chip_Command chipCommand = new Chip_Command();
                uint resultError = 12345678;
                string intefaceName = "WDelegate-0";
                private static QSPR_Console QSPRConsole = new QSPR_Console();
                /// <summary>
                /// Forces the table index (mode 0, then mode 1) and reads the forced value back.
                /// Field 1 of the reply is parsed as hex into result. A mismatch with tx_table is
                /// logged but still returns true, so callers must compare result themselves to
                /// detect it.
                /// </summary>
                public bool force_if_tx_table(uint tx_table, out uint result)
                {
                    result = 999;
                    try
                    {
                        string response;
                        chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "0," + tx_table.ToString(), out response);
                        chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_mode", "1," + tx_table.ToString(), out response);

                        // get value for debug
                        chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_index_force_val_get", "1", out response);
                        string[] ResArray = response.Split(',');

                        result = Convert.ToUInt32(ResArray[1], 16);
                        if (General.ParseHexString(ResArray[1]) != tx_table)
                        {
                            QSPRConsole.writeErrorConsole("Error: write to tx_table=" + tx_table.ToString() + " , but get tx_table=" + ResArray[1]);
                        }

                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error: " + Exc.Message);
                        return false;
                    }
                    return true;

                }
                /// <summary>
                /// Sends hwm_analog_tx with "0,0" and then "1,0", then blocks the calling thread
                /// for 600 ms. Set_BB_TxPsat, Set_BB_Tx_paramters and Set_BB_Work_Mode all pay this
                /// delay.
                /// </summary>
                public bool Set_Analog_Tx()
                {
                    try
                    {
                        string response;
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_tx", "0,0", out response);
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_tx", "1,0", out response);
                        Thread.Sleep(600);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error: " + Exc.Message);
                        return false;
                    }
                    return true;
                }
                /// <summary>
                /// Rx counterpart of Set_Analog_Tx with the same argument order and 600 ms block.
                /// It is used by the Rx VGA setters and by Set_BB_Work_Mode.
                /// </summary>
                public bool Set_Analog_Rx()
                {
                    try
                    {
                        string response;
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_rx", "0,0", out response);
                        chipCommand.sendWMI_UTCommand("b", "hwm_analog_rx", "1,0", out response);
                        Thread.Sleep(600);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error: " + Exc.Message);
                        return false;
                    }
                    return true;
                }
                /// <summary>
                /// Converts a dB value to a register code before sending it: -18 becomes 7, -12
                /// becomes 6 and -6 becomes 4. The values 0, 4, 6 and 7 pass through as codes, and
                /// anything else becomes 0. Because gain is ref, the caller sees the code. For
                /// example gain -12 with table 3 sends "3,6" and leaves gain at 6. The table is
                /// then forced, and result receives the read-back index.
                /// </summary>
                public bool Set_xIF_GainControl(ref int gain, uint txTable, out uint result)
                {
                    result = resultError;
                    try
                    {
                        string response;
                        switch (gain)
                        {
                            case -18: gain = 7; break;
                            case -12: gain = 6; break;
                            case -6: gain = 4; break;
                            case 0:
                            case 4:
                            case 6:
                            case 7:
                                break;
                            default: gain = 0; break;
                        }
                        chipCommand.sendWMI_UTCommand("c", "hwd_abif_tx_table_config_xif_gain", txTable.ToString() + "," + gain.ToString(), out response);
                        force_if_tx_table(txTable, out result);

                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;

                }
                /// <summary>
                /// Reverse mapping of the status field: code 4 gives -6, 6 gives -12 and 7 gives
                /// -18. Code 0 and any unlisted code give 0 dB. readXIF returns the raw code.
                /// </summary>
                public bool Get_xIF_GainControl(out uint readXIF, out int gainXIF)
                {
                    readXIF = resultError;
                    gainXIF = 0;
                    try
                    {
                        //! Read the XIF Control
                        chipCommand.regUint32MnemonicRead(intefaceName, "CAF_RGF.ABIF_IFC_RO.LO_IFC_CTRL_0.caf_7p5_xif_gc", out readXIF, true);
                        switch (readXIF)
                        {
                            case 0: gainXIF = 0; break;
                            case 4: gainXIF = -6; break;
                            case 6: gainXIF = -12; break;
                            case 7: gainXIF = -18; break;
                            default: gainXIF = 0; break;
                        }
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;

                }
                /// <summary>
                /// Writes the Tx-mode stage-2 LO bias field under CAFE_RGF. Get_GainControl_Bias
                /// reads a different field, under CAF_RGF.
                /// </summary>
                public bool Set_GainControl_Bias(uint bias, out uint result)
                {
                    result = resultError;
                    try
                    {
                        chipCommand.regUint32MnemonicWrite(intefaceName, "CAFE_RGF.S_LO_CONTROL.LO_BIAS_CTRL_TX_MODE_1.lo_7p5_stg2_ctrl_tx_mode", bias, true);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;
                }
                public bool Get_GainControl_Bias(out uint readXIF)
                {
                    readXIF = resultError;
                    try
                    {
                        //! Read the Bias
                        chipCommand.regUint32MnemonicRead(intefaceName, "CAF_RGF.ABIF_IFC_RO.LO_IFC_CTRL_0.caf_7p5_stg2_ctrl", out readXIF, true);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;

                }

                /// <summary>
                /// Writes the same spare-register field that Get_GainControl_Ctrl reads back.
                /// </summary>
                public bool Set_GainControl_Ctrl(uint ctrl, out uint result)
                {
                    result = resultError;
                    try
                    {
                        chipCommand.regUint32MnemonicWrite(intefaceName, "CAF_RGF.S_ANA_SPARE.CAF_COMMON_SPARE_0.lo_7p5_gc_ctrl", ctrl, true);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;
                }
                public bool Get_GainControl_Ctrl(out uint readXIF)
                {
                    readXIF = resultError;
                    try
                    {
                        chipCommand.regUint32MnemonicRead(intefaceName, "CAF_RGF.S_ANA_SPARE.CAF_COMMON_SPARE_0.lo_7p5_gc_ctrl", out readXIF, true);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;
                }
            }
            /// <summary>
            /// Inherits Chip_Command but makes every call through its own separate chipCommand
            /// field.
            /// </summary>
            public class LO : Chip_Command
            {
                public Chip_Command chipCommand = new Chip_Command();
                private uint resultError = 12345678;
                private string intefaceName = "WDelegate-0";
                private static QSPR_Console QSPRConsole = new QSPR_Console();
                /// <summary>
                /// Writes OnOff straight into the stage-2 power-down field of the common-domain Tx
                /// mode.
                /// </summary>
                public bool FS_power_downUp(uint OnOff, out uint readOnOff)
                {
                    readOnOff = resultError;
                    try
                    {
                        chipCommand.regUint32MnemonicWrite(intefaceName, "CAFE_RGF.S_SXD_CONTROL.COMMON_DOMAIN_CONTROL.COMMON_DOMAIN_TX_MODE.sxd_com_domain_tx_mode_7p5_stg2_pwdn", OnOff, true);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;
                }
                /// <summary>
                /// Reads the oscillator control field that Set_PPM_Capcitor writes.
                /// </summary>
                public bool Get_PPM_Capcitor(out uint readPPMcap)
                {
                    readPPMcap = resultError;
                    try
                    {
                        chipCommand.regUint32MnemonicRead(intefaceName, "CAFE_RGF.S_OSC_CONTROL.OSC_TB_CTRL.osc_ctrl", out readPPMcap, true);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;
                }
                /// <summary>
                /// Writes the oscillator control field and reads it back into result so the caller
                /// can compare it with value. If the read-back fails, Get_PPM_Capcitor logs the
                /// error itself and result holds 12345678 rather than 999, while this method still
                /// returns true.
                /// </summary>
                public bool Set_PPM_Capcitor(uint value, out uint result)
                {
                    result = 999;
                    try
                    {
                        chipCommand.regUint32MnemonicWrite(intefaceName, "CAFE_RGF.S_OSC_CONTROL.OSC_TB_CTRL.osc_ctrl", value, true);
                        Get_PPM_Capcitor(out result);
                    }
                    catch (Exception Exc)
                    {
                        QSPRConsole.writeErrorConsole("Error:" + Exc.Message);
                        return false;
                    }
                    return true;
                }
            }





        
        #endregion "Base Classes"
    }
}
