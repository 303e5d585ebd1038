/*
 * Records packets passing in both directions into a binary btsnoop file. Both NotifyObserver
 * overloads timestamp each packet on the caller's thread, push it onto a locked queue and signal
 * an event. A background thread started by StartUp drains the queue in batches. It creates the
 * file with a 16-byte header on the first batch and appends one record per packet. SaveLogs calls
 * Shutdown before moving an auto-named file, so logging must be restarted after a save.
 */
namespace SELSATRO.Framework {

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;

    public class SnoopLogger : IObserver<IncomingPacketData>, IObserver<OutgoingPacketData> {

        public enum DataLinkType { Unencapsulated_HCI = 0, HCI_UART = 1 }
        /// <summary>
        /// Only the last header byte changes, and the header is written once when the file is
        /// created, so set this before the first packet arrives. The same byte also decides how
        /// WriteToSnoopLog derives flag bit 1.
        /// </summary>
        public DataLinkType DataLink {
            set {
                switch(value) {
                    case DataLinkType.Unencapsulated_HCI:
                        this.header_dataLinkType[3] = 0xE9;
                        break;
                    case DataLinkType.HCI_UART:
                        this.header_dataLinkType[3] = 0xEA;
                        break;
                }
            }
        }

        private byte[] header_fileHeader = { 0x62, 0x74, 0x73, 0x6E, 0x6F, 0x6F, 0x70, 0x00 }; // "btsnoop\0"
        private byte[] header_versionNumber = { 0x00, 0x00, 0x00, 0x01 }; // version 1  
        /// <summary>
        /// The default last byte 0xEA matches the HCI_UART case of DataLink.
        /// </summary>
        private byte[] header_dataLinkType = { 0x00, 0x00, 0x03, 0xEA };


        private Queue<BTSnoopLogMessage> btSnoopQueue = new Queue<BTSnoopLogMessage>();
        /// <summary>
        /// True only when StartUp generated the name; SaveLogs moves the file only in that case.
        /// </summary>
        private bool tempFileUsed = false;
        private string tempSnoopLogFileName = "";
        private bool running = false;
        private Thread writerThread = null;
        ManualResetEvent receiveDataQueuedEvent = new ManualResetEvent(false);
        ManualResetEvent shuttingDownEvent = new ManualResetEvent(false);

        private Logger logger;

        public SnoopLogger(Logger logger) {
            this.logger = logger;
        }


        /// <summary>
        /// A call while running is ignored, so the file name cannot change mid-capture. The
        /// generated name joins a timestamp with this instance's hash code to tell loggers started
        /// at the same moment apart.
        /// </summary>
        public void StartUp(string filename = "") {
            if (this.running)
                return;
            if (String.IsNullOrEmpty(filename)) {
                this.tempSnoopLogFileName = Path.Combine(Path.GetDirectoryName(".\\Logs\\"), 
                    String.Format("SELSATRO_Snoop_{0}_{1}.cfa", DateTime.Now.ToString("yyyyMMdd_HHmmss_ffff"), GetHashCode().ToString()));
                this.tempFileUsed = true;
            }
            else {
                this.tempSnoopLogFileName = filename;
                this.tempFileUsed = false;
            } 
            this.running = true;
            this.writerThread = new Thread(SnoopLogWriterThread);
            // Background, so a writer that was never shut down does not keep the process alive.
            this.writerThread.IsBackground = true;
            this.writerThread.Start();
        }

        public void Shutdown() {
            if (!this.running)
                return;
            // Join waits for the thread to drain the queue and close the file. Resetting
            // afterwards keeps the next StartUp's thread from exiting at once.
            this.shuttingDownEvent.Set();
            this.writerThread.Join();
            this.shuttingDownEvent.Reset();
            this.running = false;
        }

        public void ClearLogMessages() {
            // Only the file on disk is removed; the in-memory queue is untouched.
            if (File.Exists(this.tempSnoopLogFileName)) {
                File.Delete(this.tempSnoopLogFileName);
            }
        }

        public void NotifyObserver(IncomingPacketData arg) {
            byte[] tsbytes = GetTimeStamp();
            BTSnoopLogMessage error = new BTSnoopLogMessage();
            error.logData = arg.bytes;
            error.messageType = BTSnoopLogMessage.LogMessageType.InComing;
            error.timeStamp = tsbytes;

            // Packets are queued even while no writer runs, and a later StartUp's thread writes
            // them.
            lock(this.btSnoopQueue) {
                this.btSnoopQueue.Enqueue(error);
                this.receiveDataQueuedEvent.Set();
            }
        }

