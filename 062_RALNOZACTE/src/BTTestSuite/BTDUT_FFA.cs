/*
 * Drives a Bluetooth device under test through the shared Phone instance. A connect step picks the
 * library mode and the port, either from explicit arguments, from a settings dictionary, or by DUT
 * type, and each later test command becomes one or a few FTM_BT calls on that instance. Nearly
 * every command first calls CheckConnectedAndConnect, which re-reads the singleton and, when the
 * link is down, tries one auto-detect reconnect with the target type stored in mtargetType;
 * callers throw PhoneException if that fails. Per-instance state is small: the stored target type,
 * a sleep mode parsed from a resource string, and two configurable delays. The chip ID is static
 * and changes how StartTXBurst maps transmit patterns, and library result structs are copied into
 * the interface's own types before they are returned.
 */
using System;
using System.Threading;
using RALNOZA.TILib;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Each instance keeps its own target type, sleep mode and delays, but all instances act on the
    /// same Phone singleton and share the static chip ID, so two instances driving different phones
    /// would still reach whatever the singleton currently points at.
    /// </summary>
    public class BTDUT_FFA : IBTDUT
    {
        /// <summary>
        /// Starts as the shared Phone.PhoneInstance; most commands reassign it from the same
        /// property before use, and CheckConnectedAndConnect does so on every call, so after a
        /// connection check this field holds whatever the singleton returns at that moment.
        /// </summary>
        private Phone phone = Phone.PhoneInstance;

        /// <summary>
        /// Fixed waits in milliseconds: leRxCommandDelay follows each enhanced LE receiver command
        /// and phoneDisconnectDelay follows DisconnectAllServers. The two zero values make the
        /// Thread.Sleep calls after connecting and around HCI reset only give up the rest of the
        /// thread's time slice.
        /// </summary>
        private const int leRxCommandDelay = 100;
        private const int hciResetDelay = 0;
        private const int phoneBootUpDelay = 0;
        private const int phoneDisconnectDelay = 1000;
        /// <summary>
        /// Adjustable waits, zero until set through the properties or SetDelayAfterTxON and
        /// SetDelayAfterHCIReset; the TX wait is applied at the end of StartTXBurst and the reset
        /// wait after a first HCI reset that succeeds.
        /// </summary>
        private int delayAfterTxON_ms = 0;
        private int delayAfterHCIReset_ms = 0;
        /// <summary>
        /// Target name passed to DebugMessage.Write; every default-value warning and every error
        /// report in this class goes to it.
        /// </summary>
        protected string errorWindowName = "Error";
        /// <summary>
        /// Static, so a chip ID set through any instance changes the transmit-pattern remapping of
        /// every instance; 3002 is the only value ReMapAR3002TransmitPattern reacts to.
        /// </summary>
        private static int bluetoothChipID;
        /// <summary>
        /// Filled from a SLEEPMODE= entry in the resource string given to ConnectDutUsingDutType;
        /// any nonzero value adds a 300 ms wait after each plain LE receiver command.
        /// </summary>
        int sleepMode = 0;

        /// <summary>
        /// Read by StartTXBurst after the TX command; the setter does no range check, and a
        /// negative value other than -1 would make Thread.Sleep throw.
        /// </summary>
        public int DelayAfterTxON_ms
        {
            get { return delayAfterTxON_ms; }
            set { delayAfterTxON_ms = value; }
        }

        /// <summary>
        /// Read by HCIReset only on its success path, after the zero-length reset delay.
        /// </summary>
        public int DelayAfterHCIReset_ms
        {
            get { return delayAfterHCIReset_ms; }
            set { delayAfterHCIReset_ms = value; }
        }

        /// <summary>
        /// Target type used by CheckConnectedAndConnect when it has to reconnect; only the two
        /// settings-driven Connect overloads update it, so the explicit and DUT-type connects leave
        /// the earlier value in place.
        /// </summary>
        PhoneTargetType mtargetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
        DiagType mDiagType = DiagType.QLIB_DIAG_TYPE_STANDARD;
        /// <summary>
        /// Key/value settings read by the settings-driven Connect overloads; it has to be assigned
        /// through OptionalConfigureInfoList first, because TryGetValue is called on it directly.
        /// </summary>
        Dictionary<string, string> optionalConfigureInfoList;

        /// <summary>
        /// Reads PhoneComport, PhoneAutoDetectTimeoutMs, TargetType and useQPST from the settings,
        /// replacing each missing or empty key with a logged default, then sets the library mode,
        /// connects and, if the link is up, reads the build ID into VersionInfo. A failed link
        /// gives false rather than an exception, while bad port text or an unknown target type
        /// throw before any connection attempt.
        /// </summary>
        public bool Connect(out string VersionInfo)
        {
            string phonecomPort = "";
            VersionInfo = "";
            PhoneTargetType phoneTypeConfig = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            bool QPSTFlag = true;
            // Stored before parsing, so if a later step throws, automatic reconnects fall back to
            // MSM/MDM.
            mtargetType = phoneTypeConfig;
            optionalConfigureInfoList.TryGetValue("PhoneComport", out phonecomPort);
            if (string.IsNullOrEmpty(phonecomPort))
            {
                phonecomPort = "AUTO";
                DebugMessage.Write(errorWindowName, "Cannot find PhoneComport field in the config file, setting it to AUTO search");
            }
            else
            {
                // AUTO in any letter case keeps auto-detection. Otherwise the first three
                // characters are dropped whatever they are, so COM29 becomes 29 and the rest must
                // later parse as an int; text of three characters or fewer, such as COM, is
                // rejected here.
                if (phonecomPort.ToUpper() != "AUTO")
                {
                    if (phonecomPort.Length > 3)
                    {
                        phonecomPort = phonecomPort.Substring(3, phonecomPort.Length - 3);
                    }
                    else
                    {
                        throw new BTException(string.Format("Invalid comport number details {0}, example COM29", phonecomPort));
                    }
                }
            }

            string phoneTimeOut = "";
            string targetType = "";
            string useQPST = "";
            optionalConfigureInfoList.TryGetValue("PhoneAutoDetectTimeoutMs", out phoneTimeOut);
            if (string.IsNullOrEmpty(phoneTimeOut))
            {
                phoneTimeOut = "5000";
                DebugMessage.Write(errorWindowName, "Cannot find PhoneAutoDetectTimeoutMs field in the config file, setting it to 5000ms");
            }

            optionalConfigureInfoList.TryGetValue("TargetType", out targetType);
            if (string.IsNullOrEmpty(targetType))
            {
                targetType = "MSM/MDM";
                DebugMessage.Write(errorWindowName, "Cannot find TargetType field in the config file, setting it to MSM/MDM");
            }

            optionalConfigureInfoList.TryGetValue("useQPST", out useQPST);
            if (string.IsNullOrEmpty(useQPST))
            {
                useQPST = "YES";
                DebugMessage.Write(errorWindowName, "Cannot find useQPST field in the config file, setting it to YES");
            }
            // Exact, case-sensitive comparison: apq or msm/mdm fall through to the exception,
            // while a missing key has already been replaced by MSM/MDM above.
            if (targetType == "APQ")
            {
                phoneTypeConfig = PhoneTargetType.QLIB_TARGET_TYPE_APQ;
            }
            else if (targetType == "MSM/MDM")
            {
                phoneTypeConfig = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            }
            else
            {
                throw new PhoneException("Invalid target type, valid type are MSM/MDM and APQ");
            }
            // Only TRUE or YES, in any letter case, select the QPST library mode; any other text,
            // for example NO or 1, selects q2k.
            if (useQPST.ToUpper() == "TRUE" || useQPST.ToUpper() == "YES")
            {
                QPSTFlag = true;
            }
            else
            {
                QPSTFlag = false;
            }


            // Recorded before connecting, so CheckConnectedAndConnect later reconnects with the
            // same target type the settings chose.
            mtargetType = phoneTypeConfig;
            if (QPSTFlag == true)
            {
                phone.SetLibraryMode(LibraryModeEnum.QPST);
            }
            else
            {
                phone.SetLibraryMode(LibraryModeEnum.q2k);
            }
            // 65535 is the port value passed whenever the port is AUTO; CheckConnectedAndConnect
            // and the explicit overload use the same value for auto-detection.
            if (phonecomPort.ToUpper() == "AUTO")
            {
                phone.ConnectToServer(65535, phoneTypeConfig);

            }
            else
            {
                // int.Parse throws FormatException here if the text left after the prefix is not a
                // number, e.g. COMX leaves X.
                phone.ConnectToServer(int.Parse(phonecomPort), phoneTypeConfig);
            }
            Thread.Sleep(phoneBootUpDelay);

            // The link state is read once after the zero wait; there is no retry loop, so a phone
            // that is still enumerating is reported as not connected.
            bool connected = phone.IsPhoneConnected();
            if (connected)
            {
                string serialNumber = "";
                string modelNumber = "";
                string IMEINumber = "";

                // The three strings are filled by reference and joined with ::: separators into
                // VersionInfo; if the phone is not connected VersionInfo stays empty and false is
                // returned.
                phone.DIAG_EXT_BUILD_ID_F(ref modelNumber, ref IMEINumber, ref serialNumber);
                VersionInfo = string.Format("SW Version : {0} ::: HW Version : {1} ::: Model : {2}", modelNumber, IMEINumber, serialNumber);
            }
            return connected;
        }

        /// <summary>
        /// Connects from explicit arguments instead of the settings dictionary, with Comport 0
        /// meaning auto-detect. It never returns false, because a failed link throws
        /// SystemException, so the result is always true. mtargetType is not touched, so later
        /// automatic reconnects keep the previously stored type.
        /// </summary>
        public bool Connect(int Comport, QC.QMSLPhone.Phone.TargetType targetType, bool useQPST, DiagType diagType = DiagType.QLIB_DIAG_TYPE_STANDARD)
        {
           
            if (useQPST == true)
            {
                phone.SetLibraryMode(LibraryModeEnum.QPST);
            }
            else
            {
                phone.SetLibraryMode(LibraryModeEnum.q2k);
            }
            if (Comport == 0)
            {
                phone.ConnectToServer(65535, targetType);

            }
            else
            {
                phone.ConnectToServer(Comport, targetType);
            }
            Thread.Sleep(phoneBootUpDelay);

            bool connected = phone.IsPhoneConnected();
            if (connected == false)
            {
                throw new SystemException("Failed to connect");
            }
            return connected;
        }

        /// <summary>
        /// Connects by DUT type. APQ and MSM/MDM go through the library mode and a COM port or
        /// AUTO, X86 standalone loads a user-defined transport library with the resource string,
        /// and any other type makes no attempt and just reports the current link state. The
        /// resource string may also carry a SLEEPMODE= digit, read at the end.
        /// </summary>
        public bool ConnectDutUsingDutType(PhoneTargetType type, string resourceID, bool useQPST, string userDefinedTransportDll, DiagType diagType = DiagType.QLIB_DIAG_TYPE_STANDARD)
        {
            // Refreshed from the singleton before any library call, so the calls below act on the
            // current instance even if the field was set earlier.
            phone = QC.QMSLPhone.Phone.PhoneInstance;

            if (type == PhoneTargetType.QLIB_TARGET_TYPE_APQ || type == PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM)
            {
                if (useQPST == true)
                {
                    phone.SetLibraryMode(LibraryModeEnum.QPST);
                }
                else
                {
                    phone.SetLibraryMode(LibraryModeEnum.q2k);
                }

                // AUTO is compared case-insensitively; both the target type and the diag type are
                // cast to the library's own enum types on this path.
                if (resourceID.ToUpper() == "AUTO")
                {
                    phone.ConnectToServer(65535, (QC.QMSLPhone.Phone.TargetType)type, (QC.QMSLPhone.Phone.DiagType)diagType);
                }
                else
                {
                    // A resource like COM12 loses its first three characters and becomes 12, while
                    // a bare number such as 12 is parsed as it is; in both cases int.Parse must
                    // succeed on what remains.
                    if (resourceID.ToUpper().Contains("COM"))
                    {
                        resourceID = resourceID.Substring(3, resourceID.Length - 3);
                    }
                    phone.ConnectToServer(int.Parse(resourceID), (QC.QMSLPhone.Phone.TargetType)type, (QC.QMSLPhone.Phone.DiagType)diagType);
                }
            }
            else if (type == PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE)
            {
                // The resource string is passed upper-cased, together with the transport library
                // path, instead of being parsed as a port number.
                phone.LoadUserDefinedTransportLibraryAndConnectDUT(resourceID.ToUpper(), userDefinedTransportDll);
            }

            bool connected = phone.IsPhoneConnected();
            // For a connected X86 standalone target the legacy logging mode is set to 0, the same
            // value DisableLegacyLoggingMode(true) sends.
            if((connected == true) && (type == PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE))
            {
                phone.FTM_BT_SET_LegacyLoggingMode(0);
            }

            // Only the single character after SLEEPMODE= is read and turned from an ASCII digit
            // into a number by subtracting 0x30: SLEEPMODE=1 gives 1, and SLEEPMODE=12 still gives
            // 1. The value stays in sleepMode across later connects that do not carry the key.
            if (resourceID.ToUpper().Contains("SLEEPMODE"))
            {
                int loc = resourceID.IndexOf("SLEEPMODE=") + "SLEEPMODE=".Length;
                sleepMode = resourceID[loc] - 0x30;
            }

            return connected;
        }

        /// <summary>
        /// Drops every server connection held by the library and waits one second before reporting
        /// success; it always returns true.
        /// </summary>
        public bool Disconnect()
        {
            phone.DisconnectAllServers();
            Thread.Sleep(phoneDisconnectDelay);
            return true;
        }

        /// <summary>
        /// Sends the Bluetooth enable command after the usual connection check; it returns true or
        /// throws.
        /// </summary>
        public bool EnableBluetoothTestMode()
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_Enable_Bluetooth();
            return true;
        }

        public bool ResetDUT()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sends an HCI reset; if that call throws, it waits, resends once, and lets a second
        /// failure propagate to the caller. The configurable DelayAfterHCIReset_ms wait is applied
        /// only when the first attempt succeeds.
        /// </summary>
        public void HCIReset()
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            try
            {
                phone.FTM_BT_HCI_Reset();
                Thread.Sleep(hciResetDelay);
                Thread.Sleep(DelayAfterHCIReset_ms);
            }
            catch (System.Exception)
            {
                Thread.Sleep(hciResetDelay);
                //some time the 1st HCI reset does not come back 
                phone.FTM_BT_HCI_Reset();
                Thread.Sleep(hciResetDelay);
            }
        }

        public bool Cleanup()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public bool SetNVMFilename(string NVMFilename)
        {
            throw new NotImplementedException();
        }

        public bool SetJALLANORFilename(string JALLANORFilename)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Writes a value to a DUT address with the 32-, 16- or 8-bit poke command chosen by
        /// PokeType, after parsing both strings as hex.
        /// </summary>
        public void Poke(string Address, string Data, PokeOptions PokeType)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            int addrInt = 0;
            int dataInt = 0;
            // Both strings are hexadecimal without a 0x prefix, which NumberStyles.HexNumber does
            // not accept; up to eight digits fit, and values from 80000000 upward come out
            // negative, e.g. FFFFFFFF parses to -1.
            if (!int.TryParse(Address, System.Globalization.NumberStyles.HexNumber, null, out addrInt))
            {
                throw new BTException("Fail to parse Poke Address.");
            }
            if (!int.TryParse(Data, System.Globalization.NumberStyles.HexNumber, null, out dataInt))
            {
                throw new BTException("Fail to parse Poke value.");
            }
            phone = Phone.PhoneInstance;


            // The second argument is the data text length halved: DEADBEEF gives 4 and 0F gives 1,
            // so leading zeros in Data change the count, and an odd length rounds down, ABC giving
            // 1. A PokeType outside the three cases sends nothing.
            switch (PokeType)
            {
                case PokeOptions.Poke32:
                    phone.FTM_BT_POKE_32_TEST(addrInt, Data.Length / 2, dataInt);
                    break;
                case PokeOptions.Poke16:
                    phone.FTM_BT_POKE_16_TEST(addrInt, Data.Length / 2, dataInt);
                    break;
                case PokeOptions.Poke8:
                    phone.FTM_BT_POKE_8_TEST(addrInt, Data.Length / 2, dataInt);
                    break;
            }
        }

        /// <summary>
        /// Reads a DUT address with the width chosen by PeekType and returns the value both as an
        /// int and as a hex string.
        /// </summary>
        public void Peek(string Address, out string DataHex, PeekOptions PeekType, out int DataDecimal)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            DataHex = "";
            DataDecimal = 0;
            int addrInt = 0;


            if (!int.TryParse(Address, System.Globalization.NumberStyles.HexNumber, null, out addrInt))
            {
                throw new BTException("Fail to parse SSBI Address.");
            }
            phone = Phone.PhoneInstance;
            // The size argument is fixed per option: 4, 2 or 1. An unlisted PeekType leaves
            // DataDecimal at 0 and DataHex at 0x0.
            switch (PeekType)
            {
                case PeekOptions.Peek32:
                    DataDecimal = phone.FTM_BT_PEEK_32_TEST(addrInt, 4);
                    break;
                case PeekOptions.Peek16:
                    DataDecimal = phone.FTM_BT_PEEK_16_TEST(addrInt, 2);
                    break;
                case PeekOptions.Peek8:
                    DataDecimal = phone.FTM_BT_PEEK_8_TEST(addrInt, 1);
                    break;
            }

            // Uppercase hex without padding: 15 becomes 0xF and 255 becomes 0xFF; a negative
            // result prints its 32-bit two's-complement form, so -1 becomes 0xFFFFFFFF.
            DataHex = "0x" + DataDecimal.ToString("X");
        }

        /// <summary>
        /// Puts the Radio into RX mode on the selected RX Channel with the selected packets types
        /// and the specified Bluetooth Addresses. Only one RX Burst is required to be executed.
        /// Once the RX burst has been started, an RF Tester (i.e. Anritsu MT8852B with the
        /// Bluetooth option) can be turned ON and TX BURSTs executed.  The iLTAddress field is
        /// not used by DUT at the moment ,although the value should be specified in conformance
        /// to the DuT UTF Specification Standards
        /// </summary>
        /// <param name="RxChannel">Select the channel to transmit on: 0-79</param>
        /// <param name="BluetoothAddress">The address to receive From (6 byte string)</param>
        /// <param name="PacketType">The Baseband Packet Type to receive</param>
        /// <param name="LTAddress">The LTAddress to be used ,currently DuT does not accept this field</param>
        /// <returns></returns>
        public bool StartRXBurst(int RxChannel, byte[] BluetoothAddress,
                                BlueTooth_PacketType PacketType, byte LTAddress)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            // Looked up from the packet type; types missing from GetPacketLength give 0.
            ushort packetLength = GetPacketLength(PacketType);

            // The payload pattern is fixed to pseudo-random here. The channel is cast to byte, so
            // values above 255 wrap, and the packet type is cast across to the library's enum of
            // the same name.
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_ONLY((byte)RxChannel,
                                          Phone.BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM,
                                          (Phone.BlueTooth_PacketType)PacketType,
                                          false, 0,
                                          true,
                                          BluetoothAddress,
                                          false, packetLength, LTAddress);

            // Fixed half-second wait after starting reception; the method always returns true once
            // the command call returns, and failures surface as exceptions.
            Thread.Sleep(500);

            return true;
        }

        public bool RXBurstConfig(int NumofPackets)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // The count is cast to ushort, so 70000 wraps to 4464 and negative counts wrap as
            // well; a 200 ms wait follows before returning true.
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST_CONFIG((ushort)NumofPackets);
            Thread.Sleep(200);

            return true;
        }

        /// <summary>
        /// Maps a packet type to the length value the burst commands send with it; shared by
        /// StartRXBurst, StartTXBurst and BT_HCI_VS_Prod_Test_Tx_Enhanced. Several types share a
        /// value: the four LE types 255, the five QHS types 1023, and NULL, POLL and FHS 1. Any
        /// type not listed returns 0.
        /// </summary>
        private static ushort GetPacketLength(BlueTooth_PacketType PacketType)
        {
            ushort packetLength = 0;

            switch (PacketType)
            {
                case BlueTooth_PacketType.BT_NULL:
                case BlueTooth_PacketType.BT_POLL:
                case BlueTooth_PacketType.BT_FHS:
                    packetLength = 1;
                    break;
                case BlueTooth_PacketType.BT_DM1:
                    packetLength = 17;
                    break;
                case BlueTooth_PacketType.BT_DH1:
                    packetLength = 27;
                    break;
                case BlueTooth_PacketType.BT_AUX1:
                    packetLength = 29;
                    break;
                case BlueTooth_PacketType.BT_DM3:
                    packetLength = 121;
                    break;
                case BlueTooth_PacketType.BT_DH3:
                    packetLength = 183;
                    break;
                case BlueTooth_PacketType.BT_DM5:
                    packetLength = 224;
                    break;
                case BlueTooth_PacketType.BT_DH5:
                    packetLength = 339;
                    break;
                case BlueTooth_PacketType.BT_2_DH1:
                    packetLength = 54;
                    break;
                case BlueTooth_PacketType.BT_2_DH3:
                    packetLength = 367;
                    break;
                case BlueTooth_PacketType.BT_2_DH5:
                    packetLength = 679;
                    break;
                case BlueTooth_PacketType.BT_3_DH1:
                    packetLength = 83;
                    break;
                case BlueTooth_PacketType.BT_3_DH3:
                    packetLength = 552;
                    break;
                case BlueTooth_PacketType.BT_3_DH5:
                    packetLength = 1021;
                    break;
                case BlueTooth_PacketType.BT_HV1:
                    packetLength = 10;
                    break;
                case BlueTooth_PacketType.BT_HV2:
                    packetLength = 20;
                    break;
                case BlueTooth_PacketType.BT_HV3:
                    packetLength = 30;
                    break;
                case BlueTooth_PacketType.BT_DV:
                    packetLength = 19;
                    break;
                case BlueTooth_PacketType.BT_EV3:
                    packetLength = 30;
                    break;
                case BlueTooth_PacketType.BT_EV4:
                    packetLength = 120;
                    break;
                case BlueTooth_PacketType.BT_EV5:
                    packetLength = 180;
                    break;
                case BlueTooth_PacketType.BT_2_EV3:
                    packetLength = 60;
                    break;
                case BlueTooth_PacketType.BT_2_EV5:
                    packetLength = 360;
                    break;
                case BlueTooth_PacketType.BT_3_EV3:
                    packetLength = 90;
                    break;
                case BlueTooth_PacketType.BT_3_EV5:
                    packetLength = 540;
                    break;
                case BlueTooth_PacketType.BT_LE1:
                    packetLength = 255;
                    break;
                case BlueTooth_PacketType.BT_LE2:
                    packetLength = 255;
                    break;
                case BlueTooth_PacketType.BT_LELR_S2:
                    packetLength = 255;
                    break;
                case BlueTooth_PacketType.BT_LELR_S8:
                    packetLength = 255;
                    break;
                case BlueTooth_PacketType.BT_QHS_P2:
                case BlueTooth_PacketType.BT_QHS_P3:
                case BlueTooth_PacketType.BT_QHS_P4:
                case BlueTooth_PacketType.BT_QHS_P5:
                case BlueTooth_PacketType.BT_QHS_P6:
                    packetLength = 1023;
                    break;
            }

            return packetLength;
        }

        /// <summary>
        /// Gets the Statistics reported by the Radio with a False/True
        /// Boolean return is for the engineer to determine if the commands passes or fails.reported since the RX Burst was started.
        /// </summary>
        /// <param name="RxStatistics">Gets an array of Structures with the following elements:
        /// crcError,	hecError	packetReceived	packetAccessError
        /// firstHalfBitErrors	lastHalfBitErrors	totalPacketBitErrors	rssiReading</param>
        /// <returns></returns>
        public bool GetRxStats(out BTRxStatsChannel[] RxStatistics)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // The library fills five entries by reference, one per element; the array only
            // provides storage for the ref arguments.
            Phone.BTRxStatsChannel[] stats = new Phone.BTRxStatsChannel[5];

            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STATS(
                ref stats[0],
                ref stats[1],
                ref stats[2],
                ref stats[3],
                ref stats[4]);

            // The library structs are copied field by field into the interface's own
            // BTRxStatsChannel type, so callers never see the library type; a field added to
            // either type needs its own line in the loop.
            RxStatistics = new BTRxStatsChannel[5];

            for (int count = 0; count< 5; count ++)
            {
                RxStatistics[count].crcError = stats[count].crcError;
                RxStatistics[count].firstHalfBitErrors = stats[count].firstHalfBitErrors;
                RxStatistics[count].hecError = stats[count].hecError;
                RxStatistics[count].lastHalfBitErrors = stats[count].lastHalfBitErrors;
                RxStatistics[count].packetAccessError = stats[count].packetAccessError;
                RxStatistics[count].packetReceived = stats[count].packetReceived;
                RxStatistics[count].rssiReading = stats[count].rssiReading;
                RxStatistics[count].totalPacketBitErrors = stats[count].totalPacketBitErrors;
            }
            // Always true once the statistics call returns; a failing library call surfaces as an
            // exception instead.
            return true;
        }

        /// <summary>
        /// Puts the Radio into TX Burst Mode sending a continuous stream of packets to be received by the
        /// RF Tester. If a SCO Link is used , the start transmission function should be preceded by a Set SCO
        /// Connection/Set eSCO Connection HCI command.
        /// on channel indicated and at the specified power output.
        /// </summary>
        /// <param name="TxChannel">Select the channel to transmit on: 0-79</param>
        /// <param name="PacketType">The Fixed Length Packet to be transmit</param>
        /// <param name="TransmitPattern">The data pattern to be transmitted</param>
        /// <param name="PowerLevel">Selects the transmit level of the power amplifier is in dBm. Value ranges from Normal to -50</param>
        /// <param name="BluetoothAddress">The address to transmit From (6 byte string)</param>
        /// <param name="HoppingOn">On of the packet hopping mode should be used</param>
        /// <returns></returns>
        public bool StartTXBurst(int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, byte PowerLevel, byte[] BluetoothAddress, bool HoppingOn)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected and cannot connect");
            }
            // Packet length comes from the shared table, then the pattern is remapped when the
            // stored chip ID is 3002, before both go to the TX command with the given power level
            // and hopping flag; the channel is cast to byte like in StartRXBurst.
            ushort packetLength = GetPacketLength(PacketType);
            TransmitPattern = ReMapAR3002TransmitPattern(TransmitPattern);
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TX((byte)TxChannel,
                                      (Phone.BlueTooth_TransmittPatternPayload)TransmitPattern,
                                      (Phone.BlueTooth_PacketType)PacketType,
                                      false, PowerLevel,
                                      true,
                                      BluetoothAddress,
                                      HoppingOn,
                                      packetLength, 0);

            // Waits DelayAfterTxON_ms, zero unless configured, before returning true.
            Thread.Sleep(DelayAfterTxON_ms);

            return true;
        }

        /// <summary>
        /// Shifts the first three patterns up by one when the static chip ID equals 3002:
        /// ALL_ZEROES is sent as ALL_ONES, ALL_ONES as ALTERNATING_BIT and ALTERNATING_BIT as
        /// ALTERNATING_NIBBLE, while ALTERNATING_NIBBLE and PSEUDO_RANDOM stay as they are. For any
        /// other chip ID the pattern passes through untouched; the ID comes from
        /// SetBluetoothChipID.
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
                        TransmitPattern = BlueTooth_TransmittPatternPayload.ALTERNATING_NIBBLE;
                        break;
                    case BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM:
                        TransmitPattern = BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM;
                        break;
                }
            }

            return TransmitPattern;
        }

        /// <summary>
        /// Starts the LE transmitter test; the channel is offset by 2402, so channel 0 is passed as
        /// 2402 and channel 39 as 2441.
        /// </summary>
        public void BT_LE_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            phone.FTM_BT_LE_HCI_Transmitter_Test(2402 + txChannel, payloadLength, (Phone.BT_LE_TransmittPatternPayload)transmitPattern);

        }

        /// <summary>
        /// Starts the LE receiver test with the same 2402 offset; when the resource string set a
        /// nonzero sleep mode, it waits an extra 300 ms before returning.
        /// </summary>
        public void BT_LE_RX_Command(int rxChannel)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            phone.FTM_BT_LE_HCI_Receiver_Test(2402 + rxChannel);
            if (sleepMode != 0) { Thread.Sleep(300); }

        }

        /// <summary>
        /// Ends the LE test and returns the packet count from the library; numOfPackets is set to 0
        /// first because passing it by ref needs it assigned.
        /// </summary>
        public void BT_LE_Test_End(out ushort numOfPackets)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            numOfPackets = 0;
            phone = Phone.PhoneInstance;
            phone.FTM_BT_LE_HCI_Test_End(ref numOfPackets);
        }

        /// <summary>
        /// Sends down a HCI command via the OBVIRO UTF interface to run on the DUT.
        /// Composite commands stringed together to produce other functions should be not use this function.
        /// </summary>
        /// <param name="HCI_Command">HCI Command to be sent to the DUT using the standard OBVIRO UTF specifications</param>
        public void SendHCICommands(Byte[] HCI_Command)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // The whole array is sent with its length cast to byte, so commands have to stay
            // within 255 bytes: a 300-byte array would be announced as 44. A null array fails on
            // the Length read after the connection check.
            phone.FTM_BT_HCI_USER_CMD(HCI_Command, (byte)HCI_Command.Length);
        }

        /// <summary>
        /// Shared precondition for nearly every command: refreshes the field from the singleton
        /// and, if the link is down, tries one auto-detect connection on port 65535 with the stored
        /// mtargetType. It returns whether the phone is connected afterwards, and the callers turn
        /// false into a PhoneException.
        /// </summary>
        bool CheckConnectedAndConnect()
        {
            phone = Phone.PhoneInstance;
            if (phone == null)
            {
                phone = Phone.PhoneInstance;
            }

            if (!phone.IsPhoneConnected())
            {
                phone.ConnectToServer(65535, mtargetType);
                if (phone.IsPhoneConnected())
                {
                    return true;
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Settings dictionary consumed by the settings-driven Connect overloads; assign it before
        /// calling them.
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
        /// Enable the HCI event logs
        /// </summary>
        public void EnableHCIEventLogs()
        {
            phone = Phone.PhoneInstance;
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // Enables log code 0x1366; the ushort overload below takes any other code. Queued
            // messages are read back with BT_GetHCI_EventLog using the same code.
            phone.configLogging(0x1366, true);
        }

        /// <summary>
        /// Enable the HCI event logs with optional logCode other than default 0x1366
        /// </summary>
        public void EnableHCIEventLogs(ushort logCode)
        {
            phone = Phone.PhoneInstance;
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // Same as the default overload, with the caller's code; nothing checks that the code
            // is valid before it reaches the library.
            phone.configLogging(logCode, true);
        }

        /// <summary>
        /// Takes the HCI event logs of that log code the phone has queued since they were enabled:
        /// each log's payload as hex, one log a line; empty when there is none.
        /// </summary>
        public string BT_GetHCI_EventLog(ushort logCode)
        {
            phone = Phone.PhoneInstance;
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            string eventLog = "";
            DiagLogMessage logMessage;
            // Drains the queue: each getLogMessage call that returns true yields one message, and
            // the loop stops at the first false. BitConverter.ToString starts at offset 16, so the
            // first 16 bytes of each message are left out, and bytes 0E 04 at offsets 16 and 17
            // become 0E04 once the dashes are removed.
            while (phone.getLogMessage(out logMessage, logCode))
            {
                eventLog += BitConverter.ToString(logMessage.message, 16).Replace("-", "") + "\r\n";
            }
            return eventLog;
        }

        /// <summary>
        /// Disable the HCI event logs
        /// </summary>
        public void DisableHCIEventLogs()
        {
            phone = Phone.PhoneInstance;
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // Turns off only the default code; a code enabled through the ushort overload has to
            // be disabled with the matching overload.
            phone.configLogging(0x1366, false);
        }

        /// <summary>
        /// Disable the HCI event logs with optional logCode other than default 0x1366.
        /// </summary>
        public void DisableHCIEventLogs(ushort logCode)
        {
            phone = Phone.PhoneInstance;
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // Disables the given code after the usual connection check; other enabled codes stay
            // on.
            phone.configLogging(logCode, false);
        }

        /// <summary>
        /// Stores the chip ID in the static field before checking the connection, so the AR3002
        /// pattern remap takes effect even if the check then throws; the ID is also sent to the
        /// phone.
        /// </summary>
        public void SetBluetoothChipID(int BluetoothChipID)
        {
            bluetoothChipID = BluetoothChipID;
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            phone.FTM_BT_SET_CHIP_ID(BluetoothChipID);
        }

        public void DisableLegacyLoggingMode(bool disableLegacyLogMode)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;

            // true sends 0 and false sends 1; ConnectDutUsingDutType sends the same 0 on its own
            // for X86 standalone targets.
            int iNewLoggingMode = 1;
            if (disableLegacyLogMode)
            {
                iNewLoggingMode = 0;
            }
            phone.FTM_BT_SET_LegacyLoggingMode((short)iNewLoggingMode);
        }

        public void PROD_TEST_HCI_GET_PER_AR3002(out BTRXPERStatsAR3002 perStatistics, BlueTooth_PacketTypeAR3002PER PacketType)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // Only the packet CRC error and received counts are copied into the caller's struct;
            // any other fields of the library struct are dropped.
            Phone.BTRXPERStatsAR3002 basicStats = new Phone.BTRXPERStatsAR3002() { };
            phone.FTM_BT_PROD_TEST_HCI_GET_PER_AR3002(ref basicStats, (QC.QMSLPhone.Phone.BlueTooth_PacketTypeAR3002PER)PacketType);

            perStatistics = new BTRXPERStatsAR3002() { };
            perStatistics.packetCRCErrors = basicStats.packetCRCErrors;
            perStatistics.packetReceived = basicStats.packetReceived;
        }

        public void PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(byte ichannel, byte iPowerLevel)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // Passes channel and power level straight through after the connection check.
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(ichannel, iPowerLevel);
        }

        public void PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(byte channel, byte transmitOutputPower, BlueTooth_TransmitType transmitType, byte patternLength, UInt32 bitPattern)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // The transmit type enum is cast across to the library type; channel, power, pattern
            // length and bit pattern go through unchanged.
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(channel, transmitOutputPower, (Phone.BlueTooth_TransmitType)transmitType, 
                                                            patternLength, bitPattern);
        }

        public void LoadNVMFile(string filename, bool skipResponseChecks)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // skipResponseChecks is only reported in the log; the NVM download runs the same way
            // with either value.
            if (skipResponseChecks) {  DebugMessage.Write(errorWindowName, "Skip responses mode not supported in NVM download"); }
            phone.FTM_BT_NVM_DOWNLOAD(filename);
        }

        public void PatchFirmware(string filename, bool skipResponseChecks)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            // As with the NVM download, the flag only produces a log line and the patch download
            // always runs the same way.
            if (skipResponseChecks) { DebugMessage.Write(errorWindowName, "Skip responses mode not supported in patch download"); }
            phone.FTM_BT_PATCH_DOWNLOAD(filename);
        }

        public void SSBI_Write(string Address, string Data)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            int addrInt = 0;
            int dataInt = 0;
            // Same hex rules as Poke: no 0x prefix, up to eight digits, and values from 80000000
            // upward parse as negative.
            if (!int.TryParse(Address, System.Globalization.NumberStyles.HexNumber, null, out addrInt))
            {
                throw new BTException("Fail to parse SSBI Address.");
            }
            if (!int.TryParse(Data, System.Globalization.NumberStyles.HexNumber, null, out dataInt))
            {
                throw new BTException("Fail to parse SSBI value.");
            }
            phone = Phone.PhoneInstance;
            // No width argument: an SSBI write takes only the parsed address and value.
            phone.FTM_BT_POKE_SSBI(addrInt, dataInt);
        }

        public void SSBI_Read(string Address, out string DataHex, out int DataDecimal)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            DataHex = "";
            DataDecimal = 0;
            int addrInt = 0;

            if (!int.TryParse(Address, System.Globalization.NumberStyles.HexNumber, null, out addrInt))
            {
                throw new BTException("Fail to parse SSBI Address.");
            }
            phone = Phone.PhoneInstance;
            // Formatted like Peek: uppercase hex without padding, e.g. 10 becomes 0xA.
            DataDecimal = phone.FTM_BT_PEEK_SSBI(addrInt);
            DataHex = "0x" + DataDecimal.ToString("X");
        }

        public Int16 GetRSSI(int RxChannel, int numOfAverages = 255)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // -999 is what is returned unless the library call writes RSSI through the ref
            // argument. numOfAverages is cast to byte, so the default 255 is the largest value
            // that passes unchanged and 256 becomes 0.
            Int16 RSSI = -999;
            phone.FTM_BT_GET_RSSI((byte)RxChannel, (byte)numOfAverages, ref RSSI);
            return RSSI;
        }

        public void PROD_TEST_ListMode_TX(byte channel, Bluetooth_ListMode_TxMode txMode, int numberOfAverages, byte[] BluetoothAddress)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // txMode is passed as its byte value and numberOfAverages is narrowed to ushort; the
            // 0, 0x09 and false arguments are the same on every call.
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_TX((byte)txMode, channel, BluetoothAddress, 0, 0x09, (ushort)numberOfAverages, false);
        }

        public void PROD_TEST_STOP()
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // Sends the stop subcommand after the connection check, with no wait afterwards.
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STOP();
        }

        public void PROD_TEST_ListMode_RX(byte channel, UInt32 NumberOfPacketsForEachMode, byte[] BluetoothAddress, byte LTAddress)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // The UInt32 count is narrowed to ushort, so 65536 packets per mode becomes 0 and
            // 70000 becomes 4464.
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX(channel, BluetoothAddress,LTAddress, (ushort)NumberOfPacketsForEachMode);
        }

        public bool PROD_TEST_ListMode_RxStats(out BTListModeRxStats[] ListModeRxStatistics)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }

            // Five entries: indexes 0 to 3 come from the four classic list-mode structs in the
            // order the library fills them, and index 4 comes from the LE struct.
            ListModeRxStatistics = new BTListModeRxStats[5];
            Phone.BTListModeStat stats1, stats2, stats3, stats4;
            Phone.LEListModeStat stats5;
            // Created before the call because ref arguments must be definitely assigned.
            stats1 = new Phone.BTListModeStat();
            stats2 = new Phone.BTListModeStat();
            stats3 = new Phone.BTListModeStat();
            stats4 = new Phone.BTListModeStat();
            stats5 = new Phone.LEListModeStat();

            phone = Phone.PhoneInstance;
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX_STATUS(ref stats1, ref stats2, ref stats3, ref stats4, ref stats5);

            ListModeRxStatistics[0].packetReceived = stats1.totalReceivePackets;
            ListModeRxStatistics[0].packetReceivedAccessOk = stats1.totalAccessOKPackets;
            ListModeRxStatistics[0].packetReceivedCRCOk = stats1.totalCrcOKPackets;
            ListModeRxStatistics[0].packetReceivedHECOk = stats1.totalHECOKPackets;
            ListModeRxStatistics[0].packetReceivedPayloadOk = stats1.totalPayloadOKPackets;
            ListModeRxStatistics[0].packetReceivedPktTypeOk = stats1.totalTypeOKPackets;
            ListModeRxStatistics[0].bitErrors = stats1.totalBitError;

            ListModeRxStatistics[1].packetReceived = stats2.totalReceivePackets;
            ListModeRxStatistics[1].packetReceivedAccessOk = stats2.totalAccessOKPackets;
            ListModeRxStatistics[1].packetReceivedCRCOk = stats2.totalCrcOKPackets;
            ListModeRxStatistics[1].packetReceivedHECOk = stats2.totalHECOKPackets;
            ListModeRxStatistics[1].packetReceivedPayloadOk = stats2.totalPayloadOKPackets;
            ListModeRxStatistics[1].packetReceivedPktTypeOk = stats2.totalTypeOKPackets;
            ListModeRxStatistics[1].bitErrors = stats2.totalBitError;

            ListModeRxStatistics[2].packetReceived = stats3.totalReceivePackets;
            ListModeRxStatistics[2].packetReceivedAccessOk = stats3.totalAccessOKPackets;
            ListModeRxStatistics[2].packetReceivedCRCOk = stats3.totalCrcOKPackets;
            ListModeRxStatistics[2].packetReceivedHECOk = stats3.totalHECOKPackets;
            ListModeRxStatistics[2].packetReceivedPayloadOk = stats3.totalPayloadOKPackets;
            ListModeRxStatistics[2].packetReceivedPktTypeOk = stats3.totalTypeOKPackets;
            ListModeRxStatistics[2].bitErrors = stats3.totalBitError;

            ListModeRxStatistics[3].packetReceived = stats4.totalReceivePackets;
            ListModeRxStatistics[3].packetReceivedAccessOk = stats4.totalAccessOKPackets;
            ListModeRxStatistics[3].packetReceivedCRCOk = stats4.totalCrcOKPackets;
            ListModeRxStatistics[3].packetReceivedHECOk = stats4.totalHECOKPackets;
            ListModeRxStatistics[3].packetReceivedPayloadOk = stats4.totalPayloadOKPackets;
            ListModeRxStatistics[3].packetReceivedPktTypeOk = stats4.totalTypeOKPackets;
            ListModeRxStatistics[3].bitErrors = stats4.totalBitError;

            ListModeRxStatistics[4].packetReceived = stats5.totalReceivePackets;
            ListModeRxStatistics[4].packetReceivedAccessOk = stats5.totalAccessOKPackets;
            ListModeRxStatistics[4].packetReceivedCRCOk = stats5.totalCrcOKPackets;
            ListModeRxStatistics[4].packetReceivedHECOk = stats5.totalHECOKPackets;
            ListModeRxStatistics[4].packetReceivedPayloadOk = stats5.totalPayloadOKPackets;
            ListModeRxStatistics[4].packetReceivedPktTypeOk = stats5.totalTypeOKPackets;
            //LE technology stats does not have bitError Stat
            ListModeRxStatistics[4].bitErrors = 0;

            // Always true once the status call returns; failures surface as exceptions.
            return true;

        }

        /// <summary>
        /// Gets the current BD Address for the DUT. This is the real address used by the DUT.
        /// </summary>
        /// <returns></returns>
        public byte[] FTM_BT_GET_BD_ADDR()
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // Returns the array from the library as it is, after the usual connection check.
            return phone.FTM_BT_GET_BD_ADDR();
        }

        /// <summary>
        /// Sets the BD_ADDR with to the pass in address
        /// </summary>
        /// <param name="BDAddress"></param>
        /// <returns></returns>
        public bool FTM_BT_SET_BD_ADDR(byte[] BDAddress)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // Passes the caller's array unchanged and returns true once the call returns.
            phone.FTM_BT_SET_BD_ADDR(BDAddress);
            return true;
        }

        //  Below are the functions that will be needed when we need to support any other device apart from our current CSR devices
        #region NotSupportedFunctions

        public bool Connect()
        {
            // Same dictionary parsing, defaults, library mode selection and connection steps as
            // Connect(out string), but without reading the build ID; it returns the link state.
            string phonecomPort = "";
            PhoneTargetType phoneTypeConfig = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            bool QPSTFlag = true;
            mtargetType = phoneTypeConfig;
            optionalConfigureInfoList.TryGetValue("PhoneComport", out phonecomPort);
            if (string.IsNullOrEmpty(phonecomPort))
            {
                phonecomPort = "AUTO";
                DebugMessage.Write(errorWindowName, "Cannot find PhoneComport field in the config file, setting it to AUTO search");
            }
            else
            {
                if (phonecomPort.ToUpper() != "AUTO")
                {
                    if (phonecomPort.Length > 3)
                    {
                        phonecomPort = phonecomPort.Substring(3, phonecomPort.Length - 3);
                    }
                    else
                    {
                        throw new BTException(string.Format("Invalid comport number details {0}, example COM29", phonecomPort));
                    }
                }
            }

            string phoneTimeOut = "";
            string targetType = "";
            string useQPST = "";
            optionalConfigureInfoList.TryGetValue("PhoneAutoDetectTimeoutMs", out phoneTimeOut);
            if (string.IsNullOrEmpty(phoneTimeOut))
            {
                phoneTimeOut = "5000";
                DebugMessage.Write(errorWindowName, "Cannot find PhoneAutoDetectTimeoutMs field in the config file, setting it to 5000ms");
            }

            optionalConfigureInfoList.TryGetValue("TargetType", out targetType);
            if (string.IsNullOrEmpty(targetType))
            {
                targetType = "MSM/MDM";
                DebugMessage.Write(errorWindowName, "Cannot find TargetType field in the config file, setting it to MSM/MDM");
            }

            optionalConfigureInfoList.TryGetValue("useQPST", out useQPST);
            if (string.IsNullOrEmpty(useQPST))
            {
                useQPST = "YES";
                DebugMessage.Write(errorWindowName, "Cannot find useQPST field in the config file, setting it to YES");
            }
            if (targetType == "APQ")
            {
                phoneTypeConfig = PhoneTargetType.QLIB_TARGET_TYPE_APQ;
            }
            else if (targetType == "MSM/MDM")
            {
                phoneTypeConfig = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            }
            else
            {
                throw new PhoneException("Invalid target type, valid type are MSM/MDM and APQ");
            }
            if (useQPST.ToUpper() == "TRUE" || useQPST.ToUpper() == "YES")
            {
                QPSTFlag = true;
            }
            else
            {
                QPSTFlag = false;
            }


            mtargetType = phoneTypeConfig;
            if (QPSTFlag == true)
            {
                phone.SetLibraryMode(LibraryModeEnum.QPST);
            }
            else
            {
                phone.SetLibraryMode(LibraryModeEnum.q2k);
            }
            if (phonecomPort.ToUpper() == "AUTO")
            {
                phone.ConnectToServer(65535, phoneTypeConfig);

            }
            else
            {
                phone.ConnectToServer(int.Parse(phonecomPort), phoneTypeConfig);
            }
            Thread.Sleep(phoneBootUpDelay);

            bool connected = phone.IsPhoneConnected();

            return connected;
        }

        public void SetDelayAfterHCIReset(int delayms)
        {
            // Equivalent to setting DelayAfterHCIReset_ms directly.
            DelayAfterHCIReset_ms = delayms;
        }

        public void SetDelayAfterTxON(int delayms)
        {
            // Equivalent to setting DelayAfterTxON_ms directly.
            DelayAfterTxON_ms = delayms;
        }

        public void Inquiry(string LAP, byte Inquiry_Length, byte Num_Responses)
        {
            throw new NotImplementedException();
        }

        public void InquiryCancel()
        {
            throw new NotImplementedException();
        }

        public void PeriodicInquiryMode(int Max_Period_Length, int Min_Period_Length,
                                        string LAP, byte Inquiry_Length,
                                        byte Num_Responses)
        {
            throw new NotImplementedException();
        }

        public void ExitPeriodicInquiryMode()
        {
            throw new NotImplementedException();
        }

        public void CreateConnection(string BluetoothAddress, int PacketTypeMask,
                                            byte Page_Scan_Repetition_Mode, int Clock_Offset,
                                            byte Allow_Role_Switch)
        {
            throw new NotImplementedException();
        }

        #region Event Filter
        public void SetEventFilterClearAll()
        {
            throw new NotImplementedException();
        }

        public void SetEventFilterInquiryResult(byte Inquiry_Result_Filter_Condition_Type,
                                                    string ConditionList)
        {
            throw new NotImplementedException();
        }

        public void SetEventFilterConnectionSetup(byte Connection_Setup_Filter_Condition_Type,
                                                    string ConditionList)
        {
            throw new NotImplementedException();
        }

        #endregion

        public void WriteScanenable(byte scanEnable)
        {
            throw new NotImplementedException();
        }

        public void ReadLocalVersionInfomation(out string VersionInfo)
        {
            throw new NotImplementedException();
        }

        public void ReadBDAddress(out string BDAddress)
        {
            throw new NotImplementedException();
        }

        public void EnableDeviceUnderTestMode()
        {
            throw new NotImplementedException();
        }

        public void SniffMode(int Connection_Handle, int Sniff_Max_Interval,
                                int Sniff_Min_Interval, int Sniff_Attempt, int Sniff_Timeout)
        {
            throw new NotImplementedException();
        }

        public void ExitSniffMode(int Connection_Handle)
        {
            throw new NotImplementedException();
        }

        public void SetEventMask(ulong EventMask)
        {
            throw new NotImplementedException();
        }

        public void HostBufferSize(int Host_ACL_Data_Packet_Length,
                                    byte Host_Synchronous_Data_Packet_Length,
                                    int Host_Total_Num_ACL_Data_Packets,
                                    int Host_Total_Num_Synchronous_Data_Packets)
        {
            throw new NotImplementedException();
        }

        public void WriteInquiryMode(byte Inquiry_Mode)
        {
            throw new NotImplementedException();
        }

        public void WriteInquiryScanType(byte Scan_Type)
        {
            throw new NotImplementedException();
        }

        public void WritePageScanType(byte Page_Scan_Type)
        {
            throw new NotImplementedException();
        }

        public void ReadBufferSize(out int HC_ACL_Data_Packet_Length,
                                    out byte HC_Synchronous_Data_Packet_Length,
                                    out int HC_Total_Num_ACL_Data_Packets,
                                    out int HC_Total_Num_Synchronous_Data_Packets)
        {
            throw new NotImplementedException();
        }
        public void ReadLocalSupportedFeatures(out string localSupportedFeatures)
        {
            throw new NotImplementedException();
        }

        public void WriteHoldModeActivity(byte Hold_Mode_Activity)
        {
            throw new NotImplementedException();
        }

        public void WriteAuthenticationEnable(byte Authentication_Enable)
        {
            throw new NotImplementedException();
        }

        public void WriteSimplePairingMode(byte Simple_Pairing_Mode)
        {
            throw new NotImplementedException();
        }

        public void AddScoConnection(int Connection_Handle, int Packet_Type)
        {
            throw new NotImplementedException();
        }

        public void AcceptConnectionRequest(string BluetoothAddress, byte Role)
        {
            throw new NotImplementedException();
        }

        public void SetupSynchronousConnection(int Connection_Handle, int Transmit_Bandwidth,
                                                int Receive_Bandwidth, int Max_Latency,
                                                int Voice_Setting, byte Retransmission_Effort,
                                                int Packet_Type)
        {
            throw new NotImplementedException();
        }

        public void DisconnectConnection(int Connection_Handle, byte Reason)
        {
            throw new NotImplementedException();
        }

        public void WriteLinkPolicySettings(int Connection_Handle, int LinkPolicySettings)
        {
            throw new NotImplementedException();
        }

        public void ChangeConnectionPacketType(int Connection_Handle, int Packet_Type)
        {
            throw new NotImplementedException();
        }

        public void ReadVoiceSetting(out string voiceSetting)
        {
            throw new NotImplementedException();
        }

        public void GetACL_ConnectionHandle(out string aclHandle)
        {
            throw new NotImplementedException();
        }

        public void GetSCO_ConnectionHandle(out string scoHandle)
        {
            throw new NotImplementedException();
        }

        public void GeteSCO_ConnectionHandle(out string escoHandle)
        {
            throw new NotImplementedException();
        }

        public Tuple<string, List<string>> InquiryWithBDAddress(string LAP, byte Inquiry_Length,
                                                                byte Num_Responses, int timeoutMS)
        {
            throw new NotImplementedException();
        }

        public bool SendACLPacketsFromFile(string fileName)
        {
            throw new NotImplementedException();
        }

        public bool SendFileTransfer(string fileName)
        {
            throw new NotImplementedException();
        }

        public void GetLE_ConnectionHandle(out string leHandle)
        {
            throw new NotImplementedException();
        }

        public bool CreateLEConnection(UInt32 LeScanInterval, UInt32 LeScanWindow,
                                        UInt32 InitiatorFilterPolicy,
                                        UInt32 PeerAddressType, string PeerAddress,
                                        UInt32 OwnAddressType, UInt32 ConnIntervalMin, UInt32 ConnIntervalMax, UInt32 ConnLatency,
                                        UInt32 SupervisionTimeout,
                                        UInt32 MinimumCeLength, UInt32 MaximumCeLength)
        {
            throw new NotImplementedException();
        }

        public bool LESetAdvertiseEnabled(bool Enable)
        {
            throw new NotImplementedException();
        }

        public bool RunScript(string filename, string workingDirectory, int timeoutMs)
        {
            throw new NotImplementedException();
        }

        public bool RunScriptAsync(string filename, string workingDirectory)
        {
            throw new NotImplementedException();
        }

        #endregion


        #region Changes made specifically for BT 4.1
        /// <summary>
        /// Starts the enhanced LE receiver test. The PHY enum becomes 1 for 1M, 2 for 2M, 3 for
        /// coded S8 and 4 for coded S2, with 1 kept for any other value, and the channel gets the
        /// 2402 offset.
        /// </summary>
        public void BT_LE_ENHANCED_RX_Command(int rxChannel, LePhyTypeEnum phyType, int modulationIndex)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;

            byte phySetting = 1;

            switch (phyType)
            {
                case LePhyTypeEnum.LE_1M_PHY:
                    phySetting = 1;
                    break;
                case LePhyTypeEnum.LE_2M_PHY:
                    phySetting = 2;
                    break;
                case LePhyTypeEnum.LE_Coded_PHY_S8:
                    phySetting = 3;
                    break;
                case LePhyTypeEnum.LE_Coded_PHY_S2:
                    phySetting = 4;
                    break;
            }

            // A modulation index of 0 selects the plain command; any other value uses the
            // modulation-index variant with the index cast to byte, so 256 would also become 0
            // there.
            if (modulationIndex == 0)
            {
                phone.FTM_BT_LE_HCI_Enhanced_Receiver_Test(2402 + rxChannel, phySetting);
            }
            else
            {
                phone.FTM_BT_LE_HCI_Enhanced_Receiver_Test_ModulationIndex(2402 + rxChannel, phySetting, (byte)modulationIndex);
            }

            // Waits leRxCommandDelay, 100 ms, after either variant; the sleep-mode wait of
            // BT_LE_RX_Command is not applied here.
            Thread.Sleep(leRxCommandDelay);
        }

        /// <summary>
        /// Enhanced LE transmitter test with the same PHY mapping and 2402 channel offset as the
        /// receiver, but with no wait afterwards.
        /// </summary>
        public void BT_LE_ENHANCED_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern, LePhyTypeEnum phyMode)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            byte phyModeSetting = 0x01;

            switch (phyMode)
            {
                case LePhyTypeEnum.LE_1M_PHY:
                    phyModeSetting = 1;
                    break;
                case LePhyTypeEnum.LE_2M_PHY:
                    phyModeSetting = 2;
                    break;
                case LePhyTypeEnum.LE_Coded_PHY_S8:
                    phyModeSetting = 3;
                    break;
                case LePhyTypeEnum.LE_Coded_PHY_S2:
                    phyModeSetting = 4;
                    break;
            }
            phone.FTM_BT_LE_HCI_Enhanced_Transmitter_Test(2402 + txChannel, payloadLength, (Phone.BT_LE_TransmittPatternPayload)transmitPattern, phyModeSetting);

        }
        #endregion

        #region BT 5.0
        public void BT_QHS_PROD_TEST_TX_Command(int txChannel, UInt32 payloadLength, BT_LE_TransmittPatternPayload transmitPattern,
            LePhyTypeEnum phyType, int maxPackets = 0, int txPowerIndex = 9)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;

            // The 2402 terms cancel, so this is integer halving of the channel: 10 becomes 5, 11
            // also becomes 5, and 39 becomes 19.
            txChannel = ((2402 + txChannel - 2402) / 2);

            // This TX wrapper passes 2 first and the RX wrapper passes 3. Unlike the enhanced LE
            // commands, phyType goes over as its raw enum byte, and payload length and maximum
            // packets are narrowed to UInt16.
            phone.FTM_BT_QHS_PROD_TEST((byte)2,
                (Byte)txChannel, (UInt16)payloadLength, (Byte)transmitPattern, (Byte)phyType, (Byte)txPowerIndex, (UInt16)maxPackets);
        }

        /// <summary>
        /// Receive counterpart of the QHS TX command with the same channel halving; transmit
        /// pattern, payload length, packet limit and power index default to PN_9, 0, 0 and 0.
        /// </summary>
        public void BT_QHS_PROD_TEST_RX_Command(int rxChannel, LePhyTypeEnum phyType, int modulationIndex,
            BT_LE_TransmittPatternPayload transmitPattern = BT_LE_TransmittPatternPayload.PN_9,
            byte payloadLength = 0, int maxPackets = 0, int txPowerIndex = 0)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            rxChannel = ((2402 + rxChannel - 2402) / 2);

            phone.FTM_BT_QHS_PROD_TEST((byte)3,
                (Byte)rxChannel, (UInt16)payloadLength, (Byte)transmitPattern, (Byte)phyType, (Byte)txPowerIndex, (UInt16)maxPackets);
        }

        #endregion

        #region Adding CSR8811 API
        /// <summary>
        /// CSR8811 wrappers: each checks the connection and passes its arguments straight to the
        /// matching library call on the phone field as CheckConnectedAndConnect left it.
        /// </summary>
        public void CSR8811_WarmReset()
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_WarmReset();
        }

        public void CSR8811_Pause()
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_Pause();
        }
        public void CSR8811_SetTxPower(byte txPowerLevel)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_SetTxPower(txPowerLevel);
        }

        public void CSR8811_SetBLETxPower(short BLEtxPowerLevel)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_SetBLETxPower(BLEtxPowerLevel);
        }

        public void CSR8811_SetPacketType(UInt16 packetType, UInt16 payloadLength)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_SetPacketType(packetType, payloadLength);
        }

        public void CSR8811_Tx_Data_ON(UInt16 txFrequency, byte payloadType, byte packetType)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_Tx_Data_ON(txFrequency, payloadType, packetType);
        }

        public void CSR8811_ConfigXtalFTrim(UInt16 xtalFTrimValue)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_ConfigXtalFTrim(xtalFTrimValue);
            // Fixed 200 ms wait after the trim command, the only CSR8811 call here followed by a
            // delay.
            System.Threading.Thread.Sleep(200);
        }

        public void CSR8811_SET_BD_ADDR(byte UAP, byte[] LAP)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_SET_BD_ADDR(UAP, LAP);
        }
        public void CSR8811_Rx_BER_ON(UInt16 iRxFreq, UInt16 iNumberOfPackets)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_Rx_BER_ON(iRxFreq, iNumberOfPackets);
        }
        public void CSR8811_Get_Rx_Stats(out UInt64 iBitsInError, out UInt64 iTotalBitsReceived)
        {
            // Both outputs are zeroed first because they are then passed by ref, which needs them
            // assigned.
            iBitsInError = 0;
            iTotalBitsReceived = 0;
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone.FTM_BT_CSR8811_Get_Rx_Stats(ref iBitsInError, ref iTotalBitsReceived);
        }
        #endregion

        #region BT_LE_PROD_TEST_TXCONT
        public void BT_LE_TX_Continuous(byte channel, byte transmitOutputPower, BLE_TransmitType transmitType, byte patternLength, UInt32 bitPattern)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // The transmit type enum is cast to the library's type; the other arguments go through
            // unchanged.
            phone.FTM_BT_LE_PROD_TEST_TXCONT(channel, transmitOutputPower, (QC.QMSLPhone.Phone.BLE_TransmitType)transmitType, patternLength, bitPattern);
        }
        #endregion

        #region BT_LE_PROD_TEST_TXCONT_QCA402x
        public void BT_LE_PROD_TEST_TXCONT_QCA402x(byte channel, byte transmitOutputPower, BLE_TransmitType_QCA402x transmitType, byte patternLength, UInt32 bitPattern)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // Same as BT_LE_TX_Continuous except for the transmit type enum and the library call
            // it reaches.
            phone.FTM_BT_LE_PROD_TEST_TXCONT_QCA402x(channel, transmitOutputPower, (QC.QMSLPhone.Phone.BLE_TransmitType_QCA402x)transmitType, patternLength, bitPattern);
        }
        #endregion

        public void Set_ConfigXtalFTrim(byte capValue)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // The capacitor value goes straight through after the connection check.
            phone.FTM_BT_ConfigXtalFTrim(capValue);
        }

        public void PIN_CONNECTIVITY_TEST(PINConnectivityInterfaceID InterfaceID)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;

            // The interface enum is passed as its byte value.
            phone.FTM_BT_PIN_CONNECTIVITY_Test((byte)InterfaceID);
        }

        public void BT_SELECT_INTERFACE(byte interfaceID)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            phone.FTM_BT_SELECT_INTERFACE(interfaceID);
        }


        #region QMSL DUT log wrappers
        /// <summary>
        /// Both logging wrappers catch every exception, including the not-connected PhoneException
        /// thrown inside the try, and report it through errorMessage with a false result instead of
        /// throwing. They call StartLogging and StopLogging on a local reference fetched from the
        /// singleton, not on the field.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "fileName", DefaultValue = @"C:\log\QMSL_dut_log.txt", DisplayHint = DisplayHints.FILE | DisplayHints.FILE, Description = "Filename for logging")]
        public bool EnableQMSLDutLogs(string fileName, out string errorMessage)
        {
            errorMessage = "";
            Phone phone = Phone.PhoneInstance;
            try
            {
                if (!CheckConnectedAndConnect())
                {
                    throw new PhoneException("Phone is not connected");
                }
                // fileName is handed to the library unchanged.
                phone.StartLogging(fileName);
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "EnableQMSLDutLogs()");
                return false;
            }
        }

        [QTMTest]
        public bool DisableQMSLDutLogs(out string errorMessage)
        {
            errorMessage = "";
            Phone phone = Phone.PhoneInstance;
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
                SetAndPrintExceptionError(out errorMessage, e, "DisableQMSLDutLogs()");
                return false;
            }
        }
        #endregion

        public void PROD_TEST_SUBCOMMAND_RX_CONTINUOUS(byte techType, byte channel, byte swGain)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            phone.FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_CONTINUOUS(techType, channel, swGain);
        }

        #region Error Reporting

        /// <summary>
        /// Builds a three-line report, caller name, exception Source and Message, each ended by CR
        /// LF, and hands it to SetAndPrintError.
        /// </summary>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            string logMessageHeader = callerName + " threw an exception.\r\n";
            logMessageHeader = logMessageHeader + "Source: " + ex.Source + "\r\n";
            logMessageHeader = logMessageHeader + "Message: " + ex.Message + "\r\n";

            SetAndPrintError(out errorMessageParameter, logMessageHeader);
        }

        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            // The full text is logged before truncation, so the log keeps everything even when the
            // returned copy is shortened.
            DebugMessage.Write(errorWindowName, errorMessage);

            // Texts longer than 255 characters are cut to their first 240 and get (Truncated)
            // appended, 11 more, giving 251 characters; a text of exactly 255 stays as it is.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }
            errorMessageParameter = errorMessage;
        }
        #endregion

        #region Added to support AR3002 Testing


        /// <summary>
        /// AR3002 wrappers: after the connection check they forward their arguments and return the
        /// library's result where it has one.
        /// </summary>
        public void BT_SET_PERSIST_ACCESS_OPT(byte cfgType, byte[] address)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            phone.FTM_BT_SET_PERSIST_ACCESS_OPT(cfgType, address);
        }

        public byte[] BT_GET_PERSIST_ACCESS_OPT(byte cfgType)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            return phone.FTM_BT_GET_PERSIST_ACCESS_OPT(cfgType);
        }

        public bool BT_SET_BAUDRATE(byte BTbaudRateID)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // The library's bool is returned as it is; no wait or reconnect follows a baud rate
            // change.
            return phone.FTM_BT_SET_BAUDRATE(BTbaudRateID);
        }


        public bool BT_VOICE_LOOPBACK(byte loopBackMode, ushort voicesetting)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            return phone.FTM_BT_VOICE_LOOPBACK(loopBackMode, voicesetting);
        }
        #endregion

        public bool BT_SET_TECH_PL_MAPPING_CORRECTION(byte Flags, byte[] Technology, byte[] PowerLevel, float[] OffsetValue)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // Forwards the arrays as given and returns the library's bool.
            return phone.FTM_BT_HCI_VS_SET_TECH_PL_MAPPING_CORRECTION(Flags, Technology, PowerLevel, OffsetValue);
        }

        public bool BT_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain(byte Flags, byte[] RFChain, byte[] Technology, byte[] PowerLevel, float[] OffsetValue)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // Same as the overload above with an extra RF chain array, forwarded as given.
            return phone.FTM_BT_HCI_VS_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain(Flags, RFChain, Technology, PowerLevel, OffsetValue);
        }

        public bool BT_SET_TECH_BASED_MAX_RADIATED_POWER(byte num_pairs, byte[] technology, float[] power)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // The pair count and both arrays are forwarded as given; nothing here checks them
            // against each other.
            return phone.FTM_BT_HCI_VS_SET_TECH_BASED_MAX_RADIATED_POWER(num_pairs, technology, power);
        }

        public bool BT_SET_RF_CHAIN(byte txChainID, byte rxChainID)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            return phone.FTM_BT_HCI_VS_SET_RF_CHAIN(txChainID, rxChainID);
        }

        public bool BT_HCI_VS_Prod_Test_LE_Tx_Burst(byte ihopChannelsStr, ushort ipayloadLength, byte ipayload_type, byte ipacket_type, byte itransmitOutputPower)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            return phone.FTM_BT_HCI_VS_Prod_Test_LE_Tx_Burst(ihopChannelsStr, ipayloadLength, ipayload_type, ipacket_type, itransmitOutputPower);
        }

        /// <summary>
        /// The three counts come back as out parameters, while OffsetArray is passed as a
        /// caller-owned array rather than an out parameter.
        /// </summary>
        public bool BT_GET_TECH_PL_MAPPING_CORRECTION(out byte NumBanks, out byte NumTech, out byte NumPL, byte[] OffsetArray)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            return phone.FTM_BT_HCI_VS_GET_TECH_PL_MAPPING_CORRECTION(out NumBanks, out NumTech, out NumPL, OffsetArray);
        }

        /// <summary>
        /// The tag length comes back as an out parameter, while nvmTagValues is passed as a
        /// caller-owned array.
        /// </summary>
        public bool BT_GET_NVM_TAG_VALUE(byte nvmTagNumber, out byte nvmTagLength, byte[] nvmTagValues)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            return phone.FTM_BT_HCI_VS_NVM_Access_Get(nvmTagNumber, out nvmTagLength, nvmTagValues);
        }

        /// <summary>
        /// Tag number, length and values are forwarded as given and the library's bool is returned.
        /// </summary>
        public bool BT_SET_NVM_TAG_VALUE(byte nvmTagNumber, byte nvmTagLength, byte[] nvmTagValues)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            return phone.FTM_BT_HCI_VS_NVM_Access_Set(nvmTagNumber, nvmTagLength, nvmTagValues);
        }

        public bool BT_HCI_VS_Prod_Test_Tx_Enhanced(byte iChannel, byte iPacket_Type, byte iPayload_Type, uint iPayload_Pattern, byte iTransmit_Type, byte iLT_ADDR, byte iHopping, byte[] iDeviceAddress, uint iMax_Packets, byte ioff_Slots, byte iPower_Level)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;

            // The raw packet type byte is cast to BlueTooth_PacketType to reuse the length table,
            // so a byte that matches no listed type gives length 0.
            ushort packetLength = GetPacketLength((BlueTooth_PacketType)iPacket_Type);

            // Payload type and transmit type bytes are cast to the library enums; every other
            // argument goes through as given.
            return phone.FTM_BT_HCI_VS_PROD_TEST_TX_Enhanced(iChannel, (Phone.BlueTooth_PacketType)iPacket_Type, packetLength,
                                                             (Phone.BlueTooth_ProdTxRxEnhancedPatternPayload)iPayload_Type,
                                                             iPayload_Pattern, (Phone.BTTransmitType)iTransmit_Type, iLT_ADDR, iHopping,
                                                             iDeviceAddress, iMax_Packets, ioff_Slots, iPower_Level);
        }

        public bool BT_LE_HCI_Transmitter_Test_V3(int TX_CHANNEL, byte PayloadLength, byte PACKET_PAYLOAD_TYPE, 
            byte DATA_RATE, byte CTELength, byte Supplemental_Slot_Type, byte LengthOfSwitchingPattern)
        {
            if (!CheckConnectedAndConnect())
            {
                throw new PhoneException("Phone is not connected");
            }
            phone = Phone.PhoneInstance;
            // The channel gets the same 2402 offset as the other LE transmitter commands, so 0 is
            // sent as 2402.
            return phone.FTM_BT_LE_HCI_Transmitter_Test_V3(2402 + TX_CHANNEL, PayloadLength, PACKET_PAYLOAD_TYPE, DATA_RATE, 
                CTELength, Supplemental_Slot_Type, LengthOfSwitchingPattern);
        }
    }


}
