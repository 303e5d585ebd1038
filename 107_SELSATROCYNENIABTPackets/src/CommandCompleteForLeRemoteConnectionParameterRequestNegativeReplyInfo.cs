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
    //	connection_handle	Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)	16	 	Variable
    public class CommandCompleteForLeRemoteConnectionParameterRequestNegativeReplyInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Builds the field rows immediately so display and editing can start from the wrapped
        /// packet.
        /// </summary>
        public CommandCompleteForLeRemoteConnectionParameterRequestNegativeReplyInfo(CommandCompleteForLeRemoteConnectionParameterRequestNegativeReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Command Complete For Le Remote Connection Parameter Request Negative Reply"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeRemoteConnectionParameterRequestNegativeReply typedPacket = (CommandCompleteForLeRemoteConnectionParameterRequestNegativeReply)packet;
            // Clearing keeps a refresh from leaving old rows behind the new ones.
            fieldInfoList.Clear();
                        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.BINARY));
// Opcode is shown with its looked-up name but is flagged not settable; index 1 in the edit method
// throws.
fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.BINARY));
// Status text comes from the error code table, so a value with no entry there relies on that
// lookup's own handling.
fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(typedPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Index counts rows in the order added above; changing one list without the other
        /// misroutes edits.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        CommandCompleteForLeRemoteConnectionParameterRequestNegativeReply typedPacket = (CommandCompleteForLeRemoteConnectionParameterRequestNegativeReply)packet;
                        int i = -1;
if (index == ++i) {  typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
// Any attempt to edit the opcode row raises an exception instead of silently ignoring it.
if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
if (index == ++i) {  typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
// Hex parse of "0EFF" stores 3839; values above the displayed limit are not rejected here.
if (index == ++i) {  typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); return; }

        }
    } // end class CommandCompleteForLeRemoteConnectionParameterRequestNegativeReplyInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