        public void NotifyObserver(OutgoingPacketData arg) {
            byte[] tsbytes = GetTimeStamp();
            BTSnoopLogMessage error = new BTSnoopLogMessage();
            error.logData = arg.bytes;
            error.messageType = BTSnoopLogMessage.LogMessageType.OutGoing;
            error.timeStamp = tsbytes;
            // Outgoing packets of type Notification are never logged.
            if (arg.type != PacketDataType.Notification) {
                lock (this.btSnoopQueue) {
                    this.btSnoopQueue.Enqueue(error);
                    this.receiveDataQueuedEvent.Set();
                }
            }
        }

        public bool SaveLogs(string filename) {
            this.Shutdown();
            // A caller-named file already holds the data, and a missing temp file means no packet
            // was written, so both count as success without a move.
            if (!this.tempFileUsed)
                return true;
            if (!File.Exists(this.tempSnoopLogFileName))
                return true;
            if (File.Exists(filename)) {
                // This throw comes before the try block, so the temp file is kept for another
                // attempt.
                throw new Exception(filename + " already exists.");
            }
            try {
                // If the move fails but the target exists, the finally block removes the temp
                // copy. After a successful move, the temp name no longer exists.
                System.IO.File.Move(this.tempSnoopLogFileName, filename);
                return true;
            }
            catch (Exception ex) {
                throw new Exception("Error writing snoop log : ", ex);
            }
            finally {
                // clean up temp file
                if (File.Exists(this.tempSnoopLogFileName) && File.Exists(filename)) {
                    File.Delete(this.tempSnoopLogFileName);
                }
            }
        }


        private BinaryWriter CreateFileWithHeader() {
            // File.Create truncates an existing file, so restarting with the same caller-supplied
            // name replaces earlier records.
            BinaryWriter logSnoopWriter = new BinaryWriter(File.Create(this.tempSnoopLogFileName, 4096, 
                System.IO.FileOptions.WriteThrough));

            byte[] btSnoopHeader = this.GetBtSnoopHeader();
            logSnoopWriter.Write(btSnoopHeader, 0, btSnoopHeader.Length);

            return logSnoopWriter;
        }

