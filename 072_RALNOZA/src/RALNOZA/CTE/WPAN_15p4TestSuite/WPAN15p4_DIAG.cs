/*
 * Drives a 15.4 radio under test through the shared QMSL phone instance over a DIAG link. Connect
 * reads its settings from the DUTDetails given to SetDUTDetails, picks the library mode and opens
 * the port. Most test commands first confirm the phone is connected, throw PhoneException if not,
 * and then issue one FTM call. Peek, Poke, scan, PIB set and data requests are instead packed as
 * TABI requests by SendTabiRequest, which turns on HCI log capture, sends synchronously and reads
 * the radio's confirmation back from that log. The two logging helpers catch errors and report
 * them through their return value rather than throwing.
 */
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.InterfaceDefinitions;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using QC.QMSLPhone;
namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    /// <summary>
    /// Implements IWPAN15p4DUT by mapping each interface call onto FTM or TABI traffic; it only
    /// works after SetDUTDetails and a successful Connect.
    /// </summary>
    class WPAN15p4_DIAG : IWPAN15p4DUT
    {       
        /// <summary>
        /// Milliseconds Disconnect waits after dropping all servers before reporting success.
        /// </summary>
        const int phoneDisconnectDelay = 1000;
        /// <summary>
        /// Refreshed from the singleton by CheckConnectedAndConnect before each command, so all
        /// methods act on the same library-wide phone.
        /// </summary>
        QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
        /// <summary>
        /// Connect reads every setting from this object; SetDUTDetails replaces it, so that call
        /// has to come first.
        /// </summary>
        private DUTDetails targetDetails = new DUTDetails();       
        /// <summary>
        /// These strings keep the last values Connect read; comportString loses any "COM" prefix in
        /// place and is later shown in the log line.
        /// </summary>
        string comportString = "",diagTypeString = "", targetTypeString = "", connectionTypeString = "";      
        PhoneTargetType targetType;
        DiagType diagType;       
        bool useQPST;
        /// <summary>
        /// Checks each configuration field in order and throws WPAN_15p4Exception on the first one
        /// that is missing or invalid. Only then does it set the library mode and connect.
        /// </summary>
        public bool Connect()
        {
            connectionTypeString = targetDetails.connectionType;
            if (string.IsNullOrEmpty(connectionTypeString))
            {
                throw new WPAN_15p4Exception("Cannot find ConnectionType field in the config file");
            }
            // Case-insensitive, so "diag" also matches. Any other connection type skips all port
            // setup, but the method still logs and returns the phone's current connection state.
            if (connectionTypeString.ToUpper() == "DIAG")
            {
                comportString = targetDetails.comport;
                if (string.IsNullOrEmpty(comportString))
                {
                    throw new WPAN_15p4Exception("Cannot find COMPORT field in the config file");
                }
                diagTypeString = targetDetails.diagType;

                if (string.IsNullOrEmpty(diagTypeString))
                {
                    throw new WPAN_15p4Exception("Cannot find DIAG type field in the config file");
                }

                //Set the diag type
                if (diagTypeString.ToUpper() == "QDL" || diagTypeString.ToUpper() == "QLIB_DIAG_TYPE_LITE")
                {
                    // Matching ignores case, so "qdl" and "QDL" both select the lite type; any
                    // other non-empty text falls back to standard.
                    diagType = DiagType.QLIB_DIAG_TYPE_LITE;
                }
                else
                {
                    diagType = DiagType.QLIB_DIAG_TYPE_STANDARD;
                }

                //Set the target type
                targetTypeString = targetDetails.diagTargetType;
                if (string.IsNullOrEmpty(targetTypeString))
                {
                    throw new WPAN_15p4Exception("Cannot find target type field in the config file");
                }

                // Only APQ and MSM are accepted, ignoring case; an empty value has already thrown
                // above.
                if (targetTypeString.ToUpper() == "APQ")
                {
                    targetType = PhoneTargetType.QLIB_TARGET_TYPE_APQ;
                }
                else if (targetTypeString.ToUpper() == "MSM")
                {
                    targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
                }
                else
                {
                    throw new WPAN_15p4Exception("Invalid target type in the config file");
                }

                //set the QPST mdoe
                useQPST = targetDetails.useQPST;
                // The library mode is set before ConnectToServer, so it governs how that
                // connection is made.
                if (useQPST)
                {
                    phone.SetLibraryMode(LibraryModeEnum.QPST);
                }
                else
                {
                    phone.SetLibraryMode(LibraryModeEnum.q2k);
                }

                //Connect to the phone

                if(comportString.ToUpper() == "AUTO") // AUTO Mode
                {
                    // AUTO passes the fixed value 0xFFFF in place of a port number.
                    phone.ConnectToServer(0xFFFF, (QC.QMSLPhone.Phone.TargetType)targetType, (QC.QMSLPhone.Phone.DiagType)diagType);
                }
                else
                {
                    //remove "COM" string if present
                    if (comportString.ToUpper().Contains("COM"))
                    {
                        // Drops the first three characters, so "COM7" becomes "7".
                        comportString = comportString.Substring(3, comportString.Length - 3);
                    }
                    // int.Parse throws FormatException if the rest is not a plain number. For
                    // example, "COM7" has already become "7" and connects to port 7.
                    phone.ConnectToServer(int.Parse(comportString),(QC.QMSLPhone.Phone.TargetType)targetType,(QC.QMSLPhone.Phone.DiagType)diagType);
                }               
            }          

            WPANQSPRLogger.LogMessage(string.Format("Opening DIAG PORT with these settings: \nCOMPORT - {0}\nTarget Type - {1}\nDIAG Type - {2}", comportString, targetType.ToString(), diagType.ToString()));
            // The return value comes from the library's connection state, not from the
            // configuration steps above.
            return phone.IsPhoneConnected();
        }
        public bool Disconnect() 
        {
            phone.DisconnectAllServers();
            // The pause gives the link time to close before any later Connect call.
            Thread.Sleep(phoneDisconnectDelay);
            return true;
        }

        public bool EnableTestMode()
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone.FTM_WPAN15p4_VS_DUT_ENABLE();

            return true;
        }

        public bool SendEndTestCommand()
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone.FTM_WPAN15p4_VS_DUT_TEST_END();

            return true;
        }

        public bool GetRxStats(out RxStats rxStatistics)
        {
            rxStatistics = new RxStats();

            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            ulong rxPacketCount, rxPacketErrorCount, rxBitErrorCount;

            // The library reports 64-bit counters; the casts below keep only their low 32 bits in
            // RxStats.
            phone.FTM_WPAN15p4_VS_DUT_RX_STATS(out rxPacketCount, out rxPacketErrorCount, out rxBitErrorCount);

            rxStatistics.packetCount = (uint)rxPacketCount;
            rxStatistics.packetErrorCount = (uint)rxPacketErrorCount;
            rxStatistics.bitErrorCount = (uint)rxBitErrorCount;

            return true;
        }

        public bool MLMEReset(uint resetPIBAttributes)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            //Ignore resetPIBAttributes        
            phone.FTM_WPAN15p4_MLME_Reset();

            return true;
        }

        public bool VS_TxTestRequest(int txChannel, WPAN_15p4_PacketType packetType, byte powerLevel, WPAN_15p4_TxRxMode mode = WPAN_15p4_TxRxMode.CONT_MOD_DATA)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            // The transmit request always discards the response and passes a fixed value of 20.
            // Channel and power are each reduced to one byte.
            phone.FTM_WPAN15p4_VS_DUT_TX_TEST(Phone.WPAN_15p4_FlagOptions.WPAN_15p4_FLAG_DISCARD_RSP, (Phone.WPAN_15p4_TxRxMode)mode, (byte)txChannel, (Byte)powerLevel, (ushort)20, (Phone.WPAN_15p4_PacketType)packetType);

            return true;
        }

        public bool VS_RxTestRequest(int rxChannel, WPAN_15p4_PacketType packetType, int payloadLength, RxBurstFlagOptions flags)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            // The mode is always CONT_MOD_DATA; flags are not passed on.
            phone.FTM_WPAN15p4_VS_DUT_RX_TEST(Phone.WPAN_15p4_FlagOptions.WPAN_15p4_FLAG_DISCARD_RSP, (Phone.WPAN_15p4_TxRxMode)Phone.WPAN_15p4_TxRxMode.CONT_MOD_DATA, (byte)rxChannel, (ushort)payloadLength, (Phone.WPAN_15p4_PacketType)packetType);

            RxStats rxStatistics = new RxStats();
            // This reads the statistics right after starting the receive test. The result is
            // discarded, so the caller only learns whether both calls completed without throwing.
            GetRxStats(out rxStatistics);

            return true;
        }

        public bool Load_NVMFile(string filename, bool skipResponses)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone.FTM_WPAN15p4_NVM_DOWNLOAD(filename);

            return true;
        }

        public bool SetDUTDetails(DUTDetails dutDetails)
        {
            targetDetails = dutDetails;
            return true;
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "fileName", DefaultValue = @"C:\log\QMSL_dut_log.txt", DisplayHint = DisplayHints.FILE, Description = "Filename for logging")]
        public bool EnableQMSLDutLogs(string fileName = @"C:\log\QMSL_dut_log.txt")
        {
            QC.QMSLPhone.Phone phone;
            phone = QC.QMSLPhone.Phone.PhoneInstance;
            // Any failure, including "not connected", is logged and returned as false instead of
            // being thrown.
            try
            {
                if (!CheckConnectedAndConnect())
                {
                    throw new PhoneException("Phone is not connected");
                }
                phone.StartLogging(fileName);
                return true;
            }
            catch (Exception e)
            {
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }

        [QTMTest]
        public bool DisableQMSLDutLogs()
        {
            QC.QMSLPhone.Phone phone;
            phone = QC.QMSLPhone.Phone.PhoneInstance;
            try
            {
                if (!CheckConnectedAndConnect())
                {
                    throw new PhoneException("Phone is not connected");
                }
                phone.StopLogging();
                return true;
            }
            catch (Exception e)
            {
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Fetches the singleton again and reports its connection state. It makes no connection
        /// attempt, so callers throw if Connect has not succeeded.
        /// </summary>
        private bool CheckConnectedAndConnect()
        {
            phone = QC.QMSLPhone.Phone.PhoneInstance;

            if (phone == null)
            {
                phone = QC.QMSLPhone.Phone.PhoneInstance;
            }

            return phone.IsPhoneConnected();
        }

        public void WPAN_15p4_SELECT_INTERFACE(byte interfaceID)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone = QC.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WPAN15p4_SELECT_INTERFACE(interfaceID);
        }
            // Over DIAG the 15.4 stack commands go to the radio as TABI messages inside the FTM 15.4
        // command; the radio's confirmation comes back in the HCI log.
        const ushort ftm15p4CommandCode = 5;
        /// <summary>
        /// The log code is enabled before each TABI send, and SendTabiRequest then reads the
        /// confirmation back from it.
        /// </summary>
        const ushort hciLogCode = 0x1366;
        const byte tabiPeek = 23, tabiPoke = 24, tabiMlmeSet = 12, tabiMlmeScan = 11, tabiMcpsData = 0;

        /// <summary>
        /// Sends one TABI request (opcode and parameters) and gives the fields of its confirmation
        /// (status first); throws when the radio does not answer.
        /// </summary>
        private byte[] SendTabiRequest(byte opcode, byte[] parameters)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // Layout: two fixed bytes, the 2-byte command code, two zero bytes, a 4-byte length,
            // zero, opcode, a 2-byte parameter count, then the parameters, with integers in host
            // byte order. With 3 parameter bytes the length field is 7 and the request is 17 bytes
            // long.
            byte[] request = new byte[] { 0x4B, 11 }.Concat(BitConverter.GetBytes(ftm15p4CommandCode))
                .Concat(new byte[2]).Concat(BitConverter.GetBytes((uint)(4 + parameters.Length))).Concat(new byte[] { 0, opcode })
                .Concat(BitConverter.GetBytes((ushort)parameters.Length)).Concat(parameters).ToArray();
            // The synchronous reply goes into a 512-byte buffer that is never read; the useful
            // answer arrives through the log instead.
            short responseLength = 512;
            byte[] response = new byte[512];
            DiagLogMessage logMessage;
            phone.configLogging(hciLogCode, true);
            phone.SendSync((short)request.Length, request, ref responseLength, response);
            // A reply only counts as confirmation if a log message arrived and byte 17 echoes the
            // opcode that was sent; otherwise the caller gets an exception rather than stale data.
            if (!phone.getLogMessage(out logMessage, hciLogCode) || logMessage.message[16 + 1] != opcode)
            {
                throw new WPAN_15p4Exception("No confirmation from the radio for TABI opcode " + opcode);
            }
            // Drops the first 20 bytes of the log message, so index 0 of the result is the first
            // confirmation field.
            return logMessage.message.Skip(16 + 4).ToArray();
        }

        public void SendWPAN15p4Commands(byte[] commandBytes)
        {
            // The first byte is taken as the opcode and the rest as parameters; an empty array
            // throws IndexOutOfRangeException here. The confirmation fields are discarded.
            SendTabiRequest(commandBytes[0], commandBytes.Skip(1).ToArray());
        }

        public bool SendBTCommands(byte[] bytes)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            short responseLength = 512;
            // Sends the caller's bytes unchanged, without TABI framing or log checking, and
            // returns true whatever the reply holds.
            phone.SendSync((short)bytes.Length, bytes, ref responseLength, new byte[512]);
            return true;
        }

        public void Poke(string Address, string Data)
        {
            uint address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
            // Short values are zero-padded to eight hex digits, and only the first eight digits
            // are used. For example, "1A2B" becomes "00001A2B" and then bytes 00 00 1A 2B, most
            // significant first.
            Data = Data.PadLeft(8, '0');
            byte[] data = Enumerable.Range(0, 4).Select(i => byte.Parse(Data.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber)).ToArray();
            // Uses the same element-size and count prefix as Peek, fixed at 4 and 1, then the
            // 4-byte address, a 4 and the data bytes.
            SendTabiRequest(tabiPoke, new byte[] { 4, 1 }.Concat(BitConverter.GetBytes(address)).Concat(new byte[] { 4 }).Concat(data).ToArray());
        }

        public void Peek(string Address, out string DataHex, uint ElementSize = 4, uint NumberOfElements = 1)
        {
            uint address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
            // ElementSize and NumberOfElements are cut to one byte each before the address.
            byte[] fields = SendTabiRequest(tabiPeek, new byte[] { (byte)ElementSize, (byte)NumberOfElements }.Concat(BitConverter.GetBytes(address)).ToArray());
            // Skips the first seven confirmation fields and hex-encodes the rest in received
            // order. Remaining bytes 12 34 56 78 give "0x12345678".
            DataHex = "0x" + BitConverter.ToString(fields.Skip(7).ToArray()).Replace("-", "");
        }

        public void MLMEScanWithEDOut(uint scanType, uint channel, uint duration, out string ED_Out)
        {
            byte[] fields = SendTabiRequest(tabiMlmeScan, new byte[] { (byte)scanType }.Concat(BitConverter.GetBytes(channel)).Concat(new byte[] { (byte)duration }).ToArray());
            // Reports the last confirmation byte in decimal, for example 200 gives "200". If the
            // confirmation has at most one field, it reports "-999" instead.
            ED_Out = fields.Length > 1 ? fields[fields.Length - 1].ToString() : "-999";
        }

        public void MLMESet(uint PIBAttribute, uint PIBAttributeIndex, uint PIBAttributeLength, List<uint> PIBAttributeValue)
        {
            // Each value in PIBAttributeValue is cut to one byte, as are the attribute, index and
            // length.
            byte[] fields = SendTabiRequest(tabiMlmeSet, new byte[] { (byte)PIBAttribute, (byte)PIBAttributeIndex, (byte)PIBAttributeLength }.Concat(PIBAttributeValue.Select(v => (byte)v)).ToArray());
            // Status 0 is success; any other first field throws.
            if (fields[0] != 0)
            {
                throw new WPAN_15p4Exception("Failed to Set PIB Attribute");
            }
        }

        public void MCPSDataRequest(uint SrcAddrMode, uint DstAddrMode, uint DstPANID, ulong DstAddr, uint MSDULength, out string Status)
        {
            // Sends 13 parameter bytes: both address modes, the PAN ID cut to 2 bytes, the 8-byte
            // destination address and one length byte.
            byte[] fields = SendTabiRequest(tabiMcpsData, new byte[] { (byte)SrcAddrMode, (byte)DstAddrMode }.Concat(BitConverter.GetBytes((ushort)DstPANID)).Concat(BitConverter.GetBytes(DstAddr)).Concat(new byte[] { (byte)MSDULength }).ToArray());
            // The status is returned as two hex digits, for example 10 becomes "0A"; it is not
            // checked here.
            Status = fields[0].ToString("X2");
        }
    }
}
