using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PacketInfo class for the Command_Status_For_Le_Read_Remote_Transmit_Power_Level event.
    /// Implements the Bluetooth Event Command_Status_For_Le_Read_Remote_Transmit_Power_Level.
    /// </summary>
    public class CommandStatusForLeReadRemoteTransmitPowerLevelInfo : PacketInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandStatusForLeReadRemoteTransmitPowerLevelInfo"/> class.
        /// </summary>
        /// <param name="packet">Packet containing the default settings.</param>
        public CommandStatusForLeReadRemoteTransmitPowerLevelInfo(CommandStatusForLeReadRemoteTransmitPowerLevel packet)
            : base(packet)
        {
            // The field list is built here so that the form can read it as soon as the object is
            // constructed.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the name of the packet.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Status For Le Read Remote Transmit Power Level";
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
            CommandStatusForLeReadRemoteTransmitPowerLevel typedPacket = (CommandStatusForLeReadRemoteTransmitPowerLevel)this.packet;
            
            // Get a fresh start
            this.fieldInfoList.Clear();
            
            // The Status field gets different help text depending on its value: zero is described
            // with the command status table, and 1 to 255 with the error code table.
            if (typedPacket.UserFields.Status == 0)
            {
                this.fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    CommandStatusInfo.CommandStatusToDescription(),
                    8,
                    this.FormatValue(typedPacket.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            }
            else if ((typedPacket.UserFields.Status >= 1) && (typedPacket.UserFields.Status <= 255))
            {
                this.fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    ErrorCodeInfo.ErrorCodeToDescription(),
                    8,
                    this.FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            }
            else
            {
                // This branch only runs for Status values above 255, which the 8-bit field cannot
                // hold but the 32-bit property can. For these values the field is shown without a
                // description or decoded text.
                this.fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    "",
                    8,
                    this.FormatValue(typedPacket.UserFields.Status, 8), "", "", "", true, false, false, DataEntryMode.Default));
            }
            
            // Field indices follow this Add order: Status is 0 in every branch above, then this
            // field is 1 and Command OpCode is 2. UpdatePacketFromFieldInfo relies on the same
            // numbering.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                this.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Default));
            // Command OpCode is the only field here whose first flag is false, and edits to it are
            // refused below.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                this.FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Sets the packet's field based on the string value that comes in.
        /// </summary>
        /// <param name="index">Index of the field to set.</param>
        /// <param name="value">String representation of the data to set.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create the local reference to the packet that's strongly typed
            CommandStatusForLeReadRemoteTransmitPowerLevel typedPacket = (CommandStatusForLeReadRemoteTransmitPowerLevel)this.packet;
            
            // This implementation statically sets the values, and suppresses
            // the warning about the comparison always being the same, which
            // can happen since the indices will always be constants.
            
            int i = -1;
#pragma warning disable 162
            // Each branch matches the next index in the order fields are added in
            // UpdateFieldInfoFromPacket. An index past the last branch changes nothing.
            if (index == ++i)
            {
                // Status
                typedPacket.UserFields.Status = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Num HCI Command Packets
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, (16));

                return;
            }
            // Trying to edit the opcode throws an exception rather than being ignored, so callers
            // must expect an exception for index 2.
            if (index == ++i)
            {
                // Command OpCode
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
#pragma warning restore 162
        }
    }
}
