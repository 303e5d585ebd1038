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
    //	Status	Errors include: Invalid HCI Command Parameters, Unknown Connection Identifier, Connection Failed to be Established, Controller Busy, Invalid Parameters	8	 	Enumerated
    //	connection_handle	Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)	16	 	Variable
    public class CommandCompleteForLeSetDataLengthInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Populates the rows at construction from the wrapped packet.
        /// </summary>
        public CommandCompleteForLeSetDataLengthInfo(CommandCompleteForLeSetDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Command Complete For Le Set Data Length"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetDataLength typedPacket = (CommandCompleteForLeSetDataLength)packet;
            fieldInfoList.Clear();
                        // Row order 0 to 3 is mirrored by the index checks in
                        // UpdatePacketFromFieldInfo.
                        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.BINARY));
// The opcode row is the only read-only one here.
fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(typedPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Value is hexadecimal; Convert.ToUInt32 throws on malformed text or a value over 32 bits.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        CommandCompleteForLeSetDataLength typedPacket = (CommandCompleteForLeSetDataLength)packet;
                        int i = -1;
if (index == ++i) {  typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
// Editing row 1 always throws because the opcode is not settable.
if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
if (index == ++i) {  typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); return; }

        }
    } // end class CommandCompleteForLeSetDataLengthInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