        // Snoop log writer thread
        private void SnoopLogWriterThread() {
            BinaryWriter bw = null;
            try {
                while (true) {
                    ManualResetEvent[] mre = { receiveDataQueuedEvent, shuttingDownEvent };
                    // WaitAny returns the lowest signalled index, so when data and shutdown are
                    // both pending, the queue is drained before the loop exits.
                    int idx = WaitHandle.WaitAny(mre);

                    if (mre[idx] == receiveDataQueuedEvent) {
                        if (bw == null)
                            bw = this.CreateFileWithHeader();
                        Queue<BTSnoopLogMessage> writeQueue = new Queue<BTSnoopLogMessage>();

                        lock (this.btSnoopQueue) {
                            while (this.btSnoopQueue.Count > 0) {
                                writeQueue.Enqueue(this.btSnoopQueue.Dequeue());
                            }
                            // The reset happens inside the lock right after the swap, so a packet
                            // enqueued afterwards sets the event again and is not missed.
                            this.receiveDataQueuedEvent.Reset();
                        }

                        // Writing happens outside the lock, so producers are not held up by disk
                        // I/O.
                        while (writeQueue.Count > 0) {
                            this.WriteToSnoopLog(bw, writeQueue.Dequeue());
                        }
                    }
                    else if (mre[idx] == shuttingDownEvent) {
                        break;
                    }
                }
            }
            catch (Exception e) {
                // Any exception ends the thread but leaves running true. StartUp is then ignored
                // until Shutdown, whose Join returns at once.
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, this.tempSnoopLogFileName + ": SnoopLogger.SnoopLogWriterThread: Exception:" + e.ToString()));
            }
            finally {
                if (bw != null)
                    bw.Close();
            }
        }

        // Write to the snoop log
        private void WriteToSnoopLog(BinaryWriter bw, BTSnoopLogMessage item) {
            // Empty packets produce no record. Each record is length, original length, flags and 4
            // zero bytes (4 bytes each), then the 8-byte timestamp and the data: 24 bytes plus
            // payload.
            if (item.logData.Length == 0)
                return;

            // Write the length
            byte[] length = BitConverter.GetBytes(item.logData.Length);
            // On a little-endian host, reversing gives big-endian order, so a length of 7 is
            // written as 00 00 00 07.
            Array.Reverse(length);
            bw.Write(length, 0, length.Length);

            // Write the Original length
            bw.Write(length, 0, length.Length);

            // Update HCI direction bit for UART transmission :only.
            byte[] Uart_HciDirBit = new byte[4];                                //Uart_HciDirBit
            System.Collections.BitArray hciDirBit = new System.Collections.BitArray(8);
            switch (item.messageType) {
                case BTSnoopLogMessage.LogMessageType.InComing:
                    // Bit 0 of the flag byte marks direction: set for incoming, clear for
                    // outgoing.
                    hciDirBit[0] = true;
                    break;
                case BTSnoopLogMessage.LogMessageType.OutGoing:
                    hciDirBit[0] = false;
                    break;
                default:
                    break;
            }

            //PCAP_DATALINK_TYPE_UNENCAP_HCI
            if (header_dataLinkType[3] == 0xE9) {
                // Example: a 6-byte packet whose byte 1 is 4 matches 4 + 2 = 6 and sets bit 1.
                if (item.logData[1] + 2 == item.logData.Length || item.logData[2] + 3 == item.logData.Length) { /* command */
                    hciDirBit[1] = true;
                } else if (item.logData[2] + (item.logData[3] << 8) + 4 == item.logData.Length) {   //event
                    hciDirBit[1] = false;
                }
            } //PCAP_DATALINK_TYPE_HCI_UART
            else if (header_dataLinkType[3] == 0xEA) {
                if (item.logData[0] == 1 || item.logData[0] == 4) { // command or event
                    hciDirBit[1] = true;       // send
                } else if (item.logData[0] == 2) {                 // ACL data
                    hciDirBit[1] = false;       // receive
                }
            }

            // An 8-bit BitArray copies into one byte with bit 0 lowest. So an incoming HCI_UART
            // packet starting with 0x04 gives 0x03, and an outgoing one starting with 0x02 gives
            // 0x00.
            byte[] temp = new byte[hciDirBit.Length / 8];
            hciDirBit.CopyTo(temp, 0);
            Uart_HciDirBit[3] = temp[0];
            bw.Write(Uart_HciDirBit, 0, Uart_HciDirBit.Length);        // Flags: direction bits are in byte[3]

            //Dummy bytes
            byte[] dummy = new byte[4];
            bw.Write(dummy, 0, dummy.Length);
            // Write the timestamp.
            bw.Write(item.timeStamp, 0, item.timeStamp.Length);

            // Write the data

            bw.Write(item.logData, 0, item.logData.Length);
        }

        private byte[] GetBtSnoopHeader() {
            // The 8, 4 and 4 byte parts are concatenated into a 16-byte header.
            byte[] header = new byte[this.header_fileHeader.Length + this.header_versionNumber.Length + this.header_dataLinkType.Length];

            int i = 0;
            foreach (byte b in this.header_fileHeader) {
                header[i] = b;
                i++;
            }

            foreach (byte b in this.header_versionNumber) {
                header[i] = b;
                i++;
            }

            foreach (byte b in this.header_dataLinkType) {
                header[i] = b;
                i++;
            }

            return header;
        }

        private byte[] GetTimeStamp() {
            byte[] timestamp;
            // Shares the queue lock, so timestamps are produced one at a time.
            lock (btSnoopQueue) {
                // Timestamps are in microseconds and represented as a 64-bit time value
                DateTime dateTime = DateTime.UtcNow;
                // One hour is added to the UTC time whenever the local zone is in daylight saving
                // time at that instant.
                if (TimeZoneInfo.Local.IsDaylightSavingTime(dateTime)) {
                    TimeSpan daylightDiff = new TimeSpan(1, 0, 0);
                    dateTime += daylightDiff;
                }
                long longOffset = 326592000000000L;  // offset in ticks added before the conversion
                // Ticks count 100 ns units, so dividing by 10 gives microseconds: a sum of
                // 10,000,000 ticks becomes 1,000,000. The 8 bytes are then reversed like the
                // length field.
                long valueInMicroseconds = (dateTime.Ticks + longOffset) / (10);
                byte[] valueBytes = BitConverter.GetBytes(valueInMicroseconds);
                Array.Reverse(valueBytes);
                timestamp = valueBytes;
            }
            return timestamp;
        }
    }

}
