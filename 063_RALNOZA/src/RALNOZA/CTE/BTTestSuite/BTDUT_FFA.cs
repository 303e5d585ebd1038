using System;
using System.Collections.Generic;
using RALNOZA;
using RALNOZA.QTMDotNetKernelInterface;
using System.Threading;
using RALNOZA.QMSLPhone;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Drives a phone's Bluetooth test modes through the shared QMSLPhone library instance. Connect
    /// reads the optional configuration dictionary, sets the library mode and opens the link. Every
    /// later command first runs CheckConnectedAndConnect, which may reconnect on its own, and then
    /// sends one FTM Bluetooth request. Several of these requests are followed by fixed or
    /// configurable waits.
    /// </summary>
    public class BTDUT_FFA:RALNOZA.CTE.BTTestSuite.IBTDUT
    {
        /// <summary>
        /// Static, so a chip ID set through any instance changes how every instance remaps transmit
        /// patterns. It stays 0 until SetBluetoothChipID runs, and with 0
        /// ReMapAR3002TransmitPattern passes patterns through unchanged.
        /// </summary>
        private static int bluetoothChipID = 0;
        /// <summary>
        /// Wait in milliseconds after each LE receiver-test start and after each LE test end,
        /// before the next command is sent.
        /// </summary>
        const int leRxCommandDelay = 400;
        /// <summary>
        /// Static handle shared by all instances. Most methods assign it again from
        /// Phone.PhoneInstance before use, so they always work on the library's current instance
        /// rather than a stale copy.
        /// </summary>
        static Phone phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;

        #region IBTDUT Members

        private const int hciResetDelay = 0;
        private const int phoneBootUpDelay = 0;
        /// <summary>
        /// Set by the caller; StartTXBurst sleeps this many milliseconds after starting a transmit
        /// burst. It stays 0 until it is set.
        /// </summary>
        private int delayAfterTxON_ms;
        private const int phoneDisconnectDelay = 1000;

        public int DelayAfterTxON_ms
        {
            get { return delayAfterTxON_ms; }
            set { delayAfterTxON_ms = value; }
        }

        /// <summary>
        /// Applied only after an HCI reset that succeeds on the first try; the retry path in
        /// HCIReset does not use it.
        /// </summary>
        private int delayAfterHCIReset_ms;

        public int DelayAfterHCIReset_ms
        {
            get { return delayAfterHCIReset_ms; }
            set { delayAfterHCIReset_ms = value; }
        }

        /// <summary>
        /// Target type used again by CheckConnectedAndConnect when it has to reconnect. It holds
        /// whatever Connect last stored; before Connect runs it holds the enum's default value.
        /// </summary>
        PhoneTargetType mtargetType;

        /// <summary>
        /// OptionalConfigureInfoList must be set before this is called, because every setting is
        /// read from it with TryGetValue. It returns the library's connected state, and fills
        /// VersionInfo only when that state is true.
        /// </summary>
        public bool Connect(out string VersionInfo)
        {
            string strSerialNo = "";
            VersionInfo = "";
            PhoneTargetType targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            bool UseQPST = true;

            // Stored here before parsing as well, so mtargetType is already MSM/MDM if a later
            // step throws.
            mtargetType = targetType;

            // A missing key leaves strSerialNo null, which the IsNullOrEmpty check below treats
            // the same as an empty value.
            OptionalConfigureInfoList.TryGetValue("PhoneComport", out strSerialNo);

            if (String.IsNullOrEmpty(strSerialNo))
            {
                strSerialNo = "AUTO";
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error","Cannot find PhoneComport field in the config file, setting it to AUTO search");
            }
            else
            {
                // AUTO is matched in any letter case, and it keeps the string as it is so the
                // auto-search branch further down picks it up.
                if (strSerialNo.ToUpper() == "AUTO")
                {
                    //do nothing
                }
                else
                {
                    //Extracting the serial port number from COMXX
                    if (strSerialNo.Length > 3)
                    {
                        // Drops the first three characters whatever they are, so "COM29" becomes
                        // "29". Something like "COMX" leaves "X", and Int32.Parse throws on that
                        // later when the connection is made.
                        strSerialNo = strSerialNo.Substring(3, strSerialNo.Length - 3);
                    }
                    else
                    {
                        // Three characters or fewer, for example "COM", leave no port number, so
                        // the configuration is rejected before any connection is attempted.
                        throw new BTException(String.Format("Invalid comport number details {0}, example COM29", strSerialNo));
                    }
                }
            }


            //Get the target type and useQPST
            string strTargetType = "";
            string strUseQPST = "";
            string strPhoneScanTimeout = "";

            OptionalConfigureInfoList.TryGetValue("PhoneAutoDetectTimeoutMs", out strPhoneScanTimeout);


            if (String.IsNullOrEmpty(strPhoneScanTimeout))
            {
                strPhoneScanTimeout = "5000";
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error","Cannot find PhoneAutoDetectTimeoutMs field in the config file, setting it to 5000ms");
            }


            // TargetType is compared case-sensitively below: only "APQ" and "MSM/MDM" are
            // accepted, and any other spelling throws PhoneException.
            OptionalConfigureInfoList.TryGetValue("TargetType", out strTargetType);

            if (String.IsNullOrEmpty(strTargetType))
            {
                strTargetType = "MSM/MDM";
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error","Cannot find TargetType field in the config file, setting it to MSM/MDM");
            }

            OptionalConfigureInfoList.TryGetValue("useQPST", out strUseQPST);

            if (String.IsNullOrEmpty(strUseQPST))
            {
                strUseQPST = "YES";
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error","Cannot find useQPST field in the config file, setting it to YES");
            }




            //Set the target type
            if (strTargetType == "APQ")
            {
                targetType = PhoneTargetType.QLIB_TARGET_TYPE_APQ;
            }
            else if (strTargetType == "MSM/MDM")
            {
                targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            }
            else
            {
                throw new RALNOZA.QMSLPhone.PhoneException("Invalid target type, valid type are MSM/MDM and APQ");
            }

            // Only "TRUE" or "YES", in any case, select the DLL library mode; every other value,
            // including "NO" or a typo, selects serial mode.
            if (strUseQPST.ToUpper()=="TRUE" || strUseQPST.ToUpper() == "YES")
            {
                UseQPST = true;
            }
            else
            {
                UseQPST = false;
            } 




            // Saves the parsed type so that later automatic reconnects use the same target as this
            // connection.
            mtargetType = targetType;


            // The library mode is set before ConnectToServer, so the chosen transport is in place
            // when the connection is opened.
            if (UseQPST)
            {
                phone.SetLibraryMode(LibraryModeEnum.LIBRARY_MODE_DLL);
            }
            else
            {
                phone.SetLibraryMode(LibraryModeEnum.LIBRARY_MODE_SERIAL);
            }

            if (strSerialNo.ToUpper() == "AUTO")
            {
                // AUTO passes the same fixed port value that CheckConnectedAndConnect uses when it
                // reconnects.
                phone.ConnectToServer(65535, targetType);
            }
            else
            {
                // For "COM29" the port number passed here is 29.
                phone.ConnectToServer(Int32.Parse(strSerialNo), targetType);
            }

            // phoneBootUpDelay is 0, so no wait is actually made here unless the constant is
            // changed.
            Thread.Sleep(phoneBootUpDelay);

            bool bReturnStatus = phone.IsPhoneConnected();

            if (bReturnStatus)
            {
                string swVersion;
                string hwVersion;
                string modelString = "";
                phone.DIAG_EXT_BUILD_ID_F(out swVersion, out hwVersion, out modelString);

                // Gives one line such as "SW Version : x ::: HW Version : y ::: Model : z" built
                // from the three build-ID outputs.
                VersionInfo = String.Format("SW Version : {0} ::: HW Version : {1} ::: Model : {2}", swVersion, hwVersion, modelString);
            }


            return bReturnStatus;
        }

        /// <summary>
        /// Closes every library server connection, not only the one Connect opened, then waits one
        /// second before returning. The return value is always true.
        /// </summary>
        public bool Disconnect()
        {
            bool bReturnStatus = true;
            phone.DisconnectAllServers();
            Thread.Sleep(phoneDisconnectDelay);
           return bReturnStatus;
        }

        /// <summary>
        /// Only the connection check can make this fail: if it returns false a PhoneException is
        /// thrown, otherwise the result is true.
        /// </summary>
        public bool EnableBluetoothTestMode()
        {
            if (CheckConnectedAndConnect())
            {
                phone.FTM_BT_Enable_Bluetooth();
                return true;
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        public bool ResetDUT()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// If the first reset throws, it tries the reset exactly once more. An exception from that
        /// second attempt reaches the caller. The configured post-reset delay is only applied when
        /// the first attempt succeeds.
        /// </summary>
        public void HCIReset()
        {
            if (CheckConnectedAndConnect())
            {
                try
                {
                    phone.FTM_BT_HCI_Reset();
                    Thread.Sleep(hciResetDelay);
                    Thread.Sleep(DelayAfterHCIReset_ms);
                }
                catch (Exception )
                {
                    Thread.Sleep(hciResetDelay);
                    phone.FTM_BT_HCI_Reset();
                    Thread.Sleep(hciResetDelay);
                }
            }
            else
                throw new PhoneException("Phone is not connected");
        }

        public bool Cleanup()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool SetNVMFilename(string NVMFilename)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool SetJALLANORFilename(string JALLANORFilename)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Poke(string Address, string Data, PokeOptions PokeType)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Peek(string Address, out string DataHex, PeekOptions PeekType, out int DataDecimal)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The payload pattern is fixed to pseudo-random and the length is taken from the packet
        /// type. RxChannel is cast to byte, so values above 255 wrap; 256, for example, becomes
        /// channel 0. The call then waits 500 ms before returning true.
        /// </summary>
        public bool StartRXBurst(Int32 RxChannel, byte[] BluetoothAddress, BlueTooth_PacketType PacketType, byte LTAddress)
        {
            if (CheckConnectedAndConnect())
            {
                ushort length = GetPacketLength(PacketType);
                phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_ONLY((byte)RxChannel, Phone.BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM,
                    PacketType, false, 0x00, true, BluetoothAddress, false, length, LTAddress);

                Thread.Sleep(500);

                return true;
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        /// <summary>
        /// NumofPackets is cast to ushort, so values outside 0–65535 wrap; 70000, for example,
        /// becomes 4464. A 200 ms wait follows the request.
        /// </summary>
        public bool RXBurstConfig(int NumofPackets)
        {
            if (CheckConnectedAndConnect())
            {
                phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST_CONFIG((ushort)NumofPackets);

                Thread.Sleep(200);

                return true;
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }       
        }

        /// <summary>
        /// Maps each basic-rate and EDR packet type to its maximum payload byte count in the
        /// Bluetooth specification; for example, BT_DH1 gives 27 and BT_3_DH5 gives 1021. Any
        /// packet type not listed returns 0.
        /// </summary>
        private static ushort GetPacketLength(BlueTooth_PacketType PacketType)
        {
            ushort length = 0;

            switch (PacketType)
            {
                case BlueTooth_PacketType.BT_DH1:
                    length = 27;
                    break;
                case BlueTooth_PacketType.BT_DH3:
                    length = 183;
                    break;
                case BlueTooth_PacketType.BT_DH5:
                    length = 339;
                    break;
                case BlueTooth_PacketType.BT_2_DH1:
                    length = 54;
                    break;
                case BlueTooth_PacketType.BT_2_DH3:
                    length = 367;
                    break;
                case BlueTooth_PacketType.BT_2_DH5:
                    length = 679;
                    break;
                case BlueTooth_PacketType.BT_3_DH1:
                    length = 83;
                    break;
                case BlueTooth_PacketType.BT_3_DH3:
                    length = 552;
                    break;
                case BlueTooth_PacketType.BT_3_DH5:
                    length = 1021;
                    break;
            }

            return length;
        }

        /// <summary>
        /// The library reports exactly five channel records. Each record is copied field by field
        /// from the library's Phone.BTRxStatsChannel into the interface's BTRxStatsChannel, keeping
        /// the same index, so slot 2 in the output is slot 2 from the phone.
        /// </summary>
        public bool GetRxStats(out BTRxStatsChannel[] RxStatistics)
        {
            if (CheckConnectedAndConnect())
            {
                Phone.BTRxStatsChannel[] channelStats = new Phone.BTRxStatsChannel[5];
                phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STATS(out channelStats[0], out channelStats[1], out channelStats[2], out channelStats[3], out channelStats[4]);

                RxStatistics = new BTRxStatsChannel[5];

                for(int i = 0; i < 5; i++)
                {
                    RxStatistics[i].crcError = channelStats[i].crcError;
                    RxStatistics[i].firstHalfBitErrors = channelStats[i].firstHalfBitErrors;
                    RxStatistics[i].hecError = channelStats[i].hecError;
                    RxStatistics[i].lastHalfBitErrors = channelStats[i].lastHalfBitErrors;
                    RxStatistics[i].packetAccessError = channelStats[i].packetAccessError;
                    RxStatistics[i].packetReceived = channelStats[i].packetReceived;
                    RxStatistics[i].rssiReading = channelStats[i].rssiReading;
                    RxStatistics[i].totalPacketBitErrors = channelStats[i].totalPacketBitErrors;
                }

                return true;
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }

        }

        /// <summary>
        /// The pattern is remapped for the configured chip before sending, and the call waits
        /// DelayAfterTxON_ms afterwards so the transmitter is running before any measurement.
        /// Unlike the receive path, power level and hopping come from the caller.
        /// </summary>
        public bool StartTXBurst(int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, byte PowerLevel, byte[] BluetoothAddress, bool HoppingOn)
        {
            if (CheckConnectedAndConnect())
            {
                ushort length = GetPacketLength(PacketType);

                TransmitPattern = ReMapAR3002TransmitPattern(TransmitPattern);
                phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TX((byte)TxChannel, TransmitPattern,
                    PacketType, false, PowerLevel, true, BluetoothAddress, HoppingOn, length, 0x00);
                Thread.Sleep(DelayAfterTxON_ms);

                return true;
            }
            else
            {
                throw new PhoneException("Phone is not connected and cannot connect");
            }
        }

        /// <summary>
        /// Has an effect only when bluetoothChipID is 3002. In that case each of the first four
        /// patterns moves one step along the list, for example ALL_ZEROES becomes ALL_ONES.
        /// ALTERNATING_NIBBLE becomes the raw enum value 9, and PSEUDO_RANDOM, like any other
        /// value, stays the same.
        /// </summary>
        private static BlueTooth_TransmittPatternPayload ReMapAR3002TransmitPattern(BlueTooth_TransmittPatternPayload TransmitPattern)
        {
            if (bluetoothChipID == 3002)
            {
                switch (TransmitPattern)
                {
                    case BlueTooth_TransmittPatternPayload.ALL_ZEROES:
                        TransmitPattern = BlueTooth_TransmittPatternPayload.ALL_ONES;
                        break;
                    case BlueTooth_TransmittPatternPayload.ALL_ONES:
                        TransmitPattern = BlueTooth_TransmittPatternPayload.ALTERNATING_BIT;
                        break;
                    case BlueTooth_TransmittPatternPayload.ALTERNATING_BIT:
                        TransmitPattern = BlueTooth_TransmittPatternPayload.ALTERNATING_NIBBLE;
                        break;
                    case BlueTooth_TransmittPatternPayload.ALTERNATING_NIBBLE:
                        TransmitPattern = (BlueTooth_TransmittPatternPayload)9;
                        break;
                    case BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM:
                        TransmitPattern = BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM;
                        break;
                }
            }
            return TransmitPattern;
        }

        /// <summary>
        /// The channel is offset by 2402 before it is sent, so txChannel 0 is passed as 2402 and
        /// txChannel 10 as 2412. No delay follows the transmitter start.
        /// </summary>
        public void BT_LE_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern)
        {
            if (CheckConnectedAndConnect())
            {
                phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
                phone.FTM_BT_LE_HCI_Transmitter_Test(txChannel + 2402, payloadLength, transmitPattern);
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        /// <summary>
        /// Uses the same 2402 offset as the transmit command, then waits leRxCommandDelay (400 ms)
        /// so the receiver is running before packets arrive.
        /// </summary>
        public void BT_LE_RX_Command(int rxChannel)
        {
            if (CheckConnectedAndConnect())
            {
                phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
                phone.FTM_BT_LE_HCI_Receiver_Test(rxChannel + 2402);
                Thread.Sleep(leRxCommandDelay);
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        /// <summary>
        /// Ends whichever LE test is running. The packet count comes back through the out
        /// parameter, and the call then waits 400 ms.
        /// </summary>
        public void BT_LE_Test_End(out short numOfPackets)
        {
            if (CheckConnectedAndConnect())
            {
                numOfPackets = (short)-999;//error value
                phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
                phone.FTM_BT_LE_HCI_Test_End(out numOfPackets);
                Thread.Sleep(leRxCommandDelay);
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        /// <summary>
        /// The byte array is sent as given, with its length cast to byte, so a command longer than
        /// 255 bytes reports a wrapped length. A null array throws when its Length is read.
        /// </summary>
        public void SendHCICommands(byte[] HCI_Command)
        {
            if (CheckConnectedAndConnect())
            {
                phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
                phone.FTM_BT_HCI_USER_CMD(HCI_Command, (byte)HCI_Command.Length);
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        /// <summary>
        /// Returns true when the phone is already connected. Otherwise it makes one reconnect
        /// attempt with the auto-search port value and the stored mtargetType, whatever port
        /// Connect was given, and returns the connected state that follows. Callers turn a false
        /// result into a PhoneException.
        /// </summary>
        private bool CheckConnectedAndConnect()
        {
            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;


            if (phone == null)
            {
                phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            }

            if (phone.IsPhoneConnected() == false)
            {
                phone.ConnectToServer(65535, mtargetType);
                if (phone.IsPhoneConnected())
                    return true;
                else
                    return false;
            }
            else
            {
                return true;
            }
        }
        
        
        //IBTDUT Members

        private Dictionary<string, string> optionalConfigureInfoList;
        /// <summary>
        /// Holds the key/value settings that Connect reads (PhoneComport, PhoneAutoDetectTimeoutMs,
        /// TargetType, useQPST). Missing keys fall back to defaults, but the dictionary itself must
        /// not be null when Connect runs.
        /// </summary>
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                return optionalConfigureInfoList;
            }
            set
            {
                optionalConfigureInfoList = value;
            }
        }

        /// <summary>
        /// Uses the fixed log code 0x1366; the overload below takes any code. Logging is configured
        /// only after the connection check passes.
        /// </summary>
        public void EnableHCIEventLogs()
        {
            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone.configLogging(0x1366, true);
        }

        public void EnableHCIEventLogs(ushort logCode)
        {
            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;

            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone.configLogging(logCode, true);
        }

        /// <summary>
        /// Turns off the same fixed log code that the parameterless EnableHCIEventLogs turns on.
        /// </summary>
        public void DisableHCIEventLogs()
        {
            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;

            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone.configLogging(0x1366, false);
        }

        public void DisableHCIEventLogs(ushort logCode)
        {
            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;

            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone.configLogging(logCode, false);
        }

        /// <summary>
        /// The static chip ID is stored before the connection check. If the check throws,
        /// transmit-pattern remapping still uses the new ID even though the phone never received
        /// it.
        /// </summary>
        public void SetBluetoothChipID(int BluetoothChipID)
        {
            bluetoothChipID = BluetoothChipID;

            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            phone.FTM_BT_SET_CHIP_ID(BluetoothChipID);
        }

        /// <summary>
        /// Inverts the flag for the library call: true sends 0 and false sends 1.
        /// </summary>
        public void DisableLegacyLoggingMode(bool disableLegacyLogMode)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            int enableDisable = disableLegacyLogMode ? 0 : 1;
            phone.FTM_BT_SET_LegacyLoggingMode(enableDisable);
        }

        /// <summary>
        /// Only the CRC-error and received-packet counts are copied from the library's result into
        /// the interface's structure; nothing else is returned.
        /// </summary>
        public void PROD_TEST_HCI_GET_PER_AR3002(out BTRXPERStatsAR3002 perStatistics, BlueTooth_PacketTypeAR3002PER PacketType)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            Phone.BTRXPERStatsAR3002 perStats = new Phone.BTRXPERStatsAR3002();
            phone.FTM_BT_PROD_TEST_HCI_GET_PER_AR3002(out perStats, PacketType);

            perStatistics = new BTRXPERStatsAR3002();
            perStatistics.packetCRCErrors = perStats.packetCRCErrors;
            perStatistics.packetReceived = perStats.packetReceived;
        }

        /// <summary>
        /// Passes channel and power level straight to the library, with no delay or remapping.
        /// </summary>
        public void PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(byte ichannel, byte iPowerLevel)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(ichannel, iPowerLevel);
        }

        /// <summary>
        /// Unlike StartTXBurst, the pattern is given as a raw bit pattern with its length, and the
        /// chip-ID remapping is not applied.
        /// </summary>
        public void PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(byte channel, byte transmitOutputPower, BlueTooth_TransmitType transmitType, byte patternLength, uint bitPattern)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(channel, transmitOutputPower, transmitType, patternLength, bitPattern);
        }

        /// <summary>
        /// Only writes a debug message; no file is read or sent to the phone.
        /// </summary>
        public void LoadNVMFile(string filename, bool skipResponseChecks)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Debug", "NVM load is only supported with SERIAL and USB interface");
        }

        /// <summary>
        /// Like LoadNVMFile, this only logs a message and does not touch the phone.
        /// </summary>
        public void PatchFirmware(string filename, bool skipResponseChecks)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Debug", "Patch firmware is only supported with SERIAL");
        }

        /// <summary>
        /// Always throws, so callers on this device class must not depend on SSBI access.
        /// </summary>
        public void SSBI_Write(string Address, string Data)
        {
            throw new BTException("SSBI_Write is only supported with SERIAL and USB interface");
        }

        public void SSBI_Read(string Address, out string DataHex, out int DataDecimal)
        {
            throw new BTException("SSBI_Read is only supported with SERIAL and USB interface");
        }

        /// <summary>
        /// RxChannel is cast to byte, so values above 255 wrap. The value returned is whatever the
        /// library writes to its out parameter.
        /// </summary>
        public short GetRSSI(Int32 RxChannel)
        {
            if (CheckConnectedAndConnect())
            {
                phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
                short tempRSSIValue = -999;
                phone.FTM_BT_GET_RSSI((byte)RxChannel, out tempRSSIValue);
                return tempRSSIValue;
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        /// <summary>
        /// txMode is narrowed to its byte value and numberOfAverages to ushort, so 70000 averages
        /// wraps to 4464. The LT address is fixed at 0x00 and the packet-type argument is fixed at
        /// 9.
        /// </summary>
        public void PROD_TEST_ListMode_TX(byte channel, Bluetooth_ListMode_TxMode txMode, int numberOfAverages, byte[] BluetoothAddress)
        {
            if (CheckConnectedAndConnect())
            {
                phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
                phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_TX((byte)txMode, channel, BluetoothAddress, 0x00, (byte)9, (ushort)numberOfAverages, false);
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        /// <summary>
        /// NumberOfPacketsForEachMode is narrowed from uint to ushort, so 65536 becomes 0.
        /// </summary>
        public void PROD_TEST_ListMode_RX(byte channel, uint NumberOfPacketsForEachMode, byte[] BluetoothAddress, byte LTAddress)
        {
            if (CheckConnectedAndConnect())
            {
                phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
                phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX(channel, BluetoothAddress, LTAddress, (ushort)NumberOfPacketsForEachMode);
            }
            else
            {
                throw new PhoneException("Phone is not connected");
            }
        }

        /// <summary>
        /// Slots 0 to 3 come from the four classic list-mode records and slot 4 from the LE record,
        /// in that fixed order. Each slot gets the same seven counters copied across.
        /// </summary>
        public bool PROD_TEST_ListMode_RxStats(out BTListModeRxStats[] ListModeRxStatistics)
        {
            if (CheckConnectedAndConnect() == false)
            {
                throw new PhoneException("Phone is not connected");
            }
            //get mode0, mode1, mode2, mode3 , mode4 per stats  
            ListModeRxStatistics = new BTListModeRxStats[5];

            Phone.BTListModeStat mode0Stats = new Phone.BTListModeStat();
            Phone.BTListModeStat mode1Stats = new Phone.BTListModeStat();
            Phone.BTListModeStat mode2Stats = new Phone.BTListModeStat();
            Phone.BTListModeStat mode3Stats = new Phone.BTListModeStat();
            Phone.LEListModeStat mode4Stats = new Phone.LEListModeStat();

            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;

            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX_STATUS(out mode0Stats, out mode1Stats, out mode2Stats, out mode3Stats, out mode4Stats);



            ListModeRxStatistics[0].packetReceived = mode0Stats.totalReceivePackets;
            ListModeRxStatistics[0].packetReceivedAccessOk = mode0Stats.totalAccessOKPackets;
            ListModeRxStatistics[0].packetReceivedCRCOk = mode0Stats.totalCrcOKPackets;
            ListModeRxStatistics[0].packetReceivedHECOk = mode0Stats.totalHECOKPackets;
            ListModeRxStatistics[0].packetReceivedPayloadOk = mode0Stats.totalPayloadOKPackets;
            ListModeRxStatistics[0].packetReceivedPktTypeOk = mode0Stats.totalTypeOKPackets;
            ListModeRxStatistics[0].bitErrors = mode0Stats.totalBitError;

            ListModeRxStatistics[1].packetReceived = mode1Stats.totalReceivePackets;
            ListModeRxStatistics[1].packetReceivedAccessOk = mode1Stats.totalAccessOKPackets;
            ListModeRxStatistics[1].packetReceivedCRCOk = mode1Stats.totalCrcOKPackets;
            ListModeRxStatistics[1].packetReceivedHECOk = mode1Stats.totalHECOKPackets;
            ListModeRxStatistics[1].packetReceivedPayloadOk = mode1Stats.totalPayloadOKPackets;
            ListModeRxStatistics[1].packetReceivedPktTypeOk = mode1Stats.totalTypeOKPackets;
            ListModeRxStatistics[1].bitErrors = mode1Stats.totalBitError;

            ListModeRxStatistics[2].packetReceived = mode2Stats.totalReceivePackets;
            ListModeRxStatistics[2].packetReceivedAccessOk = mode2Stats.totalAccessOKPackets;
            ListModeRxStatistics[2].packetReceivedCRCOk = mode2Stats.totalCrcOKPackets;
            ListModeRxStatistics[2].packetReceivedHECOk = mode2Stats.totalHECOKPackets;
            ListModeRxStatistics[2].packetReceivedPayloadOk = mode2Stats.totalPayloadOKPackets;
            ListModeRxStatistics[2].packetReceivedPktTypeOk = mode2Stats.totalTypeOKPackets;
            ListModeRxStatistics[2].bitErrors = mode2Stats.totalBitError;

            ListModeRxStatistics[3].packetReceived = mode3Stats.totalReceivePackets;
            ListModeRxStatistics[3].packetReceivedAccessOk = mode3Stats.totalAccessOKPackets;
            ListModeRxStatistics[3].packetReceivedCRCOk = mode3Stats.totalCrcOKPackets;
            ListModeRxStatistics[3].packetReceivedHECOk = mode3Stats.totalHECOKPackets;
            ListModeRxStatistics[3].packetReceivedPayloadOk = mode3Stats.totalPayloadOKPackets;
            ListModeRxStatistics[3].packetReceivedPktTypeOk = mode3Stats.totalTypeOKPackets;
            ListModeRxStatistics[3].bitErrors = mode3Stats.totalBitError;

            ListModeRxStatistics[4].packetReceived = mode4Stats.totalReceivePackets;
            ListModeRxStatistics[4].packetReceivedAccessOk = mode4Stats.totalAccessOKPackets;
            ListModeRxStatistics[4].packetReceivedCRCOk = mode4Stats.totalCrcOKPackets;
            ListModeRxStatistics[4].packetReceivedHECOk = mode4Stats.totalHECOKPackets;
            ListModeRxStatistics[4].packetReceivedPayloadOk = mode4Stats.totalPayloadOKPackets;
            ListModeRxStatistics[4].packetReceivedPktTypeOk = mode4Stats.totalTypeOKPackets;
            ListModeRxStatistics[4].bitErrors = 0;//hard coded as there is no bit errors reported for LE

            return true;
        }

        #endregion

        /// <summary>
        /// Returns the library's address array exactly as received, after the usual connection
        /// check.
        /// </summary>
        public byte[] FTM_BT_GET_BD_ADDR()
        {
            if(CheckConnectedAndConnect() == false)
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            return phone.FTM_BT_GET_BD_ADDR();
        }

        /// <summary>
        /// Returns the library's own success flag; only a failed connection check makes it throw
        /// instead.
        /// </summary>
        public bool FTM_BT_SET_BD_ADDR(byte[] BDAddress)
        {
            if (CheckConnectedAndConnect() == false)
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = RALNOZA.QMSLPhone.Phone.PhoneInstance;
            return phone.FTM_BT_SET_BD_ADDR(BDAddress);
        }
    }
    /// <summary>
    /// Plain helper methods exposed as test steps through the QTMTestClass attribute. They do not
    /// use the phone.
    /// </summary>
    [QTMTestClass()]
    class Utilities
    {
        /// <summary>
        /// Blocks the calling thread for the given number of milliseconds; 0 only gives up the rest
        /// of the current time slice.
        /// </summary>
        [QTMParameter(Description = "Delay in ms", DefaultValue = "0", ArgumentName = "delay", IOType = ParameterIOType.IN, UnitOfMeasure = "ms")]
        public void Sleep(int delay)
        {

            System.Threading.Thread.Sleep(delay);
        }

        /// <summary>
        /// Builds hour_minute_second from local time without zero padding and using the 0–23 hour,
        /// so 9:05:03 gives "9_5_3".
        /// </summary>
        public string GetSystemTime()
        {
            DateTime currenttime = DateTime.Now;
            return currenttime.Hour.ToString() + "_" + currenttime.Minute.ToString() + "_" + currenttime.Second.ToString();
        }

        /// <summary>
        /// Gives month_day_year_hour_minute_second from local time, with no zero padding. Two
        /// different moments can therefore look alike when their parts run together.
        /// </summary>
        public string GetSystemDateTime()
        {
            DateTime currenttime = DateTime.Now;
            return currenttime.Month.ToString() + "_" + currenttime.Day.ToString() + "_" + currenttime.Year.ToString() + "_" + currenttime.Hour.ToString() + "_" + currenttime.Minute.ToString() + "_" + currenttime.Second.ToString();
        }

        public double AddTwoDouble(double a, double b)
        {
            return (a + b);
        }

        public double SubstractionTwoDouble(double a, double b)
        {
            return (a - b);
        }

        public double MultiplicationTwoDouble(double a, double b)
        {
            return (a * b);
        }

        /// <summary>
        /// A zero divisor throws instead of returning the infinity or NaN that double division
        /// would give.
        /// </summary>
        public double DivisionTwoDouble(double a, double b)
        {
            if (b == 0)
            {
                throw new Exception("Divisor can't be 0");
            }
            return (a / b);
        }
    }
}
