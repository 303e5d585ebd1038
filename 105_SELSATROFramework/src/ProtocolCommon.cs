using System;
using System.Collections.Generic;
using System.Linq;
namespace SELSATRO.Framework
{
    public class ProtocolCommon : ProtocolBase
    {
        //
        // Connection Specific
        //
        static Dictionary<ConnectionBase, ConnectionSpecificProtocolInfo> connectionToConnectionSpecificProtocolInfoMap = new Dictionary<ConnectionBase, ConnectionSpecificProtocolInfo>();

        ConnectionBase connection;

        /// <summary>
        /// Returns null when no connection is set or it was never registered, so callers must check
        /// before use.
        /// </summary>
        ConnectionSpecificProtocolInfo getDutSpecificState()
        {
            lock (connectionToConnectionSpecificProtocolInfoMap)
            {
                if (connection != null && connectionToConnectionSpecificProtocolInfoMap.ContainsKey(connection))
                {
                    return connectionToConnectionSpecificProtocolInfoMap[connection];
                }
            }
            return null;
        }

        /// <summary>
        /// A second registration for the same connection is ignored, so the first info object stays
        /// in force until removal.
        /// </summary>
        void addConnectionSpecificProtocolInfo(ConnectionSpecificProtocolInfo connectionSpecificInfo)
        {
            if (connection == null)
            {
                return;
            }
            lock (connectionToConnectionSpecificProtocolInfoMap)
            {
                if (!connectionToConnectionSpecificProtocolInfoMap.ContainsKey(connection))
                {
                    connectionToConnectionSpecificProtocolInfoMap.Add(connection, connectionSpecificInfo);
                }
            }
        }

        void removeConnectionSpecificProtocolInfo()
        {
            if (connection == null)
            {
                return;
            }
            lock (connectionToConnectionSpecificProtocolInfoMap)
            {
                if (connectionToConnectionSpecificProtocolInfoMap.ContainsKey(connection))
                {
                    connectionToConnectionSpecificProtocolInfoMap.Remove(connection);
                }
            }
        }

        /// <summary>
        /// MUST be called by TalvaVan object when connection is established (per-connection initialization)
        /// </summary>
        public void addConnectionSpecificInfo(ConnectionBase connection, ConnectionSpecificProtocolInfo connectionSpecificInfo)
        {
            // The connection must be set before the add, since the add keys the shared static map
            // by it and does nothing on null.
            this.connection = connection;
            addConnectionSpecificProtocolInfo(connectionSpecificInfo);
        }

        /// <summary>
        /// MUST be called when the connection closes.
        /// </summary>
        public void removeConnectionSpecificInfo()
        {
            // Remove before clearing the field; once the connection is null the map entry could no
            // longer be found.
            removeConnectionSpecificProtocolInfo();
            connection = null;
        }

        //
        // Receive Processing
        //

        /// <summary>
        /// This can be used to send post-processed data to another observer
        /// </summary>
        protected GenericNotifier<IncomingPacketData> receiveDataNotifierPostProcessing = new GenericNotifier<IncomingPacketData>();

        /// <summary>
        /// Register an observer to be called after TalvaVan processing
        /// </summary>
        public void RegisterReceiveDataObserverPostProcessing(IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.RegisterObserver(observer);
        }

        /// <summary>
        /// Removes and observer to be called after TalvaVan processing
        /// </summary>
        public void UnregisterReceiveDataObserverPostProcessing(IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.UnregisterObserver(observer);
        }

        /// <summary>
        /// Notify the upper level of new receive data
        /// </summary>
        public override void NotifyObserver(IncomingPacketData packetData)
        {
            // Loop over the incoming data bytes (some of which might be hidden from upper layers)
            int byteIndex = 0;
            List<byte> payload = new List<byte>();
            // Each pass either lets the sleep protocol consume one or more bytes or keeps a
            // single payload byte, so the loop always advances and ends; the payload goes upwards
            // afterwards as one packet.
            while (byteIndex < packetData.bytes.Length)
            {
                // Check and handle in-band Sleep protocol command if relevant
                // (ProcessSleepProtocolBytes() advances byteIndex for the bytes it consumes)
                if (!ProcessSleepProtocolBytes(packetData, ref byteIndex))
                {
                    payload.Add(packetData.bytes[byteIndex]);
                    ++byteIndex;
                }
            }
            if (payload.Count > 0)
            {
                IncomingPacketData payloadData = packetData.DeepCopy();
                payloadData.bytes = payload.ToArray();
                receiveDataNotifierPostProcessing.NotifyObservers(payloadData);
                receiveDataNotifier.NotifyObservers(payloadData);
            }
        }

        //
        // Sleep Protocol
        //

        public void SetSleepMode(ConnectionSpecificProtocolInfo.SleepModeState sleepMode)
        {
            ConnectionSpecificProtocolInfo dutSpecific = getDutSpecificState();
            if (dutSpecific != null)
            {
                lock (dutSpecific)
                {
                    dutSpecific.SleepMode = sleepMode;
                }
            }
        }

