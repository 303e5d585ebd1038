using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    //********************************
    // Interface "Data" : 
    //********************************
    //	Data Name	Notes	Size	Value
    // Fixed Portion : 
    //	Format	Format of the data...can include is_last_fragment flag	8	 
    //	has_user_fields	Set indicates packet has user fields; clear just has header	8	Implicit
    //	Length	Payload length	32	 	 
    //	ack_number	Copy of SN - part of packet	32	 	 
    //	send_time	Time at which packet is sent from host	64	 	 
    //	receive_time	Time at which packet was received at host	64	 	 
    // User Field : 
    //	num_hci_command_packets	 	8	 	Variable
    //	command_opcode	 	16	 	Variable
    //	Status	Errors include: Advance Connection Not Accepted, No Connection, Controller Busy	8	 	Enumerated
    //	connection_handle	Connection_Handle. Range: 0x0000-0x0EFF (all other values reserved for future use)	16	 	Variable
    public class CommandCompleteForLeRemoteConnectionParameterRequestReplyInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Wraps the packet for display and editing; the field list is filled at once so it is
        /// ready before any edit arrives.
        /// </summary>
        public CommandCompleteForLeRemoteConnectionParameterRequestReplyInfo(CommandCompleteForLeRemoteConnectionParameterRequestReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Command Complete For Le Remote Connection Parameter Request Reply"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeRemoteConnectionParameterRequestReply typedPacket = (CommandCompleteForLeRemoteConnectionParameterRequestReply)packet;
            // Cleared first so repeated refreshes never append duplicate rows.
            fieldInfoList.Clear();
                        // Row order here must match the index order in UpdatePacketFromFieldInfo;
                        // reordering rows without changing both sends edits to the wrong field.
                        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.BINARY));
// The opcode row is marked not settable, and the matching edit branch throws rather than writing
// it.
fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.BINARY));
// Limits are passed as four hex digits without prefix, matching the 16-bit width, so 0EFF allows
// handles 0 through 3839.
fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle. Range: 0x0000-0x0EFF (all other values reserved for future use)", 16, FormatValue(typedPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Index is the row position in fieldInfoList; value is parsed as hexadecimal, so "0EFF"
        /// gives 3839. An index past the last row changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        CommandCompleteForLeRemoteConnectionParameterRequestReply typedPacket = (CommandCompleteForLeRemoteConnectionParameterRequestReply)packet;
                        int i = -1;
// Each check pre-increments i, so the first branch matches index 0, the next 1, and so on.
if (index == ++i) {  typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
// Index 1 is the opcode row, which refuses edits.
if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
if (index == ++i) {  typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
// The parsed value is stored as given; the displayed range is not enforced here.
if (index == ++i) {  typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); return; }

        }
    } // end class CommandCompleteForLeRemoteConnectionParameterRequestReplyInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
