using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Info object for DeleteReservedLtAddr
    /// </summary>
    public class DeleteReservedLtAddrInfo : PacketInfoBase
    {
        /// <summary>
        /// Create a Info.
        /// </summary>
        /// <param name="packet">
        /// The packet that this object is wrapping. This object will be empty.
        /// </param>
        public DeleteReservedLtAddrInfo(DeleteReservedLtAddr packet)
            : base(packet)
        {
            // The field rows are built at construction so the packet can be edited right away.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name to display for this packet's info object.
        /// </summary>
        public override string Name
        { get { return "Delete Reserved Lt Addr"; } }

        /// <summary>
        /// The group display for this packet's info object.
        /// </summary>
        public override string DisplayGroup
        { get { return "Host Control and Baseband"; } }

        /// <summary>
        /// Populates or updates the fieldInfoList based on the state of the contained packet object.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast assumes the base class holds the DeleteReservedLtAddr passed in.
            DeleteReservedLtAddr skb = (DeleteReservedLtAddr)packet;

            fieldInfoList.Clear();
            // The nested LtAddrInfo helpers give the description and the name shown for the
            // current value.
            fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", DeleteReservedLtAddr.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(), 8, FormatValue(skb.UserFields.LtAddr, 8, false), DeleteReservedLtAddr.UserFieldsWrapper.LtAddrInfo.LtAddrToString(DeleteReservedLtAddr.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(skb.UserFields.LtAddr)), "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Updates the underlying packet from the fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DeleteReservedLtAddr skb = (DeleteReservedLtAddr)packet;
            // Only row 0 exists; other indexes fall through and change nothing.
            int i = -1;

            // Input is parsed as hexadecimal; a string that is not hex throws a FormatException.
            if (index == ++i)
            { skb.UserFields.LtAddr = Convert.ToUInt32(value, 16); return; }
        }
    }
}
