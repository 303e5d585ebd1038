/*
 * Runs Bluetooth ACL throughput tests and file transfers for one connection handle and shows their
 * counters, rates and progress. Outgoing work is handed to BTMainWorkerThread, whose transmit
 * events update shared counters. Five one-second System.Timers timers read those counters and turn
 * the change since the previous tick into kbps, with a stopwatch giving the elapsed time. Incoming
 * packets arrive through NotifyObserver, which first reassembles control packets in savedAclData
 * to move receiveState between idle, data-test and file-receive modes. It then checks test payload
 * bytes or appends file bytes to a writer. Timer and worker callbacks run off the UI thread, so
 * every control update goes through the Invoke-based Update helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    public partial class DataTransferUserControl : UserControlBase, SELSATRO.Framework.IObserver<PacketBase>
    {
        /// <summary>
        /// Chooses which settings set, the bt* fields or the le* fields, is shown in the options
        /// dialog and sent when a transmit starts.
        /// </summary>
        public bool IsBTConnection = true;
        int btl2CAPMaxLength = 65535;
        int lel2CAPMaxLength = 27;
        int channelID = 0x40;
        int maxACLLength = 1024;
        int lemaxACLLength = 27;
        bool l2CAPSequenceNumberingEnable = true;
        int dataPattern = 85;
        bool sequentialDataPatternEnable = true;
        bool checkReceiveDataIntegrityEnable = true;
        bool continuousDataEnable = true;
        int transmitDelay = 30;
        int receiveDelay = 15;
        uint address = 0xafffff0c;
        uint data = 0xdeaddada;
        bool highEnable = true;
        bool btFlushEnable = true;
        bool btNonFlushEnable = false;
        bool btBothEnable = false;
        bool leFlushEnable = false;
        bool leNonFlushEnable = true;
        bool leBothEnable = false;
        /// <summary>
        /// Each timer is set to a 1000 ms interval in the constructor and only runs while its
        /// transfer is active; Elapsed fires on a thread-pool thread, not the UI thread.
        /// </summary>
        System.Timers.Timer transmitACLDataRateTimer = new System.Timers.Timer();
        System.Timers.Timer receiveACLDataTimer = new System.Timers.Timer();
        System.Timers.Timer receiverACLDataRateTimer = new System.Timers.Timer();
        System.Timers.Timer transmitACLFileRateTimer = new System.Timers.Timer();
        System.Timers.Timer receiveACLFileRateTimer = new System.Timers.Timer();
        /// <summary>
        /// Both transmit timers reset txStopwatch on every tick, so each rate is measured over the
        /// time since whichever of them reset it last.
        /// </summary>
        StopWatch txStopwatch = new StopWatch();
        StopWatch rxStopwatch = new StopWatch();

        /// <summary>
        /// Handle of the connection this control serves; worker events and incoming packets with
        /// any other handle are ignored.
        /// </summary>
        public int ConnectionHandler;

        BTMainWorkerThread btMainWorkerThread;
        Logger logger;

        /// <summary>
        /// The remote* values are filled from a received data-transfer control packet and are
        /// passed back when asking the peer to stop.
        /// </summary>
        int remoteL2CAPMaxLength = 65535;
        int remoteChannelID = 64;
        bool remoteL2CAPSequenceNumberingEnable = true;
        int remoteDataPattern = 85;
        bool useSequentialData = true;
        bool remoteCheckReceiveDataIntegrityEnable = true;
        /// <summary>
        /// Gates error reporting: after the first payload mismatch it is cleared, so later
        /// mismatches are not reported until the next control packet sets it again.
        /// </summary>
        bool aclDataErrorEnable = true;
        double lastL2CAPTotalByteCount = 0;
        double lastHCITotalByteCount = 0;
        /// <summary>
        /// Reassembly buffer for control packets; each element holds one payload byte as a uint,
        /// and a first-fragment flag clears it.
        /// </summary>
        List<uint> savedAclData = new List<uint>();

        /// <summary>
        /// Starts at -1 and is set to 0 when a receive test starts, so the packet count only begins
        /// with a started test.
        /// </summary>
        int aclPacketQuantity = -1;
        int aclDataQuantity;
        int hciDataQuantity;
        double lastReceiveACLDataQuantity = 0;
        double lastReceiveHCIDataQuantity = 0;
        double TxL2CAPPacketCount;
        double TxL2CAPTotalByteCount;
        double TxHCITotalByteCount;
        double currentAvailableBufferCount;

        int maxACLBufferSize;
        long dataTransferSoFar;
        long lastdataTransferSoFar;
        long lastdataReceivesoFar;
        long totalDataTransfer;
        long fileTransferSofar;
        string fileNametoReceive;

        bool cycleL2CAPSizeEnable;
        int numberofL2CAPPackets;
        int packetDelay;
        int startDelay;
        bool remoteCycleL2CAPSizeEnable;

        bool debugWriteEnable;
        int dataTransferConnHandle = 0;

        bool debugToggleEnable;
        bool lowEnable;
        byte dataIntegrityByte = 0;
        /// <summary>
        /// Writer for the file being received; it is replaced when a new file header arrives and
        /// closed when the expected byte count is reached.
        /// </summary>
        BinaryWriter b = null;
        int customPacketSize = 0;

        /// <summary>
        /// Receive modes: NEW is idle, the RECEIVING_* values mean a control packet is still being
        /// reassembled, and the *_INITIATED values mean payload packets are being handled.
        /// </summary>
        enum ReceiveState
        {
            NEW,
            RECEIVING_DATA_TRANSFER_CUSTOM_PACKET,
            RECEIVING_FILE_TRANSFER_CUSTOM_PACKET,
            DATA_TRANSFER_INITIATED,
            FILE_TRANSFER_INITIATED
        }

        ReceiveState receiveState = ReceiveState.NEW;

        /// <summary>
        /// Timers start disabled and are only enabled by the start handlers; the worker's transmit
        /// events are subscribed here for the life of the control.
        /// </summary>
        public DataTransferUserControl(BTMainWorkerThread btMainWorkerThread, Logger logger) : base("Data Transfer")
        {
            InitializeComponent();

            this.btMainWorkerThread = btMainWorkerThread;
            this.logger = logger;

            receiveACLDataTimer.Interval = 1000;
            receiveACLDataTimer.Enabled = false;
            receiveACLDataTimer.Elapsed += new ElapsedEventHandler(receiveACLDataTimer_Elapsed);

            receiverACLDataRateTimer.Interval = 1000;
            receiverACLDataRateTimer.Enabled = false;
            receiverACLDataRateTimer.Elapsed += new ElapsedEventHandler(receiverACLDataRateTimer_Elapsed);

            transmitACLDataRateTimer.Interval = 1000;
            transmitACLDataRateTimer.Enabled = false;
            transmitACLDataRateTimer.Elapsed += new ElapsedEventHandler(transmitACLDataRateTimer_Elapsed);

            transmitACLFileRateTimer.Interval = 1000;
            transmitACLFileRateTimer.Enabled = false;
            transmitACLFileRateTimer.Elapsed += new ElapsedEventHandler(transmitACLFileRateTimer_Elapsed);

            receiveACLFileRateTimer.Interval = 1000;
            receiveACLFileRateTimer.Enabled = false;
            receiveACLFileRateTimer.Elapsed += new ElapsedEventHandler(receiveACLFileRateTimer_Elapsed);

            btMainWorkerThread.TransmitDataTransferHandler += new DataTransferTransmitHandler(btMainWorkerThread_TransmitDataTransferHandler);
            btMainWorkerThread.TransmitFileTransferHandler += new FileTransferTransmitHandler(btMainWorkerThread_TransmitFileTransferHandler);
        }

        /// <summary>
        /// Adds each sent chunk to a running total and shows the percentage; for example 5000 of
        /// 20000 bytes gives (5000*100)/20000 = 25. The file-rate timer is stopped once the integer
        /// percentage reaches 100.
        /// </summary>
        void btMainWorkerThread_TransmitFileTransferHandler(object sender, int connectionHandle, long totalFileData, long sendFileData)
        {
            if (connectionHandle != ConnectionHandler)
                return;

            this.dataTransferSoFar += sendFileData;
            int dataPercent = (int)(((this.dataTransferSoFar) * 100) / totalFileData);

            UpdateProgressBarView(progressBarFileTransfer, dataPercent);
            if (dataPercent >= 100)
                transmitACLFileRateTimer.Enabled = false;
        }

        /// <summary>
        /// Invoke is synchronous, so a call from a worker or timer thread re-enters this method on
        /// the UI thread and waits until the bar is set; the value must lie within the bar's 0..100
        /// range set on load.
        /// </summary>
        public void UpdateProgressBarView(ProgressBar progressBar, int dataPercent)
        {
            if (progressBar.InvokeRequired)
            {
                progressBar.Invoke((MethodInvoker)(() => UpdateProgressBarView(progressBar, dataPercent)));
            }
            else
            {
                progressBar.Value = dataPercent;
            }
        }

        /// <summary>
        /// Rates come from the difference between the latest totals from the worker event and the
        /// totals saved at the previous tick. The saved totals must be updated and the stopwatch
        /// reset before the next tick, or the next rate would count bytes twice.
        /// </summary>
        void transmitACLDataRateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            double txL2CAPByteCount = this.TxL2CAPTotalByteCount - lastL2CAPTotalByteCount;
            double txHCIByteCount = this.TxHCITotalByteCount - lastHCITotalByteCount;
            double timeElapse = txStopwatch.GetElapsedTime().TotalMilliseconds;

            lastHCITotalByteCount = this.TxHCITotalByteCount;
            lastL2CAPTotalByteCount = this.TxL2CAPTotalByteCount;

            txStopwatch.Reset();

            UpdateDataRateView(transmitL2CapDataRateTextBox, txL2CAPByteCount, timeElapse);
            UpdateDataRateView(transmitHCIDataRateTextBox, txHCIByteCount, timeElapse);
            UpdateView(transmitL2CapPacketsTextBox, this.TxL2CAPPacketCount);
            UpdateView(transmitL2CapBytesTextBox, this.TxL2CAPTotalByteCount);
            UpdateView(aclAllocatedTextBox, maxACLBufferSize);
            // Used buffers are derived as allocated minus currently available; for example 8
            // allocated and 3 available shows 5.
            UpdateView(aclUsedTextBox, (maxACLBufferSize - currentAvailableBufferCount));
            // A counted (non-continuous) run ends when the reported packet count equals the
            // configured number, which puts the buttons back and stops this timer.
            if (!continuousDataEnable && this.TxL2CAPPacketCount == numberofL2CAPPackets)
            {
                UpdateView(startTxButton, true);
                UpdateView(stopTxButton, false);
                transmitACLDataRateTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Bytes sent since the previous tick are turned into a rate for the status label; the
        /// worker event only adds to dataTransferSoFar.
        /// </summary>
        void transmitACLFileRateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            long fileDataSoFar = this.dataTransferSoFar - lastdataTransferSoFar;
            string message = "Data transmit at ";
            
            UpdateFileRateView(labelTransmitStatus, message, fileDataSoFar, txStopwatch.GetElapsedTime().TotalMilliseconds);
            lastdataTransferSoFar = dataTransferSoFar;
            txStopwatch.Reset();
        }

        /// <summary>
        /// Works like the transmit tick but uses the receive counters and rxStopwatch; it also
        /// drives the receive progress bar, clamping to 100 and stopping itself once the received
        /// count reaches the header's total.
        /// </summary>
        void receiveACLFileRateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            long fileDataSoFar = this.fileTransferSofar - lastdataReceivesoFar;
            string message = "Data receive at ";

            UpdateFileRateView(labelReceiveStatus, message, fileDataSoFar, rxStopwatch.GetElapsedTime().TotalMilliseconds);
            lastdataReceivesoFar = fileTransferSofar;
            rxStopwatch.Reset();
            int dataPercent = (int)(((this.fileTransferSofar) * 100) / totalDataTransfer);
            if (dataPercent >= 100)
            {
                receiveACLFileRateTimer.Enabled = false;
                dataPercent = 100;
            }

            UpdateProgressBarView(progressBarFileReceive, dataPercent);
        }
        
        /// <summary>
        /// Copies the current settings into the dialog, using the bt or le set according to
        /// IsBTConnection, and copies them back only when the dialog closes with OK; any other
        /// result leaves all fields unchanged.
        /// </summary>
        private void optionsButton_Click(object sender, EventArgs e)
        {
             // Open the ACL Data Options dialog
            ChooseUserDataOption aclDataOptionsForm = new ChooseUserDataOption();

            if (IsBTConnection)
            {
                aclDataOptionsForm.L2CAPMaxLength = btl2CAPMaxLength;
                aclDataOptionsForm.FlushEnable = btFlushEnable;
                aclDataOptionsForm.NonFlushEnable = btNonFlushEnable;
                aclDataOptionsForm.BothEnable = btBothEnable;
                aclDataOptionsForm.MaxACLLength = maxACLLength;
            }
            else
            {
                aclDataOptionsForm.L2CAPMaxLength = lel2CAPMaxLength;
                aclDataOptionsForm.FlushEnable = leFlushEnable;
                aclDataOptionsForm.NonFlushEnable = leNonFlushEnable;
                aclDataOptionsForm.BothEnable = leBothEnable;
                aclDataOptionsForm.MaxACLLength = lemaxACLLength;
            }

            aclDataOptionsForm.ChannelID = channelID;
            aclDataOptionsForm.CycleL2CAPSizeEnable = cycleL2CAPSizeEnable;
            aclDataOptionsForm.L2CAPSequenceNumberingEnable = l2CAPSequenceNumberingEnable;
            aclDataOptionsForm.DataPattern = dataPattern;
            aclDataOptionsForm.SequentialDataPatternEnable = sequentialDataPatternEnable;
            aclDataOptionsForm.CheckReceiveDataIntegrityEnable = checkReceiveDataIntegrityEnable;
            aclDataOptionsForm.ContinuousDataEnable = continuousDataEnable;
            aclDataOptionsForm.NumberofL2CAPPackets = numberofL2CAPPackets;
            aclDataOptionsForm.PacketDelay = packetDelay;
            aclDataOptionsForm.StartDelay = startDelay;
            aclDataOptionsForm.TransmitDelay = transmitDelay;
            aclDataOptionsForm.ReceiveDelay = receiveDelay;
            aclDataOptionsForm.DebugWriteEnable = debugWriteEnable;
            aclDataOptionsForm.Address = address;
            aclDataOptionsForm.Data = data;
            aclDataOptionsForm.DebugToggleEnable = debugToggleEnable;
            aclDataOptionsForm.HighEnable = highEnable;
            aclDataOptionsForm.LowEnable = lowEnable;
            
            aclDataOptionsForm.ShowDialog();
            
            if (aclDataOptionsForm.DialogResult == DialogResult.OK)
            {
                // The le branch stores MaxACLLength into lemaxACLLength, while maxACLLength is
                // assigned below for both connection kinds.
                if (IsBTConnection)
                {
                    btl2CAPMaxLength = aclDataOptionsForm.L2CAPMaxLength;
                    btFlushEnable = aclDataOptionsForm.FlushEnable;
                    btNonFlushEnable = aclDataOptionsForm.NonFlushEnable;
                    btBothEnable = aclDataOptionsForm.BothEnable;
                }
                else
                {
                    lel2CAPMaxLength = aclDataOptionsForm.L2CAPMaxLength;
                    lemaxACLLength = aclDataOptionsForm.MaxACLLength;
                    leFlushEnable = aclDataOptionsForm.FlushEnable;
                    leNonFlushEnable = aclDataOptionsForm.NonFlushEnable;
                    leBothEnable = aclDataOptionsForm.BothEnable;
                }
                channelID = aclDataOptionsForm.ChannelID;
                maxACLLength = aclDataOptionsForm.MaxACLLength;
                cycleL2CAPSizeEnable = aclDataOptionsForm.CycleL2CAPSizeEnable;
                l2CAPSequenceNumberingEnable = aclDataOptionsForm.L2CAPSequenceNumberingEnable;
                dataPattern = aclDataOptionsForm.DataPattern;
                sequentialDataPatternEnable = aclDataOptionsForm.SequentialDataPatternEnable;
                checkReceiveDataIntegrityEnable = aclDataOptionsForm.CheckReceiveDataIntegrityEnable;
                continuousDataEnable = aclDataOptionsForm.ContinuousDataEnable;
                numberofL2CAPPackets = aclDataOptionsForm.NumberofL2CAPPackets;
                packetDelay = aclDataOptionsForm.PacketDelay;
                startDelay = aclDataOptionsForm.StartDelay;
                transmitDelay = aclDataOptionsForm.TransmitDelay;
                receiveDelay = aclDataOptionsForm.ReceiveDelay;
                debugWriteEnable = aclDataOptionsForm.DebugWriteEnable;
                address = aclDataOptionsForm.Address;
                data = aclDataOptionsForm.Data;
                debugToggleEnable = aclDataOptionsForm.DebugToggleEnable;
                highEnable = aclDataOptionsForm.HighEnable;
                lowEnable = aclDataOptionsForm.LowEnable;
            }            
        }
        
        /// <summary>
        /// Asks the worker to re-read buffer sizes, then starts transmitting with the settings for
        /// the current connection kind. The previous totals are zeroed so the first rate tick
        /// measures from the start of this run.
        /// </summary>
        private void startTxButton_Click(object sender, EventArgs e)
        {
            int maxACLData = 65535;
            bool flush = false;
            bool nonflush = false;
            bool both = false;
            
            btMainWorkerThread.ReadAllBufferSizesHandler();
            if (IsBTConnection)
            {
                maxACLData = btl2CAPMaxLength;
                flush = btFlushEnable;
                nonflush = btNonFlushEnable;
                both = btBothEnable;
            }
            else
            {
                maxACLData = lel2CAPMaxLength;
                flush = leFlushEnable;
                nonflush = leNonFlushEnable;
                both = leBothEnable;
            }
            
            btMainWorkerThread.StartDataTransfer(ConnectionHandler, maxACLData,
                               channelID, maxACLLength, cycleL2CAPSizeEnable,
                               l2CAPSequenceNumberingEnable, dataPattern,
                               sequentialDataPatternEnable, checkReceiveDataIntegrityEnable,
                               continuousDataEnable, numberofL2CAPPackets, packetDelay, startDelay, data, flush,
                               nonflush, both, IsBTConnection);
            
            startTxButton.Enabled = false;
            stopTxButton.Enabled = true;

            lastL2CAPTotalByteCount = 0;
            lastHCITotalByteCount = 0;
            transmitACLDataRateTimer.Enabled = true;
            txStopwatch.Reset();
            textBoxErrorMessage.Text = "";
        }
        
        /// <summary>
        /// Stops the worker's transfer for this handle and the rate timer; the displayed counters
        /// keep their last values.
        /// </summary>
        private void stopTxButton_Click(object sender, EventArgs e)
        {
            btMainWorkerThread.StopDataTransfer(ConnectionHandler);

            startTxButton.Enabled = true;
            stopTxButton.Enabled = false;
            transmitACLDataRateTimer.Enabled = false;
        }

        /// <summary>
        /// Resets the transmit buttons and stops the data-test timers on both sides; the
        /// file-transfer timers are not touched.
        /// </summary>
        public void StopTxTransferGUIUpdates()
        {
            startTxButton.Enabled = true;
            stopTxButton.Enabled = false;
            transmitACLDataRateTimer.Enabled = false;
            receiverACLDataRateTimer.Enabled = false;
            receiveACLDataTimer.Enabled = false;
        }

        /// <summary>
        /// Both progress bars take integer percentages, so their maximum is set to 100 here.
        /// </summary>
        private void DataTransferUserControl_Load(object sender, EventArgs e)
        {
            progressBarFileTransfer.Maximum = 100;
            progressBarFileReceive.Maximum = 100;
        }

        /// <summary>
        /// Same delta-over-elapsed-time scheme as the transmit tick, using the received byte
        /// counters kept by ProcessDataTransferAclPacket.
        /// </summary>
        void receiverACLDataRateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            double aclByteCount = aclDataQuantity - lastReceiveACLDataQuantity;
            double hciByteCount = hciDataQuantity - lastReceiveHCIDataQuantity;
            double timeElapse = rxStopwatch.GetElapsedTime().TotalMilliseconds;

            lastReceiveACLDataQuantity = aclDataQuantity;
            lastReceiveHCIDataQuantity = hciDataQuantity;
            rxStopwatch.Reset();

            UpdateDataRateView(receiveL2CapDataRateTextBox, aclByteCount, timeElapse);
            UpdateDataRateView(receiveHCIDataRateTextBox, hciByteCount, timeElapse);
        }

        /// <summary>
        /// Shows cumulative received packets and bytes; the rates are shown separately by
        /// receiverACLDataRateTimer.
        /// </summary>
        private void receiveACLDataTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateView(receiveL2CapPacketsTextBox, aclPacketQuantity);
            UpdateView(receiveL2CapBytesTextBox, aclDataQuantity);
        }

        /// <summary>
        /// Only AclData packets for this control's handle are considered. Unless a file receive is
        /// running, each packet is first offered to the control-packet parser, and only packets it
        /// declines reach the test or file handler for the current state.
        /// </summary>
        public void NotifyObserver(PacketBase packet)
        {
            if (!(packet is AclData))
                return; // not a data transfer packet

            AclData aclData = (AclData)packet;

            uint packetHandler = aclData._UserFields.Handle;
            if (ConnectionHandler != packetHandler)
                return; // not a data transfer packet of the particular connection

            if (receiveState != ReceiveState.FILE_TRANSFER_INITIATED)
            {
                if (ProcessCustomPacket(aclData))
                    return;
            }

            if (receiveState == ReceiveState.DATA_TRANSFER_INITIATED)
            {
                ProcessDataTransferAclPacket(aclData);
            }
            else if (receiveState == ReceiveState.FILE_TRANSFER_INITIATED)
            {
                ProcessFileTransferAclPacket(aclData);
            }
        }

        /// <summary>
        /// Returns true when the packet was taken as part of a control packet and false when it
        /// should be treated as payload. Values from a first fragment replace the buffer, while
        /// continuations are appended to it.
        /// </summary>
        private bool ProcessCustomPacket(AclData aclData)
        {
            uint packetBoundaryFlag = aclData._UserFields.Flags;
            List<uint> aclHexData = aclData._UserFields.DataList;
                        
            // Flag values 0x20 or 0x00 mark a first fragment; any other flag value is treated as a
            // continuation.
            bool isStart = (packetBoundaryFlag == 0x20 || packetBoundaryFlag == 0x00);
            if (isStart)
            {
                savedAclData.Clear();
            }
            
            savedAclData.AddRange(aclHexData);

            // With fewer than four bytes the marker cannot be checked yet, so the packet is handed
            // on as payload.
            bool hasInfo = savedAclData.Count >= 4;
            if (!hasInfo)
                return false;
            
            // Bytes 2 and 3 equal to 0xcc select a data-test control packet, accepted while idle
            // or during a running test. Bytes 0 and 1 give its little-endian size; for example
            // 0x12, 0x00 gives 18.
            if (savedAclData[2] == 0xcc && savedAclData[3] == 0xcc)
            {
                if (receiveState == ReceiveState.NEW || receiveState == ReceiveState.DATA_TRANSFER_INITIATED)
                {                   
                    receiveState = ReceiveState.RECEIVING_DATA_TRANSFER_CUSTOM_PACKET;            
                    customPacketSize = (int)(savedAclData[1] << 8) + (int)savedAclData[0];
                }
            }
            else if (savedAclData[2] == 0xda && savedAclData[3] == 0xda)
            {
                if (receiveState == ReceiveState.NEW)
                {                   
                    receiveState = ReceiveState.RECEIVING_FILE_TRANSFER_CUSTOM_PACKET;
                    customPacketSize = (int)(savedAclData[1] << 8) + (int)savedAclData[0];
                }
            }
            else
            {
                // Any other content is ordinary payload, so the partial buffer is dropped.
                savedAclData.Clear();
                customPacketSize = 0;
                return false;
            }
            
            // The control packet is complete once size plus two bytes have been collected; for a
            // size of 18 it waits for 20, and packets consumed until then return true.
            if (savedAclData.Count < customPacketSize + 2)
                return true;

            if (receiveState == ReceiveState.RECEIVING_DATA_TRANSFER_CUSTOM_PACKET)
            {
                InitializeDataTransferParameters(aclData._UserFields.Handle);
            }
            else if (receiveState == ReceiveState.RECEIVING_FILE_TRANSFER_CUSTOM_PACKET)
            {
                InitializeFileTransferParameters(aclData._UserFields.Handle);
            }
            
            // The buffer and size are cleared after a complete control packet so that the next
            // first fragment starts a new one.
            savedAclData.Clear();
            customPacketSize = 0;
            return true;
        }

        /// <summary>
        /// Reads the peer's test settings from fixed offsets of the reassembled control packet.
        /// Byte 17 is the command: 1 starts receive counting, 0 ends it, and 2 asks this side to
        /// stop transmitting. Any other value keeps the state at
        /// RECEIVING_DATA_TRANSFER_CUSTOM_PACKET.
        /// </summary>
        void InitializeDataTransferParameters(uint packetHandler)
        {
            this.lastReceiveACLDataQuantity = 0;
            this.lastReceiveHCIDataQuantity = 0;

            // Two-byte fields are little-endian; for example bytes 8 and 9 of 0x00 and 0x04 give
            // 0x0400 = 1024.
            this.remoteL2CAPMaxLength = ((int)(savedAclData[9]) << 8) + (int)(savedAclData[8]);
            this.remoteChannelID = ((int)(savedAclData[11]) << 8) + (int)(savedAclData[10]);
            this.remoteCycleL2CAPSizeEnable = (savedAclData[12] == 1);
            this.remoteL2CAPSequenceNumberingEnable = (savedAclData[13] == 1);
            this.remoteDataPattern = (int)savedAclData[14];
            this.useSequentialData = (savedAclData[15] == 1);
            // Also re-arms error reporting, so each new control packet can report one more
            // mismatch.
            this.remoteCheckReceiveDataIntegrityEnable = this.aclDataErrorEnable = (savedAclData[16] == 1);
            if (savedAclData[17] == 1)
            {
                StartReceiveDataTransfer(packetHandler);
                this.receiveState = ReceiveState.DATA_TRANSFER_INITIATED;
            }
            else if (savedAclData[17] == 0)
            {
                EndReceiveDataTransfer();
                this.receiveState = ReceiveState.NEW;
            }
            else if (savedAclData[17] == 2)
            {
                EndTxDataTransferFromRemote();
                this.receiveState = ReceiveState.NEW;
            }
        }

        /// <summary>
        /// Opens the destination file named in a file header and switches to file-receive mode.
        /// Bytes 4 to 7 hold the little-endian total size and bytes 8 onward hold the name. On any
        /// failure it logs and returns before the state change, so the state is left as it was.
        /// </summary>
        void InitializeFileTransferParameters(uint packetHandler)
        {
            // A writer left open from an earlier receive is closed before a new file is opened.
            if (b != null)
                b.Close();

            // Example: bytes 4 to 7 of 0x00, 0x10, 0x00, 0x00 give 0x1000 = 4096 bytes expected.
            totalDataTransfer = ((int)(savedAclData[7] << 24) + (int)(savedAclData[6] << 16) + (int)(savedAclData[5] << 8) + (int)savedAclData[4]);
            fileNametoReceive = Conversions.ByteArrayToPrintableString(savedAclData.Skip(8).Select(i => (byte)i).ToArray());
            
            string path = @"C:\TempLogs\";
            // If the folder cannot be created, only a log entry is written; the file open below
            // then fails and is logged as well.
            try
            {
                if (!Directory.Exists(path))
                {
                    // Try to create the directory.
                    DirectoryInfo di = Directory.CreateDirectory(path);
                }
            }
            catch 
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.WriteLine, "Can't find C:\\TempLogs folder"));
            }

            try
            {
                // Both paths are made absolute so that a name containing directory parts is
                // compared by where it actually resolves; any result outside the base folder is
                // refused.
                string basePath = Path.GetFullPath(path);
                string filePath = Path.GetFullPath(Path.Combine(basePath, fileNametoReceive));
                if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    this.logger.Enqueue(new LogMessage(LogMessageType.WriteLine, "Can't write data to file outside C:\\TempLogs folder: " + fileNametoReceive));
                    return;
                }
                // FileMode.Create replaces an existing file of the same name.
                b = new BinaryWriter(System.IO.File.Open(filePath, System.IO.FileMode.Create));
            }
            catch (Exception e)
            {
                string message = string.Format("Can't wirte data to file: " + e);
                this.logger.Enqueue(new LogMessage(LogMessageType.WriteLine, message));
                return;
            }

            if (b == null)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.WriteLine, "Can't find C:\\TempLogs folder"));
                return;
            }

            // Resets the byte count and progress that the receive file-rate timer and
            // ProcessFileTransferAclPacket rely on before any payload arrives.
            this.fileTransferSofar = 0;

            this.progressBarFileReceive.Value = 0;
            this.receiveACLFileRateTimer.Enabled = true;

            this.dataTransferConnHandle = (int)packetHandler;

            this.receiveState = ReceiveState.FILE_TRANSFER_INITIATED;

        }

        /// <summary>
        /// Counts packets and bytes for the receive rate display and, when the peer asked for it,
        /// checks each payload byte against the expected pattern.
        /// </summary>
        void ProcessDataTransferAclPacket(AclData aclData)
        {
            uint packetBoundaryFlag = aclData._UserFields.Flags;
            // The text of the fourth field description is used only to quote the packet in an
            // error message.
            string strdata = aclData.Info.FieldInfoList[3].Value;
            uint[] aclHexData = aclData._UserFields.DataList.ToArray();
            int pos = 0;
            bool isStart = (packetBoundaryFlag == 0x20 || packetBoundaryFlag == 0x00);
            if (isStart)
            {
                aclPacketQuantity++;
            }
            // The HCI count adds two bytes to each packet's data length, so a 100-byte packet adds
            // 100 to the data total and 102 to the HCI total.
            int aclCurrentDataQuantity = (int)aclData._UserFields.DataLength;
            aclDataQuantity += aclCurrentDataQuantity;
            hciDataQuantity += aclCurrentDataQuantity + 2;

            if (remoteCheckReceiveDataIntegrityEnable)
            {
                // On a first fragment the expected byte restarts at 0 for a sequential pattern or
                // at the fixed pattern value otherwise. The leading header is skipped: 5 bytes
                // with sequence numbering, otherwise 4.
                if (isStart)
                {
                    if (useSequentialData)
                    {
                        dataIntegrityByte = 0;
                    }
                    else
                    {
                        dataIntegrityByte = (byte)remoteDataPattern;
                    }

                    int headerLen = remoteL2CAPSequenceNumberingEnable ? 5 : 4;                             // skip the header with length and padding the the first 0.
                    pos += headerLen;
                }
                // Continuation fragments are checked from their first byte, continuing the
                // sequence from where the previous fragment ended.
                while (pos < aclCurrentDataQuantity)
                {
                    if ((byte)aclHexData[pos] != dataIntegrityByte)
                    {
                        // On the first mismatch it shows and logs the expected and received bytes,
                        // asks the peer to stop, and stops the receive timers.
                        if (this.aclDataErrorEnable)
                        {
                            string message = string.Format("L2CAP Packet Payload Data Error, Expected: {0}, Received: {1}, data packet: {2}",
                                                                dataIntegrityByte.ToString("X2"), aclHexData[pos].ToString("X2"), strdata);
                            this.textBoxErrorMessage.Text = message;
                            logger.Enqueue(new LogMessage(LogMessageType.WriteLine, message));
                            this.btMainWorkerThread.StopRemoteDataTransfer(this.dataTransferConnHandle, this.remoteL2CAPMaxLength,
                                                                        this.remoteChannelID, this.remoteCycleL2CAPSizeEnable,
                                                                        this.remoteL2CAPSequenceNumberingEnable, this.remoteDataPattern,
                                                                        this.remoteCheckReceiveDataIntegrityEnable);
                            StopReceiverDataTransfer();
                        }

                        this.aclDataErrorEnable = false;
                    }
                    // Byte arithmetic wraps, so a sequential pattern runs 0, 1, ... 255, 0; it
                    // advances even after a mismatch so that later bytes stay aligned.
                    if (useSequentialData)
                    {
                        dataIntegrityByte++;
                    }
                    pos++;
                }//while(len)
            }//if(RemoteCheckReceiveDataIntegrityEnable)
        }

        /// <summary>
        /// Appends a packet's payload to the open file and finishes the receive when the byte count
        /// reaches the header's total. Nothing is written while no writer is open.
        /// </summary>
        void ProcessFileTransferAclPacket(AclData aclData)
        {
            uint packetBoundaryFlag = aclData._UserFields.Flags;
            List<uint> packetHexData = aclData._UserFields.DataList;

            bool isStart = (packetBoundaryFlag == 0x20 || packetBoundaryFlag == 0x00);

            if (b != null)
            {
                byte[] saveData;
                // The first fragment's leading 4 bytes are skipped, and each uint value is cut to
                // a byte.
                if (isStart)
                    saveData = packetHexData.Skip(4).Select(i => (byte)i).ToArray();
                else
                    saveData = packetHexData.Select(i => (byte)i).ToArray();

                b.BaseStream.Write(saveData, 0, saveData.Length);
                this.fileTransferSofar += saveData.Length;

                // Completion needs an exact match with the header's total; then the writer is
                // closed, the rate timer stopped, and the state returned to NEW.
                if (fileTransferSofar == totalDataTransfer)
                {
                    b.Close();
                    receiveACLFileRateTimer.Enabled = false;
                    string message = string.Format("File {0} received, saved at C:\\Templogs", fileNametoReceive);
                    logger.Enqueue(new LogMessage(LogMessageType.NoPrefix, message));
                    
                    receiveState = ReceiveState.NEW;
                    dataTransferConnHandle = 0;
                }
            }
        }

        /// <summary>
        /// Only the receive timers stop; receiveState stays as it was.
        /// </summary>
        private void StopReceiverDataTransfer()
        {
            receiveACLDataTimer.Enabled = false;
            receiverACLDataRateTimer.Enabled = false;
        }
           
        /// <summary>
        /// Stores the worker's running transmit totals for the rate timer to display. A null sender
        /// marks the end of a transfer and only resets the buttons and the timer.
        /// </summary>
        void btMainWorkerThread_TransmitDataTransferHandler(object sender, int connectionHandle, double transmitL2CAPByteCount,
                                                                                double transmitL2CAPPktCount, double transmitHCIByteCount, 
                                                                                int currentAvailableBufferCount, int maximumBufferAvailable)
        {
            if (connectionHandle != ConnectionHandler)
                return;//not of this UC

            if (sender == null)
            {
                //TX or RX Data transfer ended while writer thread
                UpdateView(startTxButton, true);
                UpdateView(stopTxButton, false);
                transmitACLDataRateTimer.Enabled = false;
                return;
            }

            //Update L2CAP Tx Packets
            this.TxL2CAPPacketCount = transmitL2CAPPktCount;
            //Update L2CAP Bytes 
            this.TxL2CAPTotalByteCount = transmitL2CAPByteCount;

            //Update HCI Bytes 
            this.TxHCITotalByteCount = transmitHCIByteCount;

            //Update ACL Configured Buffers 
            this.currentAvailableBufferCount = currentAvailableBufferCount;
            this.maxACLBufferSize = maximumBufferAvailable;

            // While the rate timer is off, the tick that would refresh the used-buffer box is not
            // running, so it is updated here instead.
            if (!transmitACLDataRateTimer.Enabled)
            {
                UpdateView(aclUsedTextBox, (maximumBufferAvailable - currentAvailableBufferCount));
            }
        }

        /// <summary>
        /// Like the other Update helpers, it calls itself again on the UI thread through Invoke
        /// when called from another thread.
        /// </summary>
        public void UpdateView(Button button, bool enabled)
        {
            if (button.InvokeRequired)
            {
                button.Invoke((MethodInvoker)(() => UpdateView(button, enabled)));
            }
            else
            {
                button.Enabled = enabled;
            }
        }

        public void UpdateView(TextBox textBox, double value)
        {
            if (textBox.InvokeRequired)
            {
                textBox.Invoke((MethodInvoker)(() => UpdateView(textBox, value)));
            }
            else
            {
                textBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// Bytes times 8 divided by milliseconds gives kilobits per second; for example 12500 bytes
        /// in 1000 ms gives 100.000. A zero elapsed time shows 0.000.
        /// </summary>
        public void UpdateDataRateView(TextBox textBox, double value, double timeElapse)
        {
            if (textBox.InvokeRequired)
            {
                textBox.Invoke((MethodInvoker)(() => UpdateDataRateView(textBox, value, timeElapse)));
            }
            else
            {
                double rateInKbps = 0;
                if (timeElapse != 0)
                {
                    rateInKbps = (value * 8) / timeElapse;
                }
                textBox.Text = rateInKbps.ToString("F3");
            }
        }

        /// <summary>
        /// Uses the same bytes*8/ms conversion as UpdateDataRateView and adds the message prefix
        /// and a kbps suffix.
        /// </summary>
        public void UpdateFileRateView(Label label, string message, long dataIncrease, double timeElapse)
        {
            if (label.InvokeRequired)
            {
                label.Invoke((MethodInvoker)(() => UpdateFileRateView(label, message, dataIncrease, timeElapse)));
            }
            else
            {
                double rateInKbps = (dataIncrease * 8) / (timeElapse);
                label.Text = message + rateInKbps.ToString("F3") + " kbps";
            }
        }

        /// <summary>
        /// After a file is picked, it resets the transmit progress and the counters, starts the
        /// rate timer, refreshes buffer sizes, and hands the file to the worker; progress then
        /// arrives through the worker's file-transfer event.
        /// </summary>
        private void buttonSendFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Files (*.*)|*.*";
            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            textBoxFileLocation.Text = ofd.FileName;
            progressBarFileTransfer.Value = 0;
            dataTransferSoFar = 0;
            fileTransferSofar = 0;
            transmitACLFileRateTimer.Enabled = true;
            txStopwatch.Reset();

            btMainWorkerThread.ReadAllBufferSizesHandler();
            btMainWorkerThread.ACLDataFileTransfer(ConnectionHandler, ofd.FileName, IsBTConnection);
        }

        /// <summary>
        /// Called when a start command arrives; the counters are zeroed here so the receive rates
        /// and totals cover only this test.
        /// </summary>
        void StartReceiveDataTransfer(uint connectionHandle)
        {
            receiveACLDataTimer.Enabled = true;
            receiverACLDataRateTimer.Enabled = true;
            rxStopwatch.Reset();
            aclPacketQuantity = 0;
            aclDataQuantity = 0;
            hciDataQuantity = 0;
            btMainWorkerThread.SetAclLogMode();
            dataTransferConnHandle = (int)connectionHandle;
            textBoxErrorMessage.Text = "";
        }

        /// <summary>
        /// Clearing dataTransferConnHandle marks that no receive test is running.
        /// </summary>
        void EndReceiveDataTransfer()
        {
            receiveACLDataTimer.Enabled = false;
            receiverACLDataRateTimer.Enabled = false;
            dataTransferConnHandle = 0;
        }

        /// <summary>
        /// Handles the peer's stop request by stopping this side's transmit and showing the reason.
        /// </summary>
        void EndTxDataTransferFromRemote()
        {
            btMainWorkerThread.StopRemoteDataTransfer(this.ConnectionHandler);

            transmitACLDataRateTimer.Enabled = false;
            startTxButton.Enabled = true;
            stopTxButton.Enabled = false;

            string message = "Received stop remote data transfer packet, stop transmitting.";
            logger.Enqueue(new LogMessage(LogMessageType.WriteLine, message));
            textBoxErrorMessage.Text = message;
        }

        /// <summary>
        /// Prefixes each new non-empty message with a timestamp. The handler is detached while the
        /// text is rewritten so that the change does not re-enter this method, and clearing the box
        /// to empty is left unstamped.
        /// </summary>
        private void textBoxErrorMessage_TextChanged(object sender, EventArgs e)
        {
            if (textBoxErrorMessage.Text.Length == 0)
                return;

            textBoxErrorMessage.TextChanged -= textBoxErrorMessage_TextChanged;
            textBoxErrorMessage.Text = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff") + " - " + textBoxErrorMessage.Text;
            textBoxErrorMessage.TextChanged += textBoxErrorMessage_TextChanged;

        }

        /// <summary>
        /// Any failure to open the link is shown in a message box instead of being thrown from the
        /// click handler.
        /// </summary>
        private void LowThroughputLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                VisitLink();
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("Unable to open link that was clicked.");
            }
        }

        /// <summary>
        /// The label is marked visited before the fixed address is handed to the shell to open.
        /// </summary>
        private void VisitLink()
        {
            LowThroughputLinkLabel.LinkVisited = true;
            System.Diagnostics.Process.Start("http://wiki.example/Recommended_Serial_Port_Settings_in_case_of_Low_Throughput");
        }
    }
}
