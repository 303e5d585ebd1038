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
    //	Status	Errors include: Invalid HCI Command Parameters	8	 	Enumerated
    //	suggested_max_tx_octets	The Host's suggested value for the Controller's maximum transmitted number of payload octets to be used for new connections - connInitialMaxTxOctets. Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)	16	 	Variable
    //	suggested_max_tx_time	The Host's suggested value for the Controller's maximum packet transmission time to be used for new connections - connInitialMaxTxTime. Range: 0x0148-0x4290 (all other values reserved for future use)	16	 	Variable
    public class CommandCompleteForLeReadSuggestedDefaultDataLengthInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Builds its five rows at construction from the wrapped packet.
        /// </summary>
        public CommandCompleteForLeReadSuggestedDefaultDataLengthInfo(CommandCompleteForLeReadSuggestedDefaultDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Command Complete For Le Read Suggested Default Data Length"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeReadSuggestedDefaultDataLength typedPacket = (CommandCompleteForLeReadSuggestedDefaultDataLength)packet;
            fieldInfoList.Clear();
                        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.BINARY));
// Opcode is read-only; the edit branch for index 1 throws.
fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.BINARY));
// Octet limits 001B to 00FB allow 27 through 251.
fieldInfoList.Add(new PacketFieldInfo("Suggested_Max_Tx_Octets", "The Host's suggested value for the Controller's maximum transmitted number of payload octets to be used for new connections - connInitialMaxTxOctets. Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)", 16, FormatValue(typedPacket.UserFields.SuggestedMaxTxOctets, 16, false), "", "001B", "00FB", true, true, false, DataEntryMode.BINARY));
// Time limits 0148 to 4290 allow 328 through 17040 microseconds.
fieldInfoList.Add(new PacketFieldInfo("Suggested_Max_Tx_Time", "The Host's suggested value for the Controller's maximum packet transmission time to be used for new connections - connInitialMaxTxTime. Range: 0x0148-0x4290 (all other values reserved for future use)", 16, FormatValue(typedPacket.UserFields.SuggestedMaxTxTime, 16, false), "", "0148", "4290", true, true, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Indexes 0 to 4 follow the row order above; edits are parsed as hex and stored without
        /// range checks.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        CommandCompleteForLeReadSuggestedDefaultDataLength typedPacket = (CommandCompleteForLeReadSuggestedDefaultDataLength)packet;
                        int i = -1;
if (index == ++i) {  typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
// The opcode row refuses edits by throwing.
if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
if (index == ++i) {  typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.SuggestedMaxTxOctets = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.SuggestedMaxTxTime = Convert.ToUInt32(value, 16); return; }

        }
    } // end class CommandCompleteForLeReadSuggestedDefaultDataLengthInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