        public ConnectionSpecificProtocolInfo.SleepModeState GetSleepMode()
        {
            ConnectionSpecificProtocolInfo dutSpecific = getDutSpecificState();
            // Throws if no connection info is registered, unlike SetSleepMode which silently does
            // nothing.
            return dutSpecific.SleepMode;
        }

        public bool ProcessSleepProtocolBytes(IncomingPacketData packetData, ref int currentByteIndex)
        {
            // Jumping the index to the end both drops the rest of the packet and ends the caller's
            // loop.
            if (connection == null || !connection.IsOpen())
            {
                // If we're closed, shove the remainder of this packet down the pipe and carry on with life.
                currentByteIndex = packetData.bytes.Length;
                return true;
            }
            // Handle Sleep Protocol
            ConnectionSpecificProtocolInfo dutSpecific = getDutSpecificState();
            if (dutSpecific == null)
            {
                throw new Exception("Connection specific information not initialized at ProcessSleepProtocolBytes().");
            }
            if ((dutSpecific.SleepMode == ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_ALWAYS_AWAKE) ||
                (dutSpecific.SleepMode == ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_NORMAL_HANDLING))
            {
                // Check for framework receipt of "redundant" wake 0xFD byte
                if (packetData.bytes[currentByteIndex] == 0xFD)
                {
                    // Handle receipt of a wake packet.
                    // Wake packets are stripped at this layer and not passed upwards.
                    receiveDataNotifierPostProcessing.NotifyObservers(new IncomingPacketData(new byte[] { 0xFD }, false));

                    // Consecutive wake bytes are counted as one run so a burst gets at most one
                    // ACK. Example: FD FD FD 01 gives byteCount 3 and the index moves to the 01.
                    int byteCount = 1;    // Already got one wake byte.
                    // Eat all consecutive wake packets.  Multiple needed in case the device master
                    // device is working on the L2CAP overhead when it gets the wake packet.
                    while (( currentByteIndex + byteCount < packetData.bytes.Length ) && 
                            ( packetData.bytes[ currentByteIndex + byteCount ] == 0xFD ))
                    {
                        ++byteCount;
                    }
                    // Only send an ACK if the previous ACK (according to count) was not yet sent,
                    // to prevent ACK storms.
                    dutSpecific.FdCount += byteCount;
                    IncomingPacketData tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("Got wake byte from device, count {0}", byteCount));
                    // Acks the first run after any other byte; further runs are only counted,
                    // until the running total passes MAX_CONT_FD_UNTIL_ACK, when an ACK goes out
                    // again and the count restarts.
                    if ((!dutSpecific.SentAckResponse) || (dutSpecific.FdCount > ConnectionSpecificProtocolInfo.MAX_CONT_FD_UNTIL_ACK))
                    {
                        receiveDataNotifier.NotifyObservers(tempPacket);
                        this.SendByte(ConnectionSpecificProtocolInfo.IN_BAND_WAKE_SLEEP_ACK);
                        dutSpecific.FdCount = 0;
                        dutSpecific.SentAckResponse = true;
                    }
                    else
                    {
                        tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("Ack already sent, count {0}", dutSpecific.FdCount));
                    }
                    // The whole run is consumed, so the next loop pass starts at the first
                    // non-wake byte.
                    currentByteIndex += (byteCount);
                    // This implementation does not forward the wake packet upwards.
                    return true;
                }

                // Any byte other than a wake byte ends the current run, so the next wake byte will
                // be acked again.
                dutSpecific.SentAckResponse = false;

                // Check for framework send of "redundant" sleep 0xFE byte
                if (packetData.bytes[currentByteIndex] == 0xFE)
                {
                    // Handle receipt of a sleep packet.
                    receiveDataNotifierPostProcessing.NotifyObservers(new IncomingPacketData(new byte[] { 0xFE }, false));
                    IncomingPacketData tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("Got sleep byte from device"));
                    receiveDataNotifier.NotifyObservers(tempPacket);
                    currentByteIndex++;
                    return true;
                }

