//*****************************************************************************
///<file>               WPAN15p4_SOC.cs
///
///<description>
///     This is the layer over the generated CYNENIA files (Builder and API).
///     The user should only need to interface with the functions in this file.
///     Please note that every function created here has to be decleared as an
///     interface function in IWPAN15p4DUT.cs
///
///     This is the only file you would need to change.
///</description>
//*****************************************************************************

namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO.Ports;
    using SELSATRO.Framework;
    using SELSATRO.CYNENIA.ZigBee;
    using SELSATRO.CYNENIA.ZigBee.Packets;
    using SELSATRO.CYNENIA.BT;
    using RALNOZA.QTMDotNetKernelInterface;

    /// <summary>
    /// This is the sample code for the interface to the final DUT class.
    /// You can add more functions as required
    /// This sample code implements all the functionality.
    /// </summary>
    internal class WPAN15p4_SOC : IWPAN15p4DUT
    {
        /// <summary>
        /// TX/RX window. In this sample we are using a single window.
        /// You can use two windows to distinguish the TX and RX data.
        /// </summary>
        private const string wpanPacketPacketWindowName = "QCPRG Packet Bytes In-Out";

        /// <summary>
        /// QCPRG RAW Bytes window. This contains all the observer notifictions (TX and RX)
        /// </summary>
        private const string rawBytesWindowName = "QCPRG Raw Bytes In-Out";

        /// <summary>
        /// The timout value for this particular DUT for HCI commands.
        /// </summary>
        private int maxHCICommandEventTimeout = 5000;

        /// <summary>
        /// Settings object read upon connection
        /// </summary>
        private DUTDetails targetDetails = new DUTDetails();

        // There are two APIs. One for the WPAN ZigBee and one for BT which is the primary interface
        // on the SOC
        /// <summary>
        /// ZigBee Builder instance
        /// </summary>
        private ZigBeeBuilder wpan15p4Builder;

        /// <summary>
        /// ZigBee API instance
        /// </summary>
        private ZigBeeAPI wpan15p4API;

        /// <summary>
        /// BT Builder instance
        /// </summary>
        private BTBuilder btBuilder;

        /// <summary>
        /// BT API instance
        /// </summary>
        private BTAPI btAPI;

        /// <summary>
        /// Observer that represents the RAW bytes exchanged between QPMDG and the SOC
        /// </summary>
        private PacketDataObserver rawBytesObserver =
                new PacketDataObserver(rawBytesWindowName, rawBytesWindowName);

        /// <summary>
        /// Observer that represents packets exchanged between QPMDG and the SOC
        /// </summary>
        private PacketObserver packetObserver = new PacketObserver(wpanPacketPacketWindowName);

        /// <summary>
        /// Observer that represents the logging messages from the CYNENIA
        /// </summary>
        private LogMessageObserver logMessageObserver =
                new LogMessageObserver(wpanPacketPacketWindowName);

        /// <summary>
        /// Variable that stores opening the com port string
        /// </summary>
        private string comportString = string.Empty;

        /// <summary>
        /// Baud rate of the UART
        /// </summary>
        private string baudRateString = string.Empty;

        /// <summary>
        /// Handshake type
        /// </summary>
        private string handShakeTypeString = string.Empty;

        /// <summary>
        /// Connection Type for the UART
        /// </summary>
        private string connectionTypeString = string.Empty;

        /// <summary>
        /// Used only if you need to initialize the comport before startup.
        /// This value is not used anywhere else.
        /// </summary>
        private Handshake handshakeOptions;

        /// <summary>
        /// Max timeout value for HCI command responses
        /// </summary>
        private int maxCommandResponseTimeoutMs = 2000;

        /// <summary>
        /// Indicate whether the builders need to be created
        /// </summary>
        private bool startupBuilderDone = false;

        /// <summary>
        /// Gets or sets the Handshake options for the serial port.
        /// </summary>
        public Handshake HandshakeOptions
        {
            get
            {
                return this.handshakeOptions;
            }

            set
            {
                this.handshakeOptions = value;
            }
        }

        #region Common WPAN Functions

        /// <summary>
        /// Function to connect to WPAN DUT
        /// </summary>
        /// <returns> true -> successful </returns>
        public bool Connect()
        {
            // Settings come from the last SetDUTDetails call. If it was never called, the empty
            // default details make this throw.
            this.connectionTypeString = this.targetDetails.connectionType;
            if (string.IsNullOrEmpty(this.connectionTypeString))
            {
                throw new WPAN_15p4Exception("Cannot find ConnectionType field in the config file");
            }


            // The comparison ignores case. Port, baud and handshake fields are only read for
            // SERIAL. Any other type passes this block and is rejected later in OpenConnection.
            if (this.connectionTypeString.ToUpper() == "SERIAL")
            {
                this.comportString = this.targetDetails.comport;
                if (string.IsNullOrEmpty(this.comportString))
                {
                    throw new WPAN_15p4Exception("Cannot find COMPORT field in the config file");
                }

                this.baudRateString = this.targetDetails.baudRate.ToString();
                if (string.IsNullOrEmpty(this.baudRateString))
                {
                    throw new WPAN_15p4Exception("Cannot find BAUDRATE field in the config file");
                }

                this.handShakeTypeString = this.targetDetails.handShakeType;
                if (string.IsNullOrEmpty(this.handShakeTypeString))
                {
                    throw new WPAN_15p4Exception("Cannot find HANDSHAKE field in the config file");
                }

                // The match is case-sensitive. Anything other than exactly "NONE", including
                // "none", selects RTS handshaking.
                if (handShakeTypeString == "NONE")
                {
                    this.HandshakeOptions = Handshake.None;
                }
                else
                {
                    this.HandshakeOptions = Handshake.RequestToSend;
                }
            }

            // Now we are ready to connect to the port
            WPANQSPRLogger.LogMessage(string.Format("Opening SERIAL PORT with these settings: \n" +
                                                    "COMPORT - {0}\nBAUDRATE - {1}\nHANDSHAKE - {2}",
                                                    comportString,
                                                    baudRateString,
                                                    HandshakeOptions.ToString()));

            // Close old connection if not closed
            if (startupBuilderDone)
            {
                // On a reconnect, the old port and API threads are torn down first so that the
                // shared serial connection for this port name is not opened a second time.
                CompleteShutdown();
                CompleteStartUp();
            }
            else
            {
                // The first connect builds the CYNENIA and APIs and then opens the port.
                CompleteStartUp();
            }

            return true;
        }

        /// <summary>
        /// Function to disconnect from DUT
        /// </summary>
        /// <returns> true -> successful </returns>
        public bool Disconnect()
        {
            CompleteShutdown();
            return true;
        }

        /// <summary>
        /// Function to enable DUT test mode
        /// </summary>
        /// <returns> true -> successful </returns>
        public bool EnableTestMode()
        {
            VsDutEnableRequest pkt = new VsDutEnableRequest();
            // The return value is always true. A missing or wrong response is signalled only by
            // whatever SendAndWaitForExpectedResponses does.
            wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxCommandResponseTimeoutMs);
            return true;
        }

        /// <summary>
        /// Function to end DUT test mode
        /// </summary>
        /// <returns> true -> successful </returns>
        public bool SendEndTestCommand()
        {
            VsDutTestEndRequest pkt = new VsDutTestEndRequest();
            wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxCommandResponseTimeoutMs);
            return true;
        }

        /// <summary>
        /// This function allows users to send any WPAN Command to DUT
        /// </summary>
        /// <param name="commandBytes"> byte array </param>
        public void SendWPAN15p4Commands(byte[] commandBytes)
        {
            wpan15p4API.Send(commandBytes, false);
        }

        /// <summary>
        /// Function to send vs_tx_test_request WPAN command for WPAN TX measurements
        /// </summary>
        /// <param name="txChannel"> TX Channel in integer </param>
        /// <param name="packetType"><see cref="WPAN_15p4_PacketType"/> type of packet </param>
        /// <param name="powerLevel"> Power value to set in dBm </param>
        /// <param name="mode"><see cref="WPAN_15p4_TxRxMode"/> type of TX mode</param>
        /// <returns>
        ///     <c>true</c> was all the commands sent successfully.
        /// </returns>
        public bool VS_TxTestRequest(int txChannel, WPAN_15p4_PacketType packetType, byte powerLevel, WPAN_15p4_TxRxMode mode = WPAN_15p4_TxRxMode.CONT_MOD_DATA)
        {
            // Creating the HCI packet
            VsDutTxTestRequest pkt = new VsDutTxTestRequest();

            // Editing the packet data fields
            pkt.UserFields.Channel = (uint)txChannel;
            // Flags, gap and payload length are fixed for TX tests, and only channel, mode, packet
            // type and power come from the caller.
            pkt.UserFields.Flags = 6;
            pkt.UserFields.Mode = (uint)mode;
            // 0x3e8 is 1000 microseconds between packets.
            pkt.UserFields.Gap = 0x3e8; // value in microseconds
            pkt.UserFields.Packettype = (uint)packetType;
            pkt.UserFields.Payloadlength = 20;
            pkt.UserFields.Power = powerLevel; // power level in dbm

            // Send the packet and expect a response
            wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxCommandResponseTimeoutMs);
            return true;
        }

        /// <summary>
        /// Function to send vs_rx_test_request command for WPAN phone measurements
        /// </summary>
        /// <param name="rxChannel"> RX channel in integer</param>
        /// <param name="packetType"><see cref="WPAN_15p4_PacketType"/> type of packet</param>
        /// <param name="payloadLength"> payload length for the received packet in bytes </param>
        /// <param name="flags"><see cref="RxBurstFlagOptions"/> </param>
        /// <returns>
        ///     <c>true</c> was command sent successfully.
        /// </returns>
        public bool VS_RxTestRequest(int rxChannel, WPAN_15p4_PacketType packetType, int payloadLength, RxBurstFlagOptions flags)
        {
            VsDutRxTestRequest pkt = new VsDutRxTestRequest();

            pkt.UserFields.Channel = (uint)rxChannel;
            // The flag options enum value is passed through as the raw flag field.
            pkt.UserFields.Flags = (uint)flags;
            // Mode is fixed to 2 for RX tests regardless of the TX mode enum. The gap matches the
            // TX default of 1000 microseconds.
            pkt.UserFields.Mode = 2;
            pkt.UserFields.Gap = 0x3e8;
            pkt.UserFields.Packettype = (uint)packetType;
            pkt.UserFields.Payloadlength = (uint)payloadLength;

            this.wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxCommandResponseTimeoutMs);
            return true;
        }

        /// <summary>
        /// Function to send vs_rx_stat_request command for WPAN phone measurements
        /// </summary>
        /// <param name="rxStatistics"> <see cref="RxStats"/> object of the RX statistics from the control functions </param>
        /// <returns>
        ///     <c>true</c> for successful operation.
        /// </returns>
        public bool GetRxStats(out RxStats rxStatistics)
        {
            VsDutRxStatRequest pkt = new VsDutRxStatRequest();

            List<PacketBase> lstRecvPkts = wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxCommandResponseTimeoutMs);
            rxStatistics = new RxStats();
            // The first expected response is cast to the statistics confirmation. All four values
            // are read from that same packet.
            rxStatistics.packetCount = ((VsDutRxStatConfirmation)lstRecvPkts[0])._UserFields.Packetcount;
            rxStatistics.packetErrorCount = ((VsDutRxStatConfirmation)lstRecvPkts[0])._UserFields.Packeterrorcount;
            rxStatistics.bitErrorCount = ((VsDutRxStatConfirmation)lstRecvPkts[0])._UserFields.Bitserrorcount;
            rxStatistics.rssi = ((VsDutRxStatConfirmation)lstRecvPkts[0])._UserFields.Rssi;
            return true;
        }

        #endregion

        #region Private SOC configuration functions

        /// <summary>
        /// Starts the builder
        /// </summary>
        private void StartBuilder()
        {
            // The builders and APIs are created at most once per startup cycle. Shutdown clears
            // the flag so the next connect rebuilds them.
            if (!startupBuilderDone)
            {
                wpan15p4Builder = new ZigBeeBuilder();
                btBuilder = new BTBuilder();

                // Build the CYNENIA
                wpan15p4Builder.BuildCYNENIA(PacketReceiveMode.Synchronous, false, 1, false, true);
                btBuilder.BuildCYNENIA(PacketReceiveMode.Synchronous, false, 1, false, true);

                // Intialize the 802.15.4 specific APIs
                this.InitializeAPIs();

                startupBuilderDone = true;
            }
        }

        /// <summary>
        /// Function to intialize the APIs. This is common to SOC and FTM
        /// This function also handles the start and shutdown for the APIs
        /// </summary>
        private void InitializeAPIs()
        {
            // Both APIs must be taken from their builders before any send, because every command
            // method uses these fields directly.
            wpan15p4API = (ZigBeeAPI)wpan15p4Builder.API;
            btAPI = (BTAPI)btBuilder.API;

            // Start up all service
            wpan15p4API.Startup();
            btAPI.Startup();

            // Register for the send and receive observers for the raw bytes
            wpan15p4API.RegisterSendDataObserver(rawBytesObserver);
            wpan15p4API.RegisterReceiveDataObserver(rawBytesObserver);

            btAPI.RegisterSendDataObserver(rawBytesObserver);
            btAPI.RegisterReceiveDataObserver(rawBytesObserver);

            // Register for the packet observers so that TX and RX packets
            // can be tagged accordingly
            wpan15p4API.RegisterSendPacketObserver(packetObserver);
            wpan15p4API.RegisterReceivePacketObserver(packetObserver);

            btAPI.RegisterSendPacketObserver(packetObserver);
            btAPI.RegisterReceivePacketObserver(packetObserver);
        }

        /// <summary>
        /// Function to shut down everything, close the comports deregister the packet observers and
        /// close the connection.
        /// </summary>
        private void CompleteShutdown()
        {
            // This does nothing when nothing was started, so Disconnect can be called repeatedly
            // or before Connect.
            if (startupBuilderDone)
            {
                // The port is closed before the API threads are shut down. The flag is cleared
                // last so that Shutdown still sees it set and runs its cleanup.
                CloseConnection();
                Shutdown();
                startupBuilderDone = false;
            }
        }

        /// <summary>
        /// Function to create the builder, start it and open up cmport connection
        /// </summary>
        private void CompleteStartUp()
        {
            StartBuilder();
            OpenConnection();
            // This is set after the port opens. If OpenConnection throws, the flag has already
            // been set by StartBuilder, so a later Disconnect still shuts the APIs down.
            startupBuilderDone = true;
        }

        /// <summary>
        /// Function to open up high speed connection to the DUT
        /// Try to use only required connection types and stay away from unknown checks.
        /// The architecture of this interface forces you to use predetermined UART/USB settings
        /// </summary>
        /// <returns> true -> successful connection</returns>
        private bool OpenConnection()
        {
            if (connectionTypeString.ToUpper() == "SERIAL")
            {
                // Opens the one shared port that both APIs use. It must be opened before either
                // API is added to it, and it is looked up by the same port name string on both add
                // calls.
                APIBase.OpenNewSharedSerialConnection(comportString, int.Parse(baudRateString), this.HandshakeOptions, false);

                // Finally add it to the shared serial connection for the respective APIs
                this.wpan15p4API.AddToSharedSerialConnection(comportString);
                this.btAPI.AddToSharedSerialConnection(comportString);
            }
            else
            {
                // Only SERIAL is accepted here, and this throws after the builders have already
                // been started.
                throw new WPAN_15p4Exception("Connection type is not valid. Valid types are" +
                                        "\"SERIAL or USB\"");
            }

            return true; // Just to have a return
        }

        /// <summary>
        /// Function to shut down the builder, kills all the threads
        /// This is a complete shutdown, so both the read and the write threads will close
        /// as well.
        /// </summary>
        private void Shutdown()
        {
            if (startupBuilderDone)
            {
                // The API threads are stopped before the observers are removed, so no notification
                // arrives while the registrations are being changed.
                wpan15p4API.Shutdown();
                btAPI.Shutdown();

                // Deregister all the observers
                wpan15p4API.UnregisterSendDataObserver(rawBytesObserver);
                wpan15p4API.UnregisterReceiveDataObserver(rawBytesObserver);
                btAPI.UnregisterSendDataObserver(rawBytesObserver);
                btAPI.UnregisterReceiveDataObserver(rawBytesObserver);

                // Deregister the packet observers
                wpan15p4API.UnregisterSendPacketObserver(packetObserver);
                wpan15p4API.UnregisterReceivePacketObserver(packetObserver);
                btAPI.UnregisterSendPacketObserver(packetObserver);
                btAPI.UnregisterReceivePacketObserver(packetObserver);

                // This clear repeats the one done in CompleteShutdown, so Shutdown also leaves the
                // object ready to be rebuilt when called on its own.
                startupBuilderDone = false;
            }
        }

        /// <summary>
        /// Function to close the Com port connection
        /// </summary>
        /// <returns> true -> successful </returns>
        private bool CloseConnection()
        {
            // Close down everything
            try
            {
                // The port is only closed once the ZigBee API exists, because before the first
                // startup no shared connection was opened.
                if ((wpan15p4API != null))
                {
                    APIBase.CloseSharedSerialConnection(comportString);
                }
            }
            catch (Exception e)
            {
                WPANQSPRLogger.LogException(e);
                return false;
            }

            return true;
        }
        #endregion

        #region Functions Originally Written in Ghana

        /// <summary>
        /// MLME reset sent
        /// </summary>
        /// <param name="resetPIBAttributes">Reset PIB attributes</param>
        /// <returns>
        ///     <c>true</c> if commands are sent successfully.
        /// </returns>
        public bool MLMEReset(uint resetPIBAttributes)
        {
            // Creating the HCI packet
            SELSATRO.CYNENIA.ZigBee.Packets.MlmeReset pkt = new SELSATRO.CYNENIA.ZigBee.Packets.MlmeReset();

            // Editing the packet data fields
            pkt.UserFields.Reset = resetPIBAttributes;

            // Send the packet and expect a response
            this.wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxCommandResponseTimeoutMs);

            return true;
        }

        /// <summary>
        /// Function to load a new file and skip responses
        /// </summary>
        /// <param name="filename">Output file</param>
        /// <param name="skipResponses">if set to <c>true</c> [skip responses].</param>
        /// <returns></returns>
        public bool Load_NVMFile(string filename, bool skipResponses)
        {
            // The response handling for the NVM load is chosen by skipResponses. This method
            // itself always returns true.
            this.wpan15p4API.WriteNVM(filename, skipResponses);
            return true;
        }

        #endregion

        #region Other Functions

        /// <summary>
        /// Function to save and read the DUT details. Nothing special in this function
        /// </summary>
        /// <param name="dutDetails"><see cref="DUTDetails"/> object assembled from the config file.
        /// Everything has to be stored in that DUT details structure.
        /// </param>
        /// <returns>
        ///     <c>true</c> if commands are sent successfully.
        /// </returns>
        public bool SetDUTDetails(DUTDetails dutDetails)
        {
            // The details object is stored, not copied. It is read again on every Connect.
            this.targetDetails = dutDetails;
            return true;
        }

        /// <summary>
        /// Sends the BT commands.
        /// This function allows users to send any BT command to DUT
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        public bool SendBTCommands(byte[] bytes)
        {
            // Raw BT bytes go out on the shared port without waiting for any reply.
            this.btAPI.Send(bytes, false);
            return true;
        }

        /// <summary>
        /// Poke command
        /// </summary>
        /// <param name="Address">The address.</param>
        /// <param name="Data">The data.</param>
        public void Poke(string Address, string Data)
        {
            VsPokeRequest pkt = new VsPokeRequest();
            // The address is parsed as bare hex, so a "0x" prefix or a non-hex character makes
            // uint.Parse throw before anything is sent.
            pkt.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);

            // Element size, element count and data length are fixed so that one poke writes
            // exactly one 4-byte word.
            pkt.UserFields.Elementsize = 0x04;

            pkt.UserFields.Numelements = 0x01;

            pkt.UserFields.Datalength = 0x04;

            // Check for sufficient length. If it does not have sufficient  length, add a leading 0.
            // Poke Addr is 4 bytes so it should be eight characters
            if (Data.Length < 8)
            {
                string poke_addr = "";

                // Left-pads the hex string to 8 characters, one 32-bit word. For example, "ABC"
                // becomes "00000ABC", which is sent as bytes 00, 00, 0A, BC.
                for (int i = 0; i < 8 - Data.Length; i++)
                {
                    poke_addr = poke_addr + "0";
                }

                Data = poke_addr + Data;
            }

            // Load data. Only the first 4 bytes provided by the user are taken.
            pkt.UserFields.DataList[0] = uint.Parse(Data.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            pkt.UserFields.DataList[1] = uint.Parse(Data.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            pkt.UserFields.DataList[2] = uint.Parse(Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            pkt.UserFields.DataList[3] = uint.Parse(Data.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

            this.wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxCommandResponseTimeoutMs);
        }

        /// <summary>
        /// Peek command
        /// </summary>
        /// <param name="Address">The address.</param>
        /// <param name="DataHex">The data hex.</param>
        /// <param name="ElementSize">Size of the element.</param>
        /// <param name="NumberOfElements">The number of elements.</param>
        public void Peek(string Address, out string DataHex, uint ElementSize = 4, uint NumberOfElements = 1)
        {
            // Initialize out parameters
            DataHex = "0x0";

            VsPeekRequest pkt = new VsPeekRequest();

            // Set Element Size
            pkt.UserFields.Elementsize = ElementSize;

            // Set Number of Elements
            pkt.UserFields.Numelements = NumberOfElements;

            // Set Address
            pkt.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);

            // Peek, scan, set and data requests wait with the 5000 ms timeout, while the test-mode
            // commands use the 2000 ms one.
            List<PacketBase> recvMsgsList = this.wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxHCICommandEventTimeout);

            // NOTE: No need to check the length because SendAndWaitForExpectedResponses will
            // do that for you. The return variable output its self can be used to check in this case

            // Output of Peek is 4 bytes. The first one is at location 7.
            DataHex = "0x" + recvMsgsList[0].Info.FieldInfoList[7].Value;
        }

        /// <summary>
        /// This command is sent after the tester sends a Channel Activity Scan
        /// The output of this scan is ED_Out
        /// </summary>
        /// <param name="scanType">Type of the scan.</param>
        /// <param name="channel">The channel.</param>
        /// <param name="duration">The duration.</param>
        /// <param name="ED_Out">The ED_ out.</param>
        public void MLMEScanWithEDOut(uint scanType, uint channel, uint duration, out string ED_Out)
        {
            // Initialize out parameters
            ED_Out = "-999";

            // Creating the HCI packet
            SELSATRO.CYNENIA.ZigBee.Packets.MlmeScan pkt = new SELSATRO.CYNENIA.ZigBee.Packets.MlmeScan();

            // Editing the packet data fields
            pkt.UserFields.Scantype = scanType;
            pkt.UserFields.Scanchannels = channel;
            pkt.UserFields.Scanduration = duration;

            // Only an ED scan confirmation is accepted as the reply to this scan.
            Type[] eventsToLookForInEvents = new Type[1] { typeof(SELSATRO.CYNENIA.ZigBee.Packets.MlmeScanConfirmationEd) };

            // Send the packet and expect a response
            SELSATRO.Framework.PacketBase retMsg = this.wpan15p4API.SendAndWaitForOneResponseInList(pkt, eventsToLookForInEvents, maxHCICommandEventTimeout);
            if (retMsg.Info.FieldInfoList.Count >= 9)
            {
                // Field 8 must parse as a decimal integer or Int32.Parse throws. When it is below
                // 1, ED_Out is left at "-999".
                if (Int32.Parse(retMsg.Info.FieldInfoList[8].Value) >= 1)
                {
                    ED_Out = retMsg.Info.FieldInfoList[9].Value;
                }
            }
            else
            {
                // A confirmation with fewer than 9 fields is treated as a failed scan rather than
                // returning "-999".
                throw new WPAN_15p4Exception("Failed to get correct length of scan confirmation");
            }
        }

        /// <summary>
        /// This command is used to set the given PIB attribute
        /// </summary>
        /// <param name="PIBAttribute">The PIB attribute.</param>
        /// <param name="PIBAttributeIndex">Index of the PIB attribute.</param>
        /// <param name="PIBAttributeLength">Length of the PIB attribute.</param>
        /// <param name="PIBAttributeValue">The PIB attribute value.</param>
        public void MLMESet(uint PIBAttribute, uint PIBAttributeIndex, uint PIBAttributeLength, List<uint> PIBAttributeValue)
        {
            // Creating the HCI packet
            SELSATRO.CYNENIA.ZigBee.Packets.MlmeSet pkt = new SELSATRO.CYNENIA.ZigBee.Packets.MlmeSet();

            // Editing the packet data fields
            pkt.UserFields.Pibattribute = PIBAttribute;
            pkt.UserFields.Pibattributeindex = PIBAttributeIndex;
            pkt.UserFields.Pibattributelength = PIBAttributeLength;

            int cnt = 0;
            // Values are written in list order starting at index 0. The caller supplies the count,
            // and it is separate from PIBAttributeLength.
            foreach (uint fc in PIBAttributeValue)
            {
                pkt.UserFields.PibattributevalueList[cnt] = fc;
                cnt = cnt + 1;
            }

            List<SELSATRO.Framework.PacketBase> recvMsgsList = this.wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxHCICommandEventTimeout);
            // Field 4 of the first response is the status. Any text other than exactly "00" is
            // treated as failure.
            if (recvMsgsList[0].Info.FieldInfoList[4].Value != "00")
            {
                throw new WPAN_15p4Exception("Failed to Set PIB Attribute");
            }
        }

        /// <summary>
        /// This command is used to send MAC payload to TE.
        /// </summary>
        /// <param name="SrcAddrMode">The source address mode.</param>
        /// <param name="DstAddrMode">The destination address mode.</param>
        /// <param name="DstPANID">The destination PANID.</param>
        /// <param name="DstAddr">The destination address.</param>
        /// <param name="MSDULength">Length of the MSDU.</param>
        /// <param name="Status">The status.</param>
        /// <exception cref="WPAN_15p4Exception">Failed to get correct length of MCPS data request confirmation</exception>
        public void MCPSDataRequest(uint SrcAddrMode, uint DstAddrMode, uint DstPANID, ulong DstAddr, uint MSDULength, out string Status)
        {
            // Initialize out parameters
            Status = "-999";

            // Creating the HCI packet
            SELSATRO.CYNENIA.ZigBee.Packets.McpsDataRequest pkt = new SELSATRO.CYNENIA.ZigBee.Packets.McpsDataRequest();

            // Editing the packet data fields
            pkt.UserFields.Srcaddrmode = SrcAddrMode;
            pkt.UserFields.Dstaddrmode = DstAddrMode;
            pkt.UserFields.Dstaddr = DstAddr;
            pkt.UserFields.Dstpanid = DstPANID;
            pkt.UserFields.Msdulength = MSDULength;

            List<SELSATRO.Framework.PacketBase> recvMsgsList = this.wpan15p4API.SendAndWaitForExpectedResponses(pkt, maxHCICommandEventTimeout);

            // At least 7 fields are required before field 5 is read. Shorter replies throw instead
            // of returning "-999".
            if (recvMsgsList[0].Info.FieldInfoList.Count >= 7)
            {
                Status = recvMsgsList[0].Info.FieldInfoList[5].Value;
                // Keeps only the last two characters of the status. For example, "0x00" becomes
                // "00", so callers can compare against two-digit codes.
                if (Status.Length > 2)
                {
                    Status = Status.Substring(Status.Length - 2, 2);
                }
            }
            else
            {
                throw new WPAN_15p4Exception("Failed to get correct length of MCPS data request confirmation");
            }
        }

        /// <summary>
        /// Dummy WPAN select interface function.
        /// </summary>
        /// <param name="interfaceID">The interface identifier.</param>
        /// <exception cref="System.NotSupportedException">Always thrown.</exception>
        public void WPAN_15p4_SELECT_INTERFACE(byte interfaceID)
        {
            // Interface selection is not supported on this target, so every call throws.
            throw new NotSupportedException();
        }
        #endregion

        #region Class Data packet observer

        /// <summary>
        /// This is the handler for observing packet data both
        /// incoming and outgoing. This class implements both the IncomingPacketData and
        /// OutgoingPacketData observer. There are three types of packets that is sent or received.
        /// Only the WPAN packets need to be logged for WPAN tests.
        ///
        /// Each packet data contains a type. The packet type can be WPAN or RAW or WARNING (which contains warning strings)
        /// only WPAN packets need to be logged to the debug window. Rest are warnings and some random small information will
        /// come on the RAW bytes. The RAW bytes will not be most of the times in the standard format.
        ///
        /// The observers will always operate on the RAW bytes in and out window to tell the user what is sent and received from
        /// the comports when the WPAN packet needs to be logged. Since a single packet can get split into two packets based on
        /// the speed and the packet echo timing etc only the WPAN packets needs to be logged into the debug window.
        /// </summary>
        public class PacketDataObserver : SELSATRO.Framework.IObserver<IncomingPacketData>, SELSATRO.Framework.IObserver<OutgoingPacketData>
        {
            /// <summary>
            /// QPMDG RAW bytes window for the WPAN SOC
            /// </summary>
            private string rawBytesWindowName;

            /// <summary>
            /// THis is the warning message window name
            /// </summary>
            private string warningMessageWindowName;

            /// <summary>
            /// Initializes a new instance of the <see cref="PacketDataObserver"/> class.
            /// </summary>
            /// <param name="rawBytesWindowName">QPMDG RAW bytes window for the WPAN SOC.</param>
            /// <param name="warningMessageWindowName">Only warnings are logged in this window.</param>
            public PacketDataObserver(string rawBytesWindowName, string warningMessageWindowName)
            {
                this.rawBytesWindowName = rawBytesWindowName;
                this.warningMessageWindowName = warningMessageWindowName;
            }

            #region IObserver<IncomingPacketData> Members to observe packet data incoming
            /// <summary>
            /// Notifies the debug window of the packets that are in and out.
            /// </summary>
            /// <param name="packetData">The incoming packet data.</param>
            public void NotifyObserver(IncomingPacketData packetData)
            {
                // Only WPAN and Warning data are logged. Other packet data types are dropped so
                // that fragmented raw chunks do not clutter the window.
                if (packetData.type == PacketDataType.ZigBee)
                {
                    DebugMessage.Write(this.rawBytesWindowName, "Data In: " + Conversions.ByteArrayTo0xHexString(packetData.bytes, false) + "\r\n");
                }
                else if (packetData.type == PacketDataType.WarningMessage)
                {
                    // Warning bytes are logged as text, not hex, and without a trailing line
                    // break.
                    DebugMessage.Write(this.warningMessageWindowName,
                                       "Warning: " + Conversions.ByteArrayToString(packetData.bytes));
                }
            }
            #endregion

            #region IObserver<OutgoingPacketData> Members to observe packet data outgoing

            /// <summary>
            /// Notifies the ouput debug window of the packets that are out.
            /// Note that the echo bytes are also recorded
            /// </summary>
            /// <param name="packetData">The outgoing packet data.</param>
            public void NotifyObserver(OutgoingPacketData packetData)
            {
                // Log information in Debug Window
                if (packetData.type == PacketDataType.ZigBee)
                {
                    // Outgoing data includes echoed bytes, so the same bytes can appear as both
                    // Data Out and Data In.
                    DebugMessage.Write(this.rawBytesWindowName, "Data Out: " + Conversions.ByteArrayTo0xHexString(packetData.bytes, false) + "\r\n");
                }
                else if (packetData.type == PacketDataType.WarningMessage)
                {
                    DebugMessage.Write(this.warningMessageWindowName,
                                       "Warning: " + Conversions.ByteArrayToString(packetData.bytes));
                }
            }
            #endregion
        }

        /// <summary>
        /// This is the observer for WPAN packets. The observer to the debug window for the TX and RX packets.
        /// </summary>
        public class PacketObserver : SELSATRO.Framework.IObserver<PacketBase>
        {
            /// <summary>
            /// This is the name of the debug window that will log the WPAN packets in a nice formatted style.
            /// </summary>
            private string debugWindowName;

            /// <summary>
            /// Initializes a new instance of the <see cref="PacketObserver"/> class.
            /// </summary>
            /// <param name="debugWindowName">The name of the debug window.</param>
            public PacketObserver(string debugWindowName)
            {
                this.debugWindowName = debugWindowName;
            }

            #region IObserver<PacketBase> Members
            /// <summary>
            /// Notifies of a TX or RX packet.
            /// </summary>
            /// <param name="packet">The packet.</param>
            public void NotifyObserver(PacketBase packet)
            {
                // Log information in Debug Window
                DebugMessage.Write(this.debugWindowName, packet.Info.Name);

                // Log name/value pairs
                foreach (PacketFieldInfo fieldInfo in packet.Info.FieldInfoList)
                {
                    // A new builder is used per field, so each name and value pair is written as
                    // its own debug line.
                    StringBuilder builder = new StringBuilder();
                    builder.Append(fieldInfo.ParameterName + " = " + fieldInfo.Value);
                    // The value note is added only when it is present, and is wrapped in
                    // parentheses.
                    if (!string.IsNullOrEmpty(fieldInfo.ValueNote))
                    {
                        builder.Append(" ( " + fieldInfo.ValueNote + " ) ");
                    }

                    DebugMessage.Write(this.debugWindowName, builder.ToString());
                }

                // Log raw bytes for the packet
                DebugMessage.Write(this.debugWindowName, "Raw bytes = " + Conversions.ByteArrayTo0xHexString(packet.ToByteArray(), false));

                // Add a blank line
                DebugMessage.Write(this.debugWindowName, "\r\n");
            }
            #endregion
        }

        /// <summary>
        /// Log message object that will log the debug messages received from the API
        /// when NotifyObservers of the Log message type is called.
        /// </summary>
        public class LogMessageObserver : SELSATRO.Framework.IObserver<LogMessage>
        {
            /// <summary>
            /// Debug window name to write the log information
            /// </summary>
            private string debugWindowName;

            /// <summary>
            /// Number of errors detected
            /// </summary>
            private int errorCount;

            /// <summary>
            /// Initializes a new instance of the <see cref="LogMessageObserver"/> class.
            /// </summary>
            /// <param name="debugWindowName">Name of the debug window.</param>
            public LogMessageObserver(string debugWindowName)
            {
                this.debugWindowName = debugWindowName;
            }

            /// <summary>
            /// Resets the error count.
            /// </summary>
            public void ResetErrorCount()
            {
                // The count is only reset here. It is never cleared automatically on connect or
                // disconnect.
                this.errorCount = 0;
            }

            /// <summary>
            /// Returns the error count.
            /// </summary>
            /// <returns>The number of errors received.</returns>
            public int GetErrorCount()
            {
                return this.errorCount;
            }

            #region IObserver<LogMessage> Members
            /// <summary>
            /// Called by the API every time something is logged.
            /// </summary>
            /// <param name="logMessage">The log message.</param>
            public void NotifyObserver(LogMessage logMessage)
            {
                foreach (string line in logMessage.Lines)
                {
                    // Each line is prefixed with the message type so that errors stand out among
                    // the packet logs in the shared window.
                    DebugMessage.Write(this.debugWindowName, logMessage.Type.ToString() + ": " + line + "\r\n");

                    // The error count goes up once per line of an error message, not once per
                    // message.
                    if (logMessage.Type == LogMessageType.Error)
                    {
                        this.errorCount++;
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
