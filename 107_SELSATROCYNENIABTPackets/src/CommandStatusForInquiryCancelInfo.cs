using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Command Status (HCI_Event)
    /// </summary>
    public class CommandStatusForInquiryCancelInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Command Status For Inquiry Cancel"; } }

        /// <summary>
        /// Display Group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }
#endregion Attributes

#region Constructors
        /// <summary>
        /// Create the packet info.
        /// </summary>
        /// <param name='packet'>Packet that this is the info for.</param>
        public CommandStatusForInquiryCancelInfo(CommandStatusForInquiryCancel packet) : base(packet)
        {
            // The field list is built at construction so it can be shown right away.
            UpdateFieldInfoFromPacket();
        }
#endregion Constructors

#region Methods
        /// <summary>
        /// Update the field value info list from the packet object's fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast assumes the base holds a CommandStatusForInquiryCancel packet.
            CommandStatusForInquiryCancel packet = (CommandStatusForInquiryCancel)this.packet;

            // Clearing first means the three entries are rebuilt on each refresh.
            fieldInfoList.Clear();

            // Status indicates whether the HCI command command has
            // failed or been successful.  Types of errors vary 
            // between commands.
            if (packet.UserFields.Status == 0u)
            {
                // A zero status is described with the command status text rather than as an error
                // code.
                fieldInfoList.Add(new PacketFieldInfo("Status",
                            CommandStatusInfo.CommandStatusToDescription(),
			                  8,
			                  FormatValue(packet.UserFields.Status, 8, false),
                            CommandStatusInfo.CommandStatusToString(
                            CommandStatusInfo.ValueToCommandStatus(packet.UserFields.Status)),
			                  "",
			                  "",
			                  true,
			                  false));
            }
            else if (packet.UserFields.Status >= 1u && 
                packet.UserFields.Status <= 255u)
            {
                // Nonzero values up to 255 are described as error codes.
                fieldInfoList.Add(new PacketFieldInfo("Status",
                            ErrorCodeInfo.ErrorCodeToDescription(),
			                  8,
			                  FormatValue(packet.UserFields.Status, 8, false),
                            ErrorCodeInfo.ErrorCodeToString(
                            ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
			                  "",
			                  "",
			                  true,
			                  false));
            }
            else
            {
                // Values above 255 do not fit the 8-bit field, so no description is given.
                fieldInfoList.Add(new PacketFieldInfo("Status",
			                  "",
			                  8,
			                  FormatValue(packet.UserFields.Status, 8, false),
                            "",
			                  "",
			                  "",
			                  true,
			                  false));
            }

            // Indicates the number of 
            // HCI Command packets the Host can send to the 
            // Controller.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
			                  "",
			                  8,
			                  FormatValue(packet.UserFields.NumHciCommandPackets, 8, false),
                        "",
			                  "",
			                  "",
			                  true,
			                  false));

            // The Command Opcode indicates which command finished.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                        CommandOpcodeInfo.CommandOpcodeToDescription(),
			                  16,
			                  FormatValue(packet.UserFields.CommandOpcode, 16, false),
                        CommandOpcodeInfo.CommandOpcodeToString(
                        CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
			                  "",
			                  "",
			                  false,
			                  true));
        }

        /// <summary>
        /// Update the packet object's fields based on the field value info list.
        /// </summary>
        /// <param name='index'>Index of the field.</param>
        /// <param name='value'>Value to set the field to.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The cast assumes the base holds a CommandStatusForInquiryCancel packet.
            CommandStatusForInquiryCancel packet = (CommandStatusForInquiryCancel)this.packet;

            // Indexes are Status 0, Num HCI Command Packets 1, Command OpCode 2. Index 2 throws
            // because the opcode entry is built with the first flag false.
            int tempIndex = -1;
            if (index == ++tempIndex) packet.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) throw new Exception("Tried to set non-settable field CommandOpcode");
        }
#endregion Methods
    }
}