                else if (packetData.bytes[currentByteIndex] == 0xFC)
                {

                    // Inform debug log if needed
                    receiveDataNotifierPostProcessing.NotifyObservers(new IncomingPacketData(new byte[] { 0xFC }, false));

                    // Handle receipt of a wake/sleep packet
                    if (dutSpecific.SentWakeByte)
                    {
                        // Handle receipt of a wake packet.
                        dutSpecific.receivedInBandWakeSleepAckEvent.Set();

                        // Only an ACK that follows our own wake byte marks the device awake; a
                        // stray ACK is logged to the debug observers and otherwise ignored.
                        dutSpecific.awake = true;
                        
                        IncomingPacketData tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("Got wake/sleep ACK byte from device"));
                        receiveDataNotifier.NotifyObservers(tempPacket);

                        dutSpecific.SentWakeByte = false;

                        // Don't send wake ACK to FDF
                    }
                    // Consume the ACK byte; an unexpected ACK is discarded
                    currentByteIndex++;
                    return true;
                }
            }
            // False means the byte is not part of the sleep protocol, and the caller keeps it as
            // payload.
            return false;
        }

        public void WakeUpDeviceIfNeeded()
        {
            if (connection == null || !connection.IsOpen())
            {
                // If we're closed, don't send any data.
                return;
            }
            // Handle Sleep Protocol
            ConnectionSpecificProtocolInfo dutSpecific = getDutSpecificState();
            if (dutSpecific == null)
            {
                throw new Exception("Connection specific information not initialized at WakeUpDeviceIfNeeded()");
            }
            if ((dutSpecific.SleepMode == ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_ALWAYS_AWAKE) ||
                (dutSpecific.SleepMode == ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_NORMAL_HANDLING))
            {
                // The awake flag is set only when an ACK for our wake byte arrives and cleared
                // only when we send a sleep byte, so this reflects our own handshake, not bytes
                // the device sent unprompted.
                if (dutSpecific.awake)
                {
                    IncomingPacketData tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("No need to wake up device, already awake"));
                    receiveDataNotifier.NotifyObservers(tempPacket);
                    return;
                }
                else
                {
                    IncomingPacketData tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("Waking up device"));
                    receiveDataNotifier.NotifyObservers(tempPacket);
                    // Reset before sending so an ACK left over from an earlier exchange cannot
                    // satisfy this wait.
                    dutSpecific.receivedInBandWakeSleepAckEvent.Reset();
                    this.SendByte(ConnectionSpecificProtocolInfo.IN_BAND_WAKE);

                    // Set after the send; an ACK processed on the receive path before this line
                    // would not be credited to this wake.
                    dutSpecific.SentWakeByte = true;

                    int retries = 0;
                    // Each wait is 15 ms, with up to 30 resends, so about 31 waits or roughly 0.5
                    // s before giving up.
                    while (!dutSpecific.receivedInBandWakeSleepAckEvent.WaitOne(
                        ConnectionSpecificProtocolInfo.IN_BAND_WAKE_SLEEP_ACK_TIMEOUT_MS) &&
                            retries < ConnectionSpecificProtocolInfo.MAX_WAKE_RETRIES)
                    {
                        tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("Didn't get ACK to wake up byte, retrying"));
                        receiveDataNotifier.NotifyObservers(tempPacket);
                        this.SendByte(ConnectionSpecificProtocolInfo.IN_BAND_WAKE);
                        ++retries;
                    }
                    // Reaching the retry limit is treated as failure even if the ACK arrived on
                    // the last wait.
                    if (retries == ConnectionSpecificProtocolInfo.MAX_WAKE_RETRIES)
                    {
                        throw new Exception("Didn't get ACK to wake up byte after " + retries + " tries, giving up");
                    }
                    dutSpecific.receivedInBandWakeSleepAckEvent.Reset();
                }
            }
        }

        public void PutDeviceToSleepIfNeeded()
        {
            if (connection == null || !connection.IsOpen())
            {
                // If we're closed, don't send any data.
                return;
            }
            // Handle Sleep Protocol
            ConnectionSpecificProtocolInfo dutSpecific = getDutSpecificState();
            if (dutSpecific == null)
            {
                throw new Exception("Connection specific information not initialized at PutDeviceToSleepIfNeeded()");
            }
            if (dutSpecific.SleepMode == ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_NORMAL_HANDLING)
            {
                // Only normal handling puts the device to sleep; always-awake mode keeps it awake.
                if (!dutSpecific.awake)
                {
                    IncomingPacketData tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("No need to put device to sleep, already alseep"));
                    receiveDataNotifier.NotifyObservers(tempPacket);
                    return;
                }
                else
                {
                    IncomingPacketData tempPacket = new IncomingPacketData(PacketDataType.WarningMessage, String.Format("Putting device to sleep"));
                    receiveDataNotifier.NotifyObservers(tempPacket);
                    this.SendByte(ConnectionSpecificProtocolInfo.IN_BAND_SLEEP);
                    // Marked asleep right after sending; no ACK is waited for on this path.
                    dutSpecific.awake = false;
                }
            }
        }

        void SendByte(byte b)
        {
            try
            {
                // Send failures are reported upwards as an error packet instead of escaping into
                // the wake or sleep logic.
                sendDataNotifier.NotifyObservers(new OutgoingPacketData(new byte[] { b }, false));
            }
            catch (Exception e)
            {
                // This "shouldn't" happen, but trap it and inform any interested
                // parties via the debug receive data notifier
                IncomingPacketData errInfo = new IncomingPacketData(e);
                receiveDataNotifier.NotifyObservers(errInfo);
            }
        }
    }
}
