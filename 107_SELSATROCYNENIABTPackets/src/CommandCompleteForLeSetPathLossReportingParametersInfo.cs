using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PacketInfo class for the Command_Complete_For_Le_Set_Path_Loss_Reporting_Parameters event.
    /// Implements the Bluetooth Event Command_Complete_For_Le_Set_Path_Loss_Reporting_Parameters.
    /// </summary>
    public class CommandCompleteForLeSetPathLossReportingParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandCompleteForLeSetPathLossReportingParametersInfo"/> class.
        /// </summary>
        /// <param name="packet">Packet containing the default settings.</param>
        public CommandCompleteForLeSetPathLossReportingParametersInfo(CommandCompleteForLeSetPathLossReportingParameters packet)
            : base(packet)
        {
            // The field list is built here so that the form can show it as soon as the object is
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
                return "Command Complete For Le Set Path Loss Reporting Parameters";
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
            CommandCompleteForLeSetPathLossReportingParameters typedPacket = (CommandCompleteForLeSetPathLossReportingParameters)this.packet;
            
            // Get a fresh start
            this.fieldInfoList.Clear();
            
            // Field indices follow this Add order: 0 Num HCI Command Packets, 1 Command OpCode, 2
            // Status, 3 Connection Handle. Branches in UpdatePacketFromFieldInfo use the same
            // numbering.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                this.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Default));
            // The opcode is displayed with its decoded name, but its first flag is false and
            // writes to it are refused.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                this.FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            // Unlike the command status event, Status here is always described with the error code
            // table, including for zero.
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
            CommandCompleteForLeSetPathLossReportingParameters typedPacket = (CommandCompleteForLeSetPathLossReportingParameters)this.packet;
            
            // This implementation statically sets the values, and suppresses
            // the warning about the comparison always being the same, which
            // can happen since the indices will always be constants.
            
            int i = -1;
#pragma warning disable 162
            // Each branch matches the next index in Add order; an index outside 0 to 3 falls
            // through and changes nothing.
            if (index == ++i)
            {
                // Num HCI Command Packets
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, (16));

                return;
            }
            // Index 1 always throws, so a caller looping over all fields must skip this one or
            // catch the exception.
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
