/*
 * Runs the ISO data traffic test panel for one CIS connection handle: it starts and stops transmit
 * through the worker thread, parses incoming ISO packets, and shows packet, byte and rate figures.
 * Transmit totals arrive through the worker's event and are cached in fields, and a one-second
 * timer turns them into rates. Received packets come through NotifyObserver, which first
 * reassembles fragments into a custom control header (length, 0xCC 0xCC marker, remote settings,
 * command byte). That header moves receiveState between NEW, RECEIVING_DATA_TRANSFER_CUSTOM_PACKET
 * and DATA_TRANSFER_INITIATED. Only packets that arrive in DATA_TRANSFER_INITIATED are counted and
 * checked. Timer and worker callbacks reach the controls through Invoke-based helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Timers;
using System.Diagnostics;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public partial class ISODataTransferUserControl : UserControlBase, SELSATRO.Framework.IObserver<PacketBase>
    {
        /// <summary>
        /// Handle that every worker event is filtered against, and the handle placed in each data
        /// path command this control builds.
        /// </summary>
        public int CisConnectionHandler;
        /// <summary>
        /// When false, the Options dialog and Start Tx refuse to run and show a message instead.
        /// </summary>
        public bool IsLEConnection = true;

        // determines the type of packet received
        private enum ReceiveState { NEW, RECEIVING_DATA_TRANSFER_CUSTOM_PACKET, RECEIVING_FILE_TRANSFER_CUSTOM_PACKET, DATA_TRANSFER_INITIATED, FILE_TRANSFER_INITIATED }

        /// <summary>
        /// Decides what NotifyObserver does with each packet: look for a control header, count
        /// data, or ignore it.
        /// </summary>
        private ReceiveState receiveState = ReceiveState.NEW;

        // max sdu length for data traffic
        private int SduMaxLength = 64;
        // sdu traffic with sequence number
        private bool sduSequenceNumberingEnable = true;
        // data pattern to transfer in data payload
        private int dataPattern = 0x55;
        // use sequential data payload
        private bool sequentialDataPatternEnable = true;
        // check received data integrity enable
        private bool checkReceiveDataIntegrityEnable = true;
        // Sets continuous data transfer, starting tx immediately and sending indefinitely
        private bool continuousDataEnable = true;
        // number of sdu packets to transmit
        private int numberofSduPackets = -1;
        // Adds a timestamp to the header of each ISO sdu transfered
        private bool timestampEnabled = false;

        // data path direction (0x00: Input: Host to Controller, 0x01: Output: Controller to Host)
        private uint dataPathDirection = 0;
        // data path id (0x0: For data transport over the HCI interface ,0x1:Vendor specific configuration in bits 1-7, Others: RFU )
        private uint dataPathId = 0;

        // codec id
        private uint codecId = 0;
        /// <summary>
        /// Copied into the setup data path command for both directions, along with codecCfgLength
        /// and codecCfg.
        /// </summary>
        private uint controllerDelay = 0;
        private uint codecCfgLength = 0;

        /// <summary>
        /// Edited only by clearing and refilling it from the Options dialog, so entries are never
        /// duplicated.
        /// </summary>
        private List<uint> codecCfg = new List<uint>();

        private Logger logger;

        // rate of data transmission
        private System.Timers.Timer transmitISODataRateTimer;

        // receiver timer variables
        private System.Timers.Timer receiveISODataTimer;
        /// <summary>
        /// Computes receive rates every second from the change in isoDataBytes and hciDataQuantity,
        /// while receiveISODataTimer shows the raw totals.
        /// </summary>
        private System.Timers.Timer receiverISODataRateTimer;

        // packet count of sdu received
        private int sduPacketCount = -1;

        // transmitter timer variables
        private double lastSduTotalByteCount = 0;
        /// <summary>
        /// Totals seen at the last rate tick; each tick subtracts these from the current totals to
        /// get the bytes sent since then.
        /// </summary>
        private double lastHCITotalByteCount = 0;
        private StopWatch txStopwatch = new StopWatch();

        // receiver timer variables
        private double lastReceiveIsoDataQuantity = 0;
        private double lastReceiveHCIDataQuantity = 0;
        private StopWatch rxStopwatch = new StopWatch();

        // transmit statistics
        private double TxSduPacketCount = 0;
        private double TxSduTotalByteCount = 0;
        private double TxHCITotalByteCount = 0;
        private double currentAvailableBufferCount = 0; // number of acl buffer available
        private Int32 maxACLBufferSize = 0; // total number of acl buffer available

        // receive statistics
        private double rxInvalidPacketCount = 0;
        /// <summary>
        /// The remote fields hold defaults until a data transfer header overwrites them in
        /// InitializeDataTransferParameters.
        /// </summary>
        private int remoteSduMaxLength = 65535;
        private int remoteChannelID = 64;
        private bool remoteSduSequenceNumberingEnable = true;
        private int remoteDataPattern = 0x55;
        private bool useSequentialData = true;
        private bool remoteCheckReceiveDataIntegrityEnable = true;
        private int isoDataBytes = 0; // bytes used for the iso data rate calculation
        private int hciDataQuantity = 0; // bytes used for the HCI rate calculation

        // Tracks data sent durring file transfer
        private long dataTransferSoFar = 0; // data transfered in bytes
        private long lastdataTransferSoFar = 0; // data transfered in bytes
        private long lastdataReceivesoFar = 0; // data recieved in bytes
        private long totalDataTransfer = 0; // total data go in (in bytes)
        private long fileTransferSofar = 0; // total data go thourgh, data transfer + header info (in bytes)

        private string fileNametoReceive;

        /// <summary>
        /// Set from header byte 12 but not read by the receive path in this class.
        /// </summary>
        private bool remoteCycleSduSizeEnable = false;
        private bool IsoDataErrorEnable = true;
        /// <summary>
        /// Next byte the integrity check expects; being a byte, it wraps from 0xFF to 0x00 in
        /// sequential mode.
        /// </summary>
        private byte dataIntegrityByte = 0;

        /// <summary>
        /// Reassembly buffer for a control header that may span several ISO fragments; a start or
        /// complete fragment empties it.
        /// </summary>
        private List<uint> savedIsoData = new List<uint>();
        private BinaryWriter b;
        /// <summary>
        /// Header length read from the first two buffered bytes; the header is complete once the
        /// buffer holds this many bytes plus 2.
        /// </summary>
        private int customPacketSize = 0;

        private BTMainWorkerThread btMainWorkerThread;

        /// <summary>
        /// All three timers tick every 1000 ms and stay off until a transfer starts.
        /// System.Timers.Timer raises Elapsed on thread pool threads, and the worker event runs on
        /// whichever thread raises it, which is why control updates go through the Invoke helpers.
        /// </summary>
        public ISODataTransferUserControl(BTMainWorkerThread btMainWorkerThread, Logger logger)
            : base("ISO Data Transfer")
        {
            InitializeComponent();

            this.btMainWorkerThread = btMainWorkerThread;
            this.logger = logger;

            receiveISODataTimer = new System.Timers.Timer();
            receiveISODataTimer.Interval = 1000.0;
            receiveISODataTimer.Enabled = false;
            receiveISODataTimer.Elapsed += new ElapsedEventHandler(receiveISODataTimer_Elapsed);

            receiverISODataRateTimer = new System.Timers.Timer();
            receiverISODataRateTimer.Interval = 1000.0;
            receiverISODataRateTimer.Enabled = false;
            receiverISODataRateTimer.Elapsed += new ElapsedEventHandler(receiverISODataRateTimer_Elapsed);

            transmitISODataRateTimer = new System.Timers.Timer();
            transmitISODataRateTimer.Interval = 1000.0;
            transmitISODataRateTimer.Enabled = false;
            transmitISODataRateTimer.Elapsed += new ElapsedEventHandler(transmitISODataRateTimer_Elapsed);

            btMainWorkerThread.TransmitIsoDataTransferHandler += new IsoDataTransferTransmitHandler(btMainWorkerThread_TransmitDataTransferHandler);
        }

        /// <summary>
        /// Adds each chunk to a running total and shows it as a percentage; for example, 500 bytes
        /// sent of 2000 gives (500*100)/2000 = 25.
        /// </summary>
        void btMainWorkerThread_TransmitFileTransferHandler(object sender, int connectionHandle, long totalFileData, long sendFileData)
        {
            if (connectionHandle != CisConnectionHandler)
                return;

            dataTransferSoFar += sendFileData;
            int dataPercent = (int)(dataTransferSoFar * 100 / totalFileData);

            UpdateProgressBarView(progressBarFileTransfer, dataPercent);
        }

        public void UpdateProgressBarView(ProgressBar progressBar, int dataPercent)
        {
            // Called from non-UI threads, so it re-invokes itself on the control's thread and
            // returns, and the second call sets the value.
            if (progressBar.InvokeRequired)
            {
                progressBar.Invoke((MethodInvoker)(() => { UpdateProgressBarView(progressBar, dataPercent); }));
                return;
            }

            progressBar.Value = dataPercent;
        }

        /// <summary>
        /// Runs once a second on a pool thread. If no bytes moved since the last tick, it only
        /// restarts the stopwatch, so the rate boxes keep their last value and the next interval is
        /// timed from now.
        /// </summary>
        private void transmitISODataRateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            double transmitSduBytes = (double)(this.TxSduTotalByteCount - lastSduTotalByteCount);
            double transmitHCIBytes = TxHCITotalByteCount - lastHCITotalByteCount;
            double timeElapse = txStopwatch.GetElapsedTime().TotalMilliseconds;

            if (transmitSduBytes == 0 && transmitHCIBytes == 0)
            {
                txStopwatch.Reset();
                return;
            }

            lastHCITotalByteCount = TxHCITotalByteCount;
            lastSduTotalByteCount = TxSduTotalByteCount;
            txStopwatch.Reset();

            // Rates are bytes*8 over milliseconds, which is kbps; 1250 bytes in 1000 ms shows
            // 10.000.
            UpdateDataRateView(transmitL2CapDataRateTextBox, transmitSduBytes, timeElapse);
            UpdateDataRateView(transmitHCIDataRateTextBox, transmitHCIBytes, timeElapse);

            UpdateView(transmitL2CapPacketsTextBox, this.TxSduPacketCount);
            UpdateView(transmitL2CapBytesTextBox, this.TxSduTotalByteCount);
            UpdateView(aclAllocatedTextBox, this.maxACLBufferSize);
            // Used buffers are derived, not reported; 8 allocated with 5 available shows 3.
            UpdateView(aclUsedTextBox, this.maxACLBufferSize - this.currentAvailableBufferCount);

            // In finite mode the transfer ends once the reported packet count equals the requested
            // count, so the buttons are restored and the timer stops itself.
            if (continuousDataEnable == false && TxSduPacketCount == numberofSduPackets)
            {
                UpdateView(startTxButton, true);
                UpdateView(stopTxButton, false);
                transmitISODataRateTimer.Enabled = false;
            }
        }

        private void optionsButton_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with every current setting, and values are copied back only
            // when it closes with OK, so Cancel leaves all settings as they were.
            ISOChooseUserDataOption chooseUserDataOption = new ISOChooseUserDataOption();
            if (IsLEConnection == false)
            {
                MessageBox.Show("ISO data traffic enabled only for LE connection");
                return;
            }

            chooseUserDataOption.SduMaxLength = SduMaxLength;
            chooseUserDataOption.SduSequenceNumberingEnable = sduSequenceNumberingEnable;
            chooseUserDataOption.DataPattern = dataPattern;
            chooseUserDataOption.SequentialDataPatternEnable = sequentialDataPatternEnable;
            chooseUserDataOption.CheckReceiveDataIntegrityEnable = checkReceiveDataIntegrityEnable;
            chooseUserDataOption.ContinuousDataEnable = continuousDataEnable;
            chooseUserDataOption.NumberofSduPackets = numberofSduPackets;
            chooseUserDataOption.TimestampEnable = timestampEnabled;

            chooseUserDataOption.DataPathDirection = dataPathDirection;
            chooseUserDataOption.DataPathId = dataPathId;
            chooseUserDataOption.CodecId = codecId;
            chooseUserDataOption.ControllerDelay = controllerDelay;
            chooseUserDataOption.CodecCfgLength = codecCfgLength;
            chooseUserDataOption.CodecCfg.AddRange(codecCfg);

            chooseUserDataOption.ShowDialog();

            if (chooseUserDataOption.DialogResult == DialogResult.OK)
            {
                SduMaxLength = chooseUserDataOption.SduMaxLength;
                sduSequenceNumberingEnable = chooseUserDataOption.SduSequenceNumberingEnable;
                dataPattern = chooseUserDataOption.DataPattern;
                sequentialDataPatternEnable = chooseUserDataOption.SequentialDataPatternEnable;
                checkReceiveDataIntegrityEnable = chooseUserDataOption.CheckReceiveDataIntegrityEnable;
                continuousDataEnable = chooseUserDataOption.ContinuousDataEnable;
                numberofSduPackets = chooseUserDataOption.NumberofSduPackets;
                timestampEnabled = chooseUserDataOption.TimestampEnable;

                dataPathDirection = chooseUserDataOption.DataPathDirection;
                dataPathId = chooseUserDataOption.DataPathId;
                codecId = chooseUserDataOption.CodecId;
                controllerDelay = chooseUserDataOption.ControllerDelay;
                codecCfgLength = chooseUserDataOption.CodecCfgLength;
                codecCfg.Clear();
                codecCfg.AddRange(chooseUserDataOption.CodecCfg);
            }
        }

        public uint DataPathDirection
        {
            get { return dataPathDirection; }
            set { dataPathDirection = value; }
        }
        public uint DataPathId
        {
            get { return dataPathId; }
            set { dataPathId = value; }
        }
        public uint CodecId
        {
            get { return codecId; }
            set { codecId = value; }
        }
        public uint ControllerDelay
        {
            get { return controllerDelay; }
            set { controllerDelay = value; }
        }
        public uint CodecCfgLength
        {
            get { return codecCfgLength; }
            set { codecCfgLength = value; }
        }
        /// <summary>
        /// The setter replaces the list reference itself; later Options edits then clear and refill
        /// whichever list was assigned.
        /// </summary>
        public List<uint> CodecCfg
        {
            get { return codecCfg; }
            set { codecCfg = value; }
        }

        /// <summary>
        /// Builds a setup data path command with direction forced to 0x00 (host to controller),
        /// ignoring the stored dataPathDirection, and hands it to the worker together with the
        /// traffic settings.
        /// </summary>
        private void startTxButton_Click(object sender, EventArgs e)
        {
            if (IsLEConnection == false)
            {
                MessageBox.Show("ISO data traffic enabled only for LE connection");
                return;
            }

            LeSetupIsoDataPath lsidp = new LeSetupIsoDataPath();
            lsidp.UserFields.ConnectionHandle = (uint)CisConnectionHandler;
            lsidp.UserFields.DataPathDirection = 0x00;
            lsidp.UserFields.DataPathId = dataPathId;
            lsidp.UserFields.CodecId = codecId;
            lsidp.UserFields.ControllerDelay = controllerDelay;
            lsidp.UserFields.CodecCfgList.AddRange(codecCfg);
            lsidp.UserFields.CodecCfgLength = codecCfgLength;

            btMainWorkerThread.StartISODataTransfer(CisConnectionHandler,
                SduMaxLength, sduSequenceNumberingEnable, dataPattern, sequentialDataPatternEnable,
                checkReceiveDataIntegrityEnable, continuousDataEnable, numberofSduPackets,
                0, 0, timestampEnabled, lsidp);

            startTxButton.Enabled = false;
            stopTxButton.Enabled = true;
            // The last totals are zeroed, so the first rate tick takes its delta from zero; the
            // stopwatch is restarted so that interval starts at the click.
            lastSduTotalByteCount = 0;
            lastHCITotalByteCount = 0;
            transmitISODataRateTimer.Enabled = true;
            txStopwatch.Reset();
            //datapipe Error
            textBoxErrorMessage.Text = "";
        }

        private void stopTxButton_Click(object sender, EventArgs e)
        {
            btMainWorkerThread.StopIsoDataTransfer(CisConnectionHandler);
            startTxButton.Enabled = true;
            stopTxButton.Enabled = false;
            transmitISODataRateTimer.Enabled = false;
        }

        /// <summary>
        /// Stops all three timers and restores the Tx buttons. It sets control properties directly,
        /// so callers must be on the UI thread.
        /// </summary>
        public void StopTxTransferGUIUpdates()
        {
            startTxButton.Enabled = true;
            stopTxButton.Enabled = false;
            transmitISODataRateTimer.Enabled = false;
            receiverISODataRateTimer.Enabled = false;
            receiveISODataTimer.Enabled = false;
        }

        private void DataTransferUserControl_Load(object sender, EventArgs e)
        {
            // Both bars take percentages, so their range is 0 to 100.
            progressBarFileTransfer.Maximum = 100;
            progressBarFileReceive.Maximum = 100;
        }

        /// <summary>
        /// Receive counterpart of the transmit rate tick, with the same idle rule: if no bytes
        /// arrived, only the stopwatch restarts.
        /// </summary>
        private void receiverISODataRateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            double receiveIsoBytes = (double)(this.isoDataBytes - lastReceiveIsoDataQuantity);
            double receiveHCIBytes = (double)(this.hciDataQuantity - lastReceiveHCIDataQuantity);
            double timeElapse = rxStopwatch.GetElapsedTime().TotalMilliseconds;

            if (receiveIsoBytes == 0 && receiveHCIBytes == 0)
            {
                rxStopwatch.Reset();
                return;
            }

            lastReceiveIsoDataQuantity = isoDataBytes;
            lastReceiveHCIDataQuantity = hciDataQuantity;
            rxStopwatch.Reset();

            UpdateDataRateView(receiveL2CapDataRateTextBox, receiveIsoBytes, timeElapse);
            UpdateDataRateView(receiveHCIDataRateTextBox, receiveHCIBytes, timeElapse);
        }

        /// <summary>
        /// Refreshes the raw receive counters once a second; before any receive starts, the packet
        /// count shows its initial -1.
        /// </summary>
        private void receiveISODataTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateView(receiveL2CapPacketsTextBox, this.sduPacketCount);
            UpdateView(receiveL2CapBytesTextBox, isoDataBytes);
            UpdateView(invalidPacketCountTextBox, this.rxInvalidPacketCount);
        }

        /// <summary>
        /// Notify observer of an ISO data packet received
        /// </summary>
        /// <param name="packet">Iso packet received</param>
        public void NotifyObserver(PacketBase packet)
        {
            // Packet types other than IsoData are ignored.
            if (!(packet is IsoData))
                return;

            IsoData IsoData = (IsoData)packet;

            uint packetHandler = IsoData.UserFields.ConnectionHandle;
            // Every ISO packet is first offered to header detection unless a file transfer is
            // under way; a packet taken as part of a header is not counted as data.
            if (receiveState != ReceiveState.FILE_TRANSFER_INITIATED)
            {
                if (ProcessCustomPacket(IsoData))
                    return;  // Processed custom packet successfully
            }

            // In the RECEIVING_* states packets that are not header parts fall through both
            // branches and are dropped.
            if (receiveState == ReceiveState.DATA_TRANSFER_INITIATED)
            {
                ProcessDataTransferIsoPacket(IsoData);
            }
            else if (receiveState == ReceiveState.FILE_TRANSFER_INITIATED)
            {
                ProcessFileTransferIsoPacket(IsoData);
            }
        }

        /// <summary>
        /// Returns false when the buffered bytes are not a control header, so the caller may treat
        /// the packet as data. It returns true for any part of a recognised header, even before the
        /// header is complete.
        /// </summary>
        private bool ProcessCustomPacket(IsoData IsoData)
        {
            uint iSoPBF = IsoData.UserFields.PbFlag;
            List<uint> currentSduSegment = IsoData.UserFields.IsoSduList;
            // PB flag 0 or 2 starts a new SDU, so any leftover partial header is discarded before
            // the new bytes are added.
            bool iSoIsStartFirstFragment = (iSoPBF == 0) || (iSoPBF == 2);
            if (iSoIsStartFirstFragment) {  
                savedIsoData.Clear();
            }
            savedIsoData.AddRange(currentSduSegment);

            // Bytes 2 and 3 hold the marker, so fewer than 4 buffered bytes cannot be classified
            // yet and the packet is treated as data.
            bool currentPacketStored = savedIsoData.Count >= 4; 

            if (!currentPacketStored) {
                return false;
            }

            bool expectedCustomPacket = false;
            if (currentPacketStored) {
                // Start of Data Packet
                bool dataTransferHeader = (savedIsoData[2] == 0xCC && savedIsoData[3] == 0xCC);
                // Start of File Packet
                bool fileTransferHeader = (savedIsoData[2] == 0xDA && savedIsoData[3] == 0xDA);
                if (dataTransferHeader) {
                    expectedCustomPacket = true;
                    // The header length is read only in these states; a data header arriving in
                    // other states keeps the current receiveState and customPacketSize.
                    if (receiveState == ReceiveState.NEW || receiveState == ReceiveState.DATA_TRANSFER_INITIATED) {
                        receiveState = ReceiveState.RECEIVING_DATA_TRANSFER_CUSTOM_PACKET;
                        // Little-endian 16-bit length: bytes 0x10, 0x00 give 16, so the header is
                        // complete at 18 bytes.
                        customPacketSize = ((int)savedIsoData[1] << 8) + (int)savedIsoData[0];
                    }
                } else if (fileTransferHeader) {
                    expectedCustomPacket = true;
                    if (receiveState == ReceiveState.NEW) {
                        receiveState = ReceiveState.RECEIVING_FILE_TRANSFER_CUSTOM_PACKET;
                        customPacketSize = ((int)savedIsoData[1] << 8) + (int)savedIsoData[0];
                    } 
                } else {
                    // No marker means ordinary data, so the buffer and expected size are reset to
                    // keep later data from being read as a header.
                    savedIsoData.Clear();
                    customPacketSize =0;
                    return false;
                }
            }

            if (expectedCustomPacket && savedIsoData.Count >= customPacketSize + 2)
            {
                if (receiveState == ReceiveState.RECEIVING_DATA_TRANSFER_CUSTOM_PACKET)
                {
                    InitializeDataTransferParameters(IsoData.UserFields.ConnectionHandle);

                }
                else if (receiveState == ReceiveState.RECEIVING_FILE_TRANSFER_CUSTOM_PACKET)
                {
                    InitializeFileTransferParameters(IsoData.UserFields.ConnectionHandle);
                }

                // Cleared only after the complete header has been acted on, so a partial header
                // keeps accumulating across fragments.
                savedIsoData.Clear();
                customPacketSize = 0;
            }

            return true;
        }

        private void InitializeDataTransferParameters(uint packetHandler)
        {
            // Bytes up to index 17 are read below; a shorter header counts as invalid and changes
            // no settings or state.
            if (savedIsoData.Count < 18)
            {
                rxInvalidPacketCount++;
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, "Data transfer packet too short: " + savedIsoData.Count + " bytes."));
                return;
            }

            this.lastReceiveIsoDataQuantity = 0;
            this.lastReceiveHCIDataQuantity = 0;

            // Two-byte fields are little-endian, the low byte first, matching the length in bytes
            // 0 and 1.
            remoteSduMaxLength = ((int)savedIsoData[9] << 8) + (int)savedIsoData[8];
            remoteChannelID = ((int)savedIsoData[11] << 8) + (int)savedIsoData[10];
            remoteCycleSduSizeEnable = (savedIsoData[12] == 1);
            remoteSduSequenceNumberingEnable = (savedIsoData[13] == 1);
            remoteDataPattern = (int)savedIsoData[14];
            useSequentialData = (savedIsoData[15] == 1);
            remoteCheckReceiveDataIntegrityEnable = (savedIsoData[16] == 1);
            // The same byte 16 turns on both the integrity check and its error reporting.
            IsoDataErrorEnable = (savedIsoData[16] == 1);
            // Byte 17 is the command: 1 starts receiving, 0 ends it, and 2 stops local transmit.
            // Any other value leaves receiveState at RECEIVING_DATA_TRANSFER_CUSTOM_PACKET.
            if (savedIsoData[17] == 1)
            {
                //If we received "Start Tx" command from the remote end
                StartReceiveDataTransfer();
            }
            else if (savedIsoData[17] == 0)
            {
                EndReceiveDataTransfer();
            }
            else if (savedIsoData[17] == 2)
            {
                //We received a request to stop the remote device's SDU transfer
                EndTxDataTransferFromRemote();
            }
        }

        /// <summary>
        /// Only logs a verbose notice; it reads nothing from the header and changes no state.
        /// </summary>
        private void InitializeFileTransferParameters(uint packetHandler)
        {

            logger.Enqueue(new LogMessage(LogMessageType.VERBOSE, "File trasfer not supported yet."));
        }

        private void ProcessDataTransferIsoPacket(IsoData IsoData)
        {
            uint iSoPBF = IsoData.UserFields.PbFlag;

            // start of first packet (or complete sdu if L2CAP) to make it consistent with the other GUIs
            bool isStartFirstFragment = (iSoPBF == 0) || (iSoPBF == 2);

            // just in case the Packet_Status_Flag bit is set in isoData packet
            if (!IsoData.UserFields.PacketStatusFlag.Equals(0))
            {
                // A non-zero Packet_Status_Flag counts as invalid, but the packet is still counted
                // and checked below.
                rxInvalidPacketCount++;
            }

            if (isStartFirstFragment)
            {
                // Counts SDUs, not fragments: only start or complete fragments advance it,
                // starting from 0 after StartReceiveDataTransfer.
                this.sduPacketCount++;
            }

            int iSoDataLength = 0;

            // The SDU length carried by a first fragment or a complete SDU covers the whole SDU.
            // Continuation fragments use only their own payload length. The byte counters are
            // advanced only at the start of an SDU, so each SDU is counted once.
            if ((IsoData.UserFields.GetPbFlagAsPbFlagEnum() == IsoData.UserFieldsWrapper.PbFlagEnum.FIRST_FRAGMENT) ||
                (IsoData.UserFields.GetPbFlagAsPbFlagEnum() == IsoData.UserFieldsWrapper.PbFlagEnum.COMPLETE_SDU))
            {
                iSoDataLength = (int)IsoData.UserFields.IsoSduLength;
            }
            else
            {
                iSoDataLength = (int)IsoData.IsoDataLoadLength;
            }

            if (isStartFirstFragment)
            {
                isoDataBytes += iSoDataLength;
                hciDataQuantity += iSoDataLength;
            }
            // Every packet, including continuation fragments, adds 2 to the HCI total, so a
            // complete 100-byte SDU adds 100 to isoDataBytes and 102 to hciDataQuantity.
            hciDataQuantity += 2;

            if (remoteCheckReceiveDataIntegrityEnable)
            {
                int isoDataPos = 0;

                // At the start of an SDU, the expected byte restarts at 0 in sequential mode or at
                // the remote pattern otherwise. Continuation fragments carry on from where the
                // previous fragment stopped.
                if (isStartFirstFragment)
                {
                    if (useSequentialData)
                    {
                        dataIntegrityByte = 0;
                    }
                    else
                    {
                        dataIntegrityByte = (byte)remoteDataPattern;
                    }

                    isoDataPos += 0;
                }

                uint[] isoSdu = IsoData.UserFields.IsoSduList.ToArray();
                // Bounded by both the stated length and the bytes actually present, so a short
                // payload never indexes past the list.
                int checkLength = Math.Min(iSoDataLength, isoSdu.Length);

                for (; isoDataPos < checkLength; isoDataPos++)
                {
                    // Each mismatch is reported separately, and only while IsoDataErrorEnable is
                    // set; the expected byte still advances, so one bad byte does not shift later
                    // comparisons.
                    if ((byte)isoSdu[isoDataPos] != dataIntegrityByte && IsoDataErrorEnable)
                    {
                        string error_message = String.Format("Sdu Packet Payload Data Error, Expected: {0}, Received: {1}, data packet: {2}", dataIntegrityByte.ToString("X2"), isoSdu[isoDataPos].ToString("X2"), IsoData.Info.FieldInfoList[3].Value );
                        //datapipe Error
                        textBoxErrorMessage.Text = error_message;
                        this.logger.Enqueue(new LogMessage(LogMessageType.ERROR, error_message));
                    }

                    // In sequential mode a payload of 00 01 02 ... passes; with a fixed pattern
                    // the expected byte never changes.
                    if (useSequentialData)
                    {
                        dataIntegrityByte++;
                    }
                }
            }
        }

        private void ProcessFileTransferIsoPacket(IsoData IsoData)
        {
            this.logger.Enqueue(new LogMessage(LogMessageType.VERBOSE, "File trasfer not supported yet."));
        }
        /// <summary>
        /// Stops only the receive timers; receiveState and the data path are left as they are.
        /// </summary>
        private void StopReceiverDataTransfer()
        {
            receiveISODataTimer.Enabled = false;
            receiverISODataRateTimer.Enabled = false;
        }

        /// <summary>
        /// A null sender marks the end of the transfer and only restores the Tx controls. Otherwise
        /// the totals are cached for the rate timer to read on its next tick.
        /// </summary>
        private void btMainWorkerThread_TransmitDataTransferHandler(object sender, int connectionHandle, double transmitSduByteCount, double transmitSduPktCount, double transmitHCIByteCount, int currentAvailableBufferCount, int maximumBufferAvailable)
        {
            if (connectionHandle != CisConnectionHandler)
                return;

            if (sender == null)
            {
                UpdateView(startTxButton, true);
                UpdateView(stopTxButton, false);
                transmitISODataRateTimer.Enabled = false;
                return;
            }
            this.TxSduPacketCount = transmitSduPktCount;
            this.TxSduTotalByteCount = transmitSduByteCount;
            this.TxHCITotalByteCount = transmitHCIByteCount;
            this.currentAvailableBufferCount = currentAvailableBufferCount;
            this.maxACLBufferSize = maximumBufferAvailable;

            // While the rate timer is off it does not refresh the buffer display, so the used
            // count is written directly here.
            if (!transmitISODataRateTimer.Enabled)
            {
                UpdateView(aclUsedTextBox, (maximumBufferAvailable - currentAvailableBufferCount));
            }
        }

        /// <summary>
        /// Each UpdateView overload marshals itself onto the control's thread through Invoke before
        /// setting the property.
        /// </summary>
        public void UpdateView(Button button, Boolean enabled)
        {
            if (button.InvokeRequired)
            {
                button.Invoke((MethodInvoker)(() => { UpdateView(button, enabled); }));
                return;
            }

            button.Enabled = enabled;
        }

        public void UpdateView(TextBox textBox, Double value)
        {
            if (textBox.InvokeRequired)
            {
                textBox.Invoke((MethodInvoker)(() => { UpdateView(textBox, value); }));
                return;
            }

            textBox.Text = value.ToString();
        }

        //Ensuring Thread Safety
        public void UpdateDataRateView(TextBox textBox, Double value, Double timeElapse)
        {
            if (textBox.InvokeRequired)
            {
                textBox.Invoke((MethodInvoker)(() => { UpdateDataRateView(textBox, value, timeElapse); }));
                return;
            }

            double rate = 0;
            // A zero interval shows 0.000 instead of dividing by zero.
            if (timeElapse != 0)
            {
                rate = (value * 8) / timeElapse;
            }
            textBox.Text = rate.ToString("F3");
        }

        //label update
        public void UpdateFileRateView(Label label, string message, long dataIncrease, Double timeElapse)
        {
            if (label.InvokeRequired)
            {
                label.Invoke((MethodInvoker)(() => { UpdateFileRateView(label, message, dataIncrease, timeElapse); }));
                return;
            }

            // Same kbps scaling as UpdateDataRateView, with the rate appended to the given
            // message.
            double rate = (dataIncrease * 8) / timeElapse;
            label.Text = message + rate.ToString("F3") + " kbps";
        }

        private void buttonSendFile_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Counters are zeroed before the receive data path (direction 0x01, controller to host) is
        /// set up. receiveState moves to DATA_TRANSFER_INITIATED last, so packets are counted only
        /// after setup has been requested.
        /// </summary>
        private void StartReceiveDataTransfer()
        {
            receiveISODataTimer.Enabled = true;
            receiverISODataRateTimer.Enabled = true;
            rxStopwatch.Reset();
            sduPacketCount = 0;
            isoDataBytes = 0;
            hciDataQuantity = 0;

            LeSetupIsoDataPath lsidp = new LeSetupIsoDataPath();
            lsidp.UserFields.ConnectionHandle = (uint)CisConnectionHandler;
            lsidp.UserFields.DataPathDirection = 0x01;
            lsidp.UserFields.DataPathId = dataPathId;
            lsidp.UserFields.CodecId = codecId;
            lsidp.UserFields.ControllerDelay = controllerDelay;
            lsidp.UserFields.CodecCfgList.AddRange(codecCfg);
            lsidp.UserFields.CodecCfgLength = codecCfgLength;
            btMainWorkerThread.StartISODataReceive(CisConnectionHandler, lsidp);

            textBoxErrorMessage.Text = "";
            receiveState = ReceiveState.DATA_TRANSFER_INITIATED;
        }
        /// <summary>
        /// Stops the receive timers and removes the data path. Returning to NEW lets the next data
        /// or file header be recognised.
        /// </summary>
        private void EndReceiveDataTransfer()
        {
            receiveISODataTimer.Enabled = false;
            receiverISODataRateTimer.Enabled = false;
            btMainWorkerThread.LERemoveIsoDataPathCommand(CisConnectionHandler, 0x02);
            receiveState = ReceiveState.NEW;
        }
        /// <summary>
        /// Handles header command 2: stops local transmit through the worker, restores the Tx
        /// controls and logs why. receiveState goes back to NEW.
        /// </summary>
        private void EndTxDataTransferFromRemote()
        {
            btMainWorkerThread.StopRemoteIsoDataTransfer(CisConnectionHandler);
            transmitISODataRateTimer.Enabled = false;
            startTxButton.Enabled = true;
            stopTxButton.Enabled = false;
            string errorMessage = "Received stop remote data transfer packet, stop transmitting.";
            logger.Enqueue(new LogMessage(LogMessageType.ERROR, errorMessage));
            //datapipe Error
            textBoxErrorMessage.Text = errorMessage;
            receiveState = ReceiveState.NEW;
        }

        private void textBoxErrorMessage_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box raises this event too; empty text is not stamped.
            if (textBoxErrorMessage.Text.Length == 0)
                return;
            // The handler is detached while the timestamp is prepended, because the assignment
            // would raise TextChanged again and stamp the text repeatedly.
            this.textBoxErrorMessage.TextChanged -= new System.EventHandler(this.textBoxErrorMessage_TextChanged);
            textBoxErrorMessage.Text = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff") + " - " + textBoxErrorMessage.Text;
            this.textBoxErrorMessage.TextChanged += new System.EventHandler(this.textBoxErrorMessage_TextChanged);
        }

        private void LowThroughputLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any failure to open the browser shows a message box instead of propagating out
                // of the click handler.
                VisitLink();
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("Unable to open link that was clicked.");
            }
        }

        private void VisitLink()
        {
            // Change the color of the link text by setting LinkVisited
            // to true.
            LowThroughputLinkLabel.LinkVisited = true;

            //Call the Process.Start method to open the default browser
            //with a URL:
            System.Diagnostics.Process.Start("http://wiki.example/Recommended_Serial_Port_Settings_in_case_of_Low_Throughput");
        }

        private void startRxButton_Click(object sender, EventArgs e)
        {
            // The buttons are toggled before StartReceiveDataTransfer runs, so a second Start Rx
            // click is not possible while setup is under way.
            startRxButton.Enabled = false;
            stopRxButton.Enabled = true;
            StartReceiveDataTransfer();
        }

        private void stopRxButton_Click(object sender, EventArgs e)
        {
            startRxButton.Enabled = true;
            stopRxButton.Enabled = false;
            EndReceiveDataTransfer();
        }
    }
}
