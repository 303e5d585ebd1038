using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PacketInfo class for the Command_Complete_For_Le_Set_Transmit_Power_Reporting_Enable event.
    /// Implements the Bluetooth Event Command_Complete_For_Le_Set_Transmit_Power_Reporting_Enable.
    /// </summary>
    public class CommandCompleteForLeSetTransmitPowerReportingEnableInfo : PacketInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandCompleteForLeSetTransmitPowerReportingEnableInfo"/> class.
        /// </summary>
        /// <param name="packet">Packet containing the default settings.</param>
        public CommandCompleteForLeSetTransmitPowerReportingEnableInfo(CommandCompleteForLeSetTransmitPowerReportingEnable packet)
            : base(packet)
        {
            // The field list is built at construction so that the form has it immediately.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the name of the packet.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Transmit Power Reporting Enable";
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
            CommandCompleteForLeSetTransmitPowerReportingEnable typedPacket = (CommandCompleteForLeSetTransmitPowerReportingEnable)this.packet;
            
            // Get a fresh start
            this.fieldInfoList.Clear();
            
            // The field order is the same as in the other Command Complete events here: 0 Num HCI
            // Command Packets, 1 Command OpCode, 2 Status, 3 Connection Handle.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                this.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Default));
            // The opcode is read-only; its branch below throws instead of storing a value.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                this.FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            // Status is always decoded through the error code table, including for zero.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                this.FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Connection Handle",
                "Connection handle for the LE connection.",
                16,
                this.FormatValue(typedPacket.UserFields.ConnectionHandle, 16), "", "", "", true, true, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Sets the packet's field based on the string value that comes in.
        /// </summary>
        /// <param name="index">Index of the field to set.</param>
        /// <param name="value">String representation of the data to set.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create the local reference to the packet that's strongly typed
            CommandCompleteForLeSetTransmitPowerReportingEnable typedPacket = (CommandCompleteForLeSetTransmitPowerReportingEnable)this.packet;
            
            // This implementation statically sets the values, and suppresses
            // the warning about the comparison always being the same, which
            // can happen since the indices will always be constants.
            
            int i = -1;
#pragma warning disable 162
            // Each branch tests the next index in Add order; an index outside 0 to 3 changes
            // nothing.
            if (index == ++i)
            {
                // Num HCI Command Packets
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, (16));

                return;
            }
            // Index 1 always throws, so callers editing all fields must skip it.
            if (index == ++i)
            {
                // Command OpCode
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++i)
            {
                // Status
                typedPacket.UserFields.Status = Convert.ToUInt32(value, (16));

                return;
            }
            if (index == ++i)
            {
                // Connection Handle
                typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, (16));

                return;
            }
#pragma warning restore 162
        }
    }
}
