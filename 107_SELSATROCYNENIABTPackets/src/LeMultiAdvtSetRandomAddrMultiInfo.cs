using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Field view for the set-random-address sub-command. Index 0 is the read-only opcode, 1 the
    /// address and 2 the instance, matching the Add order.
    /// </summary>
    public class LeMultiAdvtSetRandomAddrMultiInfo : PacketInfoBase
    {
        /// <summary>
        /// Creates a new LE Multi Advt Set Random Addr Multi packet info from a packet.
        /// </summary>
        /// <param name="packet">The packet</param>
        public LeMultiAdvtSetRandomAddrMultiInfo(LeMultiAdvtSetRandomAddrMulti packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name of the packet: LE Multi Advt Set Random Addr Multi .
        /// </summary>
        public override string Name
        {
            get { return "Le Multi Advt Set Random Addr Multi"; }
        }

        /// <summary>
        /// The groups that this profile applies to
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the field info list from the data in the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeMultiAdvtSetRandomAddrMulti packetTyped = (LeMultiAdvtSetRandomAddrMulti)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Multi_advt_opcode",
                "Set_Random_Addr_Multi_Sub_Cmd", 8,
                FormatValue(packetTyped.UserFields.MultiAdvtOpcode, 8), "",
                "", "", false, false, false, DataEntryMode.NormalTextBox));

            // Because this is a 48-bit address, its setter parses it with Convert.ToUInt64. A
            // string longer than 16 hex digits throws OverflowException.
            fieldInfoList.Add(new PacketFieldInfo("Random_Address",
                "Random Device Address as defined by BT Specification (DEVICE ADDRESS section)", 48,
                FormatValue(packetTyped.UserFields.RandomAddress, 48), "",
                "", "", true, true, false, DataEntryMode.NormalTextBox));

            // Only a lower bound of 01 is given; no upper bound is set.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Instance",
                "Specifies the applicability of the above parameters to an instance.", 8,
                FormatValue(packetTyped.UserFields.AdvertisingInstance, 8), "",
                "01", "", true, false, false, DataEntryMode.NormalTextBox));

        }

        /// <summary>
        /// Takes the data from this field info and send it back to the packet
        /// </summary>
        /// <param name="index">The field to update</param>
        /// <param name="value">The new value</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeMultiAdvtSetRandomAddrMulti packetTyped = (LeMultiAdvtSetRandomAddrMulti)packet;

            // Starts at -1 so that the first pre-increment tests index 0. An index above 2 changes
            // nothing.
            int indexOffset = -1;

            if (index == ++indexOffset)
                throw new Exception("Tried to set non-settable field MultiAdvtOpcode");
            else if (index == ++indexOffset)
                packetTyped.UserFields.RandomAddress = Convert.ToUInt64(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingInstance = Convert.ToUInt32(value, 16);
        }

    }

}
