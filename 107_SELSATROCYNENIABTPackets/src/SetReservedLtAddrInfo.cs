using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Info object for SetReservedLtAddr
    /// </summary>
    public class SetReservedLtAddrInfo : PacketInfoBase
    {
        /// <summary>
        /// Create a Info.
        /// </summary>
        /// <param name="packet">
        /// The packet that this object is wrapping. This object will be empty.
        /// </param>
        public SetReservedLtAddrInfo(SetReservedLtAddr packet)
            : base(packet)
        {
            // The rows are built at construction so the single LT_ADDR field shows at once.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name to display for this packet's info object.
        /// </summary>
        public override string Name
        { get { return "Set Reserved Lt Addr"; } }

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
            // The cast assumes the wrapped packet is the SetReservedLtAddr given to the
            // constructor.
            SetReservedLtAddr skb = (SetReservedLtAddr)packet;

            fieldInfoList.Clear();
            // The named value comes from the nested LtAddrInfo helper so the display matches the
            // numeric value.
            fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", SetReservedLtAddr.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(), 8, FormatValue(skb.UserFields.LtAddr, 8, false), SetReservedLtAddr.UserFieldsWrapper.LtAddrInfo.LtAddrToString(SetReservedLtAddr.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(skb.UserFields.LtAddr)), "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Updates the underlying packet from the fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetReservedLtAddr skb = (SetReservedLtAddr)packet;
            // There is one row, so only index 0 is handled; any other index leaves the packet
            // unchanged.
            int i = -1;

            // Input is read as hexadecimal, so "07" and "7" both give 7.
            if (index == ++i)
            { skb.UserFields.LtAddr = Convert.ToUInt32(value, 16); return; }
        }
    }
}
