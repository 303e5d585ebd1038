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
    //	Status	Errors include: Invalid Parameters	8	 	Enumerated
    public class CommandCompleteForLeWriteSuggestedDefaultDataLengthInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Builds the three rows at construction; this reply has no connection handle.
        /// </summary>
        public CommandCompleteForLeWriteSuggestedDefaultDataLengthInfo(CommandCompleteForLeWriteSuggestedDefaultDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Command Complete For Le Write Suggested Default Data Length"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeWriteSuggestedDefaultDataLength typedPacket = (CommandCompleteForLeWriteSuggestedDefaultDataLength)packet;
            fieldInfoList.Clear();
                        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.BINARY));
// Opcode is shown with its looked-up name but cannot be edited.
fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Only indexes 0 and 2 are writable; 1 throws and any higher index does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        CommandCompleteForLeWriteSuggestedDefaultDataLength typedPacket = (CommandCompleteForLeWriteSuggestedDefaultDataLength)packet;
                        int i = -1;
if (index == ++i) {  typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
if (index == ++i) {  typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }

        }
    } // end class CommandCompleteForLeWriteSuggestedDefaultDataLengthInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
