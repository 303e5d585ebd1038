using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PacketInfo class for the LE_Read_Remote_Transmit_Power_Level command.
    /// Implements the Bluetooth Command LE_Read_Remote_Transmit_Power_Level.
    /// </summary>
    public class LeReadRemoteTransmitPowerLevelInfo : PacketInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LeReadRemoteTransmitPowerLevelInfo"/> class.
        /// </summary>
        /// <param name="packet">Packet containing the default settings.</param>
        public LeReadRemoteTransmitPowerLevelInfo(LeReadRemoteTransmitPowerLevel packet)
            : base(packet)
        {
            // The field list is built here so that it is filled as soon as the object exists,
            // before the form first reads it; later packet changes need another call to this
            // method.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the name of the packet.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Le Read Remote Transmit Power Level";
            }
        }

        /// <summary>
        /// Gets the name of the group of packets to which this packet belongs.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        /// <summary>
        /// Gets the field data from the packet and places it in the
        /// local PacketFieldInfo list so that it is accessible from
        /// the form.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Create the local reference to the packet that's strongly typed
            LeReadRemoteTransmitPowerLevel typedPacket = (LeReadRemoteTransmitPowerLevel)this.packet;
            
            // Get a fresh start
            this.fieldInfoList.Clear();
            
            // The order of these Add calls sets each field's index, and UpdatePacketFromFieldInfo
            // counts indices in the same order. Reordering or inserting a field here without
            // matching it there writes edits into the wrong packet field.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Connection Handle",
                "Connection handle for the LE connection.",
                16,
                this.FormatValue(typedPacket.UserFields.ConnectionHandle, 16), "", "", "", true, true, false, DataEntryMode.Default));
            // The decoded text is looked up from the packet's current Phy value each time the list
            // is rebuilt, so it only reflects an edit after this method runs again.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "phy",
                "Phy parameter for the connection.\r\n\r\n" + LeReadRemoteTransmitPowerLevel.UserFieldsWrapper.PhyInfo.PhyToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.Phy, 8), LeReadRemoteTransmitPowerLevel.UserFieldsWrapper.PhyInfo.PhyToString(LeReadRemoteTransmitPowerLevel.UserFieldsWrapper.PhyInfo.ValueToPhy(typedPacket.UserFields.Phy)), "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Sets the packet's field based on the string value that comes in.
        /// </summary>
        /// <param name="index">Index of the field to set.</param>
        /// <param name="value">String representation of the data to set.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create the local reference to the packet that's strongly typed
            LeReadRemoteTransmitPowerLevel typedPacket = (LeReadRemoteTransmitPowerLevel)this.packet;
            
            // This implementation statically sets the values, and suppresses
            // the warning about the comparison always being the same, which
            // can happen since the indices will always be constants.
            
            int i = -1;
#pragma warning disable 162
            // i starts at -1 and each test pre-increments it, so the branches match indices 0, 1,
            // ... in the order the fields are added above. An index with no branch falls through
            // and changes nothing.
            if (index == ++i)
            {
                // Connection Handle
                typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // phy
                typedPacket.UserFields.Phy = Convert.ToUInt32(value, (16));

                return;
            }
#pragma warning restore 162
        }
    }
}
