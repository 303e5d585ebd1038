/*
 * Holds the state of one Bluetooth traffic-generation run: the connection handle, L2CAP send and
 * receive counters, data seeds, mode and the ACL data queue it feeds. SetACLDataParameters
 * registers the connection handle with a queue and stores the queue and data length, so
 * connectionHandle must already hold its final value. DeepCopy builds a new instance from the
 * current values for use as a separate copy.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT
{
    public class BTTrafficGenInfo: TrafficGenInfoBase
    {
        /// <summary>
        /// Null when created; SetACLDataParameters is the method here that stores a queue in it.
        /// </summary>
        public ACLDataQueue aclDataQueue = null;
        public uint aclDataLength;

        public UInt32 connectionHandle;
        public UInt32 numL2CAPPackets;
        public UInt32 numCompletedAclPackets;
        public UInt32 completedByteCount;
        public UInt32 l2capPacketLength;
        public UInt32 l2capSentPacketCount;
        public UInt32 l2capSentDataCount;
        public UInt32 l2capSendDataLength;
        public UInt32 l2capReceivedPacketCount;
        public UInt32 l2capReceivedHeaderCount;
        public UInt32 l2capReceivedDataCount;
        public UInt32 l2capReceivedChannelId;
        public UInt32 l2capReceiveDataLength;
        public BTTrafficGenMode trafficGenMode;
        public Byte txSeed;
        public Byte rxSeed;
        public Byte expectedData;
        public bool flushable;
        public bool enableSeqNum;
        public uint seqNum;
        public bool enableLengthSummaryCollection;
        private Dictionary<uint, uint> aclDataLengthSummary = new Dictionary<uint, uint>();

        public Dictionary<uint, uint> AclDataLengthSummary
        {
            get { return aclDataLengthSummary; }
            private set { aclDataLengthSummary = value; }
        }

        /// <summary>
        /// Fills a new instance with the inherited run fields and this class's values through an
        /// object initializer. The summary dictionary is rebuilt with new Dictionary, so entries
        /// added to the copy do not show up in the original. aclDataQueue is assigned as is.
        /// </summary>
        public override TrafficGenInfoBase DeepCopy()
        {
            return new BTTrafficGenInfo
            {
                id = this.id,
                endType = this.endType,
                status = this.status,
                startTime = this.startTime,
                stopTime = this.stopTime,
                stop = this.stop,
                aclDataQueue = this.aclDataQueue,
                aclDataLength=this.aclDataLength,
                connectionHandle = this.connectionHandle,
                numL2CAPPackets = this.numL2CAPPackets,
                numCompletedAclPackets = this.numCompletedAclPackets,
                completedByteCount = this.completedByteCount,
                l2capPacketLength = this.l2capPacketLength,
                l2capSentPacketCount = this.l2capSentPacketCount,
                l2capSentDataCount = this.l2capSentDataCount,
                l2capSendDataLength = this.l2capSendDataLength,
                l2capReceivedPacketCount = this.l2capReceivedPacketCount,
                l2capReceivedHeaderCount = this.l2capReceivedHeaderCount,
                l2capReceivedDataCount = this.l2capReceivedDataCount,
                l2capReceivedChannelId = this.l2capReceivedChannelId,
                l2capReceiveDataLength = this.l2capReceiveDataLength,
                trafficGenMode=this.trafficGenMode,
                txSeed=this.txSeed,
                rxSeed = this.rxSeed,
                expectedData=this.expectedData,
                flushable=this.flushable,
                enableSeqNum=this.enableSeqNum,
                seqNum=this.seqNum,
                AclDataLengthSummary = new Dictionary<uint, uint>(this.AclDataLengthSummary),
            };
        }

        /// <summary>
        /// Calls AddConnection with the current connectionHandle before storing the queue and
        /// length. If connectionHandle is changed after this call, the queue stays registered under
        /// the earlier handle.
        /// </summary>
        public void SetACLDataParameters(ACLDataQueue aclDataQueue, uint aclDataLength)
        {
            aclDataQueue.AddConnection(this.connectionHandle);
            this.aclDataQueue = aclDataQueue;
            this.aclDataLength = aclDataLength;
        }
    }
}
