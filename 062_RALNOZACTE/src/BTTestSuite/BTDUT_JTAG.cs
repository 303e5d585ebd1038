/*
 * Drives a Bluetooth device under test through a debugger wrapper assembly that is loaded at run
 * time by reflection, rather than through host controller commands. Connect reads settings from
 * OptionalConfigureInfoList, loads the assembly, creates one wrapper instance and opens the debug
 * session, optionally running a firmware script and resuming the target. The LE enhanced TX and RX
 * commands each build one script command line from the stored packet count and length plus the
 * channel, rate and pattern, run it, and resume the target. BT_LE_Test_End then waits on the
 * configured breakpoint and reads the packet count variable. Every wrapper call goes through
 * CallMethod, so Connect must succeed before any of them, and most other interface members throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    public class BTDUT_JTAG : IBTDUT
    {
        /// <summary>
        /// Passed as the third argument to the wrapper's SyncBreakPoint in BT_LE_Test_End,
        /// alongside the two configured breakpoint entries.
        /// </summary>
        private const int SCRIPTCOMPLETED = 2;
        /// <summary>
        /// Used by Connect only when the configuration has no T32DLLPath entry or that entry is
        /// empty.
        /// </summary>
        private const string T32_DLL_PATH = "C:\\Talvavan\\WCN\\ProdTests\\bin\\t32_wrapper.dll";
        /// <summary>
        /// Sent as the packet count field of the RX script; SetNumPackets replaces it and the new
        /// value applies to the next RX command built.
        /// </summary>
        private int numberOfPackets = 1000;
        /// <summary>
        /// Sent as the length field of both TX and RX scripts; SetPayloadLength replaces it, and
        /// nothing checks its range.
        /// </summary>
        private int packetLengthBytes = 37;
        /// <summary>
        /// Set by Connect; CallMethod refuses to call anything while this is still null.
        /// </summary>
        private Assembly t32Dll;
        /// <summary>
        /// Wrapper type looked up by name in the loaded assembly; CallMethod resolves each method
        /// name against it.
        /// </summary>
        private Type t32WrapperType;
        /// <summary>
        /// The single wrapper instance created in Connect, which receives every reflected call, so
        /// the debug session it holds lasts across calls.
        /// </summary>
        private object t32Class;
        /// <summary>
        /// The space-free, semicolon-split BreakpointInfo setting; Connect guarantees at least two
        /// entries, and BT_LE_Test_End passes the first two to SyncBreakPoint.
        /// </summary>
        private string[] breakpointInfo;

        /// <summary>
        /// Holds every setting this class reads: T32DLLPath, ProfileINI, LoadFWCMM, BreakpointInfo,
        /// TxBurstCMM, RxTestCMM and PacketCountVariable.
        /// </summary>
        private Dictionary<string, string> optionalConfigureInfoList;
        /// <summary>
        /// Must be assigned before Connect or any script command, because those methods call
        /// TryGetValue on it directly and a null dictionary throws.
        /// </summary>
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get { return optionalConfigureInfoList; }
            set { optionalConfigureInfoList = value; }
        }

        /// <summary>
        /// Sets VersionInfo to an empty string and returns whatever the parameterless Connect
        /// returns.
        /// </summary>
        public bool Connect(out string VersionInfo)
        {
            VersionInfo = "";
            return Connect();
        }

        /// <summary>
        /// Each failed step returns false, and the steps are not undone: an assembly loaded before
        /// a later check fails stays loaded, and t32Class keeps any earlier instance.
        /// </summary>
        public bool Connect()
        {
            string DLLPath;
            // A missing key leaves DLLPath null, which IsNullOrEmpty treats the same as an empty
            // entry.
            OptionalConfigureInfoList.TryGetValue("T32DLLPath", out DLLPath);
            if (string.IsNullOrEmpty(DLLPath))
            {
                DebugMessage.Write("Error", "Could not find T32DLLPath from config file. Using default.");
                DLLPath = T32_DLL_PATH;
            }

            // The assembly is loaded before the ProfileINI and BreakpointInfo checks, so a bad
            // path throws from LoadFrom even when those settings are also missing.
            t32Dll = Assembly.LoadFrom(DLLPath);
            string profileINI;
            OptionalConfigureInfoList.TryGetValue("ProfileINI", out profileINI);
            if (string.IsNullOrEmpty(profileINI))
            {
                DebugMessage.Write("Error", "Missing ProfileINI entry in config");
                return false;
            }

            string cmmOnConnect;
            // Optional: when absent or empty, Connect only opens the session and does not run a
            // firmware script or resume the target.
            OptionalConfigureInfoList.TryGetValue("LoadFWCMM", out cmmOnConnect);

            string brkInfoString;
            OptionalConfigureInfoList.TryGetValue("BreakpointInfo", out brkInfoString);
            if (string.IsNullOrEmpty(brkInfoString))
            {
                DebugMessage.Write("Error", "Missing BreakpointInfo entry in config");
                return false;
            }
            // Spaces are removed before splitting, so "a; b; c" becomes the entries a, b and c,
            // and a value with no semicolon yields one entry and is rejected below.
            brkInfoString = brkInfoString.Replace(" ", "");
            breakpointInfo = brkInfoString.Split(new char[] { ';' });
            if (breakpointInfo.Length < 2)
            {
                DebugMessage.Write("Error", "BreakpointInfo malformed entry in config");
                return false;
            }

            // GetType returns null rather than throwing when the name is not found in the
            // assembly, which is why the result is checked.
            t32WrapperType = t32Dll.GetType("QC.HSWP.Comm.Trace32.t32_wrapper_class");
            if (t32WrapperType == null)
            {
                return false;
            }
            t32Class = Activator.CreateInstance(t32WrapperType);
            if (t32Class == null)
            {
                return false;
            }

            object[] args;

            // The profile path goes as the first argument to ConnectTrace; CallMethod finds the
            // method by name or by the runtime types string and bool.
            args = new object[] { profileINI, false };
            if (!CallMethod("ConnectTrace", args))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(cmmOnConnect))
            {
                // FW File Path
                args = new object[] { cmmOnConnect, true};  // true meaning break to command line before executing cmm
                if (!CallMethod("RunCMM", args))
                {
                    return false;
                }
                
                // Go
                int virtualAddressIfKnown = 0;
                // Resumes the target after the firmware script has been started, so the test
                // commands that follow find it running.
                args = new object[] { "go", true, true, virtualAddressIfKnown }; // send, continue, silent
                if (!CallMethod("SendT32Cmd", args))
                {
                    return false;
                } 
            }
            // Reached either after ConnectTrace alone or after ConnectTrace, the firmware script
            // and the resume have all been found and invoked.
            return true;
        }

        public bool SendACLPacketsFromFile(string fileName)
        {
            // Calling this throws NotImplementedException.
            throw new NotImplementedException();
        }

        public bool SendFileTransfer(string fileName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true without touching the wrapper, so t32Class and the loaded assembly stay in
        /// their fields and a later command can still use them.
        /// </summary>
        public bool Disconnect()
        {
            // Keep open
            return true;
        }

        public bool EnableBluetoothTestMode()
        {
            throw new NotImplementedException();
        }

        public void DisableLegacyLoggingMode(bool disableLegacyLogMode)
        {
            throw new NotImplementedException();
        }

        public bool StartRXBurst(int RxChannel, byte[] BluetoothAddress, BlueTooth_PacketType PacketType, byte LTAddress)
        {
            throw new NotImplementedException();
        }

        public bool RXBurstConfig(int NumofPackets)
        {
            throw new NotImplementedException();
        }

        public bool GetRxStats(out BTRxStatsChannel[] RxStatistics)
        {
            throw new NotImplementedException();
        }

        public bool StartTXBurst(int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, byte PowerLevel, byte[] BluetoothAddress, bool HoppingOn)
        {
            throw new NotImplementedException();
        }

        public bool ResetDUT()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Has an empty body, so it sends nothing to the device and never throws.
        /// </summary>
        public void HCIReset()
        {
        }

        public void SendHCICommands(byte[] HCI_Command)
        {
            throw new NotImplementedException();
        }

        public bool Cleanup()
        {
            throw new NotImplementedException();
        }

        public bool SetNVMFilename(string NVMFilename)
        {
            throw new NotImplementedException();
        }

        public bool SetJALLANORFilename(string JALLANORFilename)
        {
            throw new NotImplementedException();
        }

        public void Poke(string Address, string Data, PokeOptions PokeType)
        {
            throw new NotImplementedException();
        }

        public void Peek(string Address, out string DataHex, PeekOptions PeekType, out int DataDecimal)
        {
            throw new NotImplementedException();
        }

        public void SSBI_Write(string Address, string Data)
        {
            throw new NotImplementedException();
        }

        public void SSBI_Read(string Address, out string DataHex, out int DataDecimal)
        {
            throw new NotImplementedException();
        }

        public void BT_LE_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only the channel, pattern and PHY affect the script; the byte cast keeps the low 8 bits
        /// (300 becomes 44), and maxPackets and txPowerIndex are not read.
        /// </summary>
        public void BT_QHS_PROD_TEST_TX_Command(int txChannel, UInt32 payloadLength, BT_LE_TransmittPatternPayload transmitPattern, LePhyTypeEnum phyType, int maxPackets = 0, int txPowerIndex = 9)
        {
            BT_LE_ENHANCED_TX_Command(txChannel, (byte)payloadLength, transmitPattern, phyType);
        }

        /// <summary>
        /// Failures end the method silently apart from a log entry for a missing setting; as a void
        /// method it gives the caller no sign that the burst did not start.
        /// </summary>
        public void BT_LE_ENHANCED_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern, LePhyTypeEnum phyMode)
        {
            string runTxBurstCMM;
            OptionalConfigureInfoList.TryGetValue("TxBurstCMM", out runTxBurstCMM);
            if (string.IsNullOrEmpty(runTxBurstCMM))
            {
                DebugMessage.Write("Error", "Missing TxBurstCMM entry in config");
                return;
            }

            // Unlisted PHY values fall back to rate 2, so they produce the same script as
            // LE_HS_2M.
            int rate = PhyTypeToRate(phyMode);
            string pattern = TxPatternToString(transmitPattern);
            // Channel 10 becomes 12 and channel 0 becomes 2; a negative channel below -2 wraps to
            // a large unsigned value in the cast.
            UInt32 chcyc = (uint)(2 + (txChannel)); // ch4=6
            // The length field uses packetLengthBytes, not the payloadLength argument; with
            // defaults, LE_HS_3M, ALL_ONES and channel 4 this gives "<script> 10 0 350 37
            // 0xFFFFFFFF 3 0 0 1 6 1".
            string script = runTxBurstCMM + " 10 0 350 " + packetLengthBytes.ToString() + " " + pattern + " " + rate + " 0 0 1 " + chcyc + " 1";

            // The true flag matches the one Connect sends with its firmware script, which its
            // comment there gives as breaking to the command line first.
            object[] args = new object[] { script, true };
            if (!CallMethod("RunCMM", args))
            {
                return;
            }

            // Go
            int virtualAddressIfKnown = 0;
            // Resumes the target so the burst the script configured actually runs; if RunCMM was
            // not found, the target is not resumed.
            args = new object[] { "go", true, true, virtualAddressIfKnown }; // send, continue, silent
            if (!CallMethod("SendT32Cmd", args))
            {
                return;
            }
        }

        public void BT_LE_RX_Command(int rxChannel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stores the count only; it takes effect the next time an RX script is built.
        /// </summary>
        public void SetNumPackets(Int32 numPackets)
        {
            numberOfPackets = numPackets;
        }

        /// <summary>
        /// Stores the length only; both TX and RX script builders read it, and negative or zero
        /// values are passed through unchanged.
        /// </summary>
        public void SetPayloadLength(Int32 payloadLenghinBytes)
        {
            packetLengthBytes = payloadLenghinBytes;
        }

        /// <summary>
        /// Delegates with a fixed modulation index of 0; the pattern, payload length, packet limit
        /// and power index arguments are not read.
        /// </summary>
        public void BT_QHS_PROD_TEST_RX_Command(int rxChannel, LePhyTypeEnum phyType, int modulationIndex, BT_LE_TransmittPatternPayload transmitPattern = BT_LE_TransmittPatternPayload.PN_9, byte payloadLength = 0, int maxPackets = 0, int txPowerIndex = 0)
        {
            BT_LE_ENHANCED_RX_Command(rxChannel, phyType, 0);
        }

        /// <summary>
        /// The modulationIndex argument is not read; the script depends only on the channel, PHY
        /// and the two stored packet settings.
        /// </summary>
        public void BT_LE_ENHANCED_RX_Command(int rxChannel, LePhyTypeEnum phyType, int modulationIndex)
        {
            string runBringupPhyCMM;
            OptionalConfigureInfoList.TryGetValue("RxTestCMM", out runBringupPhyCMM);
            if (string.IsNullOrEmpty(runBringupPhyCMM))
            {
                DebugMessage.Write("Error", "Missing BringupPhyCMM entry in config");
                return;
            }

            int rate = PhyTypeToRate(phyType);
            // Channel 4 becomes 6 and channel 39 becomes 41, the same offset the TX builder uses.
            UInt32 chcyc = (uint)(2 + (rxChannel)); //ch4 = 6
            // With 1000 packets, channel 4, LE_HS_2M and length 37, this yields "<script> 10 1000
            // 6 37 0xFFFFFFFF 2 1 0 0 0 1".
            string script = runBringupPhyCMM + " 10 " + numberOfPackets.ToString() + " " + chcyc.ToString() + " " + packetLengthBytes.ToString() + " 0xFFFFFFFF " + rate + " 1 0 0 0 1";

            object[] args = new object[] { script, true };
            if (!CallMethod("RunCMM", args))
            {
                return;
            }

            // Go
            int virtualAddressIfKnown = 0;
            args = new object[] { "go", true, true, virtualAddressIfKnown }; // send, continue, silent
            // The result is not checked; whether or not the resume was found and invoked, the
            // method simply ends.
            CallMethod("SendT32Cmd", args);
        }

        /// <summary>
        /// Requires a successful Connect, since breakpointInfo is only filled there; numOfPackets
        /// stays 0 on every early return.
        /// </summary>
        public void BT_LE_Test_End(out ushort numOfPackets)
        {
            numOfPackets = 0;
            int virtualAddressIfKnown = 0;
            // Sends the first two configured breakpoint entries with SCRIPTCOMPLETED; any entries
            // past the second are ignored.
            object[] args = new object[] { breakpointInfo[0], breakpointInfo[1], SCRIPTCOMPLETED };
            if (!CallMethod("SyncBreakPoint", args))
            {
                return;
            }

            string printRxcountAddr;
            OptionalConfigureInfoList.TryGetValue("PacketCountVariable", out printRxcountAddr);
            if (string.IsNullOrEmpty(printRxcountAddr))
            {
                DebugMessage.Write("Error", "Missing PacketCountVariable entry in config");
                return;
            }

            // The variable name from the configuration is wrapped as "print %hex
            // var.value(<name>)" and sent with the same flags as the resume commands.
            args = new object[] { "print %hex var.value(" + printRxcountAddr +")", true, true, virtualAddressIfKnown };
            if (!CallMethod("SendT32Cmd", args))
            {
                return;
            }
            
            // Reads the last args element, which MethodInfo.Invoke rewrites only if that wrapper
            // parameter is by-reference or out; otherwise it is still the 0 set above, and values
            // over 65535 make ToUInt16 throw OverflowException.
            numOfPackets = Convert.ToUInt16(args[args.Length-1]);
        }

        /// <summary>
        /// Calling this throws NotImplementedException.
        /// </summary>
        public void PROD_TEST_HCI_GET_PER_AR3002(out BTRXPERStatsAR3002 perStatistics, BlueTooth_PacketTypeAR3002PER PacketType)
        {
            throw new NotImplementedException();
        }

        public void PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(byte ichannel, byte iPowerLevel)
        {
            throw new NotImplementedException();
        }

        public void PROD_TEST_STOP()
        {
            throw new NotImplementedException();
        }

        public void SetBluetoothChipID(int BluetoothChipID)
        {
            throw new NotImplementedException();
        }

        public void PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(byte channel, byte transmitOutputPower, BlueTooth_TransmitType transmitType, byte patternLength, UInt32 bitPattern)
        {
            throw new NotImplementedException();
        }

        public void BT_LE_TX_Continuous(byte channel, byte transmitOutputPower, BLE_TransmitType transmitType, byte patternLength, UInt32 bitPattern)
        {
            throw new NotImplementedException();
        }

        public void LoadNVMFile(string filename, bool skipResponseChecks)
        {
            throw new NotImplementedException();
        }

        public void PatchFirmware(string filename, bool skipResponseChecks)
        {
            throw new NotImplementedException();
        }

        public short GetRSSI(int RxChannel, int numberOfAverages)
        {
            throw new NotImplementedException();
        }

        public void PROD_TEST_ListMode_TX(byte channel, Bluetooth_ListMode_TxMode txMode, int numberOfAverages, byte[] BluetoothAddress)
        {
            throw new NotImplementedException();
        }

        public void PROD_TEST_ListMode_RX(byte channel, UInt32 NumberOfPacketsForEachMode, byte[] BluetoothAddress, byte LTAddress)
        {
            throw new NotImplementedException();
        }

        public bool PROD_TEST_ListMode_RxStats(out BTListModeRxStats[] ListModeRxStatistics)
        {
            throw new NotImplementedException();
        }

        public void SetDelayAfterHCIReset(int delayms)
        {
            throw new NotImplementedException();
        }

        public void SetDelayAfterTxON(int delayms)
        {
            throw new NotImplementedException();
        }

        public void GetACL_ConnectionHandle(out string aclHandle)
        {
            throw new NotImplementedException();
        }

        public void GetLE_ConnectionHandle(out string leHandle)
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

        /// <summary>
        /// Calling this throws NotImplementedException; script runs on this device go through the
        /// LE enhanced TX and RX commands instead.
        /// </summary>
        public bool RunScript(string filename, string workingDirectory, int timeoutMs)
        {
            throw new NotImplementedException();
        }

        public bool RunScriptAsync(string filename, string workingDirectory)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calling this throws NotImplementedException.
        /// </summary>
        public void CSR8811_WarmReset()
        {
            throw new NotImplementedException();
        }

        public void CSR8811_Pause()
        {
            throw new NotImplementedException();
        }

        public void CSR8811_SetTxPower(byte txPowerLevel)
        {
            throw new NotImplementedException();
        }

        public void CSR8811_SetBLETxPower(short BLEtxPowerLevel)
        {
            throw new NotImplementedException();
        }

        public void CSR8811_SetPacketType(ushort packetType, ushort payloadLength)
        {
            throw new NotImplementedException();
        }

        public void CSR8811_Tx_Data_ON(ushort txFrequency, byte payloadType, byte packetType)
        {
            throw new NotImplementedException();
        }

        public void CSR8811_ConfigXtalFTrim(ushort xtalFTrimValue)
        {
            throw new NotImplementedException();
        }

        public void CSR8811_SET_BD_ADDR(byte UAP, byte[] LAP)
        {
            throw new NotImplementedException();
        }

        public void CSR8811_Rx_BER_ON(ushort iRxFreq, ushort iNumberOfPackets)
        {
            throw new NotImplementedException();
        }

        public void CSR8811_Get_Rx_Stats(out UInt64 iBitsInError, out UInt64 iTotalBitsReceived)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calling this throws NotImplementedException.
        /// </summary>
        public void Inquiry(string LAP, byte Inquiry_Length, byte Num_Responses)
        {
            throw new NotImplementedException();
        }

        public Tuple<string, List<string>> InquiryWithBDAddress(string LAP, byte Inquiry_Length, byte Num_Responses, int timeoutMS)
        {
            throw new NotImplementedException();
        }

        public void InquiryCancel()
        {
            throw new NotImplementedException();
        }

        public void PeriodicInquiryMode(int Max_Period_Length, int Min_Period_Length, string LAP, byte Inquiry_Length, byte Num_Responses)
        {
            throw new NotImplementedException();
        }

        public void ExitPeriodicInquiryMode()
        {
            throw new NotImplementedException();
        }

        public void CreateConnection(string BluetoothAddress, int PacketTypeMask, byte Page_Scan_Repetition_Mode, int Clock_Offset, byte Allow_Role_Switch)
        {
            throw new NotImplementedException();
        }

        public void DisconnectConnection(int Connection_Handle, byte Reason)
        {
            throw new NotImplementedException();
        }

        public void AcceptConnectionRequest(string BluetoothAddress, byte Role)
        {
            throw new NotImplementedException();
        }

        public void SetupSynchronousConnection(int Connection_Handle, int Transmit_Bandwidth, int Receive_Bandwidth, int Max_Latency, int Voice_Setting, byte Retransmission_Effort, int Packet_Type)
        {
            throw new NotImplementedException();
        }

        public void ChangeConnectionPacketType(int Connection_Handle, int Packet_Type)
        {
            throw new NotImplementedException();
        }

        public void SniffMode(int Connection_Handle, int Sniff_Max_Interval, int Sniff_Min_Interval, int Sniff_Attempt, int Sniff_Timeout)
        {
            throw new NotImplementedException();
        }

        public void ExitSniffMode(int Connection_Handle)
        {
            throw new NotImplementedException();
        }

        public void WriteLinkPolicySettings(int Connection_Handle, int LinkPolicySettings)
        {
            throw new NotImplementedException();
        }

        public void SetEventFilterClearAll()
        {
            throw new NotImplementedException();
        }

        public void SetEventFilterInquiryResult(byte Inquiry_Result_Filter_Condition_Type, string ConditionList)
        {
            throw new NotImplementedException();
        }

        public void SetEventFilterConnectionSetup(byte Connection_Setup_Filter_Condition_Type, string ConditionList)
        {
            throw new NotImplementedException();
        }

        public void WriteScanenable(byte scanEnable)
        {
            throw new NotImplementedException();
        }

        public void SetEventMask(UInt64 EventMask)
        {
            throw new NotImplementedException();
        }

        public void HostBufferSize(int Host_ACL_Data_Packet_Length, byte Host_Synchronous_Data_Packet_Length, int Host_Total_Num_ACL_Data_Packets, int Host_Total_Num_Synchronous_Data_Packets)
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

        public void ReadVoiceSetting(out string voiceSetting)
        {
            throw new NotImplementedException();
        }

        public void WriteSimplePairingMode(byte Simple_Pairing_Mode)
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

        public void ReadBufferSize(out int HC_ACL_Data_Packet_Length, out byte HC_Synchronous_Data_Packet_Length, out int HC_Total_Num_ACL_Data_Packets, out int HC_Total_Num_Synchronous_Data_Packets)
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

        public void EnableDeviceUnderTestMode()
        {
            throw new NotImplementedException();
        }

        public void AddScoConnection(int Connection_Handle, int Packet_Type)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calling this throws NotImplementedException.
        /// </summary>
        public bool CreateLEConnection(uint LeScanInterval, uint LeScanWindow, uint InitiatorFilterPolicy, uint PeerAddressType, string PeerAddress, uint OwnAddressType, uint ConnIntervalMin, uint ConnIntervalMax, uint ConnLatency, uint SupervisionTimeout, uint MinimumCeLength, uint MaximumCeLength)
        {
            throw new NotImplementedException();
        }

        public bool LESetAdvertiseEnabled(bool Enable)
        {
            throw new NotImplementedException();
        }

        public void Set_ConfigXtalFTrim(byte capValue)
        {
            throw new NotImplementedException();
        }

        public void PIN_CONNECTIVITY_TEST(PINConnectivityInterfaceID InterfaceID)
        {
            throw new NotImplementedException();
        }

        // INTERNALS
        private bool CallMethod(string methodName, object[] args)
        {
            // Checks only the loaded assembly, so the wrapper type and instance must also have
            // been set by a Connect that got past those steps.
            if (t32Dll == null)
            {
                return false;
            }

            // Built from the runtime type of each argument, which needs every argument to be
            // non-null; a boxed int in args gives typeof(int).
            Type[] types = new Type[args.Length];

            for (int i = 0; i < args.Length; ++i)
            {
                types[i] = args[i].GetType();
            }

            MethodInfo method;

            try
            {
                // GetMethod by name alone throws AmbiguousMatchException when the wrapper has
                // several overloads with this name, which sends the lookup to the type-matched
                // form below.
                method = t32WrapperType.GetMethod(methodName);
            }
            catch (Exception)
            {
                // Matches an overload whose parameter types equal the argument types exactly, so {
                // "go", true, true, 0 } only matches a method taking string, bool, bool, int.
                method = t32WrapperType.GetMethod(methodName, types);
            }

            // A name that resolves to nothing returns false without invoking anything or throwing.
            if (method == null)
            {
                return false;
            }

            var methodParameters = method.GetParameters();

            // A method with no parameters is invoked with null, so any args supplied for it are
            // dropped.
            if (methodParameters.Length == 0)
            {
                method.Invoke(t32Class, null);
            }
            else
            {
                // Exceptions thrown inside the wrapper arrive wrapped in TargetInvocationException
                // and are not caught here, so they reach the caller of the command.
                method.Invoke(t32Class, args);
            }

            // True means a method was found and invoked; the wrapper method's own return value is
            // not read.
            return true;
        }

        /// <summary>
        /// Maps LE_HS_2M through LE_HS_6M to 2 through 6; any other PHY, including plain LE rates,
        /// also maps to 2.
        /// </summary>
        private int PhyTypeToRate(LePhyTypeEnum phyType)
        {
            // CMM expects the downrate to be a fixed position multiplier instead of index to enum.
            int mode = 0;
            switch (phyType)
            {
                case LePhyTypeEnum.LE_HS_2M:
                    mode = 2;
                    break;
                case LePhyTypeEnum.LE_HS_3M:
                    mode = 3;
                    break;
                case LePhyTypeEnum.LE_HS_4M:
                    mode = 4;
                    break;
                case LePhyTypeEnum.LE_HS_5M:
                    mode = 5;
                    break;
                case LePhyTypeEnum.LE_HS_6M:
                    mode = 6;
                    break;
                default:
                    mode = 2;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// Each listed pattern becomes a 32-bit hex literal for the script; PN_9 and any unlisted
        /// value get 0xAAAAAAAA.
        /// </summary>
        private string TxPatternToString(BT_LE_TransmittPatternPayload transmitPattern)
        {
            // CMM expects raw bytes which should be optimal speeds.
            string pattern = "0xAAAAAAAA";
            switch (transmitPattern)
            {
                case BT_LE_TransmittPatternPayload.Alternating_Nibbles_00001111:
                    pattern = "0x0F0F0F0F";
                    break;
                case BT_LE_TransmittPatternPayload.Alternating_Nibbles_11110000:
                    pattern = "0xF0F0F0F0";
                    break;
                case BT_LE_TransmittPatternPayload.ALL_ONES:
                    pattern = "0xFFFFFFFF";
                    break;
                case BT_LE_TransmittPatternPayload.ALL_ZEROS:
                    pattern = "0x00000000";
                    break;
                case BT_LE_TransmittPatternPayload.Alternating_Bits_01010101:
                    pattern = "0x55555555";
                    break;
                // PN_9 shares the default branch, so it keeps the initial value rather than a
                // pseudo-random sequence.
                case BT_LE_TransmittPatternPayload.PN_9:
                default:
                    break;
            }

            return pattern;
        }

        /// <summary>
        /// Calling this throws NotImplementedException.
        /// </summary>
        public void BT_SELECT_INTERFACE(byte interfaceID)
        {
            throw new NotImplementedException();
        }

        public void BT_LE_PROD_TEST_TXCONT_QCA402x(byte channel, byte transmitOutputPower, BLE_TransmitType_QCA402x transmitType, byte patternLength, UInt32 bitPattern)
        {
            throw new NotImplementedException();
        }

        public void PROD_TEST_SUBCOMMAND_RX_CONTINUOUS(byte techType, byte channel, byte swGain)
        {
            throw new NotImplementedException();
        }

        public void BT_SET_PERSIST_ACCESS_OPT(byte cfgType, byte[] address)
        {
            throw new NotImplementedException();
        }

        public byte[] BT_GET_PERSIST_ACCESS_OPT(byte cfgType)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Calling this throws NotImplementedException.
        /// </summary>
        public bool BT_SET_BAUDRATE(byte BTbaudRateID)
        {
            throw new NotImplementedException();
        }
        
        public bool BT_VOICE_LOOPBACK(byte loopBackMode, ushort voicesetting)
        {
            throw new NotImplementedException();
        }
        
        public bool BT_SET_TECH_PL_MAPPING_CORRECTION(byte flags, byte[] technology, byte[] powerLevel, float[] offsetValue)
        {
            throw new NotImplementedException();
        }

        public bool BT_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain(byte flags, byte[] RFChain, byte[] technology, byte[] powerLevel, float[] offsetValue)
        {
            throw new NotImplementedException();
        }

        public bool BT_SET_TECH_BASED_MAX_RADIATED_POWER(byte num_pairs, byte[] technology, float[] power)
        {
            throw new NotImplementedException();
        }

        public bool BT_SET_RF_CHAIN(byte txChainID, byte rxChainID)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Calling this throws NotImplementedException.
        /// </summary>
        public bool BT_HCI_VS_Prod_Test_LE_Tx_Burst(byte ihopChannelsStr, ushort ipayloadLength, byte ipayload_type, byte ipacket_type, byte itransmitOutputPower)
        {
            throw new NotImplementedException();
        }
        
        public bool BT_GET_TECH_PL_MAPPING_CORRECTION(out byte NumBanks, out byte NumTech, out byte NumPL, byte[] OffsetArray)
        {
            throw new NotImplementedException();
        }
        
        public bool BT_GET_NVM_TAG_VALUE(byte nvmTagNumber, out byte nvmTagLength, byte[] nvmTagValues)
        {
            throw new NotImplementedException();
        }
        
        public bool BT_SET_NVM_TAG_VALUE(byte nvmTagNumber, byte nvmTagLength, byte[] nvmTagValues)
        {
            throw new NotImplementedException();
        }
        
        public bool BT_HCI_VS_Prod_Test_Tx_Enhanced(byte iChannel, byte iPacket_Type, byte iPayload_Type, UInt32 iPayload_Pattern, byte iTransmit_Type, byte iLT_ADDR, byte iHopping, byte[] iDeviceAddress, UInt32 iMax_Packets, byte ioff_Slots, byte iPower_Level)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Calling this throws NotImplementedException.
        /// </summary>
        public bool BT_LE_HCI_Transmitter_Test_V3(int TX_CHANNEL, byte PayloadLength, byte PACKET_PAYLOAD_TYPE, byte DATA_RATE, byte CTELength, byte Supplemental_Slot_Type, byte LengthOfSwitchingPattern)
        {
            throw new NotImplementedException();
        }
    }
}
